using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Skybound.VisualStyles;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Find window for an HTML source box: Find Next (and F3 in the box) selects the next match
	/// after the current selection, wrapping round to the start once.
	/// </summary>
	public class frmFind : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.CheckBox chkMatchCase;
		private System.Windows.Forms.Button cmdFindNext;
		private System.Windows.Forms.Button cmdClose;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		private RichTextBox theTextBox = null;

		public frmFind()
		{
			InitializeComponent();
		}

		public RichTextBox TheTextBox
		{
			set { theTextBox = value; }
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
			this.label1 = new System.Windows.Forms.Label();
			this.txtFind = new System.Windows.Forms.TextBox();
			this.chkMatchCase = new System.Windows.Forms.CheckBox();
			this.cmdFindNext = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(64, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Find what";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// txtFind
			// 
			this.txtFind.Location = new System.Drawing.Point(80, 8);
			this.txtFind.Name = "txtFind";
			this.txtFind.Size = new System.Drawing.Size(152, 20);
			this.txtFind.TabIndex = 1;
			this.txtFind.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtFind, true);
			this.txtFind.TextChanged += new System.EventHandler(this.txtFind_TextChanged);
			// 
			// chkMatchCase
			// 
			this.chkMatchCase.Location = new System.Drawing.Point(80, 36);
			this.chkMatchCase.Name = "chkMatchCase";
			this.chkMatchCase.Size = new System.Drawing.Size(152, 20);
			this.chkMatchCase.TabIndex = 2;
			this.chkMatchCase.Text = "Match Case";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkMatchCase, true);
			// 
			// cmdFindNext
			// 
			this.cmdFindNext.Enabled = false;
			this.cmdFindNext.Location = new System.Drawing.Point(240, 8);
			this.cmdFindNext.Name = "cmdFindNext";
			this.cmdFindNext.TabIndex = 3;
			this.cmdFindNext.Text = "Find Next";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdFindNext, true);
			this.cmdFindNext.Click += new System.EventHandler(this.cmdFindNext_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(240, 36);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.TabIndex = 4;
			this.cmdClose.Text = "Close";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdClose, true);
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// frmFind
			// 
			this.AcceptButton = this.cmdFindNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(322, 67);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdFindNext);
			this.Controls.Add(this.chkMatchCase);
			this.Controls.Add(this.txtFind);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFind";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Find";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Finds the find text again after the selection (F3). With no find text yet it shows the
		/// window so one can be typed.
		/// </summary>
		public void doF3Search()
		{
			if (txtFind.Text.Length == 0)
			{
				Show();
				return;
			}
			if (theTextBox == null) return;

			RichTextBoxFinds opts = 0;
			if (chkMatchCase.Checked) opts |= RichTextBoxFinds.MatchCase;
			int start = theTextBox.SelectionStart + theTextBox.SelectionLength;
			if (start >= theTextBox.TextLength) start = 0;

			theTextBox.HideSelection = false;
			int found = theTextBox.Find(txtFind.Text, start, opts);
			if (found == -1 && start > 0)
				found = theTextBox.Find(txtFind.Text, 0, opts);
			if (found == -1)
				MessageBox.Show(this.Visible ? (IWin32Window)this : theTextBox, "Cannot find '" + txtFind.Text + "'", "Find");
			else
				// Selected here too: Mono's Find gives the place without selecting it.
				theTextBox.Select(found, txtFind.Text.Length);
		}

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// The owner keeps this window for the next Ctrl+F, so closing it by hand only hides it.
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Hide();
			}
			base.OnFormClosing(e);
		}

		private void cmdFindNext_Click(object sender, System.EventArgs e)
		{
			doF3Search();
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			Hide();
		}

		private void txtFind_TextChanged(object sender, System.EventArgs e)
		{
			cmdFindNext.Enabled = txtFind.Text.Length > 0;
		}
	}
}
