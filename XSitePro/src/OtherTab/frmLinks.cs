/*
 * Modal dialog that edits a website object's links-page settings and its list of external links.
 * ShowDialog builds the form, and setWebSite copies the site's values into the controls. The
 * checkbox and text settings go back to the site only through saveChanges, when OK is clicked.
 * Link add, delete, edit, move and sort act on the site's link objects at once. After each of
 * those actions, updateExternalLinkList rebuilds the list view from ws.ExternalLinks, so row
 * indices match list positions. Moving a link up or down swaps its SortOrder value with its
 * neighbour's.
 */
#region using
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;
#endregion
namespace Prinevik.XSitePro.OtherTab
{
	public class frmLinks : Form
	{
		private HelpButton helpButton1;
		private Button cmdOk;
		private GroupBox groupBox7;
		private TextBox txtLinksLinkText;
		private Label label94;
		private CheckBox chkIncludeLinksSitemap;
		private CheckBox chkIncludeLinksPage;
		private CheckBox chkIncludeLinksBody;
		private CheckBox chkIncludeLinksLeft;
		private TextBox txtPageTitle;
		private Label label1;
		private TextBox txtLinksFilename;
		private Label label2;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private GroupBox groupExternalSitesControl;
		private ListView lstExternalSites;
		private Panel panel31;
		private CheckBox chkShowFullUrlAsWell;
		private Button cmdUpExternalSite;
		private Button cmdAddExternalSite;
		private Button cmdDownExternalSite;
		private Button cmdDelExternalSite;
		private Button cmdEditExternalSite;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private Button cmdAutosort;

        /// <summary>
        /// Static entry point: each call creates a fresh form, shows it modally with uc_Website1 as
        /// owner, and disposes it once the dialog returns.
        /// </summary>
        internal static void ShowDialog(PrinevikDBWebSite ws, uc_Website uc_Website1)
        {
            // The loading message covers building the form and loading the data. It is hidden
            // before the modal dialog opens.
            XSPData.frmLoading.ShowMessage("Loading...", "Loading Links Page...", true);
            frmLinks frm = new frmLinks();
            frm.setWebSite(ws);
            XSPData.frmLoading.HideMessage();
            frm.ShowDialog(uc_Website1);
            frm.Dispose();
        }

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// The site being edited. Most methods return without doing anything while it is null.
		/// </summary>
		private PrinevikDBWebSite ws = null;
		/// <summary>
		/// chkInclude_CheckedChanged reads this flag; setWebSite clears it while the controls are
		/// being filled.
		/// </summary>
		private bool doEvents = true;
		public frmLinks()
		{
			InitializeComponent();
		}
		
		/// <summary>
		/// Always returns true. Without this call ws stays null, so the controls keep their
		/// designer defaults and most buttons do nothing.
		/// </summary>
		public bool setWebSite(PrinevikDBWebSite site)
		{
			// doEvents stays off while the controls are filled from the site, so CheckedChanged
			// does not react to values being loaded. The handler is then run once by hand.
			doEvents = false;
			ws = site;
			setData();
			doEvents = true;
			chkInclude_CheckedChanged(null, null);
			XSPData.PrinevikGarbageCollect.FlushMemory();
			return true;
		}
		
		/// <summary>
		/// Copies the site's flags and text into the controls, then builds the link list with no
		/// row selected.
		/// </summary>
		private void setData()
		{
			if (ws == null) return;
			chkIncludeLinksLeft.Checked = ws.IncludeLinksPages(EnumPageLinkLocation.LEFT_MENU);
			chkIncludeLinksSitemap.Checked = ws.IncludeLinksPages(EnumPageLinkLocation.SITE_MAP);
			chkIncludeLinksBody.Checked = ws.IncludeLinksPages(EnumPageLinkLocation.BODY_FOOTER);
			chkIncludeLinksPage.Checked = ws.IncludeLinksPages(EnumPageLinkLocation.PAGE_FOOTER);
			chkShowFullUrlAsWell.Checked = ws.IncludeFullUrlOnLinksPages;
			txtLinksLinkText.Text = ws.LinksPageLinkText;
			txtLinksFilename.Text = ws.LinksPageFileName;
			txtPageTitle.Text = ws.LinksPageTitle;
			updateExternalLinkList(null);
		}
	
		private void chkInclude_CheckedChanged(object sender, System.EventArgs e)
		{
			if (!doEvents || ws==null) {return;}
		}	
	
		/// <summary>
		/// Writes the include flags, full-URL flag, link text, title and file name back to ws. The
		/// link list is not handled here because its edits were already applied to ws.
		/// </summary>
		private void saveChanges()
		{
			if (ws == null) return;
#region save user changes
			
			ws.IncludeLinksPages(EnumPageLinkLocation.LEFT_MENU, chkIncludeLinksLeft.Checked);
			ws.IncludeLinksPages(EnumPageLinkLocation.SITE_MAP, chkIncludeLinksSitemap.Checked);
			ws.IncludeLinksPages(EnumPageLinkLocation.BODY_FOOTER, chkIncludeLinksBody.Checked);
			ws.IncludeLinksPages(EnumPageLinkLocation.PAGE_FOOTER, chkIncludeLinksPage.Checked);
			ws.IncludeFullUrlOnLinksPages = chkShowFullUrlAsWell.Checked;
			ws.LinksPageLinkText = txtLinksLinkText.Text;
			ws.LinksPageTitle = txtPageTitle.Text;
			// An empty file name falls back to "Links.html", so the page always has a file name.
			if (txtLinksFilename.Text.Length>0)
				ws.LinksPageFileName = txtLinksFilename.Text;
			else
				ws.LinksPageFileName = "Links.html";

#endregion
		}

		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null) components.Dispose();
			base.Dispose( disposing );
		}
		/// <summary>
		/// Designer layout. The form's DockPadding (80 top, 35 bottom) leaves room above and below
		/// the filled link group for the text boxes and the Help and OK buttons.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (frmLinks));
            this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
            this.cmdOk = new System.Windows.Forms.Button();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.chkIncludeLinksSitemap = new System.Windows.Forms.CheckBox();
            this.chkIncludeLinksPage = new System.Windows.Forms.CheckBox();
            this.chkIncludeLinksBody = new System.Windows.Forms.CheckBox();
            this.chkIncludeLinksLeft = new System.Windows.Forms.CheckBox();
            this.txtLinksLinkText = new System.Windows.Forms.TextBox();
            this.label94 = new System.Windows.Forms.Label();
            this.txtPageTitle = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLinksFilename = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.groupExternalSitesControl = new System.Windows.Forms.GroupBox();
            this.lstExternalSites = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.panel31 = new System.Windows.Forms.Panel();
            this.chkShowFullUrlAsWell = new System.Windows.Forms.CheckBox();
            this.cmdUpExternalSite = new System.Windows.Forms.Button();
            this.cmdAddExternalSite = new System.Windows.Forms.Button();
            this.cmdDownExternalSite = new System.Windows.Forms.Button();
            this.cmdDelExternalSite = new System.Windows.Forms.Button();
            this.cmdEditExternalSite = new System.Windows.Forms.Button();
            this.cmdAutosort = new System.Windows.Forms.Button();
            this.groupBox7.SuspendLayout();
            this.groupExternalSitesControl.SuspendLayout();
            this.panel31.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpButton1
            // 
            this.helpButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpButton1.Location = new System.Drawing.Point(8, 448);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.Size = new System.Drawing.Size(72, 24);
            this.helpButton1.TabIndex = 11;
            this.helpButton1.Text = "Help";
            this.helpButton1.TopicIDX = "LinkPages";
            this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOk.Location = new System.Drawing.Point(640, 448);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(72, 24);
            this.cmdOk.TabIndex = 9;
            this.cmdOk.Text = "OK";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.chkIncludeLinksSitemap);
            this.groupBox7.Controls.Add(this.chkIncludeLinksPage);
            this.groupBox7.Controls.Add(this.chkIncludeLinksBody);
            this.groupBox7.Controls.Add(this.chkIncludeLinksLeft);
            this.groupBox7.Location = new System.Drawing.Point(288, 8);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(312, 64);
            this.groupBox7.TabIndex = 13;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Include Links Pages";
            this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox7, true);
            // 
            // chkIncludeLinksSitemap
            // 
            this.chkIncludeLinksSitemap.Location = new System.Drawing.Point(8, 40);
            this.chkIncludeLinksSitemap.Name = "chkIncludeLinksSitemap";
            this.chkIncludeLinksSitemap.Size = new System.Drawing.Size(100, 21);
            this.chkIncludeLinksSitemap.TabIndex = 10;
            this.chkIncludeLinksSitemap.Text = "On the sitemap";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeLinksSitemap, true);
            this.chkIncludeLinksSitemap.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // chkIncludeLinksPage
            // 
            this.chkIncludeLinksPage.Location = new System.Drawing.Point(160, 40);
            this.chkIncludeLinksPage.Name = "chkIncludeLinksPage";
            this.chkIncludeLinksPage.Size = new System.Drawing.Size(117, 21);
            this.chkIncludeLinksPage.TabIndex = 5;
            this.chkIncludeLinksPage.Text = "On the page footer";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeLinksPage, true);
            this.chkIncludeLinksPage.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // chkIncludeLinksBody
            // 
            this.chkIncludeLinksBody.Location = new System.Drawing.Point(160, 16);
            this.chkIncludeLinksBody.Name = "chkIncludeLinksBody";
            this.chkIncludeLinksBody.Size = new System.Drawing.Size(150, 21);
            this.chkIncludeLinksBody.TabIndex = 4;
            this.chkIncludeLinksBody.Text = "On the main panel footer";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeLinksBody, true);
            this.chkIncludeLinksBody.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // chkIncludeLinksLeft
            // 
            this.chkIncludeLinksLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkIncludeLinksLeft.Location = new System.Drawing.Point(8, 16);
            this.chkIncludeLinksLeft.Name = "chkIncludeLinksLeft";
            this.chkIncludeLinksLeft.Size = new System.Drawing.Size(143, 21);
            this.chkIncludeLinksLeft.TabIndex = 2;
            this.chkIncludeLinksLeft.Text = "On the navigation menu";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeLinksLeft, true);
            this.chkIncludeLinksLeft.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // txtLinksLinkText
            // 
            this.txtLinksLinkText.Location = new System.Drawing.Point(80, 32);
            this.txtLinksLinkText.MaxLength = 100;
            this.txtLinksLinkText.Name = "txtLinksLinkText";
            this.txtLinksLinkText.Size = new System.Drawing.Size(200, 20);
            this.txtLinksLinkText.TabIndex = 9;
            this.txtLinksLinkText.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtLinksLinkText, true);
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
            // txtLinksFilename
            // 
            this.txtLinksFilename.Location = new System.Drawing.Point(80, 56);
            this.txtLinksFilename.MaxLength = 100;
            this.txtLinksFilename.Name = "txtLinksFilename";
            this.txtLinksFilename.Size = new System.Drawing.Size(200, 20);
            this.txtLinksFilename.TabIndex = 14;
            this.txtLinksFilename.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtLinksFilename, true);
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
            // groupExternalSitesControl
            // 
            this.groupExternalSitesControl.Controls.Add(this.lstExternalSites);
            this.groupExternalSitesControl.Controls.Add(this.panel31);
            this.groupExternalSitesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupExternalSitesControl.Location = new System.Drawing.Point(0, 80);
            this.groupExternalSitesControl.Name = "groupExternalSitesControl";
            this.groupExternalSitesControl.Size = new System.Drawing.Size(720, 362);
            this.groupExternalSitesControl.TabIndex = 104;
            this.groupExternalSitesControl.TabStop = false;
            this.groupExternalSitesControl.Text = "Links for Link Page";
            this.visualStyleProvider1.SetVisualStyleSupport(this.groupExternalSitesControl, true);
            // 
            // lstExternalSites
            // 
            this.lstExternalSites.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.lstExternalSites.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstExternalSites.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lstExternalSites.FullRowSelect = true;
            this.lstExternalSites.HideSelection = false;
            this.lstExternalSites.Location = new System.Drawing.Point(3, 40);
            this.lstExternalSites.MultiSelect = false;
            this.lstExternalSites.Name = "lstExternalSites";
            this.lstExternalSites.Size = new System.Drawing.Size(714, 319);
            this.lstExternalSites.TabIndex = 9;
            this.lstExternalSites.View = System.Windows.Forms.View.Details;
            this.lstExternalSites.SelectedIndexChanged += new System.EventHandler(this.lstExternalSites_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Title";
            this.columnHeader1.Width = 120;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Url";
            this.columnHeader2.Width = 200;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Description";
            this.columnHeader3.Width = 384;
            // 
            // panel31
            // 
            this.panel31.Controls.Add(this.cmdAutosort);
            this.panel31.Controls.Add(this.chkShowFullUrlAsWell);
            this.panel31.Controls.Add(this.cmdUpExternalSite);
            this.panel31.Controls.Add(this.cmdAddExternalSite);
            this.panel31.Controls.Add(this.cmdDownExternalSite);
            this.panel31.Controls.Add(this.cmdDelExternalSite);
            this.panel31.Controls.Add(this.cmdEditExternalSite);
            this.panel31.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel31.Location = new System.Drawing.Point(3, 16);
            this.panel31.Name = "panel31";
            this.panel31.Size = new System.Drawing.Size(714, 24);
            this.panel31.TabIndex = 10;
            this.visualStyleProvider1.SetVisualStyleSupport(this.panel31, true);
            // 
            // chkShowFullUrlAsWell
            // 
            this.chkShowFullUrlAsWell.Location = new System.Drawing.Point(504, 0);
            this.chkShowFullUrlAsWell.Name = "chkShowFullUrlAsWell";
            this.chkShowFullUrlAsWell.Size = new System.Drawing.Size(216, 24);
            this.chkShowFullUrlAsWell.TabIndex = 6;
            this.chkShowFullUrlAsWell.Text = "Show the full URL after the description";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkShowFullUrlAsWell, true);
            // 
            // cmdUpExternalSite
            // 
            this.cmdUpExternalSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdUpExternalSite.Image = ((System.Drawing.Image)(resources.GetObject("cmdUpExternalSite.Image")));
            this.cmdUpExternalSite.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.cmdUpExternalSite.Location = new System.Drawing.Point(248, 0);
            this.cmdUpExternalSite.Name = "cmdUpExternalSite";
            this.cmdUpExternalSite.Size = new System.Drawing.Size(75, 24);
            this.cmdUpExternalSite.TabIndex = 4;
            this.cmdUpExternalSite.Text = "Up";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdUpExternalSite, true);
            this.cmdUpExternalSite.Click += new System.EventHandler(this.cmdUpExternalSite_Click);
            // 
            // cmdAddExternalSite
            // 
            this.cmdAddExternalSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdAddExternalSite.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddExternalSite.Image")));
            this.cmdAddExternalSite.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.cmdAddExternalSite.Location = new System.Drawing.Point(8, 0);
            this.cmdAddExternalSite.Name = "cmdAddExternalSite";
            this.cmdAddExternalSite.Size = new System.Drawing.Size(75, 24);
            this.cmdAddExternalSite.TabIndex = 1;
            this.cmdAddExternalSite.Text = "Add";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdAddExternalSite, true);
            this.cmdAddExternalSite.Click += new System.EventHandler(this.cmdAddExternalSite_Click);
            // 
            // cmdDownExternalSite
            // 
            this.cmdDownExternalSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdDownExternalSite.Image = ((System.Drawing.Image)(resources.GetObject("cmdDownExternalSite.Image")));
            this.cmdDownExternalSite.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.cmdDownExternalSite.Location = new System.Drawing.Point(328, 0);
            this.cmdDownExternalSite.Name = "cmdDownExternalSite";
            this.cmdDownExternalSite.Size = new System.Drawing.Size(75, 24);
            this.cmdDownExternalSite.TabIndex = 5;
            this.cmdDownExternalSite.Text = "Down";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdDownExternalSite, true);
            this.cmdDownExternalSite.Click += new System.EventHandler(this.cmdDownExternalSite_Click);
            // 
            // cmdDelExternalSite
            // 
            this.cmdDelExternalSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdDelExternalSite.Image = ((System.Drawing.Image)(resources.GetObject("cmdDelExternalSite.Image")));
            this.cmdDelExternalSite.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.cmdDelExternalSite.Location = new System.Drawing.Point(88, 0);
            this.cmdDelExternalSite.Name = "cmdDelExternalSite";
            this.cmdDelExternalSite.Size = new System.Drawing.Size(75, 24);
            this.cmdDelExternalSite.TabIndex = 2;
            this.cmdDelExternalSite.Text = "Delete";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdDelExternalSite, true);
            this.cmdDelExternalSite.Click += new System.EventHandler(this.cmdDelExternalSite_Click);
            // 
            // cmdEditExternalSite
            // 
            this.cmdEditExternalSite.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdEditExternalSite.Image = ((System.Drawing.Image)(resources.GetObject("cmdEditExternalSite.Image")));
            this.cmdEditExternalSite.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.cmdEditExternalSite.Location = new System.Drawing.Point(168, 0);
            this.cmdEditExternalSite.Name = "cmdEditExternalSite";
            this.cmdEditExternalSite.Size = new System.Drawing.Size(75, 24);
            this.cmdEditExternalSite.TabIndex = 3;
            this.cmdEditExternalSite.Text = "Edit";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdEditExternalSite, true);
            this.cmdEditExternalSite.Click += new System.EventHandler(this.cmdEditExternalSite_Click);
            // 
            // cmdAutosort
            // 
            this.cmdAutosort.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdAutosort.Image = ((System.Drawing.Image)(resources.GetObject("cmdAutosort.Image")));
            this.cmdAutosort.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.cmdAutosort.Location = new System.Drawing.Point(408, 0);
            this.cmdAutosort.Name = "cmdAutosort";
            this.cmdAutosort.Size = new System.Drawing.Size(88, 24);
            this.cmdAutosort.TabIndex = 7;
            this.cmdAutosort.Text = "Auto Sort";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdAutosort, true);
            this.cmdAutosort.Click += new System.EventHandler(this.cmdAutosort_Click);
            // 
            // frmLinks
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdOk;
            this.ClientSize = new System.Drawing.Size(720, 477);
            this.Controls.Add(this.groupExternalSitesControl);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.helpButton1);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.label94);
            this.Controls.Add(this.txtLinksLinkText);
            this.Controls.Add(this.txtLinksFilename);
            this.Controls.Add(this.txtPageTitle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.DockPadding.Bottom = 35;
            this.DockPadding.Top = 80;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmLinks";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Links Page";
            this.groupBox7.ResumeLayout(false);
            this.groupExternalSitesControl.ResumeLayout(false);
            this.panel31.ResumeLayout(false);
            this.ResumeLayout(false);

        }

		/// <summary>
		/// This button is also the form's CancelButton with DialogResult.Cancel, so pressing Escape
		/// saves the changes too.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// saveChanges reads the controls, so it runs before Close and before ShowDialog
			// disposes the form.
			saveChanges();
            Close();
		}
		
		#region External Link Stuff
	/// <summary>
	/// Delete and Edit need a selection, while Up and Down also need a neighbour on that side.
	/// </summary>
	private void lstExternalSites_SelectedIndexChanged(object sender, EventArgs e)
	{
		PrinevikDBExternalLink curEXS = getSelectedExternalLink();
		
		bool selectedItem = (curEXS != null);
		
		// make sure stuff is enabled/disabled properly
		cmdDelExternalSite.Enabled = selectedItem;
		cmdEditExternalSite.Enabled = selectedItem;
		
		// MultiSelect is off, so SelectedIndices[0] is the only selection. Up is disabled on the
		// first row and Down on the last.
		cmdUpExternalSite.Enabled = (curEXS!=null && lstExternalSites.SelectedIndices[0] > 0);
		cmdDownExternalSite.Enabled = (curEXS!=null && lstExternalSites.SelectedIndices[0] < lstExternalSites.Items.Count-1);
	}
		
	public void updateExternalLinkList(PrinevikDBExternalLink selectedXl)
	{
		// update the List View
		lstExternalSites.Items.Clear();
		if (ws == null) return;
		// Sorting before refilling keeps each row's index equal to its position in
		// ws.ExternalLinks. getSelectedExternalLink relies on that match.
		ws.sortExternalLinks();
		ListViewItem lwi;
		foreach (PrinevikDBExternalLink exl in ws.ExternalLinks)
		{
			// Each link supplies its own row, and the selection is restored by object identity.
			lwi = exl.getListViewItem(PrinevikDBExternalLink.LISTVIEWTYPE_TITLE_URL_DESC);
			lstExternalSites.Items.Add(lwi);
			if (exl == selectedXl) lwi.Selected = true;;
		}
		// The direct call refreshes the button states even when no row ends up selected, as when
		// selectedXl is null.
		lstExternalSites_SelectedIndexChanged(null, null);
	}
	
		PrinevikDBExternalLink getSelectedExternalLink()
		{
			// An offset of 0 returns the selected link itself.
			return getSelectedExternalLink(0);
		}
		/// <summary>
		/// Returns the link offset rows from the selection, or null when nothing is selected. Null
		/// also comes back when the offset runs past either end, e.g. -1 on row 0, because the
		/// index error is caught.
		/// </summary>
		PrinevikDBExternalLink getSelectedExternalLink(int offset)
		{
			if (lstExternalSites.SelectedItems.Count==0) return null;
			try
			{
				// Example: with row 2 selected and offset -1, this reads ws.ExternalLinks[1], the
				// link shown one row above.
				return (PrinevikDBExternalLink)ws.ExternalLinks[lstExternalSites.SelectedIndices[0]+offset];
			}
			catch (Exception)
			{
				return null;
			}
		}
		#endregion
		#region buttons
	private void cmdAddExternalSite_Click(object sender, System.EventArgs e)
	{
		// Create new external site
		if (ws == null) return;
		PrinevikDBExternalLink tempXl = new PrinevikDBExternalLink();
		tempXl.assignKeyTable();
		tempXl.WebSite = ws;
		// The new link goes to the end of the order. It is added only if its dialog is not
		// cancelled.
		int maxOrder = ws.ExternalLinks.Count - 1;
		foreach (PrinevikDBExternalLink exl in ws.ExternalLinks)
			if (exl.SortOrder > maxOrder) maxOrder = exl.SortOrder;
		tempXl.SortOrder = maxOrder + 1;
        if (frmExternalLink.Show(this, tempXl) == DialogResult.Cancel) return;
		// The link joins ws only after the dialog succeeds, and the refresh selects it.
		ws.addExternalLink(tempXl);
		updateExternalLinkList(tempXl);
	}

	private void cmdDelExternalSite_Click(object sender, System.EventArgs e)
	{
		if (ws == null) return;
		// delete the selected external site
		PrinevikDBExternalLink tempXl = getSelectedExternalLink();
		if (tempXl != null)
		{	
			// add link to deleted 
			ws.removeExternalLink(tempXl);
			// The removed link is kept in DeletedExternalLinks rather than just dropped, so it can
			// still be dealt with as a deletion.
			ws.DeletedExternalLinks.Add(tempXl);
			updateExternalLinkList(null);
		}
	}

	private void cmdEditExternalSite_Click(object sender, System.EventArgs e)
	{
		if (ws == null) return;
		// edit selected external site
		PrinevikDBExternalLink tempXs = getSelectedExternalLink();
		if (tempXs ==null) return;
        // A cancelled edit skips the refresh. Any changes the dialog made to the link stay on the
        // object.
        if (frmExternalLink.Show(this, tempXs) == DialogResult.Cancel) return;
		updateExternalLinkList(null);
	}

	private void cmdUpExternalSite_Click(object sender, System.EventArgs e)
	{
		if (ws == null) return;
		// move selected external site up
		PrinevikDBExternalLink tempXl = getSelectedExternalLink();
		if (tempXl==null) return;
		// On the first row the -1 offset runs past the start, so null comes back and nothing
		// moves.
		PrinevikDBExternalLink tempXl2 = getSelectedExternalLink(-1);
		if (tempXl2==null) return;
		// Swapping SortOrder with the neighbour puts the pair in new places on the next sort. For
		// example, orders 3 and 4 become 4 and 3. Gaps between the orders do not matter.
		int tempOrder = tempXl.SortOrder;
		tempXl.SortOrder = tempXl2.SortOrder;	// the current one takes the previous one's order
		tempXl2.SortOrder = tempOrder;		// the previous one takes the current one's order
		
		// The moved link stays selected, so repeated clicks keep moving the same link.
		updateExternalLinkList(tempXl);
	}

	private void cmdDownExternalSite_Click(object sender, System.EventArgs e)
	{
		if (ws == null) return;
		// move selected external site down
		PrinevikDBExternalLink curEXS = getSelectedExternalLink();
		if (curEXS == null) return;
		// On the last row the +1 offset runs past the end, so null comes back and nothing moves.
		PrinevikDBExternalLink curEXS2 = getSelectedExternalLink(1);
		if (curEXS2 == null) return;
		// This mirrors the Up case: the selected link takes the next link's order and the next one
		// takes the selected link's old order.
		int tempOrder = curEXS.SortOrder;
		curEXS.SortOrder = curEXS2.SortOrder;	// the current one takes the next one's order
		curEXS2.SortOrder = tempOrder;	// the next one takes the current one's order
		
		updateExternalLinkList(curEXS);
	}
	
	private void cmdAutosort_Click(object sender, System.EventArgs e)
	{
		// sort items and reset to current sort order
		ws.ExternalLinks.Sort(new PrinevikComparer("Title"));
		// Renumbering from 1 in title order makes the orders consecutive again, so later Up and
		// Down swaps stay adjacent.
		int sortOrder = 1;
		foreach (PrinevikDBExternalLink curEXS in ws.ExternalLinks)
			curEXS.SortOrder = sortOrder++;
		
		updateExternalLinkList(null);
		
	}
		#endregion
		
		
	}
}
