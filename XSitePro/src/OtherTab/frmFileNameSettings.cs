/*
 * Changes a site's file-naming settings while keeping links working: OK checks the space
 * character, records every page's current file name, applies the new settings, then asks each page
 * whose name changed to rename references from the old name to the new one. ShowDialog builds the
 * form behind a loading message, loads the site through setWebSite and disposes the form
 * afterwards.
 */
namespace Prinevik.XSitePro.OtherTab
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Prinevik.XSPData;
	using Prinevik.XSPData.Entity;
	using Prinevik.XSPUtil;

	/// <summary>
	/// File Naming: the extension of the page files, lower-case names, and the character that
	/// replaces spaces. Pages whose file name changes have the links to them renamed.
	/// </summary>
	public class frmFileNameSettings : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtExtension;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtSpaceCharacter;
		private System.Windows.Forms.CheckBox chkLowerCase;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		internal static void ShowDialog(PrinevikDBWebSite ws, uc_Website uc_Website1)
		{
			frmLoading.ShowMessage("Loading...", "Loading File Naming Settings...", true);
			frmFileNameSettings form = new frmFileNameSettings();
			form.setWebSite(ws);
			frmLoading.HideMessage();
			form.ShowDialog(uc_Website1);
			form.Dispose();
		}

		PrinevikDBWebSite ws = null;

		public frmFileNameSettings()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		public void setWebSite(PrinevikDBWebSite ws)
		{
			this.ws = ws;
			this.txtExtension.Text = ws.FileNameExtension;
			this.txtSpaceCharacter.Text = ws.FileNameSpaceCharacter;
			this.chkLowerCase.Checked = ws.ConvertFileNamesToLower;
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Leading dots are stripped after trimming, so ".html" and " html " both store html.
			string ext = this.txtExtension.Text.Trim().TrimStart('.');
			string space = this.txtSpaceCharacter.Text;
			// The character is accepted when getValidFileName, which replaces anything not allowed
			// with '_', hands it back unchanged; an empty box skips the check, and the box holds
			// at most one character.
			if (space.Length > 0 && PrinevikDBWebPage.getValidFileName(space, '_') != space)
			{
				MessageBox.Show(this, "'" + space + "' cannot be used in a file name.", "File Naming", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// old names first: the settings change every page's default name
			Hashtable oldNames = new Hashtable();
			foreach (PrinevikDBWebPage wp in ws.WebPages)
				oldNames[wp] = wp.getHtmlFileName();
			ws.FileNameExtension = ext;
			ws.FileNameSpaceCharacter = space;
			ws.ConvertFileNamesToLower = this.chkLowerCase.Checked;
			foreach (PrinevikDBWebPage wp in ws.WebPages)
			{
				string old = (string)oldNames[wp];
				// Pages with an empty previous name, or whose name is the same under the new
				// settings, are skipped; the names are passed to doRenamesX wrapped in double
				// quotes, with a fresh list for each page.
				if (old.Length > 0 && old != wp.getHtmlFileName())
					wp.doRenamesX(new ArrayList(), ws, "\"" + old + "\"", "\"" + wp.getHtmlFileName() + "\"");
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
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtExtension = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtSpaceCharacter = new System.Windows.Forms.TextBox();
			this.chkLowerCase = new System.Windows.Forms.CheckBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.txtExtension);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.txtSpaceCharacter);
			this.groupBox1.Controls.Add(this.chkLowerCase);
			this.groupBox1.Location = new System.Drawing.Point(8, 8);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(280, 112);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Page File Names";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox1, true);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(168, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "File extension (e.g. html, htm, php)";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtExtension
			// 
			this.txtExtension.Location = new System.Drawing.Point(184, 20);
			this.txtExtension.Name = "txtExtension";
			this.txtExtension.Size = new System.Drawing.Size(80, 20);
			this.txtExtension.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtExtension, true);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 48);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(168, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Character used in place of spaces";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// txtSpaceCharacter
			// 
			this.txtSpaceCharacter.Location = new System.Drawing.Point(184, 48);
			this.txtSpaceCharacter.MaxLength = 1;
			this.txtSpaceCharacter.Name = "txtSpaceCharacter";
			this.txtSpaceCharacter.Size = new System.Drawing.Size(24, 20);
			this.txtSpaceCharacter.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtSpaceCharacter, true);
			// 
			// chkLowerCase
			// 
			this.chkLowerCase.Location = new System.Drawing.Point(8, 76);
			this.chkLowerCase.Name = "chkLowerCase";
			this.chkLowerCase.Size = new System.Drawing.Size(256, 24);
			this.chkLowerCase.TabIndex = 4;
			this.chkLowerCase.Text = "Convert file names to lower case";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkLowerCase, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(212, 128);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.TabIndex = 1;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(132, 128);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 128);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.TabIndex = 3;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "FileNaming";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmFileNameSettings
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(296, 159);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmFileNameSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "File Naming";
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
