/*
 * Edits a site's Google sitemap publishing details in a modal dialog: setWebSite loads them into
 * the controls and must run before the dialog is shown, since the handlers use the site and screen
 * it stores. OK checks the input and writes all three values back, while Cancel writes nothing.
 * The two page buttons open the per-page frequency and priority dialogs for the same site.
 */
namespace Prinevik.XSitePro.OtherTab
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Prinevik.XSPData;
	using Prinevik.XSPData.Entity;
	using Prinevik.XSPUtil;

	/// <summary>
	/// Google Sitemap: whether the sitemap file is written on publishing, its file name and the
	/// site's update frequency; the pages' own frequencies and priorities are set in
	/// frmGoogleSitemapFrequency and frmGoogleSitemapPriority.
	/// </summary>
	public class frmGoogleSitemapSettings : System.Windows.Forms.Form
	{
		/// <summary>
		/// The combo lists these values in this order, so a combo index is also an index into this
		/// array, both when loading and when saving.
		/// </summary>
		private static readonly EnumGoogleSitemapSetting[] frequencies = new EnumGoogleSitemapSetting[] {
			EnumGoogleSitemapSetting.ALWAYS, EnumGoogleSitemapSetting.HOURLY, EnumGoogleSitemapSetting.DAILY,
			EnumGoogleSitemapSetting.WEEKLY, EnumGoogleSitemapSetting.MONTHLY, EnumGoogleSitemapSetting.YEARLY,
			EnumGoogleSitemapSetting.NEVER };

		private System.Windows.Forms.CheckBox chkCreate;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFileName;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboFrequency;
		private System.Windows.Forms.Button cmdPageFrequencies;
		private System.Windows.Forms.Button cmdPagePriorities;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		internal static void ShowDialog(PrinevikDBWebSite ws, uc_Website uc_Website1)
		{
			frmLoading.ShowMessage("Loading...", "Loading Google Sitemap Settings...", true);
			frmGoogleSitemapSettings form = new frmGoogleSitemapSettings();
			form.setWebSite(ws, uc_Website1);
			frmLoading.HideMessage();
			form.ShowDialog(uc_Website1);
			form.Dispose();
		}

		PrinevikDBWebSite ws = null;
		uc_Website uc_Website1 = null;

		public frmGoogleSitemapSettings()
		{
			InitializeComponent();
			foreach (EnumGoogleSitemapSetting f in frequencies)
				this.cboFrequency.Items.Add(f.ToString().Substring(0, 1) + f.ToString().Substring(1).ToLower());
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		internal void setWebSite(PrinevikDBWebSite ws, uc_Website uc_Website1)
		{
			this.ws = ws;
			this.uc_Website1 = uc_Website1;
			this.chkCreate.Checked = ws.PublishingDetail.CreateGoogleSiteMap;
			this.txtFileName.Text = ws.PublishingDetail.CreateGoogleSiteMapFileName;
			if (this.txtFileName.Text.Length == 0)
				this.txtFileName.Text = "sitemap.xml";
			// IndexOf gives -1 for a frequency not in the list, and the next line replaces that
			// with Monthly.
			this.cboFrequency.SelectedIndex = Array.IndexOf(frequencies, ws.PublishingDetail.GoogleSiteMapUpdateFrequency);
			if (this.cboFrequency.SelectedIndex < 0)
				this.cboFrequency.SelectedIndex = Array.IndexOf(frequencies, EnumGoogleSitemapSetting.MONTHLY);
			// This is called directly because setting Checked raises CheckedChanged only when the
			// value changes; if creation starts off, nothing else would disable the other
			// controls.
			chkCreate_CheckedChanged(null, null);
		}

		private void chkCreate_CheckedChanged(object sender, System.EventArgs e)
		{
			// The file name, the frequency and both page buttons follow the check box, so none of
			// them can be changed while no sitemap is created.
			this.txtFileName.Enabled = this.cboFrequency.Enabled = this.chkCreate.Checked;
			this.cmdPageFrequencies.Enabled = this.cmdPagePriorities.Enabled = this.chkCreate.Checked;
		}

		private void cmdPageFrequencies_Click(object sender, System.EventArgs e)
		{
			frmGoogleSitemapFrequency.ShowDialog(ws, uc_Website1);
		}

		private void cmdPagePriorities_Click(object sender, System.EventArgs e)
		{
			frmGoogleSitemapPriority.ShowDialog(ws, uc_Website1);
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			string fileName = this.txtFileName.Text.Trim();
			// A file name is needed only when a sitemap is created; with creation off, whatever
			// was typed, blank included, is still saved along with the flag and the frequency.
			if (this.chkCreate.Checked && fileName.Length == 0)
			{
				MessageBox.Show(this, "Please enter the sitemap's file name.", "Google Sitemap", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			ws.PublishingDetail.CreateGoogleSiteMap = this.chkCreate.Checked;
			ws.PublishingDetail.CreateGoogleSiteMapFileName = fileName;
			ws.PublishingDetail.GoogleSiteMapUpdateFrequency = frequencies[this.cboFrequency.SelectedIndex];
			this.DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.chkCreate = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtFileName = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.cboFrequency = new System.Windows.Forms.ComboBox();
			this.cmdPageFrequencies = new System.Windows.Forms.Button();
			this.cmdPagePriorities = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// chkCreate
			// 
			this.chkCreate.Location = new System.Drawing.Point(8, 8);
			this.chkCreate.Name = "chkCreate";
			this.chkCreate.Size = new System.Drawing.Size(280, 24);
			this.chkCreate.TabIndex = 0;
			this.chkCreate.Text = "Create a Google sitemap when the site is published";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkCreate, true);
			this.chkCreate.CheckedChanged += new System.EventHandler(this.chkCreate_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 40);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(120, 20);
			this.label1.TabIndex = 1;
			this.label1.Text = "Sitemap file name";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtFileName
			// 
			this.txtFileName.Location = new System.Drawing.Point(136, 40);
			this.txtFileName.Name = "txtFileName";
			this.txtFileName.Size = new System.Drawing.Size(152, 20);
			this.txtFileName.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtFileName, true);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 68);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 20);
			this.label2.TabIndex = 3;
			this.label2.Text = "Site update frequency";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// cboFrequency
			// 
			this.cboFrequency.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFrequency.Location = new System.Drawing.Point(136, 68);
			this.cboFrequency.Name = "cboFrequency";
			this.cboFrequency.Size = new System.Drawing.Size(152, 21);
			this.cboFrequency.TabIndex = 4;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboFrequency, true);
			// 
			// cmdPageFrequencies
			// 
			this.cmdPageFrequencies.Location = new System.Drawing.Point(8, 100);
			this.cmdPageFrequencies.Name = "cmdPageFrequencies";
			this.cmdPageFrequencies.Size = new System.Drawing.Size(136, 23);
			this.cmdPageFrequencies.TabIndex = 5;
			this.cmdPageFrequencies.Text = "Page Frequencies...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdPageFrequencies, true);
			this.cmdPageFrequencies.Click += new System.EventHandler(this.cmdPageFrequencies_Click);
			// 
			// cmdPagePriorities
			// 
			this.cmdPagePriorities.Location = new System.Drawing.Point(152, 100);
			this.cmdPagePriorities.Name = "cmdPagePriorities";
			this.cmdPagePriorities.Size = new System.Drawing.Size(136, 23);
			this.cmdPagePriorities.TabIndex = 6;
			this.cmdPagePriorities.Text = "Page Priorities...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdPagePriorities, true);
			this.cmdPagePriorities.Click += new System.EventHandler(this.cmdPagePriorities_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(213, 136);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 7;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(133, 136);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 8;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 136);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.TabIndex = 9;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "GoogleSitemap";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmGoogleSitemapSettings
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(296, 167);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdPagePriorities);
			this.Controls.Add(this.cmdPageFrequencies);
			this.Controls.Add(this.cboFrequency);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtFileName);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.chkCreate);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmGoogleSitemapSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Google Sitemap";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
