/*
 * Modal dialog that edits how a web site's navigation bar looks, with one set of font, colour,
 * bullet and line-spacing controls for the left side panel and an identical set for the right.
 * ShowDialog builds the form, and setWebSite copies the design values into both sets of controls
 * while change events are muted, then removes the tab for any side the design does not include.
 * From then on every control change, and the OK button, goes through dataChangedNavBar, which
 * writes all control values straight back into ws.SiteDesign and calls setDemoColors.
 * setDemoColors moves a shared refresh time forward under a lock and starts the preview thread
 * (DemoColorThread) the first time it runs. setWebSite must run before the dialog is shown,
 * because the change handler writes nothing until ws is set.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Prinevik.XSitePro;
using Prinevik.XSitePro.Sylavel;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;

namespace Prinevik.XSitePro.OtherTab
{
	public partial class frmNavigationBar : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shows the loading message while the form is built and filled, hides it before the modal
		/// dialog opens, and disposes the form when the dialog closes.
		/// </summary>
		internal static void ShowDialog(PrinevikDBWebSite ws, uc_Website uc_Website1)
		{
			frmLoading.ShowMessage("Loading...", "Loading Navigation Bar...", true);
            using (frmNavigationBar f = new frmNavigationBar())
			{
				// This has to run before the dialog opens. It fills the controls, picks which tabs
				// remain, and sets ws, without which no edit reaches the design.
				f.setWebSite(ws);
                frmLoading.HideMessage();
                // This blocks until the dialog closes, with uc_Website1 as its owner. Edits are
                // written into ws.SiteDesign while the dialog is open, so nothing is copied back
                // after it returns.
                f.ShowDialog(uc_Website1);
			}
		}

		/// <summary>
		/// Stays null until setWebSite runs. Both setDataNavBar and dataChangedNavBar check for
		/// null first and do nothing in that case.
		/// </summary>
		private PrinevikDBWebSite ws = null;
		private HelpButton helpButton1;
		private System.Windows.Forms.Button cmdOk;
		private Prinevik.XSPHtmlEdit.WebControl xPnlNavBarPreview;
		private System.Windows.Forms.GroupBox groupBox16;
		private Prinevik.XSitePro.Sylavel.NumberBox numNavBarSubSpacing;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label101;
		private System.Windows.Forms.Label label102;
		private Prinevik.XSitePro.Sylavel.NumberBox numNavBarSpacing;
		private System.Windows.Forms.GroupBox groupBox15;
		private PrinevikBulletCombo cboNavBarSubBullet;
		private System.Windows.Forms.Label label104;
		private System.Windows.Forms.Label label103;
		private PrinevikBulletCombo cboNavBarBullet;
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
        private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.GroupBox groupBox16Right;
		private Prinevik.XSitePro.Sylavel.NumberBox numNavBarSubSpacingRight;
		private System.Windows.Forms.Label label8Right;
		private System.Windows.Forms.Label label7Right;
		private System.Windows.Forms.Label label101Right;
		private System.Windows.Forms.Label label102Right;
		private Prinevik.XSitePro.Sylavel.NumberBox numNavBarSpacingRight;
		private System.Windows.Forms.GroupBox groupBox15Right;
		private PrinevikBulletCombo cboNavBarSubBulletRight;
		private System.Windows.Forms.Label label104Right;
		private System.Windows.Forms.Label label103Right;
		private PrinevikBulletCombo cboNavBarBulletRight;
		private System.Windows.Forms.GroupBox groupBox14Right;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorNavBarFontRight;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorNavBarVisitedRight;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorNavBarHoverRight;
		private System.Windows.Forms.Label label100Right;
		private System.Windows.Forms.Label label98Right;
		private System.Windows.Forms.Label label69Right;
		private System.Windows.Forms.GroupBox groupBox13Right;
		private Prinevik.XSitePro.Sylavel.PrinevikFontComboBox fntNavBarRight;
		private System.Windows.Forms.ComboBox cboNavBarFontSizeRight;
		private System.Windows.Forms.CheckBox chkNavBarUnderlineRight;
		private System.Windows.Forms.Label label99Right;
		private System.Windows.Forms.CheckBox chkNavBarBoldRight;
		private System.Windows.Forms.Label label41Right;
        private System.Windows.Forms.Panel pnlRight;
        private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabLeft;
        private System.Windows.Forms.TabPage tabRight;
        private System.ComponentModel.Container components = null;
		/// <summary>
		/// Gate read by dataChangedNavBar. setWebSite turns it off while it loads values into the
		/// controls and turns it back on afterwards.
		/// </summary>
		private bool doEvents = true;

		public frmNavigationBar()
		{
			InitializeComponent();

			// setup fonts combos
			fntNavBar.Items.Insert(0,"");
			// Gives each font combo an empty entry at index 0, so a design with no font name has
			// an item to show.
			fntNavBarRight.Items.Insert(0,"");
			// Sizes are added first and the blank inserted after, so the blank ends up at index 0
			// above the list items.
			cboNavBarFontSize.Items.AddRange(PrinevikFontList.Items);
			cboNavBarFontSize.Items.Insert(0, PrinevikFontList.Blank);
			cboNavBarFontSizeRight.Items.AddRange(PrinevikFontList.Items);
			cboNavBarFontSizeRight.Items.Insert(0, PrinevikFontList.Blank);

			// Runs after InitializeComponent so that the controls it orders already exist.
			PrinevikTabOrder tab = new PrinevikTabOrder(this);
			tab.SetTabOrder(PrinevikTabOrder.TabScheme.NavigationBar);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Standard dispose pattern. The container's components are released only on an
			// explicit dispose, and the base form is always disposed.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmNavigationBar));
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.xPnlNavBarPreview = new Prinevik.XSPHtmlEdit.WebControl();
			this.groupBox16 = new System.Windows.Forms.GroupBox();
			this.numNavBarSubSpacing = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label101 = new System.Windows.Forms.Label();
			this.label102 = new System.Windows.Forms.Label();
			this.numNavBarSpacing = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.groupBox15 = new System.Windows.Forms.GroupBox();
			this.cboNavBarSubBullet = new PrinevikBulletCombo();
			this.label104 = new System.Windows.Forms.Label();
			this.label103 = new System.Windows.Forms.Label();
			this.cboNavBarBullet = new PrinevikBulletCombo();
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
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.tabLeft = new System.Windows.Forms.TabPage();
			this.groupBox16Right = new System.Windows.Forms.GroupBox();
			this.numNavBarSubSpacingRight = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label8Right = new System.Windows.Forms.Label();
			this.label7Right = new System.Windows.Forms.Label();
			this.label101Right = new System.Windows.Forms.Label();
			this.label102Right = new System.Windows.Forms.Label();
			this.numNavBarSpacingRight = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.groupBox15Right = new System.Windows.Forms.GroupBox();
			this.cboNavBarSubBulletRight = new PrinevikBulletCombo();
			this.label104Right = new System.Windows.Forms.Label();
			this.label103Right = new System.Windows.Forms.Label();
			this.cboNavBarBulletRight = new PrinevikBulletCombo();
			this.groupBox14Right = new System.Windows.Forms.GroupBox();
			this.colorNavBarFontRight = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.colorNavBarVisitedRight = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.colorNavBarHoverRight = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label100Right = new System.Windows.Forms.Label();
			this.label98Right = new System.Windows.Forms.Label();
			this.label69Right = new System.Windows.Forms.Label();
			this.groupBox13Right = new System.Windows.Forms.GroupBox();
			this.fntNavBarRight = new Prinevik.XSitePro.Sylavel.PrinevikFontComboBox();
			this.cboNavBarFontSizeRight = new System.Windows.Forms.ComboBox();
			this.chkNavBarUnderlineRight = new System.Windows.Forms.CheckBox();
			this.label99Right = new System.Windows.Forms.Label();
			this.chkNavBarBoldRight = new System.Windows.Forms.CheckBox();
			this.label41Right = new System.Windows.Forms.Label();
			this.pnlRight = new System.Windows.Forms.Panel();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabRight = new System.Windows.Forms.TabPage();
			this.groupBox16.SuspendLayout();
			this.groupBox15.SuspendLayout();
			this.groupBox14.SuspendLayout();
			this.groupBox13.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.groupBox16Right.SuspendLayout();
			this.groupBox15Right.SuspendLayout();
			this.groupBox14Right.SuspendLayout();
			this.groupBox13Right.SuspendLayout();
			this.pnlRight.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabLeft.SuspendLayout();
			this.tabRight.SuspendLayout();
			this.SuspendLayout();
			// 
			// helpButton1
			// 
			this.helpButton1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
			this.helpButton1.Location = new System.Drawing.Point(8, 448);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 23);
			this.helpButton1.TabIndex = 11;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "NavigationBar";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOk.Location = new System.Drawing.Point(656, 448);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 23);
			this.cmdOk.TabIndex = 9;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// groupBox16
			// 
			this.groupBox16.Controls.Add(this.numNavBarSubSpacing);
			this.groupBox16.Controls.Add(this.label8);
			this.groupBox16.Controls.Add(this.label7);
			this.groupBox16.Controls.Add(this.label101);
			this.groupBox16.Controls.Add(this.label102);
			this.groupBox16.Controls.Add(this.numNavBarSpacing);
			this.groupBox16.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox16.Location = new System.Drawing.Point(5, 280);
			this.groupBox16.Name = "groupBox16";
			this.groupBox16.Size = new System.Drawing.Size(230, 72);
			this.groupBox16.TabIndex = 27;
			this.groupBox16.TabStop = false;
			this.groupBox16.Text = "Line Spacing";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox16, true);
			// 
			// numNavBarSubSpacing
			// 
			this.numNavBarSubSpacing.Location = new System.Drawing.Point(112, 40);
			this.numNavBarSubSpacing.Name = "numNavBarSubSpacing";
			this.numNavBarSubSpacing.Number = 1;
			this.numNavBarSubSpacing.NumberAsFloat = ((float)(1));
			this.numNavBarSubSpacing.Size = new System.Drawing.Size(40, 20);
			this.numNavBarSubSpacing.TabIndex = 15;
			this.numNavBarSubSpacing.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numNavBarSubSpacing, true);
			this.numNavBarSubSpacing.NumberChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(152, 40);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(40, 20);
			this.label8.TabIndex = 14;
			this.label8.Text = "pixels";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label8, true);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 40);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 20);
			this.label7.TabIndex = 13;
			this.label7.Text = "Sub Menu Spacing:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
			// 
			// label101
			// 
			this.label101.Location = new System.Drawing.Point(8, 16);
			this.label101.Name = "label101";
			this.label101.Size = new System.Drawing.Size(104, 20);
			this.label101.TabIndex = 11;
			this.label101.Text = "Menu Spacing:";
			this.label101.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label101, true);
			// 
			// label102
			// 
			this.label102.Location = new System.Drawing.Point(152, 16);
			this.label102.Name = "label102";
			this.label102.Size = new System.Drawing.Size(40, 20);
			this.label102.TabIndex = 12;
			this.label102.Text = "pixels";
			this.label102.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label102, true);
			// 
			// numNavBarSpacing
			// 
			this.numNavBarSpacing.Location = new System.Drawing.Point(112, 16);
			this.numNavBarSpacing.Name = "numNavBarSpacing";
			this.numNavBarSpacing.Number = 1;
			this.numNavBarSpacing.NumberAsFloat = ((float)(1));
			this.numNavBarSpacing.Size = new System.Drawing.Size(40, 20);
			this.numNavBarSpacing.TabIndex = 6;
			this.numNavBarSpacing.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numNavBarSpacing, true);
			this.numNavBarSpacing.NumberChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// groupBox15
			// 
			this.groupBox15.Controls.Add(this.cboNavBarSubBullet);
			this.groupBox15.Controls.Add(this.label104);
			this.groupBox15.Controls.Add(this.label103);
			this.groupBox15.Controls.Add(this.cboNavBarBullet);
			this.groupBox15.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox15.Location = new System.Drawing.Point(5, 210);
			this.groupBox15.Name = "groupBox15";
			this.groupBox15.Size = new System.Drawing.Size(230, 70);
			this.groupBox15.TabIndex = 25;
			this.groupBox15.TabStop = false;
			this.groupBox15.Text = "Bullets";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox15, true);
			// 
			// cboNavBarSubBullet
			// 
			this.cboNavBarSubBullet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNavBarSubBullet.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboNavBarSubBullet.Location = new System.Drawing.Point(56, 40);
			this.cboNavBarSubBullet.Name = "cboNavBarSubBullet";
			this.cboNavBarSubBullet.Size = new System.Drawing.Size(168, 21);
			this.cboNavBarSubBullet.TabIndex = 14;
			this.cboNavBarSubBullet.SelectedIndexChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// label104
			// 
			this.label104.Location = new System.Drawing.Point(8, 40);
			this.label104.Name = "label104";
			this.label104.Size = new System.Drawing.Size(48, 21);
			this.label104.TabIndex = 16;
			this.label104.Text = "Sub:";
			this.label104.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label104, true);
			// 
			// label103
			// 
			this.label103.Location = new System.Drawing.Point(8, 16);
			this.label103.Name = "label103";
			this.label103.Size = new System.Drawing.Size(48, 21);
			this.label103.TabIndex = 15;
			this.label103.Text = "Main:";
			this.label103.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label103, true);
			// 
			// cboNavBarBullet
			// 
			this.cboNavBarBullet.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNavBarBullet.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboNavBarBullet.Location = new System.Drawing.Point(56, 16);
			this.cboNavBarBullet.Name = "cboNavBarBullet";
			this.cboNavBarBullet.Size = new System.Drawing.Size(168, 21);
			this.cboNavBarBullet.TabIndex = 13;
			this.cboNavBarBullet.SelectedIndexChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// groupBox14
			// 
			this.groupBox14.Controls.Add(this.colorNavBarFont);
			this.groupBox14.Controls.Add(this.colorNavBarVisited);
			this.groupBox14.Controls.Add(this.colorNavBarHover);
			this.groupBox14.Controls.Add(this.label100);
			this.groupBox14.Controls.Add(this.label98);
			this.groupBox14.Controls.Add(this.label69);
			this.groupBox14.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox14.Location = new System.Drawing.Point(5, 120);
			this.groupBox14.Name = "groupBox14";
			this.groupBox14.Size = new System.Drawing.Size(230, 90);
			this.groupBox14.TabIndex = 23;
			this.groupBox14.TabStop = false;
			this.groupBox14.Text = "Colors";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox14, true);
			// 
			// colorNavBarFont
			// 
			this.colorNavBarFont.ColorName = "";
			this.colorNavBarFont.DockPadding.Right = 23;
			this.colorNavBarFont.IncludeNone = true;
			this.colorNavBarFont.Location = new System.Drawing.Point(56, 16);
			this.colorNavBarFont.Name = "colorNavBarFont";
			this.colorNavBarFont.Size = new System.Drawing.Size(168, 21);
			this.colorNavBarFont.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorNavBarFont, true);
			this.colorNavBarFont.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorChangedNavBar);
			// 
			// colorNavBarVisited
			// 
			this.colorNavBarVisited.ColorName = "";
			this.colorNavBarVisited.DockPadding.Right = 23;
			this.colorNavBarVisited.IncludeNone = true;
			this.colorNavBarVisited.Location = new System.Drawing.Point(56, 64);
			this.colorNavBarVisited.Name = "colorNavBarVisited";
			this.colorNavBarVisited.Size = new System.Drawing.Size(168, 21);
			this.colorNavBarVisited.TabIndex = 4;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorNavBarVisited, true);
			this.colorNavBarVisited.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorChangedNavBar);
			// 
			// colorNavBarHover
			// 
			this.colorNavBarHover.ColorName = "";
			this.colorNavBarHover.DockPadding.Right = 23;
			this.colorNavBarHover.IncludeNone = true;
			this.colorNavBarHover.Location = new System.Drawing.Point(56, 40);
			this.colorNavBarHover.Name = "colorNavBarHover";
			this.colorNavBarHover.Size = new System.Drawing.Size(168, 21);
			this.colorNavBarHover.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorNavBarHover, true);
			this.colorNavBarHover.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorChangedNavBar);
			// 
			// label100
			// 
			this.label100.Location = new System.Drawing.Point(8, 64);
			this.label100.Name = "label100";
			this.label100.Size = new System.Drawing.Size(48, 21);
			this.label100.TabIndex = 10;
			this.label100.Text = "Visited:";
			this.label100.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label100, true);
			// 
			// label98
			// 
			this.label98.Location = new System.Drawing.Point(8, 16);
			this.label98.Name = "label98";
			this.label98.Size = new System.Drawing.Size(48, 21);
			this.label98.TabIndex = 8;
			this.label98.Text = "Normal:";
			this.label98.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label98, true);
			// 
			// label69
			// 
			this.label69.Location = new System.Drawing.Point(8, 40);
			this.label69.Name = "label69";
			this.label69.Size = new System.Drawing.Size(48, 21);
			this.label69.TabIndex = 7;
			this.label69.Text = "Hover:";
			this.label69.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label69, true);
			// 
			// groupBox13
			// 
			this.groupBox13.Controls.Add(this.fntNavBar);
			this.groupBox13.Controls.Add(this.cboNavBarFontSize);
			this.groupBox13.Controls.Add(this.chkNavBarUnderline);
			this.groupBox13.Controls.Add(this.label99);
			this.groupBox13.Controls.Add(this.chkNavBarBold);
			this.groupBox13.Controls.Add(this.label41);
			this.groupBox13.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox13.Location = new System.Drawing.Point(5, 5);
			this.groupBox13.Name = "groupBox13";
			this.groupBox13.Size = new System.Drawing.Size(230, 115);
			this.groupBox13.TabIndex = 21;
			this.groupBox13.TabStop = false;
			this.groupBox13.Text = "Font";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox13, true);
			this.groupBox13.Resize += new System.EventHandler(this.groupBox13_Resize);
			// 
			// fntNavBar
			// 
			this.fntNavBar.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.fntNavBar.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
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
			this.chkNavBarUnderline.Location = new System.Drawing.Point(56, 88);
			this.chkNavBarUnderline.Name = "chkNavBarUnderline";
			this.chkNavBarUnderline.Size = new System.Drawing.Size(80, 24);
			this.chkNavBarUnderline.TabIndex = 20;
			this.chkNavBarUnderline.Text = "Underline";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkNavBarUnderline, true);
			this.chkNavBarUnderline.CheckedChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// label99
			// 
			this.label99.Location = new System.Drawing.Point(8, 40);
			this.label99.Name = "label99";
			this.label99.Size = new System.Drawing.Size(48, 21);
			this.label99.TabIndex = 9;
			this.label99.Text = "Size:";
			this.label99.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label99, true);
			// 
			// chkNavBarBold
			// 
			this.chkNavBarBold.Location = new System.Drawing.Point(56, 64);
			this.chkNavBarBold.Name = "chkNavBarBold";
			this.chkNavBarBold.Size = new System.Drawing.Size(56, 24);
			this.chkNavBarBold.TabIndex = 19;
			this.chkNavBarBold.Text = "Bold";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkNavBarBold, true);
			this.chkNavBarBold.CheckedChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// label41
			// 
			this.label41.Location = new System.Drawing.Point(8, 16);
			this.label41.Name = "label41";
			this.label41.Size = new System.Drawing.Size(48, 21);
			this.label41.TabIndex = 1;
			this.label41.Text = "Name:";
			this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label41, true);
			// 
			// groupBox16Right
			// 
			this.groupBox16Right.Controls.Add(this.numNavBarSubSpacingRight);
			this.groupBox16Right.Controls.Add(this.label8Right);
			this.groupBox16Right.Controls.Add(this.label7Right);
			this.groupBox16Right.Controls.Add(this.label101Right);
			this.groupBox16Right.Controls.Add(this.label102Right);
			this.groupBox16Right.Controls.Add(this.numNavBarSpacingRight);
			this.groupBox16Right.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox16Right.Location = new System.Drawing.Point(5, 280);
			this.groupBox16Right.Name = "groupBox16Right";
			this.groupBox16Right.Size = new System.Drawing.Size(230, 72);
			this.groupBox16Right.TabIndex = 27;
			this.groupBox16Right.TabStop = false;
			this.groupBox16Right.Text = "Line Spacing";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox16Right, true);
			// 
			// numNavBarSubSpacingRight
			// 
			this.numNavBarSubSpacingRight.Location = new System.Drawing.Point(112, 40);
			this.numNavBarSubSpacingRight.Name = "numNavBarSubSpacingRight";
			this.numNavBarSubSpacingRight.Number = 1;
			this.numNavBarSubSpacingRight.NumberAsFloat = ((float)(1));
			this.numNavBarSubSpacingRight.Size = new System.Drawing.Size(40, 20);
			this.numNavBarSubSpacingRight.TabIndex = 15;
			this.numNavBarSubSpacingRight.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numNavBarSubSpacingRight, true);
			this.numNavBarSubSpacingRight.NumberChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// label8Right
			// 
			this.label8Right.Location = new System.Drawing.Point(152, 40);
			this.label8Right.Name = "label8Right";
			this.label8Right.Size = new System.Drawing.Size(40, 20);
			this.label8Right.TabIndex = 14;
			this.label8Right.Text = "pixels";
			this.label8Right.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label8Right, true);
			// 
			// label7Right
			// 
			this.label7Right.Location = new System.Drawing.Point(8, 40);
			this.label7Right.Name = "label7Right";
			this.label7Right.Size = new System.Drawing.Size(104, 20);
			this.label7Right.TabIndex = 13;
			this.label7Right.Text = "Sub Menu Spacing:";
			this.label7Right.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label7Right, true);
			// 
			// label101Right
			// 
			this.label101Right.Location = new System.Drawing.Point(8, 16);
			this.label101Right.Name = "label101Right";
			this.label101Right.Size = new System.Drawing.Size(104, 20);
			this.label101Right.TabIndex = 11;
			this.label101Right.Text = "Menu Spacing:";
			this.label101Right.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label101Right, true);
			// 
			// label102Right
			// 
			this.label102Right.Location = new System.Drawing.Point(152, 16);
			this.label102Right.Name = "label102Right";
			this.label102Right.Size = new System.Drawing.Size(40, 20);
			this.label102Right.TabIndex = 12;
			this.label102Right.Text = "pixels";
			this.label102Right.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label102Right, true);
			// 
			// numNavBarSpacingRight
			// 
			this.numNavBarSpacingRight.Location = new System.Drawing.Point(112, 16);
			this.numNavBarSpacingRight.Name = "numNavBarSpacingRight";
			this.numNavBarSpacingRight.Number = 1;
			this.numNavBarSpacingRight.NumberAsFloat = ((float)(1));
			this.numNavBarSpacingRight.Size = new System.Drawing.Size(40, 20);
			this.numNavBarSpacingRight.TabIndex = 6;
			this.numNavBarSpacingRight.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numNavBarSpacingRight, true);
			this.numNavBarSpacingRight.NumberChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// groupBox15Right
			// 
			this.groupBox15Right.Controls.Add(this.cboNavBarSubBulletRight);
			this.groupBox15Right.Controls.Add(this.label104Right);
			this.groupBox15Right.Controls.Add(this.label103Right);
			this.groupBox15Right.Controls.Add(this.cboNavBarBulletRight);
			this.groupBox15Right.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox15Right.Location = new System.Drawing.Point(5, 210);
			this.groupBox15Right.Name = "groupBox15Right";
			this.groupBox15Right.Size = new System.Drawing.Size(230, 70);
			this.groupBox15Right.TabIndex = 25;
			this.groupBox15Right.TabStop = false;
			this.groupBox15Right.Text = "Bullets";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox15Right, true);
			// 
			// cboNavBarSubBulletRight
			// 
			this.cboNavBarSubBulletRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNavBarSubBulletRight.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboNavBarSubBulletRight.Location = new System.Drawing.Point(56, 40);
			this.cboNavBarSubBulletRight.Name = "cboNavBarSubBulletRight";
			this.cboNavBarSubBulletRight.Size = new System.Drawing.Size(168, 21);
			this.cboNavBarSubBulletRight.TabIndex = 14;
			this.cboNavBarSubBulletRight.SelectedIndexChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// label104Right
			// 
			this.label104Right.Location = new System.Drawing.Point(8, 40);
			this.label104Right.Name = "label104Right";
			this.label104Right.Size = new System.Drawing.Size(48, 21);
			this.label104Right.TabIndex = 16;
			this.label104Right.Text = "Sub:";
			this.label104Right.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label104Right, true);
			// 
			// label103Right
			// 
			this.label103Right.Location = new System.Drawing.Point(8, 16);
			this.label103Right.Name = "label103Right";
			this.label103Right.Size = new System.Drawing.Size(48, 21);
			this.label103Right.TabIndex = 15;
			this.label103Right.Text = "Main:";
			this.label103Right.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label103Right, true);
			// 
			// cboNavBarBulletRight
			// 
			this.cboNavBarBulletRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNavBarBulletRight.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.cboNavBarBulletRight.Location = new System.Drawing.Point(56, 16);
			this.cboNavBarBulletRight.Name = "cboNavBarBulletRight";
			this.cboNavBarBulletRight.Size = new System.Drawing.Size(168, 21);
			this.cboNavBarBulletRight.TabIndex = 13;
			this.cboNavBarBulletRight.SelectedIndexChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// groupBox14Right
			// 
			this.groupBox14Right.Controls.Add(this.colorNavBarFontRight);
			this.groupBox14Right.Controls.Add(this.colorNavBarVisitedRight);
			this.groupBox14Right.Controls.Add(this.colorNavBarHoverRight);
			this.groupBox14Right.Controls.Add(this.label100Right);
			this.groupBox14Right.Controls.Add(this.label98Right);
			this.groupBox14Right.Controls.Add(this.label69Right);
			this.groupBox14Right.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox14Right.Location = new System.Drawing.Point(5, 120);
			this.groupBox14Right.Name = "groupBox14Right";
			this.groupBox14Right.Size = new System.Drawing.Size(230, 90);
			this.groupBox14Right.TabIndex = 23;
			this.groupBox14Right.TabStop = false;
			this.groupBox14Right.Text = "Colors";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox14Right, true);
			// 
			// colorNavBarFontRight
			// 
			this.colorNavBarFontRight.ColorName = "";
			this.colorNavBarFontRight.DockPadding.Right = 23;
			this.colorNavBarFontRight.IncludeNone = true;
			this.colorNavBarFontRight.Location = new System.Drawing.Point(56, 16);
			this.colorNavBarFontRight.Name = "colorNavBarFontRight";
			this.colorNavBarFontRight.Size = new System.Drawing.Size(168, 21);
			this.colorNavBarFontRight.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorNavBarFontRight, true);
			this.colorNavBarFontRight.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorChangedNavBar);
			// 
			// colorNavBarVisitedRight
			// 
			this.colorNavBarVisitedRight.ColorName = "";
			this.colorNavBarVisitedRight.DockPadding.Right = 23;
			this.colorNavBarVisitedRight.IncludeNone = true;
			this.colorNavBarVisitedRight.Location = new System.Drawing.Point(56, 64);
			this.colorNavBarVisitedRight.Name = "colorNavBarVisitedRight";
			this.colorNavBarVisitedRight.Size = new System.Drawing.Size(168, 21);
			this.colorNavBarVisitedRight.TabIndex = 4;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorNavBarVisitedRight, true);
			this.colorNavBarVisitedRight.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorChangedNavBar);
			// 
			// colorNavBarHoverRight
			// 
			this.colorNavBarHoverRight.ColorName = "";
			this.colorNavBarHoverRight.DockPadding.Right = 23;
			this.colorNavBarHoverRight.IncludeNone = true;
			this.colorNavBarHoverRight.Location = new System.Drawing.Point(56, 40);
			this.colorNavBarHoverRight.Name = "colorNavBarHoverRight";
			this.colorNavBarHoverRight.Size = new System.Drawing.Size(168, 21);
			this.colorNavBarHoverRight.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorNavBarHoverRight, true);
			this.colorNavBarHoverRight.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorChangedNavBar);
			// 
			// label100Right
			// 
			this.label100Right.Location = new System.Drawing.Point(8, 64);
			this.label100Right.Name = "label100Right";
			this.label100Right.Size = new System.Drawing.Size(48, 21);
			this.label100Right.TabIndex = 10;
			this.label100Right.Text = "Visited:";
			this.label100Right.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label100Right, true);
			// 
			// label98Right
			// 
			this.label98Right.Location = new System.Drawing.Point(8, 16);
			this.label98Right.Name = "label98Right";
			this.label98Right.Size = new System.Drawing.Size(48, 21);
			this.label98Right.TabIndex = 8;
			this.label98Right.Text = "Normal:";
			this.label98Right.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label98Right, true);
			// 
			// label69Right
			// 
			this.label69Right.Location = new System.Drawing.Point(8, 40);
			this.label69Right.Name = "label69Right";
			this.label69Right.Size = new System.Drawing.Size(48, 21);
			this.label69Right.TabIndex = 7;
			this.label69Right.Text = "Hover:";
			this.label69Right.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label69Right, true);
			// 
			// groupBox13Right
			// 
			this.groupBox13Right.Controls.Add(this.fntNavBarRight);
			this.groupBox13Right.Controls.Add(this.cboNavBarFontSizeRight);
			this.groupBox13Right.Controls.Add(this.chkNavBarUnderlineRight);
			this.groupBox13Right.Controls.Add(this.label99Right);
			this.groupBox13Right.Controls.Add(this.chkNavBarBoldRight);
			this.groupBox13Right.Controls.Add(this.label41Right);
			this.groupBox13Right.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox13Right.Location = new System.Drawing.Point(5, 5);
			this.groupBox13Right.Name = "groupBox13Right";
			this.groupBox13Right.Size = new System.Drawing.Size(230, 115);
			this.groupBox13Right.TabIndex = 21;
			this.groupBox13Right.TabStop = false;
			this.groupBox13Right.Text = "Font";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox13Right, true);
			this.groupBox13Right.Resize += new System.EventHandler(this.groupBox13Right_Resize);
			// 
			// fntNavBarRight
			// 
			this.fntNavBarRight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.fntNavBarRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fntNavBarRight.Location = new System.Drawing.Point(56, 16);
			this.fntNavBarRight.MaxDropDownItems = 20;
			this.fntNavBarRight.Name = "fntNavBarRight";
			this.fntNavBarRight.Size = new System.Drawing.Size(168, 21);
			this.fntNavBarRight.TabIndex = 0;
			this.fntNavBarRight.SelectedIndexChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// cboNavBarFontSizeRight
			// 
			this.cboNavBarFontSizeRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboNavBarFontSizeRight.Location = new System.Drawing.Point(56, 40);
			this.cboNavBarFontSizeRight.Name = "cboNavBarFontSizeRight";
			this.cboNavBarFontSizeRight.Size = new System.Drawing.Size(168, 21);
			this.cboNavBarFontSizeRight.TabIndex = 5;
			this.cboNavBarFontSizeRight.SelectedIndexChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// chkNavBarUnderlineRight
			// 
			this.chkNavBarUnderlineRight.Location = new System.Drawing.Point(56, 88);
			this.chkNavBarUnderlineRight.Name = "chkNavBarUnderlineRight";
			this.chkNavBarUnderlineRight.Size = new System.Drawing.Size(80, 24);
			this.chkNavBarUnderlineRight.TabIndex = 20;
			this.chkNavBarUnderlineRight.Text = "Underline";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkNavBarUnderlineRight, true);
			this.chkNavBarUnderlineRight.CheckedChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// label99Right
			// 
			this.label99Right.Location = new System.Drawing.Point(8, 40);
			this.label99Right.Name = "label99Right";
			this.label99Right.Size = new System.Drawing.Size(48, 21);
			this.label99Right.TabIndex = 9;
			this.label99Right.Text = "Size:";
			this.label99Right.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label99Right, true);
			// 
			// chkNavBarBoldRight
			// 
			this.chkNavBarBoldRight.Location = new System.Drawing.Point(56, 64);
			this.chkNavBarBoldRight.Name = "chkNavBarBoldRight";
			this.chkNavBarBoldRight.Size = new System.Drawing.Size(56, 24);
			this.chkNavBarBoldRight.TabIndex = 19;
			this.chkNavBarBoldRight.Text = "Bold";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkNavBarBoldRight, true);
			this.chkNavBarBoldRight.CheckedChanged += new System.EventHandler(this.dataChangedNavBar);
			// 
			// label41Right
			// 
			this.label41Right.Location = new System.Drawing.Point(8, 16);
			this.label41Right.Name = "label41Right";
			this.label41Right.Size = new System.Drawing.Size(48, 21);
			this.label41Right.TabIndex = 1;
			this.label41Right.Text = "Name:";
			this.label41Right.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label41Right, true);
			// 
			// pnlLeft
			// 
			this.pnlLeft.AutoScroll = true;
			this.pnlLeft.Controls.Add(this.groupBox16);
			this.pnlLeft.Controls.Add(this.groupBox15);
			this.pnlLeft.Controls.Add(this.groupBox14);
			this.pnlLeft.Controls.Add(this.groupBox13);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLeft.DockPadding.All = 5;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(240, 416);
			this.pnlLeft.TabIndex = 12;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlLeft, true);
			// 
			// pnlRight
			// 
			this.pnlRight.AutoScroll = true;
			this.pnlRight.Controls.Add(this.groupBox16Right);
			this.pnlRight.Controls.Add(this.groupBox15Right);
			this.pnlRight.Controls.Add(this.groupBox14Right);
			this.pnlRight.Controls.Add(this.groupBox13Right);
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRight.DockPadding.All = 5;
			this.pnlRight.Location = new System.Drawing.Point(0, 0);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(240, 416);
			this.pnlRight.TabIndex = 12;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlRight, true);
			// 
			// xPnlNavBarPreview
			// 
			this.xPnlNavBarPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xPnlNavBarPreview.FilePath = "about:blank";
			this.xPnlNavBarPreview.Location = new System.Drawing.Point(248, 0);
			this.xPnlNavBarPreview.Name = "xPnlNavBarPreview";
			this.xPnlNavBarPreview.Size = new System.Drawing.Size(488, 442);
			this.xPnlNavBarPreview.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.xPnlNavBarPreview, true);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabLeft);
			this.tabControl1.Controls.Add(this.tabRight);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Left;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(248, 442);
			this.tabControl1.TabIndex = 13;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabControl1, true);
			// 
			// tabLeft
			// 
			this.tabLeft.Controls.Add(this.pnlLeft);
			this.tabLeft.Location = new System.Drawing.Point(4, 22);
			this.tabLeft.Name = "tabLeft";
			this.tabLeft.Size = new System.Drawing.Size(240, 416);
			this.tabLeft.TabIndex = 0;
			this.tabLeft.Text = "Left Panel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabLeft, true);
			// 
			// tabRight
			// 
			this.tabRight.Controls.Add(this.pnlRight);
			this.tabRight.Location = new System.Drawing.Point(4, 22);
			this.tabRight.Name = "tabRight";
			this.tabRight.Size = new System.Drawing.Size(240, 416);
			this.tabRight.TabIndex = 1;
			this.tabRight.Text = "Right Panel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabRight, true);
			// 
			// frmNavigationBar
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOk;
			this.ClientSize = new System.Drawing.Size(736, 477);
			this.Controls.Add(this.xPnlNavBarPreview);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdOk);
			this.DockPadding.Bottom = 35;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmNavigationBar";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Navigation Bar Settings";
			this.groupBox16.ResumeLayout(false);
			this.groupBox15.ResumeLayout(false);
			this.groupBox14.ResumeLayout(false);
			this.groupBox13.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.groupBox16Right.ResumeLayout(false);
			this.groupBox15Right.ResumeLayout(false);
			this.groupBox14Right.ResumeLayout(false);
			this.groupBox13Right.ResumeLayout(false);
			this.pnlRight.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabLeft.ResumeLayout(false);
			this.tabRight.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		#region collapse291 {...} main code
		private void groupBox13_Resize(object sender, System.EventArgs e)
		{
			// All seven field controls in the left tab are sized from the Font group's width: a
			// group 230 wide gives 168, matching the designer size, leaving room for the labels on
			// the left. The group boxes are docked Top, so they all share this width.
			this.cboNavBarBullet.Width = this.cboNavBarSubBullet.Width = this.fntNavBar.Width = this.cboNavBarFontSize.Width = this.colorNavBarFont.Width = this.colorNavBarHover.Width = this.colorNavBarVisited.Width = this.groupBox13.Width - 62;
		}

		/// <summary>
		/// Same rule as groupBox13_Resize for the right panel's controls.
		/// </summary>
		private void groupBox13Right_Resize(object sender, System.EventArgs e)
		{
			this.cboNavBarBulletRight.Width = this.cboNavBarSubBulletRight.Width = this.fntNavBarRight.Width = 
				this.cboNavBarFontSizeRight.Width = this.colorNavBarFontRight.Width = this.colorNavBarHoverRight.Width = 
				this.colorNavBarVisitedRight.Width = this.groupBox13Right.Width - 62;
		}

		#region collapse892 {...} set the data _____________________________________________________________________________
		/// <summary>
		/// Set the current web site.
		/// </summary>
		/// <param name="site">web site to set</param>
		/// <returns>return true if successful set the site.</returns>
		public bool setWebSite(PrinevikDBWebSite site)
		{
			// Loading values into the controls fires their changed events; with doEvents false,
			// dataChangedNavBar ignores them, so the half-filled controls are never written back
			// over the site design.
			this.doEvents = false;
		    // ws must be assigned before setDataNavBar, because that method returns at once while
		    // ws is null.
		    this.ws = site;
			setDataNavBar();
		    
		    // The tab shown follows which side panels the design includes: the tab for a side
		    // without links is removed, and the left tab is selected when both or neither are
		    // included.
		    if(this.ws.SiteDesign.IncludeLinksOnLeft && this.ws.SiteDesign.IncludeLinksOnRight) 
				this.tabControl1.SelectedTab = this.tabLeft;
			else if(this.ws.SiteDesign.IncludeLinksOnLeft) 
			{
				// Removing a tab page only detaches it from the tab control. Its controls still
				// hold the values loaded above, and dataChangedNavBar still writes them back. The
				// hidden side's settings are therefore rewritten unchanged rather than cleared.
				this.tabControl1.SelectedTab = this.tabLeft;
				this.tabControl1.TabPages.Remove(this.tabRight);
			}
			else if(this.ws.SiteDesign.IncludeLinksOnRight)
			{
				this.tabControl1.SelectedTab = this.tabRight;
				this.tabControl1.TabPages.Remove(this.tabLeft);
			}
			else
				this.tabControl1.SelectedTab = this.tabLeft;

			// Re-enabled only after both panels are filled and the tab chosen, then one preview
			// refresh is requested for the loaded state.
			this.doEvents = true;
		    PrinevikGarbageCollect.FlushMemory();
		    // This first call starts the preview thread, so the preview shows the loaded design
		    // even if the user edits nothing.
		    setDemoColors();

		    // This is the only return, so the result is always true. The ShowDialog helper ignores
		    // it.
		    return true;
		}

		/// <summary>
		/// Fills both panels from the site design. Returns without change when no site is set.
		/// </summary>
		private void setDataNavBar()
		{
			if(this.ws == null)
				return;

			// Each left-panel control is filled from its own SiteDesign property.
			// dataChangedNavBar writes the same properties back, so a field added here must also
			// be added there, or an edit to it will never be stored.
			this.cboNavBarBullet.Text = this.ws.SiteDesign.NavBarBullet;
			this.cboNavBarSubBullet.Text = this.ws.SiteDesign.NavBarSubBullet;
			this.fntNavBar.Text = this.ws.SiteDesign.NavBarFont;
			this.colorNavBarFont.ColorName = this.ws.SiteDesign.NavBarFontColor;
			this.colorNavBarHover.ColorName = this.ws.SiteDesign.NavBarFontColorHover;
			this.colorNavBarVisited.ColorName = this.ws.SiteDesign.NavBarFontColorVisited;
			// Spacing values are whole-number pixel counts, as the neighbouring labels show. The
			// designer default of 1 applies only until this assignment.
			this.numNavBarSpacing.Number = this.ws.SiteDesign.NavBarSpacing;
			this.numNavBarSubSpacing.Number = this.ws.SiteDesign.NavBarSubSpacing;

			this.chkNavBarBold.Checked = this.ws.SiteDesign.NavBarBold;
			this.chkNavBarUnderline.Checked = this.ws.SiteDesign.NavBarUnderline;
            // Selected by matching the stored HTML size string against the list; the blank entry
            // inserted at index 0 in the constructor lets an empty size be shown.
            this.cboNavBarFontSize.SelectedItem = PrinevikFontList.findForHtmlString(this.ws.SiteDesign.NavBarFontSize);

			// The right panel mirrors the left one control for control, and reads the design
			// properties that carry the Right suffix.
			this.cboNavBarBulletRight.Text = this.ws.SiteDesign.NavBarBulletRight;
			this.cboNavBarSubBulletRight.Text = this.ws.SiteDesign.NavBarSubBulletRight;
			this.fntNavBarRight.Text= this.ws.SiteDesign.NavBarFontRight;
			this.colorNavBarFontRight.ColorName = this.ws.SiteDesign.NavBarFontColorRight;
			this.colorNavBarHoverRight.ColorName = this.ws.SiteDesign.NavBarFontColorHoverRight;
			this.colorNavBarVisitedRight.ColorName = this.ws.SiteDesign.NavBarFontColorVisitedRight;
			this.numNavBarSpacingRight.Number = this.ws.SiteDesign.NavBarSpacingRight;
			this.numNavBarSubSpacingRight.Number = this.ws.SiteDesign.NavBarSubSpacingRight;

			this.chkNavBarBoldRight.Checked = this.ws.SiteDesign.NavBarBoldRight;
			this.chkNavBarUnderlineRight.Checked = this.ws.SiteDesign.NavBarUnderlineRight;
            this.cboNavBarFontSizeRight.SelectedItem = PrinevikFontList.findForHtmlString(this.ws.SiteDesign.NavBarFontSizeRight);
		}
		#endregion

		#region collapse900 {...} daata changed event, called every time a control is chnaged ______________________________
		/// <summary>
		/// Lock held while dataChangedNavBar rewrites the site design. Holding it means two handler
		/// calls cannot interleave their writes.
		/// </summary>
		private object dataChanging = new object();

		/// <summary>
		/// Writes every control value into the site design and schedules a preview refresh. Does
		/// nothing before a site is set or while doEvents is false.
		/// </summary>
		private void dataChangedNavBar(object sender, System.EventArgs e)
		{
		    // Both conditions are needed. ws is null before setWebSite, and doEvents is false
		    // while setWebSite loads the controls.
		    if(this.ws != null && this.doEvents == true)
		    {
				// Every handler rewrites both the left and right settings from the controls, not
				// only the one that changed, so any single event leaves the site design matching
				// the whole dialog.
				lock(this.dataChanging)
				{
					this.ws.SiteDesign.NavBarBullet = this.cboNavBarBullet.Text;
					this.ws.SiteDesign.NavBarSubBullet = this.cboNavBarSubBullet.Text;
					this.ws.SiteDesign.NavBarFont = this.fntNavBar.Text;
					this.ws.SiteDesign.NavBarFontColor = this.colorNavBarFont.ColorName;
					this.ws.SiteDesign.NavBarFontColorHover = this.colorNavBarHover.ColorName;
					this.ws.SiteDesign.NavBarFontColorVisited = this.colorNavBarVisited.ColorName;
					this.ws.SiteDesign.NavBarSpacing = this.numNavBarSpacing.Number;
					this.ws.SiteDesign.NavBarSubSpacing = this.numNavBarSubSpacing.Number;

					this.ws.SiteDesign.NavBarBold = this.chkNavBarBold.Checked;
					this.ws.SiteDesign.NavBarUnderline = this.chkNavBarUnderline.Checked;
					// A null selection, e.g. when findForHtmlString matched no list entry, is
					// stored as an empty size.
					if(this.cboNavBarFontSize.SelectedItem != null)
						this.ws.SiteDesign.NavBarFontSize = ((PrinevikFontList.PrinevikFontDesc)this.cboNavBarFontSize.SelectedItem).HtmlString; 
					else
						this.ws.SiteDesign.NavBarFontSize = "";

					// The right panel is written even when its tab was removed in setWebSite,
					// using the values loaded into its controls.
					this.ws.SiteDesign.NavBarBulletRight = this.cboNavBarBulletRight.Text;
					this.ws.SiteDesign.NavBarSubBulletRight = this.cboNavBarSubBulletRight.Text;
					this.ws.SiteDesign.NavBarFontRight = this.fntNavBarRight.Text;
					this.ws.SiteDesign.NavBarFontColorRight = this.colorNavBarFontRight.ColorName;
					this.ws.SiteDesign.NavBarFontColorHoverRight = this.colorNavBarHoverRight.ColorName;
					this.ws.SiteDesign.NavBarFontColorVisitedRight = this.colorNavBarVisitedRight.ColorName;
					this.ws.SiteDesign.NavBarSpacingRight = this.numNavBarSpacingRight.Number;
					this.ws.SiteDesign.NavBarSubSpacingRight = this.numNavBarSubSpacingRight.Number;

					this.ws.SiteDesign.NavBarBoldRight = this.chkNavBarBoldRight.Checked;
					this.ws.SiteDesign.NavBarUnderlineRight = this.chkNavBarUnderlineRight.Checked;
					if(this.cboNavBarFontSizeRight.SelectedItem != null)
						this.ws.SiteDesign.NavBarFontSizeRight = ((PrinevikFontList.PrinevikFontDesc)this.cboNavBarFontSizeRight.SelectedItem).HtmlString;
					else
						this.ws.SiteDesign.NavBarFontSizeRight = "";
				}

				// The refresh is scheduled after the lock is released, so this method never holds
				// dataChanging and threadLockObj at the same time.
				this.setDemoColors();
		    }
		}
		#endregion

		#region collapse901 {...} color changed event, just calls the data changed event (good so we can overide the event) _
		/// <summary>
		/// calls the datachanged event
		/// </summary>
		private void colorChangedNavBar(object sender, Prinevik.XSitePro.Sylavel.ColorChangedEventArgs e)
		{
			// Colour pickers raise a different event signature; forwarding here keeps one handler
			// for every control.
			dataChangedNavBar(sender, e);
		}
		#endregion

		#region collapse456 {...} control the preview thread _______________________________________________________________
		/// <summary>
		/// Guards nextUpdate and thread, which setDemoColors writes on the UI thread while the
		/// preview thread runs on its own.
		/// </summary>
		private object threadLockObj = new object();
		/// <summary>
		/// Null until the first setDemoColors call. Because it is only assigned when null,
		/// setDemoColors starts at most one preview thread per form.
		/// </summary>
		private Thread thread = null;
		/// <summary>
		/// Worked case: edits at 0, 50 and 120 ms set this to 200, 250 and finally 320 ms after the
		/// first edit. The last value is the earliest time the pending refresh is due.
		/// </summary>
		private DateTime nextUpdate = DateTime.Now;

		/// <summary>
		/// sets the time of the next preview update and starts the preview thread
		///  if it is not running yet.
		/// </summary>
		private void setDemoColors()
		{
			// tell what the next update is (for thread)
			lock(this.threadLockObj)
			{
				// Each edit pushes the refresh time 200 ms ahead, so a burst of edits (e.g.
				// dragging through a colour list) yields one preview update once the user pauses
				// rather than one per change.
				this.nextUpdate = DateTime.Now.AddMilliseconds(200);
				// start the thread if not already started
				if(this.thread == null)
				{
					// sets up the thread
					this.thread = new Thread(new ThreadStart(DemoColorThread));
					// The name identifies this thread among the process's threads while debugging.
					this.thread.Name = "UPDATE NAV BAR PREVIEW THREAD";
					this.thread.Start();
				}
			}
		}
		#endregion

		#region collapse905 {...} cmdOk ____________________________________________________________________________________
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Called with null sender and args to copy the controls into the site design a final
			// time before closing; the cast in the handler does not read either argument. It still
			// does nothing if doEvents is false.
			dataChangedNavBar(null, null);
			// The button's DialogResult is Cancel and it is also the form's CancelButton, so
			// pressing Escape clicks it too. Either way the final write above runs before the form
			// closes.
			Close();
		}
		#endregion
		#endregion
	}
}
