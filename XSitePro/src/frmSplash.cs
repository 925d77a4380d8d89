/*
 * A static splash field, guarded by splashLock, holds the one open window: ShowSplash fills it and
 * paints the form at once, and HideSplash empties it inside the lock and closes the form outside
 * it.
 */
namespace Prinevik.XSitePro
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// The window shown while the program starts, with its version and copyright. One at a time;
	/// HideSplash may be called from any thread and more than once.
	/// </summary>
	internal sealed class frmSplash : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Label lblVersion;
		private System.ComponentModel.Container components = null;

		private static frmSplash splash = null;
		private static object splashLock = new object();

		public static void ShowSplash(string versionText)
		{
			lock (splashLock)
			{
				if (splash != null)
					return;
				splash = new frmSplash();
				splash.lblVersion.Text = versionText;
				splash.Show();
				splash.Refresh();
			}
			// Runs the message queue once so the new window is drawn before startup carries on.
			Application.DoEvents();
		}

		public static void HideSplash()
		{
			frmSplash frm;
			lock (splashLock)
			{
				frm = splash;
				splash = null;
			}
			if (frm == null)
				return;
			// From a thread other than the window's own, Close is queued with BeginInvoke rather
			// than waited for.
			if (frm.InvokeRequired)
				frm.BeginInvoke(new MethodInvoker(frm.Close));
			else
				frm.Close();
		}

		private frmSplash()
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
			this.lblTitle = new System.Windows.Forms.Label();
			this.lblVersion = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold);
			this.lblTitle.ForeColor = System.Drawing.Color.Navy;
			this.lblTitle.Location = new System.Drawing.Point(16, 16);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(328, 40);
			this.lblTitle.TabIndex = 0;
			this.lblTitle.Text = "XSite Pro";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblVersion
			// 
			this.lblVersion.Location = new System.Drawing.Point(16, 64);
			this.lblVersion.Name = "lblVersion";
			this.lblVersion.Size = new System.Drawing.Size(328, 88);
			this.lblVersion.TabIndex = 1;
			this.lblVersion.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// frmSplash
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(360, 168);
			this.Controls.Add(this.lblVersion);
			this.Controls.Add(this.lblTitle);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.ControlBox = false;
			this.Name = "frmSplash";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XSite Pro";
			this.TopMost = true;
			this.ResumeLayout(false);
		}
		#endregion
	}
}
