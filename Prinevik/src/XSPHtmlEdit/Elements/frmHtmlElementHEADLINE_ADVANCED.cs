/*
 * Dialog for composing an HTML heading, with a live preview of it. ShowDialog first sets the bold,
 * heading-level and alignment controls from the caller's parameter. It then writes a preview page
 * to a file in the preview folder, loads that file into the web control, enables live updates and
 * runs modally. Afterwards, every change to any input control rebuilds the markup through
 * ElementText and pushes it straight into the preview. The caller reads ElementText once the
 * dialog returns OK.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Prinevik.XSPHtmlEdit.Elements {
	/// <summary>
	/// Dialog that builds a headline element for the page.
	/// </summary>
	internal sealed class frmHtmlElementHEADLINE_ADVANCED : System.Windows.Forms.Form, PrinevikHtmlElement {
		private Prinevik.XSitePro.Sylavel.PrinevikFontComboBox fntName;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Holds heading levels H1 to H6 rather than point sizes; ElementText turns SelectedIndex
		/// into the level number.
		/// </summary>
		private System.Windows.Forms.ComboBox fntSize;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colFontColor;
		private System.Windows.Forms.Label label3;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkBold;
		private System.Windows.Forms.CheckBox chkUnderline;
		private System.Windows.Forms.CheckBox chkItalic;
		/// <summary>
		/// Preview pane; it fills the area below the top 214 pixels that DockPadding reserves for
		/// the input controls.
		/// </summary>
		private WebControl webControl1;
		private System.Windows.Forms.ComboBox cboAlign;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label2;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private string fontName;
		private string fontSize;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Label lblTemplateDescription;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Assigned in ShowDialog from the same argument that becomes the owner window of the modal
		/// dialog.
		/// </summary>
		private PrinevikPinEditContainer uc_ws = null;
		/// <summary>
		/// Starts false so the constructor's setup changes do not render. ShowDialog sets it to
		/// true and nothing here clears it, so a reused instance re-renders even during its next
		/// setup.
		/// </summary>
		private bool doEvents = false;

		public frmHtmlElementHEADLINE_ADVANCED() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//Set the Tab Order
			Prinevik.XSPUtil.PrinevikTabOrder st = new Prinevik.XSPUtil.PrinevikTabOrder(this);
			st.SetTabOrder(Prinevik.XSPUtil.PrinevikTabOrder.TabScheme.Sequential);
			// Starting values for a fresh dialog. ShowDialog overwrites bold, heading level and
			// alignment, so only the font name and colour set here reach the user unchanged.
			fntName.Text = "Verdana";
			fntSize.Items.Add("<H1>");
			fntSize.Items.Add("<H2>");
			fntSize.Items.Add("<H3>");
			fntSize.Items.Add("<H4>");
			fntSize.Items.Add("<H5>");
			fntSize.Items.Add("<H6>");
			// Item order maps index to heading level, so index 0 is H1 and index 5 is H6.
			fntSize.SelectedIndex = 0;
			chkBold.Checked = true;
			colFontColor.ColorName = "Black";
			// Index 0 is "Center", following the designer's item order Center, Left, Right.
			cboAlign.SelectedIndex = 0;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) 
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() 		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementHEADLINE_ADVANCED));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.lblTemplateDescription = new System.Windows.Forms.Label();
			this.fntName = new Prinevik.XSitePro.Sylavel.PrinevikFontComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.fntSize = new System.Windows.Forms.ComboBox();
			this.colFontColor = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label3 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.txtText = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.chkBold = new System.Windows.Forms.CheckBox();
			this.chkUnderline = new System.Windows.Forms.CheckBox();
			this.chkItalic = new System.Windows.Forms.CheckBox();
			this.webControl1 = new Prinevik.XSPHtmlEdit.WebControl();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cboAlign = new System.Windows.Forms.ComboBox();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(176, 184);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(256, 184);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 24);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// lblTemplateDescription
			// 
			this.lblTemplateDescription.Location = new System.Drawing.Point(8, 8);
			this.lblTemplateDescription.Name = "lblTemplateDescription";
			this.lblTemplateDescription.Size = new System.Drawing.Size(256, 16);
			this.lblTemplateDescription.TabIndex = 302;
			this.lblTemplateDescription.Text = "Add a Headline to the page";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTemplateDescription, true);
			// 
			// fntName
			// 
			this.fntName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.fntName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fntName.Location = new System.Drawing.Point(80, 32);
			this.fntName.MaxDropDownItems = 20;
			this.fntName.Name = "fntName";
			this.fntName.Size = new System.Drawing.Size(176, 21);
			this.fntName.TabIndex = 307;
			this.fntName.SelectedIndexChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(72, 20);
			this.label1.TabIndex = 308;
			this.label1.Text = "Font:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// fntSize
			// 
			this.fntSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fntSize.Location = new System.Drawing.Point(80, 56);
			this.fntSize.Name = "fntSize";
			this.fntSize.Size = new System.Drawing.Size(48, 21);
			this.fntSize.TabIndex = 309;
			this.fntSize.SelectedIndexChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// colFontColor
			// 
			this.colFontColor.ColorName = "Black";
			this.colFontColor.DockPadding.Right = 23;
			this.colFontColor.IncludeNone = false;
			this.colFontColor.Location = new System.Drawing.Point(80, 80);
			this.colFontColor.Name = "colFontColor";
			this.colFontColor.Size = new System.Drawing.Size(176, 21);
			this.colFontColor.TabIndex = 310;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colFontColor, true);
			this.colFontColor.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colFontColor_ColorChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 80);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(80, 20);
			this.label3.TabIndex = 311;
			this.label3.Text = "Text Color:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
			// 
			// txtText
			// 
			this.txtText.AcceptsReturn = true;
			this.txtText.Location = new System.Drawing.Point(8, 120);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtText.Size = new System.Drawing.Size(320, 56);
			this.txtText.TabIndex = 314;
			this.txtText.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtText, true);
			this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 104);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 315;
			this.label4.Text = "Text";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			// 
			// chkBold
			// 
			this.chkBold.Location = new System.Drawing.Point(264, 32);
			this.chkBold.Name = "chkBold";
			this.chkBold.Size = new System.Drawing.Size(48, 24);
			this.chkBold.TabIndex = 316;
			this.chkBold.Text = "Bold";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkBold, true);
			this.chkBold.CheckedChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// chkUnderline
			// 
			this.chkUnderline.Location = new System.Drawing.Point(264, 80);
			this.chkUnderline.Name = "chkUnderline";
			this.chkUnderline.Size = new System.Drawing.Size(72, 24);
			this.chkUnderline.TabIndex = 317;
			this.chkUnderline.Text = "Underline";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkUnderline, true);
			this.chkUnderline.CheckedChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// chkItalic
			// 
			this.chkItalic.Location = new System.Drawing.Point(264, 56);
			this.chkItalic.Name = "chkItalic";
			this.chkItalic.Size = new System.Drawing.Size(48, 24);
			this.chkItalic.TabIndex = 318;
			this.chkItalic.Text = "Italic";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkItalic, true);
			this.chkItalic.CheckedChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// webControl1
			// 
			this.webControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webControl1.FilePath = "about:blank";
			this.webControl1.Location = new System.Drawing.Point(0, 214);
			this.webControl1.Name = "webControl1";
			this.webControl1.Size = new System.Drawing.Size(338, 193);
			this.webControl1.TabIndex = 319;
			this.visualStyleProvider1.SetVisualStyleSupport(this.webControl1, true);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(128, 56);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 20);
			this.label5.TabIndex = 321;
			this.label5.Text = "Align:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 56);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(72, 20);
			this.label2.TabIndex = 322;
			this.label2.Text = "Size:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// cboAlign
			// 
			this.cboAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboAlign.Items.AddRange(new object[] {
														  "Center",
														  "Left",
														  "Right"});
			this.cboAlign.Location = new System.Drawing.Point(168, 56);
			this.cboAlign.Name = "cboAlign";
			this.cboAlign.Size = new System.Drawing.Size(88, 21);
			this.cboAlign.TabIndex = 320;
			this.cboAlign.SelectedIndexChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 184);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 24);
			this.helpButton1.TabIndex = 323;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "HeadlinesandSubheads";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmHtmlElementHEADLINE_ADVANCED
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(338, 407);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cboAlign);
			this.Controls.Add(this.webControl1);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.chkItalic);
			this.Controls.Add(this.chkUnderline);
			this.Controls.Add(this.chkBold);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.colFontColor);
			this.Controls.Add(this.fntSize);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.fntName);
			this.Controls.Add(this.lblTemplateDescription);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.DockPadding.Top = 214;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHtmlElementHEADLINE_ADVANCED";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmScriptDate";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementHEADLINE_ADVANCED_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		#region Form events
		private void cmdOk_Click(object sender, System.EventArgs e)		{
			// Set in code because, unlike cmdCancel, this button has no DialogResult set in the
			// designer.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}
		/// <summary>
		/// Closing by any route other than OK, such as the title bar close box, is reported as
		/// Cancel.
		/// </summary>
		private void frmHtmlElementHEADLINE_ADVANCED_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if (this.DialogResult != DialogResult.OK)
				this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Shared handler for every input control; redraws the preview from ElementText once
		/// doEvents is on.
		/// </summary>
		private void txtText_TextChanged(object sender, System.EventArgs e) {
			if (doEvents)
				webControl1.Html = ElementText;
		}

		private void colFontColor_ColorChanged(object sender, Prinevik.XSitePro.Sylavel.ColorChangedEventArgs e) {
			// ColorChanged uses its own delegate type, so it forwards to the shared handler to
			// refresh the preview.
			txtText_TextChanged(sender, e);
		}
		#endregion

		#region PrinevikHtmlElement Implementation
		public DialogResult ShowDialog(PrinevikPinEditContainer uc_ws, string bgColor, string fontName, string fontSize, object optionalParameters) {
			this.Text = PrinevikHtmlElementEntryForms.getMenuText(Prinevik.XSPData.Entity.EnumHtmlElement.HEADLINE_ADVANCED, optionalParameters, true);
			this.uc_ws = uc_ws;
			this.fontName = fontName;
			this.fontSize = fontSize;
			// optionalParameters must be a string or null here; any other type makes the cast
			// throw. Only "Headline" selects H1, centered and bold; anything else gives an H3,
			// left-aligned subheading without bold.
			bool Headline = ((string) optionalParameters) == "Headline";
			chkBold.Checked = Headline;
			if (Headline) {
				// Index 0 gives H1, and alignment 0 is Center.
				fntSize.SelectedIndex = 0; 
				cboAlign.SelectedIndex = 0;
			} else {
				// Index 2 gives H3, and alignment 1 is Left.
				fntSize.SelectedIndex = 2; 
				cboAlign.SelectedIndex = 1;
			}

			//get the preview file path
			string fileName = XSPData.PrinevikData.the.PreviewFolder + "_elementInsert.html";
			// Overwrites the preview file on every call, wrapping the current element in a page
			// that uses the caller's background colour.
			using (StreamWriter sw = new StreamWriter(fileName, false)) {
				sw.WriteLine("<html>");
				// Each WriteLine ends its line, so the tag spans "bgcolor=", the colour and the
				// style on separate lines. HTML allows whitespace around the equals sign, so the
				// colour still becomes the attribute value.
				sw.WriteLine("<body bgcolor=");
				sw.WriteLine(bgColor);
				sw.WriteLine(" style=\"MARGIN: 5;\">");
				sw.WriteLine(Environment.NewLine);
				// On a first show the text box is empty, so ElementText is "" and the preview
				// starts as a blank coloured page.
				sw.WriteLine(ElementText);
				sw.WriteLine(Environment.NewLine);
				sw.WriteLine("</body></html>");
			}
			webControl1.FilePath = fileName;

			//show the preview
			webControl1.refreshPage();

			// Set only after the initial control values are applied and the preview file is
			// written, so those setup changes do not re-render the preview.
			this.doEvents = true;
			// Returns OK or Cancel, as settled by the buttons and the Closing handler.
			return base.ShowDialog(uc_ws);
		}
		/// <summary>
		/// Builds the HTML for the current settings; returns an empty string when the text box is
		/// empty, so an empty headline inserts nothing. The heading level is SelectedIndex + 1, so
		/// index 2 gives "&lt;h3 ...&gt;...&lt;/h3&gt;".
		/// </summary>
		public string ElementText {
			get {
				string text = txtText.Text;
				if (text.Length == 0)
					return "";
				else {
					// The align value is written without quotes, which relies on the single-word
					// items "Center", "Left" and "Right".
					string returnVal = "<h" + (fntSize.SelectedIndex + 1) + " align=" + cboAlign.SelectedItem +
						" style='color: " + colFontColor.ColorName + "; font-family: " + fntName.Text;
					// Writes "font-weight: normal" explicitly because browsers render h1 to h6
					// bold by default.
					if (chkBold.Checked)
						returnVal += "; font-weight: bold";
					else
						returnVal += "; font-weight: normal";
					if (chkItalic.Checked)
						returnVal += "; font-style: italic";
					if (chkUnderline.Checked)
						returnVal += "; text-decoration: underline";
					// Line breaks typed in the multiline box become <br> tags, so "Big\r\nNews"
					// renders as "Big<br>News" inside one heading.
					returnVal = returnVal + "'>" + text.Replace(Environment.NewLine, "<br>") + "</h" + (fntSize.SelectedIndex + 1) + ">";
					// With the Headline defaults and text "Sale", the result is "<h1 align=Center
					// style='color: Black; font-family: Verdana; font-weight: bold'>Sale</h1>".
					return returnVal;
				}
			}
		}
		#endregion
	}
}
