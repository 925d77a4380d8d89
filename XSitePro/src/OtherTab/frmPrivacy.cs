/*
 * Edits a website's privacy statement settings in a modal dialog: four link-location flags, the
 * link text, the page title, the file name and the statement HTML. The static ShowDialog builds
 * the form, and setWebSite stores the site in ws and copies its values into the controls through
 * setData while doEvents is false. The checkbox handler then enables the HTML editor only when at
 * least one location is ticked. Values flow back into the same site object only through
 * cmdOk_Click, which calls saveChanges before closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPData.Entity;
using Prinevik.XSPData;
using Prinevik.XSPUtil;
using Prinevik.XSPHtmlEdit;
using Skybound.VisualStyles;

namespace Prinevik.XSitePro.OtherTab 
{
	public class frmPrivacy : System.Windows.Forms.Form
	{
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdOk;
		private Prinevik.XSPHtmlEdit.uc_pinEditWithTabs uc_pinEditPrivacy;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.TextBox txtPrivacyLinkText;
		private System.Windows.Forms.Label label94;
		private System.Windows.Forms.CheckBox chkIncludePrivacySitemap;
		private System.Windows.Forms.CheckBox chkIncludePrivacyPage;
		private System.Windows.Forms.CheckBox chkIncludePrivacyBody;
		private System.Windows.Forms.CheckBox chkIncludePrivacyLeft;
		private System.Windows.Forms.TextBox txtPageTitle;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtPrivacyFilename;
		private System.Windows.Forms.Label label2;
		private VisualStyleProvider visualStyleProvider1;
		/// <summary>
		/// The loading message is hidden before the modal dialog opens, and the form is disposed
		/// after the dialog closes.
		/// </summary>
		internal static void ShowDialog(Prinevik.XSPData.Entity.PrinevikDBWebSite ws, uc_Website uc_Website1)
		{
			frmLoading.ShowMessage("Loading...","Loading Privacy Statement...",true);
			frmPrivacy f = new frmPrivacy();
			f.setWebSite(ws,uc_Website1);
			frmLoading.HideMessage();
			f.ShowDialog(uc_Website1);
			// Closing a modal form hides it without disposing it, so this explicit Dispose
			// releases the editor and the other controls.
			f.Dispose();
		}


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Null until setWebSite runs; setData, saveChanges and the checkbox handler all return
		/// early while it is null, so nothing is loaded or saved.
		/// </summary>
		private PrinevikDBWebSite ws = null;
		/// <summary>
		/// Starts true and is false only inside setWebSite, so checkbox changes made while loading
		/// do not touch the editor.
		/// </summary>
		private bool doEvents = true;
		
		public frmPrivacy()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			PrinevikTabOrder t = new PrinevikTabOrder(this);
			t.SetTabOrder(PrinevikTabOrder.TabScheme.LeftRightTopBottom);
		}
		
		public bool setWebSite(PrinevikDBWebSite site, PrinevikPinEditContainer uc_Website1)
		{
			// Order matters: events are muted, data loaded, then events re-enabled and the handler
			// called once by hand so the editor's enabled state matches the loaded checkboxes.
			this.doEvents = false;
			this.ws = site;
			this.uc_pinEditPrivacy.resetContextData(uc_Website1);
			this.setData();
			doEvents = true;
			chkInclude_CheckedChanged(null, null);
			PrinevikGarbageCollect.FlushMemory();
			return true;
		}
		
		private void setData()
		{
			if (this.ws == null) return;
			this.chkIncludePrivacyLeft.Checked = this.ws.IncludePrivacy(EnumPageLinkLocation.LEFT_MENU);
			this.chkIncludePrivacySitemap.Checked = this.ws.IncludePrivacy(EnumPageLinkLocation.SITE_MAP);
			this.chkIncludePrivacyBody.Checked = this.ws.IncludePrivacy(EnumPageLinkLocation.BODY_FOOTER);
			this.chkIncludePrivacyPage.Checked = this.ws.IncludePrivacy(EnumPageLinkLocation.PAGE_FOOTER);
			this.txtPrivacyLinkText.Text = this.ws.PrivacyLinkText;
			this.txtPrivacyFilename.Text = this.ws.PrivacyPageFileName;
			this.txtPageTitle.Text = this.ws.PrivacyPageTitle;
			// The editor works on a fixed file in the preview folder, so every open of this dialog
			// reuses "_privacyedit.html".
			this.uc_pinEditPrivacy.EditFilePath = PrinevikData.the.PreviewFolder + "_privacyedit.html";
			this.uc_pinEditPrivacy.HtmlText = this.ws.PrivacyHtml;
		}

		private void chkInclude_CheckedChanged(object sender, System.EventArgs e)
		{
			// Runs for every checkbox change, including the ones setData makes while loading;
			// doEvents is false then, so the editor state is set once by the explicit call in
			// setWebSite.
			if (!this.doEvents || this.ws == null) return;
			// Example: with only the sitemap box ticked the editor is enabled; clearing that box
			// too leaves all four false and disables the editor.
			this.uc_pinEditPrivacy.Enabled = this.chkIncludePrivacyLeft.Checked || this.chkIncludePrivacySitemap.Checked || this.chkIncludePrivacyBody.Checked 
				|| this.chkIncludePrivacyPage.Checked;
		}

		private void saveChanges()
		{
			if (this.ws == null) return;
			// Each location is written with the two-argument IncludePrivacy, mirroring the
			// one-argument reads in setData.
			this.ws.IncludePrivacy(EnumPageLinkLocation.LEFT_MENU, this.chkIncludePrivacyLeft.Checked);
			this.ws.IncludePrivacy(EnumPageLinkLocation.SITE_MAP, this.chkIncludePrivacySitemap.Checked);
			this.ws.IncludePrivacy(EnumPageLinkLocation.BODY_FOOTER, this.chkIncludePrivacyBody.Checked);
			this.ws.IncludePrivacy(EnumPageLinkLocation.PAGE_FOOTER, this.chkIncludePrivacyPage.Checked);
			this.ws.PrivacyLinkText = this.txtPrivacyLinkText.Text;
			this.ws.PrivacyPageTitle = this.txtPageTitle.Text;
			// An empty file name falls back to "privacy.html", so the site never holds an empty
			// privacy file name.
			if (this.txtPrivacyFilename.Text.Length>0) this.ws.PrivacyPageFileName = this.txtPrivacyFilename.Text;
			else this.ws.PrivacyPageFileName = "privacy.html";
			// The editor text is written back only when some link location is set; otherwise edits
			// made in the editor are dropped.
			if (this.ws.PageLinkLocation_Privacy != EnumPageLinkLocation.NOWHERE) this.ws.PrivacyHtml = this.uc_pinEditPrivacy.HtmlText;
		}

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
		/// DockPadding Top 80 and Bottom 35 frame the filled editor between the top text boxes and
		/// the bottom buttons: in the 477-high client area it spans y 80 to 442, just above the
		/// buttons at y 448.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPrivacy));
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.uc_pinEditPrivacy = new Prinevik.XSPHtmlEdit.uc_pinEditWithTabs();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.chkIncludePrivacySitemap = new System.Windows.Forms.CheckBox();
			this.chkIncludePrivacyPage = new System.Windows.Forms.CheckBox();
			this.chkIncludePrivacyBody = new System.Windows.Forms.CheckBox();
			this.chkIncludePrivacyLeft = new System.Windows.Forms.CheckBox();
			this.txtPrivacyLinkText = new System.Windows.Forms.TextBox();
			this.label94 = new System.Windows.Forms.Label();
			this.txtPageTitle = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPrivacyFilename = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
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
			this.helpButton1.TopicIDX = "PrivacyStatement";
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
			// uc_pinEditPrivacy
			// 
			this.uc_pinEditPrivacy.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uc_pinEditPrivacy.HtmlText = "";
			this.uc_pinEditPrivacy.IncludeSiteMapOptions = false;
			this.uc_pinEditPrivacy.Location = new System.Drawing.Point(0, 80);
			this.uc_pinEditPrivacy.Name = "uc_pinEditPrivacy";
			this.uc_pinEditPrivacy.Size = new System.Drawing.Size(680, 362);
			this.uc_pinEditPrivacy.TabIndex = 12;
			this.visualStyleProvider1.SetVisualStyleSupport(this.uc_pinEditPrivacy, true);
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.chkIncludePrivacySitemap);
			this.groupBox7.Controls.Add(this.chkIncludePrivacyPage);
			this.groupBox7.Controls.Add(this.chkIncludePrivacyBody);
			this.groupBox7.Controls.Add(this.chkIncludePrivacyLeft);
			this.groupBox7.Location = new System.Drawing.Point(288, 8);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(312, 64);
			this.groupBox7.TabIndex = 13;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Include Privacy Statement";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox7, true);
			// 
			// chkIncludePrivacySitemap
			// 
			this.chkIncludePrivacySitemap.Location = new System.Drawing.Point(8, 40);
			this.chkIncludePrivacySitemap.Name = "chkIncludePrivacySitemap";
			this.chkIncludePrivacySitemap.Size = new System.Drawing.Size(100, 21);
			this.chkIncludePrivacySitemap.TabIndex = 10;
			this.chkIncludePrivacySitemap.Text = "On the sitemap";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludePrivacySitemap, true);
			this.chkIncludePrivacySitemap.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
			// 
			// chkIncludePrivacyPage
			// 
			this.chkIncludePrivacyPage.Location = new System.Drawing.Point(160, 40);
			this.chkIncludePrivacyPage.Name = "chkIncludePrivacyPage";
			this.chkIncludePrivacyPage.Size = new System.Drawing.Size(117, 21);
			this.chkIncludePrivacyPage.TabIndex = 5;
			this.chkIncludePrivacyPage.Text = "On the page footer";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludePrivacyPage, true);
			this.chkIncludePrivacyPage.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
			// 
			// chkIncludePrivacyBody
			// 
			this.chkIncludePrivacyBody.Location = new System.Drawing.Point(160, 16);
			this.chkIncludePrivacyBody.Name = "chkIncludePrivacyBody";
			this.chkIncludePrivacyBody.Size = new System.Drawing.Size(150, 21);
			this.chkIncludePrivacyBody.TabIndex = 4;
			this.chkIncludePrivacyBody.Text = "On the main panel footer";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludePrivacyBody, true);
			this.chkIncludePrivacyBody.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
			// 
			// chkIncludePrivacyLeft
			// 
			this.chkIncludePrivacyLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.chkIncludePrivacyLeft.Location = new System.Drawing.Point(8, 16);
			this.chkIncludePrivacyLeft.Name = "chkIncludePrivacyLeft";
			this.chkIncludePrivacyLeft.Size = new System.Drawing.Size(143, 21);
			this.chkIncludePrivacyLeft.TabIndex = 2;
			this.chkIncludePrivacyLeft.Text = "On the navigation menu";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludePrivacyLeft, true);
			this.chkIncludePrivacyLeft.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
			// 
			// txtPrivacyLinkText
			// 
			this.txtPrivacyLinkText.Location = new System.Drawing.Point(80, 32);
			this.txtPrivacyLinkText.MaxLength = 100;
			this.txtPrivacyLinkText.Name = "txtPrivacyLinkText";
			this.txtPrivacyLinkText.Size = new System.Drawing.Size(200, 20);
			this.txtPrivacyLinkText.TabIndex = 9;
			this.txtPrivacyLinkText.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtPrivacyLinkText, true);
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
			// txtPrivacyFilename
			// 
			this.txtPrivacyFilename.Location = new System.Drawing.Point(80, 56);
			this.txtPrivacyFilename.MaxLength = 100;
			this.txtPrivacyFilename.Name = "txtPrivacyFilename";
			this.txtPrivacyFilename.Size = new System.Drawing.Size(200, 20);
			this.txtPrivacyFilename.TabIndex = 14;
			this.txtPrivacyFilename.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtPrivacyFilename, true);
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
			// frmPrivacy
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOk;
			this.ClientSize = new System.Drawing.Size(680, 477);
			this.Controls.Add(this.uc_pinEditPrivacy);
			this.Controls.Add(this.groupBox7);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.label94);
			this.Controls.Add(this.txtPrivacyLinkText);
			this.Controls.Add(this.txtPrivacyFilename);
			this.Controls.Add(this.txtPageTitle);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.DockPadding.Bottom = 35;
			this.DockPadding.Top = 80;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmPrivacy";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Privacy Statement";
			this.groupBox7.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// cmdOk has DialogResult Cancel and is also the CancelButton, so Escape and the close box
		/// close the dialog without saving; only this click saves.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			saveChanges();
			// The form still returns DialogResult.Cancel after a save, so the result cannot tell a
			// saved close from an Escape; the static ShowDialog ignores it.
			this.Close();
		}
	}
}
