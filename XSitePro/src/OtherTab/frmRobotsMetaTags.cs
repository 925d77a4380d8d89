/*
 * Edits a website's robots settings in a modal dialog. ShowDialog builds the form behind a loading
 * message, setWebSite copies the publishing settings and each page's disallow state into the
 * controls, and cmdOk_Click writes them all back to the website and its pages. Nothing is written
 * unless OK is pressed.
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
	/// Robots: whether robots.txt and the robots meta tags are written, what the meta tags tell
	/// search engines (index, follow), and which pages robots.txt disallows.
	/// </summary>
	public class frmRobotsMetaTags : System.Windows.Forms.Form
	{
		private System.Windows.Forms.CheckBox chkCreateRobots;
		private System.Windows.Forms.CheckBox chkCreateMetaTags;
		private System.Windows.Forms.CheckBox chkIndex;
		private System.Windows.Forms.CheckBox chkFollow;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckedListBox lstDisallow;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		internal static void ShowDialog(PrinevikDBWebSite ws, uc_Website uc_Website1)
		{
			// Hidden before the dialog opens, so it covers only building the form and filling the
			// page list.
			frmLoading.ShowMessage("Loading...", "Loading Robots Settings...", true);
			frmRobotsMetaTags form = new frmRobotsMetaTags();
			form.setWebSite(ws);
			frmLoading.HideMessage();
			form.ShowDialog(uc_Website1);
			form.Dispose();
		}

		PrinevikDBWebSite ws = null;

		public frmRobotsMetaTags()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		public void setWebSite(PrinevikDBWebSite ws)
		{
			this.ws = ws;
			this.chkCreateRobots.Checked = ws.PublishingDetail.CreateRobots;
			this.chkCreateMetaTags.Checked = ws.PublishingDetail.CreateRobotsMetaTags;
			// A box is ticked only when the setting is exactly INDEX or FOLLOW; any other stored
			// value shows unticked.
			this.chkIndex.Checked = ws.PublishingDetail.RobotsIndex == EnumGoogleSitemapSetting.INDEX;
			this.chkFollow.Checked = ws.PublishingDetail.RobotsFollow == EnumGoogleSitemapSetting.FOLLOW;
			foreach (PrinevikDBWebPage wp in ws.WebPages)
				this.lstDisallow.Items.Add(wp, wp.RobotsDisallow == EnumGoogleSitemapSetting.DISALLOW);
			// Called directly so the enabled states match the loaded check boxes.
			chkCreate_CheckedChanged(null, null);
		}

		private void chkCreate_CheckedChanged(object sender, System.EventArgs e)
		{
			// The page list works only with robots.txt on, and index and follow only with meta
			// tags on.
			this.lstDisallow.Enabled = this.chkCreateRobots.Checked;
			this.chkIndex.Enabled = this.chkFollow.Enabled = this.chkCreateMetaTags.Checked;
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			ws.PublishingDetail.CreateRobots = this.chkCreateRobots.Checked;
			ws.PublishingDetail.CreateRobotsMetaTags = this.chkCreateMetaTags.Checked;
			// Unticked boxes store NO_INDEX or NO_FOLLOW.
			ws.PublishingDetail.RobotsIndex = this.chkIndex.Checked ? EnumGoogleSitemapSetting.INDEX : EnumGoogleSitemapSetting.NO_INDEX;
			ws.PublishingDetail.RobotsFollow = this.chkFollow.Checked ? EnumGoogleSitemapSetting.FOLLOW : EnumGoogleSitemapSetting.NO_FOLLOW;
			// The website-level disallow setting is set to ALLOW on every OK, whatever the page
			// ticks are.
			ws.PublishingDetail.RobotsDisallow = EnumGoogleSitemapSetting.ALLOW;
			for (int i = 0; i < this.lstDisallow.Items.Count; i++)
			{
				PrinevikDBWebPage wp = (PrinevikDBWebPage)this.lstDisallow.Items[i];
				// each page's meta tag follows the site's choice
				wp.RobotsIndex = EnumGoogleSitemapSetting.DEFAULT_INDEX;
				wp.RobotsFollow = EnumGoogleSitemapSetting.DEFAULT_FOLLOW;
				// A ticked page becomes DISALLOW; an unticked one is changed only if it was
				// DISALLOW, so any other value it held stays as it was.
				if (this.lstDisallow.GetItemChecked(i))
					wp.RobotsDisallow = EnumGoogleSitemapSetting.DISALLOW;
				else if (wp.RobotsDisallow == EnumGoogleSitemapSetting.DISALLOW)
					wp.RobotsDisallow = EnumGoogleSitemapSetting.ALLOW;
			}
			// Setting DialogResult and closing ends the modal loop in ShowDialog.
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
			this.chkCreateRobots = new System.Windows.Forms.CheckBox();
			this.chkCreateMetaTags = new System.Windows.Forms.CheckBox();
			this.chkIndex = new System.Windows.Forms.CheckBox();
			this.chkFollow = new System.Windows.Forms.CheckBox();
			this.label1 = new System.Windows.Forms.Label();
			this.lstDisallow = new System.Windows.Forms.CheckedListBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// chkCreateRobots
			// 
			this.chkCreateRobots.Location = new System.Drawing.Point(8, 8);
			this.chkCreateRobots.Name = "chkCreateRobots";
			this.chkCreateRobots.Size = new System.Drawing.Size(296, 24);
			this.chkCreateRobots.TabIndex = 0;
			this.chkCreateRobots.Text = "Create a robots.txt file when the site is published";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkCreateRobots, true);
			this.chkCreateRobots.CheckedChanged += new System.EventHandler(this.chkCreate_CheckedChanged);
			// 
			// chkCreateMetaTags
			// 
			this.chkCreateMetaTags.Location = new System.Drawing.Point(8, 32);
			this.chkCreateMetaTags.Name = "chkCreateMetaTags";
			this.chkCreateMetaTags.Size = new System.Drawing.Size(296, 24);
			this.chkCreateMetaTags.TabIndex = 1;
			this.chkCreateMetaTags.Text = "Add a robots meta tag to every page";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkCreateMetaTags, true);
			this.chkCreateMetaTags.CheckedChanged += new System.EventHandler(this.chkCreate_CheckedChanged);
			// 
			// chkIndex
			// 
			this.chkIndex.Location = new System.Drawing.Point(24, 56);
			this.chkIndex.Name = "chkIndex";
			this.chkIndex.Size = new System.Drawing.Size(136, 24);
			this.chkIndex.TabIndex = 2;
			this.chkIndex.Text = "Index the pages";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIndex, true);
			// 
			// chkFollow
			// 
			this.chkFollow.Location = new System.Drawing.Point(168, 56);
			this.chkFollow.Name = "chkFollow";
			this.chkFollow.Size = new System.Drawing.Size(136, 24);
			this.chkFollow.TabIndex = 3;
			this.chkFollow.Text = "Follow the links";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkFollow, true);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 88);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 16);
			this.label1.TabIndex = 4;
			this.label1.Text = "Pages robots.txt disallows:";
			// 
			// lstDisallow
			// 
			this.lstDisallow.CheckOnClick = true;
			this.lstDisallow.Location = new System.Drawing.Point(8, 104);
			this.lstDisallow.Name = "lstDisallow";
			this.lstDisallow.Size = new System.Drawing.Size(296, 124);
			this.lstDisallow.TabIndex = 5;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lstDisallow, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(229, 240);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 6;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(149, 240);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 240);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.TabIndex = 8;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "RobotsTxt";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmRobotsMetaTags
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(312, 271);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.lstDisallow);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.chkFollow);
			this.Controls.Add(this.chkIndex);
			this.Controls.Add(this.chkCreateMetaTags);
			this.Controls.Add(this.chkCreateRobots);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRobotsMetaTags";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Robots";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
