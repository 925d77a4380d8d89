/*
 * Shows a modal dialog that builds an HTML table snippet for a centred, bordered text box. The
 * snippet is made from three picked colours, the typed text, and a font name and size passed in by
 * the caller. ShowDialog stores the font values and writes a preview page holding the current
 * snippet into the preview folder. It then points the web control at that page and turns on live
 * updates. From then on, each text or colour change rebuilds the snippet and pushes it into the
 * preview as HTML.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPUtil;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPHtmlEdit.Elements 
{
	/// <summary>
	/// Adds a bordered text box with text, border and background colors
	/// </summary>
	internal sealed class frmHtmlElementBOX_BASIC : System.Windows.Forms.Form, PrinevikHtmlElement
	{
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colFontColor;
		private System.Windows.Forms.Label label3;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Label label2;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colHighlight;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label label4;
		private WebControl webControl1;
		private System.Windows.Forms.Label label7;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colBackColor;

		private Prinevik.XSPUtil.HelpButton helpButton1;
		/// <summary>
		/// Set only by ShowDialog and inserted into the style verbatim; before that call both are
		/// null, which string concatenation turns into empty text.
		/// </summary>
		private string fontName,fontSize;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private PrinevikPinEditContainer uc_ws = null;
		/// <summary>
		/// Keeps the change handlers from writing Html to the web control until ShowDialog has
		/// loaded the preview page.
		/// </summary>
		private bool doEvents = false;

		public frmHtmlElementBOX_BASIC()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}
		public System.Windows.Forms.DialogResult ShowDialog(PrinevikPinEditContainer uc_ws,string bgColor,string fontName,string fontSize,object optionalParameters)
		{
			this.Text = PrinevikHtmlElementEntryForms.getMenuText(EnumHtmlElement.BOX_BASIC,optionalParameters,true);
			this.uc_ws = uc_ws;
			this.fontName = fontName;
			this.fontSize = fontSize;

			// The file is overwritten on each call, and bgColor is written as-is as the body
			// background.
			string outputFile = Prinevik.XSPData.PrinevikData.the.PreviewFolder + "_elementInsert.html";
			using (System.IO.StreamWriter streamWriter = new System.IO.StreamWriter(outputFile,false))
			{
				streamWriter.WriteLine("<html>");
				streamWriter.WriteLine("<body bgcolor=");
                                streamWriter.WriteLine(bgColor);
                                streamWriter.WriteLine(" style=\"MARGIN: 5;\">");
				streamWriter.WriteLine(Environment.NewLine);
				streamWriter.WriteLine(ElementText);
				streamWriter.WriteLine(Environment.NewLine);
				streamWriter.WriteLine("</body></html>");
			}

			webControl1.FilePath = outputFile;
			webControl1.refreshPage();
			// Set only after the page is loaded, so later edits replace its content through Html.
			doEvents = true;

			return base.ShowDialog(uc_ws);
		}

		public string ElementText
		{
			get
			{
				// create the test box
				string boxIt="<table align=center cellspacing=0 cellpadding=5 width=\"70%\" style='color: ";
				// For example, Red text, LemonChiffon background, Black border, font Arial and
				// size 12pt give "color: Red; background-color: LemonChiffon; font-family: Arial;
				// text-align: center; font-size: 12pt; border: Black 2px solid".
				boxIt += colFontColor.ColorName
						+ "; background-color: "
						+ colBackColor.ColorName
						+ "; font-family: " + fontName
						+ "; text-align: center; font-size: "
						+ fontSize
						+ "; border: " + colHighlight.ColorName + " 2px solid'>";
				// The text is trimmed and each line break becomes a br tag, so "Hi\r\nThere "
				// renders as two lines "Hi" and "There".
				boxIt += "<tr><td valign=center align=center>" + txtText.Text.Trim().Replace(Environment.NewLine,"<br>");
				boxIt += "</td></tr></table>";
				return boxIt;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if(components != null)
					components.Dispose();

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{ 
			 System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementBOX_BASIC));
			 this.cmdCancel = new System.Windows.Forms.Button();
			 this.cmdOk = new System.Windows.Forms.Button();
			 this.colFontColor = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			 this.label3 = new System.Windows.Forms.Label();
			 this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			 this.label2 = new System.Windows.Forms.Label();
			 this.colHighlight = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			 this.txtText = new System.Windows.Forms.TextBox();
			 this.label4 = new System.Windows.Forms.Label();
			 this.webControl1 = new WebControl();
			 this.label7 = new System.Windows.Forms.Label();
			 this.colBackColor = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			 this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			 this.SuspendLayout();
			 // 
			 // cmdCancel
			 // 
			 this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			 this.cmdCancel.Location = new System.Drawing.Point(144, 160);
			 this.cmdCancel.Name = "cmdCancel";
			 this.cmdCancel.Size = new System.Drawing.Size(72, 22);
			 this.cmdCancel.TabIndex = 1;
			 this.cmdCancel.Text = "Cancel";
			 this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			 this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			 // 
			 // cmdOk
			 // 
			 this.cmdOk.Location = new System.Drawing.Point(224, 160);
			 this.cmdOk.Name = "cmdOk";
			 this.cmdOk.Size = new System.Drawing.Size(72, 22);
			 this.cmdOk.TabIndex = 0;
			 this.cmdOk.Text = "OK";
			 this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			 this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			 // 
			 // colFontColor
			 // 
			 this.colFontColor.ColorName = "Black";
			 this.colFontColor.DockPadding.Right = 23;
			 this.colFontColor.IncludeNone = false;
			 this.colFontColor.Location = new System.Drawing.Point(96, 56);
			 this.colFontColor.Name = "colFontColor";
			 this.colFontColor.Size = new System.Drawing.Size(200, 21);
			 this.colFontColor.TabIndex = 310;
			 this.visualStyleProvider1.SetVisualStyleSupport(this.colFontColor, true);
			 this.colFontColor.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colFontColor_ColorChanged);
			 // 
			 // label3
			 // 
			 this.label3.BackColor = System.Drawing.Color.Transparent;
			 this.label3.Location = new System.Drawing.Point(32, 56);
			 this.label3.Name = "label3";
			 this.label3.Size = new System.Drawing.Size(64, 20);
			 this.label3.TabIndex = 311;
			 this.label3.Text = "Text Color:";
			 this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			 this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
			 // 
			 // label2
			 // 
			 this.label2.BackColor = System.Drawing.Color.Transparent;
			 this.label2.Location = new System.Drawing.Point(8, 32);
			 this.label2.Name = "label2";
			 this.label2.Size = new System.Drawing.Size(88, 20);
			 this.label2.TabIndex = 313;
			 this.label2.Text = "Border Color:";
			 this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			 this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			 // 
			 // colHighlight
			 // 
			 this.colHighlight.ColorName = "Black";
			 this.colHighlight.DockPadding.Right = 23;
			 this.colHighlight.IncludeNone = false;
			 this.colHighlight.Location = new System.Drawing.Point(96, 32);
			 this.colHighlight.Name = "colHighlight";
			 this.colHighlight.Size = new System.Drawing.Size(200, 21);
			 this.colHighlight.TabIndex = 312;
			 this.visualStyleProvider1.SetVisualStyleSupport(this.colHighlight, true);
       this.colHighlight.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colFontColor_ColorChanged);
			 // 
			 // txtText
			 // 
			 this.txtText.AcceptsReturn = true;
			 this.txtText.Location = new System.Drawing.Point(8, 96);
			 this.txtText.Multiline = true;
			 this.txtText.Name = "txtText";
			 this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			 this.txtText.Size = new System.Drawing.Size(288, 56);
			 this.txtText.TabIndex = 314;
			 this.txtText.Text = "";
			 this.visualStyleProvider1.SetVisualStyleSupport(this.txtText, true);
			 this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
			 // 
			 // label4
			 // 
			 this.label4.Location = new System.Drawing.Point(8, 80);
			 this.label4.Name = "label4";
			 this.label4.Size = new System.Drawing.Size(100, 16);
			 this.label4.TabIndex = 315;
			 this.label4.Text = "Text";
			 this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			 this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			 // 
			 // webControl1
			 // 
			 this.webControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			 this.webControl1.FilePath = "about:blank";
			 this.webControl1.Location = new System.Drawing.Point(0, 190);
			 this.webControl1.Name = "webControl1";
			 this.webControl1.Size = new System.Drawing.Size(304, 135);
			 this.webControl1.TabIndex = 319;
			 this.visualStyleProvider1.SetVisualStyleSupport(this.webControl1, true);
			 // 
			 // label7
			 // 
			 this.label7.Location = new System.Drawing.Point(-8, 8);
			 this.label7.Name = "label7";
			 this.label7.Size = new System.Drawing.Size(104, 20);
			 this.label7.TabIndex = 325;
			 this.label7.Text = "Background Color:";
			 this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			 this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
			 // 
			 // colBackColor
			 // 
			 this.colBackColor.ColorName = "LemonChiffon";
			 this.colBackColor.DockPadding.Right = 23;
			 this.colBackColor.IncludeNone = false;
			 this.colBackColor.Location = new System.Drawing.Point(96, 8);
			 this.colBackColor.Name = "colBackColor";
			 this.colBackColor.Size = new System.Drawing.Size(200, 21);
			 this.colBackColor.TabIndex = 324;
			 this.visualStyleProvider1.SetVisualStyleSupport(this.colBackColor, true);
       this.colBackColor.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colFontColor_ColorChanged);
			 // 
			 // helpButton1
			 // 
			 this.helpButton1.Location = new System.Drawing.Point(8, 160);
			 this.helpButton1.Name = "helpButton1";
			 this.helpButton1.Size = new System.Drawing.Size(72, 22);
			 this.helpButton1.TabIndex = 326;
			 this.helpButton1.Text = "Help";
			 this.helpButton1.TopicIDX = "BoxBasic";
			 this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			 // 
			 // frmHtmlElementBOX_BASIC
			 // 
			 this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			 this.ClientSize = new System.Drawing.Size(304, 325);
			 this.Controls.Add(this.helpButton1);
			 this.Controls.Add(this.webControl1);
			 this.Controls.Add(this.txtText);
			 this.Controls.Add(this.label4);
			 this.Controls.Add(this.cmdCancel);
			 this.Controls.Add(this.cmdOk);
			 this.Controls.Add(this.label2);
			 this.Controls.Add(this.colHighlight);
			 this.Controls.Add(this.label7);
			 this.Controls.Add(this.colBackColor);
			 this.Controls.Add(this.label3);
			 this.Controls.Add(this.colFontColor);
			 this.DockPadding.Top = 190;
			 this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			 this.MaximizeBox = false;
			 this.MinimizeBox = false;
			 this.Name = "frmHtmlElementBOX_BASIC";
			 this.ShowInTaskbar = false;
			 this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			 this.Text = "frmScriptDate";
			 this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementBOX_BASIC_Closing);
			 this.ResumeLayout(false);

		}
		#endregion

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			base.DialogResult = DialogResult.OK;
			base.Close();
		}
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}
		/// <summary>
		/// Any close other than OK, including the title bar close box, reports Cancel to the
		/// caller.
		/// </summary>
		private void frmHtmlElementBOX_BASIC_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (base.DialogResult != DialogResult.OK)
				base.DialogResult = DialogResult.Cancel;
		}

		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
      if (doEvents)
			  webControl1.Html = ElementText;
		}

		/// <summary>
		/// All three colour pickers share this handler; it reuses the text handler, so every colour
		/// change rebuilds the whole snippet.
		/// </summary>
		private void colFontColor_ColorChanged(object sender, Prinevik.XSitePro.Sylavel.ColorChangedEventArgs e)
		{
			this.txtText_TextChanged(sender,e);
		}
	}
}
