/*
 * Shows a modal dialog that builds an HTML snippet for a logo image picked from a combo box, with
 * alt text and an optional link to a URL. ShowDialog fills the controls from the parameter string,
 * writes a preview page and opens the form. While the form is open, every edit rebuilds the
 * snippet from ElementText and pushes it into the embedded web preview. Once the form is closing,
 * ElementText gives the real link in place of the preview's alert link.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;

namespace Prinevik.XSPHtmlEdit.Elements {
	internal sealed class frmHtmlElementCREDIT_CARD_LOGOS : System.Windows.Forms.Form, PrinevikHtmlElement {
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Label label7;
		private WebControl webControl1;
		private Prinevik.XSitePro.Sylavel.PrinevikImageComboBox cboLogo;
		private System.Windows.Forms.CheckBox chkNewWindow;
		private System.Windows.Forms.Label label2;
		private Prinevik.XSitePro.Sylavel.UrlBox urlBox1;
		private System.Windows.Forms.CheckBox chkLinkToUrl;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtAlt;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// PrinevikHtmlElement internal variables
		private PrinevikPinEditContainer uc_ws = null;
		private string fontName;
		private string fontSize;
		/// <summary>
		/// Stays false while ShowDialog sets up the controls, so change handlers fired during setup
		/// don't refresh the preview early.
		/// </summary>
		private bool doEvents=false;
		/// <summary>
		/// Set by the Closing handler. It switches ElementText from preview markup to the final
		/// markup.
		/// </summary>
		private bool formIsClosed=false;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		// end PrinevikHtmlElement 

		public frmHtmlElementCREDIT_CARD_LOGOS() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// TAB ORDER
			Prinevik.XSPUtil.PrinevikTabOrder to = new Prinevik.XSPUtil.PrinevikTabOrder(this);
			to.SetTabOrder(Prinevik.XSPUtil.PrinevikTabOrder.TabScheme.TopDown);
		}
		public DialogResult ShowDialog(PrinevikPinEditContainer uc_ws,string bgColor, string fontName, string fontSize, object optionalParameters) {
			this.uc_ws=uc_ws;
			this.fontName = fontName;
			this.fontSize = fontSize;
			// Resets the link option and its panel on each show. The CheckedChanged handler this
			// can fire doesn't touch the preview on a first show, because doEvents is still false.
			panel1.Enabled = chkLinkToUrl.Checked = false;
			this.Text = PrinevikHtmlElementEntryForms.getMenuText(Prinevik.XSPData.Entity.EnumHtmlElement.CREDIT_CARD_LOGOS,optionalParameters,true);
			cboLogo.addDirectory((string)optionalParameters);
			txtAlt.Text = PrinevikHtmlElementEntryForms.lastDirectory((string)optionalParameters);
			// make the file
			string fp=Prinevik.XSPData.PrinevikData.the.PreviewFolder+"_elementInsert.html";
			// Passing false overwrites any earlier preview file, so the page holds only the
			// current snippet.
			using (StreamWriter sw = new StreamWriter(fp,false)) {
				sw.WriteLine("<html>");
				sw.WriteLine("<body bgcolor=");
				sw.WriteLine(bgColor);
				sw.WriteLine(" style=\"MARGIN: 5;\">");
				sw.WriteLine(Environment.NewLine);
				// formIsClosed is still false here, so a link in the preview is a javascript
				// alert, not a real navigation.
				sw.WriteLine(ElementText);
				sw.WriteLine(Environment.NewLine);
				sw.WriteLine("</body></html>");
			}
			webControl1.FilePath=fp;
			webControl1.refreshPage();
			// Enabled only after the preview file is loaded, so later edits replace
			// webControl1.Html directly.
			doEvents=true;
			return base.ShowDialog(uc_ws);
		}
		public string ElementText {
			get {
				string text="";
				if(chkLinkToUrl.Checked) {
					// start the a tag
					text += "<a href=\"";
					// A URL of it's gives alert('it\'s') in preview mode. The quote is escaped so
					// the script string stays intact.
					if(formIsClosed) {
						text += urlBox1.Text;
						if(chkNewWindow.Checked)
							text += "\" target=\"_blank";
						text += "\">";
					} else {
						// we are in preview mode
						text +="javascript:alert('" +urlBox1.Text.Replace("'","\\'")+ "');\">";
					}
				}
				// add the image tag
				text += "<img style=\"VERTICAL-ALIGN: middle\" src=\""+cboLogo.SelectedItem+"\" alt=\""+txtAlt.Text+"\" border=\"0\">";
				if(chkLinkToUrl.Checked)
					text += "</a>";
				return text;
			}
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
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementCREDIT_CARD_LOGOS));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.label7 = new System.Windows.Forms.Label();
			this.webControl1 = new WebControl();
			this.chkNewWindow = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.urlBox1 = new Prinevik.XSitePro.Sylavel.UrlBox();
			this.chkLinkToUrl = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.txtAlt = new System.Windows.Forms.TextBox();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cboLogo = new Prinevik.XSitePro.Sylavel.PrinevikImageComboBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(112, 176);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(192, 176);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 24);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// label7
			// 
			this.label7.Location = new System.Drawing.Point(0, 8);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(48, 20);
			this.label7.TabIndex = 325;
			this.label7.Text = "Logo:";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
			// 
			// webControl1
			// 
			this.webControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.webControl1.FilePath = "about:blank";
			this.webControl1.Location = new System.Drawing.Point(0, 208);
			this.webControl1.Name = "webControl1";
			this.webControl1.Size = new System.Drawing.Size(274, 175);
			this.webControl1.TabIndex = 326;
			this.visualStyleProvider1.SetVisualStyleSupport(this.webControl1, true);
			// 
			// chkNewWindow
			// 
			this.chkNewWindow.Location = new System.Drawing.Point(24, 24);
			this.chkNewWindow.Name = "chkNewWindow";
			this.chkNewWindow.Size = new System.Drawing.Size(136, 24);
			this.chkNewWindow.TabIndex = 335;
			this.chkNewWindow.Text = "Open In New Window";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkNewWindow, true);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(24, 20);
			this.label2.TabIndex = 334;
			this.label2.Text = "Url:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// urlBox1
			// 
			this.urlBox1.Location = new System.Drawing.Point(24, 0);
			this.urlBox1.Name = "urlBox1";
			this.urlBox1.Size = new System.Drawing.Size(232, 20);
			this.urlBox1.TabIndex = 333;
			this.visualStyleProvider1.SetVisualStyleSupport(this.urlBox1, true);
			this.urlBox1.Url_Changed += new System.EventHandler(this.cboLogo_SelectedIndexChanged);
			// 
			// chkLinkToUrl
			// 
			this.chkLinkToUrl.Location = new System.Drawing.Point(8, 96);
			this.chkLinkToUrl.Name = "chkLinkToUrl";
			this.chkLinkToUrl.Size = new System.Drawing.Size(200, 24);
			this.chkLinkToUrl.TabIndex = 336;
			this.chkLinkToUrl.Text = "Link to another page when clicked";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkLinkToUrl, true);
			this.chkLinkToUrl.CheckedChanged += new System.EventHandler(this.chkLinkToUrl_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.chkNewWindow);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.urlBox1);
			this.panel1.Location = new System.Drawing.Point(8, 120);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(256, 48);
			this.panel1.TabIndex = 337;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel1, true);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 72);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 20);
			this.label1.TabIndex = 339;
			this.label1.Text = "Alt Text:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// txtAlt
			// 
			this.txtAlt.Location = new System.Drawing.Point(48, 72);
			this.txtAlt.Name = "txtAlt";
			this.txtAlt.Size = new System.Drawing.Size(216, 20);
			this.txtAlt.TabIndex = 338;
			this.txtAlt.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtAlt, true);
			this.txtAlt.TextChanged += new System.EventHandler(this.cboLogo_SelectedIndexChanged);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 176);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 24);
			this.helpButton1.TabIndex = 340;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "Graphics";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cboLogo
			// 
			this.cboLogo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboLogo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLogo.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cboLogo.IntegralHeight = false;
			this.cboLogo.ItemHeight = 50;
			this.cboLogo.Location = new System.Drawing.Point(48, 8);
			this.cboLogo.MaxDropDownItems = 5;
			this.cboLogo.Name = "cboLogo";
			this.cboLogo.Size = new System.Drawing.Size(216, 56);
			this.cboLogo.TabIndex = 324;
			this.cboLogo.SelectedIndexChanged += new System.EventHandler(this.cboLogo_SelectedIndexChanged);
			// 
			// frmHtmlElementCREDIT_CARD_LOGOS
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(274, 383);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtAlt);
			this.Controls.Add(this.webControl1);
			this.Controls.Add(this.cboLogo);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.chkLinkToUrl);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.label7);
			this.DockPadding.Top = 208;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHtmlElementCREDIT_CARD_LOGOS";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmScriptDate";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementCREDIT_CARD_LOGOS_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Element Rules
		private void cmdOk_Click(object sender, System.EventArgs e) {
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}
		private void cmdCancel_Click(object sender, System.EventArgs e) {
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		private void frmHtmlElementCREDIT_CARD_LOGOS_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// Any close not made through OK, such as the title bar button, is reported as Cancel.
			if(this.DialogResult != DialogResult.OK)
				this.DialogResult = DialogResult.Cancel;
			formIsClosed=true;
		}
		#endregion
		#region EVENTS
		#endregion REGION

		/// <summary>
		/// Shared by the logo, alt text and URL change events, so any of these edits rebuilds the
		/// whole snippet.
		/// </summary>
		private void cboLogo_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(doEvents) webControl1.Html=ElementText;
		}

		private void chkLinkToUrl_CheckedChanged(object sender, System.EventArgs e) {
			// The URL and new-window fields can only be edited while linking is on. The preview
			// then rebuilds to add or drop the a tag.
			panel1.Enabled = chkLinkToUrl.Checked;
			cboLogo_SelectedIndexChanged(sender,e);
		}
	}
}
