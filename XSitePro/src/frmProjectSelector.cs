/*
 * Shows a modal list of projects and returns the one the user picks, optionally with a name for a
 * website copy. Both public entry points go through select, which fills a fresh form, waits for it
 * and reads the choice back only on OK. The name box is shown only when a default name is given.
 * cmdOk_Click, also run by a double click on the list, keeps the dialog open until a project is
 * selected and, when the box is shown, a non-blank name is typed.
 */
namespace Prinevik.XSitePro
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Prinevik.XSPData.Entity;
	using Prinevik.XSPUtil;

	/// <summary>
	/// Asks for a project: where a website is moved to, or copied to under a new name.
	/// </summary>
	public class frmProjectSelector : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.ListBox lstProjects;
		private System.Windows.Forms.Label lblNewName;
		private System.Windows.Forms.TextBox txtNewName;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		/// <summary>The chosen project, or null when the user cancelled.</summary>
		public static PrinevikDBProject selectProject(IWin32Window owner, ArrayList projects, string msg, string helpTopic)
		{
			string newName;
			// newName is discarded here; with no default name the name box stays hidden and is
			// never checked.
			return select(owner, projects, msg, null, out newName, helpTopic);
		}

		/// <summary>The chosen project and, in newName, the copy's name; null when the user cancelled.</summary>
		public static PrinevikDBProject selectProjectWsCopy(IWin32Window owner, ArrayList projects, string msg, string defaultName, out string newName, string helpTopic)
		{
			return select(owner, projects, msg, defaultName, out newName, helpTopic);
		}

		private static PrinevikDBProject select(IWin32Window owner, ArrayList projects, string msg, string defaultName, out string newName, string helpTopic)
		{
			newName = null;
			// An empty list shows a notice and returns null without building the form, so callers
			// get the same result as a cancel.
			if (projects.Count == 0)
			{
				MessageBox.Show(owner, "There is no other project. Please create one first.", "Select Project", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return null;
			}
			frmProjectSelector form = new frmProjectSelector();
			form.lblMessage.Text = msg;
			form.helpButton1.TopicIDX = helpTopic;
			form.lstProjects.Items.AddRange(projects.ToArray());
			// Preselecting the first project lets OK or Enter succeed at once.
			form.lstProjects.SelectedIndex = 0;
			form.lblNewName.Visible = form.txtNewName.Visible = defaultName != null;
			form.txtNewName.Text = defaultName;
			PrinevikDBProject result = null;
			if (form.ShowDialog(owner) == DialogResult.OK)
			{
				result = (PrinevikDBProject)form.lstProjects.SelectedItem;
				// Trimmed, so "  Copy  " comes back as "Copy"; cmdOk_Click has already refused a
				// shown name that trims to empty.
				newName = form.txtNewName.Text.Trim();
			}
			form.Dispose();
			return result;
		}

		public frmProjectSelector()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			if (this.lstProjects.SelectedItem == null)
				return;
			if (this.txtNewName.Visible && this.txtNewName.Text.Trim().Length == 0)
			{
				MessageBox.Show(this, "Please enter a name for the new website.", "Select Project", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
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
			this.lblMessage = new System.Windows.Forms.Label();
			this.lstProjects = new System.Windows.Forms.ListBox();
			this.lblNewName = new System.Windows.Forms.Label();
			this.txtNewName = new System.Windows.Forms.TextBox();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblMessage.Location = new System.Drawing.Point(8, 8);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(296, 32);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "";
			// 
			// lstProjects
			// 
			this.lstProjects.DoubleClick += new System.EventHandler(this.cmdOk_Click);
			this.lstProjects.Location = new System.Drawing.Point(8, 44);
			this.lstProjects.Name = "lstProjects";
			this.lstProjects.Size = new System.Drawing.Size(296, 160);
			this.lstProjects.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lstProjects, true);
			// 
			// lblNewName
			// 
			this.lblNewName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblNewName.Location = new System.Drawing.Point(8, 212);
			this.lblNewName.Name = "lblNewName";
			this.lblNewName.Size = new System.Drawing.Size(72, 20);
			this.lblNewName.TabIndex = 2;
			this.lblNewName.Text = "New name";
			// 
			// txtNewName
			// 
			this.txtNewName.Location = new System.Drawing.Point(88, 212);
			this.txtNewName.Name = "txtNewName";
			this.txtNewName.Size = new System.Drawing.Size(216, 20);
			this.txtNewName.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtNewName, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 240);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(75, 23);
			this.helpButton1.TabIndex = 4;
			this.helpButton1.Text = "Help";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(149, 240);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 5;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			this.cmdOk.Location = new System.Drawing.Point(229, 240);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.TabIndex = 6;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			// 
			// frmProjectSelector
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(312, 271);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.txtNewName);
			this.Controls.Add(this.lblNewName);
			this.Controls.Add(this.lstProjects);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmProjectSelector";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select Project";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
