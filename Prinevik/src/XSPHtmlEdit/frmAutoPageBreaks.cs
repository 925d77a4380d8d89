/*
 * Shows a modal dialog whose spinner is limited to 2 through 50 and starts at 2. The caller reads
 * the chosen number through Count once the dialog has closed. OK and Cancel close the dialog
 * through their DialogResult values, and Enter and Esc are wired to them through AcceptButton and
 * CancelButton.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPUtil;

namespace Prinevik.XSPHtmlEdit
{
	/// <summary>
	/// Asks how many pages the body is to be split into; the editor then inserts Count-1 page
	/// breaks at about equal distances.
	/// </summary>
	public sealed class frmAutoPageBreaks : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.NumericUpDown numCount;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		public frmAutoPageBreaks()
		{
			InitializeComponent();
			// Runs after InitializeComponent so that the controls it reorders already exist.
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		/// <summary>
		/// The number of pages chosen, 2 or more.
		/// </summary>
		public int Count
		{
			// The spinner clamps Value to the Minimum and Maximum set in InitializeComponent, so
			// Count stays between 2 and 50.
			get { return (int)numCount.Value; }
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
			this.numCount = new System.Windows.Forms.NumericUpDown();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			((System.ComponentModel.ISupportInitialize)(this.numCount)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(184, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Split the page into this many pages:";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// numCount
			// 
			this.numCount.Location = new System.Drawing.Point(200, 10);
			this.numCount.Maximum = new decimal(new int[] {50, 0, 0, 0});
			this.numCount.Minimum = new decimal(new int[] {2, 0, 0, 0});
			this.numCount.Name = "numCount";
			this.numCount.Size = new System.Drawing.Size(56, 20);
			this.numCount.TabIndex = 1;
			this.numCount.Value = new decimal(new int[] {2, 0, 0, 0});
			this.visualStyleProvider1.SetVisualStyleSupport(this.numCount, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 48);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 22);
			this.helpButton1.TabIndex = 4;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "PageBreaks";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(104, 48);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 22);
			this.cmdOk.TabIndex = 2;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(184, 48);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 22);
			this.cmdCancel.TabIndex = 3;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// frmAutoPageBreaks
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(266, 80);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.numCount);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAutoPageBreaks";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Insert Page Breaks Automatically";
			((System.ComponentModel.ISupportInitialize)(this.numCount)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
