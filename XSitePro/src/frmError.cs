/*
 * The static ShowDialog builds the form, fills it from the exception through setError, shows it
 * modally without an owner and disposes it after it closes. The label gets only ex.Message. The
 * read-only box gets ex.ToString(), which adds the exception type, stack trace and inner
 * exceptions.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Shows an unexpected error: its message, and its details (type, stack) for a support request.
	/// </summary>
	public class frmError : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.TextBox txtDetails;
		private System.Windows.Forms.Button cmdOK;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		public static void ShowDialog(Exception ex)
		{
			frmError form = new frmError();
			form.setError(ex);
			form.ShowDialog();
			form.Dispose();
		}

		public frmError()
		{
			InitializeComponent();
		}

		private void setError(Exception ex)
		{
			this.lblMessage.Text = "Sorry, an error has occurred:" + Environment.NewLine + ex.Message;
			// Both break styles are first reduced to \n, then expanded to Environment.NewLine,
			// which a multiline TextBox needs to show line breaks. Example: "a\r\nb\nc" becomes
			// "a\nb\nc", then "a\r\nb\r\nc".
			this.txtDetails.Text = ex.ToString().Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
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
			this.txtDetails = new System.Windows.Forms.TextBox();
			this.cmdOK = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(8, 8);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(424, 48);
			this.lblMessage.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblMessage, true);
			// 
			// txtDetails
			// 
			this.txtDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.txtDetails.Location = new System.Drawing.Point(8, 64);
			this.txtDetails.Multiline = true;
			this.txtDetails.Name = "txtDetails";
			this.txtDetails.ReadOnly = true;
			this.txtDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.txtDetails.Size = new System.Drawing.Size(424, 160);
			this.txtDetails.TabIndex = 1;
			this.txtDetails.WordWrap = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtDetails, true);
			// 
			// cmdOK
			// 
			this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOK.Location = new System.Drawing.Point(357, 232);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOK, true);
			// 
			// frmError
			// 
			this.AcceptButton = this.cmdOK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOK;
			this.ClientSize = new System.Drawing.Size(440, 263);
			this.Controls.Add(this.cmdOK);
			this.Controls.Add(this.txtDetails);
			this.Controls.Add(this.lblMessage);
			this.MinimizeBox = false;
			this.Name = "frmError";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Error";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
