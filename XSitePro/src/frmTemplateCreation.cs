/*
 * Asks for a template folder and a name, then exports the website given to ShowDialog as a .xse
 * file under the data folder's Templates path. ShowDialog builds the form, stores the website in
 * ws and fills in its name. cmdSave_Click checks the name, asks before replacing a file, creates
 * the folder and exports, then closes with OK.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Tools→Save as Template (staff copies only): exports a website, without its publishing
	/// details, as a .xse file into one of the Data\Templates folders that frmNewWebSite offers.
	/// </summary>
	internal sealed class frmTemplateCreation : System.Windows.Forms.Form
	{
		private static readonly string[] templateFolders = new string[] {
			"Sales Letter Templates", "Graphical Sales Letter Templates",
			"Affiliate Site Templates", "Other Templates" };

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboFolder;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdSave;
		private HelpButton helpButton1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;
		private PrinevikDBWebSite ws = null;

		public static void ShowDialog(IWin32Window owner, PrinevikDBWebSite ws)
		{
			using (frmTemplateCreation frm = new frmTemplateCreation())
			{
				frm.ws = ws;
				frm.txtName.Text = ws.Name;
				frm.ShowDialog(owner);
			}
		}

		private frmTemplateCreation()
		{
			InitializeComponent();
			cboFolder.Items.AddRange(templateFolders);
			// Preselects the last folder, Other Templates.
			cboFolder.SelectedIndex = templateFolders.Length - 1;
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.Down);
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
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmTemplateCreation));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cboFolder = new System.Windows.Forms.ComboBox();
			this.txtName = new System.Windows.Forms.TextBox();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdSave = new System.Windows.Forms.Button();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 21);
			this.label1.TabIndex = 0;
			this.label1.Text = "Template Type";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// cboFolder
			// 
			this.cboFolder.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFolder.Location = new System.Drawing.Point(104, 8);
			this.cboFolder.Name = "cboFolder";
			this.cboFolder.Size = new System.Drawing.Size(216, 21);
			this.cboFolder.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboFolder, true);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 40);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Template Name";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(104, 40);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(216, 20);
			this.txtName.TabIndex = 3;
			this.txtName.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtName, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 72);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.TabIndex = 6;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "CreatingAWebsite";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(168, 72);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// cmdSave
			// 
			this.cmdSave.Location = new System.Drawing.Point(248, 72);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.TabIndex = 4;
			this.cmdSave.Text = "Save";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSave, true);
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// frmTemplateCreation
			// 
			this.AcceptButton = this.cmdSave;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(330, 103);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdSave);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cboFolder);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTemplateCreation";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Save as Template";
			this.ResumeLayout(false);
		}
		#endregion

		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			string name = txtName.Text.Trim();
			// Refuses an empty name or one with a character not allowed in file names, for example
			// "a/b".
			if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
			{
				MessageBox.Show(this, "Please enter a name that can be used as a file name.", "Save as Template");
				return;
			}
			// DataFolder is joined without a separator, so it must end with one: "C:\XSP\" with
			// Other Templates gives C:\XSP\Templates\Other Templates.
			string dir = PrinevikData.the.DataFolder + "Templates\\" + cboFolder.Text;
			string path = dir + "\\" + name + ".xse";
			// Answering No leaves the dialog open to pick another name.
			if (File.Exists(path)
				&& MessageBox.Show(this, "A template called " + name + " already exists. Replace it?", "Save as Template", MessageBoxButtons.YesNo) != DialogResult.Yes)
				return;
			Directory.CreateDirectory(dir);
			// A template carries no FTP or other publishing details.
			PrinevikImportExport.ExportWebsite(path, ws, false, true);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
