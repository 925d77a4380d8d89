/*
 * Shows a modal dialog that edits one website's page title rule: where the website title goes in
 * each page title, whether the home page uses the website title alone, and the separator.
 * ShowDialog loads the settings into the controls, builds a preview, then shows the form, and
 * every control change rebuilds the preview. OK writes the choices back to the website object;
 * Cancel closes without writing.
 */
namespace Prinevik.XSitePro.OtherTab {
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
	
	using Prinevik.XSPData;
	using Prinevik.XSPData.Entity;
	
	/// <summary>
	/// Summary description for frmWebsiteSettings.
	/// </summary>
	public class frmWebsiteSettings : System.Windows.Forms.Form {
		System.Windows.Forms.GroupBox groupBox17;
		System.Windows.Forms.RadioButton rdoWebSiteTitleInPageTitleNone;
		System.Windows.Forms.RadioButton rdoWebSiteTitleInPageTitleEnd;
		System.Windows.Forms.RadioButton rdoWebSiteTitleInPageTitleStart;
		System.Windows.Forms.Button button1;
		System.Windows.Forms.Button button2;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.TextBox txtSeparator;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label lblExample;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.CheckBox chkNotForHomePage;
		private System.Windows.Forms.Label lblExampleHome;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		internal static void ShowDialog(PrinevikDBWebSite ws, uc_Website uc_Website1) {
			frmLoading.ShowMessage("Loading...", "Loading Page Title Settings...", true);
			frmWebsiteSettings form = new frmWebsiteSettings();
			form.setWebSite(ws, uc_Website1);
			// setWebSite raises the preview handler only for controls whose value changes, so this
			// call makes sure the examples are built at least once.
			form.rdoWebSiteTitleInPageTitleStart_CheckedChanged(null, null);
			frmLoading.HideMessage();
			form.ShowDialog(uc_Website1);
			form.Dispose();
		}

		/// <summary>
		/// The website being edited; the preview and OK handlers read it, so setWebSite must run
		/// before either.
		/// </summary>
		PrinevikDBWebSite ws = null;
		public frmWebsiteSettings() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if(components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmWebsiteSettings));
			this.groupBox17 = new System.Windows.Forms.GroupBox();
			this.chkNotForHomePage = new System.Windows.Forms.CheckBox();
			this.rdoWebSiteTitleInPageTitleStart = new System.Windows.Forms.RadioButton();
			this.rdoWebSiteTitleInPageTitleNone = new System.Windows.Forms.RadioButton();
			this.rdoWebSiteTitleInPageTitleEnd = new System.Windows.Forms.RadioButton();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.txtSeparator = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.lblExampleHome = new System.Windows.Forms.Label();
			this.lblExample = new System.Windows.Forms.Label();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.groupBox17.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox17
			// 
			this.groupBox17.Controls.Add(this.rdoWebSiteTitleInPageTitleStart);
			this.groupBox17.Controls.Add(this.rdoWebSiteTitleInPageTitleNone);
			this.groupBox17.Controls.Add(this.rdoWebSiteTitleInPageTitleEnd);
			this.groupBox17.Dock = System.Windows.Forms.DockStyle.Top;
			this.groupBox17.Location = new System.Drawing.Point(4, 4);
			this.groupBox17.Name = "groupBox17";
			this.groupBox17.Size = new System.Drawing.Size(296, 92);
			this.groupBox17.TabIndex = 6;
			this.groupBox17.TabStop = false;
			this.groupBox17.Text = "Include Website Title";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox17, true);
			// 
			// chkNotForHomePage
			// 
			this.chkNotForHomePage.Location = new System.Drawing.Point(8, 128);
			this.chkNotForHomePage.Name = "chkNotForHomePage";
			this.chkNotForHomePage.Size = new System.Drawing.Size(264, 24);
			this.chkNotForHomePage.TabIndex = 8;
			this.chkNotForHomePage.Text = "Use only the website title for the homepage";
			this.chkNotForHomePage.CheckedChanged += new System.EventHandler(this.rdoWebSiteTitleInPageTitleStart_CheckedChanged);
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkNotForHomePage, true);
			// 
			// rdoWebSiteTitleInPageTitleStart
			// 
			this.rdoWebSiteTitleInPageTitleStart.BackColor = System.Drawing.Color.Transparent;
			this.rdoWebSiteTitleInPageTitleStart.Location = new System.Drawing.Point(8, 16);
			this.rdoWebSiteTitleInPageTitleStart.Name = "rdoWebSiteTitleInPageTitleStart";
			this.rdoWebSiteTitleInPageTitleStart.Size = new System.Drawing.Size(288, 24);
			this.rdoWebSiteTitleInPageTitleStart.TabIndex = 5;
			this.rdoWebSiteTitleInPageTitleStart.Text = "Add the website title to the START of each page title";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoWebSiteTitleInPageTitleStart, true);
			this.rdoWebSiteTitleInPageTitleStart.CheckedChanged += new System.EventHandler(this.rdoWebSiteTitleInPageTitleStart_CheckedChanged);
			// 
			// rdoWebSiteTitleInPageTitleNone
			// 
			this.rdoWebSiteTitleInPageTitleNone.BackColor = System.Drawing.Color.Transparent;
			this.rdoWebSiteTitleInPageTitleNone.Location = new System.Drawing.Point(8, 64);
			this.rdoWebSiteTitleInPageTitleNone.Name = "rdoWebSiteTitleInPageTitleNone";
			this.rdoWebSiteTitleInPageTitleNone.Size = new System.Drawing.Size(288, 24);
			this.rdoWebSiteTitleInPageTitleNone.TabIndex = 7;
			this.rdoWebSiteTitleInPageTitleNone.Text = "Do not add to page titles";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoWebSiteTitleInPageTitleNone, true);
			this.rdoWebSiteTitleInPageTitleNone.CheckedChanged += new System.EventHandler(this.rdoWebSiteTitleInPageTitleStart_CheckedChanged);
			// 
			// rdoWebSiteTitleInPageTitleEnd
			// 
			this.rdoWebSiteTitleInPageTitleEnd.BackColor = System.Drawing.Color.Transparent;
			this.rdoWebSiteTitleInPageTitleEnd.Location = new System.Drawing.Point(8, 40);
			this.rdoWebSiteTitleInPageTitleEnd.Name = "rdoWebSiteTitleInPageTitleEnd";
			this.rdoWebSiteTitleInPageTitleEnd.Size = new System.Drawing.Size(288, 24);
			this.rdoWebSiteTitleInPageTitleEnd.TabIndex = 6;
			this.rdoWebSiteTitleInPageTitleEnd.Text = "Add the website title to the END of each page title";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoWebSiteTitleInPageTitleEnd, true);
			this.rdoWebSiteTitleInPageTitleEnd.CheckedChanged += new System.EventHandler(this.rdoWebSiteTitleInPageTitleStart_CheckedChanged);
			// 
			// button1
			// 
			this.button1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button1.Location = new System.Drawing.Point(224, 234);
			this.button1.Name = "button1";
			this.button1.TabIndex = 7;
			this.button1.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button1, true);
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// button2
			// 
			this.button2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(144, 234);
			this.button2.Name = "button2";
			this.button2.TabIndex = 8;
			this.button2.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button2, true);
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// txtSeparator
			// 
			this.txtSeparator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.txtSeparator.Location = new System.Drawing.Point(112, 104);
			this.txtSeparator.MaxLength = 15;
			this.txtSeparator.Name = "txtSeparator";
			this.txtSeparator.Size = new System.Drawing.Size(72, 20);
			this.txtSeparator.TabIndex = 9;
			this.txtSeparator.Text = " - ";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtSeparator, true);
			this.txtSeparator.TextChanged += new System.EventHandler(this.rdoWebSiteTitleInPageTitleStart_CheckedChanged);
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.Location = new System.Drawing.Point(8, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 20);
			this.label1.TabIndex = 10;
			this.label1.Text = "Separate titles with:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// groupBox1
			// 
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.groupBox1.Controls.Add(this.lblExampleHome);
			this.groupBox1.Controls.Add(this.lblExample);
			this.groupBox1.Location = new System.Drawing.Point(4, 152);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(296, 72);
			this.groupBox1.TabIndex = 11;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Examples";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox1, true);
			// 
			// lblExampleHome
			// 
			this.lblExampleHome.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblExampleHome.Location = new System.Drawing.Point(3, 40);
			this.lblExampleHome.Name = "lblExampleHome";
			this.lblExampleHome.Size = new System.Drawing.Size(290, 24);
			this.lblExampleHome.TabIndex = 1;
			this.lblExampleHome.Text = "Website - Home Page";
			this.lblExampleHome.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblExampleHome, true);
			// 
			// lblExample
			// 
			this.lblExample.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblExample.Location = new System.Drawing.Point(3, 16);
			this.lblExample.Name = "lblExample";
			this.lblExample.Size = new System.Drawing.Size(290, 24);
			this.lblExample.TabIndex = 0;
			this.lblExample.Text = "Website - Home Page";
			this.lblExample.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblExample, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.helpButton1.Location = new System.Drawing.Point(8, 234);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.TabIndex = 17;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "PageTitleSettings";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmWebsiteSettings
			// 
			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(304, 263);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtSeparator);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.groupBox17);
			this.Controls.Add(this.chkNotForHomePage);
			this.DockPadding.All = 4;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmWebsiteSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Page Title Settings";
			this.groupBox17.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		internal void setWebSite(PrinevikDBWebSite ws, uc_Website uc_Website1) {
			// Stored before the null check and before any control changes, because each Checked
			// change below raises the preview handler, which reads this field.
			this.ws = ws;
			if(ws == null) return;
			
			// The stored value is a flag set; the three options share one group box, so checking
			// one clears the others.
			this.rdoWebSiteTitleInPageTitleStart.Checked = ((ws.StartEndNone_AddTitleToPages & EnumStartEndNone.START) != 0);
			this.rdoWebSiteTitleInPageTitleEnd.Checked = ((ws.StartEndNone_AddTitleToPages & EnumStartEndNone.END) != 0);
			this.rdoWebSiteTitleInPageTitleNone.Checked = ((ws.StartEndNone_AddTitleToPages & EnumStartEndNone.NONE) != 0);
			this.chkNotForHomePage.Checked = ((ws.StartEndNone_AddTitleToPages & EnumStartEndNone.NOT_ON_HOME_PAGE) != 0);
			// Spaces are stored as "&nbsp;" entities and shown as plain spaces here; saving
			// reverses this.
			this.txtSeparator.Text = ws.AddTitleToPagesSeparator.Replace("&nbsp;", " ");
		}

		private void button2_Click(object sender, System.EventArgs e) {
			this.Close();
		}

		private void button1_Click(object sender, System.EventArgs e) {
			// Exactly one position flag is written, replacing all stored flags, and the home page
			// flag is then added on top.
			if(this.rdoWebSiteTitleInPageTitleStart.Checked) ws.StartEndNone_AddTitleToPages = EnumStartEndNone.START;
			else if(this.rdoWebSiteTitleInPageTitleEnd.Checked) ws.StartEndNone_AddTitleToPages = EnumStartEndNone.END;
			else ws.StartEndNone_AddTitleToPages = EnumStartEndNone.NONE;
			if(this.chkNotForHomePage.Checked) ws.StartEndNone_AddTitleToPages |= EnumStartEndNone.NOT_ON_HOME_PAGE;
			ws.AddTitleToPagesSeparator = this.txtSeparator.Text.Replace(" ", "&nbsp;");
			this.Close();
		}

		/// <summary>
		/// Builds a template around a placeholder for the page title, e.g. END with website title
		/// Acme and separator " - " gives the placeholder followed by " - Acme", then fills it with
		/// sample titles.
		/// </summary>
		private void rdoWebSiteTitleInPageTitleStart_CheckedChanged(object sender, System.EventArgs e) {
			lock(this) {
				this.lblExample.Text = "";
				string str = "";
				if(this.rdoWebSiteTitleInPageTitleStart.Checked) {
					str += ws.LinkTitle;
					str += this.txtSeparator.Text;
				}

				str += "{12345-12345-12345}";
				
				if(this.rdoWebSiteTitleInPageTitleEnd.Checked) {
					str += this.txtSeparator.Text;
					str += ws.LinkTitle;
				}

				string regular = "Normal Page";
				string hp = "Home Page";
				
				// Sample titles come from the home page and the first non-home page, keeping the
				// fixed wording when none is found.
				PrinevikDBWebPage home_page = ws.getHomePage();
				if(home_page != null) hp = home_page.Title;

				foreach(PrinevikDBWebPage wp in ws.WebPages) {
					if(!wp.IsHomePage) {
						regular = wp.Title;
						break;
					}
				}

				this.lblExample.Text = str.Replace("{12345-12345-12345}", regular);
				// When the home page uses only the website title, its example ignores the chosen
				// position.
				if(!chkNotForHomePage.Checked) this.lblExampleHome.Text = str.Replace("{12345-12345-12345}", hp);
				else this.lblExampleHome.Text = ws.LinkTitle;
			}
		}
	}
}
