/*
 * Shows a modal dialog listing every page of a website, one row per page, where the user picks how
 * often each page is expected to change for the Google sitemap. ShowDialog builds the form and
 * passes the site to setWebSite, which runs setData with doEvents off to create one PagePanel row
 * per page, sorted by file name. As its radio buttons change, each row writes the chosen
 * EnumGoogleSitemapSetting straight into its page object. The Set All buttons do the same for
 * every row, so the pages already hold the new values when the dialog closes. panel8_Resize keeps
 * the column headers lined up with the row buttons.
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
	/// <summary>
	/// Summary description for frmGoogleSitemapFrequency.
	/// </summary>
	public class frmGoogleSitemapFrequency : System.Windows.Forms.Form
	{
		private XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private VisualStyleProvider visualStyleProvider1;
        private Label label1;
        private Panel panel3;
        private Label label5;
        private Label label6;
        private Label label7;
        private Label label8;
        private Label label9;
        private Panel panel8;
		private ImageList imageList1;
		private ToolTip toolTip1;
        private Label label2;
        private Label label3;
        private Label label4;
        private Panel pnlSetAll;
        private Button cmdSetAllAlways;
        private Button cmdSetAllHourly;
        private Button cmdSetAllDaily;
        private Button cmdSetAllWeekly;
        private Button cmdSetAllMonthly;
        private Button cmdSetAllYearly;
        private Button cmdSetAllNever;
        private Label label10;

        /// <summary>
        /// Shows the loading message while rows are built and hides it before the modal loop
        /// starts. uc_Website1 becomes the dialog's owner, and the form is disposed once the dialog
        /// returns.
        /// </summary>
        internal static void ShowDialog(Prinevik.XSPData.Entity.PrinevikDBWebSite ws,uc_Website uc_Website1)
		{
            Prinevik.XSPData.frmLoading.ShowMessage("Loading...", "Loading...", true);
			
			frmGoogleSitemapFrequency form=new frmGoogleSitemapFrequency();
			form.setWebSite(ws);
            Prinevik.XSPData.frmLoading.HideMessage();
			form.ShowDialog(uc_Website1);
			form.Dispose();
		}

		/// <summary>
		/// The website whose pages are listed. It stays null until setWebSite, and setData and
		/// saveChanges do nothing while it is null.
		/// </summary>
		Prinevik.XSPData.Entity.PrinevikDBWebSite ws=null;
		/// <summary>
		/// Read by each PagePanel's CheckedChanged handler; while it is false, radio changes are
		/// not written back to pages. setWebSite and the handler's Monthly fallback switch it off
		/// around programmatic checks.
		/// </summary>
		private bool doEvents=true;

		public frmGoogleSitemapFrequency()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Turns doEvents off while rows are created, so the stored frequency each PagePanel checks
		/// on screen is not written back to its page. It then calls the resize handler directly to
		/// align the header columns, and it always returns true.
		/// </summary>
		public bool setWebSite(Prinevik.XSPData.Entity.PrinevikDBWebSite site)
		{
			if(doEvents)
			{
			}
			doEvents=false;
			ws=site;
			
			setData();
			
			doEvents=true;
			this.panel8_Resize(null,null);
			Prinevik.XSPData.PrinevikGarbageCollect.FlushMemory();
			return true;
		}

		/// <summary>
		/// Copies the site's pages into a new ArrayList so they can be sorted with PrinevikComparer
		/// on FileName without reordering ws.WebPages itself.
		/// </summary>
		private void setData()
		{
			if(ws==null)return;

            ArrayList pgs = new ArrayList(ws.WebPages);
            pgs.Sort(new PrinevikComparer("FileName"));
            int cnt = 0;
            foreach (Prinevik.XSPData.Entity.PrinevikDBWebPage pg in pgs)
            {
                PagePanel pnlPage = new PagePanel(pg,this);
                pnlPage.Dock = System.Windows.Forms.DockStyle.Top;
                pnlPage.Location = new System.Drawing.Point(0, 48);
                pnlPage.Name = "pnlPage" + cnt;
                pnlPage.Size = new System.Drawing.Size(658, 24);
                // TabIndex takes cnt before the increment, so the first row gets 0 and the second
                // gets 1.
                pnlPage.TabIndex = cnt++;
                this.panel8.Controls.Add(pnlPage);
                // WinForms docks controls from the back of the z-order forward. Bringing each new
                // top-docked row to the front therefore places it below the rows added before it,
                // so the sorted order reads top to bottom.
                pnlPage.BringToFront();
            }

			// Brought to the front after all rows, so the Set All row is docked last and sits
			// beneath the final page row.
			this.pnlSetAll.BringToFront();
			
			// Runs after every row exists, so the tab scheme covers all the row controls.
			new XSPUtil.PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		private void saveChanges()
		{
			if(ws==null)return;
		}

		/// <summary>
		/// Pages are updated as their radio buttons change, so closing needs nothing beyond
		/// saveChanges.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			saveChanges();
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources=new System.Resources.ResourceManager(typeof(frmGoogleSitemapFrequency));
            this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
            this.cmdOk = new System.Windows.Forms.Button();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.label1 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.pnlSetAll = new System.Windows.Forms.Panel();
            this.cmdSetAllAlways = new System.Windows.Forms.Button();
            this.cmdSetAllHourly = new System.Windows.Forms.Button();
            this.cmdSetAllDaily = new System.Windows.Forms.Button();
            this.cmdSetAllWeekly = new System.Windows.Forms.Button();
            this.cmdSetAllMonthly = new System.Windows.Forms.Button();
            this.cmdSetAllYearly = new System.Windows.Forms.Button();
            this.cmdSetAllNever = new System.Windows.Forms.Button();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.label10 = new System.Windows.Forms.Label();
            this.panel3.SuspendLayout();
            this.panel8.SuspendLayout();
            this.pnlSetAll.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpButton1
            // 
            this.helpButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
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
            this.label1.Text = "Please set how often you expect each page to be updated.\r\nNote:  This will not ef" +
                "fect your page rankings, only the order in which they are spidered";
            this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label9);
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.label7);
            this.panel3.Controls.Add(this.label6);
            this.panel3.Controls.Add(this.label2);
            this.panel3.Controls.Add(this.label3);
            this.panel3.Controls.Add(this.label4);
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
            this.label9.Size = new System.Drawing.Size(298, 24);
            this.label9.TabIndex = 7;
            this.label9.Text = "Page";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label9, true);
            // 
            // label5
            // 
            this.label5.Dock = System.Windows.Forms.DockStyle.Right;
            this.label5.Location = new System.Drawing.Point(298, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(52, 24);
            this.label5.TabIndex = 2;
            this.label5.Text = "Always";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
            // 
            // label8
            // 
            this.label8.Dock = System.Windows.Forms.DockStyle.Right;
            this.label8.Location = new System.Drawing.Point(350, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(52, 24);
            this.label8.TabIndex = 5;
            this.label8.Text = "Hourly";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label8, true);
            // 
            // label7
            // 
            this.label7.Dock = System.Windows.Forms.DockStyle.Right;
            this.label7.Location = new System.Drawing.Point(402, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(52, 24);
            this.label7.TabIndex = 4;
            this.label7.Text = "Daily";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
            // 
            // label6
            // 
            this.label6.Dock = System.Windows.Forms.DockStyle.Right;
            this.label6.Location = new System.Drawing.Point(454, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(52, 24);
            this.label6.TabIndex = 3;
            this.label6.Text = "Weekly";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label6, true);
            // 
            // label2
            // 
            this.label2.Dock = System.Windows.Forms.DockStyle.Right;
            this.label2.Location = new System.Drawing.Point(506, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(52, 24);
            this.label2.TabIndex = 8;
            this.label2.Text = "Monthly";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
            // 
            // label3
            // 
            this.label3.Dock = System.Windows.Forms.DockStyle.Right;
            this.label3.Location = new System.Drawing.Point(558, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(52, 24);
            this.label3.TabIndex = 9;
            this.label3.Text = "Yearly";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
            // 
            // label4
            // 
            this.label4.Dock = System.Windows.Forms.DockStyle.Right;
            this.label4.Location = new System.Drawing.Point(610, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(52, 24);
            this.label4.TabIndex = 10;
            this.label4.Text = "Never";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
            // 
            // panel8
            // 
            this.panel8.AutoScroll = true;
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel8.Controls.Add(this.pnlSetAll);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.Location = new System.Drawing.Point(5, 56);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(662, 338);
            this.panel8.TabIndex = 16;
            this.visualStyleProvider1.SetVisualStyleSupport(this.panel8, true);
            this.panel8.Resize += new System.EventHandler(this.panel8_Resize);
            // 
            // pnlSetAll
            // 
            this.pnlSetAll.Controls.Add(this.label10);
            this.pnlSetAll.Controls.Add(this.cmdSetAllAlways);
            this.pnlSetAll.Controls.Add(this.cmdSetAllHourly);
            this.pnlSetAll.Controls.Add(this.cmdSetAllDaily);
            this.pnlSetAll.Controls.Add(this.cmdSetAllWeekly);
            this.pnlSetAll.Controls.Add(this.cmdSetAllMonthly);
            this.pnlSetAll.Controls.Add(this.cmdSetAllYearly);
            this.pnlSetAll.Controls.Add(this.cmdSetAllNever);
            this.pnlSetAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSetAll.Location = new System.Drawing.Point(0, 0);
            this.pnlSetAll.Name = "pnlSetAll";
            this.pnlSetAll.Size = new System.Drawing.Size(658, 24);
            this.pnlSetAll.TabIndex = 16;
            this.visualStyleProvider1.SetVisualStyleSupport(this.pnlSetAll, true);
            // 
            // cmdSetAllAlways
            // 
            this.cmdSetAllAlways.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdSetAllAlways.Location = new System.Drawing.Point(294, 0);
            this.cmdSetAllAlways.Name = "cmdSetAllAlways";
            this.cmdSetAllAlways.Size = new System.Drawing.Size(52, 24);
            this.cmdSetAllAlways.TabIndex = 2;
            this.cmdSetAllAlways.Text = "Always";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSetAllAlways, true);
            this.cmdSetAllAlways.Click += new System.EventHandler(this.cmdSetAllAlways_Click);
            // 
            // cmdSetAllHourly
            // 
            this.cmdSetAllHourly.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdSetAllHourly.Location = new System.Drawing.Point(346, 0);
            this.cmdSetAllHourly.Name = "cmdSetAllHourly";
            this.cmdSetAllHourly.Size = new System.Drawing.Size(52, 24);
            this.cmdSetAllHourly.TabIndex = 5;
            this.cmdSetAllHourly.Text = "Hourly";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSetAllHourly, true);
            this.cmdSetAllHourly.Click += new System.EventHandler(this.cmdSetAllHourly_Click);
            // 
            // cmdSetAllDaily
            // 
            this.cmdSetAllDaily.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdSetAllDaily.Location = new System.Drawing.Point(398, 0);
            this.cmdSetAllDaily.Name = "cmdSetAllDaily";
            this.cmdSetAllDaily.Size = new System.Drawing.Size(52, 24);
            this.cmdSetAllDaily.TabIndex = 4;
            this.cmdSetAllDaily.Text = "Daily";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSetAllDaily, true);
            this.cmdSetAllDaily.Click += new System.EventHandler(this.cmdSetAllDaily_Click);
            // 
            // cmdSetAllWeekly
            // 
            this.cmdSetAllWeekly.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdSetAllWeekly.Location = new System.Drawing.Point(450, 0);
            this.cmdSetAllWeekly.Name = "cmdSetAllWeekly";
            this.cmdSetAllWeekly.Size = new System.Drawing.Size(52, 24);
            this.cmdSetAllWeekly.TabIndex = 3;
            this.cmdSetAllWeekly.Text = "Weekly";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSetAllWeekly, true);
            this.cmdSetAllWeekly.Click += new System.EventHandler(this.cmdSetAllWeekly_Click);
            // 
            // cmdSetAllMonthly
            // 
            this.cmdSetAllMonthly.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdSetAllMonthly.Location = new System.Drawing.Point(502, 0);
            this.cmdSetAllMonthly.Name = "cmdSetAllMonthly";
            this.cmdSetAllMonthly.Size = new System.Drawing.Size(52, 24);
            this.cmdSetAllMonthly.TabIndex = 8;
            this.cmdSetAllMonthly.Text = "Monthly";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSetAllMonthly, true);
            this.cmdSetAllMonthly.Click += new System.EventHandler(this.cmdSetAllMonthly_Click);
            // 
            // cmdSetAllYearly
            // 
            this.cmdSetAllYearly.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdSetAllYearly.Location = new System.Drawing.Point(554, 0);
            this.cmdSetAllYearly.Name = "cmdSetAllYearly";
            this.cmdSetAllYearly.Size = new System.Drawing.Size(52, 24);
            this.cmdSetAllYearly.TabIndex = 9;
            this.cmdSetAllYearly.Text = "Yearly";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSetAllYearly, true);
            this.cmdSetAllYearly.Click += new System.EventHandler(this.cmdSetAllYearly_Click);
            // 
            // cmdSetAllNever
            // 
            this.cmdSetAllNever.Dock = System.Windows.Forms.DockStyle.Right;
            this.cmdSetAllNever.Location = new System.Drawing.Point(606, 0);
            this.cmdSetAllNever.Name = "cmdSetAllNever";
            this.cmdSetAllNever.Size = new System.Drawing.Size(52, 24);
            this.cmdSetAllNever.TabIndex = 10;
            this.cmdSetAllNever.Text = "Never";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSetAllNever, true);
            this.cmdSetAllNever.Click += new System.EventHandler(this.cmdSetAllNever_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // label10
            // 
            this.label10.Dock = System.Windows.Forms.DockStyle.Right;
            this.label10.Location = new System.Drawing.Point(214, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(80, 24);
            this.label10.TabIndex = 11;
            this.label10.Text = "Set All -->   ";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label10, true);
            // 
            // frmGoogleSitemapFrequency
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
            this.Name = "frmGoogleSitemapFrequency";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Google Sitemap Update Frequency";
            this.panel3.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.pnlSetAll.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// One row per page: a name label plus seven radio buttons, one for each listed
		/// EnumGoogleSitemapSetting value. The buttons share this panel as their container, so
		/// WinForms makes them mutually exclusive within the row only.
		/// </summary>
		private class PagePanel : System.Windows.Forms.Panel
		{
			private System.Windows.Forms.Label txtPageName;
			public System.Windows.Forms.RadioButton chkGoogleALWAYS;
			public System.Windows.Forms.RadioButton chkGoogleHOURLY;
			public System.Windows.Forms.RadioButton chkGoogleDAILY;
			public System.Windows.Forms.RadioButton chkGoogleWEEKLY;
			public System.Windows.Forms.RadioButton chkGoogleMONTHLY;
			public System.Windows.Forms.RadioButton chkGoogleYEARLY;
			public System.Windows.Forms.RadioButton chkGoogleNEVER;
			
			
			/// <summary>
			/// Static, so the alternating background carries on from row to row and from one dialog
			/// to the next. Each constructed row flips it.
			/// </summary>
			public static bool colored=false;
			private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
            
			/// <summary>
			/// The page this row edits; the CheckedChanged handler writes straight into it.
			/// </summary>
			public Prinevik.XSPData.Entity.PrinevikDBWebPage wp=null;
			/// <summary>
			/// The owning form, used for its tooltip and its doEvents flag.
			/// </summary>
			private frmGoogleSitemapFrequency parent=null;

			public PagePanel(Prinevik.XSPData.Entity.PrinevikDBWebPage wp,frmGoogleSitemapFrequency parent)
			{
				init();
				this.wp=wp;
				this.parent=parent;
				
				this.txtPageName.Text=wp.getHtmlFileName();
				
				// The tooltip is the page title, plus the sitemap description on a second line
				// when that description is non-empty.
				string Description=wp.Title;
				if(wp.SitemapDescription.Length>0) Description+=Environment.NewLine+wp.SitemapDescription;
				parent.toolTip1.SetToolTip(this.txtPageName,Description);
			
				// Any value other than the seven listed shows Monthly. During setWebSite doEvents
				// is off, so the page keeps its stored value.
				switch (wp.GoogleSiteMapUpdateFrequency)
				{
					case EnumGoogleSitemapSetting.ALWAYS:
						this.chkGoogleALWAYS.Checked=true;	
						break;
					case EnumGoogleSitemapSetting.HOURLY:
						this.chkGoogleHOURLY.Checked=true;	
						break;
					case EnumGoogleSitemapSetting.DAILY:
						this.chkGoogleDAILY.Checked=true;	
						break;
					case EnumGoogleSitemapSetting.WEEKLY:
						this.chkGoogleWEEKLY.Checked=true;	
						break;
					case EnumGoogleSitemapSetting.MONTHLY:
						this.chkGoogleMONTHLY.Checked=true;	
						break;
					case EnumGoogleSitemapSetting.YEARLY:
						this.chkGoogleYEARLY.Checked=true;	
						break;
					case EnumGoogleSitemapSetting.NEVER:
						this.chkGoogleNEVER.Checked=true;	
						break;
					default:
						this.chkGoogleMONTHLY.Checked=true;	
						break;
				}
            
				// For example, if colored is false, this row is White and the flag becomes true,
				// so the next row is Gainsboro.
				if(colored)this.BackColor=System.Drawing.Color.Gainsboro;
				else this.BackColor=System.Drawing.Color.White;
				colored=!colored;
			}

			/// <summary>
			/// Leaves wp and parent null, so the CheckedChanged handler ignores every change.
			/// </summary>
			public PagePanel()
			{
				init();
			}

			private void init()
			{
				this.chkGoogleALWAYS=new System.Windows.Forms.RadioButton();
				this.chkGoogleHOURLY = new System.Windows.Forms.RadioButton();
				this.chkGoogleDAILY=new System.Windows.Forms.RadioButton();
				this.chkGoogleWEEKLY = new System.Windows.Forms.RadioButton();
				this.chkGoogleMONTHLY = new System.Windows.Forms.RadioButton();
                this.chkGoogleYEARLY = new System.Windows.Forms.RadioButton();
				this.chkGoogleNEVER = new System.Windows.Forms.RadioButton();
                this.txtPageName = new System.Windows.Forms.Label();

				this.BackColor=System.Drawing.Color.White;
				// Docking runs in reverse add order: NEVER, added last, docks rightmost, then
				// YEARLY to its left, on down to ALWAYS, and txtPageName fills the remaining
				// width. This gives Always to Never from left to right, matching the 52-wide
				// header labels added to panel3 in the same order. The Location values are
				// overridden by docking.
				this.Controls.Add(this.txtPageName);
				this.Controls.Add(this.chkGoogleALWAYS);
				this.Controls.Add(this.chkGoogleHOURLY);
				this.Controls.Add(this.chkGoogleDAILY);
				this.Controls.Add(this.chkGoogleWEEKLY);
				this.Controls.Add(this.chkGoogleMONTHLY);
				this.Controls.Add(this.chkGoogleYEARLY);
				this.Controls.Add(this.chkGoogleNEVER);

				this.chkGoogleNEVER.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.chkGoogleNEVER.Dock = System.Windows.Forms.DockStyle.Right;
                this.chkGoogleNEVER.Location = new System.Drawing.Point(318, 0);
				this.chkGoogleNEVER.Name = "chkGoogleNEVER";
				this.chkGoogleNEVER.Size = new System.Drawing.Size(52, 24);
				this.chkGoogleNEVER.TabIndex = 1;
				
                this.chkGoogleYEARLY.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.chkGoogleYEARLY.Dock = System.Windows.Forms.DockStyle.Right;
                this.chkGoogleYEARLY.Location = new System.Drawing.Point(318, 0);
                this.chkGoogleYEARLY.Name = "chkGoogleYEARLY";
				this.chkGoogleYEARLY.Size = new System.Drawing.Size(52, 24);
                this.chkGoogleYEARLY.TabIndex = 2;
				

				this.chkGoogleMONTHLY.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.chkGoogleMONTHLY.Dock = System.Windows.Forms.DockStyle.Right;
                this.chkGoogleMONTHLY.Location = new System.Drawing.Point(318, 0);
				this.chkGoogleMONTHLY.Name = "chkGoogleMONTHLY";
				this.chkGoogleMONTHLY.Size = new System.Drawing.Size(52, 24);
				this.chkGoogleMONTHLY.TabIndex = 3;

				this.chkGoogleWEEKLY.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
                this.chkGoogleWEEKLY.Dock = System.Windows.Forms.DockStyle.Right;
                this.chkGoogleWEEKLY.Location = new System.Drawing.Point(318, 0);
				this.chkGoogleWEEKLY.Name = "chkGoogleWEEKLY";
				this.chkGoogleWEEKLY.Size = new System.Drawing.Size(52, 24);
				this.chkGoogleWEEKLY.TabIndex = 4;

				this.chkGoogleDAILY.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.chkGoogleDAILY.Dock = System.Windows.Forms.DockStyle.Right;
                this.chkGoogleDAILY.Location = new System.Drawing.Point(366, 0);
				this.chkGoogleDAILY.Name = "chkGoogleDAILY";
				this.chkGoogleDAILY.Size = new System.Drawing.Size(52, 24);
				this.chkGoogleDAILY.TabIndex = 5;

				this.chkGoogleHOURLY.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.chkGoogleHOURLY.Dock = System.Windows.Forms.DockStyle.Right;
                this.chkGoogleHOURLY.Location = new System.Drawing.Point(414, 0);
				this.chkGoogleHOURLY.Name = "chkGoogleHOURLY";
				this.chkGoogleHOURLY.Size = new System.Drawing.Size(52, 24);
				this.chkGoogleHOURLY.TabIndex = 6;

                
				this.chkGoogleALWAYS.CheckAlign = System.Drawing.ContentAlignment.MiddleCenter;
				this.chkGoogleALWAYS.Dock = System.Windows.Forms.DockStyle.Right;
                this.chkGoogleALWAYS.Location = new System.Drawing.Point(462, 0);
				this.chkGoogleALWAYS.Name = "chkGoogleALWAYS";
				this.chkGoogleALWAYS.Size = new System.Drawing.Size(52, 24);
				this.chkGoogleALWAYS.TabIndex = 7;

				this.txtPageName.Dock = System.Windows.Forms.DockStyle.Fill;
                this.txtPageName.Location = new System.Drawing.Point(0, 0);
                this.txtPageName.Name = "txtPageName";
                this.txtPageName.Size = new System.Drawing.Size(318, 24);
                this.txtPageName.TabIndex = 0;
                this.txtPageName.Text = "Page Name";
                this.txtPageName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                this.txtPageName.BackColor = System.Drawing.Color.Transparent;

				// One handler serves all seven buttons; it reads which button is checked rather
				// than which one raised the event.
				EventHandler checkChanged=new EventHandler(this.chkGoogleFrequency_CheckedChanged) ;
				this.chkGoogleNEVER.CheckedChanged+=checkChanged;
				
                this.chkGoogleYEARLY.CheckedChanged += checkChanged;

				
				this.chkGoogleMONTHLY.CheckedChanged+=checkChanged;

				
				this.chkGoogleWEEKLY.CheckedChanged+=checkChanged;

				
				this.chkGoogleDAILY.CheckedChanged+=checkChanged;

				
				this.chkGoogleHOURLY.CheckedChanged+=checkChanged;

				
				this.chkGoogleALWAYS.CheckedChanged+=checkChanged;
				
				
				
				
				
				
			}

			/// <summary>
			/// Registers the row and each of its child controls with the given provider; the getter
			/// returns whatever was last set.
			/// </summary>
			public Skybound.VisualStyles.VisualStyleProvider VisualStyleProvider
			{
				get
				{
					return visualStyleProvider1; 
				}
                set
                {
                    visualStyleProvider1 = value;
                    visualStyleProvider1.SetVisualStyleSupport(this, true);
                    visualStyleProvider1.SetVisualStyleSupport(this.chkGoogleNEVER, true);
                    visualStyleProvider1.SetVisualStyleSupport(this.chkGoogleYEARLY, true);
                    visualStyleProvider1.SetVisualStyleSupport(this.chkGoogleMONTHLY, true);
                    visualStyleProvider1.SetVisualStyleSupport(this.chkGoogleWEEKLY, true);
                    visualStyleProvider1.SetVisualStyleSupport(this.chkGoogleDAILY, true);
                    visualStyleProvider1.SetVisualStyleSupport(this.chkGoogleHOURLY, true);
                    visualStyleProvider1.SetVisualStyleSupport(this.chkGoogleALWAYS, true);
                    visualStyleProvider1.SetVisualStyleSupport(this.txtPageName, true);
                }
			}


			#region Methods

			/// <summary>
			/// Does nothing without a parent or page, or while parent.doEvents is false. Only one
			/// button in a row can be checked, so the order of the tests decides nothing.
			/// </summary>
			private void chkGoogleFrequency_CheckedChanged(object sender, System.EventArgs e)
			{
				if(parent!=null && parent.doEvents && wp!=null)
					if(this.chkGoogleNEVER.Checked)
						wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.NEVER;
                    else if (this.chkGoogleYEARLY.Checked)
						wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.YEARLY;
					else if(this.chkGoogleMONTHLY.Checked)
						wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.MONTHLY;
					else if(this.chkGoogleWEEKLY.Checked)
						wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.WEEKLY;
					else if(this.chkGoogleDAILY.Checked)
						wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.DAILY;
					else if(this.chkGoogleHOURLY.Checked)
						wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.HOURLY;
					else if(this.chkGoogleALWAYS.Checked)
						wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.ALWAYS;
					else
					{
						// No button is checked, so Monthly is forced. doEvents is off so that the
						// CheckedChanged raised by this check is ignored, and Monthly is then
						// recorded on the page directly.
						parent.doEvents=false;
						this.chkGoogleMONTHLY.Checked=true;
						wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.MONTHLY;
						parent.doEvents=true;
					}
			}

			
			#endregion
		}

		/// <summary>
		/// The gap between panel8's outer and client widths is its border plus any vertical
		/// scrollbar. Padding panel3 by that gap minus 2 keeps the header columns above the row
		/// buttons: for example, width 662 and client width 641 give padding 19. Any exception here
		/// is caught and discarded.
		/// </summary>
		private void panel8_Resize(object sender, System.EventArgs e)
		{
			try
			{
				this.panel3.DockPadding.Right=panel8.Width-panel8.ClientRectangle.Width-2;
			}
			catch(Exception ex)
			{
				ex.ToString();
			}
			
		}

		/// <summary>
		/// Checks Always in every row, skipping pnlSetAll, and also sets the page directly; the
		/// handler, with doEvents on, writes the same value.
		/// </summary>
		private void cmdSetAllAlways_Click(object sender, System.EventArgs e)
		{
			foreach(Control c in panel8.Controls)
			{
				if(c is PagePanel)
				{
					((PagePanel)c).chkGoogleALWAYS.Checked=true;
					((PagePanel)c).wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.ALWAYS;
				}
			}
		}

		/// <summary>
		/// Same as the Always button, for Hourly.
		/// </summary>
		private void cmdSetAllHourly_Click(object sender, System.EventArgs e)
		{
			foreach(Control c in panel8.Controls)
			{
				if(c is PagePanel)
				{
					((PagePanel)c).chkGoogleHOURLY.Checked=true;
					((PagePanel)c).wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.HOURLY;
				}
			}
		}

		/// <summary>
		/// Same as the Always button, for Daily.
		/// </summary>
		private void cmdSetAllDaily_Click(object sender, System.EventArgs e)
		{
			foreach(Control c in panel8.Controls)
			{
				if(c is PagePanel)
				{
					((PagePanel)c).chkGoogleDAILY.Checked=true;
					((PagePanel)c).wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.DAILY;
				}
			}
		}

		/// <summary>
		/// Same as the Always button, for Weekly.
		/// </summary>
		private void cmdSetAllWeekly_Click(object sender, System.EventArgs e)
		{
			foreach(Control c in panel8.Controls)
			{
				if(c is PagePanel)
				{
					((PagePanel)c).chkGoogleWEEKLY.Checked=true;
					((PagePanel)c).wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.WEEKLY;
				}
			}
		}

		/// <summary>
		/// Same as the Always button, for Monthly.
		/// </summary>
		private void cmdSetAllMonthly_Click(object sender, System.EventArgs e)
		{
			foreach(Control c in panel8.Controls)
			{
				if(c is PagePanel)
				{
					((PagePanel)c).chkGoogleMONTHLY.Checked=true;
					((PagePanel)c).wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.MONTHLY;
				}
			}
		}

		/// <summary>
		/// Same as the Always button, for Yearly.
		/// </summary>
		private void cmdSetAllYearly_Click(object sender, System.EventArgs e)
		{
			foreach(Control c in panel8.Controls)
			{
				if(c is PagePanel)
				{
					((PagePanel)c).chkGoogleYEARLY.Checked=true;
					((PagePanel)c).wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.YEARLY;
				}
			}
		}

		/// <summary>
		/// Same as the Always button, for Never.
		/// </summary>
		private void cmdSetAllNever_Click(object sender, System.EventArgs e)
		{
			foreach(Control c in panel8.Controls)
			{
				if(c is PagePanel)
				{
					((PagePanel)c).chkGoogleNEVER.Checked=true;
					((PagePanel)c).wp.GoogleSiteMapUpdateFrequency=EnumGoogleSitemapSetting.NEVER;
				}
			}
		}

		
	}
}
