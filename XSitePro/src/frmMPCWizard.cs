/*
 * Collects a keyword list and a page template. cmdOk_Click then adds one new page to the website
 * for each keyword that is not already a page title. The static ShowDialog is the entry point: it
 * sets ws and page before showing the form, and returns false without showing it when no website
 * is open. getKeywords parses both typed and imported text, so both are split and deduplicated the
 * same way.
 */
namespace Prinevik.XSitePro
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Prinevik.XSPData.Entity;
	using Prinevik.XSPUtil;

	/// <summary>
	/// Multi Page Creation Wizard: makes one page per keyword of a list typed in or imported from a
	/// file (frmMPCWizardImport). Each page is titled by its keyword, has it as its meta keyword,
	/// and gets the page text with {KEYWORD} replaced by it.
	/// </summary>
	public class frmMPCWizard : System.Windows.Forms.Form
	{
		/// <summary>
		/// Replaced by exact, case-sensitive match in the page text. It also appears in the
		/// starting template set in the constructor.
		/// </summary>
		public const string KEYWORD = "{KEYWORD}";

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button cmdImport;
		private System.Windows.Forms.TextBox txtKeywords;
		private System.Windows.Forms.CheckBox chkSubPages;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox txtBody;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		/// <summary>True when pages were made. With a page given, they can be made its sub-pages.</summary>
		internal static bool ShowDialog(IWin32Window owner, uc_Website uc_Website1, PrinevikDBWebPage page)
		{
			if (uc_Website1.WebSite == null)
				return false;
			frmMPCWizard form = new frmMPCWizard();
			form.ws = uc_Website1.WebSite;
			form.page = page;
			// Without a page the box is disabled, and cmdOk_Click checks Enabled as well as
			// Checked, so the parent is only ever set to a non-null page.
			form.chkSubPages.Enabled = page != null;
			if (page != null)
				form.chkSubPages.Text = "Make them sub-pages of " + page.Title;
			bool made = form.ShowDialog(owner) == DialogResult.OK;
			form.Dispose();
			return made;
		}

		private PrinevikDBWebSite ws = null;
		private PrinevikDBWebPage page = null;

		public frmMPCWizard()
		{
			InitializeComponent();
			this.txtBody.Text = "<h1>" + KEYWORD + "</h1>" + Environment.NewLine + "<p>" + KEYWORD + "</p>";
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		/// <summary>The keywords of a list separated by lines or commas, each once.</summary>
		public static ArrayList getKeywords(string list)
		{
			ArrayList keywords = new ArrayList();
			// CR and LF are separate separators, so a CRLF leaves an empty piece that the length
			// check drops. Example: "\"red shoes\", blue\r\nred shoes" gives red shoes and blue;
			// the last piece is a duplicate.
			foreach (string k in list.Split(new char[] { ',', '\r', '\n', '\t' }))
			{
				// Removes outer spaces, then surrounding double quotes, then spaces that were
				// inside the quotes. Duplicates are compared case-sensitively.
				string keyword = k.Trim().Trim('"').Trim();
				if (keyword.Length > 0 && !keywords.Contains(keyword))
					keywords.Add(keyword);
			}
			return keywords;
		}

		private void cmdImport_Click(object sender, System.EventArgs e)
		{
			string list = frmMPCWizardImport.getKeywordList(this);
			if (list.Length == 0)
				return;
			// A line break is added only when the box already holds text, so imported keywords
			// start on a line of their own.
			if (this.txtKeywords.Text.Trim().Length > 0)
				this.txtKeywords.Text += Environment.NewLine;
			this.txtKeywords.Text += String.Join(Environment.NewLine, (string[])getKeywords(list).ToArray(typeof(string)));
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			ArrayList keywords = getKeywords(this.txtKeywords.Text);
			// Keyed by exact title, so a keyword that differs from an existing title only in case
			// still makes a page.
			Hashtable titles = new Hashtable();
			foreach (PrinevikDBWebPage wp in ws.WebPages)
				titles[wp.Title] = wp;
			int made = 0;
			foreach (string keyword in keywords)
			{
				// a page of that title exists already
				if (titles.Contains(keyword))
					continue;
				PrinevikDBWebPage wp = new PrinevikDBWebPage();
				wp.assignKeyTable();
				// Title, meta keywords and body are set after setDefaults, so any defaults it
				// gives those fields are overwritten.
				wp.setDefaults(ws);
				wp.Title = keyword;
				wp.MetaKeywords = keyword;
				wp.BodyHtml = this.txtBody.Text.Replace(KEYWORD, keyword);
				if (this.chkSubPages.Enabled && this.chkSubPages.Checked)
					wp.WebPage_Parent = page;
				ws.addWebpage(wp);
				titles[keyword] = wp;
				made++;
			}
			// made counts only new pages. A count of zero, from an empty list or from titles that
			// all exist, keeps the dialog open with a warning.
			if (made == 0)
			{
				MessageBox.Show(this, "Please enter keywords that are not already page titles.", "Multi Page Creation Wizard", MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.DialogResult = DialogResult.OK;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.cmdImport = new System.Windows.Forms.Button();
			this.txtKeywords = new System.Windows.Forms.TextBox();
			this.chkSubPages = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.txtBody = new System.Windows.Forms.TextBox();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(288, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Keywords, one page each (one per line):";
			// 
			// cmdImport
			// 
			this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
			this.cmdImport.Location = new System.Drawing.Point(304, 6);
			this.cmdImport.Name = "cmdImport";
			this.cmdImport.Size = new System.Drawing.Size(88, 23);
			this.cmdImport.TabIndex = 1;
			this.cmdImport.Text = "Import...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdImport, true);
			// 
			// txtKeywords
			// 
			this.txtKeywords.Multiline = true;
			this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtKeywords.AcceptsReturn = true;
			this.txtKeywords.Location = new System.Drawing.Point(8, 32);
			this.txtKeywords.Name = "txtKeywords";
			this.txtKeywords.Size = new System.Drawing.Size(384, 136);
			this.txtKeywords.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtKeywords, true);
			// 
			// chkSubPages
			// 
			this.chkSubPages.Location = new System.Drawing.Point(8, 172);
			this.chkSubPages.Name = "chkSubPages";
			this.chkSubPages.Size = new System.Drawing.Size(384, 24);
			this.chkSubPages.TabIndex = 3;
			this.chkSubPages.Text = "Make them sub-pages of the selected page";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkSubPages, true);
			// 
			// label2
			// 
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label2.Location = new System.Drawing.Point(8, 200);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(384, 20);
			this.label2.TabIndex = 4;
			this.label2.Text = "Page text ({KEYWORD} is replaced by the page's keyword):";
			// 
			// txtBody
			// 
			this.txtBody.Multiline = true;
			this.txtBody.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtBody.AcceptsReturn = true;
			this.txtBody.Location = new System.Drawing.Point(8, 224);
			this.txtBody.Name = "txtBody";
			this.txtBody.Size = new System.Drawing.Size(384, 128);
			this.txtBody.TabIndex = 5;
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtBody, true);
			// 
			// helpButton1
			// 
			this.helpButton1.TopicIDX = "MultiPageCreationWizard";
			this.helpButton1.Location = new System.Drawing.Point(8, 360);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(75, 23);
			this.helpButton1.TabIndex = 6;
			this.helpButton1.Text = "Help";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(237, 360);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 23);
			this.cmdCancel.TabIndex = 7;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			this.cmdOk.Location = new System.Drawing.Point(317, 360);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(75, 23);
			this.cmdOk.TabIndex = 8;
			this.cmdOk.Text = "Create";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			// 
			// frmMPCWizard
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(400, 391);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.txtBody);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.chkSubPages);
			this.Controls.Add(this.txtKeywords);
			this.Controls.Add(this.cmdImport);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmMPCWizard";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Multi Page Creation Wizard";
			this.ResumeLayout(false);
		}
		#endregion
	}
}
