/*
 * Fills a list with the entries of PrinevikDBCodeLibrary.CodeLibraries and shows the selected
 * entry's code read-only below it. The list holds the entries themselves, so the chosen item is
 * cast back to read its Code. The static getCode creates, shows and disposes the form in one call.
 * OK, Enter or a double-click on an entry closes the dialog with OK.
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
	/// Lists the code library by name with the chosen snippet's code shown below.
	/// </summary>
	public sealed class frmLibraryCodeSelector : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListBox lstCodeLibraries;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Gives the code of the snippet chosen, or null when cancelled.
		/// </summary>
		public static string getCode()
		{
			frmLibraryCodeSelector frm = new frmLibraryCodeSelector();
			string code = null;
			// The null check means a dialog that closes with OK but has nothing selected gives
			// null, the same as Cancel.
			if (frm.ShowDialog() == DialogResult.OK && frm.lstCodeLibraries.SelectedItem != null)
				code = ((PrinevikDBCodeLibrary)frm.lstCodeLibraries.SelectedItem).Code;
			// Disposed only after the selected item has been read from the list.
			frm.Dispose();
			return code;
		}

		public frmLibraryCodeSelector()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.TopDown);
			// Set before any items are added so that each entry is listed by its Name property.
			lstCodeLibraries.DisplayMember = "Name";
			foreach (PrinevikDBCodeLibrary lib in PrinevikDBCodeLibrary.CodeLibraries)
				lstCodeLibraries.Items.Add(lib);
			// Selecting the first entry raises SelectedIndexChanged, which fills txtCode with that
			// entry's code.
			if (lstCodeLibraries.Items.Count > 0)
				lstCodeLibraries.SelectedIndex = 0;
			// With an empty library OK stays disabled, so only Cancel can close the dialog and
			// getCode returns null.
			cmdOk.Enabled = lstCodeLibraries.Items.Count > 0;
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
			this.lstCodeLibraries = new System.Windows.Forms.ListBox();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// lstCodeLibraries
			// 
			this.lstCodeLibraries.Location = new System.Drawing.Point(8, 8);
			this.lstCodeLibraries.Name = "lstCodeLibraries";
			this.lstCodeLibraries.Size = new System.Drawing.Size(392, 108);
			this.lstCodeLibraries.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lstCodeLibraries, true);
			this.lstCodeLibraries.SelectedIndexChanged += new System.EventHandler(this.lstCodeLibraries_SelectedIndexChanged);
			this.lstCodeLibraries.DoubleClick += new System.EventHandler(this.lstCodeLibraries_DoubleClick);
			// 
			// txtCode
			// 
			this.txtCode.Location = new System.Drawing.Point(8, 120);
			this.txtCode.Multiline = true;
			this.txtCode.Name = "txtCode";
			this.txtCode.ReadOnly = true;
			this.txtCode.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtCode.Size = new System.Drawing.Size(392, 128);
			this.txtCode.TabIndex = 1;
			this.txtCode.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtCode, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 256);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 22);
			this.helpButton1.TabIndex = 4;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "CodeLibrary";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(248, 256);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 22);
			this.cmdOk.TabIndex = 2;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(328, 256);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 22);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// frmLibraryCodeSelector
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(408, 286);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.txtCode);
			this.Controls.Add(this.lstCodeLibraries);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLibraryCodeSelector";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert From Library";
			this.ResumeLayout(false);
		}
		#endregion

		private void lstCodeLibraries_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PrinevikDBCodeLibrary lib = (PrinevikDBCodeLibrary)lstCodeLibraries.SelectedItem;
			// With no selection the code box is emptied.
			txtCode.Text = lib == null ? "" : lib.Code;
		}

		private void lstCodeLibraries_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click with nothing selected leaves the dialog open.
			if (lstCodeLibraries.SelectedItem == null)
				return;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
