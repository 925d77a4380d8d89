/*
 * Lets the user choose a publishing scope and hands it to a PrinevikProgressDialog. The
 * constructor starts from setActiveWebsite(null), where only All projects is enabled. A caller
 * with a website calls setActiveWebsite again to relabel and enable the other two choices. Publish
 * copies the choice and the checkbox into the progress dialog, shows it modally, then closes this
 * form with OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Asks what to publish by FTP: the active website, its whole project, or every project, and
	/// whether websites still in development go too; then runs PrinevikProgressDialog with that
	/// choice.
	/// </summary>
	internal sealed class frmPartialPublish : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rdoWebSite;
		private System.Windows.Forms.RadioButton rdoProject;
		private System.Windows.Forms.RadioButton rdoAllProjects;
		private System.Windows.Forms.CheckBox chkIncludeNonLiveSites;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdPublish;
		private HelpButton helpButton1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Read again by cmdPublish_Click, so it must stay the website last passed to
		/// setActiveWebsite.
		/// </summary>
		private PrinevikDBWebSite ws = null;

		public frmPartialPublish()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.Down);
			setActiveWebsite(null);
		}

		/// <summary>
		/// With no website only "All Projects" can be chosen; with one, the website is the default.
		/// </summary>
		public void setActiveWebsite(PrinevikDBWebSite ws)
		{
			this.ws = ws;
			rdoWebSite.Enabled = rdoProject.Enabled = (ws != null);
			if (ws == null)
			{
				rdoWebSite.Text = "The active website";
				rdoProject.Text = "The active website's project";
				rdoAllProjects.Checked = true;
			}
			else
			{
				rdoWebSite.Text = "The website \"" + ws.Name + "\"";
				rdoProject.Text = "All websites of the project \"" + ws.Project.Name + "\"";
				rdoWebSite.Checked = true;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPartialPublish));
			this.label1 = new System.Windows.Forms.Label();
			this.rdoWebSite = new System.Windows.Forms.RadioButton();
			this.rdoProject = new System.Windows.Forms.RadioButton();
			this.rdoAllProjects = new System.Windows.Forms.RadioButton();
			this.chkIncludeNonLiveSites = new System.Windows.Forms.CheckBox();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdPublish = new System.Windows.Forms.Button();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(328, 23);
			this.label1.TabIndex = 0;
			this.label1.Text = "What would you like to publish?";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// rdoWebSite
			// 
			this.rdoWebSite.Location = new System.Drawing.Point(16, 32);
			this.rdoWebSite.Name = "rdoWebSite";
			this.rdoWebSite.Size = new System.Drawing.Size(320, 24);
			this.rdoWebSite.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoWebSite, true);
			this.rdoWebSite.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
			// 
			// rdoProject
			// 
			this.rdoProject.Location = new System.Drawing.Point(16, 56);
			this.rdoProject.Name = "rdoProject";
			this.rdoProject.Size = new System.Drawing.Size(320, 24);
			this.rdoProject.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoProject, true);
			this.rdoProject.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
			// 
			// rdoAllProjects
			// 
			this.rdoAllProjects.Location = new System.Drawing.Point(16, 80);
			this.rdoAllProjects.Name = "rdoAllProjects";
			this.rdoAllProjects.Size = new System.Drawing.Size(320, 24);
			this.rdoAllProjects.TabIndex = 3;
			this.rdoAllProjects.Text = "All projects";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoAllProjects, true);
			this.rdoAllProjects.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
			// 
			// chkIncludeNonLiveSites
			// 
			this.chkIncludeNonLiveSites.Location = new System.Drawing.Point(16, 112);
			this.chkIncludeNonLiveSites.Name = "chkIncludeNonLiveSites";
			this.chkIncludeNonLiveSites.Size = new System.Drawing.Size(320, 24);
			this.chkIncludeNonLiveSites.TabIndex = 4;
			this.chkIncludeNonLiveSites.Text = "Include websites that are In Development";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeNonLiveSites, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 152);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.TabIndex = 7;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "Publishing";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(184, 152);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// cmdPublish
			// 
			this.cmdPublish.Location = new System.Drawing.Point(264, 152);
			this.cmdPublish.Name = "cmdPublish";
			this.cmdPublish.TabIndex = 5;
			this.cmdPublish.Text = "Publish";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdPublish, true);
			this.cmdPublish.Click += new System.EventHandler(this.cmdPublish_Click);
			// 
			// frmPartialPublish
			// 
			this.AcceptButton = this.cmdPublish;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(346, 183);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdPublish);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.chkIncludeNonLiveSites);
			this.Controls.Add(this.rdoAllProjects);
			this.Controls.Add(this.rdoProject);
			this.Controls.Add(this.rdoWebSite);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmPartialPublish";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Publish";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Shared by all three radio buttons, so it runs for both the button losing the check and
		/// the one gaining it; each run reads rdoWebSite afresh, so the outcome is the same either
		/// way.
		/// </summary>
		private void rdo_CheckedChanged(object sender, System.EventArgs e)
		{
			// A single website is published whether it is live or not.
			chkIncludeNonLiveSites.Enabled = ! rdoWebSite.Checked;
		}

		private void cmdPublish_Click(object sender, System.EventArgs e)
		{
			PrinevikProgressDialog dlg = new PrinevikProgressDialog();
			// rdoProject can only be checked while ws is set, because setActiveWebsite disables it
			// and checks All projects when given null; so ws.Project has a website to read from
			// here.
			if (rdoWebSite.Checked)
				dlg.WebSite = ws;
			else if (rdoProject.Checked)
				dlg.Project = ws.Project;
			else
				dlg.UploadAllProjects();
			// The checkbox value is passed in every case, including when it is disabled because a
			// single website is chosen.
			dlg.IncludeNonLiveSites = chkIncludeNonLiveSites.Checked;
			dlg.ShowDialog(this);
			dlg.Dispose();
			// OK is reported once the progress dialog has closed, whatever that dialog ended with.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
