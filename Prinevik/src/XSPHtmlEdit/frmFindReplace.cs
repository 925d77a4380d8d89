/*
 * Searches and edits a RichTextBox handed in through StartBox, and uses that box's own selection
 * as the state shared by Find Next, Replace and the status label. findNext starts just past the
 * current selection and wraps once to offset 0. Replace swaps the selection only while it still
 * equals the find text, then searches on. Replace All walks from offset 0 and steps past each
 * inserted replacement. The three action buttons are enabled only while the find text is
 * non-empty.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Skybound.VisualStyles;

namespace Prinevik.XSPHtmlEdit
{
	/// <summary>
	/// Find and replace window for the HTML source box (Ctrl+H): Find Next selects the next match
	/// after the selection, Replace replaces the selected match and finds the next, Replace All
	/// replaces every match in the box.
	/// </summary>
	public class frmFindReplace : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtFind;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtReplace;
		private System.Windows.Forms.CheckBox chkMatchCase;
		private System.Windows.Forms.Label lblStatus;
		private System.Windows.Forms.Button cmdFindNext;
		private System.Windows.Forms.Button cmdReplace;
		private System.Windows.Forms.Button cmdReplaceAll;
		private System.Windows.Forms.Button cmdClose;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Null until StartBox is set, and every action returns without doing anything while it is
		/// null.
		/// </summary>
		private RichTextBox startBox = null;

		public frmFindReplace()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Write-only, so the caller must set it before the user presses any button.
		/// </summary>
		public RichTextBox StartBox
		{
			set { startBox = value; }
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
			this.label2 = new System.Windows.Forms.Label();
			this.txtReplace = new System.Windows.Forms.TextBox();
			this.chkMatchCase = new System.Windows.Forms.CheckBox();
			this.lblStatus = new System.Windows.Forms.Label();
			this.cmdFindNext = new System.Windows.Forms.Button();
			this.cmdReplace = new System.Windows.Forms.Button();
			this.cmdReplaceAll = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 16);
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
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 39);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 16);
			this.label2.TabIndex = 2;
			this.label2.Text = "Replace with";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// txtReplace
			// 
			this.txtReplace.Location = new System.Drawing.Point(80, 36);
			this.txtReplace.Name = "txtReplace";
			this.txtReplace.Size = new System.Drawing.Size(152, 20);
			this.txtReplace.TabIndex = 3;
			this.txtReplace.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtReplace, true);
			// 
			// chkMatchCase
			// 
			this.chkMatchCase.Location = new System.Drawing.Point(80, 64);
			this.chkMatchCase.Name = "chkMatchCase";
			this.chkMatchCase.Size = new System.Drawing.Size(152, 20);
			this.chkMatchCase.TabIndex = 4;
			this.chkMatchCase.Text = "Match Case";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkMatchCase, true);
			// 
			// lblStatus
			// 
			this.lblStatus.Location = new System.Drawing.Point(8, 92);
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.Size = new System.Drawing.Size(224, 16);
			this.lblStatus.TabIndex = 9;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblStatus, true);
			// 
			// cmdFindNext
			// 
			this.cmdFindNext.Enabled = false;
			this.cmdFindNext.Location = new System.Drawing.Point(240, 8);
			this.cmdFindNext.Name = "cmdFindNext";
			this.cmdFindNext.Size = new System.Drawing.Size(80, 23);
			this.cmdFindNext.TabIndex = 5;
			this.cmdFindNext.Text = "Find Next";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdFindNext, true);
			this.cmdFindNext.Click += new System.EventHandler(this.cmdFindNext_Click);
			// 
			// cmdReplace
			// 
			this.cmdReplace.Enabled = false;
			this.cmdReplace.Location = new System.Drawing.Point(240, 36);
			this.cmdReplace.Name = "cmdReplace";
			this.cmdReplace.Size = new System.Drawing.Size(80, 23);
			this.cmdReplace.TabIndex = 6;
			this.cmdReplace.Text = "Replace";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdReplace, true);
			this.cmdReplace.Click += new System.EventHandler(this.cmdReplace_Click);
			// 
			// cmdReplaceAll
			// 
			this.cmdReplaceAll.Enabled = false;
			this.cmdReplaceAll.Location = new System.Drawing.Point(240, 64);
			this.cmdReplaceAll.Name = "cmdReplaceAll";
			this.cmdReplaceAll.Size = new System.Drawing.Size(80, 23);
			this.cmdReplaceAll.TabIndex = 7;
			this.cmdReplaceAll.Text = "Replace All";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdReplaceAll, true);
			this.cmdReplaceAll.Click += new System.EventHandler(this.cmdReplaceAll_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(240, 92);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(80, 23);
			this.cmdClose.TabIndex = 8;
			this.cmdClose.Text = "Close";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdClose, true);
			// 
			// frmFindReplace
			// 
			this.AcceptButton = this.cmdFindNext;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(330, 123);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.cmdReplaceAll);
			this.Controls.Add(this.cmdReplace);
			this.Controls.Add(this.cmdFindNext);
			this.Controls.Add(this.lblStatus);
			this.Controls.Add(this.chkMatchCase);
			this.Controls.Add(this.txtReplace);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtFind);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFindReplace";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Replace";
			this.ResumeLayout(false);
		}
		#endregion

		private RichTextBoxFinds findOptions
		{
			// Every Find call uses this value, so searching agrees with the case rule in
			// selectionMatches.
			get { return chkMatchCase.Checked ? RichTextBoxFinds.MatchCase : RichTextBoxFinds.None; }
		}

		/// <summary>
		/// Selects the next match after the selection, wrapping round to the start once; false
		/// when there is none.
		/// </summary>
		private bool findNext()
		{
			if (startBox == null || txtFind.Text.Length == 0) return false;
			// The search starts after the selection so that a match which is already selected is
			// not found again; a selection at 10 with length 4 gives a start of 14.
			int start = startBox.SelectionStart + startBox.SelectionLength;
			// A start at or past the end could find nothing, so it is moved to 0; this also covers
			// an empty box.
			if (start >= startBox.TextLength) start = 0;
			// Keeps the match highlighted in the box while focus stays on this form.
			startBox.HideSelection = false;
			int found = startBox.Find(txtFind.Text, start, findOptions);
			// The second search runs only when the first did not already start at 0, so the box is
			// scanned around at most once.
			if (found == -1 && start > 0)
				found = startBox.Find(txtFind.Text, 0, findOptions);
			if (found == -1)
			{
				lblStatus.Text = "Cannot find '" + txtFind.Text + "'";
				return false;
			}
			// Selected here too: Mono's Find gives the place without selecting it.
			startBox.Select(found, txtFind.Text.Length);
			lblStatus.Text = "";
			return true;
		}

		/// <summary>
		/// True when the selection is a match of the find text, so Replace changes only what was found.
		/// </summary>
		private bool selectionMatches()
		{
			// Case is ignored unless Match Case is checked, matching findOptions; an empty
			// selection never counts as a match.
			return startBox.SelectionLength > 0
				&& string.Compare(startBox.SelectedText, txtFind.Text, !chkMatchCase.Checked) == 0;
		}

		private void cmdFindNext_Click(object sender, System.EventArgs e)
		{
			findNext();
		}

		private void cmdReplace_Click(object sender, System.EventArgs e)
		{
			if (startBox == null) return;
			// A selection that is no longer a match is left untouched, and the button then only
			// moves on to the next match.
			if (selectionMatches())
				startBox.SelectedText = txtReplace.Text;
			// After the replacement the selection is collapsed at the end of the inserted text, so
			// the next search starts there.
			findNext();
		}

		/// <summary>
		/// Replaces from the start to the end of the box; a replacement holding the find text is
		/// not searched again.
		/// </summary>
		private void cmdReplaceAll_Click(object sender, System.EventArgs e)
		{
			if (startBox == null || txtFind.Text.Length == 0) return;
			int count = 0;
			// Always starts at 0, whatever the current selection is.
			int found = startBox.Find(txtFind.Text, 0, findOptions);
			while (found != -1)
			{
				startBox.Select(found, txtFind.Text.Length);
				startBox.SelectedText = txtReplace.Text;
				count++;
				// Resuming after the inserted text skips any find text inside the replacement;
				// replacing "a" with "aa" at offset 3 resumes at 5. The loop ends once that point
				// reaches the end of the box.
				found = found + txtReplace.Text.Length < startBox.TextLength ? startBox.Find(txtFind.Text, found + txtReplace.Text.Length, findOptions) : -1;
			}
			// Reports "0 replaced" when nothing matched.
			lblStatus.Text = count + " replaced";
		}

		private void txtFind_TextChanged(object sender, System.EventArgs e)
		{
			// All three buttons start disabled in InitializeComponent and follow the find text
			// from then on.
			cmdFindNext.Enabled = cmdReplace.Enabled = cmdReplaceAll.Enabled = txtFind.Text.Length > 0;
		}
	}
}
