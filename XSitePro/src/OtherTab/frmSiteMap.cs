/*
 * Shows a modal dialog that edits a website's site map settings: which link locations carry a site
 * map link, the link text, page title, file name, an alphabetical option and the site map HTML.
 * ShowDialog builds the form and loads the site through setWebSite. It then shows the form modally
 * over the given container. setWebSite copies site values into the controls while the change
 * handler is held off, and the handler keeps the dependent controls enabled or disabled. Values go
 * back to the site object only through saveChanges, which only the OK click calls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Prinevik.XSPData;
using Prinevik.XSPHtmlEdit;
using Prinevik.XSPUtil;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSitePro.OtherTab
{
	// Site Map
	public class frmSiteMap : Form
	{
		/// <summary>
		/// The loading message is hidden before the modal call, because ShowDialog blocks until the
		/// form closes. uc_Website1 is both the editor's context and the dialog owner.
		/// </summary>
		internal static void ShowDialog(PrinevikDBWebSite ws, uc_Website uc_Website1)
		{
			frmLoading.ShowMessage("Loading...", "Loading Sitemap...", true);
			frmSiteMap frm = new frmSiteMap();
			frm.setWebSite(ws, uc_Website1);
			frmLoading.HideMessage();
			frm.ShowDialog(uc_Website1);
			// A modal form is not disposed when it closes, so it is disposed here.
			frm.Dispose();
		}

		private HelpButton helpButton1;
		private Button cmdOk;
		private System.ComponentModel.Container components = null;

		private uc_pinEditWithTabs uc_pinEditSiteMap;

		/// <summary>
		/// Stays null until setWebSite runs. setData, the change handler and saveChanges all return
		/// early while it is null.
		/// </summary>
		private Prinevik.XSPData.Entity.PrinevikDBWebSite ws = null;
		private GroupBox groupBox7;
		private TextBox txtSiteMapLinkText;
		private Label label94;
		private CheckBox chkIncludeSiteMapOnHomePageOnly;
		private bool doEvents = true;
		private CheckBox chkIncludeSiteMapPage;
		private CheckBox chkIncludeSiteMapBody;
		private CheckBox chkIncludeSiteMapLeft;
		private TextBox txtPageTitle;
		private Label label1;
		private TextBox txtSiteMapFilename;
		private Label label2;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private CheckBox chkIncludeSiteMapAlpha;


		public frmSiteMap()
		{
			InitializeComponent();

			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.InTabOrder);
		}

		public bool setWebSite(PrinevikDBWebSite site, PrinevikPinEditContainer uc_Website1)
		{
			// CheckedChanged fires for every checkbox that setData assigns, so handlers stay off
			// until all values are loaded.
			doEvents = false;
			ws = site;
			// The editor gets its container context before setData fills it with HTML.
			uc_pinEditSiteMap.resetContextData(uc_Website1);
			setData();
			doEvents = true;

			// Handlers were off during loading, so the enabled state is worked out once here from
			// the loaded values.
			chkInclude_CheckedChanged(null, null);
			PrinevikGarbageCollect.FlushMemory();

			return true;
		}

		private void setData()
		{
			if (ws == null)
				return;
			chkIncludeSiteMapLeft.Checked = ws.IncludeSiteMap(EnumPageLinkLocation.LEFT_MENU);
			chkIncludeSiteMapOnHomePageOnly.Checked = ws.IncludeSiteMap(EnumPageLinkLocation.HOME_PAGE_ONLY);
            chkIncludeSiteMapBody.Checked = ws.IncludeSiteMap(EnumPageLinkLocation.BODY_FOOTER);
			chkIncludeSiteMapPage.Checked = ws.IncludeSiteMap(EnumPageLinkLocation.PAGE_FOOTER);
			chkIncludeSiteMapAlpha.Checked = ws.IncludeSitemapAlpha;
			
			txtSiteMapLinkText.Text = ws.SiteMapLinkText;
			txtSiteMapFilename.Text = ws.SiteMapPageFileName;
			txtPageTitle.Text = ws.SiteMapTitle;

			// The designer leaves IncludeSiteMapOptions false. It is switched on here, and the
			// edit path is set before the HTML is assigned.
			uc_pinEditSiteMap.IncludeSiteMapOptions = true;
			// No separator is added here. With a PreviewFolder of "C:\p\" the file is
			// "C:\p\_SiteMapedit.html", so PreviewFolder needs its trailing separator.
			uc_pinEditSiteMap.EditFilePath = PrinevikData.the.PreviewFolder + @"_SiteMapedit.html";

			uc_pinEditSiteMap.HtmlText = ws.SiteMapHtml;
		}

		private void chkInclude_CheckedChanged(object sender, EventArgs e)
		{
			if (!doEvents || this.ws == null)
				return;

			// The home-page-only box, the alphabetical box and the editor are enabled only while
			// at least one link location is ticked. The home-page-only box triggers this handler
			// but does not count towards the condition.
			chkIncludeSiteMapOnHomePageOnly.Enabled =
            chkIncludeSiteMapAlpha.Enabled = 
			uc_pinEditSiteMap.Enabled = chkIncludeSiteMapLeft.Checked || chkIncludeSiteMapBody.Checked || chkIncludeSiteMapPage.Checked;
		}

		private void saveChanges()
		{
			if (this.ws == null)
				return;
			// The location flags are written first, because the HTML check below reads
			// PageLinkLocation_SiteMap from them.
			ws.IncludeSiteMap(EnumPageLinkLocation.LEFT_MENU, chkIncludeSiteMapLeft.Checked);
			ws.IncludeSiteMap(EnumPageLinkLocation.HOME_PAGE_ONLY, chkIncludeSiteMapOnHomePageOnly.Checked);
			ws.IncludeSiteMap(EnumPageLinkLocation.BODY_FOOTER, chkIncludeSiteMapBody.Checked);
			ws.IncludeSiteMap(EnumPageLinkLocation.PAGE_FOOTER, chkIncludeSiteMapPage.Checked);
			ws.IncludeSitemapAlpha = chkIncludeSiteMapAlpha.Checked;

			ws.SiteMapLinkText = txtSiteMapLinkText.Text;
			ws.SiteMapTitle = txtPageTitle.Text;

			// An empty file name is saved as "SiteMap.html", so the site never holds an empty one.
			if (txtSiteMapFilename.Text.Length > 0)
				ws.SiteMapPageFileName = txtSiteMapFilename.Text;
			else
				ws.SiteMapPageFileName = @"SiteMap.html";

			// The editor HTML is stored only when some location is set. Otherwise the site keeps
			// its earlier HTML.
			if (ws.PageLinkLocation_SiteMap != EnumPageLinkLocation.NOWHERE)
				ws.SiteMapHtml = uc_pinEditSiteMap.HtmlText;
		}


		/// <summary>
		/// InitializeComponent never assigns components, so it stays null and only the base
		/// disposal does work.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The editor is docked to fill the form, and DockPadding limits it to the middle band. The
		/// client height of 477 minus the top padding of 101 and the bottom padding of 35 gives its
		/// height of 341, which leaves room for the fields above and the buttons below.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmSiteMap));
            this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
            this.cmdOk = new System.Windows.Forms.Button();
            this.uc_pinEditSiteMap = new Prinevik.XSPHtmlEdit.uc_pinEditWithTabs();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.chkIncludeSiteMapOnHomePageOnly = new System.Windows.Forms.CheckBox();
            this.chkIncludeSiteMapPage = new System.Windows.Forms.CheckBox();
            this.chkIncludeSiteMapBody = new System.Windows.Forms.CheckBox();
            this.chkIncludeSiteMapLeft = new System.Windows.Forms.CheckBox();
            this.txtSiteMapLinkText = new System.Windows.Forms.TextBox();
            this.label94 = new System.Windows.Forms.Label();
            this.txtPageTitle = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtSiteMapFilename = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.chkIncludeSiteMapAlpha = new System.Windows.Forms.CheckBox();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpButton1
            // 
            this.helpButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpButton1.Location = new System.Drawing.Point(8, 448);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.Size = new System.Drawing.Size(72, 23);
            this.helpButton1.TabIndex = 11;
            this.helpButton1.Text = "Help";
            this.helpButton1.TopicIDX = "SiteMaps";
            this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOk.Location = new System.Drawing.Point(600, 448);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(72, 23);
            this.cmdOk.TabIndex = 9;
            this.cmdOk.Text = "OK";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // uc_pinEditSiteMap
            // 
            this.uc_pinEditSiteMap.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_pinEditSiteMap.HtmlText = "";
            this.uc_pinEditSiteMap.IncludeSiteMapOptions = false;
            this.uc_pinEditSiteMap.Location = new System.Drawing.Point(0, 101);
            this.uc_pinEditSiteMap.Name = "uc_pinEditSiteMap";
            this.uc_pinEditSiteMap.Size = new System.Drawing.Size(680, 341);
            this.uc_pinEditSiteMap.TabIndex = 12;
            this.visualStyleProvider1.SetVisualStyleSupport(this.uc_pinEditSiteMap, true);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.chkIncludeSiteMapOnHomePageOnly);
            this.groupBox7.Controls.Add(this.chkIncludeSiteMapPage);
            this.groupBox7.Controls.Add(this.chkIncludeSiteMapBody);
            this.groupBox7.Controls.Add(this.chkIncludeSiteMapLeft);
            this.groupBox7.Location = new System.Drawing.Point(288, 8);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(312, 88);
            this.groupBox7.TabIndex = 13;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Include Site Map";
            this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox7, true);
            // 
            // chkIncludeSiteMapOnHomePageOnly
            // 
            this.chkIncludeSiteMapOnHomePageOnly.Location = new System.Drawing.Point(8, 64);
            this.chkIncludeSiteMapOnHomePageOnly.Name = "chkIncludeSiteMapOnHomePageOnly";
            this.chkIncludeSiteMapOnHomePageOnly.Size = new System.Drawing.Size(264, 21);
            this.chkIncludeSiteMapOnHomePageOnly.TabIndex = 10;
            this.chkIncludeSiteMapOnHomePageOnly.Text = "Only Include Site Map Links on the Home Page";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeSiteMapOnHomePageOnly, true);
            this.chkIncludeSiteMapOnHomePageOnly.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // chkIncludeSiteMapPage
            // 
            this.chkIncludeSiteMapPage.Location = new System.Drawing.Point(160, 40);
            this.chkIncludeSiteMapPage.Name = "chkIncludeSiteMapPage";
            this.chkIncludeSiteMapPage.Size = new System.Drawing.Size(117, 21);
            this.chkIncludeSiteMapPage.TabIndex = 5;
            this.chkIncludeSiteMapPage.Text = "On the page footer";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeSiteMapPage, true);
            this.chkIncludeSiteMapPage.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // chkIncludeSiteMapBody
            // 
            this.chkIncludeSiteMapBody.Location = new System.Drawing.Point(160, 16);
            this.chkIncludeSiteMapBody.Name = "chkIncludeSiteMapBody";
            this.chkIncludeSiteMapBody.Size = new System.Drawing.Size(150, 21);
            this.chkIncludeSiteMapBody.TabIndex = 4;
            this.chkIncludeSiteMapBody.Text = "On the main panel footer";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeSiteMapBody, true);
            this.chkIncludeSiteMapBody.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // chkIncludeSiteMapLeft
            // 
            this.chkIncludeSiteMapLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIncludeSiteMapLeft.Location = new System.Drawing.Point(8, 16);
            this.chkIncludeSiteMapLeft.Name = "chkIncludeSiteMapLeft";
            this.chkIncludeSiteMapLeft.Size = new System.Drawing.Size(143, 21);
            this.chkIncludeSiteMapLeft.TabIndex = 2;
            this.chkIncludeSiteMapLeft.Text = "On the navigation menu";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeSiteMapLeft, true);
            this.chkIncludeSiteMapLeft.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // txtSiteMapLinkText
            // 
            this.txtSiteMapLinkText.Location = new System.Drawing.Point(80, 32);
            this.txtSiteMapLinkText.MaxLength = 100;
            this.txtSiteMapLinkText.Name = "txtSiteMapLinkText";
            this.txtSiteMapLinkText.Size = new System.Drawing.Size(200, 20);
            this.txtSiteMapLinkText.TabIndex = 9;
            this.txtSiteMapLinkText.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtSiteMapLinkText, true);
            // 
            // label94
            // 
            this.label94.Location = new System.Drawing.Point(8, 8);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(64, 21);
            this.label94.TabIndex = 8;
            this.label94.Text = "Page Title:";
            this.label94.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label94, true);
            // 
            // txtPageTitle
            // 
            this.txtPageTitle.Location = new System.Drawing.Point(80, 8);
            this.txtPageTitle.MaxLength = 100;
            this.txtPageTitle.Name = "txtPageTitle";
            this.txtPageTitle.Size = new System.Drawing.Size(200, 20);
            this.txtPageTitle.TabIndex = 12;
            this.txtPageTitle.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtPageTitle, true);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64, 21);
            this.label1.TabIndex = 11;
            this.label1.Text = "Menu Text:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
            // 
            // txtSiteMapFilename
            // 
            this.txtSiteMapFilename.Location = new System.Drawing.Point(80, 56);
            this.txtSiteMapFilename.MaxLength = 100;
            this.txtSiteMapFilename.Name = "txtSiteMapFilename";
            this.txtSiteMapFilename.Size = new System.Drawing.Size(200, 20);
            this.txtSiteMapFilename.TabIndex = 14;
            this.txtSiteMapFilename.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtSiteMapFilename, true);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64, 21);
            this.label2.TabIndex = 13;
            this.label2.Text = "File Name:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
            // 
            // chkIncludeSiteMapAlpha
            // 
            this.chkIncludeSiteMapAlpha.Location = new System.Drawing.Point(80, 80);
            this.chkIncludeSiteMapAlpha.Name = "chkIncludeSiteMapAlpha";
            this.chkIncludeSiteMapAlpha.Size = new System.Drawing.Size(176, 21);
            this.chkIncludeSiteMapAlpha.TabIndex = 15;
            this.chkIncludeSiteMapAlpha.Text = "Include Alphabetical Site Map";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeSiteMapAlpha, true);
            // 
            // frmSiteMap
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(680, 477);
            this.CancelButton = this.cmdOk;
            this.Controls.Add(this.chkIncludeSiteMapAlpha);
            this.Controls.Add(this.uc_pinEditSiteMap);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.helpButton1);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.label94);
            this.Controls.Add(this.txtSiteMapLinkText);
            this.Controls.Add(this.txtSiteMapFilename);
            this.Controls.Add(this.txtPageTitle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.DockPadding.Bottom = 35;
            this.DockPadding.Top = 101;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSiteMap";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Site Map";
            this.groupBox7.ResumeLayout(false);
            this.ResumeLayout(false);

		}



		/// <summary>
		/// cmdOk is also the CancelButton, so Escape closes the dialog without this handler and
		/// without saving.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// The designer gives this button DialogResult.Cancel, and the caller ignores the
			// result. The save therefore happens here instead of depending on the result.
			saveChanges();
			Close();
		}


	}
}
