/*
 * Runs a dialog that collects product page details and turns them into an HTML fragment. The
 * constructor fills five remembered values from productPageDefaults.txt in the data folder: three
 * alignments and two link texts. Those same five values are written back when the dialog is closed
 * with OK. Setting Uc_Ws supplies the website context, which feeds the body editor and fills the
 * image list from the site's data directory. Html rebuilds its output from the current controls
 * plus htmlText, so the body text only appears after an OK close with a page title has copied it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;

using Prinevik.XSPUtil;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPHtmlEdit.Templates
{
    /// <summary>
	/// Entry form for a new product page.
	/// </summary>
	public class frmProductPageEntry : System.Windows.Forms.Form, PrinevikTemplatePage
	{
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Label lblTemplateDescription;
		private System.Windows.Forms.TextBox txtPageName;
		private System.Windows.Forms.Label lblPageName;
		private System.Windows.Forms.TextBox txtAltText;
		private System.Windows.Forms.Label lblAlt;
		private System.Windows.Forms.ComboBox cboImage;
		private System.Windows.Forms.Button cmdBrowse;
		private System.Windows.Forms.Label lblAlign;
		private System.Windows.Forms.Label lblFilename;
		private System.Windows.Forms.ComboBox cboImageAlign;
		private System.Windows.Forms.TextBox txtProductName;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboProductNameAlign;
		private System.Windows.Forms.TextBox txtSubHeading;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ComboBox cboSubHeadingAlign;
		private System.Windows.Forms.Label label4;
		private Prinevik.XSPHtmlEdit.uc_pinEditWithTabs uc_pinEditBodyHtml;
		private System.Windows.Forms.TextBox txtPrice;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox txtInfoUrl;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtInfoText;
		private System.Windows.Forms.TextBox txtBuyUrl;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox txtBuyText;
		private System.Windows.Forms.Label label11;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;

		/// <summary>
		/// Body HTML copied from the editor in the Closing handler. It stays null until then, and
		/// StringBuilder.Append of a null string adds nothing.
		/// </summary>
		private string htmlText;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Website context set through Uc_Ws; while it is null, image browsing, the image list
		/// refresh and the editor context reset all return early.
		/// </summary>
		private PrinevikPinEditContainer uc_ws = null;

		public frmProductPageEntry() 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// ...but we can do this next stage on our own control
			PrinevikTabOrder xTab = new PrinevikTabOrder(this);
			// Runs after InitializeComponent so every control it orders already exists.
			xTab.SetTabOrder(PrinevikTabOrder.TabScheme.DragOrCreat);
			// and if available, fill in some info
			try
			{
				// Lines are read in the same fixed order that the Closing handler writes them; a
				// missing or unreadable file leaves the designer defaults in place.
				using (StreamReader reader = new StreamReader(PrinevikData.the.DataFolder + @"productPageDefaults.txt"))
				{
					// The value was saved from the combo's Text, so it reads back as one of the
					// combo's own items.
					cboProductNameAlign.SelectedItem = reader.ReadLine();
					cboSubHeadingAlign.SelectedItem = reader.ReadLine();
					cboImageAlign.SelectedItem = reader.ReadLine();
					txtInfoText.Text = reader.ReadLine();
					txtBuyText.Text = reader.ReadLine();
				}
			}
			catch (Exception) { /* user can just enter it themselvs!*/ } 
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmProductPageEntry));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.uc_pinEditBodyHtml = new Prinevik.XSPHtmlEdit.uc_pinEditWithTabs();
			this.lblTemplateDescription = new System.Windows.Forms.Label();
			this.txtPageName = new System.Windows.Forms.TextBox();
			this.lblPageName = new System.Windows.Forms.Label();
			this.txtProductName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cboProductNameAlign = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtSubHeading = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.cboSubHeadingAlign = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cboImageAlign = new System.Windows.Forms.ComboBox();
			this.lblFilename = new System.Windows.Forms.Label();
			this.cboImage = new System.Windows.Forms.ComboBox();
			this.cmdBrowse = new System.Windows.Forms.Button();
			this.lblAlign = new System.Windows.Forms.Label();
			this.txtAltText = new System.Windows.Forms.TextBox();
			this.lblAlt = new System.Windows.Forms.Label();
			this.txtPrice = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtInfoUrl = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txtInfoText = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.txtBuyUrl = new System.Windows.Forms.TextBox();
			this.label9 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.txtBuyText = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(440, 451);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 22);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOk.Location = new System.Drawing.Point(520, 451);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 22);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// uc_pinEditBodyHtml
			// 
			this.uc_pinEditBodyHtml.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uc_pinEditBodyHtml.HtmlText = "";
			this.uc_pinEditBodyHtml.IncludeSiteMapOptions = false;
			this.uc_pinEditBodyHtml.Location = new System.Drawing.Point(0, 0);
			this.uc_pinEditBodyHtml.Name = "uc_pinEditBodyHtml";
			this.uc_pinEditBodyHtml.Size = new System.Drawing.Size(648, 438);
			this.uc_pinEditBodyHtml.TabIndex = 310;
			this.visualStyleProvider1.SetVisualStyleSupport(this.uc_pinEditBodyHtml, true);
			// 
			// lblTemplateDescription
			// 
			this.lblTemplateDescription.Location = new System.Drawing.Point(8, 8);
			this.lblTemplateDescription.Name = "lblTemplateDescription";
			this.lblTemplateDescription.Size = new System.Drawing.Size(336, 16);
			this.lblTemplateDescription.TabIndex = 304;
			this.lblTemplateDescription.Text = "Please enter the following information for your new Product Page";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTemplateDescription, true);
			// 
			// txtPageName
			// 
			this.txtPageName.Location = new System.Drawing.Point(104, 32);
			this.txtPageName.Name = "txtPageName";
			this.txtPageName.Size = new System.Drawing.Size(296, 20);
			this.txtPageName.TabIndex = 0;
			this.txtPageName.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtPageName, true);
			// 
			// lblPageName
			// 
			this.lblPageName.Location = new System.Drawing.Point(16, 32);
			this.lblPageName.Name = "lblPageName";
			this.lblPageName.Size = new System.Drawing.Size(88, 20);
			this.lblPageName.TabIndex = 1;
			this.lblPageName.Text = "Page Title:";
			this.lblPageName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblPageName, true);
			// 
			// txtProductName
			// 
			this.txtProductName.AcceptsReturn = true;
			this.txtProductName.Location = new System.Drawing.Point(104, 56);
			this.txtProductName.Multiline = true;
			this.txtProductName.Name = "txtProductName";
			this.txtProductName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtProductName.Size = new System.Drawing.Size(296, 38);
			this.txtProductName.TabIndex = 0;
			this.txtProductName.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtProductName, true);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(400, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 38);
			this.label2.TabIndex = 8;
			this.label2.Text = "Align:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// cboProductNameAlign
			// 
			this.cboProductNameAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboProductNameAlign.Items.AddRange(new object[] {
																	 "",
																	 "left",
																	 "right",
																	 "center"});
			this.cboProductNameAlign.Location = new System.Drawing.Point(440, 56);
			this.cboProductNameAlign.Name = "cboProductNameAlign";
			this.cboProductNameAlign.Size = new System.Drawing.Size(128, 21);
			this.cboProductNameAlign.TabIndex = 7;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 56);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 38);
			this.label1.TabIndex = 1;
			this.label1.Text = "Product Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// txtSubHeading
			// 
			this.txtSubHeading.AcceptsReturn = true;
			this.txtSubHeading.Location = new System.Drawing.Point(104, 96);
			this.txtSubHeading.Multiline = true;
			this.txtSubHeading.Name = "txtSubHeading";
			this.txtSubHeading.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSubHeading.Size = new System.Drawing.Size(296, 38);
			this.txtSubHeading.TabIndex = 0;
			this.txtSubHeading.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtSubHeading, true);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(400, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 38);
			this.label3.TabIndex = 8;
			this.label3.Text = "Align:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
			// 
			// cboSubHeadingAlign
			// 
			this.cboSubHeadingAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSubHeadingAlign.Items.AddRange(new object[] {
																	"",
																	"left",
																	"right",
																	"center"});
			this.cboSubHeadingAlign.Location = new System.Drawing.Point(440, 96);
			this.cboSubHeadingAlign.Name = "cboSubHeadingAlign";
			this.cboSubHeadingAlign.Size = new System.Drawing.Size(128, 21);
			this.cboSubHeadingAlign.TabIndex = 7;
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 96);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(88, 38);
			this.label4.TabIndex = 1;
			this.label4.Text = "Sub-Heading:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			// 
			// cboImageAlign
			// 
			this.cboImageAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboImageAlign.Items.AddRange(new object[] {
															   "",
															   "left",
															   "right",
															   "top"});
			this.cboImageAlign.Location = new System.Drawing.Point(440, 144);
			this.cboImageAlign.Name = "cboImageAlign";
			this.cboImageAlign.Size = new System.Drawing.Size(128, 21);
			this.cboImageAlign.TabIndex = 3;
			// 
			// lblFilename
			// 
			this.lblFilename.Location = new System.Drawing.Point(16, 144);
			this.lblFilename.Name = "lblFilename";
			this.lblFilename.Size = new System.Drawing.Size(88, 21);
			this.lblFilename.TabIndex = 6;
			this.lblFilename.Text = "Product Image:";
			this.lblFilename.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblFilename, true);
			// 
			// cboImage
			// 
			this.cboImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboImage.Location = new System.Drawing.Point(104, 144);
			this.cboImage.Name = "cboImage";
			this.cboImage.Size = new System.Drawing.Size(216, 21);
			this.cboImage.TabIndex = 0;
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.Location = new System.Drawing.Point(320, 144);
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.Size = new System.Drawing.Size(80, 21);
			this.cmdBrowse.TabIndex = 1;
			this.cmdBrowse.Tag = this.cboImage;
			this.cmdBrowse.Text = "Browse...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdBrowse, true);
			this.cmdBrowse.Click += new System.EventHandler(this.cmdFindGraphic_Click);
			// 
			// lblAlign
			// 
			this.lblAlign.Location = new System.Drawing.Point(400, 144);
			this.lblAlign.Name = "lblAlign";
			this.lblAlign.Size = new System.Drawing.Size(40, 21);
			this.lblAlign.TabIndex = 6;
			this.lblAlign.Text = "Align:";
			this.lblAlign.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblAlign, true);
			// 
			// txtAltText
			// 
			this.txtAltText.Location = new System.Drawing.Point(104, 168);
			this.txtAltText.Name = "txtAltText";
			this.txtAltText.Size = new System.Drawing.Size(296, 20);
			this.txtAltText.TabIndex = 2;
			this.txtAltText.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtAltText, true);
			// 
			// lblAlt
			// 
			this.lblAlt.Location = new System.Drawing.Point(16, 168);
			this.lblAlt.Name = "lblAlt";
			this.lblAlt.Size = new System.Drawing.Size(88, 20);
			this.lblAlt.TabIndex = 5;
			this.lblAlt.Text = "Alt Text:";
			this.lblAlt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblAlt, true);
			// 
			// txtPrice
			// 
			this.txtPrice.Location = new System.Drawing.Point(104, 200);
			this.txtPrice.Name = "txtPrice";
			this.txtPrice.Size = new System.Drawing.Size(296, 20);
			this.txtPrice.TabIndex = 0;
			this.txtPrice.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtPrice, true);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(16, 200);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(88, 20);
			this.label6.TabIndex = 1;
			this.label6.Text = "Price:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label6, true);
			// 
			// txtInfoUrl
			// 
			this.txtInfoUrl.Location = new System.Drawing.Point(96, 256);
			this.txtInfoUrl.Name = "txtInfoUrl";
			this.txtInfoUrl.Size = new System.Drawing.Size(296, 20);
			this.txtInfoUrl.TabIndex = 0;
			this.txtInfoUrl.Text = "http://";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtInfoUrl, true);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(24, 256);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(72, 22);
			this.label5.TabIndex = 2;
			this.label5.Text = "URL:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(8, 232);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(152, 20);
			this.label7.TabIndex = 1;
			this.label7.Text = "More Information: (optional) ";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
			// 
			// txtInfoText
			// 
			this.txtInfoText.Location = new System.Drawing.Point(96, 280);
			this.txtInfoText.Name = "txtInfoText";
			this.txtInfoText.Size = new System.Drawing.Size(296, 20);
			this.txtInfoText.TabIndex = 4;
			this.txtInfoText.Text = "Click here for more information";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtInfoText, true);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(8, 280);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(88, 20);
			this.label8.TabIndex = 3;
			this.label8.Text = "Link Text:";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label8, true);
			// 
			// txtBuyUrl
			// 
			this.txtBuyUrl.Location = new System.Drawing.Point(96, 360);
			this.txtBuyUrl.Name = "txtBuyUrl";
			this.txtBuyUrl.Size = new System.Drawing.Size(296, 20);
			this.txtBuyUrl.TabIndex = 0;
			this.txtBuyUrl.Text = "http://";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtBuyUrl, true);
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(8, 360);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(88, 22);
			this.label9.TabIndex = 2;
			this.label9.Text = "URL:";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label9, true);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(8, 312);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(96, 20);
			this.label10.TabIndex = 1;
			this.label10.Text = "To Buy: (optional) ";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label10, true);
			// 
			// txtBuyText
			// 
			this.txtBuyText.Location = new System.Drawing.Point(96, 336);
			this.txtBuyText.Name = "txtBuyText";
			this.txtBuyText.Size = new System.Drawing.Size(296, 20);
			this.txtBuyText.TabIndex = 4;
			this.txtBuyText.Text = "Click here to buy it.";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtBuyText, true);
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(8, 336);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(88, 20);
			this.label11.TabIndex = 3;
			this.label11.Text = "Link Text:";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label11, true);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Padding = new System.Drawing.Point(20, 3);
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(600, 445);
			this.tabControl1.TabIndex = 305;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabControl1, true);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.lblTemplateDescription);
			this.tabPage1.Controls.Add(this.txtPageName);
			this.tabPage1.Controls.Add(this.lblPageName);
			this.tabPage1.Controls.Add(this.txtProductName);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.cboProductNameAlign);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.txtSubHeading);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.cboSubHeadingAlign);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this.lblFilename);
			this.tabPage1.Controls.Add(this.cboImage);
			this.tabPage1.Controls.Add(this.cmdBrowse);
			this.tabPage1.Controls.Add(this.lblAlign);
			this.tabPage1.Controls.Add(this.txtAltText);
			this.tabPage1.Controls.Add(this.lblAlt);
			this.tabPage1.Controls.Add(this.txtPrice);
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Controls.Add(this.cboImageAlign);
			this.tabPage1.Controls.Add(this.txtInfoUrl);
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.txtInfoText);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Controls.Add(this.label9);
			this.tabPage1.Controls.Add(this.label10);
			this.tabPage1.Controls.Add(this.txtBuyText);
			this.tabPage1.Controls.Add(this.label11);
			this.tabPage1.Controls.Add(this.txtBuyUrl);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(592, 419);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "PRODUCT DETAILS";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabPage1, true);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.uc_pinEditBodyHtml);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(648, 438);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "PRODUCT PAGE BODY";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabPage2, true);
			// 
			// frmProductPageEntry
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(600, 477);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.DockPadding.Bottom = 32;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmProductPageEntry";
			this.ShowInTaskbar = false;
			this.Text = "Product Page";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmProductPageEntry_Closing);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdFindGraphic_Click(object sender, System.EventArgs e)
		{
			try
			{
				Button xButton = (Button)sender;
				// The Browse button's Tag holds the combo it fills, assigned in
				// InitializeComponent; any exception here is swallowed and leaves the selection as
				// it was.
				ComboBox xBox = (ComboBox)xButton.Tag;
				xBox.SelectedItem = this.addAnImage(xBox.SelectedItem);
			}
			catch (Exception) {}
		}

		private object addAnImage(object oldFilename)
		{
			if (uc_ws==null)
				return oldFilename;

			// The list is refreshed before the new name is returned, so the returned filename is
			// already an item when the caller selects it.
			object newFilename = uc_ws.addAnImage(oldFilename);
			updateCboGraphics();
			return newFilename;
		}

		private void resetWebsiteDependantControls()
		{
			if (uc_ws==null)
			return;

			// The editor gets the site context first; then the image list is rebuilt from that
			// site's data directory.
			uc_pinEditBodyHtml.resetContextData(uc_ws);

			updateCboGraphics();
		}

		private void updateCboGraphics()
		{
			if (uc_ws==null)
				return;
			PrinevikDBWebSite xws = uc_ws.WebSite;
			string dir = xws.DataDir;
			// The directory is created if missing so that GetFiles has a folder to list.
			if (! Directory.Exists(dir) )
				Directory.CreateDirectory(dir);
			// Full paths are cut to leaf names and sorted, so files b.png and a.jpg give the items
			// "", a.jpg, b.png.
			string[] graphLeafFiles = Directory.GetFiles(dir);
			for (int n=0; n<graphLeafFiles.Length; n++)
				graphLeafFiles[n] = Path.GetFileName(graphLeafFiles[n]);
			Array.Sort(graphLeafFiles);
			// The current selection is kept across Clear and re-applied after the list is rebuilt.
			object selImage = cboImage.SelectedItem;
			cboImage.Items.Clear();
			// The leading empty entry means no image, which doReplacements treats as no img tag.
			cboImage.Items.Add("");
			cboImage.Items.AddRange(graphLeafFiles);
			cboImage.SelectedItem = selImage;
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it, which runs the Closing handler where
			// validation happens.
			this.DialogResult = DialogResult.OK;				
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void frmProductPageEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Any close that is not OK, including the window's close box, becomes Cancel and skips
			// both validation and saving.
			if (this.DialogResult!=DialogResult.OK)
				this.DialogResult = DialogResult.Cancel;
			else if (txtPageName.Text.Length==0)
			{
				MessageBox.Show(this,"Please enter a name for the page","Missing Data",MessageBoxButtons.OK,MessageBoxIcon.Error);
				tabControl1.SelectedTab = tabPage1;
				txtPageName.Focus();
				// Cancelling the close keeps the dialog open on the details tab with focus on the
				// empty title.
				e.Cancel = true;
			}
			else
			{
				// we purposely keep this off the form for its bigger design/screen space
				htmlText = uc_pinEditBodyHtml.HtmlText;
				// save the details that the user might re-use
				try
				{
					// Overwrites the defaults file with five lines whose order must match the
					// constructor's reads.
					using (StreamWriter writer = new StreamWriter(PrinevikData.the.DataFolder + @"productPageDefaults.txt"))
					{
						writer.WriteLine(cboProductNameAlign.Text);
						writer.WriteLine(cboSubHeadingAlign.Text);
						writer.WriteLine(cboImageAlign.Text);
						writer.WriteLine(txtInfoText.Text);
						writer.WriteLine(txtBuyText.Text);
					}
				}
				catch (Exception) { /* user can just enter it themselvs!*/ } 
			}
		}

		/// <summary>
		/// Builds the page in a fixed order: heading, sub-heading, optional image, body, then price
		/// and links. Newlines become br tags, so a name of two lines "Widget" and "Pro" with
		/// center gives &lt;h3 align="center"&gt;Widget&lt;br&gt;Pro&lt;/h3&gt;. An empty alignment
		/// still emits align="".
		/// </summary>
		private string doReplacements()
		{
			StringBuilder xresult = new StringBuilder();

			xresult.Append("<h3 align=\"")
				.Append(cboProductNameAlign.Text).Append("\">");
			xresult.Append(txtProductName.Text.Replace(Environment.NewLine,"<br>"));
			xresult.Append("</h3>");
			xresult.Append(Environment.NewLine);

			xresult.Append("<p align=\"")
				.Append(cboSubHeadingAlign.Text).Append("\">")
				.Append("<b><i>");
			xresult.Append(txtSubHeading.Text.Replace(Environment.NewLine,"<br>"));
			xresult.Append("</i></b></p>");
			xresult.Append(Environment.NewLine);

			// An img tag is emitted only when an image is chosen; alt and float style are added
			// only when their fields are non-empty.
			if (cboImage.Text.Length>0)
			{
				xresult.Append(@"<img border=""0"" src=""" + cboImage.Text + @"""");
				if (txtAltText.Text.Length>0)
					xresult.Append(@" alt=""" + txtAltText.Text + @"""");
				if (cboImageAlign.Text.Length>0)
					xresult.Append(@" style=""FLOAT: " + cboImageAlign.Text + @";""");
				xresult.Append(">");
				xresult.Append(Environment.NewLine);
			}
			
			xresult.Append(htmlText);
			xresult.Append(Environment.NewLine);

			xresult.Append("<p>");
			if (txtPrice.Text.Length>0)
			{
				xresult.Append("<b>")
					.Append(txtPrice.Text)
					.Append("</b><br>");
				xresult.Append(Environment.NewLine);
			}
			if (txtInfoUrl.Text.Length>0 
				&& txtInfoText.Text.Length>0 
				&& ! txtInfoUrl.Text.Equals("http://") )
			{
				xresult.Append(@"<a href=""")
					.Append(txtInfoUrl.Text)
					.Append(@""">")
					.Append(txtInfoText.Text)
					.Append("</a><br>");
				xresult.Append(Environment.NewLine);
			}
			if (txtBuyUrl.Text.Length>0
				&& txtBuyText.Text.Length>0
				&& ! txtBuyUrl.Text.Equals("http://")	)
			{
				xresult.Append(@"<a href=""")
					.Append(txtBuyUrl.Text)
					.Append(@""">")
					.Append(txtBuyText.Text)
					.Append("</a><br>");
				xresult.Append(Environment.NewLine);
			}

			xresult.Append("<p>");
			return xresult.ToString();
		}
		// implement the PrinevikTemplatePage interface accordingly
		public string Html
		{
			get	{ return doReplacements(); }
		}
		public PrinevikPinEditContainer Uc_Ws
		{
			// Assigning refreshes the editor context and image list at once; a null value is
			// stored without either refresh.
			set { uc_ws = value; resetWebsiteDependantControls(); }
		}
		public string PageName
		{
			get	{ return txtPageName.Text; }
			set { txtPageName.Text = value; }
		}

		/// <summary>
		/// Explicit interface member that forwards to the form's own modal ShowDialog.
		/// </summary>
		DialogResult PrinevikTemplatePage.ShowDialog(IWin32Window owner)
		
		{
			return this.ShowDialog(owner);
		}
	}

}
