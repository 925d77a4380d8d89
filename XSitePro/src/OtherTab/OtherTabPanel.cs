/*
 * Provides a clickable tile of an image button, a bold heading and a description in a group box,
 * and re-raises clicks on any part as the control's own Click. Its properties forward to the child
 * controls, and two resize handlers keep the panel and labels laid out around the button.
 */
namespace Prinevik.XSitePro.OtherTab {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	[DefaultEvent("Click"),
	DefaultProperty("Heading")]
	public class OtherTabPanel : System.Windows.Forms.UserControl {
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Button cmdSiteMap;
		private System.Windows.Forms.Panel panel1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		public OtherTabPanel() {
			InitializeComponent();
			// Replaces the designer's placeholder heading with the control's own Text.
			this.label8.Text = this.Text;
		}

		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		public string Heading {
			get {
				return this.label8.Text;
			}
			set {
				this.label8.Text = value;
			}
		}

		public string Description {
			get {
				return this.label7.Text;
			}
			set {
				this.label7.Text = value;
			}
		}

		public System.Drawing.Image Image {
			get {
				return this.cmdSiteMap.Image;
			}
			set {
				this.cmdSiteMap.Image = value;
			}
		}

		public int ImageSize {
			get {
				return this.cmdSiteMap.Height;
			}
			set {
				// Keeps the button square and reruns the layout at once, since resizing the button
				// alone does not raise this control's Resize.
				this.cmdSiteMap.Height = this.cmdSiteMap.Width = value;
				groupBox9_Resize(null, null);
			}
		}

		public System.Drawing.ContentAlignment ImageAlign {
			get {
				return this.cmdSiteMap.ImageAlign;
			}
			set {
				this.cmdSiteMap.ImageAlign = value;
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(OtherTabPanel));
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmdSiteMap = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.groupBox9.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.panel1);
			this.groupBox9.Cursor = System.Windows.Forms.Cursors.Default;
			this.groupBox9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox9.Location = new System.Drawing.Point(0, 0);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(408, 272);
			this.groupBox9.TabIndex = 3;
			this.groupBox9.TabStop = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox9, true);
			this.groupBox9.Resize += new System.EventHandler(this.groupBox9_Resize_1);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.cmdSiteMap);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Cursor = System.Windows.Forms.Cursors.Hand;
			this.panel1.DockPadding.Left = 6;
			this.panel1.DockPadding.Right = 6;
			this.panel1.DockPadding.Top = 36;
			this.panel1.Location = new System.Drawing.Point(2, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(276, 93);
			this.panel1.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel1, true);
			this.panel1.Click += new System.EventHandler(this.label7_Click);
			// 
			// cmdSiteMap
			// 
			this.cmdSiteMap.Image = ((System.Drawing.Image)(resources.GetObject("cmdSiteMap.Image")));
			this.cmdSiteMap.ImageAlign = System.Drawing.ContentAlignment.BottomRight;
			this.cmdSiteMap.Location = new System.Drawing.Point(6, 6);
			this.cmdSiteMap.Name = "cmdSiteMap";
			this.cmdSiteMap.Size = new System.Drawing.Size(24, 24);
			this.cmdSiteMap.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSiteMap, true);
			this.cmdSiteMap.Click += new System.EventHandler(this.label7_Click);
			// 
			// label8
			// 
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.Location = new System.Drawing.Point(32, 6);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(240, 25);
			this.label8.TabIndex = 1;
			this.label8.Text = "Heading";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label8, true);
			this.label8.Click += new System.EventHandler(this.label7_Click);
			// 
			// label7
			// 
			this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label7.Location = new System.Drawing.Point(6, 36);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(266, 44);
			this.label7.TabIndex = 2;
			this.label7.Text = "Description";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
			this.label7.Click += new System.EventHandler(this.label7_Click);
			// 
			// OtherTabPanel
			// 
			this.Controls.Add(this.groupBox9);
			this.Name = "OtherTabPanel";
			this.Size = new System.Drawing.Size(280, 104);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.Resize += new System.EventHandler(this.groupBox9_Resize);
			this.groupBox9.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Places the heading beside the button and the description under it; with the 24-pixel
		/// button at top 6 this gives heading left 30, height 24, description top 30, and a heading
		/// width of the panel width minus 36.
		/// </summary>
		private void groupBox9_Resize(object sender, System.EventArgs e) {
			this.label7.Top = this.cmdSiteMap.Height + 6;
			this.label8.Left = this.cmdSiteMap.Width + 6;
			this.label8.Height = this.cmdSiteMap.Height;
			this.label8.Top = this.cmdSiteMap.Top;
			this.label8.Width = this.panel1.Width - 36;
		}

		private void label7_Click(object sender, System.EventArgs e) {
			this.OnClick(e);
		}

		/// <summary>
		/// Leaves a 4 by 11 pixel margin, so a 280 by 104 group box gives the designer's 276 by 93
		/// panel.
		/// </summary>
		private void groupBox9_Resize_1(object sender, System.EventArgs e) {
			this.panel1.Width = this.groupBox9.Width - 4;
			this.panel1.Height = this.groupBox9.Height - 11;
		}
	}
}
