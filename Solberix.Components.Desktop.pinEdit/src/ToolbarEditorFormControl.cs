/*
 * Lets a designer edit toolbar code as one line of text: the Toolbar setter shows the given value
 * in the box, and OK replaces the value with the trimmed text, while Cancel only closes and keeps
 * the value that was given.
 */
using System;
using System.Windows.Forms;

namespace Solberix.Components.Desktop.pinEdit
{
	/// <summary>
	/// Design-time dialog of ToolbarEditorControl: edits the toolbar code of ConfigToolbar (toolbars
	/// separated by ";", each a T or B position letter and its item keys, as ToolbarsControl writes
	/// it). OK takes the typed code; Cancel leaves Toolbar as it was given.
	/// </summary>
	public class ToolbarEditorFormControl : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblToolbar;
		private System.Windows.Forms.TextBox txtToolbar;
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private object m_oToolbar;

		public ToolbarEditorFormControl()
		{
			InitializeComponent();
		}

		public object Toolbar
		{
			get
			{
				return m_oToolbar;
			}
			set
			{
				m_oToolbar = value;
				txtToolbar.Text = Convert.ToString(value);
			}
		}

		private void InitializeComponent()
		{
			this.lblToolbar = new System.Windows.Forms.Label();
			this.txtToolbar = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// lblToolbar
			//
			this.lblToolbar.Location = new System.Drawing.Point(8, 8);
			this.lblToolbar.Name = "lblToolbar";
			this.lblToolbar.Size = new System.Drawing.Size(320, 16);
			this.lblToolbar.TabIndex = 0;
			this.lblToolbar.Text = "Toolbars (T or B, then the item keys; \";\" between toolbars):";
			//
			// txtToolbar
			//
			this.txtToolbar.Location = new System.Drawing.Point(8, 28);
			this.txtToolbar.Name = "txtToolbar";
			this.txtToolbar.Size = new System.Drawing.Size(320, 20);
			this.txtToolbar.TabIndex = 1;
			//
			// cmdOK
			//
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(172, 60);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			//
			// cmdCancel
			//
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(253, 60);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			//
			// ToolbarEditorFormControl
			//
			this.AcceptButton = this.cmdOK;
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(336, 92);
			this.Controls.Add(this.lblToolbar);
			this.Controls.Add(this.txtToolbar);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.cmdCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ToolbarEditorFormControl";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Toolbar";
			this.ResumeLayout(false);
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// This runs before the dialog closes with OK, so a caller reading Toolbar afterwards
			// gets a string, e.g. "  T1 " comes back as "T1".
			m_oToolbar = txtToolbar.Text.Trim();
		}
	}
}
