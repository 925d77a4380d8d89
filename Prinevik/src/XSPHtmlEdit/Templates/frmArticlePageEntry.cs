/*
 * Collects an article page's name, title and alignment, an optional author and summary, and a body
 * edited in a tabbed HTML editor, then returns them as one HTML fragment through the template-page
 * interface. The caller sets Uc_Ws to give the body editor its context, shows the dialog, then
 * reads Html and PageName. Validation happens when the form closes. An OK close with an empty page
 * name is refused. A successful OK close copies the body into htmlText, which the Html getter
 * appends after the generated heading, byline and summary.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Text;

using Prinevik.XSPUtil;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPHtmlEdit.Templates
{
    /// <summary>
	/// Entry form for a new article page: title, author, summary and the article's body.
	/// </summary>
	public class frmArticlePageEntry : System.Windows.Forms.Form, PrinevikTemplatePage
	{
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Label lblTemplateDescription;
		private System.Windows.Forms.TextBox txtPageName;
		private System.Windows.Forms.Label lblPageName;
		private System.Windows.Forms.TextBox txtTitle;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboTitleAlign;
		private System.Windows.Forms.TextBox txtAuthor;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtSummary;
		private System.Windows.Forms.Label label4;
		private Prinevik.XSPHtmlEdit.uc_pinEditWithTabs uc_pinEditBodyHtml;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;

		/// <summary>
		/// Body HTML taken in the Closing handler after a validated OK. It stays null until then,
		/// and doReplacements appends nothing for a null value.
		/// </summary>
		private string htmlText;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private PrinevikPinEditContainer uc_ws = null;

		public frmArticlePageEntry() 
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			PrinevikTabOrder xTab = new PrinevikTabOrder(this);
			xTab.SetTabOrder(PrinevikTabOrder.TabScheme.DragOrCreat);
			// The chosen value is written into the align attribute of both the heading and the
			// author byline.
			cboTitleAlign.SelectedItem = "center";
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmArticlePageEntry));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.uc_pinEditBodyHtml = new Prinevik.XSPHtmlEdit.uc_pinEditWithTabs();
			this.lblTemplateDescription = new System.Windows.Forms.Label();
			this.txtPageName = new System.Windows.Forms.TextBox();
			this.lblPageName = new System.Windows.Forms.Label();
			this.txtTitle = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cboTitleAlign = new System.Windows.Forms.ComboBox();
			this.txtAuthor = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtSummary = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabControl1.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(440, 451);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 22);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdOk.Location = new System.Drawing.Point(520, 451);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 22);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// uc_pinEditBodyHtml
			// 
			this.uc_pinEditBodyHtml.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uc_pinEditBodyHtml.HtmlText = "";
			this.uc_pinEditBodyHtml.IncludeSiteMapOptions = false;
			this.uc_pinEditBodyHtml.Location = new System.Drawing.Point(0, 0);
			this.uc_pinEditBodyHtml.Name = "uc_pinEditBodyHtml";
			this.uc_pinEditBodyHtml.Size = new System.Drawing.Size(592, 419);
			this.uc_pinEditBodyHtml.TabIndex = 310;
			this.visualStyleProvider1.SetVisualStyleSupport(this.uc_pinEditBodyHtml, true);
			// 
			// lblTemplateDescription
			// 
			this.lblTemplateDescription.Location = new System.Drawing.Point(8, 8);
			this.lblTemplateDescription.Name = "lblTemplateDescription";
			this.lblTemplateDescription.Size = new System.Drawing.Size(336, 16);
			this.lblTemplateDescription.TabIndex = 304;
			this.lblTemplateDescription.Text = "Please enter the following information for your new Article Page";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTemplateDescription, true);
			// 
			// txtPageName
			// 
			this.txtPageName.Location = new System.Drawing.Point(104, 32);
			this.txtPageName.Name = "txtPageName";
			this.txtPageName.Size = new System.Drawing.Size(288, 20);
			this.txtPageName.TabIndex = 300;
			this.txtPageName.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtPageName, true);
			// 
			// lblPageName
			// 
			this.lblPageName.Location = new System.Drawing.Point(8, 32);
			this.lblPageName.Name = "lblPageName";
			this.lblPageName.Size = new System.Drawing.Size(96, 20);
			this.lblPageName.TabIndex = 301;
			this.lblPageName.Text = "Page Name:";
			this.lblPageName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblPageName, true);
			// 
			// txtTitle
			// 
			this.txtTitle.Location = new System.Drawing.Point(104, 64);
			this.txtTitle.Name = "txtTitle";
			this.txtTitle.Size = new System.Drawing.Size(288, 20);
			this.txtTitle.TabIndex = 302;
			this.txtTitle.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtTitle, true);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 64);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(96, 20);
			this.label1.TabIndex = 303;
			this.label1.Text = "Article Title:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(400, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(40, 20);
			this.label2.TabIndex = 305;
			this.label2.Text = "Align:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// cboTitleAlign
			// 
			this.cboTitleAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTitleAlign.Items.AddRange(new object[] {"left", "center", "right"});
			this.cboTitleAlign.Location = new System.Drawing.Point(440, 64);
			this.cboTitleAlign.Name = "cboTitleAlign";
			this.cboTitleAlign.Size = new System.Drawing.Size(80, 21);
			this.cboTitleAlign.TabIndex = 306;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboTitleAlign, true);
			// 
			// txtAuthor
			// 
			this.txtAuthor.Location = new System.Drawing.Point(104, 96);
			this.txtAuthor.Name = "txtAuthor";
			this.txtAuthor.Size = new System.Drawing.Size(288, 20);
			this.txtAuthor.TabIndex = 307;
			this.txtAuthor.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtAuthor, true);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 96);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(96, 20);
			this.label3.TabIndex = 308;
			this.label3.Text = "Author: (optional)";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
			// 
			// txtSummary
			// 
			this.txtSummary.AcceptsReturn = true;
			this.txtSummary.Location = new System.Drawing.Point(104, 128);
			this.txtSummary.Multiline = true;
			this.txtSummary.Name = "txtSummary";
			this.txtSummary.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSummary.Size = new System.Drawing.Size(416, 96);
			this.txtSummary.TabIndex = 309;
			this.txtSummary.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtSummary, true);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 128);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(96, 20);
			this.label4.TabIndex = 311;
			this.label4.Text = "Summary: (optional)";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			// 
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Padding = new System.Drawing.Point(20, 3);
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(600, 445);
			this.tabControl1.TabIndex = 305;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabControl1, true);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.lblTemplateDescription);
			this.tabPage1.Controls.Add(this.txtPageName);
			this.tabPage1.Controls.Add(this.lblPageName);
			this.tabPage1.Controls.Add(this.txtTitle);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.cboTitleAlign);
			this.tabPage1.Controls.Add(this.txtAuthor);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.txtSummary);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Location = new System.Drawing.Point(4, 22);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Size = new System.Drawing.Size(592, 419);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "ARTICLE DETAILS";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabPage1, true);
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.uc_pinEditBodyHtml);
			this.tabPage2.Location = new System.Drawing.Point(4, 22);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Size = new System.Drawing.Size(592, 419);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "ARTICLE BODY";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabPage2, true);
			// 
			// frmArticlePageEntry
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(600, 477);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.cmdCancel);
			this.DockPadding.Bottom = 32;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmArticlePageEntry";
			this.ShowInTaskbar = false;
			this.Text = "Article Page";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmArticlePageEntry_Closing);
			this.tabControl1.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult on a modal form closes it, which raises Closing, where the page
			// name is checked.
			this.DialogResult = DialogResult.OK;				
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void frmArticlePageEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Any close that is not OK, including the window's close box, is turned into Cancel.
			// Only an OK with an empty page name is refused: e.Cancel keeps the form open on the
			// details tab. The title is not checked.
			if (this.DialogResult!=DialogResult.OK)
				this.DialogResult = DialogResult.Cancel;
			else if (txtPageName.Text.Length==0)
			{
				MessageBox.Show(this,"Please enter a name for the page","Missing Data",MessageBoxButtons.OK,MessageBoxIcon.Error);
				tabControl1.SelectedTab = tabPage1;
				txtPageName.Focus();
				e.Cancel = true;
			}
			else
				htmlText = uc_pinEditBodyHtml.HtmlText;
		}

		/// <summary>
		/// With title "News", align "center", no author or summary and body "&lt;p&gt;x&lt;/p&gt;",
		/// the result is the h2 line "&lt;h2 align="center"&gt;News&lt;/h2&gt;", a newline,
		/// "&lt;p&gt;x&lt;/p&gt;" and a newline. Line breaks in the title and summary become
		/// &lt;br&gt;. The author text goes in unchanged.
		/// </summary>
		private string doReplacements()
		{
			StringBuilder xresult = new StringBuilder();

			xresult.Append("<h2 align=\"")
				.Append(cboTitleAlign.Text).Append("\">");
			xresult.Append(txtTitle.Text.Replace(Environment.NewLine,"<br>"));
			xresult.Append("</h2>");
			xresult.Append(Environment.NewLine);

			if (txtAuthor.Text.Length>0)
			{
				xresult.Append("<p align=\"")
					.Append(cboTitleAlign.Text).Append("\"><i>by ")
					.Append(txtAuthor.Text)
					.Append("</i></p>");
				xresult.Append(Environment.NewLine);
			}

			if (txtSummary.Text.Length>0)
			{
				xresult.Append("<p><b>")
					.Append(txtSummary.Text.Replace(Environment.NewLine,"<br>"))
					.Append("</b></p>");
				xresult.Append(Environment.NewLine);
			}

			xresult.Append(htmlText);
			xresult.Append(Environment.NewLine);
			return xresult.ToString();
		}
		// implement the PrinevikTemplatePage interface accordingly
		public string Html
		{
			get	{ return doReplacements(); }
		}
		public PrinevikPinEditContainer Uc_Ws
		{
			// The container reaches the body editor only when it is non-null. The property has no
			// getter.
			set { uc_ws = value; if (uc_ws != null) uc_pinEditBodyHtml.resetContextData(uc_ws); }
		}
		public string PageName
		{
			get	{ return txtPageName.Text; }
			set { txtPageName.Text = value; }
		}

		/// <summary>
		/// Explicit interface member that routes the interface's ShowDialog to the form's own modal
		/// ShowDialog.
		/// </summary>
		DialogResult PrinevikTemplatePage.ShowDialog(IWin32Window owner)
		{
			return this.ShowDialog(owner);
		}
	}

}
