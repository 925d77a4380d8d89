/*
 * A collapsible panel with a gradient header, a caption and an expand/collapse icon, framed by
 * thin coloured border panels. Clicking the caption or icon toggles between full height and a
 * header-only strip, hides or shows the content controls, and raises ExpandedChanged. Content
 * controls added later are moved in front of the frame, and any buttons inside them get the system
 * control colour.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Prinevik.XSitePro.PageLayout
{
	public class ExpandingGroupBox : System.Windows.Forms.Panel
	{
		private GradientFillPanel pnlHeader;
		private System.Windows.Forms.Label lblCaption;
		private System.Windows.Forms.PictureBox picExpandCollapse;
		private System.Windows.Forms.ImageList imgLstExpandCollaspse;
		private System.Windows.Forms.Panel pnlBase;
		private System.Windows.Forms.Panel pnlRight;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlHeaderContainer;
		private System.ComponentModel.IContainer components;

		private EventHandler expandedChangedHandler;
		/// <summary>
		/// Because this starts true, the first click collapses and stores the current height before
		/// oldHeight is ever read.
		/// </summary>
		private bool expanded = true;
		private int oldHeight = 50;


		[Browsable(true)]
		public string Caption
		{
			get
			{
				return this.lblCaption.Text;
			}
			set
			{
				this.lblCaption.Text = value;
			}
		}


		public ExpandingGroupBox() 
		{
			InitializeComponent();
			picExpandCollapse.Image = imgLstExpandCollaspse.Images[0];
			this.ControlAdded +=new ControlEventHandler(ExpandingGroupBox_ControlAdded);
		}

		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExpandingGroupBox)); 
			this.pnlHeader = new GradientFillPanel();
			this.lblCaption = new System.Windows.Forms.Label();
			this.picExpandCollapse = new System.Windows.Forms.PictureBox();
			this.pnlBase = new System.Windows.Forms.Panel();
			this.imgLstExpandCollaspse = new System.Windows.Forms.ImageList(this.components);
			this.pnlRight = new System.Windows.Forms.Panel();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.pnlHeaderContainer = new System.Windows.Forms.Panel();
			this.pnlHeader.SuspendLayout();
			this.pnlHeaderContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlHeader
			// 
			this.pnlHeader.BackColor = Color.White;
			this.pnlHeader.BackColor2 = Color.FromArgb(214, 223, 247);
			this.pnlHeader.BorderColor = Color.White;
			this.pnlHeader.Controls.Add(this.lblCaption);
			this.pnlHeader.Controls.Add(this.picExpandCollapse);
			this.pnlHeader.Cursor = System.Windows.Forms.Cursors.Hand;
			this.pnlHeader.Curvature = 50;
			this.pnlHeader.CurveMode = Prinevik.XSitePro.PageLayout.CornerCurveMode.TopLeft_TopRight;
			this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlHeader.DockPadding.Left = 10;
			this.pnlHeader.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
			this.pnlHeader.Location = new System.Drawing.Point(0, 0);
			this.pnlHeader.Name = "pnlHeader";
			this.pnlHeader.Size = new System.Drawing.Size(280, 32);
			this.pnlHeader.TabIndex = 0;
			// 
			// lblCaption
			// 
			this.lblCaption.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblCaption.ForeColor = System.Drawing.Color.MidnightBlue;
			this.lblCaption.Location = new System.Drawing.Point(10, 0);
			this.lblCaption.Name = "lblCaption";
			this.lblCaption.Size = new System.Drawing.Size(238, 32);
			this.lblCaption.TabIndex = 0;
			this.lblCaption.Text = "Caption";
			this.lblCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblCaption.Click += new System.EventHandler(this.picExpandCollapse_Click);
			this.lblCaption.MouseEnter += new System.EventHandler(this.picExpandCollapse_MouseEnter);
			this.lblCaption.MouseLeave += new System.EventHandler(this.picExpandCollapse_MouseLeave);
			// 
			// picExpandCollapse
			// 
			this.picExpandCollapse.Dock = System.Windows.Forms.DockStyle.Right;
			this.picExpandCollapse.Image = ((System.Drawing.Image)(resources.GetObject("picExpandCollapse.Image")));
			this.picExpandCollapse.Location = new System.Drawing.Point(248, 0);
			this.picExpandCollapse.Name = "picExpandCollapse";
			this.picExpandCollapse.Size = new System.Drawing.Size(32, 32);
			this.picExpandCollapse.TabIndex = 3;
			this.picExpandCollapse.TabStop = false;
			this.picExpandCollapse.Click += new System.EventHandler(this.picExpandCollapse_Click);
			this.picExpandCollapse.MouseEnter += new System.EventHandler(this.picExpandCollapse_MouseEnter);
			this.picExpandCollapse.MouseLeave += new System.EventHandler(this.picExpandCollapse_MouseLeave);
			// 
			// pnlBase
			// 
			this.pnlBase.BackColor = Color.FromArgb(152, 188, 240);
			this.pnlBase.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBase.Location = new System.Drawing.Point(0, 280);
			this.pnlBase.Name = "pnlBase";
			this.pnlBase.Size = new System.Drawing.Size(296, 8);
			this.pnlBase.TabIndex = 1;
			// 
			// imgLstExpandCollaspse
			// 
			this.imgLstExpandCollaspse.ImageSize = new System.Drawing.Size(32, 32);
			this.imgLstExpandCollaspse.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgLstExpandCollaspse.ImageStream")));
			this.imgLstExpandCollaspse.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// pnlRight
			// 
			this.pnlRight.BackColor = Color.FromArgb(152, 188, 240);
			this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlRight.Location = new System.Drawing.Point(288, 0);
			this.pnlRight.Name = "pnlRight";
			this.pnlRight.Size = new System.Drawing.Size(8, 280);
			this.pnlRight.TabIndex = 2;
			// 
			// pnlLeft
			// 
			this.pnlLeft.BackColor = Color.FromArgb(152, 188, 240);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlLeft.Location = new System.Drawing.Point(0, 0);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(8, 280);
			this.pnlLeft.TabIndex = 3;
			// 
			// pnlHeaderContainer
			// 
			this.pnlHeaderContainer.BackColor = Color.FromArgb(152, 188, 240);
			this.pnlHeaderContainer.Controls.Add(this.pnlHeader);
			this.pnlHeaderContainer.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlHeaderContainer.Location = new System.Drawing.Point(8, 0);
			this.pnlHeaderContainer.Name = "pnlHeaderContainer";
			this.pnlHeaderContainer.Size = new System.Drawing.Size(280, 32);
			this.pnlHeaderContainer.TabIndex = 4;
			// 
			// ExpandingGroupBox
			// 
			this.BackColor = Color.FromArgb(214, 223, 247);
			this.Controls.Add(this.pnlHeaderContainer);
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.pnlRight);
			this.Controls.Add(this.pnlBase);
			this.Name = "ExpandingGroupBox";
			this.Size = new System.Drawing.Size(296, 288);
			this.pnlHeader.ResumeLayout(false);
			this.pnlHeaderContainer.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private void picExpandCollapse_MouseEnter(object sender, System.EventArgs e)
		{
			// Image list order as used here: 0 and 1 are the normal and hover icons while
			// expanded, and 2 and 3 are the same pair while collapsed.
			if (expanded)
				picExpandCollapse.Image = imgLstExpandCollaspse.Images[1];
			else
				picExpandCollapse.Image = imgLstExpandCollaspse.Images[3];
			this.lblCaption.ForeColor = Color.FromArgb(0x40, 0x80, 0xFF);
		}

		private void picExpandCollapse_MouseLeave(object sender, System.EventArgs e)
		{
			if (expanded)
				picExpandCollapse.Image = imgLstExpandCollaspse.Images[0];
			else
				picExpandCollapse.Image = imgLstExpandCollaspse.Images[2];
			this.lblCaption.ForeColor = Color.MidnightBlue;
		}

		private void picExpandCollapse_Click(object sender, System.EventArgs e)
		{
			if (expanded)
			{
				this.oldHeight = this.Height;
				this.picExpandCollapse.Image = imgLstExpandCollaspse.Images[3];
				// With the designer's 32-pixel header, the collapsed height is 39.
				this.Height = pnlHeader.Height + 7;
				foreach (Control c in this.Controls)
				{
					// The header and the three border panels stay visible, so only added content
					// is hidden.
					if (c == this.pnlHeaderContainer || c == this.pnlLeft || c == this.pnlRight || c == this.pnlBase)
						continue;
					c.Visible = false;
				}
			}
			else
			{
				// This is the hover icon, since the pointer is still over the header after the
				// click.
				this.picExpandCollapse.Image = imgLstExpandCollaspse.Images[1];	
				this.Height = oldHeight;
				foreach (Control c in this.Controls)
				{
					c.Visible = true;
				}
			}
			expanded = !expanded;
			if (this.expandedChangedHandler != null)
				expandedChangedHandler(this, new EventArgs());
		}

		public event EventHandler ExpandedChanged
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				expandedChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				expandedChangedHandler -= value;
			}
		}

		private void ExpandingGroupBox_ControlAdded(object sender, ControlEventArgs e)
		{
			// Brought-to-front controls dock last, so Fill-docked content takes only the space
			// inside the border panels.
			e.Control.BringToFront();
			try
			{
				SetBackgroundColorRecurse(e.Control);
			}
			catch (Exception)
			{
			}
		}

		private void SetBackgroundColorRecurse(Control c)
		{
			// Buttons are recoloured but not searched further, and any other control is searched
			// through its children.
			if (c is Button)
				c.BackColor = SystemColors.Control;
			else
			{
				foreach (Control ctrl in c.Controls)
				{
					SetBackgroundColorRecurse(ctrl);
				}
			}
		}
	}
}
