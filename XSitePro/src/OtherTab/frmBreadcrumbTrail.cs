/*
 * Shows a modal dialog that edits a website's breadcrumb settings directly on `ws.Breadcrumb` and
 * shows a live preview next to the controls. `ShowDialog` builds the form, and `setWebSite` copies
 * the stored settings into the controls while `doEvents` is off. Every control's change event goes
 * to `dataChangedNavBar`, which copies all control values back into the model under a lock. It
 * then calls `setDemoColors`, which pushes a preview deadline 200 ms ahead and starts a worker
 * thread if none exists yet. OK writes the values one last time and closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Web;

using Prinevik.XSPHtmlEdit;

using Prinevik.XSPUtil;

using Prinevik.XSitePro.Sylavel;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSitePro.OtherTab
{
	/// <summary>
	/// Dialog for editing a website's breadcrumb trail settings.
	/// </summary>
	public partial class frmBreadcrumbTrail : System.Windows.Forms.Form
	{
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.GroupBox groupBox15;
		private System.Windows.Forms.GroupBox groupBox14;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorNavBarFont;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorNavBarVisited;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorNavBarHover;
		private System.Windows.Forms.Label label100;
		private System.Windows.Forms.Label label98;
		private System.Windows.Forms.Label label69;
		private System.Windows.Forms.GroupBox groupBox13;
		private Prinevik.XSitePro.Sylavel.PrinevikFontComboBox fntNavBar;
		private System.Windows.Forms.ComboBox cboNavBarFontSize;
		private System.Windows.Forms.CheckBox chkNavBarUnderline;
		private System.Windows.Forms.Label label99;
		private System.Windows.Forms.CheckBox chkNavBarBold;
		private System.Windows.Forms.Label label41;
		private System.Windows.Forms.Panel panel53;
		private Prinevik.XSPHtmlEdit.WebControl xPnlNavBarPreview;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Label label103;
		private System.Windows.Forms.TextBox cboSeparator;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.CheckBox chkTop;
		private System.Windows.Forms.CheckBox chkBottom;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox cboAlign;
		private System.Windows.Forms.CheckBox chkIncludeLinkOnLastElement;
		private System.Windows.Forms.RadioButton rdoFullTitle;
		private System.Windows.Forms.RadioButton rdoLinkText;
		private System.Windows.Forms.TextBox txtTextBefore;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.CheckBox chkIncludOnHomePage; 

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The loading message stays up while the form is built and filled, and is hidden before
		/// the modal loop starts. The form is disposed explicitly because closing a form shown with
		/// `ShowDialog` does not dispose it.
		/// </summary>
		internal static void ShowDialog(PrinevikDBWebSite ws, uc_Website uc_Website1)
		{
			frmLoading.ShowMessage ("Loading...", "Loading Breadcrumb Settings...", true);
			frmBreadcrumbTrail form = new frmBreadcrumbTrail ();
			form.setWebSite (ws);
			frmLoading.HideMessage ();
			form.ShowDialog (uc_Website1);
			form.Dispose ();
		}

		/// <summary>
		/// The blank entries inserted at index 0 give an empty stored font name or size an item to
		/// match. The tab order is set only after `InitializeComponent`, so every control already
		/// exists.
		/// </summary>
		public frmBreadcrumbTrail()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// ADD BLANK TO FONT LIST
			this.fntNavBar.Items.Insert(0, "");
			this.cboNavBarFontSize.Items.AddRange(PrinevikFontList.Items);
			this.cboNavBarFontSize.Items.Insert(0, PrinevikFontList.Blank);

			new PrinevikTabOrder(this).SetTabOrder(Prinevik.XSPUtil.PrinevikTabOrder.TabScheme.AcrossFirst);
		}
	
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmBreadcrumbTrail));
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.groupBox15 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtTextBefore = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.rdoLinkText = new System.Windows.Forms.RadioButton();
			this.rdoFullTitle = new System.Windows.Forms.RadioButton();
			this.chkIncludeLinkOnLastElement = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cboAlign = new System.Windows.Forms.ComboBox();
			this.label103 = new System.Windows.Forms.Label();
			this.cboSeparator = new System.Windows.Forms.TextBox();
			this.chkIncludOnHomePage = new System.Windows.Forms.CheckBox();
			this.groupBox14 = new System.Windows.Forms.GroupBox();
			this.colorNavBarFont = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.colorNavBarVisited = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.colorNavBarHover = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label100 = new System.Windows.Forms.Label();
			this.label98 = new System.Windows.Forms.Label();
			this.label69 = new System.Windows.Forms.Label();
			this.groupBox13 = new System.Windows.Forms.GroupBox();
			this.fntNavBar = new Prinevik.XSitePro.Sylavel.PrinevikFontComboBox();
			this.cboNavBarFontSize = new System.Windows.Forms.ComboBox();
			this.chkNavBarUnderline = new System.Windows.Forms.CheckBox();
			this.label99 = new System.Windows.Forms.Label();
			this.chkNavBarBold = new System.Windows.Forms.CheckBox();
			this.label41 = new System.Windows.Forms.Label();
			this.panel53 = new System.Windows.Forms.Panel();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.chkBottom = new System.Windows.Forms.CheckBox();
			this.chkTop = new System.Windows.Forms.CheckBox();
			this.xPnlNavBarPreview = new Prinevik.XSPHtmlEdit.WebControl();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.groupBox15.SuspendLayout();
			this.panel1.SuspendLayout();
			this.groupBox14.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.panel53.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// helpButton1
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			this.helpButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpButton1.Location = new System.Drawing.Point(8, 464);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 23);
			this.helpButton1.TabIndex = 11;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "BreadcrumbTrail";
			// 
			// cmdOk
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOk.Location = new System.Drawing.Point(656, 464);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 23);
			this.cmdOk.TabIndex = 9;
			this.cmdOk.Text = "OK";
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// groupBox15
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox15, true);
			this.groupBox15.Controls.Add(this.panel1);
			this.groupBox15.Controls.Add(this.rdoLinkText);
			this.groupBox15.Controls.Add(this.rdoFullTitle);
			this.groupBox15.Controls.Add(this.chkIncludeLinkOnLastElement);
			this.groupBox15.Controls.Add(this.label1);
			this.groupBox15.Controls.Add(this.cboAlign);
			this.groupBox15.Controls.Add(this.label103);
			this.groupBox15.Controls.Add(this.cboSeparator);
			this.groupBox15.Controls.Add(this.chkIncludOnHomePage);
			this.groupBox15.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox15.Location = new System.Drawing.Point(5, 282);
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.Size = new System.Drawing.Size(222, 232);
			this.groupBox15.TabIndex = 25;
			this.groupBox15.TabStop = false;
			this.groupBox15.Text = "Other";
			// 
			// panel1
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel1, true);
			this.panel1.Controls.Add(this.txtTextBefore);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.DockPadding.Bottom = 5;
			this.panel1.DockPadding.Left = 5;
			this.panel1.DockPadding.Right = 5;
			this.panel1.Location = new System.Drawing.Point(3, 157);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(216, 72);
			this.panel1.TabIndex = 23;
			// 
			// txtTextBefore
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtTextBefore, true);
			this.txtTextBefore.AcceptsReturn = true;
			this.txtTextBefore.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtTextBefore.Location = new System.Drawing.Point(5, 16);
			this.txtTextBefore.Multiline = true;
			this.txtTextBefore.Name = "txtTextBefore";
			this.txtTextBefore.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtTextBefore.Size = new System.Drawing.Size(206, 51);
			this.txtTextBefore.TabIndex = 21;
			this.txtTextBefore.Text = "";
			this.txtTextBefore.Leave += new System.EventHandler(this.dataChangedNavBar);
			// 
			// label2
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(5, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(206, 16);
			this.label2.TabIndex = 22;
			this.label2.Text = "Text to appear before breadcrumb";
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(ContentAlignment.BottomLeft));
			// 
			// rdoLinkText
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoLinkText, true);
			this.rdoLinkText.Location = new System.Drawing.Point(8, 136);
			this.rdoLinkText.Name = "rdoLinkText";
			this.rdoLinkText.TabIndex = 20;
			this.rdoLinkText.Text = "Use Link Text";
			this.rdoLinkText.CheckedChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// rdoFullTitle
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoFullTitle, true);
			this.rdoFullTitle.Location = new System.Drawing.Point(8, 112);
			this.rdoFullTitle.Name = "rdoFullTitle";
			this.rdoFullTitle.TabIndex = 19;
			this.rdoFullTitle.Text = "Use Page Titles";
			this.rdoFullTitle.CheckedChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// chkIncludeLinkOnLastElement
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeLinkOnLastElement, true);
			this.chkIncludeLinkOnLastElement.Location = new System.Drawing.Point(8, 64);
			this.chkIncludeLinkOnLastElement.Name = "chkIncludeLinkOnLastElement";
			this.chkIncludeLinkOnLastElement.Size = new System.Drawing.Size(184, 24);
			this.chkIncludeLinkOnLastElement.TabIndex = 18;
			this.chkIncludeLinkOnLastElement.Text = "Include link on last breadcrumb";
			this.chkIncludeLinkOnLastElement.CheckedChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// label1
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			this.label1.Location = new System.Drawing.Point(8, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 21);
			this.label1.TabIndex = 17;
			this.label1.Text = "Align:";
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(ContentAlignment.MiddleLeft));
			// 
			// cboAlign
			// 
			this.cboAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAlign.ItemHeight = 13;
			this.cboAlign.Items.AddRange(new object[] {
														  "left",
														  "right",
														  "center"});
			this.cboAlign.Location = new System.Drawing.Point(72, 40);
			this.cboAlign.Name = "cboAlign";
			this.cboAlign.Size = new System.Drawing.Size(80, 21);
			this.cboAlign.TabIndex = 16;
			this.cboAlign.SelectedIndexChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// label103
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.label103, true);
			this.label103.Location = new System.Drawing.Point(8, 16);
			this.label103.Name = "label103";
			this.label103.Size = new System.Drawing.Size(64, 21);
			this.label103.TabIndex = 15;
			this.label103.Text = "Separators:";
			this.label103.TextAlign = ((System.Drawing.ContentAlignment)(ContentAlignment.MiddleLeft));
			// 
			// cboSeparator
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboSeparator, true);
			this.cboSeparator.Location = new System.Drawing.Point(72, 16);
			this.cboSeparator.Name = "cboSeparator";
			this.cboSeparator.Size = new System.Drawing.Size(80, 20);
			this.cboSeparator.TabIndex = 13;
			this.cboSeparator.Text = "";
			this.cboSeparator.Leave += new System.EventHandler(this.dataChangedNavBar);
			// 
			// chkIncludOnHomePage
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludOnHomePage, true);
			this.chkIncludOnHomePage.BackColor = System.Drawing.Color.Transparent;
			this.chkIncludOnHomePage.Location = new System.Drawing.Point(8, 88);
			this.chkIncludOnHomePage.Name = "chkIncludOnHomePage";
			this.chkIncludOnHomePage.Size = new System.Drawing.Size(224, 24);
			this.chkIncludOnHomePage.TabIndex = 21;
			this.chkIncludOnHomePage.Text = "Include breadcrumb trail on home page";
			this.chkIncludOnHomePage.CheckedChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// groupBox14
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox14, true);
			this.groupBox14.Controls.Add(this.colorNavBarFont);
			this.groupBox14.Controls.Add(this.colorNavBarVisited);
			this.groupBox14.Controls.Add(this.colorNavBarHover);
			this.groupBox14.Controls.Add(this.label100);
			this.groupBox14.Controls.Add(this.label98);
			this.groupBox14.Controls.Add(this.label69);
			this.groupBox14.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox14.Location = new System.Drawing.Point(5, 192);
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.Size = new System.Drawing.Size(222, 90);
			this.groupBox14.TabIndex = 23;
			this.groupBox14.TabStop = false;
			this.groupBox14.Text = "Colors";
			// 
			// colorNavBarFont
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorNavBarFont, true);
			this.colorNavBarFont.ColorName = "";
			this.colorNavBarFont.DockPadding.Right = 23;
			this.colorNavBarFont.IncludeNone = true;
			this.colorNavBarFont.Location = new System.Drawing.Point(56, 16);
			this.colorNavBarFont.Name = "colorNavBarFont";
			this.colorNavBarFont.Size = new System.Drawing.Size(168, 21);
			this.colorNavBarFont.TabIndex = 2;
			this.colorNavBarFont.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorChangedNavBar);
			// 
			// colorNavBarVisited
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorNavBarVisited, true);
			this.colorNavBarVisited.ColorName = "";
			this.colorNavBarVisited.DockPadding.Right = 23;
			this.colorNavBarVisited.IncludeNone = true;
			this.colorNavBarVisited.Location = new System.Drawing.Point(56, 64);
			this.colorNavBarVisited.Name = "colorNavBarVisited";
			this.colorNavBarVisited.Size = new System.Drawing.Size(168, 21);
			this.colorNavBarVisited.TabIndex = 4;
			this.colorNavBarVisited.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorChangedNavBar);
			// 
			// colorNavBarHover
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorNavBarHover, true);
			this.colorNavBarHover.ColorName = "";
			this.colorNavBarHover.DockPadding.Right = 23;
			this.colorNavBarHover.IncludeNone = true;
			this.colorNavBarHover.Location = new System.Drawing.Point(56, 40);
			this.colorNavBarHover.Name = "colorNavBarHover";
			this.colorNavBarHover.Size = new System.Drawing.Size(168, 21);
			this.colorNavBarHover.TabIndex = 3;
			this.colorNavBarHover.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorChangedNavBar);
			// 
			// label100
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.label100, true);
			this.label100.Location = new System.Drawing.Point(8, 64);
			this.label100.Name = "label100";
			this.label100.Size = new System.Drawing.Size(48, 21);
			this.label100.TabIndex = 10;
			this.label100.Text = "Visited:";
			this.label100.TextAlign = ((System.Drawing.ContentAlignment)(ContentAlignment.MiddleLeft));
			// 
			// label98
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.label98, true);
			this.label98.Location = new System.Drawing.Point(8, 16);
			this.label98.Name = "label98";
			this.label98.Size = new System.Drawing.Size(48, 21);
			this.label98.TabIndex = 8;
			this.label98.Text = "Normal:";
			this.label98.TextAlign = ((System.Drawing.ContentAlignment)(ContentAlignment.MiddleLeft));
			// 
			// label69
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.label69, true);
			this.label69.Location = new System.Drawing.Point(8, 40);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(48, 21);
			this.label69.TabIndex = 7;
			this.label69.Text = "Hover:";
			this.label69.TextAlign = ((System.Drawing.ContentAlignment)(ContentAlignment.MiddleLeft));
			// 
			// groupBox13
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox13, true);
			this.groupBox13.Controls.Add(this.fntNavBar);
			this.groupBox13.Controls.Add(this.cboNavBarFontSize);
			this.groupBox13.Controls.Add(this.chkNavBarUnderline);
			this.groupBox13.Controls.Add(this.label99);
			this.groupBox13.Controls.Add(this.chkNavBarBold);
			this.groupBox13.Controls.Add(this.label41);
			this.groupBox13.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox13.Location = new System.Drawing.Point(5, 72);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(222, 120);
			this.groupBox13.TabIndex = 21;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "Font";
			this.groupBox13.Resize += new System.EventHandler(this.groupBox13_Resize);
			// 
			// fntNavBar
			// 
			this.fntNavBar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.fntNavBar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fntNavBar.Items.AddRange(new object[] {
														   "Arial",
														   "Arial Black",
														   "Arial Narrow",
														   "Broadway BT",
														   "Century Gothic",
														   "Century Schoolbook",
														   "Courier New",
														   "Garamond",
														   "Georgia",
														   "Haettenschweiler",
														   "Impact",
														   "Lucida Sans Unicode",
														   "Microsoft Sans Serif",
														   "Tahoma",
														   "Times New Roman",
														   "Trebuchet MS",
														   "Verdana",
														   "Arial",
														   "Arial Black",
														   "Arial Narrow",
														   "Broadway BT",
														   "Century Gothic",
														   "Century Schoolbook",
														   "Courier New",
														   "Garamond",
														   "Georgia",
														   "Haettenschweiler",
														   "Impact",
														   "Lucida Sans Unicode",
														   "Microsoft Sans Serif",
														   "Tahoma",
														   "Times New Roman",
														   "Trebuchet MS",
														   "Verdana",
														   "Arial",
														   "Arial Black",
														   "Arial Narrow",
														   "Broadway BT",
														   "Century Gothic",
														   "Century Schoolbook",
														   "Courier New",
														   "Garamond",
														   "Georgia",
														   "Haettenschweiler",
														   "Impact",
														   "Lucida Sans Unicode",
														   "Microsoft Sans Serif",
														   "Tahoma",
														   "Times New Roman",
														   "Trebuchet MS",
														   "Verdana",
														   "Arial",
														   "Arial Black",
														   "Arial Narrow",
														   "Broadway BT",
														   "Century Gothic",
														   "Century Schoolbook",
														   "Courier New",
														   "Garamond",
														   "Georgia",
														   "Haettenschweiler",
														   "Impact",
														   "Lucida Sans Unicode",
														   "Microsoft Sans Serif",
														   "Tahoma",
														   "Times New Roman",
														   "Trebuchet MS",
														   "Verdana"});
			this.fntNavBar.Location = new System.Drawing.Point(56, 16);
			this.fntNavBar.MaxDropDownItems = 20;
			this.fntNavBar.Name = "fntNavBar";
			this.fntNavBar.Size = new System.Drawing.Size(168, 21);
			this.fntNavBar.TabIndex = 0;
			this.fntNavBar.SelectedIndexChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// cboNavBarFontSize
			// 
			this.cboNavBarFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNavBarFontSize.Location = new System.Drawing.Point(56, 40);
			this.cboNavBarFontSize.Name = "cboNavBarFontSize";
			this.cboNavBarFontSize.Size = new System.Drawing.Size(168, 21);
			this.cboNavBarFontSize.TabIndex = 5;
			this.cboNavBarFontSize.SelectedIndexChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// chkNavBarUnderline
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkNavBarUnderline, true);
			this.chkNavBarUnderline.Location = new System.Drawing.Point(56, 88);
			this.chkNavBarUnderline.Name = "chkNavBarUnderline";
			this.chkNavBarUnderline.TabIndex = 20;
			this.chkNavBarUnderline.Text = "Underline";
			this.chkNavBarUnderline.CheckedChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// label99
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.label99, true);
			this.label99.Location = new System.Drawing.Point(8, 40);
			this.label99.Name = "label99";
			this.label99.Size = new System.Drawing.Size(48, 21);
			this.label99.TabIndex = 9;
			this.label99.Text = "Size:";
			this.label99.TextAlign = ((System.Drawing.ContentAlignment)(ContentAlignment.MiddleLeft));
			// 
			// chkNavBarBold
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkNavBarBold, true);
			this.chkNavBarBold.Location = new System.Drawing.Point(56, 64);
			this.chkNavBarBold.Name = "chkNavBarBold";
			this.chkNavBarBold.Size = new System.Drawing.Size(56, 24);
			this.chkNavBarBold.TabIndex = 19;
			this.chkNavBarBold.Text = "Bold";
			this.chkNavBarBold.CheckedChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// label41
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.label41, true);
			this.label41.Location = new System.Drawing.Point(8, 16);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(48, 21);
			this.label41.TabIndex = 1;
			this.label41.Text = "Name:";
			this.label41.TextAlign = ((System.Drawing.ContentAlignment)(ContentAlignment.MiddleLeft));
			// 
			// panel53
			// 
			this.panel53.AutoScroll = true;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel53, true);
			this.panel53.Controls.Add(this.groupBox15);
			this.panel53.Controls.Add(this.groupBox14);
			this.panel53.Controls.Add(this.groupBox13);
			this.panel53.Controls.Add(this.groupBox1);
			this.panel53.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel53.DockPadding.All = 5;
			this.panel53.Location = new System.Drawing.Point(0, 0);
			this.panel53.Name = "panel53";
			this.panel53.Size = new System.Drawing.Size(248, 458);
			this.panel53.TabIndex = 12;
			// 
			// groupBox1
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox1, true);
			this.groupBox1.Controls.Add(this.chkBottom);
			this.groupBox1.Controls.Add(this.chkTop);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(5, 5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(222, 67);
			this.groupBox1.TabIndex = 26;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Include Breadcrumb Trail";
			// 
			// chkBottom
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkBottom, true);
			this.chkBottom.Location = new System.Drawing.Point(8, 40);
			this.chkBottom.Name = "chkBottom";
			this.chkBottom.Size = new System.Drawing.Size(152, 24);
			this.chkBottom.TabIndex = 1;
			this.chkBottom.Text = "On the body footer panel";
			this.chkBottom.CheckedChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// chkTop
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkTop, true);
			this.chkTop.Location = new System.Drawing.Point(8, 16);
			this.chkTop.Name = "chkTop";
			this.chkTop.Size = new System.Drawing.Size(168, 24);
			this.chkTop.TabIndex = 0;
			this.chkTop.Text = "At the top of the main panel";
			this.chkTop.CheckedChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// xPnlNavBarPreview
			// 
			this.visualStyleProvider1.SetVisualStyleSupport(this.xPnlNavBarPreview, true);
			this.xPnlNavBarPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xPnlNavBarPreview.FilePath = "about:blank";
			this.xPnlNavBarPreview.Location = new System.Drawing.Point(248, 0);
			this.xPnlNavBarPreview.Name = "xPnlNavBarPreview";
			this.xPnlNavBarPreview.Size = new System.Drawing.Size(488, 458);
			this.xPnlNavBarPreview.TabIndex = 1;
			// 
			// frmBreadcrumbTrail
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOk;
			this.ClientSize = new System.Drawing.Size(736, 493);
			this.Controls.Add(this.xPnlNavBarPreview);
			this.Controls.Add(this.panel53);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdOk);
			this.DockPadding.Bottom = 35;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmBreadcrumbTrail";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Breadcrumb Trail";
			this.Load += new System.EventHandler(this.groupBox13_Resize);
			this.groupBox15.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.groupBox14.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			this.panel53.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void groupBox13_Resize(object sender, System.EventArgs e){	
			// Also wired to `Load`, so the widths are set once when the form shows and again on
			// each resize. Subtracting 62 leaves room for the 48-pixel labels at x=8. For example,
			// a group width of 222 gives 160-pixel controls starting at x=56 and ending at 216.
			this.fntNavBar.Width = this.cboNavBarFontSize.Width = this.colorNavBarFont.Width = this.colorNavBarHover.Width = this.colorNavBarVisited.Width = groupBox13.Width - 62;
		}

		#region Navigation Bar
		/// <summary>
		/// The model being edited: changes are written into it as they happen, not on OK alone.
		/// </summary>
		PrinevikDBWebSite ws = null;
		/// <summary>
		/// Set to false while the controls are being filled, so their change events do not write
		/// half-loaded values back into `ws`.
		/// </summary>
		private bool doEvents = true;
		private object dataChanging = new object();
		
		/// <summary>
		/// The order matters: `doEvents` must be false before `setDataNavBar`, because setting
		/// `Checked`, `Text` or `SelectedItem` fires `dataChangedNavBar`. The preview is requested
		/// only after loading is done. Always returns true.
		/// </summary>
		public bool setWebSite(PrinevikDBWebSite site){
			doEvents = false;
			this.ws = site;
			this.setDataNavBar();
			doEvents = true;
			PrinevikGarbageCollect.FlushMemory();

			this.setDemoColors();
			return true;
		}

		private void setDataNavBar(){
			// With no site, the controls keep their designer defaults.
			if(this.ws == null)
				return;

			chkTop.Checked = ws.Breadcrumb.ShowAtBodyTop;
			// Without a body footer, the bottom box is disabled and left unchecked.
			// `dataChangedNavBar` then skips `ShowAtBodyBottom`, so the stored value survives.
			if (ws.SiteDesign.IncludeBodyFooter)
				chkBottom.Checked = ws.Breadcrumb.ShowAtBodyBottom;
			else
				chkBottom.Enabled = false;

			fntNavBar.Text = ws.Breadcrumb.FontName;
			cboNavBarFontSize.SelectedItem = PrinevikFontList.findForHtmlString(ws.Breadcrumb.FontSize);

			chkNavBarBold.Checked = ws.Breadcrumb.Bold;
			chkNavBarUnderline.Checked = ws.Breadcrumb.Underline;

			colorNavBarFont.ColorName = ws.Breadcrumb.FontColorNormal;
			colorNavBarHover.ColorName = ws.Breadcrumb.FontColorHover;
			colorNavBarVisited.ColorName = ws.Breadcrumb.FontColorVisited;

			// Separators are stored as HTML with spaces as "&nbsp;" and shown here with plain
			// spaces. A literal "&nbsp;" typed by the user also comes back as a space on reload.
			cboSeparator.Text = ws.Breadcrumb.Separator.Replace("&nbsp;", " ");
			cboAlign.Text = ws.Breadcrumb.Align;
			chkIncludeLinkOnLastElement.Checked = ws.Breadcrumb.IncludeLinkOnLastElement;
			// Both radio buttons are set explicitly, so exactly one is checked whichever way the
			// flag points.
			rdoFullTitle.Checked = ws.Breadcrumb.UseFullPageNames;
			rdoLinkText.Checked = !ws.Breadcrumb.UseFullPageNames;
			chkIncludOnHomePage.Checked = ws.Breadcrumb.IncludeTrailOnHomePage;
			txtTextBefore.Text = ws.Breadcrumb.TextBeforeBreadCrumb;
		}
			
		/// <summary>
		/// Shared by every control, including the color pickers through `colorChangedNavBar`. It
		/// copies all values each time, not just the sender's, so `sender` and `e` are ignored and
		/// may be null. The text boxes fire this on `Leave`, not on each keystroke.
		/// </summary>
		private void dataChangedNavBar(object sender, System.EventArgs e) {
			if(this.ws == null || !doEvents)
				return;
				
			lock(dataChanging) {
				ws.Breadcrumb.ShowAtBodyTop = chkTop.Checked;
				if (ws.SiteDesign.IncludeBodyFooter)
					ws.Breadcrumb.ShowAtBodyBottom = chkBottom.Checked;

				// Spaces become "&nbsp;" so that leading or trailing spaces around the separator
				// survive in the page HTML.
				ws.Breadcrumb.Separator = cboSeparator.Text.Replace(" ", "&nbsp;");
				ws.Breadcrumb.Align = cboAlign.Text;

				ws.Breadcrumb.FontName = fntNavBar.Text;
				ws.Breadcrumb.FontColorNormal = this.colorNavBarFont.ColorName;
				ws.Breadcrumb.FontColorHover = colorNavBarHover.ColorName;
				ws.Breadcrumb.FontColorVisited = colorNavBarVisited.ColorName;

				ws.Breadcrumb.Bold = chkNavBarBold.Checked;
				ws.Breadcrumb.Underline = chkNavBarUnderline.Checked;
				// With no size selected, an empty string is stored.
				if(this.cboNavBarFontSize.SelectedItem != null) ws.Breadcrumb.FontSize = ((PrinevikFontList.PrinevikFontDesc)this.cboNavBarFontSize.SelectedItem).HtmlString;
				else ws.Breadcrumb.FontSize = "";
				ws.Breadcrumb.IncludeLinkOnLastElement = chkIncludeLinkOnLastElement.Checked;
				ws.Breadcrumb.UseFullPageNames = rdoFullTitle.Checked;
				ws.Breadcrumb.IncludeTrailOnHomePage = chkIncludOnHomePage.Checked;
				ws.Breadcrumb.TextBeforeBreadCrumb = txtTextBefore.Text;
			}
			
			// Called after the lock is released, on every accepted change.
			setDemoColors();
		}

		private void colorChangedNavBar(object sender, Prinevik.XSitePro.Sylavel.ColorChangedEventArgs e) {
			dataChangedNavBar(sender, e);
		}

		private Object threadLockObj = new object();
		Thread thread = null;
		private DateTime nextUpdate = DateTime.Now;
		/// <summary>
		/// Each call moves `nextUpdate` to 200 ms from now. A thread is created only while `thread`
		/// is null, so a burst of changes reuses one thread. For example, changes at 0 ms and 100
		/// ms leave the deadline at 300 ms.
		/// </summary>
		private void setDemoColors(){
			lock(threadLockObj){
				nextUpdate = DateTime.Now.AddMilliseconds(200);
				if(thread == null ){
					thread = new Thread(new ThreadStart(DemoColorThread));
					thread.Name = "UPDATE BREADCRUMB PREVIEW THREAD";
					thread.Start();
				}
			}
		}

		private void cmdOk_Click(object sender, System.EventArgs e) {
			// Passes null arguments, which the handler never reads, to copy every control into the
			// model before the form closes.
			dataChangedNavBar(null, null);
			this.Close();
		}
	}
	#endregion
}
