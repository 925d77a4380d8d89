/*
 * This dialog builds an image link (an img inside an anchor) from a chosen logo image, a URL, a
 * new-window option and alt text, and shows a live preview. ShowDialog fills the image list and
 * the starting alt text from optionalParameters. It writes a preview HTML page with the given
 * background colour and the current markup, loads that page into the web control, and turns on
 * change handling just before showing the form modally. After that, each edit replaces the
 * preview's HTML with ElementText. Closing sets formIsClosed, so ElementText read after ShowDialog
 * returns gives the real link rather than the preview version.
 */
using System;
using System.IO;
using Microsoft.Win32;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Prinevik.XSPUtil;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Skybound.VisualStyles;


namespace Prinevik.XSPHtmlEdit.Elements
{
	internal sealed class frmHtmlElementBUTTON : System.Windows.Forms.Form,PrinevikHtmlElement
	{
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Label label7;
		private Prinevik.XSitePro.Sylavel.PrinevikImageComboBox cboLogo;
		private WebControl webControl1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtAlt;
		private Prinevik.XSitePro.Sylavel.UrlBox urlBox1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.CheckBox chkNewWindow;
		private Prinevik.XSPUtil.HelpButton helpButton1;

		private string fontName;
		private string fontSize;
		private Button cmdCancel;
		private Button cmdOk;
		private System.ComponentModel.Container components = null;
		private PrinevikPinEditContainer uc_ws = null;
		/// <summary>
		/// Stays false until ShowDialog has filled the controls, so change events raised during
		/// setup do not rewrite the preview.
		/// </summary>
		private bool doEvents = false;
		private bool formIsClosed = false;

		public frmHtmlElementBUTTON()
		{
			InitializeComponent();
			(new PrinevikTabOrder(this)).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		public DialogResult ShowDialog(PrinevikPinEditContainer uc_ws,string bgColor,string fontName,string fontSize,object optionalParameters)
		{
			this.Text = PrinevikHtmlElementEntryForms.getMenuText(EnumHtmlElement.BUTTON,optionalParameters,true);
			this.uc_ws=uc_ws;
			this.fontName=fontName;
			this.fontSize=fontSize;
			// optionalParameters must be a string here; the cast throws on any other type.
			cboLogo.addDirectory((string)optionalParameters);
			txtAlt.Text=PrinevikHtmlElementEntryForms.lastDirectory((string)optionalParameters);

			// The same file is overwritten on each call, because the StreamWriter is opened with
			// append set to false.
			string previewFile=PrinevikData.the.PreviewFolder+"_elementInsert.html";

			using (StreamWriter sw=new StreamWriter(previewFile,false))
			{
				sw.WriteLine("<html>");
				// Each WriteLine adds a newline, so the colour value sits unquoted on its own
				// line, as in "bgcolor=", "#FFFFFF", then " style=...".
				sw.WriteLine("<body bgcolor=");
				sw.WriteLine(bgColor);
				sw.WriteLine(" style=\"MARGIN: 5;\"><p align=center>");
				sw.WriteLine(System.Environment.NewLine);
				// The first preview is written before doEvents is set, using the form's initial
				// field values.
				sw.WriteLine(ElementText);
				sw.WriteLine(System.Environment.NewLine);
				sw.WriteLine("</p></body></html>");
			}
			// Only this first render goes through the file; later updates set webControl1.Html
			// directly in the change handler.
			webControl1.FilePath=previewFile;
			webControl1.refreshPage();
			doEvents=true;
			return base.ShowDialog(uc_ws);
		}

		public string ElementText
		{
			get
			{
				string returnValue="<a href=\"";

				// Until the Closing handler sets formIsClosed, the href is a javascript alert
				// showing the URL, so clicking the live preview never navigates away; after
				// closing, the real URL and optional target are emitted.
				if(formIsClosed)
				{
					returnValue=returnValue+urlBox1.Text;
					if(chkNewWindow.Checked)
						returnValue=returnValue+"\" target=\"_blank";
					returnValue=returnValue+"\">";
				}
				else
					returnValue=returnValue+"javascript:alert('"+urlBox1.Text.Replace("'","\\'")+"');\">";

				// cboLogo.SelectedItem supplies the src through string concatenation, so with no
				// selection the src is empty.
				returnValue=returnValue+"<img style=\"BORDER: none\" src=\""+cboLogo.SelectedItem+"\" alt=\""+txtAlt.Text+"\"></a>";
				return returnValue;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{ 
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementBUTTON));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.label7 = new System.Windows.Forms.Label();
			this.webControl1 = new WebControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkNewWindow = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.urlBox1 = new Prinevik.XSitePro.Sylavel.UrlBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtAlt = new System.Windows.Forms.TextBox();
			this.cboLogo = new Prinevik.XSitePro.Sylavel.PrinevikImageComboBox();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(144, 152);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 22);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.cmdOk.Location = new System.Drawing.Point(224, 152);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 22);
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
			this.webControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webControl1.FilePath = "about:blank";
			this.webControl1.Location = new System.Drawing.Point(0, 184);
			this.webControl1.Name = "webControl1";
			this.webControl1.Size = new System.Drawing.Size(304, 173);
			this.webControl1.TabIndex = 326;
			this.visualStyleProvider1.SetVisualStyleSupport(this.webControl1, true);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.helpButton1);
			this.panel1.Controls.Add(this.chkNewWindow);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.urlBox1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.txtAlt);
			this.panel1.Controls.Add(this.cmdCancel);
			this.panel1.Controls.Add(this.cmdOk);
			this.panel1.Controls.Add(this.cboLogo);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.DockPadding.Bottom = 30;
			this.panel1.DockPadding.Left = 48;
			this.panel1.DockPadding.Right = 5;
			this.panel1.DockPadding.Top = 5;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(304, 184);
			this.panel1.TabIndex = 327;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel1, true);
			// 
			// chkNewWindow
			// 
			this.chkNewWindow.Location = new System.Drawing.Point(48, 104);
			this.chkNewWindow.Name = "chkNewWindow";
			this.chkNewWindow.Size = new System.Drawing.Size(136, 24);
			this.chkNewWindow.TabIndex = 332;
			this.chkNewWindow.Text = "Open In New Window";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkNewWindow, true);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(0, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(48, 20);
			this.label2.TabIndex = 331;
			this.label2.Text = "Url:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// urlBox1
			// 
			this.urlBox1.Location = new System.Drawing.Point(48, 80);
			this.urlBox1.Name = "urlBox1";
			this.urlBox1.Size = new System.Drawing.Size(248, 20);
			this.urlBox1.TabIndex = 330;
			this.visualStyleProvider1.SetVisualStyleSupport(this.urlBox1, true);
			this.urlBox1.Url_Changed += new System.EventHandler(this.cboLogo_SelectedIndexChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 128);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 20);
			this.label1.TabIndex = 329;
			this.label1.Text = "Alt Text:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// txtAlt
			// 
			this.txtAlt.Location = new System.Drawing.Point(48, 128);
			this.txtAlt.Name = "txtAlt";
			this.txtAlt.Size = new System.Drawing.Size(248, 20);
			this.txtAlt.TabIndex = 328;
			this.txtAlt.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtAlt, true);
			this.txtAlt.TextChanged += new System.EventHandler(this.cboLogo_SelectedIndexChanged);
			// 
			// cboLogo
			// 
			this.cboLogo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cboLogo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.cboLogo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLogo.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cboLogo.IntegralHeight = false;
			this.cboLogo.ItemHeight = 64;
			this.cboLogo.Location = new System.Drawing.Point(48, 5);
			this.cboLogo.MaxDropDownItems = 5;
			this.cboLogo.Name = "cboLogo";
			this.cboLogo.Size = new System.Drawing.Size(251, 70);
			this.cboLogo.TabIndex = 324;
			this.cboLogo.SelectedIndexChanged += new System.EventHandler(this.cboLogo_SelectedIndexChanged);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(48, 152);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 22);
			this.helpButton1.TabIndex = 333;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "Graphics";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmHtmlElementBUTTON
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(304, 357);
			this.Controls.Add(this.webControl1);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHtmlElementBUTTON";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmScriptDate";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementBUTTON_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// cmdOk has no DialogResult set in the designer, so it is set here before Close, which
			// raises the Closing handler.
			DialogResult=DialogResult.OK;
			Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			DialogResult=DialogResult.Cancel;
			Close();
		}

		private void frmHtmlElementBUTTON_Closing(object sender, CancelEventArgs e)
		{
			// Closing by the window's close box leaves a result other than OK, which is normalised
			// to Cancel.
			if(DialogResult!=DialogResult.OK)
				DialogResult=DialogResult.Cancel;

			// Set on every close, OK or Cancel; from here on ElementText returns the final link
			// markup instead of the preview form.
			formIsClosed=true;
		}

		/// <summary>
		/// Shared handler for logo, URL and alt text changes, so any edit re-renders the preview.
		/// </summary>
		private void cboLogo_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// This guard keeps the preview from being rewritten while ShowDialog is still setting
			// cboLogo and txtAlt.
			if(doEvents)
				webControl1.Html=ElementText;
		}
	}
}
