/*
 * A modal dialog that lets the user pick a sitemap setting (Exclude, Low, Medium or High) for each
 * page of a web site. The static ShowDialog creates the form and calls setWebSite, which builds
 * one PagePanel row per page, sorted by FileName, inside the scrolling panel8. Each row's radio
 * buttons write the chosen setting straight into its page object as they change, so the edits take
 * effect before OK is pressed. The doEvents flag, shared by the form and every row, stops those
 * writes while rows are being built or corrected.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Skybound.VisualStyles;
using Prinevik.XSPUtil;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSitePro.OtherTab
{
	public class frmGoogleSitemapPriority : System.Windows.Forms.Form
	{
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdOk;
		private System.ComponentModel.IContainer components;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Panel panel8;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button cmdResetToMedium;
		private System.Windows.Forms.Panel pnlReset;
	

		/// <summary>
		/// STATIC Method. Displays the sitemap priority dialog box for the web site.
		/// </summary>
		internal static void ShowDialog(Prinevik.XSPData.Entity.PrinevikDBWebSite ws, uc_Website uc_Website1)
		{
			// The loading message covers row creation and is hidden before the modal call, because
			// ShowDialog blocks until the dialog closes.
			frmLoading.ShowMessage("Loading...","Loading...",true);			
			frmGoogleSitemapPriority x = new frmGoogleSitemapPriority();
			x.setWebSite(ws);
			frmLoading.HideMessage();
			// A form shown with ShowDialog is not disposed by closing it, so it is disposed here
			// once the call returns.
			x.ShowDialog(uc_Website1); x.Dispose();
		}


		/// <summary>
		/// The site whose pages are listed; while it is null, setData builds no rows.
		/// </summary>
		private PrinevikDBWebSite ws = null;
		/// <summary>
		/// While false, the row handlers leave the page objects alone. This keeps the initial radio
		/// checks, including the Medium default for an unrecognised value, from being written back
		/// to the pages.
		/// </summary>
		private bool doEvents = true;

		/// <summary>
		/// The four header colors are copied from the header labels in setData. Alternate rows use
		/// them and the Light variants.
		/// </summary>
		private Color excludeBackColor = Color.Empty;
		private Color lowBackColor	   = Color.Empty;
		private Color mediumBackColor  = Color.Empty;
		private Color highBackColor    = Color.Empty;
		private Color excludeBackColorLight = Color.Empty;
		private Color lowBackColorLight	   = Color.Empty;
		private Color mediumBackColorLight = Color.Empty;
		private Color highBackColorLight   = Color.Empty;

		/// <summary>
		/// Constructor.
		/// </summary>		
		public frmGoogleSitemapPriority()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Always returns true. doEvents is cleared only for the duration of setData.
		/// </summary>
		public bool setWebSite(PrinevikDBWebSite site)
		{
			doEvents = false;
			ws = site;
			setData(); 
			doEvents = true;
			// Called directly because the new rows may have added a vertical scrollbar to panel8,
			// and the header padding must follow it.
			panel8_Resize(null,null);
			PrinevikGarbageCollect.FlushMemory();
			return true;
		}

		private void setData()
		{
			if (ws == null) return;
			// Sorts a copy, so the order of ws.WebPages itself is left as it is.
			ArrayList wpa = new ArrayList(ws.WebPages);
			wpa.Sort(new PrinevikComparer("FileName"));
			int i = 0;

			//setup slightly different background colors
			excludeBackColor      = label6.BackColor;
			lowBackColor	      = label7.BackColor;
			mediumBackColor       = label8.BackColor;
			highBackColor         = label5.BackColor;
			excludeBackColorLight = Color.FromArgb(161,161,161);
			lowBackColorLight     = Color.FromArgb(189,223,228);
			mediumBackColorLight  = Color.FromArgb(144,215,192);
			highBackColorLight	  = Color.FromArgb(218,154,152);

			//Create a panel for each page
			foreach (PrinevikDBWebPage wp in wpa)
			{
				PagePanel p = new PagePanel(wp,this);
				// With DockStyle.Top the Location is overridden by docking. TabIndex follows the
				// sorted position.
				p.Dock = System.Windows.Forms.DockStyle.Top;
				p.Location = new System.Drawing.Point(0, 48);
				p.Name = "pnlPage" + (i);
				p.Size = new System.Drawing.Size(658, 24);
				p.TabIndex = i++;		
				
				panel8.Controls.Add(p);
				// With DockStyle.Top, the control brought to front is docked last, below the
				// others. Each new panel goes under the earlier ones, so the rows keep the
				// FileName sort.
				p.BringToFront();
			}
			// pnlReset was added in the designer before any rows. Sending it to the back makes it
			// dock first, keeping the reset button above every page row.
			pnlReset.SendToBack();
			// Tab order is set only after all rows exist, so it covers them.
			PrinevikTabOrder x = new Prinevik.XSPUtil.PrinevikTabOrder(this);
			x.SetTabOrder(PrinevikTabOrder.TabScheme.WebDesigner);
		}

		private void saveChanges()
		{
			if (ws == null) return;
		}

		/// <summary>
		/// The radio handlers have already written each page's setting. The button's DialogResult
		/// is Cancel, and the static ShowDialog ignores the result.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			saveChanges();
			Close();	
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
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
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmGoogleSitemapPriority));
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.label1 = new System.Windows.Forms.Label();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label9 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.panel8 = new System.Windows.Forms.Panel();
			this.pnlReset = new System.Windows.Forms.Panel();
			this.cmdResetToMedium = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel3.SuspendLayout();
			this.panel8.SuspendLayout();
			this.pnlReset.SuspendLayout();
			this.SuspendLayout();
			// 
			// helpButton1
			// 
			this.helpButton1.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.helpButton1.Location = new System.Drawing.Point(8, 400);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(80, 24);
			this.helpButton1.TabIndex = 11;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "HowtoCreateaGoogleSiteMa";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOk.Location = new System.Drawing.Point(584, 400);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(80, 24);
			this.cmdOk.TabIndex = 9;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Top;
			this.label1.Location = new System.Drawing.Point(5, 5);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(662, 27);
			this.label1.TabIndex = 12;
			this.label1.Text = "Please set the priority of the pages for the Google Sitemap.\r\nNote:  This will n" +
				"ot effect your page rankings, only the order in which they are spidered";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label9);
			this.panel3.Controls.Add(this.label6);
			this.panel3.Controls.Add(this.label7);
			this.panel3.Controls.Add(this.label8);
			this.panel3.Controls.Add(this.label5);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(5, 32);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(662, 24);
			this.panel3.TabIndex = 15;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel3, true);
			// 
			// label9
			// 
			this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label9.Location = new System.Drawing.Point(0, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(470, 24);
			this.label9.TabIndex = 7;
			this.label9.Text = "Page";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label9, true);
			// 
			// label6
			// 
			this.label6.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(96)), ((System.Byte)(96)), ((System.Byte)(96)));
			this.label6.Dock = System.Windows.Forms.DockStyle.Right;
			this.label6.Location = new System.Drawing.Point(470, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 24);
			this.label6.TabIndex = 3;
			this.label6.Text = "Exclude";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label6, true);
			// 
			// label7
			// 
			this.label7.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.label7.Dock = System.Windows.Forms.DockStyle.Right;
			this.label7.Location = new System.Drawing.Point(518, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 24);
			this.label7.TabIndex = 4;
			this.label7.Text = "Low";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(66)), ((System.Byte)(193)), ((System.Byte)(152)));
			this.label8.Dock = System.Windows.Forms.DockStyle.Right;
			this.label8.Location = new System.Drawing.Point(566, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(48, 24);
			this.label8.TabIndex = 5;
			this.label8.Text = "Medium";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label8, true);
			// 
			// label5
			// 
			this.label5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(200)), ((System.Byte)(92)), ((System.Byte)(88)));
			this.label5.Dock = System.Windows.Forms.DockStyle.Right;
			this.label5.Location = new System.Drawing.Point(614, 0);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(48, 24);
			this.label5.TabIndex = 2;
			this.label5.Text = "High";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
			// 
			// panel8
			// 
			this.panel8.AutoScroll = true;
			this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel8.Controls.Add(this.pnlReset);
			this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel8.Location = new System.Drawing.Point(5, 56);
			this.panel8.Name = "panel8";
			this.panel8.Size = new System.Drawing.Size(662, 338);
			this.panel8.TabIndex = 16;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel8, true);
			this.panel8.Resize += new System.EventHandler(this.panel8_Resize);
			// 
			// pnlReset
			// 
			this.pnlReset.Controls.Add(this.cmdResetToMedium);
			this.pnlReset.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlReset.Location = new System.Drawing.Point(0, 0);
			this.pnlReset.Name = "pnlReset";
			this.pnlReset.Size = new System.Drawing.Size(658, 32);
			this.pnlReset.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlReset, true);
			// 
			// cmdResetToMedium
			// 
			this.cmdResetToMedium.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cmdResetToMedium.Location = new System.Drawing.Point(472, 4);
			this.cmdResetToMedium.Name = "cmdResetToMedium";
			this.cmdResetToMedium.Size = new System.Drawing.Size(176, 23);
			this.cmdResetToMedium.TabIndex = 0;
			this.cmdResetToMedium.Text = "Reset All To Medium";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdResetToMedium, true);
			this.cmdResetToMedium.Click += new System.EventHandler(this.cmdResetToMedium_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// frmGoogleSitemapPriority
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(672, 429);
			this.Controls.Add(this.panel8);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdOk);
			this.DockPadding.Bottom = 35;
			this.DockPadding.Left = 5;
			this.DockPadding.Right = 5;
			this.DockPadding.Top = 5;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmGoogleSitemapPriority";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Google Sitemap Priorities and Exclusions";
			this.panel3.ResumeLayout(false);
			this.panel8.ResumeLayout(false);
			this.pnlReset.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The difference between the outer and client widths of panel8 is taken as the header's
		/// right padding, so the header columns line up with the rows. For example, with Width 662
		/// and a client width of 641, the padding is 662 - 641 - 2 = 19.
		/// </summary>
		private void panel8_Resize(object sender, System.EventArgs e)
		{
			try
			{
				panel3.DockPadding.Right = panel8.Width - panel8.ClientRectangle.Width - 2;
			}
			catch (Exception)
			{}
		}

		/// <summary>
		/// The type check skips pnlReset. The handler may also write MEDIUM, but the value is
		/// written directly as well, so the result is the same either way.
		/// </summary>
		private void cmdResetToMedium_Click(object sender, System.EventArgs e)
		{
			foreach(Control c in panel8.Controls)
			{
				if (c is PagePanel)
				{
					((PagePanel)c).chkGoogleMedium.Checked = true;
					((PagePanel)c).wp.GoogleSiteMapPriority = EnumGoogleSitemapSetting.MEDIUM;
				}
			}
		}



		/// <summary>
		/// One row of the dialog: the page name fills the left side and four radio buttons are
		/// docked right, aligned under the header labels.
		/// </summary>
		private class PagePanel : System.Windows.Forms.Panel
		{
			private System.Windows.Forms.Label txtPageName;
			private System.Windows.Forms.RadioButton chkGoogleHigh;
			public System.Windows.Forms.RadioButton chkGoogleMedium;
			private System.Windows.Forms.RadioButton chkGoogleLow;
			private System.Windows.Forms.RadioButton chkGoogleExclude;		
			private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
			/// <summary>
			/// Public so the form's reset handler can set the page's value directly.
			/// </summary>
			public PrinevikDBWebPage wp = null;
			private frmGoogleSitemapPriority parent = null;

		
			public PagePanel(PrinevikDBWebPage wp, frmGoogleSitemapPriority parent){
				init();
				this.wp = wp;
				this.parent = parent;
				// The tooltip is the page title, plus the sitemap description on a second line
				// when that description is not empty.
				this.txtPageName.Text = wp.getHtmlFileName();                          
				string tt = wp.Title;
				if (wp.SitemapDescription.Length > 0)
				{
					tt += Environment.NewLine + wp.SitemapDescription;
				}
				parent.toolTip1.SetToolTip(this.txtPageName, tt);
									
				// Any value other than the four known settings is shown as Medium.
				switch(wp.GoogleSiteMapPriority)
				{
					case Prinevik.XSPData.Entity.EnumGoogleSitemapSetting.EXCLUDE : 
						chkGoogleExclude.Checked = true;
						break;
					case Prinevik.XSPData.Entity.EnumGoogleSitemapSetting.LOW :
						chkGoogleLow.Checked = true;

						break;
					case Prinevik.XSPData.Entity.EnumGoogleSitemapSetting.MEDIUM :
						chkGoogleMedium.Checked = true;

						break;
					case Prinevik.XSPData.Entity.EnumGoogleSitemapSetting.HIGH :
						chkGoogleHigh.Checked = true;

						break;
					default :
						chkGoogleMedium.Checked = true;
						break;
				}

				// Rows marked colored get a Gainsboro background and the header colors; the others
				// get white with the lighter shades.
				if (colored)
				{
					this.BackColor = Color.Gainsboro;
					this.chkGoogleExclude.BackColor = parent.excludeBackColor;
					this.chkGoogleLow.BackColor		= parent.lowBackColor;
					this.chkGoogleMedium.BackColor	= parent.mediumBackColor;
					this.chkGoogleHigh.BackColor	= parent.highBackColor;
					
				}
				else
				{
					this.BackColor = Color.White;
					this.chkGoogleExclude.BackColor	= parent.excludeBackColorLight;
					this.chkGoogleLow.BackColor		= parent.lowBackColorLight;
					this.chkGoogleMedium.BackColor	= parent.mediumBackColorLight;
					this.chkGoogleHigh.BackColor	= parent.highBackColorLight;
				}
				colored = !colored;

			}

			
			/// <summary>
			/// Leaves parent and wp null, so the change handler does nothing for such a row.
			/// </summary>
			public PagePanel(){init();}

			private void init()
			{			
				this.chkGoogleExclude = new System.Windows.Forms.RadioButton();
				this.chkGoogleLow = new System.Windows.Forms.RadioButton();
				this.chkGoogleMedium = new System.Windows.Forms.RadioButton();
				this.chkGoogleHigh = new System.Windows.Forms.RadioButton();
				this.txtPageName = new System.Windows.Forms.Label();
				this.BackColor = System.Drawing.Color.White;
			
				// Docking works from the last control added, so High ends up rightmost, then
				// Medium, Low and Exclude. The label fills what remains, matching the header's
				// column order.
				this.Controls.Add(this.txtPageName);
				this.Controls.Add(this.chkGoogleExclude);
				this.Controls.Add(this.chkGoogleLow);
				this.Controls.Add(this.chkGoogleMedium);
				this.Controls.Add(this.chkGoogleHigh);
				// 
				// chkGoogleExclude
				// 
				this.chkGoogleExclude.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.chkGoogleExclude.Dock = System.Windows.Forms.DockStyle.Right;
				this.chkGoogleExclude.Location = new System.Drawing.Point(318, 0);
				this.chkGoogleExclude.Name = "chkGoogleExclude";
				this.chkGoogleExclude.Size = new System.Drawing.Size(48, 24);
				this.chkGoogleExclude.TabIndex = 4;
				// 
				// chkGoogleLow
				// 
				this.chkGoogleLow.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.chkGoogleLow.Dock = System.Windows.Forms.DockStyle.Right;
				this.chkGoogleLow.Location = new System.Drawing.Point(366, 0);
				this.chkGoogleLow.Name = "chkGoogleLow";
				this.chkGoogleLow.TabIndex = 3;
				this.chkGoogleLow.Size = new System.Drawing.Size(48, 24);
				// 
				// chkGoogleMedium
				// 
				this.chkGoogleMedium.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.chkGoogleMedium.Dock = System.Windows.Forms.DockStyle.Right;
				this.chkGoogleMedium.Location = new System.Drawing.Point(414, 0);
				this.chkGoogleMedium.Name = "chkGoogleMedium";
				this.chkGoogleMedium.TabIndex = 2;
				this.chkGoogleMedium.Size = new System.Drawing.Size(48, 24);
				// 
				// chkGoogleHigh
				// 
				this.chkGoogleHigh.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.chkGoogleHigh.Dock = System.Windows.Forms.DockStyle.Right;
				this.chkGoogleHigh.Location = new System.Drawing.Point(462, 0);
				this.chkGoogleHigh.Name = "chkGoogleHigh";
				this.chkGoogleHigh.Size = new System.Drawing.Size(48, 24);
				this.chkGoogleHigh.TabIndex = 1;

				// 
				// txtPageName
				// 
				this.txtPageName.Dock = System.Windows.Forms.DockStyle.Fill;
				this.txtPageName.Location = new System.Drawing.Point(0, 0);
				this.txtPageName.Name = "txtPageName";
				this.txtPageName.Size = new System.Drawing.Size(318, 24);
				this.txtPageName.TabIndex = 0;
				this.txtPageName.Text = "Page Name";
				this.txtPageName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
				this.txtPageName.BackColor = System.Drawing.Color.Transparent;

				// All four radios share one handler. It reads every button instead of the sender,
				// so the page gets whichever button is checked when the event fires.
				this.chkGoogleExclude.CheckedChanged += new EventHandler(this.chkGoogleExclude_CheckedChanged);
				this.chkGoogleHigh.CheckedChanged += new EventHandler(this.chkGoogleExclude_CheckedChanged);
				this.chkGoogleLow.CheckedChanged += new EventHandler(this.chkGoogleExclude_CheckedChanged);
				this.chkGoogleMedium.CheckedChanged += new EventHandler(this.chkGoogleExclude_CheckedChanged);
			}

			/// <summary>
			/// Get or Set the skin to use with this control.
			/// </summary>
			public Skybound.VisualStyles.VisualStyleProvider VisualStyleProvider
			{
				get{return this.visualStyleProvider1;}
				// Registers the provider for the row and each of its child controls.
				set
				{
					this.visualStyleProvider1 = value;
					value.SetVisualStyleSupport(this,true);
					value.SetVisualStyleSupport(this.chkGoogleExclude,true);
					value.SetVisualStyleSupport(this.chkGoogleLow,true);
					value.SetVisualStyleSupport(this.chkGoogleMedium,true);
					value.SetVisualStyleSupport(this.chkGoogleHigh,true);
					value.SetVisualStyleSupport(this.txtPageName,true);
				}//set
			}//prop


			/// <summary>
			/// Static and flipped by every row created, so rows alternate shades. It is never
			/// reset, so the first row's shade in a new dialog depends on how many rows were built
			/// before.
			/// </summary>
			public static bool colored = false;

			private void chkGoogleExclude_CheckedChanged(object sender, System.EventArgs e)
			{
				// Nothing is written while the form is filling rows, or for rows built without a
				// page or parent.
				if ((parent != null) && (parent.doEvents) && (wp != null))
				{
					if (this.chkGoogleExclude.Checked)
						wp.GoogleSiteMapPriority = EnumGoogleSitemapSetting.EXCLUDE;
					else if (this.chkGoogleLow.Checked)
						wp.GoogleSiteMapPriority = EnumGoogleSitemapSetting.LOW;
					else if (this.chkGoogleMedium.Checked)
						wp.GoogleSiteMapPriority = EnumGoogleSitemapSetting.MEDIUM;
					else if (this.chkGoogleHigh.Checked)
						wp.GoogleSiteMapPriority = EnumGoogleSitemapSetting.HIGH;
					else
					{
						// When no button is checked, Medium is forced on. doEvents is cleared so
						// the CheckedChanged events that checking raises do not re-enter this
						// handler.
						parent.doEvents = false;
						chkGoogleMedium.Checked = true;
						wp.GoogleSiteMapPriority = EnumGoogleSitemapSetting.MEDIUM;
						parent.doEvents = true;
					}
				}
	

			}
		}//class page panel




	}
}
