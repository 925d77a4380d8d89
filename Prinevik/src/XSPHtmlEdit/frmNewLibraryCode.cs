/*
 * Shows a dialog whose static getCode returns the text typed into the code box, or null on Cancel.
 * OK has no DialogResult of its own. cmdOk_Click checks the input, may store a new library entry,
 * and only then sets OK and closes, so an empty code box or a missing name keeps the dialog open.
 * The form has no AcceptButton, and the code box accepts Return and Tab, so those keys go into the
 * code instead of closing the dialog or moving focus.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPUtil;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPHtmlEdit
{
	/// <summary>
	/// Entry of a new code snippet to insert into the page; with a name it is also kept in the
	/// code library for "Insert From Library...".
	/// </summary>
	public sealed class frmNewLibraryCode : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtName;
		private System.Windows.Forms.CheckBox chkSave;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Gives the code entered, or null when cancelled.
		/// </summary>
		public static string getCode()
		{
			frmNewLibraryCode frm = new frmNewLibraryCode();
			string code = null;
			if (frm.ShowDialog() == DialogResult.OK)
				code = frm.txtCode.Text;
			frm.Dispose();
			return code;
		}

		public frmNewLibraryCode()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.TopDown);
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
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.txtName = new System.Windows.Forms.TextBox();
			this.chkSave = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Name:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// txtName
			// 
			this.txtName.Location = new System.Drawing.Point(56, 8);
			this.txtName.Name = "txtName";
			this.txtName.Size = new System.Drawing.Size(200, 20);
			this.txtName.TabIndex = 1;
			this.txtName.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtName, true);
			// 
			// chkSave
			// 
			this.chkSave.Checked = true;
			this.chkSave.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkSave.Location = new System.Drawing.Point(264, 8);
			this.chkSave.Name = "chkSave";
			this.chkSave.Size = new System.Drawing.Size(136, 20);
			this.chkSave.TabIndex = 2;
			this.chkSave.Text = "Save in the library";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkSave, true);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 3;
			this.label2.Text = "Code (HTML or script):";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// txtCode
			// 
			this.txtCode.AcceptsReturn = true;
			this.txtCode.AcceptsTab = true;
			this.txtCode.Location = new System.Drawing.Point(8, 48);
			this.txtCode.Multiline = true;
			this.txtCode.Name = "txtCode";
			this.txtCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtCode.Size = new System.Drawing.Size(392, 200);
			this.txtCode.TabIndex = 4;
			this.txtCode.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtCode, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 256);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 22);
			this.helpButton1.TabIndex = 7;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "CodeLibrary";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(248, 256);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 22);
			this.cmdOk.TabIndex = 5;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(328, 256);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 22);
			this.cmdCancel.TabIndex = 6;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// frmNewLibraryCode
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(408, 286);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.chkSave);
			this.Controls.Add(this.txtName);
			this.Controls.Add(this.label1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmNewLibraryCode";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert New Code";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Keeps the snippet in the library (when asked to) before closing; saving needs a name.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Code made only of whitespace counts as empty; no message is shown, and focus returns
			// to the code box.
			if (txtCode.Text.Trim().Length == 0)
			{
				txtCode.Focus();
				return;
			}
			if (chkSave.Checked)
			{
				// A name is required only when saving; with the box unchecked, the name check is
				// skipped entirely.
				if (txtName.Text.Trim().Length == 0)
				{
					MessageBox.Show(this, "Please enter a name for the library entry", "Missing Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
					txtName.Focus();
					return;
				}
				PrinevikDBCodeLibrary lib = new PrinevikDBCodeLibrary();
				// The name is trimmed, but the code is stored exactly as typed.
				lib.Name = txtName.Text.Trim();
				lib.Code = txtCode.Text;
				lib.assignKeyTable();
				lib.save();
				// Runs after save, so if save throws, the entry is never passed to addCodeLibrary.
				PrinevikDBCodeLibrary.addCodeLibrary(lib);
			}
			// Set only once every check has passed, which is what lets getCode tell OK from
			// Cancel.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
