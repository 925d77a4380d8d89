/*
 * A modal prompt dialog that returns the text the user typed. Each static Show builds the form,
 * blocks in ShowDialog, reads result and then disposes the form. The OK handler copies the text
 * box into result before closing, so every other way of closing leaves it null. The constructor
 * wraps the prompt and resizes the label and form to fit it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPUtil;

namespace Prinevik.XSPHtmlEdit
{
	public sealed class PrinevikInputBox : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;

		/// <summary>
		/// Shows the dialog modally and returns the typed text on OK. Cancel, Escape or any other
		/// close returns null.
		/// </summary>
		public static string Show(IWin32Window owner, string text, string caption, string defaultText)
		{
			PrinevikInputBox ib = new PrinevikInputBox(text, caption, defaultText);
			ib.ShowDialog(owner);
			// result is read before Dispose, while the form instance is still held here.
			string r = ib.result;
			ib.Dispose();
			return r;
		}

		/// <summary>
		/// This overload calls ShowDialog without an owner window.
		/// </summary>
		public static string Show(string text, string caption, string defaultText)
		{
			PrinevikInputBox ib = new PrinevikInputBox(text, caption, defaultText);
			ib.ShowDialog();
			string r = ib.result;
			ib.Dispose();
			return r;
		}

		private System.ComponentModel.Container components = null;
		/// <summary>
		/// This stays null unless OK was clicked. That lets callers tell a cancel from an empty
		/// entry.
		/// </summary>
		public string result = null;
		
		public PrinevikInputBox(string text, string caption, string defaultText)
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
			Graphics g = Graphics.FromHwnd(label1.Handle);
			// Measures the prompt wrapped at the label width and grows the label and the form from
			// the 13-pixel single-line layout. For example, a 39-pixel label gives a 146-pixel
			// form.
			int lblheight = g.MeasureString(text, label1.Font, label1.Width).ToSize().Height;
			label1.Text = text;
			label1.Height = lblheight;
			this.Height = 120+label1.Height-13;			
			textBox1.Text = defaultText;
			this.Text = caption;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null)
				components.Dispose();
			base.Dispose( disposing );
		}
			
		private void InitializeComponent()
		{
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// textBox1
			// 
			this.textBox1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.textBox1.Location = new System.Drawing.Point(10, 35);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(270, 20);
			this.textBox1.TabIndex = 0;
			this.textBox1.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.textBox1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdOk.Location = new System.Drawing.Point(128, 64);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 23);
			this.cmdOk.TabIndex = 1;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(208, 64);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 23);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(10, 10);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(270, 13);
			this.label1.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// PrinevikInputBox
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(290, 95);
			this.ControlBox = false;
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.DockPadding.Bottom = 40;
			this.DockPadding.Left = 10;
			this.DockPadding.Right = 10;
			this.DockPadding.Top = 10;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "PrinevikInputBox";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "PrinevikInputBox";
			this.ResumeLayout(false);
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Enter also ends up here, because cmdOk is the AcceptButton.
			result = textBox1.Text;
			Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			result = null;
			Close();
		}
	}
}
