/*
 * Asks whether one existing page may be overwritten and returns the answer as a DialogResultX.
 * getResult builds the form, puts the file name into the message, shows it modally, reads the
 * stored answer and disposes the form. Each answer button goes through answer, which stores its
 * value and ends the modal loop. Cancel, Esc and the close box never call answer, so they report
 * the field's initial Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Skybound.VisualStyles;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Asks whether an existing page may be overwritten, with answers for this file and for all
	/// the files still to come.
	/// </summary>
	public class frmYesNoAll : System.Windows.Forms.Form
	{
		/// <summary>
		/// These values carry the actual answer, while the form's own DialogResult only ends
		/// ShowDialog.
		/// </summary>
		public enum DialogResultX
		{
			Yes,
			YesAll,
			No,
			NoAll,
			Cancel
		}

		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button cmdYes;
		private System.Windows.Forms.Button cmdYesAll;
		private System.Windows.Forms.Button cmdNo;
		private System.Windows.Forms.Button cmdNoAll;
		private System.Windows.Forms.Button cmdCancel;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// This starts as Cancel so that closing the dialog without pressing an answer button
		/// reports Cancel.
		/// </summary>
		private DialogResultX result = DialogResultX.Cancel;

		public frmYesNoAll()
		{
			InitializeComponent();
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
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.cmdYes = new System.Windows.Forms.Button();
			this.cmdYesAll = new System.Windows.Forms.Button();
			this.cmdNo = new System.Windows.Forms.Button();
			this.cmdNoAll = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(8, 8);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(392, 40);
			this.lblMessage.TabIndex = 5;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblMessage, true);
			// 
			// cmdYes
			// 
			this.cmdYes.Location = new System.Drawing.Point(8, 56);
			this.cmdYes.Name = "cmdYes";
			this.cmdYes.TabIndex = 0;
			this.cmdYes.Text = "Yes";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdYes, true);
			this.cmdYes.Click += new System.EventHandler(this.cmdYes_Click);
			// 
			// cmdYesAll
			// 
			this.cmdYesAll.Location = new System.Drawing.Point(88, 56);
			this.cmdYesAll.Name = "cmdYesAll";
			this.cmdYesAll.TabIndex = 1;
			this.cmdYesAll.Text = "Yes to All";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdYesAll, true);
			this.cmdYesAll.Click += new System.EventHandler(this.cmdYesAll_Click);
			// 
			// cmdNo
			// 
			this.cmdNo.Location = new System.Drawing.Point(168, 56);
			this.cmdNo.Name = "cmdNo";
			this.cmdNo.TabIndex = 2;
			this.cmdNo.Text = "No";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdNo, true);
			this.cmdNo.Click += new System.EventHandler(this.cmdNo_Click);
			// 
			// cmdNoAll
			// 
			this.cmdNoAll.Location = new System.Drawing.Point(248, 56);
			this.cmdNoAll.Name = "cmdNoAll";
			this.cmdNoAll.TabIndex = 3;
			this.cmdNoAll.Text = "No to All";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdNoAll, true);
			this.cmdNoAll.Click += new System.EventHandler(this.cmdNoAll_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(328, 56);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// frmYesNoAll
			// 
			this.AcceptButton = this.cmdYes;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(410, 87);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdNoAll);
			this.Controls.Add(this.cmdNo);
			this.Controls.Add(this.cmdYesAll);
			this.Controls.Add(this.cmdYes);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmYesNoAll";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Page Already Exists";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Asks about one file; closing the window counts as Cancel.
		/// </summary>
		public static DialogResultX getResult(string fileName, IWin32Window owner)
		{
			frmYesNoAll frm = new frmYesNoAll();
			frm.lblMessage.Text = "The page '" + fileName + "' already exists. Do you want to replace it?";
			frm.ShowDialog(owner);
			// The answer is read before Dispose; ShowDialog does not dispose the form, so the
			// field can still be read here.
			DialogResultX result = frm.result;
			frm.Dispose();
			return result;
		}

		private void answer(DialogResultX value)
		{
			result = value;
			// Setting DialogResult on a modal form hides it and returns from ShowDialog, so no
			// Close call is needed.
			this.DialogResult = DialogResult.OK;
		}

		private void cmdYes_Click(object sender, System.EventArgs e)
		{
			answer(DialogResultX.Yes);
		}

		private void cmdYesAll_Click(object sender, System.EventArgs e)
		{
			answer(DialogResultX.YesAll);
		}

		private void cmdNo_Click(object sender, System.EventArgs e)
		{
			answer(DialogResultX.No);
		}

		private void cmdNoAll_Click(object sender, System.EventArgs e)
		{
			answer(DialogResultX.NoAll);
		}
	}
}
