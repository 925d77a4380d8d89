/*
 * Shows a dialog where the user picks a guarantee logo image and alt text, previews them live, and
 * exposes the resulting img markup through ElementText. The constructor fills the logo list, then
 * ShowDialog writes a preview page holding the current markup, loads it into the web control and
 * enables events. After that, each logo or alt text change pushes fresh markup into the preview
 * through its Html property. The caller reads ElementText once the dialog returns, and the Closing
 * handler turns any close other than OK into Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Prinevik.XSPHtmlEdit.Elements {
	internal sealed class frmHtmlElementGUARANTEE_LOGO : System.Windows.Forms.Form, PrinevikHtmlElement {
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Label label7;
		private Prinevik.XSitePro.Sylavel.PrinevikImageComboBox cboLogo;
		private WebControl webControl1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox txtAlt;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		// PrinevikHtmlElement internal variables
		private PrinevikPinEditContainer uc_ws = null;
		private string fontName;
		private string fontSize;
		/// <summary>
		/// Gates the shared change handler. Only ShowDialog sets it to true, and nothing shown sets
		/// it back to false.
		/// </summary>
		private bool doEvents=false;
		// end PrinevikHtmlElement 
		private Prinevik.XSPUtil.HelpButton helpButton1;

		public frmHtmlElementGUARANTEE_LOGO() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// TAB ORDER
			Prinevik.XSPUtil.PrinevikTabOrder to = new Prinevik.XSPUtil.PrinevikTabOrder(this);
			to.SetTabOrder(Prinevik.XSPUtil.PrinevikTabOrder.TabScheme.TopDown);
			// The logo list is filled once, when the form is built, from the Guarantee_Logos
			// folder under the data folder, so files added later show up only in a new form.
			cboLogo.addDirectory(Prinevik.XSPData.PrinevikData.the.DataFolder + "Guarantee_Logos");
		}
		/// <summary>
		/// fontName, fontSize and optionalParameters other than the title lookup are stored but not
		/// used in the markup.
		/// </summary>
		public DialogResult ShowDialog(PrinevikPinEditContainer uc_ws,string bgColor, string fontName, string fontSize, object optionalParameters) {
			// The title comes from the shared menu-text lookup, keyed by this element type and
			// optionalParameters.
			this.Text = PrinevikHtmlElementEntryForms.getMenuText(Prinevik.XSPData.Entity.EnumHtmlElement.GUARANTEE_LOGO,optionalParameters,true);
			this.uc_ws=uc_ws;
			this.fontName = fontName;
			this.fontSize = fontSize;
			// make the file
			string fp=Prinevik.XSPData.PrinevikData.the.PreviewFolder+"_elementInsert.html";
			// Writes the initial preview page to the same file name as the card logo dialog,
			// replacing whatever was there.
			using (StreamWriter sw = new StreamWriter(fp,false)) {
				sw.WriteLine("<html>");
				// The page uses the same layout as the card logo preview, with the markup set
				// between blank lines in the body.
				sw.WriteLine("<body bgcolor=");
				sw.WriteLine(bgColor);
				sw.WriteLine(" style=\"MARGIN: 5;\">");
				sw.WriteLine(Environment.NewLine);
				sw.WriteLine(ElementText);
				sw.WriteLine(Environment.NewLine);
				sw.WriteLine("</body></html>");
			}
			// The using block has already closed the writer, so the file is fully written before
			// the control loads it here.
			webControl1.FilePath=fp;
			webControl1.refreshPage();
			// Turned on only after the preview is loaded, so the TextChanged from the designer's
			// default "Guarantee" alt text does not touch the preview.
			doEvents=true;
			return base.ShowDialog(uc_ws);
		}
		public string ElementText {
			get {
				// Unlike the card logo, this image never carries a link, and the selected item and
				// alt text are inserted as they are, without escaping.
				string text="<img align=center src=\""+cboLogo.SelectedItem+"\" alt=\""+txtAlt.Text+"\">";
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementGUARANTEE_LOGO));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.label7 = new System.Windows.Forms.Label();
			this.webControl1 = new WebControl();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.txtAlt = new System.Windows.Forms.TextBox();
			this.cboLogo = new Prinevik.XSitePro.Sylavel.PrinevikImageComboBox();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(144, 144);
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
			this.cmdOk.Location = new System.Drawing.Point(224, 144);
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
			this.webControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.webControl1.FilePath = "about:blank";
			this.webControl1.Location = new System.Drawing.Point(0, 176);
			this.webControl1.Name = "webControl1";
			this.webControl1.Size = new System.Drawing.Size(304, 174);
			this.webControl1.TabIndex = 326;
			this.visualStyleProvider1.SetVisualStyleSupport(this.webControl1, true);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.helpButton1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.txtAlt);
			this.panel1.Controls.Add(this.cmdCancel);
			this.panel1.Controls.Add(this.cmdOk);
			this.panel1.Controls.Add(this.cboLogo);
			this.panel1.Controls.Add(this.label7);
			this.panel1.DockPadding.Bottom = 30;
			this.panel1.DockPadding.Left = 48;
			this.panel1.DockPadding.Right = 5;
			this.panel1.DockPadding.Top = 5;
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(304, 176);
			this.panel1.TabIndex = 327;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel1, true);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(48, 20);
			this.label1.TabIndex = 327;
			this.label1.Text = "Alt Text:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// txtAlt
			// 
			this.txtAlt.Location = new System.Drawing.Point(48, 120);
			this.txtAlt.Name = "txtAlt";
			this.txtAlt.Size = new System.Drawing.Size(248, 20);
			this.txtAlt.TabIndex = 326;
			this.txtAlt.Text = "Guarantee";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtAlt, true);
			this.txtAlt.TextChanged += new System.EventHandler(this.cboLogo_SelectedIndexChanged);
			// 
			// cboLogo
			// 
			this.cboLogo.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cboLogo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboLogo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLogo.ForeColor = System.Drawing.SystemColors.WindowText;
			this.cboLogo.IntegralHeight = false;
			this.cboLogo.ItemHeight = 102;
			this.cboLogo.Location = new System.Drawing.Point(48, 5);
			this.cboLogo.MaxDropDownItems = 5;
			this.cboLogo.Name = "cboLogo";
			this.cboLogo.Size = new System.Drawing.Size(251, 108);
			this.cboLogo.TabIndex = 324;
			this.cboLogo.SelectedIndexChanged += new System.EventHandler(this.cboLogo_SelectedIndexChanged);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(64, 144);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 23);
			this.helpButton1.TabIndex = 328;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "Graphics";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmHtmlElementGUARANTEE_LOGO
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(304, 350);
			this.Controls.Add(this.webControl1);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHtmlElementGUARANTEE_LOGO";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmScriptDate";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementGUARANTEE_LOGO_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		#region Element Rules
		/// <summary>
		/// DialogResult is set before Close, so the Closing handler sees OK and keeps it.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e) {
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e) {
			this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Any close other than OK is reported as Cancel, so the caller inserts markup only on OK.
		/// </summary>
		private void frmHtmlElementGUARANTEE_LOGO_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if(this.DialogResult != DialogResult.OK)
				this.DialogResult = DialogResult.Cancel;
		}

		#endregion

		/// <summary>
		/// Handles both logo selection and alt text edits. It replaces the preview HTML in memory
		/// rather than rewriting the file. With no logo selected, SelectedItem is null and
		/// concatenation yields src="".
		/// </summary>
		private void cboLogo_SelectedIndexChanged(object sender, System.EventArgs e) {
			if(doEvents) webControl1.Html=ElementText;
		}
	}
}
