using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPData;
using Prinevik.ImageMenu;
using Prinevik.XSPUtil;
using Skybound.VisualStyles;
using Prinevik.XSPHtmlEdit;
using Prinevik.XSitePro.Sylavel;
using Prinevik.XSitePro.OtherTab;
using Prinevik.XSitePro.PageLayout;
using Microsoft.Win32;
using System.Web;

namespace Prinevik.XSitePro
{
	internal sealed partial class uc_Website : System.Windows.Forms.UserControl, PrinevikISubForm, PrinevikPinEditContainer
	{
		#region Constructor / Destructor Methods

		/// <summary>
		/// Docking follows AddRange order: the last control added docks first, so groupBox1 sits at
		/// the top and groupBox5 at the bottom. Reordering an AddRange list reorders the layout.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_Website));
			this.pnlWebsiteTop = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabWebsiteInformation = new System.Windows.Forms.TabPage();
			this.pnlSiteDetailsRight = new System.Windows.Forms.Panel();
			this.txtWebsiteNotes = new System.Windows.Forms.TextBox();
			this.label67 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.txtAuthor = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label42 = new System.Windows.Forms.Label();
			this.txtCopyright = new System.Windows.Forms.TextBox();
			this.pnlSiteDetailsLeft = new System.Windows.Forms.Panel();
			this.txtKeywords = new System.Windows.Forms.TextBox();
			this.lblKeywords = new System.Windows.Forms.Label();
			this.txtWebsiteLinkDesc = new System.Windows.Forms.TextBox();
			this.label68 = new System.Windows.Forms.Label();
			this.txtWebsiteLinkTitle = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.tabWebsitePublishingDetails = new System.Windows.Forms.TabPage();
			this.grpRightTop = new System.Windows.Forms.GroupBox();
			this.chkFtpPassive = new System.Windows.Forms.CheckBox();
			this.cmdTestFtp = new System.Windows.Forms.Button();
			this.label15 = new System.Windows.Forms.Label();
			this.txtFtpDirectory = new System.Windows.Forms.TextBox();
			this.txtFtpPassword = new System.Windows.Forms.TextBox();
			this.label14 = new System.Windows.Forms.Label();
			this.txtFtpUsername = new System.Windows.Forms.TextBox();
			this.label13 = new System.Windows.Forms.Label();
			this.txtFtpServer = new System.Windows.Forms.TextBox();
			this.label12 = new System.Windows.Forms.Label();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.txtDomainName = new System.Windows.Forms.TextBox();
			this.label16 = new System.Windows.Forms.Label();
			this.txtHomeDirectory = new System.Windows.Forms.TextBox();
			this.label19 = new System.Windows.Forms.Label();
			this.cmdViewWebsite = new System.Windows.Forms.Button();
			this.grpSiteStatus = new System.Windows.Forms.GroupBox();
			this.rdoGeneratedDevel = new System.Windows.Forms.RadioButton();
			this.rdoGeneratedLive = new System.Windows.Forms.RadioButton();
			this.cmdExtraPublishingDetails = new System.Windows.Forms.Button();
			this.tabWebsitePages = new System.Windows.Forms.TabPage();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.uc_WebPage1 = new uc_WebPage();
			this.pnlWebPageList = new System.Windows.Forms.Panel();
			this.lstWebPages = new System.Windows.Forms.TreeListView();
			this.colPageName = new System.Windows.Forms.ColumnHeader();
			this.colPageStatus = new System.Windows.Forms.ColumnHeader();
			this.colLeftMenu = new System.Windows.Forms.ColumnHeader();
			this.colPageFooter = new System.Windows.Forms.ColumnHeader();
			this.colBodyFooter = new System.Windows.Forms.ColumnHeader();
			this.colSiteMap = new System.Windows.Forms.ColumnHeader();
			this.colUseTemplate = new System.Windows.Forms.ColumnHeader();
			this.ctxWebPageList = new System.Windows.Forms.ContextMenu();
			this.ctxAddPage = new System.Windows.Forms.MenuItem();
			this.ctxAddPageBlank = new System.Windows.Forms.MenuItem();
			this.ctxAddPageArticle = new System.Windows.Forms.MenuItem();
			this.ctxAddPageProduct = new System.Windows.Forms.MenuItem();
			this.ctxAddPageExternalLink = new System.Windows.Forms.MenuItem();
			this.ctxAddPageCategory = new System.Windows.Forms.MenuItem();
			this.ctxAddSubPage = new System.Windows.Forms.MenuItem();
			this.ctxAddBlank = new System.Windows.Forms.MenuItem();
			this.ctxAddArticle = new System.Windows.Forms.MenuItem();
			this.ctxAddProduct = new System.Windows.Forms.MenuItem();
			this.ctxAddExtLink = new System.Windows.Forms.MenuItem();
			this.ctxDelete = new System.Windows.Forms.MenuItem();
			this.ctxEdit = new System.Windows.Forms.MenuItem();
			this.ctxEditArticle = new System.Windows.Forms.MenuItem();
			this.ctxEditProduct = new System.Windows.Forms.MenuItem();
			this.ctxSplitter1 = new System.Windows.Forms.MenuItem();
			this.ctxSettings = new System.Windows.Forms.MenuItem();
			this.ctxPublish = new System.Windows.Forms.MenuItem();
			this.menuItem19 = new System.Windows.Forms.MenuItem();
			this.ctxIncOnNavBar = new System.Windows.Forms.MenuItem();
			this.ctxIncOnSitemap = new System.Windows.Forms.MenuItem();
			this.ctxIncOnPageFooter = new System.Windows.Forms.MenuItem();
			this.ctxIncOnMainPanelFooter = new System.Windows.Forms.MenuItem();
			this.menuItem18 = new System.Windows.Forms.MenuItem();
			this.ctxIgnorePageLayout = new System.Windows.Forms.MenuItem();
			this.ctxSubPageSettings = new System.Windows.Forms.MenuItem();
			this.ctxSubPagePublish = new System.Windows.Forms.MenuItem();
			this.menuItem15 = new System.Windows.Forms.MenuItem();
			this.ctxSubPageIncOnNavBar = new System.Windows.Forms.MenuItem();
			this.ctxSubPageIncOnSitemap = new System.Windows.Forms.MenuItem();
			this.ctxSubPageIncOnPageFooter = new System.Windows.Forms.MenuItem();
			this.ctxSubPageIncOnMainPanelFooter = new System.Windows.Forms.MenuItem();
			this.menuItem21 = new System.Windows.Forms.MenuItem();
			this.ctxSubPageIgnoreLayout = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.ctxDeleteAllSubpages = new System.Windows.Forms.MenuItem();
			this.ctxSplitter2 = new System.Windows.Forms.MenuItem();
			this.ctxMultiPageCreator = new System.Windows.Forms.MenuItem();
			this.imgLstWebPages = new System.Windows.Forms.ImageList(this.components);
			this.cmdPageUp = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.cmdUnMakeSubpage = new System.Windows.Forms.Button();
			this.cmdMakeSubpage = new System.Windows.Forms.Button();
			this.cmdPageDown = new System.Windows.Forms.Button();
			this.uc_PageAdding1 = new uc_PageAdding();
			this.tabOtherDetails = new System.Windows.Forms.TabPage();
			this.otherTabPanelRobotsTxt = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelGoogleSitemap = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelFileNaming = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelPageNaming = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelBreadCrumbs = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelScripts = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelNavigation = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelRedirects = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelFiles = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelPopUps = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelLinks = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelContact = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelPrivacy = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelSiteMap = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.otherTabPanelImportPages = new Prinevik.XSitePro.OtherTab.OtherTabPanel();
			this.tabHtmlTemplate = new System.Windows.Forms.TabPage();
			this.xpnlPreview = new Prinevik.XSPHtmlEdit.WebControl();
			this.pnlTemplateSettings = new System.Windows.Forms.Panel();
			this.groupBox5 = new Prinevik.XSitePro.PageLayout.ExpandingGroupBox();
			this.cmdMarginBgGraphic = new System.Windows.Forms.Button();
			this.cboMarginBgGraphic = new System.Windows.Forms.ComboBox();
			this.label57 = new System.Windows.Forms.Label();
			this.rdoLeftAndRightMargin = new System.Windows.Forms.RadioButton();
			this.rdoRightMargin = new System.Windows.Forms.RadioButton();
			this.label28 = new System.Windows.Forms.Label();
			this.colorMargins = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.numTopMagin = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label1 = new System.Windows.Forms.Label();
			this.numBottomMargin = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label2 = new System.Windows.Forms.Label();
			this.groupBox8 = new Prinevik.XSitePro.PageLayout.ExpandingGroupBox();
			this.cmdEditFooterHtml = new System.Windows.Forms.Button();
			this.colorFooter = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label70 = new System.Windows.Forms.Label();
			this.label47 = new System.Windows.Forms.Label();
			this.numFooterPadding = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label46 = new System.Windows.Forms.Label();
			this.fntComboFooter = new Prinevik.XSitePro.Sylavel.PrinevikFontComboBox();
			this.label44 = new System.Windows.Forms.Label();
			this.colorFntFooter = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label43 = new System.Windows.Forms.Label();
			this.cboFooterFontSize = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cboFooterBgImage = new System.Windows.Forms.ComboBox();
			this.cmdFooterBgSearch = new System.Windows.Forms.Button();
			this.label71 = new System.Windows.Forms.Label();
			this.numFooterHeight = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.chkIncludePageFooterLinks = new System.Windows.Forms.CheckBox();
			this.chkIncludePageFooter = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new Prinevik.XSitePro.PageLayout.ExpandingGroupBox();
			this.chkIncludeNavBarRight = new System.Windows.Forms.CheckBox();
			this.cmdRightHtmlEdit = new System.Windows.Forms.Button();
			this.cmdRightBgGraphic = new System.Windows.Forms.Button();
			this.cboRightBgGraphic = new System.Windows.Forms.ComboBox();
			this.label56 = new System.Windows.Forms.Label();
			this.cboRightFontSize = new System.Windows.Forms.ComboBox();
			this.label40 = new System.Windows.Forms.Label();
			this.colorFntRight = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label37 = new System.Windows.Forms.Label();
			this.fntComboRight = new Prinevik.XSitePro.Sylavel.PrinevikFontComboBox();
			this.label33 = new System.Windows.Forms.Label();
			this.numRightPadding = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label34 = new System.Windows.Forms.Label();
			this.label26 = new System.Windows.Forms.Label();
			this.colorRight = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.numRightWidth = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label27 = new System.Windows.Forms.Label();
			this.groupBox6 = new Prinevik.XSitePro.PageLayout.ExpandingGroupBox();
			this.chkShowBodyFooter = new System.Windows.Forms.CheckBox();
			this.chkIncludeBodyFooterLinks = new System.Windows.Forms.CheckBox();
			this.numBodyFooterPadding = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label89 = new System.Windows.Forms.Label();
			this.numBodyFooterHeight = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label88 = new System.Windows.Forms.Label();
			this.cboBodyFooterFontSize = new System.Windows.Forms.ComboBox();
			this.label90 = new System.Windows.Forms.Label();
			this.colorBodyFooterFont = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label91 = new System.Windows.Forms.Label();
			this.fntComboBodyFooter = new Prinevik.XSitePro.Sylavel.PrinevikFontComboBox();
			this.label92 = new System.Windows.Forms.Label();
			this.cmdBodyFooterHtml = new System.Windows.Forms.Button();
			this.groupBox3 = new Prinevik.XSitePro.PageLayout.ExpandingGroupBox();
			this.cmdMainBgGraphic = new System.Windows.Forms.Button();
			this.cboMainBgGraphic = new System.Windows.Forms.ComboBox();
			this.label55 = new System.Windows.Forms.Label();
			this.cboMainFontSize = new System.Windows.Forms.ComboBox();
			this.label39 = new System.Windows.Forms.Label();
			this.colorFntMain = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label36 = new System.Windows.Forms.Label();
			this.fntComboMain = new Prinevik.XSitePro.Sylavel.PrinevikFontComboBox();
			this.label31 = new System.Windows.Forms.Label();
			this.numMainPadding = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label32 = new System.Windows.Forms.Label();
			this.label21 = new System.Windows.Forms.Label();
			this.colorMain = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.numMainWidth = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label25 = new System.Windows.Forms.Label();
			this.groupBox2 = new Prinevik.XSitePro.PageLayout.ExpandingGroupBox();
			this.chkIncludeNavBar = new System.Windows.Forms.CheckBox();
			this.cmdLeftBgGraphic = new System.Windows.Forms.Button();
			this.cboLeftBgGraphic = new System.Windows.Forms.ComboBox();
			this.label54 = new System.Windows.Forms.Label();
			this.cboLeftFontSize = new System.Windows.Forms.ComboBox();
			this.label38 = new System.Windows.Forms.Label();
			this.colorFntLeft = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label35 = new System.Windows.Forms.Label();
			this.fntComboLeft = new Prinevik.XSitePro.Sylavel.PrinevikFontComboBox();
			this.label30 = new System.Windows.Forms.Label();
			this.numLeftPadding = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label29 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.colorLeft = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.numLeftWidth = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label20 = new System.Windows.Forms.Label();
			this.cmdLeftHtmlEdit = new System.Windows.Forms.Button();
			this.groupBox1 = new Prinevik.XSitePro.PageLayout.ExpandingGroupBox();
			this.cmdFindHeaderGraphic = new System.Windows.Forms.Button();
			this.cboHeaderGraphic = new System.Windows.Forms.ComboBox();
			this.label22 = new System.Windows.Forms.Label();
			this.colorHeader = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label23 = new System.Windows.Forms.Label();
			this.pnlHeaderGraphic = new System.Windows.Forms.Panel();
			this.rdoImageRight = new System.Windows.Forms.RadioButton();
			this.label93 = new System.Windows.Forms.Label();
			this.label53 = new System.Windows.Forms.Label();
			this.txtHeadImageAltText = new System.Windows.Forms.TextBox();
			this.rdoImageCenter = new System.Windows.Forms.RadioButton();
			this.rdoImageLeft = new System.Windows.Forms.RadioButton();
			this.chkCustomHtml = new System.Windows.Forms.CheckBox();
			this.pnlCustomHeader = new System.Windows.Forms.Panel();
			this.numHeaderHeight = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.cboFontSizeHeader = new System.Windows.Forms.ComboBox();
			this.label48 = new System.Windows.Forms.Label();
			this.colorHeaderFont = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label49 = new System.Windows.Forms.Label();
			this.fntHeader = new Prinevik.XSitePro.Sylavel.PrinevikFontComboBox();
			this.label50 = new System.Windows.Forms.Label();
			this.numHeaderPadding = new Prinevik.XSitePro.Sylavel.NumberBox();
			this.label51 = new System.Windows.Forms.Label();
			this.cmdCustomHeaderEdit = new System.Windows.Forms.Button();
			this.label52 = new System.Windows.Forms.Label();
			this.xpnlPage = new System.Windows.Forms.Panel();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.tabControl1.SuspendLayout();
			this.tabWebsiteInformation.SuspendLayout();
			this.pnlSiteDetailsRight.SuspendLayout();
			this.pnlSiteDetailsLeft.SuspendLayout();
			this.tabWebsitePublishingDetails.SuspendLayout();
			this.grpRightTop.SuspendLayout();
			this.groupBox10.SuspendLayout();
			this.grpSiteStatus.SuspendLayout();
			this.tabWebsitePages.SuspendLayout();
			this.pnlWebPageList.SuspendLayout();
			this.tabOtherDetails.SuspendLayout();
			this.tabHtmlTemplate.SuspendLayout();
			this.pnlTemplateSettings.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.pnlHeaderGraphic.SuspendLayout();
			this.pnlCustomHeader.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlWebsiteTop
			// 
			this.pnlWebsiteTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlWebsiteTop.DockPadding.All = 10;
			this.pnlWebsiteTop.Location = new System.Drawing.Point(0, 0);
			this.pnlWebsiteTop.Name = "pnlWebsiteTop";
			this.pnlWebsiteTop.Size = new System.Drawing.Size(800, 8);
			this.pnlWebsiteTop.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlWebsiteTop, true);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabWebsiteInformation,
																					  this.tabWebsitePublishingDetails,
																					  this.tabOtherDetails,
																					  this.tabWebsitePages,
																					  this.tabHtmlTemplate});
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.ImageList = this.imageList1;
			this.tabControl1.ItemSize = new System.Drawing.Size(150, 18);
			this.tabControl1.Location = new System.Drawing.Point(0, 8);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(800, 480);
			this.tabControl1.TabIndex = 1;
			this.tabControl1.TabStop = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabControl1, true);
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabWebsiteInformation
			// 
			this.tabWebsiteInformation.AutoScroll = true;
			this.tabWebsiteInformation.Controls.AddRange(new System.Windows.Forms.Control[] {
																								this.pnlSiteDetailsRight,
																								this.pnlSiteDetailsLeft});
			this.tabWebsiteInformation.ImageIndex = 0;
			this.tabWebsiteInformation.Location = new System.Drawing.Point(4, 22);
			this.tabWebsiteInformation.Name = "tabWebsiteInformation";
			this.tabWebsiteInformation.Size = new System.Drawing.Size(792, 454);
			this.tabWebsiteInformation.TabIndex = 1;
			this.tabWebsiteInformation.Text = "WEBSITE INFORMATION";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabWebsiteInformation, true);
			// 
			// pnlSiteDetailsRight
			// 
			this.pnlSiteDetailsRight.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.txtWebsiteNotes,
																							  this.label67,
																							  this.label6,
																							  this.txtAuthor,
																							  this.label3,
																							  this.label42,
																							  this.txtCopyright});
			this.pnlSiteDetailsRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSiteDetailsRight.DockPadding.Bottom = 5;
			this.pnlSiteDetailsRight.DockPadding.Left = 10;
			this.pnlSiteDetailsRight.DockPadding.Right = 5;
			this.pnlSiteDetailsRight.DockPadding.Top = 80;
			this.pnlSiteDetailsRight.Location = new System.Drawing.Point(352, 0);
			this.pnlSiteDetailsRight.Name = "pnlSiteDetailsRight";
			this.pnlSiteDetailsRight.Size = new System.Drawing.Size(440, 454);
			this.pnlSiteDetailsRight.TabIndex = 301;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlSiteDetailsRight, true);
			// 
			// txtWebsiteNotes
			// 
			this.txtWebsiteNotes.AcceptsReturn = true;
			this.txtWebsiteNotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtWebsiteNotes.Location = new System.Drawing.Point(10, 97);
			this.txtWebsiteNotes.Multiline = true;
			this.txtWebsiteNotes.Name = "txtWebsiteNotes";
			this.txtWebsiteNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtWebsiteNotes.Size = new System.Drawing.Size(425, 352);
			this.txtWebsiteNotes.TabIndex = 6;
			this.txtWebsiteNotes.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtWebsiteNotes, true);
			this.txtWebsiteNotes.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label67
			// 
			this.label67.Dock = System.Windows.Forms.DockStyle.Top;
			this.label67.Location = new System.Drawing.Point(10, 80);
			this.label67.Name = "label67";
			this.label67.Size = new System.Drawing.Size(425, 17);
			this.label67.TabIndex = 109;
			this.label67.Text = "Other Notes";
			this.label67.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label67, true);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(10, 5);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(102, 19);
			this.label6.TabIndex = 111;
			this.label6.Text = "General Metadata";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label6, true);
			// 
			// txtAuthor
			// 
			this.txtAuthor.Location = new System.Drawing.Point(64, 32);
			this.txtAuthor.MaxLength = 250;
			this.txtAuthor.Name = "txtAuthor";
			this.txtAuthor.Size = new System.Drawing.Size(280, 20);
			this.txtAuthor.TabIndex = 4;
			this.txtAuthor.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtAuthor, true);
			this.txtAuthor.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(59, 20);
			this.label3.TabIndex = 0;
			this.label3.Text = "Author:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
			// 
			// label42
			// 
			this.label42.Location = new System.Drawing.Point(0, 56);
			this.label42.Name = "label42";
			this.label42.Size = new System.Drawing.Size(59, 20);
			this.label42.TabIndex = 0;
			this.label42.Text = "Copyright:";
			this.label42.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label42, true);
			// 
			// txtCopyright
			// 
			this.txtCopyright.Location = new System.Drawing.Point(64, 56);
			this.txtCopyright.MaxLength = 250;
			this.txtCopyright.Name = "txtCopyright";
			this.txtCopyright.Size = new System.Drawing.Size(280, 20);
			this.txtCopyright.TabIndex = 5;
			this.txtCopyright.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtCopyright, true);
			this.txtCopyright.Leave += new System.EventHandler(this.dataChanged);
			// 
			// pnlSiteDetailsLeft
			// 
			this.pnlSiteDetailsLeft.Controls.AddRange(new System.Windows.Forms.Control[] {
																							 this.txtKeywords,
																							 this.lblKeywords,
																							 this.txtWebsiteLinkDesc,
																							 this.label68,
																							 this.txtWebsiteLinkTitle,
																							 this.label4});
			this.pnlSiteDetailsLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlSiteDetailsLeft.DockPadding.Bottom = 5;
			this.pnlSiteDetailsLeft.DockPadding.Right = 5;
			this.pnlSiteDetailsLeft.DockPadding.Top = 35;
			this.pnlSiteDetailsLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlSiteDetailsLeft.Name = "pnlSiteDetailsLeft";
			this.pnlSiteDetailsLeft.Size = new System.Drawing.Size(352, 454);
			this.pnlSiteDetailsLeft.TabIndex = 300;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlSiteDetailsLeft, true);
			// 
			// txtKeywords
			// 
			this.txtKeywords.AcceptsReturn = true;
			this.txtKeywords.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtKeywords.Location = new System.Drawing.Point(0, 174);
			this.txtKeywords.Multiline = true;
			this.txtKeywords.Name = "txtKeywords";
			this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtKeywords.Size = new System.Drawing.Size(347, 275);
			this.txtKeywords.TabIndex = 3;
			this.txtKeywords.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtKeywords, true);
			this.txtKeywords.Leave += new System.EventHandler(this.dataChanged);
			// 
			// lblKeywords
			// 
			this.lblKeywords.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblKeywords.Location = new System.Drawing.Point(0, 155);
			this.lblKeywords.Name = "lblKeywords";
			this.lblKeywords.Size = new System.Drawing.Size(347, 19);
			this.lblKeywords.TabIndex = 112;
			this.lblKeywords.Text = "Keywords";
			this.lblKeywords.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblKeywords, true);
			// 
			// txtWebsiteLinkDesc
			// 
			this.txtWebsiteLinkDesc.AcceptsReturn = true;
			this.txtWebsiteLinkDesc.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtWebsiteLinkDesc.Location = new System.Drawing.Point(0, 51);
			this.txtWebsiteLinkDesc.Multiline = true;
			this.txtWebsiteLinkDesc.Name = "txtWebsiteLinkDesc";
			this.txtWebsiteLinkDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtWebsiteLinkDesc.Size = new System.Drawing.Size(347, 104);
			this.txtWebsiteLinkDesc.TabIndex = 2;
			this.txtWebsiteLinkDesc.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtWebsiteLinkDesc, true);
			this.txtWebsiteLinkDesc.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label68
			// 
			this.label68.Dock = System.Windows.Forms.DockStyle.Top;
			this.label68.Location = new System.Drawing.Point(0, 35);
			this.label68.Name = "label68";
			this.label68.Size = new System.Drawing.Size(347, 16);
			this.label68.TabIndex = 117;
			this.label68.Text = "Website Description";
			this.label68.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label68, true);
			// 
			// txtWebsiteLinkTitle
			// 
			this.txtWebsiteLinkTitle.Location = new System.Drawing.Point(80, 8);
			this.txtWebsiteLinkTitle.MaxLength = 250;
			this.txtWebsiteLinkTitle.Name = "txtWebsiteLinkTitle";
			this.txtWebsiteLinkTitle.Size = new System.Drawing.Size(264, 20);
			this.txtWebsiteLinkTitle.TabIndex = 1;
			this.txtWebsiteLinkTitle.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtWebsiteLinkTitle, true);
			this.txtWebsiteLinkTitle.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(0, 8);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 20);
			this.label4.TabIndex = 5;
			this.label4.Text = "Website Title: ";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			// 
			// tabWebsitePublishingDetails
			// 
			this.tabWebsitePublishingDetails.AutoScroll = true;
			this.tabWebsitePublishingDetails.Controls.AddRange(new System.Windows.Forms.Control[] {
																									  this.grpRightTop,
																									  this.groupBox10,
																									  this.grpSiteStatus,
																									  this.cmdExtraPublishingDetails});
			this.tabWebsitePublishingDetails.ImageIndex = 1;
			this.tabWebsitePublishingDetails.Location = new System.Drawing.Point(4, 22);
			this.tabWebsitePublishingDetails.Name = "tabWebsitePublishingDetails";
			this.tabWebsitePublishingDetails.Size = new System.Drawing.Size(792, 454);
			this.tabWebsitePublishingDetails.TabIndex = 2;
			this.tabWebsitePublishingDetails.Text = "PUBLISHING DETAILS";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabWebsitePublishingDetails, true);
			// 
			// grpRightTop
			// 
			this.grpRightTop.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.label8,
																					  this.chkFtpPassive,
																					  this.cmdTestFtp,
																					  this.label15,
																					  this.txtFtpDirectory,
																					  this.txtFtpPassword,
																					  this.label14,
																					  this.txtFtpUsername,
																					  this.label13,
																					  this.txtFtpServer,
																					  this.label12});
			this.grpRightTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpRightTop.Location = new System.Drawing.Point(8, 184);
			this.grpRightTop.Name = "grpRightTop";
			this.grpRightTop.Size = new System.Drawing.Size(456, 168);
			this.grpRightTop.TabIndex = 1;
			this.grpRightTop.TabStop = false;
			this.grpRightTop.Text = "FTP Details";
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpRightTop, true);
			// 
			// chkFtpPassive
			// 
			this.chkFtpPassive.Location = new System.Drawing.Point(128, 112);
			this.chkFtpPassive.Name = "chkFtpPassive";
			this.chkFtpPassive.Size = new System.Drawing.Size(160, 24);
			this.chkFtpPassive.TabIndex = 119;
			this.chkFtpPassive.Text = "Use Passive Mode (PASV)";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkFtpPassive, true);
			this.chkFtpPassive.CheckedChanged += new System.EventHandler(this.dataChanged);
			// 
			// cmdTestFtp
			// 
			this.cmdTestFtp.Image = ((System.Drawing.Image)(resources.GetObject("cmdTestFtp.Image")));
			this.cmdTestFtp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdTestFtp.Location = new System.Drawing.Point(128, 136);
			this.cmdTestFtp.Name = "cmdTestFtp";
			this.cmdTestFtp.Size = new System.Drawing.Size(152, 24);
			this.cmdTestFtp.TabIndex = 7;
			this.cmdTestFtp.TabStop = false;
			this.cmdTestFtp.Text = "       Test FTP Connection...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdTestFtp, true);
			this.cmdTestFtp.Click += new System.EventHandler(this.cmdTestFtp_Click);
			// 
			// label15
			// 
			this.label15.Location = new System.Drawing.Point(8, 88);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(115, 20);
			this.label15.TabIndex = 0;
			this.label15.Text = "FTP Directory:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label15, true);
			// 
			// txtFtpDirectory
			// 
			this.txtFtpDirectory.Location = new System.Drawing.Point(128, 88);
			this.txtFtpDirectory.MaxLength = 250;
			this.txtFtpDirectory.Name = "txtFtpDirectory";
			this.txtFtpDirectory.Size = new System.Drawing.Size(208, 20);
			this.txtFtpDirectory.TabIndex = 118;
			this.txtFtpDirectory.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtFtpDirectory, true);
			this.txtFtpDirectory.Leave += new System.EventHandler(this.dataChanged);
			// 
			// txtFtpPassword
			// 
			this.txtFtpPassword.Location = new System.Drawing.Point(128, 64);
			this.txtFtpPassword.MaxLength = 250;
			this.txtFtpPassword.Name = "txtFtpPassword";
			this.txtFtpPassword.Size = new System.Drawing.Size(208, 20);
			this.txtFtpPassword.TabIndex = 117;
			this.txtFtpPassword.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtFtpPassword, true);
			this.txtFtpPassword.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label14
			// 
			this.label14.Location = new System.Drawing.Point(8, 64);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(115, 20);
			this.label14.TabIndex = 0;
			this.label14.Text = "FTP Password:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label14, true);
			// 
			// txtFtpUsername
			// 
			this.txtFtpUsername.Location = new System.Drawing.Point(128, 40);
			this.txtFtpUsername.MaxLength = 250;
			this.txtFtpUsername.Name = "txtFtpUsername";
			this.txtFtpUsername.Size = new System.Drawing.Size(208, 20);
			this.txtFtpUsername.TabIndex = 116;
			this.txtFtpUsername.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtFtpUsername, true);
			this.txtFtpUsername.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label13
			// 
			this.label13.Location = new System.Drawing.Point(8, 40);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(115, 20);
			this.label13.TabIndex = 0;
			this.label13.Text = "FTP Username:";
			this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label13, true);
			// 
			// txtFtpServer
			// 
			this.txtFtpServer.Location = new System.Drawing.Point(128, 16);
			this.txtFtpServer.MaxLength = 250;
			this.txtFtpServer.Name = "txtFtpServer";
			this.txtFtpServer.Size = new System.Drawing.Size(208, 20);
			this.txtFtpServer.TabIndex = 115;
			this.txtFtpServer.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtFtpServer, true);
			this.txtFtpServer.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(8, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(115, 20);
			this.label12.TabIndex = 0;
			this.label12.Text = "FTP Server:";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label12, true);
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.AddRange(new System.Windows.Forms.Control[] {
																					 this.label19,
																					 this.label7,
																					 this.txtDomainName,
																					 this.label16,
																					 this.txtHomeDirectory,
																					 this.cmdViewWebsite});
			this.groupBox10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.groupBox10.Location = new System.Drawing.Point(8, 80);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(456, 96);
			this.groupBox10.TabIndex = 1001;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Hosting Details";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox10, true);
			// 
			// txtDomainName
			// 
			this.txtDomainName.Location = new System.Drawing.Point(128, 16);
			this.txtDomainName.MaxLength = 250;
			this.txtDomainName.Name = "txtDomainName";
			this.txtDomainName.Size = new System.Drawing.Size(208, 20);
			this.txtDomainName.TabIndex = 100;
			this.txtDomainName.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtDomainName, true);
			this.txtDomainName.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label16
			// 
			this.label16.Location = new System.Drawing.Point(8, 16);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(115, 20);
			this.label16.TabIndex = 0;
			this.label16.Text = "Domain Name:";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label16, true);
			// 
			// txtHomeDirectory
			// 
			this.txtHomeDirectory.Location = new System.Drawing.Point(128, 40);
			this.txtHomeDirectory.MaxLength = 250;
			this.txtHomeDirectory.Name = "txtHomeDirectory";
			this.txtHomeDirectory.Size = new System.Drawing.Size(208, 20);
			this.txtHomeDirectory.TabIndex = 104;
			this.txtHomeDirectory.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtHomeDirectory, true);
			this.txtHomeDirectory.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label19
			// 
			this.label19.BackColor = System.Drawing.Color.Transparent;
			this.label19.Location = new System.Drawing.Point(8, 40);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(115, 20);
			this.label19.TabIndex = 0;
			this.label19.Text = "Home Directory:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label19, true);
			// 
			// cmdViewWebsite
			// 
			this.cmdViewWebsite.Image = ((System.Drawing.Image)(resources.GetObject("cmdViewWebsite.Image")));
			this.cmdViewWebsite.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdViewWebsite.Location = new System.Drawing.Point(128, 64);
			this.cmdViewWebsite.Name = "cmdViewWebsite";
			this.cmdViewWebsite.Size = new System.Drawing.Size(152, 24);
			this.cmdViewWebsite.TabIndex = 8;
			this.cmdViewWebsite.TabStop = false;
			this.cmdViewWebsite.Text = "View Live Website...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdViewWebsite, true);
			this.cmdViewWebsite.Click += new System.EventHandler(this.cmdViewWebsite_Click);
			// 
			// grpSiteStatus
			// 
			this.grpSiteStatus.Controls.AddRange(new System.Windows.Forms.Control[] {
																						this.rdoGeneratedDevel,
																						this.rdoGeneratedLive});
			this.grpSiteStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.grpSiteStatus.Location = new System.Drawing.Point(8, 8);
			this.grpSiteStatus.Name = "grpSiteStatus";
			this.grpSiteStatus.Size = new System.Drawing.Size(232, 64);
			this.grpSiteStatus.TabIndex = 1000;
			this.grpSiteStatus.TabStop = false;
			this.grpSiteStatus.Text = "Site Status";
			this.visualStyleProvider1.SetVisualStyleSupport(this.grpSiteStatus, true);
			// 
			// rdoGeneratedDevel
			// 
			this.rdoGeneratedDevel.Location = new System.Drawing.Point(8, 39);
			this.rdoGeneratedDevel.Name = "rdoGeneratedDevel";
			this.rdoGeneratedDevel.Size = new System.Drawing.Size(216, 23);
			this.rdoGeneratedDevel.TabIndex = 0;
			this.rdoGeneratedDevel.Text = "In Development (will not be published)";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoGeneratedDevel, true);
			this.rdoGeneratedDevel.CheckedChanged += new System.EventHandler(this.dataChanged);
			// 
			// rdoGeneratedLive
			// 
			this.rdoGeneratedLive.Location = new System.Drawing.Point(8, 15);
			this.rdoGeneratedLive.Name = "rdoGeneratedLive";
			this.rdoGeneratedLive.Size = new System.Drawing.Size(216, 23);
			this.rdoGeneratedLive.TabIndex = 2;
			this.rdoGeneratedLive.Text = "Live";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoGeneratedLive, true);
			this.rdoGeneratedLive.CheckedChanged += new System.EventHandler(this.dataChanged);
			// 
			// cmdExtraPublishingDetails
			// 
			this.cmdExtraPublishingDetails.Image = ((System.Drawing.Image)(resources.GetObject("cmdExtraPublishingDetails.Image")));
			this.cmdExtraPublishingDetails.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdExtraPublishingDetails.Location = new System.Drawing.Point(256, 16);
			this.cmdExtraPublishingDetails.Name = "cmdExtraPublishingDetails";
			this.cmdExtraPublishingDetails.Size = new System.Drawing.Size(208, 24);
			this.cmdExtraPublishingDetails.TabIndex = 1004;
			this.cmdExtraPublishingDetails.Text = "Extra Publishing Details...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdExtraPublishingDetails, true);
			this.cmdExtraPublishingDetails.Click += new System.EventHandler(this.cmdExtraPublishingDetails_Click);
			// 
			// tabWebsitePages
			// 
			this.tabWebsitePages.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.splitter1,
																						  this.uc_WebPage1,
																						  this.pnlWebPageList});
			this.tabWebsitePages.ImageIndex = 2;
			this.tabWebsitePages.Location = new System.Drawing.Point(4, 22);
			this.tabWebsitePages.Name = "tabWebsitePages";
			this.tabWebsitePages.Size = new System.Drawing.Size(792, 454);
			this.tabWebsitePages.TabIndex = 4;
			this.tabWebsitePages.Text = "WEB PAGES";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabWebsitePages, true);
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(216, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 454);
			this.splitter1.TabIndex = 2;
			this.splitter1.TabStop = false;
			this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
			// 
			// uc_WebPage1
			// 
			this.uc_WebPage1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uc_WebPage1.DockPadding.All = 1;
			this.uc_WebPage1.Location = new System.Drawing.Point(216, 0);
			this.uc_WebPage1.Name = "uc_WebPage1";
			this.uc_WebPage1.SelectedTab = 2;
			this.uc_WebPage1.Size = new System.Drawing.Size(576, 454);
			this.uc_WebPage1.TabIndex = 0;
			this.uc_WebPage1.Uc_WebSite = null;
			this.visualStyleProvider1.SetVisualStyleSupport(this.uc_WebPage1, true);
			this.uc_WebPage1.UpdateWebPageList_Required += new uc_WebPage.UpdateWebPageListEventHandler(this.uc_WebPage1_UpdateWebPageList_Required);
			// 
			// pnlWebPageList
			// 
			this.pnlWebPageList.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnlWebPageList.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.lstWebPages,
																						 this.cmdPageUp,
																						 this.cmdUnMakeSubpage,
																						 this.cmdMakeSubpage,
																						 this.cmdPageDown,
																						 this.uc_PageAdding1});
			this.pnlWebPageList.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlWebPageList.DockPadding.Right = 25;
			this.pnlWebPageList.DockPadding.Top = 30;
			this.pnlWebPageList.Location = new System.Drawing.Point(0, 0);
			this.pnlWebPageList.Name = "pnlWebPageList";
			this.pnlWebPageList.Size = new System.Drawing.Size(216, 454);
			this.pnlWebPageList.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlWebPageList, false);
			// 
			// lstWebPages
			// 
			this.lstWebPages.AutoArrange = false;
			this.lstWebPages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						  this.colPageName,
																						  this.colPageStatus,
																						  this.colLeftMenu,
																						  this.colPageFooter,
																						  this.colBodyFooter,
																						  this.colSiteMap,
																						  this.colUseTemplate});
			this.lstWebPages.ContextMenu = this.ctxWebPageList;
			this.lstWebPages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstWebPages.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.lstWebPages.HideSelection = false;
			this.lstWebPages.LabelWrap = false;
			this.lstWebPages.Location = new System.Drawing.Point(0, 30);
			this.lstWebPages.MultiSelect = false;
			this.lstWebPages.Name = "lstWebPages";
			this.lstWebPages.Size = new System.Drawing.Size(187, 420);
			this.lstWebPages.SmallImageList = this.imgLstWebPages;
			this.lstWebPages.Sorting = System.Windows.Forms.SortOrder.None;
			this.lstWebPages.TabIndex = 0;
			this.lstWebPages.SelectedIndexChanged += new System.EventHandler(this.lstWebPages_SelectedIndexChanged);
			// 
			// colPageName
			// 
			this.colPageName.Text = "Name";
			this.colPageName.Width = 120;
			// 
			// colPageStatus
			// 
			this.colPageStatus.Text = "Publish";
			this.colPageStatus.Width = 50;
			// 
			// colLeftMenu
			// 
			this.colLeftMenu.Text = "Menu";
			this.colLeftMenu.Width = 40;
			// 
			// colPageFooter
			// 
			this.colPageFooter.Text = "Page Footer";
			this.colPageFooter.Width = 45;
			// 
			// colBodyFooter
			// 
			this.colBodyFooter.Text = "Main Panel Footer";
			this.colBodyFooter.Width = 45;
			// 
			// colSiteMap
			// 
			this.colSiteMap.Text = "Site Map";
			this.colSiteMap.Width = 45;
			// 
			// colUseTemplate
			// 
			this.colUseTemplate.Text = "Use Site Design";
			this.colUseTemplate.Width = 90;
			// 
			// ctxWebPageList
			// 
			this.ctxWebPageList.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.ctxAddPage,
																						   this.ctxAddSubPage,
																						   this.ctxDelete,
																						   this.ctxEdit,
																						   this.ctxSplitter1,
																						   this.ctxSettings,
																						   this.ctxSubPageSettings,
																						   this.ctxSplitter2,
																						   this.ctxMultiPageCreator});
			this.ctxWebPageList.Popup += new System.EventHandler(this.ctxWebPageList_Popup);
			// 
			// ctxAddPage
			// 
			this.ctxAddPage.Index = 0;
			this.ctxAddPage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.ctxAddPageBlank,
																					   this.ctxAddPageArticle,
																					   this.ctxAddPageProduct,
																					   this.ctxAddPageExternalLink,
																					   this.ctxAddPageCategory});
			this.ctxAddPage.Text = "Add Page";
			// 
			// ctxAddPageBlank
			// 
			this.ctxAddPageBlank.Index = 0;
			this.ctxAddPageBlank.Text = "Blank";
			this.ctxAddPageBlank.Click += new System.EventHandler(this.ctxAddPageBlank_Click);
			// 
			// ctxAddPageArticle
			// 
			this.ctxAddPageArticle.Index = 1;
			this.ctxAddPageArticle.Text = "Article Template...";
			this.ctxAddPageArticle.Click += new System.EventHandler(this.ctxAddPageArticle_Click);
			// 
			// ctxAddPageProduct
			// 
			this.ctxAddPageProduct.Index = 2;
			this.ctxAddPageProduct.Text = "Product Template...";
			this.ctxAddPageProduct.Click += new System.EventHandler(this.ctxAddPageProduct_Click);
			// 
			// ctxAddPageExternalLink
			// 
			this.ctxAddPageExternalLink.Index = 3;
			this.ctxAddPageExternalLink.Text = "External Link...";
			this.ctxAddPageExternalLink.Click += new System.EventHandler(this.ctxAddPageExternalLink_Click);
			// 
			// ctxAddPageCategory
			// 
			this.ctxAddPageCategory.Index = 4;
			this.ctxAddPageCategory.Text = "Category Heading...";
			this.ctxAddPageCategory.Click += new System.EventHandler(this.ctxAddPageCategory_Click);
			// 
			// ctxAddSubPage
			// 
			this.ctxAddSubPage.Index = 1;
			this.ctxAddSubPage.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.ctxAddBlank,
																						  this.ctxAddArticle,
																						  this.ctxAddProduct,
																						  this.ctxAddExtLink});
			this.ctxAddSubPage.Text = "Add Sub-Page";
			// 
			// ctxAddBlank
			// 
			this.ctxAddBlank.Index = 0;
			this.ctxAddBlank.Text = "Blank";
			this.ctxAddBlank.Click += new System.EventHandler(this.ctxAddBlank_Click);
			// 
			// ctxAddArticle
			// 
			this.ctxAddArticle.Index = 1;
			this.ctxAddArticle.Text = "Article Template...";
			this.ctxAddArticle.Click += new System.EventHandler(this.ctxAddArticle_Click);
			// 
			// ctxAddProduct
			// 
			this.ctxAddProduct.Index = 2;
			this.ctxAddProduct.Text = "Product Template...";
			this.ctxAddProduct.Click += new System.EventHandler(this.ctxAddProduct_Click);
			// 
			// ctxAddExtLink
			// 
			this.ctxAddExtLink.Index = 3;
			this.ctxAddExtLink.Text = "External Link...";
			this.ctxAddExtLink.Click += new System.EventHandler(this.ctxAddExtLink_Click);
			// 
			// ctxDelete
			// 
			this.ctxDelete.Index = 2;
			this.ctxDelete.Text = "Delete";
			this.ctxDelete.Click += new System.EventHandler(this.ctxDelete_Click);
			// 
			// ctxEdit
			// 
			this.ctxEdit.Index = 3;
			this.ctxEdit.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.ctxEditArticle,
																					this.ctxEditProduct});
			this.ctxEdit.Text = "Edit based on";
			// 
			// ctxEditArticle
			// 
			this.ctxEditArticle.Index = 0;
			this.ctxEditArticle.Text = "Article Template...";
			this.ctxEditArticle.Click += new System.EventHandler(this.ctxEditArticle_Click);
			// 
			// ctxEditProduct
			// 
			this.ctxEditProduct.Index = 1;
			this.ctxEditProduct.Text = "Product Template...";
			this.ctxEditProduct.Click += new System.EventHandler(this.ctxEditProduct_Click);
			// 
			// ctxSplitter1
			// 
			this.ctxSplitter1.Index = 4;
			this.ctxSplitter1.Text = "-";
			// 
			// ctxSettings
			// 
			this.ctxSettings.Index = 5;
			this.ctxSettings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.ctxPublish,
																						this.menuItem19,
																						this.ctxIncOnNavBar,
																						this.ctxIncOnSitemap,
																						this.ctxIncOnPageFooter,
																						this.ctxIncOnMainPanelFooter,
																						this.menuItem18,
																						this.ctxIgnorePageLayout});
			this.ctxSettings.Text = "Settings";
			// 
			// ctxPublish
			// 
			this.ctxPublish.Index = 0;
			this.ctxPublish.Text = "Publish this Page";
			this.ctxPublish.Click += new System.EventHandler(this.ctxPublish_Click);
			// 
			// menuItem19
			// 
			this.menuItem19.Index = 1;
			this.menuItem19.Text = "-";
			// 
			// ctxIncOnNavBar
			// 
			this.ctxIncOnNavBar.Index = 2;
			this.ctxIncOnNavBar.Text = "Include on Navigation Menu";
			this.ctxIncOnNavBar.Click += new System.EventHandler(this.ctxIncOnNavBar_Click);
			// 
			// ctxIncOnSitemap
			// 
			this.ctxIncOnSitemap.Index = 3;
			this.ctxIncOnSitemap.Text = "Include on Site Map";
			this.ctxIncOnSitemap.Click += new System.EventHandler(this.ctxIncOnSitemap_Click);
			// 
			// ctxIncOnPageFooter
			// 
			this.ctxIncOnPageFooter.Index = 4;
			this.ctxIncOnPageFooter.Text = "Include on Page Footer";
			this.ctxIncOnPageFooter.Click += new System.EventHandler(this.ctxIncOnPageFooter_Click);
			// 
			// ctxIncOnMainPanelFooter
			// 
			this.ctxIncOnMainPanelFooter.Index = 5;
			this.ctxIncOnMainPanelFooter.Text = "Include on Main Panel Footer";
			this.ctxIncOnMainPanelFooter.Click += new System.EventHandler(this.ctxIncOnMainPanelFooter_Click);
			// 
			// menuItem18
			// 
			this.menuItem18.Index = 6;
			this.menuItem18.Text = "-";
			// 
			// ctxIgnorePageLayout
			// 
			this.ctxIgnorePageLayout.Index = 7;
			this.ctxIgnorePageLayout.Text = "Ignore Page Layout Settings";
			this.ctxIgnorePageLayout.Click += new System.EventHandler(this.ctxIgnorePageLayout_Click);
			// 
			// ctxSubPageSettings
			// 
			this.ctxSubPageSettings.Index = 6;
			this.ctxSubPageSettings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.ctxSubPagePublish,
																							   this.menuItem15,
																							   this.ctxSubPageIncOnNavBar,
																							   this.ctxSubPageIncOnSitemap,
																							   this.ctxSubPageIncOnPageFooter,
																							   this.ctxSubPageIncOnMainPanelFooter,
																							   this.menuItem21,
																							   this.ctxSubPageIgnoreLayout,
																							   this.menuItem2,
																							   this.ctxDeleteAllSubpages});
			this.ctxSubPageSettings.Text = "Sub-Page Settings";
			// 
			// ctxSubPagePublish
			// 
			this.ctxSubPagePublish.Index = 0;
			this.ctxSubPagePublish.Text = "Publish All Pages";
			this.ctxSubPagePublish.Click += new System.EventHandler(this.ctxSubPagePublish_Click);
			// 
			// menuItem15
			// 
			this.menuItem15.Index = 1;
			this.menuItem15.Text = "-";
			// 
			// ctxSubPageIncOnNavBar
			// 
			this.ctxSubPageIncOnNavBar.Index = 2;
			this.ctxSubPageIncOnNavBar.Text = "Include all on Navigation Menu";
			this.ctxSubPageIncOnNavBar.Click += new System.EventHandler(this.ctxSubPageIncOnNavBar_Click);
			// 
			// ctxSubPageIncOnSitemap
			// 
			this.ctxSubPageIncOnSitemap.Index = 3;
			this.ctxSubPageIncOnSitemap.Text = "Include all on Site Map";
			this.ctxSubPageIncOnSitemap.Click += new System.EventHandler(this.ctxSubPageIncOnSitemap_Click);
			// 
			// ctxSubPageIncOnPageFooter
			// 
			this.ctxSubPageIncOnPageFooter.Index = 4;
			this.ctxSubPageIncOnPageFooter.Text = "Include all on Page Footer";
			this.ctxSubPageIncOnPageFooter.Click += new System.EventHandler(this.ctxSubPageIncOnPageFooter_Click);
			// 
			// ctxSubPageIncOnMainPanelFooter
			// 
			this.ctxSubPageIncOnMainPanelFooter.Index = 5;
			this.ctxSubPageIncOnMainPanelFooter.Text = "Include all on Main Panel Footer";
			this.ctxSubPageIncOnMainPanelFooter.Click += new System.EventHandler(this.ctxSubPageIncOnMainPanelFooter_Click);
			// 
			// menuItem21
			// 
			this.menuItem21.Index = 6;
			this.menuItem21.Text = "-";
			// 
			// ctxSubPageIgnoreLayout
			// 
			this.ctxSubPageIgnoreLayout.Index = 7;
			this.ctxSubPageIgnoreLayout.Text = "Ignore Page Layout Settings";
			this.ctxSubPageIgnoreLayout.Click += new System.EventHandler(this.ctxSubPageIgnoreLayout_Click);
			// 
			// menuItem2
			// 
			this.menuItem2.Index = 8;
			this.menuItem2.Text = "-";
			// 
			// ctxDeleteAllSubpages
			// 
			this.ctxDeleteAllSubpages.Index = 9;
			this.ctxDeleteAllSubpages.Text = "Delete All Subpages";
			this.ctxDeleteAllSubpages.Click += new System.EventHandler(this.ctxDeleteAllSubpages_Click);
			// 
			// ctxSplitter2
			// 
			this.ctxSplitter2.Index = 7;
			this.ctxSplitter2.Text = "-";
			// 
			// ctxMultiPageCreator
			// 
			this.ctxMultiPageCreator.Index = 8;
			this.ctxMultiPageCreator.Text = "Multi Page Creation Wizard...";
			this.ctxMultiPageCreator.Click += new System.EventHandler(this.ctxMultiPageCreator_Click);
			// 
			// imgLstWebPages
			// 
			this.imgLstWebPages.ImageSize = new System.Drawing.Size(16, 16);
			this.imgLstWebPages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstWebPages.ImageStream")));
			this.imgLstWebPages.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// cmdPageUp
			// 
			this.cmdPageUp.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdPageUp.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cmdPageUp.ImageIndex = 6;
			this.cmdPageUp.ImageList = this.imageList1;
			this.cmdPageUp.Location = new System.Drawing.Point(188, 48);
			this.cmdPageUp.Name = "cmdPageUp";
			this.cmdPageUp.Size = new System.Drawing.Size(23, 23);
			this.cmdPageUp.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdPageUp, true);
			this.cmdPageUp.Click += new System.EventHandler(this.cmdPageUp_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// cmdUnMakeSubpage
			// 
			this.cmdUnMakeSubpage.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdUnMakeSubpage.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.cmdUnMakeSubpage.ImageIndex = 8;
			this.cmdUnMakeSubpage.ImageList = this.imageList1;
			this.cmdUnMakeSubpage.Location = new System.Drawing.Point(188, 160);
			this.cmdUnMakeSubpage.Name = "cmdUnMakeSubpage";
			this.cmdUnMakeSubpage.Size = new System.Drawing.Size(23, 23);
			this.cmdUnMakeSubpage.TabIndex = 9;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdUnMakeSubpage, true);
			this.cmdUnMakeSubpage.Click += new System.EventHandler(this.cmdUnMakeSubpage_Click);
			// 
			// cmdMakeSubpage
			// 
			this.cmdMakeSubpage.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdMakeSubpage.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cmdMakeSubpage.ImageIndex = 9;
			this.cmdMakeSubpage.ImageList = this.imageList1;
			this.cmdMakeSubpage.Location = new System.Drawing.Point(188, 128);
			this.cmdMakeSubpage.Name = "cmdMakeSubpage";
			this.cmdMakeSubpage.Size = new System.Drawing.Size(23, 23);
			this.cmdMakeSubpage.TabIndex = 7;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdMakeSubpage, true);
			this.cmdMakeSubpage.Click += new System.EventHandler(this.cmdMakeSubpage_Click);
			// 
			// cmdPageDown
			// 
			this.cmdPageDown.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdPageDown.ImageAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.cmdPageDown.ImageIndex = 7;
			this.cmdPageDown.ImageList = this.imageList1;
			this.cmdPageDown.Location = new System.Drawing.Point(188, 80);
			this.cmdPageDown.Name = "cmdPageDown";
			this.cmdPageDown.Size = new System.Drawing.Size(23, 23);
			this.cmdPageDown.TabIndex = 5;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdPageDown, true);
			this.cmdPageDown.Click += new System.EventHandler(this.cmdPageDown_Click);
			// 
			// uc_PageAdding1
			// 
			this.uc_PageAdding1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.uc_PageAdding1.BackColor = System.Drawing.Color.Transparent;
			this.uc_PageAdding1.DeleteEnabled = true;
			this.uc_PageAdding1.Location = new System.Drawing.Point(72, 3);
			this.uc_PageAdding1.Name = "uc_PageAdding1";
			this.uc_PageAdding1.Size = new System.Drawing.Size(115, 24);
			this.uc_PageAdding1.TabIndex = 4;
			this.visualStyleProvider1.SetVisualStyleSupport(this.uc_PageAdding1, false);
			this.uc_PageAdding1.MPCW_Clicked += new System.EventHandler(this.uc_PageAdding1_MPCW_Clicked);
			this.uc_PageAdding1.AddExternalLink_Clicked += new System.EventHandler(this.uc_PageAdding1_AddExternalLink_Clicked);
			this.uc_PageAdding1.AddCategory_Clicked += new System.EventHandler(this.uc_PageAdding1_AddCategory_Clicked);
			this.uc_PageAdding1.Add_Clicked += new System.EventHandler(this.cmdAddPage_Click);
			this.uc_PageAdding1.AddTemplateWebPage_Clicked += new uc_PageAdding.AddTemplateWebPageEventHandler(this.uc_PageAdding1_AddTemplateWebPage_Clicked);
			this.uc_PageAdding1.Del_Clicked += new System.EventHandler(this.cmdDeletePage_Click);
			// 
			// tabOtherDetails
			// 
			this.tabOtherDetails.AutoScroll = true;
			this.tabOtherDetails.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.otherTabPanelRobotsTxt,
																						  this.otherTabPanelGoogleSitemap,
																						  this.otherTabPanelFileNaming,
																						  this.otherTabPanelPageNaming,
																						  this.otherTabPanelBreadCrumbs,
																						  this.otherTabPanelScripts,
																						  this.otherTabPanelNavigation,
																						  this.otherTabPanelRedirects,
																						  this.otherTabPanelFiles,
																						  this.otherTabPanelPopUps,
																						  this.otherTabPanelLinks,
																						  this.otherTabPanelContact,
																						  this.otherTabPanelPrivacy,
																						  this.otherTabPanelSiteMap,
																						  this.otherTabPanelImportPages});
			this.tabOtherDetails.ImageIndex = 4;
			this.tabOtherDetails.Location = new System.Drawing.Point(4, 22);
			this.tabOtherDetails.Name = "tabOtherDetails";
			this.tabOtherDetails.Size = new System.Drawing.Size(792, 454);
			this.tabOtherDetails.TabIndex = 9;
			this.tabOtherDetails.Text = "OTHER";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabOtherDetails, true);
			// 
			// otherTabPanelRobotsTxt
			// 
			this.otherTabPanelRobotsTxt.Description = "Change the settings for the robots.txt file and the robots meta tags";
			this.otherTabPanelRobotsTxt.Heading = "Robots";
			this.otherTabPanelRobotsTxt.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelRobotsTxt.Image")));
			this.otherTabPanelRobotsTxt.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelRobotsTxt.Location = new System.Drawing.Point(0, 420);
			this.otherTabPanelRobotsTxt.Name = "otherTabPanelRobotsTxt";
			this.otherTabPanelRobotsTxt.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelRobotsTxt.TabIndex = 24;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelRobotsTxt, true);
			this.otherTabPanelRobotsTxt.Click += new System.EventHandler(this.otherTabPanelRobotsTxt_Click);
			// 
			// otherTabPanelGoogleSitemap
			// 
			this.otherTabPanelGoogleSitemap.Description = "Change the settings for which pages are spidered and what priority to give each " +
				"page.  Also change the name of the google xml file.";
			this.otherTabPanelGoogleSitemap.Heading = "Google Sitemap (Power Pack)";
			this.otherTabPanelGoogleSitemap.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelGoogleSitemap.Image")));
			this.otherTabPanelGoogleSitemap.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelGoogleSitemap.Location = new System.Drawing.Point(260, 108);
			this.otherTabPanelGoogleSitemap.Name = "otherTabPanelGoogleSitemap";
			this.otherTabPanelGoogleSitemap.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelGoogleSitemap.TabIndex = 23;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelGoogleSitemap, true);
			this.otherTabPanelGoogleSitemap.Click += new System.EventHandler(this.otherTabPanelGoogleSitemap_Click);
			// 
			// otherTabPanelFileNaming
			// 
			this.otherTabPanelFileNaming.Description = "Change the file extension, whether to use lower case file names and whether to u" +
				"se underscores or dashes instead of spaces.";
			this.otherTabPanelFileNaming.Heading = "File Naming ";
			this.otherTabPanelFileNaming.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelFileNaming.Image")));
			this.otherTabPanelFileNaming.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelFileNaming.Location = new System.Drawing.Point(0, 108);
			this.otherTabPanelFileNaming.Name = "otherTabPanelFileNaming";
			this.otherTabPanelFileNaming.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelFileNaming.TabIndex = 21;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelFileNaming, true);
			this.otherTabPanelFileNaming.Click += new System.EventHandler(this.otherTabPanelFileNaming_Click);
			// 
			// otherTabPanelPageNaming
			// 
			this.otherTabPanelPageNaming.Description = "Change the way that the title of the page is displayed in the title bar of the b" +
				"rowser window.";
			this.otherTabPanelPageNaming.Heading = "Page Title Settings ";
			this.otherTabPanelPageNaming.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelPageNaming.Image")));
			this.otherTabPanelPageNaming.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelPageNaming.Location = new System.Drawing.Point(520, 212);
			this.otherTabPanelPageNaming.Name = "otherTabPanelPageNaming";
			this.otherTabPanelPageNaming.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelPageNaming.TabIndex = 20;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelPageNaming, true);
			this.otherTabPanelPageNaming.Click += new System.EventHandler(this.otherTabPanelPageNaming_Click);
			// 
			// otherTabPanelBreadCrumbs
			// 
			this.otherTabPanelBreadCrumbs.Description = @"A breadcrumb trail is a navigation tool that allows a user to see where the current page is in relation to the Web site's hierarchy.  Add one to your site here.";
			this.otherTabPanelBreadCrumbs.Heading = "Breadcrumb Trail";
			this.otherTabPanelBreadCrumbs.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelBreadCrumbs.Image")));
			this.otherTabPanelBreadCrumbs.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelBreadCrumbs.Location = new System.Drawing.Point(0, 4);
			this.otherTabPanelBreadCrumbs.Name = "otherTabPanelBreadCrumbs";
			this.otherTabPanelBreadCrumbs.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelBreadCrumbs.TabIndex = 19;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelBreadCrumbs, true);
			this.otherTabPanelBreadCrumbs.Click += new System.EventHandler(this.otherTabPanelBreadCrumbs_Click);
			// 
			// otherTabPanelScripts
			// 
			this.otherTabPanelScripts.Description = "Add scripts or other code that you would like to include in the header of each o" +
				"f your web pages or at the start of the body section.";
			this.otherTabPanelScripts.Heading = "Scripts";
			this.otherTabPanelScripts.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelScripts.Image")));
			this.otherTabPanelScripts.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelScripts.Location = new System.Drawing.Point(260, 420);
			this.otherTabPanelScripts.Name = "otherTabPanelScripts";
			this.otherTabPanelScripts.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelScripts.TabIndex = 18;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelScripts, true);
			this.otherTabPanelScripts.Click += new System.EventHandler(this.otherTabPanelScripts_Click);
			// 
			// otherTabPanelNavigation
			// 
			this.otherTabPanelNavigation.Description = "By default the navigation menu will use the settings on the Page Layout tabs, bu" +
				"t you can customize them further here.";
			this.otherTabPanelNavigation.Heading = "Navigation Bar";
			this.otherTabPanelNavigation.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelNavigation.Image")));
			this.otherTabPanelNavigation.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelNavigation.Location = new System.Drawing.Point(260, 212);
			this.otherTabPanelNavigation.Name = "otherTabPanelNavigation";
			this.otherTabPanelNavigation.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelNavigation.TabIndex = 17;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelNavigation, true);
			this.otherTabPanelNavigation.Click += new System.EventHandler(this.otherTabPanelNavigation_Click);
			// 
			// otherTabPanelRedirects
			// 
			this.otherTabPanelRedirects.Description = "Add redirect pages to your web site to hide unattractive urls, disguise affiliat" +
				"e links, prevent page not found errors and to help with ad and sales tracking.";
			this.otherTabPanelRedirects.Heading = "Redirect Pages";
			this.otherTabPanelRedirects.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelRedirects.Image")));
			this.otherTabPanelRedirects.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelRedirects.Location = new System.Drawing.Point(520, 316);
			this.otherTabPanelRedirects.Name = "otherTabPanelRedirects";
			this.otherTabPanelRedirects.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelRedirects.TabIndex = 16;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelRedirects, true);
			this.otherTabPanelRedirects.Click += new System.EventHandler(this.otherTabPanelRedirects_Click);
			// 
			// otherTabPanelFiles
			// 
			this.otherTabPanelFiles.Description = "Manage all the files needed by your web site.  When you add a new image, or othe" +
				"r file, it will be added automatically to this list, but you can manually add, " +
				"delete or rename files here.";
			this.otherTabPanelFiles.Heading = "File Manager";
			this.otherTabPanelFiles.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelFiles.Image")));
			this.otherTabPanelFiles.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelFiles.Location = new System.Drawing.Point(520, 4);
			this.otherTabPanelFiles.Name = "otherTabPanelFiles";
			this.otherTabPanelFiles.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelFiles.TabIndex = 15;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelFiles, true);
			this.otherTabPanelFiles.Click += new System.EventHandler(this.otherTabPanelFiles_Click);
			// 
			// otherTabPanelPopUps
			// 
			this.otherTabPanelPopUps.Description = "Create powerful pop-ups, pop-ins and pop-unders for your web site.";
			this.otherTabPanelPopUps.Heading = "Pop Ups";
			this.otherTabPanelPopUps.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelPopUps.Image")));
			this.otherTabPanelPopUps.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelPopUps.Location = new System.Drawing.Point(0, 316);
			this.otherTabPanelPopUps.Name = "otherTabPanelPopUps";
			this.otherTabPanelPopUps.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelPopUps.TabIndex = 14;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelPopUps, true);
			this.otherTabPanelPopUps.Click += new System.EventHandler(this.otherTabPanelPopUps_Click);
			// 
			// otherTabPanelLinks
			// 
			this.otherTabPanelLinks.Description = "Create a links page for your site.  Add new links, and edit and delete existing" +
				" links from your links page.";
			this.otherTabPanelLinks.Heading = "Links Page";
			this.otherTabPanelLinks.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelLinks.Image")));
			this.otherTabPanelLinks.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelLinks.Location = new System.Drawing.Point(0, 212);
			this.otherTabPanelLinks.Name = "otherTabPanelLinks";
			this.otherTabPanelLinks.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelLinks.TabIndex = 13;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelLinks, true);
			this.otherTabPanelLinks.Click += new System.EventHandler(this.otherTabPanelLinks_Click);
			// 
			// otherTabPanelContact
			// 
			this.otherTabPanelContact.Description = "Quickly create a contact details page that can be included.";
			this.otherTabPanelContact.Heading = "Contact Details";
			this.otherTabPanelContact.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelContact.Image")));
			this.otherTabPanelContact.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelContact.Location = new System.Drawing.Point(260, 4);
			this.otherTabPanelContact.Name = "otherTabPanelContact";
			this.otherTabPanelContact.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelContact.TabIndex = 12;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelContact, true);
			this.otherTabPanelContact.Click += new System.EventHandler(this.otherTabPanelContact_Click);
			// 
			// otherTabPanelPrivacy
			// 
			this.otherTabPanelPrivacy.Description = "Quickly add a privacy statement to your site and specify which navigation menus" +
				" the link to the statement will appear.";
			this.otherTabPanelPrivacy.Heading = "Privacy Statement";
			this.otherTabPanelPrivacy.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelPrivacy.Image")));
			this.otherTabPanelPrivacy.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelPrivacy.Location = new System.Drawing.Point(260, 316);
			this.otherTabPanelPrivacy.Name = "otherTabPanelPrivacy";
			this.otherTabPanelPrivacy.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelPrivacy.TabIndex = 11;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelPrivacy, true);
			this.otherTabPanelPrivacy.Click += new System.EventHandler(this.otherTabPanelPrivacy_Click);
			// 
			// otherTabPanelSiteMap
			// 
			this.otherTabPanelSiteMap.Description = "Add a hierarchical or alphabetical site map to your site and customize it to mee" +
				"t the design style of your web site.";
			this.otherTabPanelSiteMap.Heading = "SiteMap";
			this.otherTabPanelSiteMap.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelSiteMap.Image")));
			this.otherTabPanelSiteMap.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelSiteMap.Location = new System.Drawing.Point(520, 420);
			this.otherTabPanelSiteMap.Name = "otherTabPanelSiteMap";
			this.otherTabPanelSiteMap.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelSiteMap.TabIndex = 10;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelSiteMap, true);
			this.otherTabPanelSiteMap.Click += new System.EventHandler(this.otherTabPanelSiteMap_Click);
			// 
			// otherTabPanelImportPages
			// 
			this.otherTabPanelImportPages.Description = "Import pages created in another application directly into this XSite Pro website";
			this.otherTabPanelImportPages.Heading = "Import Pages (Power Pack)";
			this.otherTabPanelImportPages.Image = ((System.Drawing.Image)(resources.GetObject("otherTabPanelImportPages.Image")));
			this.otherTabPanelImportPages.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.otherTabPanelImportPages.Location = new System.Drawing.Point(520, 108);
			this.otherTabPanelImportPages.Name = "otherTabPanelImportPages";
			this.otherTabPanelImportPages.Size = new System.Drawing.Size(256, 104);
			this.otherTabPanelImportPages.TabIndex = 22;
			this.visualStyleProvider1.SetVisualStyleSupport(this.otherTabPanelImportPages, true);
			this.otherTabPanelImportPages.Click += new System.EventHandler(this.otherTabPanelImportPages_Click);
			// 
			// tabHtmlTemplate
			// 
			this.tabHtmlTemplate.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.xpnlPreview,
																						  this.pnlTemplateSettings});
			this.tabHtmlTemplate.ImageIndex = 3;
			this.tabHtmlTemplate.Location = new System.Drawing.Point(4, 22);
			this.tabHtmlTemplate.Name = "tabHtmlTemplate";
			this.tabHtmlTemplate.Size = new System.Drawing.Size(792, 454);
			this.tabHtmlTemplate.TabIndex = 6;
			this.tabHtmlTemplate.Text = "PAGE LAYOUT";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabHtmlTemplate, true);
			this.tabHtmlTemplate.Resize += new System.EventHandler(this.tabHtmlTemplate_Resize);
			// 
			// xpnlPreview
			// 
			this.xpnlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xpnlPreview.FilePath = "about:blank";
			this.xpnlPreview.Location = new System.Drawing.Point(278, 0);
			this.xpnlPreview.Name = "xpnlPreview";
			this.xpnlPreview.Size = new System.Drawing.Size(514, 454);
			this.xpnlPreview.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.xpnlPreview, true);
			// 
			// pnlTemplateSettings
			// 
			this.pnlTemplateSettings.AutoScroll = true;
			this.pnlTemplateSettings.AutoScrollMinSize = new System.Drawing.Size(0, 700);
			this.pnlTemplateSettings.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(152)), ((System.Byte)(188)), ((System.Byte)(240)));
			this.pnlTemplateSettings.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.groupBox5,
																							  this.groupBox8,
																							  this.groupBox4,
																							  this.groupBox6,
																							  this.groupBox3,
																							  this.groupBox2,
																							  this.groupBox1});
			this.pnlTemplateSettings.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlTemplateSettings.DockPadding.Top = 10;
			this.pnlTemplateSettings.Location = new System.Drawing.Point(0, 0);
			this.pnlTemplateSettings.Name = "pnlTemplateSettings";
			this.pnlTemplateSettings.Size = new System.Drawing.Size(278, 454);
			this.pnlTemplateSettings.TabIndex = 10;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlTemplateSettings, false);
			// 
			// groupBox5
			// 
			this.groupBox5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
			this.groupBox5.Caption = "Page Margins";
			this.groupBox5.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label2,
																					this.numBottomMargin,
																					this.label1,
																					this.numTopMagin,
																					this.colorMargins,
																					this.label28,
																					this.rdoRightMargin,
																					this.rdoLeftAndRightMargin,
																					this.label57,
																					this.cboMarginBgGraphic,
																					this.cmdMarginBgGraphic});
			this.groupBox5.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox5.Location = new System.Drawing.Point(0, 1473);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(262, 202);
			this.groupBox5.TabIndex = 9;
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox5, true);
			// 
			// cmdMarginBgGraphic
			// 
			this.cmdMarginBgGraphic.BackColor = System.Drawing.SystemColors.Control;
			this.cmdMarginBgGraphic.Image = ((System.Drawing.Image)(resources.GetObject("cmdMarginBgGraphic.Image")));
			this.cmdMarginBgGraphic.Location = new System.Drawing.Point(227, 112);
			this.cmdMarginBgGraphic.Name = "cmdMarginBgGraphic";
			this.cmdMarginBgGraphic.Size = new System.Drawing.Size(21, 20);
			this.cmdMarginBgGraphic.TabIndex = 30;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdMarginBgGraphic, true);
			this.cmdMarginBgGraphic.Click += new System.EventHandler(this.cmdMarginBgGraphic_Click);
			// 
			// cboMarginBgGraphic
			// 
			this.cboMarginBgGraphic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMarginBgGraphic.Location = new System.Drawing.Point(80, 112);
			this.cboMarginBgGraphic.Name = "cboMarginBgGraphic";
			this.cboMarginBgGraphic.Size = new System.Drawing.Size(144, 21);
			this.cboMarginBgGraphic.TabIndex = 29;
			this.cboMarginBgGraphic.SelectedIndexChanged += new System.EventHandler(this.dataChanged);
			// 
			// label57
			// 
			this.label57.Location = new System.Drawing.Point(8, 112);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(65, 20);
			this.label57.TabIndex = 28;
			this.label57.Text = "Background";
			this.label57.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label57, true);
			// 
			// rdoLeftAndRightMargin
			// 
			this.rdoLeftAndRightMargin.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.rdoLeftAndRightMargin.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.rdoLeftAndRightMargin.Location = new System.Drawing.Point(80, 56);
			this.rdoLeftAndRightMargin.Name = "rdoLeftAndRightMargin";
			this.rdoLeftAndRightMargin.Size = new System.Drawing.Size(136, 24);
			this.rdoLeftAndRightMargin.TabIndex = 13;
			this.rdoLeftAndRightMargin.Text = "Left and Right Margin";
			this.rdoLeftAndRightMargin.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoLeftAndRightMargin, true);
			this.rdoLeftAndRightMargin.CheckedChanged += new System.EventHandler(this.dataChanged);
			// 
			// rdoRightMargin
			// 
			this.rdoRightMargin.CheckAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.rdoRightMargin.Location = new System.Drawing.Point(80, 32);
			this.rdoRightMargin.Name = "rdoRightMargin";
			this.rdoRightMargin.Size = new System.Drawing.Size(136, 24);
			this.rdoRightMargin.TabIndex = 12;
			this.rdoRightMargin.Text = "Right Margin Only";
			this.rdoRightMargin.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoRightMargin, true);
			this.rdoRightMargin.CheckedChanged += new System.EventHandler(this.dataChanged);
			// 
			// label28
			// 
			this.label28.Location = new System.Drawing.Point(8, 88);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(65, 20);
			this.label28.TabIndex = 10;
			this.label28.Text = "Color";
			this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label28, true);
			// 
			// colorMargins
			// 
			this.colorMargins.ColorName = "Black";
			this.colorMargins.DockPadding.Right = 23;
			this.colorMargins.IncludeNone = false;
			this.colorMargins.Location = new System.Drawing.Point(80, 88);
			this.colorMargins.Name = "colorMargins";
			this.colorMargins.Size = new System.Drawing.Size(168, 21);
			this.colorMargins.TabIndex = 11;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorMargins, true);
			this.colorMargins.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorHeaderBackground_ColorChanged);
			// 
			// numTopMagin
			// 
			this.numTopMagin.Location = new System.Drawing.Point(80, 144);
			this.numTopMagin.Name = "numTopMagin";
			this.numTopMagin.Number = 0;
			this.numTopMagin.NumberAsFloat = 0F;
			this.numTopMagin.Size = new System.Drawing.Size(40, 20);
			this.numTopMagin.TabIndex = 35;
			this.numTopMagin.Text = "0";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numTopMagin, true);
			this.numTopMagin.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 144);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(65, 20);
			this.label1.TabIndex = 36;
			this.label1.Text = "Top";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// numBottomMargin
			// 
			this.numBottomMargin.Location = new System.Drawing.Point(80, 168);
			this.numBottomMargin.Name = "numBottomMargin";
			this.numBottomMargin.Number = 0;
			this.numBottomMargin.NumberAsFloat = 0F;
			this.numBottomMargin.Size = new System.Drawing.Size(40, 20);
			this.numBottomMargin.TabIndex = 37;
			this.numBottomMargin.Text = "0";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numBottomMargin, true);
			this.numBottomMargin.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 168);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(65, 20);
			this.label2.TabIndex = 38;
			this.label2.Text = "Bottom";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// groupBox8
			// 
			this.groupBox8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
			this.groupBox8.Caption = "Page Footer";
			this.groupBox8.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.chkIncludePageFooter,
																					this.chkIncludePageFooterLinks,
																					this.numFooterHeight,
																					this.label71,
																					this.cmdFooterBgSearch,
																					this.cboFooterBgImage,
																					this.label5,
																					this.cboFooterFontSize,
																					this.label43,
																					this.colorFntFooter,
																					this.label44,
																					this.fntComboFooter,
																					this.label46,
																					this.numFooterPadding,
																					this.label47,
																					this.label70,
																					this.colorFooter,
																					this.cmdEditFooterHtml});
			this.groupBox8.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox8.Location = new System.Drawing.Point(0, 1191);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(262, 282);
			this.groupBox8.TabIndex = 11;
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox8, true);
			// 
			// cmdEditFooterHtml
			// 
			this.cmdEditFooterHtml.BackColor = System.Drawing.SystemColors.Control;
			this.cmdEditFooterHtml.Location = new System.Drawing.Point(80, 112);
			this.cmdEditFooterHtml.Name = "cmdEditFooterHtml";
			this.cmdEditFooterHtml.Size = new System.Drawing.Size(144, 20);
			this.cmdEditFooterHtml.TabIndex = 44;
			this.cmdEditFooterHtml.Text = "Designer...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdEditFooterHtml, true);
			this.cmdEditFooterHtml.Click += new System.EventHandler(this.cmdEditFooterHtml_Click);
			// 
			// colorFooter
			// 
			this.colorFooter.ColorName = "Black";
			this.colorFooter.DockPadding.Right = 23;
			this.colorFooter.IncludeNone = false;
			this.colorFooter.Location = new System.Drawing.Point(80, 144);
			this.colorFooter.Name = "colorFooter";
			this.colorFooter.Size = new System.Drawing.Size(168, 21);
			this.colorFooter.TabIndex = 32;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorFooter, true);
			this.colorFooter.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorHeaderBackground_ColorChanged);
			// 
			// label70
			// 
			this.label70.Location = new System.Drawing.Point(8, 144);
			this.label70.Name = "label70";
			this.label70.Size = new System.Drawing.Size(65, 20);
			this.label70.TabIndex = 31;
			this.label70.Text = "Color";
			this.label70.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label70, true);
			// 
			// label47
			// 
			this.label47.Location = new System.Drawing.Point(128, 64);
			this.label47.Name = "label47";
			this.label47.Size = new System.Drawing.Size(48, 24);
			this.label47.TabIndex = 34;
			this.label47.Text = "Padding";
			this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label47, true);
			// 
			// numFooterPadding
			// 
			this.numFooterPadding.Location = new System.Drawing.Point(184, 64);
			this.numFooterPadding.Name = "numFooterPadding";
			this.numFooterPadding.Number = 1;
			this.numFooterPadding.NumberAsFloat = 1F;
			this.numFooterPadding.Size = new System.Drawing.Size(40, 20);
			this.numFooterPadding.TabIndex = 33;
			this.numFooterPadding.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numFooterPadding, true);
			this.numFooterPadding.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label46
			// 
			this.label46.Location = new System.Drawing.Point(8, 200);
			this.label46.Name = "label46";
			this.label46.Size = new System.Drawing.Size(65, 20);
			this.label46.TabIndex = 35;
			this.label46.Text = "Font";
			this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label46, true);
			// 
			// fntComboFooter
			// 
			this.fntComboFooter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.fntComboFooter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fntComboFooter.Items.AddRange(new object[] {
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
			this.fntComboFooter.Location = new System.Drawing.Point(80, 200);
			this.fntComboFooter.MaxDropDownItems = 20;
			this.fntComboFooter.Name = "fntComboFooter";
			this.fntComboFooter.Size = new System.Drawing.Size(144, 21);
			this.fntComboFooter.TabIndex = 36;
			this.fntComboFooter.SelectedIndexChanged += new System.EventHandler(this.dataChanged);

			// 
			// label44
			// 
			this.label44.Location = new System.Drawing.Point(8, 224);
			this.label44.Name = "label44";
			this.label44.Size = new System.Drawing.Size(65, 20);
			this.label44.TabIndex = 37;
			this.label44.Text = "Size";
			this.label44.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label44, true);
			// 
			// colorFntFooter
			// 
			this.colorFntFooter.ColorName = "Black";
			this.colorFntFooter.DockPadding.Right = 23;
			this.colorFntFooter.IncludeNone = false;
			this.colorFntFooter.Location = new System.Drawing.Point(80, 248);
			this.colorFntFooter.Name = "colorFntFooter";
			this.colorFntFooter.Size = new System.Drawing.Size(168, 21);
			this.colorFntFooter.TabIndex = 39;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorFntFooter, true);
			this.colorFntFooter.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorHeaderBackground_ColorChanged);
			// 
			// label43
			// 
			this.label43.Location = new System.Drawing.Point(8, 248);
			this.label43.Name = "label43";
			this.label43.Size = new System.Drawing.Size(65, 20);
			this.label43.TabIndex = 38;
			this.label43.Text = "Font Color";
			this.label43.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label43, true);
			// 
			// cboFooterFontSize
			// 
			this.cboFooterFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFooterFontSize.Location = new System.Drawing.Point(80, 224);
			this.cboFooterFontSize.Name = "cboFooterFontSize";
			this.cboFooterFontSize.Size = new System.Drawing.Size(144, 21);
			this.cboFooterFontSize.TabIndex = 40;
			this.cboFooterFontSize.SelectedIndexChanged += new System.EventHandler(this.dataChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 168);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(65, 20);
			this.label5.TabIndex = 41;
			this.label5.Text = "Background";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
			// 
			// cboFooterBgImage
			// 
			this.cboFooterBgImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFooterBgImage.Location = new System.Drawing.Point(80, 168);
			this.cboFooterBgImage.Name = "cboFooterBgImage";
			this.cboFooterBgImage.Size = new System.Drawing.Size(144, 21);
			this.cboFooterBgImage.TabIndex = 42;
			this.cboFooterBgImage.SelectedIndexChanged += new System.EventHandler(this.dataChanged);
			// 
			// cmdFooterBgSearch
			// 
			this.cmdFooterBgSearch.BackColor = System.Drawing.SystemColors.Control;
			this.cmdFooterBgSearch.Image = ((System.Drawing.Image)(resources.GetObject("cmdFooterBgSearch.Image")));
			this.cmdFooterBgSearch.Location = new System.Drawing.Point(227, 168);
			this.cmdFooterBgSearch.Name = "cmdFooterBgSearch";
			this.cmdFooterBgSearch.Size = new System.Drawing.Size(21, 20);
			this.cmdFooterBgSearch.TabIndex = 43;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdFooterBgSearch, true);
			this.cmdFooterBgSearch.Click += new System.EventHandler(this.cmdFooterBgSearch_Click);
			// 
			// label71
			// 
			this.label71.Location = new System.Drawing.Point(8, 64);
			this.label71.Name = "label71";
			this.label71.Size = new System.Drawing.Size(65, 20);
			this.label71.TabIndex = 46;
			this.label71.Text = "Height";
			this.label71.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label71, true);
			// 
			// numFooterHeight
			// 
			this.numFooterHeight.Location = new System.Drawing.Point(80, 64);
			this.numFooterHeight.Name = "numFooterHeight";
			this.numFooterHeight.Number = 1;
			this.numFooterHeight.NumberAsFloat = 1F;
			this.numFooterHeight.Size = new System.Drawing.Size(40, 20);
			this.numFooterHeight.TabIndex = 45;
			this.numFooterHeight.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numFooterHeight, true);
			this.numFooterHeight.Leave += new System.EventHandler(this.dataChanged);
			// 
			// chkIncludePageFooterLinks
			// 
			this.chkIncludePageFooterLinks.Location = new System.Drawing.Point(80, 88);
			this.chkIncludePageFooterLinks.Name = "chkIncludePageFooterLinks";
			this.chkIncludePageFooterLinks.Size = new System.Drawing.Size(96, 22);
			this.chkIncludePageFooterLinks.TabIndex = 50;
			this.chkIncludePageFooterLinks.Text = "Include Menu";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludePageFooterLinks, true);
			this.chkIncludePageFooterLinks.CheckedChanged += new System.EventHandler(this.chkIncludeBodyFooterLinks_CheckedChanged);
			// 
			// chkIncludePageFooter
			// 
			this.chkIncludePageFooter.Location = new System.Drawing.Point(16, 32);
			this.chkIncludePageFooter.Name = "chkIncludePageFooter";
			this.chkIncludePageFooter.Size = new System.Drawing.Size(128, 32);
			this.chkIncludePageFooter.TabIndex = 51;
			this.chkIncludePageFooter.Text = "Include Page Footer";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludePageFooter, true);
			this.chkIncludePageFooter.CheckedChanged += new System.EventHandler(this.chkIncludePageFooter_CheckedChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
			this.groupBox4.Caption = "Right Panel";
			this.groupBox4.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label27,
																					this.numRightWidth,
																					this.colorRight,
																					this.label26,
																					this.label34,
																					this.numRightPadding,
																					this.label33,
																					this.fntComboRight,
																					this.label37,
																					this.colorFntRight,
																					this.label40,
																					this.cboRightFontSize,
																					this.label56,
																					this.cboRightBgGraphic,
																					this.cmdRightBgGraphic,
																					this.cmdRightHtmlEdit,
																					this.chkIncludeNavBarRight});
			this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox4.Location = new System.Drawing.Point(0, 933);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(262, 258);
			this.groupBox4.TabIndex = 8;
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox4, true);
			// 
			// chkIncludeNavBarRight
			// 
			this.chkIncludeNavBarRight.Location = new System.Drawing.Point(80, 64);
			this.chkIncludeNavBarRight.Name = "chkIncludeNavBarRight";
			this.chkIncludeNavBarRight.Size = new System.Drawing.Size(152, 20);
			this.chkIncludeNavBarRight.TabIndex = 32;
			this.chkIncludeNavBarRight.Text = "Include Navigation Menu";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeNavBarRight, true);
			this.chkIncludeNavBarRight.CheckedChanged += new System.EventHandler(this.chkIncludeBodyFooterLinks_CheckedChanged);
			// 
			// cmdRightHtmlEdit
			// 
			this.cmdRightHtmlEdit.BackColor = System.Drawing.SystemColors.Control;
			this.cmdRightHtmlEdit.Location = new System.Drawing.Point(80, 88);
			this.cmdRightHtmlEdit.Name = "cmdRightHtmlEdit";
			this.cmdRightHtmlEdit.Size = new System.Drawing.Size(144, 20);
			this.cmdRightHtmlEdit.TabIndex = 31;
			this.cmdRightHtmlEdit.Text = "Designer...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdRightHtmlEdit, true);
			this.cmdRightHtmlEdit.Click += new System.EventHandler(this.cmdRightHtmlEdit_Click);
			// 
			// cmdRightBgGraphic
			// 
			this.cmdRightBgGraphic.BackColor = System.Drawing.SystemColors.Control;
			this.cmdRightBgGraphic.Image = ((System.Drawing.Image)(resources.GetObject("cmdRightBgGraphic.Image")));
			this.cmdRightBgGraphic.Location = new System.Drawing.Point(227, 144);
			this.cmdRightBgGraphic.Name = "cmdRightBgGraphic";
			this.cmdRightBgGraphic.Size = new System.Drawing.Size(21, 20);
			this.cmdRightBgGraphic.TabIndex = 30;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdRightBgGraphic, true);
			this.cmdRightBgGraphic.Click += new System.EventHandler(this.cmdRightBgGraphic_Click);
			// 
			// cboRightBgGraphic
			// 
			this.cboRightBgGraphic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRightBgGraphic.Location = new System.Drawing.Point(80, 144);
			this.cboRightBgGraphic.Name = "cboRightBgGraphic";
			this.cboRightBgGraphic.Size = new System.Drawing.Size(144, 21);
			this.cboRightBgGraphic.TabIndex = 29;
			this.cboRightBgGraphic.SelectedIndexChanged += new System.EventHandler(this.dataChanged);
			// 
			// label56
			// 
			this.label56.Location = new System.Drawing.Point(8, 144);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(65, 20);
			this.label56.TabIndex = 28;
			this.label56.Text = "Background";
			this.label56.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label56, true);
			// 
			// cboRightFontSize
			// 
			this.cboRightFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboRightFontSize.Location = new System.Drawing.Point(80, 200);
			this.cboRightFontSize.Name = "cboRightFontSize";
			this.cboRightFontSize.Size = new System.Drawing.Size(144, 21);
			this.cboRightFontSize.TabIndex = 24;
			this.cboRightFontSize.SelectedIndexChanged += new System.EventHandler(this.dataChanged);
			// 
			// label40
			// 
			this.label40.Location = new System.Drawing.Point(8, 224);
			this.label40.Name = "label40";
			this.label40.Size = new System.Drawing.Size(65, 20);
			this.label40.TabIndex = 22;
			this.label40.Text = "Font Color";
			this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label40, true);
			// 
			// colorFntRight
			// 
			this.colorFntRight.ColorName = "Black";
			this.colorFntRight.DockPadding.Right = 23;
			this.colorFntRight.IncludeNone = false;
			this.colorFntRight.Location = new System.Drawing.Point(80, 224);
			this.colorFntRight.Name = "colorFntRight";
			this.colorFntRight.Size = new System.Drawing.Size(168, 21);
			this.colorFntRight.TabIndex = 23;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorFntRight, true);
			this.colorFntRight.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorHeaderBackground_ColorChanged);
			// 
			// label37
			// 
			this.label37.Location = new System.Drawing.Point(8, 200);
			this.label37.Name = "label37";
			this.label37.Size = new System.Drawing.Size(65, 20);
			this.label37.TabIndex = 21;
			this.label37.Text = "Size";
			this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label37, true);
			// 
			// fntComboRight
			// 
			this.fntComboRight.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.fntComboRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fntComboRight.Items.AddRange(new object[] {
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
			this.fntComboRight.Location = new System.Drawing.Point(80, 176);
			this.fntComboRight.MaxDropDownItems = 20;
			this.fntComboRight.Name = "fntComboRight";
			this.fntComboRight.Size = new System.Drawing.Size(144, 21);
			this.fntComboRight.TabIndex = 20;
			this.fntComboRight.SelectedIndexChanged += new System.EventHandler(this.dataChanged);

			// 
			// label33
			// 
			this.label33.Location = new System.Drawing.Point(8, 176);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(65, 20);
			this.label33.TabIndex = 19;
			this.label33.Text = "Font";
			this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label33, true);
			// 
			// numRightPadding
			// 
			this.numRightPadding.Location = new System.Drawing.Point(184, 40);
			this.numRightPadding.Name = "numRightPadding";
			this.numRightPadding.Number = 1;
			this.numRightPadding.NumberAsFloat = 1F;
			this.numRightPadding.Size = new System.Drawing.Size(40, 20);
			this.numRightPadding.TabIndex = 16;
			this.numRightPadding.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numRightPadding, true);
			this.numRightPadding.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label34
			// 
			this.label34.Location = new System.Drawing.Point(128, 40);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(48, 20);
			this.label34.TabIndex = 17;
			this.label34.Text = "Padding";
			this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label34, true);
			// 
			// label26
			// 
			this.label26.Location = new System.Drawing.Point(8, 120);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(65, 20);
			this.label26.TabIndex = 10;
			this.label26.Text = "Color";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label26, true);
			// 
			// colorRight
			// 
			this.colorRight.ColorName = "Black";
			this.colorRight.DockPadding.Right = 23;
			this.colorRight.IncludeNone = false;
			this.colorRight.Location = new System.Drawing.Point(80, 120);
			this.colorRight.Name = "colorRight";
			this.colorRight.Size = new System.Drawing.Size(168, 21);
			this.colorRight.TabIndex = 11;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorRight, true);
			this.colorRight.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorHeaderBackground_ColorChanged);
			// 
			// numRightWidth
			// 
			this.numRightWidth.Location = new System.Drawing.Point(80, 40);
			this.numRightWidth.Name = "numRightWidth";
			this.numRightWidth.Number = 1;
			this.numRightWidth.NumberAsFloat = 1F;
			this.numRightWidth.Size = new System.Drawing.Size(40, 20);
			this.numRightWidth.TabIndex = 0;
			this.numRightWidth.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numRightWidth, true);
			this.numRightWidth.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label27
			// 
			this.label27.Location = new System.Drawing.Point(8, 40);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(65, 20);
			this.label27.TabIndex = 1;
			this.label27.Text = "Width";
			this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label27, true);
			// 
			// groupBox6
			// 
			this.groupBox6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
			this.groupBox6.Caption = "Main Panel Footer";
			this.groupBox6.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.cmdBodyFooterHtml,
																					this.label92,
																					this.fntComboBodyFooter,
																					this.label91,
																					this.colorBodyFooterFont,
																					this.label90,
																					this.cboBodyFooterFontSize,
																					this.label88,
																					this.numBodyFooterHeight,
																					this.label89,
																					this.numBodyFooterPadding,
																					this.chkIncludeBodyFooterLinks,
																					this.chkShowBodyFooter});
			this.groupBox6.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox6.Location = new System.Drawing.Point(0, 705);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(262, 228);
			this.groupBox6.TabIndex = 12;
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox6, true);
			// 
			// chkShowBodyFooter
			// 
			this.chkShowBodyFooter.Location = new System.Drawing.Point(16, 32);
			this.chkShowBodyFooter.Name = "chkShowBodyFooter";
			this.chkShowBodyFooter.Size = new System.Drawing.Size(176, 32);
			this.chkShowBodyFooter.TabIndex = 50;
			this.chkShowBodyFooter.Text = "Include Footer on Main Panel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkShowBodyFooter, true);
			this.chkShowBodyFooter.CheckedChanged += new System.EventHandler(this.chkShowBodyFooter_CheckedChanged);
			// 
			// chkIncludeBodyFooterLinks
			// 
			this.chkIncludeBodyFooterLinks.Location = new System.Drawing.Point(80, 88);
			this.chkIncludeBodyFooterLinks.Name = "chkIncludeBodyFooterLinks";
			this.chkIncludeBodyFooterLinks.Size = new System.Drawing.Size(96, 20);
			this.chkIncludeBodyFooterLinks.TabIndex = 49;
			this.chkIncludeBodyFooterLinks.Text = "Include Menu";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeBodyFooterLinks, true);
			this.chkIncludeBodyFooterLinks.CheckedChanged += new System.EventHandler(this.chkIncludeBodyFooterLinks_CheckedChanged);
			// 
			// numBodyFooterPadding
			// 
			this.numBodyFooterPadding.Location = new System.Drawing.Point(184, 64);
			this.numBodyFooterPadding.Name = "numBodyFooterPadding";
			this.numBodyFooterPadding.Number = 1;
			this.numBodyFooterPadding.NumberAsFloat = 1F;
			this.numBodyFooterPadding.Size = new System.Drawing.Size(40, 20);
			this.numBodyFooterPadding.TabIndex = 47;
			this.numBodyFooterPadding.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numBodyFooterPadding, true);
			this.numBodyFooterPadding.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label89
			// 
			this.label89.Location = new System.Drawing.Point(128, 64);
			this.label89.Name = "label89";
			this.label89.Size = new System.Drawing.Size(48, 20);
			this.label89.TabIndex = 48;
			this.label89.Text = "Padding";
			this.label89.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label89, true);
			// 
			// numBodyFooterHeight
			// 
			this.numBodyFooterHeight.Location = new System.Drawing.Point(80, 64);
			this.numBodyFooterHeight.Name = "numBodyFooterHeight";
			this.numBodyFooterHeight.Number = 1;
			this.numBodyFooterHeight.NumberAsFloat = 1F;
			this.numBodyFooterHeight.Size = new System.Drawing.Size(40, 20);
			this.numBodyFooterHeight.TabIndex = 45;
			this.numBodyFooterHeight.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numBodyFooterHeight, true);
			this.numBodyFooterHeight.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label88
			// 
			this.label88.Location = new System.Drawing.Point(8, 64);
			this.label88.Name = "label88";
			this.label88.Size = new System.Drawing.Size(65, 20);
			this.label88.TabIndex = 46;
			this.label88.Text = "Height";
			this.label88.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label88, true);
			// 
			// cboBodyFooterFontSize
			// 
			this.cboBodyFooterFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBodyFooterFontSize.Location = new System.Drawing.Point(80, 168);
			this.cboBodyFooterFontSize.Name = "cboBodyFooterFontSize";
			this.cboBodyFooterFontSize.Size = new System.Drawing.Size(144, 21);
			this.cboBodyFooterFontSize.TabIndex = 40;
			this.cboBodyFooterFontSize.SelectedIndexChanged += new System.EventHandler(this.dataChanged);
			// 
			// label90
			// 
			this.label90.Location = new System.Drawing.Point(8, 192);
			this.label90.Name = "label90";
			this.label90.Size = new System.Drawing.Size(65, 20);
			this.label90.TabIndex = 38;
			this.label90.Text = "Font Color";
			this.label90.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label90, true);
			// 
			// colorBodyFooterFont
			// 
			this.colorBodyFooterFont.ColorName = "Black";
			this.colorBodyFooterFont.DockPadding.Right = 23;
			this.colorBodyFooterFont.IncludeNone = false;
			this.colorBodyFooterFont.Location = new System.Drawing.Point(80, 192);
			this.colorBodyFooterFont.Name = "colorBodyFooterFont";
			this.colorBodyFooterFont.Size = new System.Drawing.Size(168, 21);
			this.colorBodyFooterFont.TabIndex = 39;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorBodyFooterFont, true);
			this.colorBodyFooterFont.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorHeaderBackground_ColorChanged);
			// 
			// label91
			// 
			this.label91.Location = new System.Drawing.Point(8, 168);
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(65, 20);
			this.label91.TabIndex = 37;
			this.label91.Text = "Size";
			this.label91.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label91, true);
			// 
			// fntComboBodyFooter
			// 
			this.fntComboBodyFooter.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.fntComboBodyFooter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fntComboBodyFooter.Items.AddRange(new object[] {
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
			this.fntComboBodyFooter.Location = new System.Drawing.Point(80, 144);
			this.fntComboBodyFooter.MaxDropDownItems = 20;
			this.fntComboBodyFooter.Name = "fntComboBodyFooter";
			this.fntComboBodyFooter.Size = new System.Drawing.Size(144, 21);
			this.fntComboBodyFooter.TabIndex = 36;
			this.fntComboBodyFooter.SelectedIndexChanged += new System.EventHandler(this.dataChanged);

			// 
			// label92
			// 
			this.label92.Location = new System.Drawing.Point(8, 144);
			this.label92.Name = "label92";
			this.label92.Size = new System.Drawing.Size(65, 20);
			this.label92.TabIndex = 35;
			this.label92.Text = "Font";
			this.label92.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label92, true);
			// 
			// cmdBodyFooterHtml
			// 
			this.cmdBodyFooterHtml.BackColor = System.Drawing.SystemColors.Control;
			this.cmdBodyFooterHtml.Location = new System.Drawing.Point(80, 112);
			this.cmdBodyFooterHtml.Name = "cmdBodyFooterHtml";
			this.cmdBodyFooterHtml.Size = new System.Drawing.Size(144, 20);
			this.cmdBodyFooterHtml.TabIndex = 44;
			this.cmdBodyFooterHtml.Text = "Designer...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdBodyFooterHtml, true);
			this.cmdBodyFooterHtml.Click += new System.EventHandler(this.cmdBodyFooterHtml_Click);
			// 
			// groupBox3
			// 
			this.groupBox3.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
			this.groupBox3.Caption = "Main Panel";
			this.groupBox3.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label25,
																					this.numMainWidth,
																					this.colorMain,
																					this.label21,
																					this.label32,
																					this.numMainPadding,
																					this.label31,
																					this.fntComboMain,
																					this.label36,
																					this.colorFntMain,
																					this.label39,
																					this.cboMainFontSize,
																					this.label55,
																					this.cboMainBgGraphic,
																					this.cmdMainBgGraphic});
			this.groupBox3.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox3.Location = new System.Drawing.Point(0, 495);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(262, 210);
			this.groupBox3.TabIndex = 7;
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox3, true);
			// 
			// cmdMainBgGraphic
			// 
			this.cmdMainBgGraphic.BackColor = System.Drawing.SystemColors.Control;
			this.cmdMainBgGraphic.Image = ((System.Drawing.Image)(resources.GetObject("cmdMainBgGraphic.Image")));
			this.cmdMainBgGraphic.Location = new System.Drawing.Point(227, 96);
			this.cmdMainBgGraphic.Name = "cmdMainBgGraphic";
			this.cmdMainBgGraphic.Size = new System.Drawing.Size(21, 20);
			this.cmdMainBgGraphic.TabIndex = 27;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdMainBgGraphic, true);
			this.cmdMainBgGraphic.Click += new System.EventHandler(this.cmdMainBgGraphic_Click);
			// 
			// cboMainBgGraphic
			// 
			this.cboMainBgGraphic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMainBgGraphic.Location = new System.Drawing.Point(80, 96);
			this.cboMainBgGraphic.Name = "cboMainBgGraphic";
			this.cboMainBgGraphic.Size = new System.Drawing.Size(144, 21);
			this.cboMainBgGraphic.TabIndex = 26;
			this.cboMainBgGraphic.SelectedIndexChanged += new System.EventHandler(this.dataChanged);
			// 
			// label55
			// 
			this.label55.Location = new System.Drawing.Point(8, 96);
			this.label55.Name = "label55";
			this.label55.Size = new System.Drawing.Size(65, 20);
			this.label55.TabIndex = 25;
			this.label55.Text = "Background";
			this.label55.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label55, true);
			// 
			// cboMainFontSize
			// 
			this.cboMainFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboMainFontSize.Location = new System.Drawing.Point(80, 152);
			this.cboMainFontSize.Name = "cboMainFontSize";
			this.cboMainFontSize.Size = new System.Drawing.Size(144, 21);
			this.cboMainFontSize.TabIndex = 24;
			this.cboMainFontSize.SelectedIndexChanged += new System.EventHandler(this.dataChanged);
			// 
			// label39
			// 
			this.label39.Location = new System.Drawing.Point(8, 176);
			this.label39.Name = "label39";
			this.label39.Size = new System.Drawing.Size(65, 20);
			this.label39.TabIndex = 22;
			this.label39.Text = "Font Color";
			this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label39, true);
			// 
			// colorFntMain
			// 
			this.colorFntMain.ColorName = "Black";
			this.colorFntMain.DockPadding.Right = 23;
			this.colorFntMain.IncludeNone = false;
			this.colorFntMain.Location = new System.Drawing.Point(80, 176);
			this.colorFntMain.Name = "colorFntMain";
			this.colorFntMain.Size = new System.Drawing.Size(168, 21);
			this.colorFntMain.TabIndex = 23;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorFntMain, true);
			this.colorFntMain.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorHeaderBackground_ColorChanged);
			// 
			// label36
			// 
			this.label36.Location = new System.Drawing.Point(8, 152);
			this.label36.Name = "label36";
			this.label36.Size = new System.Drawing.Size(65, 20);
			this.label36.TabIndex = 21;
			this.label36.Text = "Size";
			this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label36, true);
			// 
			// fntComboMain
			// 
			this.fntComboMain.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.fntComboMain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fntComboMain.Items.AddRange(new object[] {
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
			this.fntComboMain.Location = new System.Drawing.Point(80, 128);
			this.fntComboMain.MaxDropDownItems = 20;
			this.fntComboMain.Name = "fntComboMain";
			this.fntComboMain.Size = new System.Drawing.Size(144, 21);
			this.fntComboMain.TabIndex = 20;
			this.fntComboMain.SelectedIndexChanged += new System.EventHandler(this.dataChanged);

			// 
			// label31
			// 
			this.label31.Location = new System.Drawing.Point(8, 128);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(65, 20);
			this.label31.TabIndex = 19;
			this.label31.Text = "Font";
			this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label31, true);
			// 
			// numMainPadding
			// 
			this.numMainPadding.Location = new System.Drawing.Point(184, 40);
			this.numMainPadding.Name = "numMainPadding";
			this.numMainPadding.Number = 1;
			this.numMainPadding.NumberAsFloat = 1F;
			this.numMainPadding.Size = new System.Drawing.Size(40, 20);
			this.numMainPadding.TabIndex = 16;
			this.numMainPadding.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numMainPadding, true);
			this.numMainPadding.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label32
			// 
			this.label32.Location = new System.Drawing.Point(128, 40);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(48, 20);
			this.label32.TabIndex = 17;
			this.label32.Text = "Padding";
			this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label32, true);
			// 
			// label21
			// 
			this.label21.Location = new System.Drawing.Point(8, 72);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(65, 20);
			this.label21.TabIndex = 10;
			this.label21.Text = "Color";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label21, true);
			// 
			// colorMain
			// 
			this.colorMain.ColorName = "Black";
			this.colorMain.DockPadding.Right = 23;
			this.colorMain.IncludeNone = false;
			this.colorMain.Location = new System.Drawing.Point(80, 72);
			this.colorMain.Name = "colorMain";
			this.colorMain.Size = new System.Drawing.Size(168, 21);
			this.colorMain.TabIndex = 11;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorMain, true);
			this.colorMain.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorHeaderBackground_ColorChanged);
			// 
			// numMainWidth
			// 
			this.numMainWidth.Location = new System.Drawing.Point(80, 40);
			this.numMainWidth.Name = "numMainWidth";
			this.numMainWidth.Number = 1;
			this.numMainWidth.NumberAsFloat = 1F;
			this.numMainWidth.Size = new System.Drawing.Size(40, 20);
			this.numMainWidth.TabIndex = 0;
			this.numMainWidth.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numMainWidth, true);
			this.numMainWidth.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label25
			// 
			this.label25.Location = new System.Drawing.Point(8, 40);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(65, 20);
			this.label25.TabIndex = 1;
			this.label25.Text = "Width";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label25, true);
			// 
			// groupBox2
			// 
			this.groupBox2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
			this.groupBox2.Caption = "Left Panel";
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.cmdLeftHtmlEdit,
																					this.label20,
																					this.numLeftWidth,
																					this.colorLeft,
																					this.label24,
																					this.label29,
																					this.numLeftPadding,
																					this.label30,
																					this.fntComboLeft,
																					this.label35,
																					this.colorFntLeft,
																					this.label38,
																					this.cboLeftFontSize,
																					this.label54,
																					this.cboLeftBgGraphic,
																					this.cmdLeftBgGraphic,
																					this.chkIncludeNavBar});
			this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox2.Location = new System.Drawing.Point(0, 237);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(262, 258);
			this.groupBox2.TabIndex = 6;
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox2, true);
			// 
			// chkIncludeNavBar
			// 
			this.chkIncludeNavBar.Location = new System.Drawing.Point(80, 64);
			this.chkIncludeNavBar.Name = "chkIncludeNavBar";
			this.chkIncludeNavBar.Size = new System.Drawing.Size(152, 20);
			this.chkIncludeNavBar.TabIndex = 29;
			this.chkIncludeNavBar.Text = "Include Navigation Menu";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeNavBar, true);
			this.chkIncludeNavBar.CheckedChanged += new System.EventHandler(this.chkIncludeBodyFooterLinks_CheckedChanged);
			// 
			// cmdLeftBgGraphic
			// 
			this.cmdLeftBgGraphic.BackColor = System.Drawing.SystemColors.Control;
			this.cmdLeftBgGraphic.Image = ((System.Drawing.Image)(resources.GetObject("cmdLeftBgGraphic.Image")));
			this.cmdLeftBgGraphic.Location = new System.Drawing.Point(227, 144);
			this.cmdLeftBgGraphic.Name = "cmdLeftBgGraphic";
			this.cmdLeftBgGraphic.Size = new System.Drawing.Size(21, 20);
			this.cmdLeftBgGraphic.TabIndex = 23;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdLeftBgGraphic, true);
			this.cmdLeftBgGraphic.Click += new System.EventHandler(this.cmdLeftBgGraphic_Click);
			// 
			// cboLeftBgGraphic
			// 
			this.cboLeftBgGraphic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLeftBgGraphic.Location = new System.Drawing.Point(80, 144);
			this.cboLeftBgGraphic.Name = "cboLeftBgGraphic";
			this.cboLeftBgGraphic.Size = new System.Drawing.Size(144, 21);
			this.cboLeftBgGraphic.TabIndex = 22;
			this.cboLeftBgGraphic.SelectedIndexChanged += new System.EventHandler(this.dataChanged);
			// 
			// label54
			// 
			this.label54.Location = new System.Drawing.Point(8, 144);
			this.label54.Name = "label54";
			this.label54.Size = new System.Drawing.Size(65, 20);
			this.label54.TabIndex = 21;
			this.label54.Text = "Background";
			this.label54.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label54, true);
			// 
			// cboLeftFontSize
			// 
			this.cboLeftFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLeftFontSize.Location = new System.Drawing.Point(80, 200);
			this.cboLeftFontSize.Name = "cboLeftFontSize";
			this.cboLeftFontSize.Size = new System.Drawing.Size(144, 21);
			this.cboLeftFontSize.TabIndex = 20;
			this.cboLeftFontSize.SelectedIndexChanged += new System.EventHandler(this.dataChanged);
			// 
			// label38
			// 
			this.label38.Location = new System.Drawing.Point(8, 224);
			this.label38.Name = "label38";
			this.label38.Size = new System.Drawing.Size(65, 20);
			this.label38.TabIndex = 18;
			this.label38.Text = "Font Color";
			this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label38, true);
			// 
			// colorFntLeft
			// 
			this.colorFntLeft.ColorName = "Black";
			this.colorFntLeft.DockPadding.Right = 23;
			this.colorFntLeft.IncludeNone = false;
			this.colorFntLeft.Location = new System.Drawing.Point(80, 224);
			this.colorFntLeft.Name = "colorFntLeft";
			this.colorFntLeft.Size = new System.Drawing.Size(168, 21);
			this.colorFntLeft.TabIndex = 19;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorFntLeft, true);
			this.colorFntLeft.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorHeaderBackground_ColorChanged);
			// 
			// label35
			// 
			this.label35.Location = new System.Drawing.Point(8, 200);
			this.label35.Name = "label35";
			this.label35.Size = new System.Drawing.Size(65, 24);
			this.label35.TabIndex = 17;
			this.label35.Text = "Size";
			this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label35, true);
			// 
			// fntComboLeft
			// 
			this.fntComboLeft.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.fntComboLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fntComboLeft.Items.AddRange(new object[] {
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
			this.fntComboLeft.Location = new System.Drawing.Point(80, 176);
			this.fntComboLeft.MaxDropDownItems = 20;
			this.fntComboLeft.Name = "fntComboLeft";
			this.fntComboLeft.Size = new System.Drawing.Size(144, 21);
			this.fntComboLeft.TabIndex = 16;
			this.fntComboLeft.SelectedIndexChanged += new System.EventHandler(this.dataChanged);

			// 
			// label30
			// 
			this.label30.Location = new System.Drawing.Point(8, 176);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(65, 20);
			this.label30.TabIndex = 15;
			this.label30.Text = "Font";
			this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label30, true);
			// 
			// numLeftPadding
			// 
			this.numLeftPadding.Location = new System.Drawing.Point(184, 40);
			this.numLeftPadding.Name = "numLeftPadding";
			this.numLeftPadding.Number = 1;
			this.numLeftPadding.NumberAsFloat = 1F;
			this.numLeftPadding.Size = new System.Drawing.Size(40, 20);
			this.numLeftPadding.TabIndex = 12;
			this.numLeftPadding.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numLeftPadding, true);
			this.numLeftPadding.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label29
			// 
			this.label29.Location = new System.Drawing.Point(128, 40);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(48, 20);
			this.label29.TabIndex = 13;
			this.label29.Text = "Padding";
			this.label29.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label29, true);
			// 
			// label24
			// 
			this.label24.Location = new System.Drawing.Point(8, 120);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(65, 20);
			this.label24.TabIndex = 10;
			this.label24.Text = "Color";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label24, true);
			// 
			// colorLeft
			// 
			this.colorLeft.ColorName = "Black";
			this.colorLeft.DockPadding.Right = 23;
			this.colorLeft.IncludeNone = false;
			this.colorLeft.Location = new System.Drawing.Point(80, 120);
			this.colorLeft.Name = "colorLeft";
			this.colorLeft.Size = new System.Drawing.Size(168, 21);
			this.colorLeft.TabIndex = 11;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorLeft, true);
			this.colorLeft.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorHeaderBackground_ColorChanged);
			// 
			// numLeftWidth
			// 
			this.numLeftWidth.Location = new System.Drawing.Point(80, 40);
			this.numLeftWidth.Name = "numLeftWidth";
			this.numLeftWidth.Number = 1;
			this.numLeftWidth.NumberAsFloat = 1F;
			this.numLeftWidth.Size = new System.Drawing.Size(40, 20);
			this.numLeftWidth.TabIndex = 0;
			this.numLeftWidth.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numLeftWidth, true);
			this.numLeftWidth.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label20
			// 
			this.label20.Location = new System.Drawing.Point(8, 40);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(65, 20);
			this.label20.TabIndex = 1;
			this.label20.Text = "Width";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label20, true);
			// 
			// cmdLeftHtmlEdit
			// 
			this.cmdLeftHtmlEdit.BackColor = System.Drawing.SystemColors.Control;
			this.cmdLeftHtmlEdit.Location = new System.Drawing.Point(80, 88);
			this.cmdLeftHtmlEdit.Name = "cmdLeftHtmlEdit";
			this.cmdLeftHtmlEdit.Size = new System.Drawing.Size(144, 20);
			this.cmdLeftHtmlEdit.TabIndex = 28;
			this.cmdLeftHtmlEdit.Text = "Designer...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdLeftHtmlEdit, true);
			this.cmdLeftHtmlEdit.Click += new System.EventHandler(this.cmdLeftHtmlEdit_Click);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(214)), ((System.Byte)(223)), ((System.Byte)(247)));
			this.groupBox1.Caption = "Header Panel";
			this.groupBox1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.pnlCustomHeader,
																					this.chkCustomHtml,
																					this.pnlHeaderGraphic,
																					this.label23,
																					this.colorHeader,
																					this.label22,
																					this.cboHeaderGraphic,
																					this.cmdFindHeaderGraphic});
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox1.Location = new System.Drawing.Point(0, 10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(262, 227);
			this.groupBox1.TabIndex = 5;
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox1, true);
			// 
			// cmdFindHeaderGraphic
			// 
			this.cmdFindHeaderGraphic.BackColor = System.Drawing.SystemColors.Control;
			this.cmdFindHeaderGraphic.Image = ((System.Drawing.Image)(resources.GetObject("cmdFindHeaderGraphic.Image")));
			this.cmdFindHeaderGraphic.Location = new System.Drawing.Point(227, 64);
			this.cmdFindHeaderGraphic.Name = "cmdFindHeaderGraphic";
			this.cmdFindHeaderGraphic.Size = new System.Drawing.Size(21, 20);
			this.cmdFindHeaderGraphic.TabIndex = 5;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdFindHeaderGraphic, true);
			this.cmdFindHeaderGraphic.Click += new System.EventHandler(this.cmdFindHeaderGraphic_Click);
			// 
			// cboHeaderGraphic
			// 
			this.cboHeaderGraphic.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboHeaderGraphic.Location = new System.Drawing.Point(80, 64);
			this.cboHeaderGraphic.Name = "cboHeaderGraphic";
			this.cboHeaderGraphic.Size = new System.Drawing.Size(144, 21);
			this.cboHeaderGraphic.TabIndex = 4;
			this.cboHeaderGraphic.SelectedIndexChanged += new System.EventHandler(this.dataChanged);
			// 
			// label22
			// 
			this.label22.Location = new System.Drawing.Point(8, 64);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(65, 20);
			this.label22.TabIndex = 0;
			this.label22.Text = "Background";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label22, true);
			// 
			// colorHeader
			// 
			this.colorHeader.ColorName = "Black";
			this.colorHeader.DockPadding.Right = 23;
			this.colorHeader.IncludeNone = false;
			this.colorHeader.Location = new System.Drawing.Point(80, 40);
			this.colorHeader.Name = "colorHeader";
			this.colorHeader.Size = new System.Drawing.Size(168, 21);
			this.colorHeader.TabIndex = 9;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorHeader, true);
			this.colorHeader.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorHeaderBackground_ColorChanged);
			// 
			// label23
			// 
			this.label23.Location = new System.Drawing.Point(8, 40);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(65, 20);
			this.label23.TabIndex = 7;
			this.label23.Text = "Color";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label23, true);
			// 
			// pnlHeaderGraphic
			// 
			this.pnlHeaderGraphic.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.rdoImageRight,
																						   this.label93,
																						   this.label53,
																						   this.txtHeadImageAltText,
																						   this.rdoImageCenter,
																						   this.rdoImageLeft});
			this.pnlHeaderGraphic.Location = new System.Drawing.Point(8, 88);
			this.pnlHeaderGraphic.Name = "pnlHeaderGraphic";
			this.pnlHeaderGraphic.Size = new System.Drawing.Size(240, 48);
			this.pnlHeaderGraphic.TabIndex = 13;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlHeaderGraphic, true);
			// 
			// rdoImageRight
			// 
			this.rdoImageRight.Location = new System.Drawing.Point(176, 0);
			this.rdoImageRight.Name = "rdoImageRight";
			this.rdoImageRight.Size = new System.Drawing.Size(56, 20);
			this.rdoImageRight.TabIndex = 11;
			this.rdoImageRight.Text = "Right";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoImageRight, true);
			this.rdoImageRight.CheckedChanged += new System.EventHandler(this.dataChanged);
			// 
			// label93
			// 
			this.label93.Location = new System.Drawing.Point(0, 0);
			this.label93.Name = "label93";
			this.label93.Size = new System.Drawing.Size(65, 20);
			this.label93.TabIndex = 15;
			this.label93.Text = "Align";
			this.label93.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label93, true);
			// 
			// label53
			// 
			this.label53.Location = new System.Drawing.Point(0, 24);
			this.label53.Name = "label53";
			this.label53.Size = new System.Drawing.Size(65, 20);
			this.label53.TabIndex = 14;
			this.label53.Text = "Alt Text";
			this.label53.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label53, true);
			// 
			// txtHeadImageAltText
			// 
			this.txtHeadImageAltText.Location = new System.Drawing.Point(72, 24);
			this.txtHeadImageAltText.MaxLength = 250;
			this.txtHeadImageAltText.Name = "txtHeadImageAltText";
			this.txtHeadImageAltText.Size = new System.Drawing.Size(144, 20);
			this.txtHeadImageAltText.TabIndex = 13;
			this.txtHeadImageAltText.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtHeadImageAltText, true);
			this.txtHeadImageAltText.Leave += new System.EventHandler(this.dataChanged);
			// 
			// rdoImageCenter
			// 
			this.rdoImageCenter.Location = new System.Drawing.Point(120, 0);
			this.rdoImageCenter.Name = "rdoImageCenter";
			this.rdoImageCenter.Size = new System.Drawing.Size(56, 20);
			this.rdoImageCenter.TabIndex = 12;
			this.rdoImageCenter.Text = "Center";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoImageCenter, true);
			this.rdoImageCenter.CheckedChanged += new System.EventHandler(this.dataChanged);
			// 
			// rdoImageLeft
			// 
			this.rdoImageLeft.Location = new System.Drawing.Point(72, 0);
			this.rdoImageLeft.Name = "rdoImageLeft";
			this.rdoImageLeft.Size = new System.Drawing.Size(48, 20);
			this.rdoImageLeft.TabIndex = 10;
			this.rdoImageLeft.Text = "Left";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoImageLeft, true);
			this.rdoImageLeft.CheckedChanged += new System.EventHandler(this.dataChanged);
			// 
			// chkCustomHtml
			// 
			this.chkCustomHtml.Location = new System.Drawing.Point(16, 144);
			this.chkCustomHtml.Name = "chkCustomHtml";
			this.chkCustomHtml.Size = new System.Drawing.Size(120, 24);
			this.chkCustomHtml.TabIndex = 14;
			this.chkCustomHtml.Text = "Use custom html";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkCustomHtml, true);
			this.chkCustomHtml.CheckedChanged += new System.EventHandler(this.chkCustomHtml_CheckedChanged);
			// 
			// pnlCustomHeader
			// 
			this.pnlCustomHeader.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.numHeaderHeight,
																						  this.cboFontSizeHeader,
																						  this.label48,
																						  this.colorHeaderFont,
																						  this.label49,
																						  this.fntHeader,
																						  this.label50,
																						  this.numHeaderPadding,
																						  this.label51,
																						  this.cmdCustomHeaderEdit,
																						  this.label52});
			this.pnlCustomHeader.Location = new System.Drawing.Point(8, 168);
			this.pnlCustomHeader.Name = "pnlCustomHeader";
			this.pnlCustomHeader.Size = new System.Drawing.Size(244, 48);
			this.pnlCustomHeader.TabIndex = 31;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlCustomHeader, true);
			// 
			// numHeaderHeight
			// 
			this.numHeaderHeight.Location = new System.Drawing.Point(72, 0);
			this.numHeaderHeight.Name = "numHeaderHeight";
			this.numHeaderHeight.Number = 1;
			this.numHeaderHeight.NumberAsFloat = 1F;
			this.numHeaderHeight.Size = new System.Drawing.Size(40, 20);
			this.numHeaderHeight.TabIndex = 21;
			this.numHeaderHeight.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numHeaderHeight, true);
			this.numHeaderHeight.Leave += new System.EventHandler(this.dataChanged);
			// 
			// cboFontSizeHeader
			// 
			this.cboFontSizeHeader.Location = new System.Drawing.Point(72, 80);
			this.cboFontSizeHeader.Name = "cboFontSizeHeader";
			this.cboFontSizeHeader.Size = new System.Drawing.Size(144, 21);
			this.cboFontSizeHeader.TabIndex = 30;
			this.cboFontSizeHeader.Visible = false;
			this.cboFontSizeHeader.SelectedIndexChanged += new System.EventHandler(this.dataChanged);
			// 
			// label48
			// 
			this.label48.Location = new System.Drawing.Point(0, 104);
			this.label48.Name = "label48";
			this.label48.Size = new System.Drawing.Size(65, 20);
			this.label48.TabIndex = 28;
			this.label48.Text = "Font Color";
			this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label48.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label48, true);
			// 
			// colorHeaderFont
			// 
			this.colorHeaderFont.ColorName = "Black";
			this.colorHeaderFont.DockPadding.Right = 23;
			this.colorHeaderFont.IncludeNone = false;
			this.colorHeaderFont.Location = new System.Drawing.Point(72, 104);
			this.colorHeaderFont.Name = "colorHeaderFont";
			this.colorHeaderFont.Size = new System.Drawing.Size(168, 21);
			this.colorHeaderFont.TabIndex = 29;
			this.colorHeaderFont.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colorHeaderFont, true);
			this.colorHeaderFont.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colorHeaderBackground_ColorChanged);
			// 
			// label49
			// 
			this.label49.Location = new System.Drawing.Point(0, 80);
			this.label49.Name = "label49";
			this.label49.Size = new System.Drawing.Size(65, 20);
			this.label49.TabIndex = 27;
			this.label49.Text = "Size";
			this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label49.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label49, true);
			// 
			// fntHeader
			// 
			this.fntHeader.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.fntHeader.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fntHeader.ItemHeight = 15;
			this.fntHeader.Items.AddRange(new object[] {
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
			this.fntHeader.Location = new System.Drawing.Point(72, 56);
			this.fntHeader.MaxDropDownItems = 20;
			this.fntHeader.Name = "fntHeader";
			this.fntHeader.Size = new System.Drawing.Size(144, 21);
			this.fntHeader.TabIndex = 26;
			this.fntHeader.Visible = false;
			this.fntHeader.SelectedIndexChanged += new System.EventHandler(this.dataChanged);

			// 
			// label50
			// 
			this.label50.Location = new System.Drawing.Point(0, 56);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(65, 20);
			this.label50.TabIndex = 25;
			this.label50.Text = "Font";
			this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.label50.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label50, true);
			// 
			// numHeaderPadding
			// 
			this.numHeaderPadding.Location = new System.Drawing.Point(176, 0);
			this.numHeaderPadding.Name = "numHeaderPadding";
			this.numHeaderPadding.Number = 1;
			this.numHeaderPadding.NumberAsFloat = 1F;
			this.numHeaderPadding.Size = new System.Drawing.Size(40, 20);
			this.numHeaderPadding.TabIndex = 23;
			this.numHeaderPadding.Text = "1";
			this.visualStyleProvider1.SetVisualStyleSupport(this.numHeaderPadding, true);
			this.numHeaderPadding.Leave += new System.EventHandler(this.dataChanged);
			// 
			// label51
			// 
			this.label51.Location = new System.Drawing.Point(112, 0);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(56, 24);
			this.label51.TabIndex = 24;
			this.label51.Text = "Padding";
			this.label51.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label51, true);
			// 
			// cmdCustomHeaderEdit
			// 
			this.cmdCustomHeaderEdit.BackColor = System.Drawing.SystemColors.Control;
			this.cmdCustomHeaderEdit.Location = new System.Drawing.Point(72, 24);
			this.cmdCustomHeaderEdit.Name = "cmdCustomHeaderEdit";
			this.cmdCustomHeaderEdit.Size = new System.Drawing.Size(144, 20);
			this.cmdCustomHeaderEdit.TabIndex = 15;
			this.cmdCustomHeaderEdit.Text = "Designer...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCustomHeaderEdit, true);
			this.cmdCustomHeaderEdit.Click += new System.EventHandler(this.cmdCustomHeaderEdit_Click);
			// 
			// label52
			// 
			this.label52.Location = new System.Drawing.Point(0, 0);
			this.label52.Name = "label52";
			this.label52.Size = new System.Drawing.Size(65, 20);
			this.label52.TabIndex = 22;
			this.label52.Text = "Height";
			this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label52, true);
			// 
			// xpnlPage
			// 
			this.xpnlPage.Location = new System.Drawing.Point(0, 0);
			this.xpnlPage.Name = "xpnlPage";
			this.xpnlPage.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.xpnlPage, true);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Images|*.gif;*.jpg;*.jpeg|All files|*.*";
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Location = new System.Drawing.Point(336, 16);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(120, 20);
			this.label7.TabIndex = 105;
			this.label7.Text = "e.g. www.domain.com";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Location = new System.Drawing.Point(336, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(120, 20);
			this.label8.TabIndex = 120;
			this.label8.Text = "e.g. ftp.domain.com";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label8, true);
			// 
			// uc_Website
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabControl1,
																		  this.pnlWebsiteTop});
			this.Name = "uc_Website";
			this.Size = new System.Drawing.Size(800, 488);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.Load += new System.EventHandler(this.this_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabWebsiteInformation.ResumeLayout(false);
			this.pnlSiteDetailsRight.ResumeLayout(false);
			this.pnlSiteDetailsLeft.ResumeLayout(false);
			this.tabWebsitePublishingDetails.ResumeLayout(false);
			this.grpRightTop.ResumeLayout(false);
			this.groupBox10.ResumeLayout(false);
			this.grpSiteStatus.ResumeLayout(false);
			this.tabWebsitePages.ResumeLayout(false);
			this.pnlWebPageList.ResumeLayout(false);
			this.tabOtherDetails.ResumeLayout(false);
			this.tabHtmlTemplate.ResumeLayout(false);
			this.pnlTemplateSettings.ResumeLayout(false);
			this.groupBox5.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.pnlHeaderGraphic.ResumeLayout(false);
			this.pnlCustomHeader.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
