/*
 * Two modal dialogs each build an HTML fragment from the user's choices and expose it through
 * ElementText, which the caller reads after ShowDialog returns. The highlighted-text dialog first
 * writes a preview page to a file and loads it into the web control, then sets doEvents so every
 * later control change pushes ElementText straight into the control's Html. The line-break dialog
 * fills an image combo from the Rules data folder and wraps the chosen path in a centred img tag.
 * Both dialogs turn any close other than OK into Cancel in their Closing handlers.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Skybound.VisualStyles;
using System.Data.SqlClient;
using System.IO;

using Prinevik.XSPUtil;
using Prinevik.XSPData;
using Prinevik.XSitePro.Sylavel;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPHtmlEdit.Elements
{
	/// <summary>
	/// Summary description for frmHtmlElementHIGHLIGHTED_TEXT.
	/// </summary>
	internal sealed class frmHtmlElementHIGHLIGHTED_TEXT : System.Windows.Forms.Form , PrinevikHtmlElement
	{
		/// <summary>
		/// Its Text goes unchanged into the span's font-family, and the constructor sets it to
		/// Verdana.
		/// </summary>
		private Prinevik.XSitePro.Sylavel.PrinevikFontComboBox fntName;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// ElementText casts SelectedItem to PrinevikFontDesc and reads HtmlString, so the list
		/// must hold only those entries, and one must be selected whenever the text box is not
		/// empty.
		/// </summary>
		private System.Windows.Forms.ComboBox fntSize;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colFontColor;
		private System.Windows.Forms.Label label3;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Label label2;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colHighlight;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.CheckBox chkBold;
		private System.Windows.Forms.CheckBox chkUnderline;
		private System.Windows.Forms.CheckBox chkItalic;
		private Prinevik.XSPHtmlEdit.WebControl webControl1;
		private System.Windows.Forms.ComboBox cboAlign;
		private System.Windows.Forms.Label label5;
		private Prinevik.XSPUtil.HelpButton helpButton1;

		private string fontName;
		private string fontSize;
		private Button cmdCancel;
		private Button cmdOk;
		private Label lblTemplateDescription;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Kept so ShowDialog can pass it to the base form as the owner window.
		/// </summary>
		private PrinevikPinEditContainer uc_ws = null;
		/// <summary>
		/// Stays false until ShowDialog has written the preview file, so change events raised while
		/// the constructor sets defaults never push HTML into the preview.
		/// </summary>
		private bool doEvents = false;

		/// <summary>
		/// Setting these defaults fires SelectedIndexChanged and ColorChanged, which the doEvents
		/// flag ignores.
		/// </summary>
		public frmHtmlElementHIGHLIGHTED_TEXT()
		{
			InitializeComponent();
            // Runs after InitializeComponent because it works on controls that must already exist.
            new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.leftTopBottomRight);
			fntName.Text = "Verdana";

			fntSize.Items.AddRange(PrinevikFontList.Items);
			// The items are added first because a DropDownList combo can only select an item
			// already in its list.
			fntSize.SelectedItem = PrinevikFontList.findForHtmlString("10pt");

			colFontColor.ColorName="Black";

			colHighlight.ColorName="Yellow";

			// Index 0 is "In Normal Flow", so by default ElementText adds no <p> wrapper.
			cboAlign.SelectedIndex=0;

		}
		public DialogResult ShowDialog(PrinevikPinEditContainer uc_ws, string bgColor, string fontName, string fontSize, object optionalParameters)
		{
			this.Text=PrinevikHtmlElementEntryForms.getMenuText(EnumHtmlElement.HIGHLIGHTED_TEXT,optionalParameters,true);
			this.uc_ws=uc_ws;
			this.fontName=fontName;
			this.fontSize=fontSize;

            // The folder and file name are fixed, so every opening of this dialog writes to the
            // same file.
            String strTemp = PrinevikData.the.PreviewFolder + "_elementInsert.html";

            // The writer is closed before FilePath is set, so the browser reads a complete file.
            // Append is false, so each dialog overwrites the last preview.
            using (StreamWriter oSW = new StreamWriter(strTemp, false))
            {
                oSW.WriteLine("<html>");
                // The line breaks fall inside the body tag and count as whitespace, so bgcolor
                // still parses as an attribute.
                oSW.WriteLine("<body bgcolor=");
                oSW.WriteLine(bgColor);
                oSW.WriteLine(" style=\"MARGIN: 5;\">");
                oSW.WriteLine(System.Environment.NewLine);
                // On a first open txtText is empty, so ElementText returns "" and the page shows
                // only the background colour.
                oSW.WriteLine(ElementText);
                oSW.WriteLine(System.Environment.NewLine);
                oSW.WriteLine("</body></html>");
            }
            webControl1.FilePath = strTemp;
            webControl1.refreshPage();

			// From here on, every control change rebuilds the preview through the Html property
			// instead of the file.
			doEvents=true;
			return base.ShowDialog(uc_ws);
		}
		public string ElementText
		{
			get
			{
				// Empty text gives an empty element, so the preview goes blank.
				if (txtText.Text.Length == 0)
					return "";

				string strHtml="";

				//1 => align=left   2=center 3=right
				if(cboAlign.SelectedIndex>0)
					strHtml = "<p align="+cboAlign.SelectedItem+">";

				// With the defaults and the text "Hi", the result is <span style='color: Black;
				// background-color: Yellow; font-family: Verdana; font-size: X'>Hi</span>, where X
				// is the selected entry's HtmlString.
				strHtml = strHtml
				+ "<span style='color: "+colFontColor.ColorName
				+        "; background-color: "+colHighlight.ColorName
				+		 "; font-family: "+fntName.Text
				+		 "; font-size: "+((PrinevikFontList.PrinevikFontDesc)fntSize.SelectedItem).HtmlString;

				if (chkBold.Checked == true)
					strHtml += "; font-weight: bold";
				if (chkItalic.Checked == true)
					strHtml += "; font-style: italic";
				if (chkUnderline.Checked == true)
					strHtml += "; text-decoration: underline";
				 
				// Multi-line input keeps its line breaks in the HTML, so "a\r\nb" becomes "a<br>b"
				// on Windows.
				strHtml = strHtml + "'>"
				+ txtText.Text.Replace(System.Environment.NewLine,"<br>")
				+ "</span>";


				// This must test the same condition as the opening tag, so the <p> and </p> stay
				// paired.
				if(cboAlign.SelectedIndex>0)
					strHtml += "</p>";

				return strHtml;
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(this.components!= null) 
					this.components.Dispose(); 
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementHIGHLIGHTED_TEXT));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.lblTemplateDescription = new System.Windows.Forms.Label();
            this.fntName = new Prinevik.XSitePro.Sylavel.PrinevikFontComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.fntSize = new System.Windows.Forms.ComboBox();
            this.colFontColor = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
            this.label3 = new System.Windows.Forms.Label();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.label2 = new System.Windows.Forms.Label();
            this.colHighlight = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
            this.txtText = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkBold = new System.Windows.Forms.CheckBox();
            this.chkUnderline = new System.Windows.Forms.CheckBox();
            this.chkItalic = new System.Windows.Forms.CheckBox();
            this.webControl1 = new Prinevik.XSPHtmlEdit.WebControl();
            this.label5 = new System.Windows.Forms.Label();
            this.cboAlign = new System.Windows.Forms.ComboBox();
            this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(280, 152);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(72, 22);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Location = new System.Drawing.Point(280, 184);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(72, 22);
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
            this.lblTemplateDescription.Text = "Add a line of highlighted text to the page";
            this.visualStyleProvider1.SetVisualStyleSupport(this.lblTemplateDescription, true);
            // 
            // fntName
            // 
            this.fntName.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.fntName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fntName.Location = new System.Drawing.Point(80, 32);
            this.fntName.MaxDropDownItems = 20;
            this.fntName.Name = "fntName";
            this.fntName.Size = new System.Drawing.Size(120, 21);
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
            this.fntSize.Location = new System.Drawing.Point(200, 32);
            this.fntSize.Name = "fntSize";
            this.fntSize.Size = new System.Drawing.Size(72, 21);
            this.fntSize.TabIndex = 309;
            this.fntSize.SelectedIndexChanged += new System.EventHandler(this.txtText_TextChanged);
            // 
            // colFontColor
            // 
            this.colFontColor.ColorName = "Black";
            this.colFontColor.DockPadding.Right = 23;
            this.colFontColor.IncludeNone = false;
            this.colFontColor.Location = new System.Drawing.Point(80, 88);
            this.colFontColor.Name = "colFontColor";
            this.colFontColor.Size = new System.Drawing.Size(192, 21);
            this.colFontColor.TabIndex = 310;
            this.visualStyleProvider1.SetVisualStyleSupport(this.colFontColor, true);
            this.colFontColor.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colFontColor_ColorChanged);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(-8, 88);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(88, 20);
            this.label3.TabIndex = 311;
            this.label3.Text = "Text Color:";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(-8, 112);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 20);
            this.label2.TabIndex = 313;
            this.label2.Text = "Highlight Color:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
            // 
            // colHighlight
            // 
            this.colHighlight.ColorName = "Yellow";
            this.colHighlight.DockPadding.Right = 23;
            this.colHighlight.IncludeNone = false;
            this.colHighlight.Location = new System.Drawing.Point(80, 112);
            this.colHighlight.Name = "colHighlight";
            this.colHighlight.Size = new System.Drawing.Size(192, 21);
            this.colHighlight.TabIndex = 312;
            this.visualStyleProvider1.SetVisualStyleSupport(this.colHighlight, true);
            this.colHighlight.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colFontColor_ColorChanged);
            // 
            // txtText
            // 
            this.txtText.AcceptsReturn = true;
            this.txtText.Location = new System.Drawing.Point(8, 152);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtText.Size = new System.Drawing.Size(264, 56);
            this.txtText.TabIndex = 314;
            this.txtText.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtText, true);
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(8, 136);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 16);
            this.label4.TabIndex = 315;
            this.label4.Text = "Text";
            this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
            // 
            // chkBold
            // 
            this.chkBold.Location = new System.Drawing.Point(288, 32);
            this.chkBold.Name = "chkBold";
            this.chkBold.Size = new System.Drawing.Size(48, 24);
            this.chkBold.TabIndex = 316;
            this.chkBold.Text = "Bold";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkBold, true);
            this.chkBold.CheckedChanged += new System.EventHandler(this.txtText_TextChanged);
            // 
            // chkUnderline
            // 
            this.chkUnderline.Location = new System.Drawing.Point(288, 80);
            this.chkUnderline.Name = "chkUnderline";
            this.chkUnderline.Size = new System.Drawing.Size(72, 24);
            this.chkUnderline.TabIndex = 317;
            this.chkUnderline.Text = "Underline";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkUnderline, true);
            this.chkUnderline.CheckedChanged += new System.EventHandler(this.txtText_TextChanged);
            // 
            // chkItalic
            // 
            this.chkItalic.Location = new System.Drawing.Point(288, 56);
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
            this.webControl1.Location = new System.Drawing.Point(0, 215);
            this.webControl1.Name = "webControl1";
            this.webControl1.Size = new System.Drawing.Size(362, 144);
            this.webControl1.TabIndex = 319;
            this.visualStyleProvider1.SetVisualStyleSupport(this.webControl1, true);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(40, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 20);
            this.label5.TabIndex = 321;
            this.label5.Text = "Align:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
            // 
            // cboAlign
            // 
            this.cboAlign.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAlign.Items.AddRange(new object[] {
            "In Normal Flow",
            "Left",
            "Center",
            "Right"});
            this.cboAlign.Location = new System.Drawing.Point(80, 56);
            this.cboAlign.Name = "cboAlign";
            this.cboAlign.Size = new System.Drawing.Size(192, 21);
            this.cboAlign.TabIndex = 320;
            this.cboAlign.SelectedIndexChanged += new System.EventHandler(this.txtText_TextChanged);
            // 
            // helpButton1
            // 
            this.helpButton1.Location = new System.Drawing.Point(280, 120);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.Size = new System.Drawing.Size(72, 23);
            this.helpButton1.TabIndex = 322;
            this.helpButton1.Text = "Help";
            this.helpButton1.TopicIDX = "HighlightedText";
            this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
            // 
            // frmHtmlElementHIGHLIGHTED_TEXT
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(362, 359);
            this.Controls.Add(this.helpButton1);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cboAlign);
            this.Controls.Add(this.webControl1);
            this.Controls.Add(this.txtText);
            this.Controls.Add(this.chkItalic);
            this.Controls.Add(this.chkUnderline);
            this.Controls.Add(this.chkBold);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.colHighlight);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.colFontColor);
            this.Controls.Add(this.fntSize);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fntName);
            this.Controls.Add(this.lblTemplateDescription);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.DockPadding.Top = 215;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHtmlElementHIGHLIGHTED_TEXT";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmScriptDate";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementHIGHLIGHTED_TEXT_Closing);
            this.ResumeLayout(false);

        }
		#endregion
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// The designer gives cmdOk no DialogResult, so it is set here before closing.
			this.DialogResult= DialogResult.OK;
			this.Close();
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult= DialogResult.Cancel;
			this.Close();
		}
		/// <summary>
		/// Any close other than OK, including the title-bar close box, reports Cancel to the
		/// caller.
		/// </summary>
		private void frmHtmlElementHIGHLIGHTED_TEXT_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.DialogResult!=DialogResult.OK)
				this.DialogResult = DialogResult.Cancel;
		}

		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
			// The text box, both font combos, the align combo, all three checkboxes and both
			// colour pickers feed this handler, so each of those edits rebuilds the whole element.
			if (doEvents == true)
				webControl1.Html = ElementText;
		}

		/// <summary>
		/// The colour pickers raise a different event signature, so this forwards to the shared
		/// preview refresh.
		/// </summary>
		private void colFontColor_ColorChanged(object sender, ColorChangedEventArgs e)
		{
			txtText_TextChanged(sender, e);
		}

	}
	/// <summary>
	/// Summary description for frmHtmlElementLINE_BREAK.
	/// </summary>
	internal sealed class frmHtmlElementLINE_BREAK : System.Windows.Forms.Form , PrinevikHtmlElement
	{
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Label label7;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		/// <summary>
		/// Filled on each ShowDialog call, and its selected item is read as a file path by
		/// ElementText.
		/// </summary>
		private Prinevik.XSitePro.Sylavel.PrinevikImageComboBox cboLogo;

		private string fontName;
		private string fontSize;
		private Button cmdCancel;
		private Button cmdOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private PrinevikPinEditContainer uc_ws = null;

		/// <summary>
		/// Unlike the highlighted-text dialog, this one has no preview and no doEvents flag, so its
		/// constructor only sets up the layout and tab order.
		/// </summary>
		public frmHtmlElementLINE_BREAK()
		{
			InitializeComponent();
            new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.leftTopBottomRight);
		}
		public DialogResult ShowDialog(PrinevikPinEditContainer uc_ws, string bgColor, string fontName, string fontSize, object optionalParameters)
		{
			this.uc_ws=uc_ws;
			this.fontName=fontName;
			this.fontSize=fontSize;
			this.Text=PrinevikHtmlElementEntryForms.getMenuText(EnumHtmlElement.LINE_BREAK,optionalParameters,true);


			// fill the logo combo
			cboLogo.addDirectory(PrinevikData.the.DataFolder+"Rules");

			return base.ShowDialog(uc_ws);
		}
		/// <summary>
		/// cboLogo.SelectedItem must be a string path. The alt text is its file name without
		/// extension, so "…\Rules\blue.gif" gives alt="blue".
		/// </summary>
		public string ElementText
		{
			get
			{
				string tag ;

				// With no selection, SelectedItem is null, and
				// Path.GetFileNameWithoutExtension(null) returns null, so the result is <p
				// align=center><img src="" alt=""></p>.
				tag = "<p align=center>"
				+ "<img src=\""
				+ cboLogo.SelectedItem
				+ "\" alt=\""
				+ Path.GetFileNameWithoutExtension((string)cboLogo.SelectedItem)
				+ "\">"
				+ "</p>";

				return tag;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(this.components!= null) 
					this.components.Dispose(); 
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementLINE_BREAK));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.label7 = new System.Windows.Forms.Label();
            this.cboLogo = new Prinevik.XSitePro.Sylavel.PrinevikImageComboBox();
            this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(360, 64);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(72, 24);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.Location = new System.Drawing.Point(440, 64);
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
            // cboLogo
            // 
            this.cboLogo.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.cboLogo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLogo.DropDownWidth = 480;
            this.cboLogo.ForeColor = System.Drawing.SystemColors.WindowText;
            this.cboLogo.IntegralHeight = false;
            this.cboLogo.ItemHeight = 45;
            this.cboLogo.Location = new System.Drawing.Point(8, 8);
            this.cboLogo.MaxDropDownItems = 5;
            this.cboLogo.Name = "cboLogo";
            this.cboLogo.Size = new System.Drawing.Size(504, 51);
            this.cboLogo.TabIndex = 324;
            // 
            // helpButton1
            // 
            this.helpButton1.Location = new System.Drawing.Point(280, 64);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.Size = new System.Drawing.Size(72, 24);
            this.helpButton1.TabIndex = 326;
            this.helpButton1.Text = "Help";
            this.helpButton1.TopicIDX = "Graphics";
            this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
            // 
            // frmHtmlElementLINE_BREAK
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(522, 95);
            this.Controls.Add(this.helpButton1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.cboLogo);
            this.Controls.Add(this.label7);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmHtmlElementLINE_BREAK";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmScriptDate";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementLINE_BREAK_Closing);
            this.ResumeLayout(false);

        }
		#endregion
		/// <summary>
		/// The designer gives cmdOk no DialogResult, so OK is set here before Close raises Closing.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			this.DialogResult= DialogResult.OK;
			this.Close();
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult= DialogResult.Cancel;
			this.Close();
		}
		/// <summary>
		/// Same rule as the highlighted-text dialog: only an explicit OK survives, and the close
		/// box reports Cancel.
		/// </summary>
		private void frmHtmlElementLINE_BREAK_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if(this.DialogResult!=DialogResult.OK)
				this.DialogResult = DialogResult.Cancel;
		}
	}
}
