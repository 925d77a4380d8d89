/*
 * Shows a fixed message and one Close button. Close is both the accept and the cancel button and
 * gives DialogResult.Cancel, so Enter, Escape and a click all end the dialog with Cancel.
 */
namespace Prinevik.XSitePro
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// Help→Staff Register (staff copies only). Making registration codes is not part of this
	/// build: the form only says so (see the README).
	/// </summary>
	internal sealed class frmStaffRegister : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Button cmdClose;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		public frmStaffRegister()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmStaffRegister));
			this.lblMessage = new System.Windows.Forms.Label();
			this.cmdClose = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(8, 8);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(296, 48);
			this.lblMessage.TabIndex = 0;
			this.lblMessage.Text = "Staff registration is not part of this build: it makes no registration codes.";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblMessage, true);
			// 
			// cmdClose
			// 
			this.cmdClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdClose.Location = new System.Drawing.Point(229, 64);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.TabIndex = 1;
			this.cmdClose.Text = "Close";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdClose, true);
			// 
			// frmStaffRegister
			// 
			this.AcceptButton = this.cmdClose;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdClose;
			this.ClientSize = new System.Drawing.Size(312, 95);
			this.Controls.Add(this.cmdClose);
			this.Controls.Add(this.lblMessage);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmStaffRegister";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Staff Register";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
