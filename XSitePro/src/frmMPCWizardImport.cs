/*
 * Shows a modal dialog where the user types a block of keywords or loads them in one piece from a
 * chosen file, then returns that text to the caller. getKeywordList creates the form, shows it
 * over the owner and reads the text box only when the dialog ended with OK. The OK and Cancel
 * handlers set the matching result before closing, and the text box stays editable after a file
 * load.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPData;
using Prinevik.XSPHtmlEdit;
using Prinevik.XSPData.Entity;
using System.IO;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Summary description for frmMPCWizardImport.
	/// </summary>
	public class frmMPCWizardImport : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdCSV;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.TextBox txtKeywords;

		/// <summary>
		/// Returns the text box contents exactly as entered, without splitting it into keywords;
		/// returns an empty string when the user cancels or closes the dialog.
		/// </summary>
		public static string getKeywordList(IWin32Window owner)
		{
			string ret = "";
			using (frmMPCWizardImport frm = new frmMPCWizardImport())
			{
				if (frm.ShowDialog(owner) == DialogResult.OK)
				{
					// Read inside the using block, while the form still exists.
					ret = frm.txtKeywords.Text;
				}
			}
			return ret;
		}
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components=null;

		public frmMPCWizardImport()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMPCWizardImport));
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdCSV = new System.Windows.Forms.Button();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOK.Location = new System.Drawing.Point(355, 339);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(275, 339);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdCSV
            // 
            this.cmdCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdCSV.Location = new System.Drawing.Point(3, 339);
            this.cmdCSV.Name = "cmdCSV";
            this.cmdCSV.Size = new System.Drawing.Size(136, 23);
            this.cmdCSV.TabIndex = 2;
            this.cmdCSV.Text = "Load from CSV File...";
            this.cmdCSV.Click += new System.EventHandler(this.cmdCSV_Click);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Filter = "CSV Files|*.csv;*.txt|All Files|*.*";
            this.openFileDialog1.Title = "Import Keywords";
            // 
            // txtKeywords
            // 
            this.txtKeywords.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtKeywords.Location = new System.Drawing.Point(3, 3);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtKeywords.Size = new System.Drawing.Size(426, 332);
            this.txtKeywords.TabIndex = 3;
            this.txtKeywords.Text = "";
            this.txtKeywords.WordWrap = false;
            // 
            // frmMPCWizardImport
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdCancel;
            this.ClientSize = new System.Drawing.Size(432, 365);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                        this.txtKeywords,
                        this.cmdCSV,
                        this.cmdCancel,
                        this.cmdOK});
            this.DockPadding.Bottom = 30;
            this.DockPadding.Left = 3;
            this.DockPadding.Right = 3;
            this.DockPadding.Top = 3;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmMPCWizardImport";
            this.Text = "Import...";
            this.ResumeLayout(false);
        }
		#endregion

		private void cmdCSV_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				try
				{
					// The whole file replaces any text already in the box; columns and separators
					// are not parsed.
					using(StreamReader tr = new StreamReader(openFileDialog1.FileName)){
						txtKeywords.Text = tr.ReadToEnd();
					}
				}
				catch (Exception ex)
				{
					// On a failed read the earlier text is left unchanged.
					MessageBox.Show(this, "Could not import from " + openFileDialog1.FileName + Environment.NewLine + ex.Message, "Import Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void cmdOK_Click(object sender, System.EventArgs e)
		{
			// Setting OK before Close is what makes getKeywordList accept the text.
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
