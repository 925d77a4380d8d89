/*
 * Lists the .xse files of a folder by name and returns the chosen one as a full path. The caller
 * sets the folder with setDirectory before showing the form and reads TemplatePath after OK. The
 * path is rebuilt from the stored folder and the listed name.
 */
namespace Prinevik.XSitePro
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.IO;
	using System.Windows.Forms;

	using Prinevik.XSPData;
	using Prinevik.XSPUtil;

	/// <summary>
	/// Lists the site templates (*.xse, sites exported by the program) of one template folder;
	/// TemplatePath is the one the user chose.
	/// </summary>
	public class frmSiteTemplateSelector : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ListBox lstTemplates;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		private string directory = "";

		public frmSiteTemplateSelector()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		/// <summary>Lists the folder's templates and ends the "Loading Templates..." message the caller shows.</summary>
		public void setDirectory(string path)
		{
			this.directory = path;
			this.lstTemplates.Items.Clear();
			// A missing folder leaves the list empty; OK is then disabled and TemplatePath stays
			// null.
			if (Directory.Exists(path))
			{
				string[] files = Directory.GetFiles(path, "*.xse");
				Array.Sort(files);
				foreach (string f in files)
					this.lstTemplates.Items.Add(Path.GetFileNameWithoutExtension(f));
			}
			if (this.lstTemplates.Items.Count > 0)
				this.lstTemplates.SelectedIndex = 0;
			this.cmdOk.Enabled = this.lstTemplates.Items.Count > 0;
			frmLoading.HideMessage();
		}

		/// <summary>The full path of the chosen template, or null.</summary>
		public string TemplatePath
		{
			get
			{
				if (this.lstTemplates.SelectedItem == null) return null;
				return Path.Combine(this.directory, this.lstTemplates.SelectedItem + ".xse");
			}
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Also the list's double-click handler; the dialog stays open while nothing is
			// selected.
			if (this.lstTemplates.SelectedItem == null)
				return;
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
			this.label1 = new System.Windows.Forms.Label();
			this.lstTemplates = new System.Windows.Forms.ListBox();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(296, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Please choose the template for the new website:";
			// 
			// lstTemplates
			// 
			this.lstTemplates.DoubleClick += new System.EventHandler(this.cmdOk_Click);
			this.lstTemplates.Location = new System.Drawing.Point(8, 32);
			this.lstTemplates.Name = "lstTemplates";
			this.lstTemplates.Size = new System.Drawing.Size(296, 184);
			this.lstTemplates.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lstTemplates, true);
			// 
			// helpButton1
			// 
			this.helpButton1.TopicIDX = "CreatingaNewWebsite";
			this.helpButton1.Location = new System.Drawing.Point(8, 224);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(75, 23);
			this.helpButton1.TabIndex = 2;
			this.helpButton1.Text = "Help";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(149, 224);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			this.cmdOk.Location = new System.Drawing.Point(229, 224);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.TabIndex = 4;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			// 
			// frmSiteTemplateSelector
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(312, 255);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.lstTemplates);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSiteTemplateSelector";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Choose a Template";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
