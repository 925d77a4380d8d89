/*
 * Shows one topmost progress window shared by the whole process through the static frm field, with
 * every access guarded by a lock on the type object. ShowMessage creates or reuses the window and
 * sets its caption and first message. UpdateMessage scrolls later messages up through five label
 * lines. HideMessage waits until at least half a second after the window was created, then closes
 * and disposes it. theIWin32Window exposes the open window, or null when none is open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace Prinevik.XSPData
{
	public class frmLoading : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblHead;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		/// <summary>
		/// Earliest moment HideMessage will close the window.
		/// </summary>
		private DateTime dtClose = DateTime.MinValue;

		public static void ShowMessage(string caption, string message, bool centered)
		{
			lock(typeof(frmLoading))
			{
				
				if (frm == null)
				{
					frm = new frmLoading();
					// The alignment applies to all five message lines.
					if (centered)
						frm.label1.TextAlign = frm.label2.TextAlign = frm.label3.TextAlign = frm.label4.TextAlign = frm.label5.TextAlign = ContentAlignment.MiddleCenter;
					else
						frm.label1.TextAlign = frm.label2.TextAlign = frm.label3.TextAlign = frm.label4.TextAlign = frm.label5.TextAlign = ContentAlignment.MiddleLeft;
					frm.lblHead.Text  = caption;
					frm.label3.Text  = message;
					// The message starts on the middle line with the other lines blank; resetting
					// i restarts the scroll sequence in UpdateMessage.
					frm.label1.Text = frm.label2.Text = frm.label4.Text = frm.label5.Text = "";
					frm.i = 0;
					frm.Show();
					frm.Refresh();
				}
				else
				{
					if (centered)
						frm.label1.TextAlign = frm.label2.TextAlign = frm.label3.TextAlign = frm.label4.TextAlign = frm.label5.TextAlign = ContentAlignment.MiddleCenter;
					else
						frm.label1.TextAlign = frm.label2.TextAlign = frm.label3.TextAlign = frm.label4.TextAlign = frm.label5.TextAlign = ContentAlignment.MiddleLeft;
					frm.lblHead.Text  = caption;
					frm.label3.Text  = message;
					frm.label1.Text = frm.label2.Text = frm.label4.Text = frm.label5.Text = "";
					frm.i = 0;
					frm.Refresh();
				}		
			}
		}

		public static void UpdateMessage(string message)
		{
			lock (typeof(frmLoading))
			{
				if (frm != null)
				{
					if (frm.i == 0)
						frm.label4.Text = message;
					else if (frm.i < 4)
					{
						frm.label1.Text = frm.label2.Text;
						frm.label2.Text = frm.label3.Text;
						frm.label3.Text = frm.label4.Text;
						frm.label4.Text = message;
					}
					else
					{
						frm.label1.Text = frm.label2.Text;
						frm.label2.Text = frm.label3.Text;
						frm.label3.Text = frm.label4.Text;
						frm.label4.Text = frm.label5.Text;
						frm.label5.Text = message;
					}
					frm.i++;
					frm.Refresh();
				}		
			}		
		}
		
		public static IWin32Window theIWin32Window
		{
			// Any exception while locking is swallowed and null is returned.
			get {
				try
				{
					lock(typeof(frmLoading))
					{
						if (frm != null)
							return frm;
					}
				}
				catch (Exception)
				{}
				return null;
			}
		}
		
		public static void HideMessage()
		{
			try
			{
				lock(typeof(frmLoading))
				{
					if (frm != null)
					{
						// Pumps messages while waiting so the window keeps painting; other threads
						// calling these methods block on the lock until the window closes.
						while (DateTime.Now < frm.DtClose)
						{
							Application.DoEvents();
							Thread.Sleep(10);
						}

						// Checked again because DoEvents can run other handlers on this thread,
						// where the lock is re-entrant, and one of them may already have hidden
						// the window.
						if (frm != null)
						{
							frm.Close();
							frm.Dispose();
							frm = null;
						}
					}		
				}
			}
			catch (Exception)
			{}
		}

		public DateTime DtClose
		{
			get {return dtClose;}
		}

		public frmLoading()
		{
			InitializeComponent();
			// Measured from construction, not from Show, so reusing the window through ShowMessage
			// does not restart the delay.
			dtClose = DateTime.Now.AddMilliseconds(500);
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
			this.label1 = new System.Windows.Forms.Label();
			this.lblHead = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(0, 20);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(274, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "Loading Website...";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lblHead
			// 
			this.lblHead.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.lblHead.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblHead.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblHead.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.lblHead.Location = new System.Drawing.Point(0, 0);
			this.lblHead.Name = "lblHead";
			this.lblHead.Size = new System.Drawing.Size(274, 20);
			this.lblHead.TabIndex = 1;
			this.lblHead.Text = "Saving...";
			this.lblHead.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(0, 32);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(274, 12);
			this.label2.TabIndex = 2;
			this.label2.Text = "Loading Website...";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.Dock = System.Windows.Forms.DockStyle.Top;
			this.label3.Location = new System.Drawing.Point(0, 44);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(274, 12);
			this.label3.TabIndex = 3;
			this.label3.Text = "Loading Website...";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.Location = new System.Drawing.Point(0, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(274, 12);
			this.label4.TabIndex = 4;
			this.label4.Text = "Loading Website...";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label5
			// 
			this.label5.Dock = System.Windows.Forms.DockStyle.Top;
			this.label5.Location = new System.Drawing.Point(0, 68);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(274, 12);
			this.label5.TabIndex = 5;
			this.label5.Text = "Loading Website...";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// frmLoading
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(274, 82);
			this.ControlBox = false;
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.lblHead);
			this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLoading";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.TopMost = true;
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The single shared instance; null when no window is shown.
		/// </summary>
		private static frmLoading frm = null;
		/// <summary>
		/// Number of UpdateMessage calls since the last ShowMessage; it chooses which lines scroll.
		/// </summary>
		private int i = 0;
	}
}
