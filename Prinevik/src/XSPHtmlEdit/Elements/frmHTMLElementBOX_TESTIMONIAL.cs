/*
 * Builds the HTML for a testimonial box in a modal dialog: a table with the quote, an optional
 * image cell and a bold credit row, styled by three colour pickers and the caller's font settings.
 * ShowDialog stores the font values, writes a preview page of the starting markup, points the
 * embedded web control at it and only then turns on live updates. After that, editing the quote or
 * credit, changing a colour or alignment, or picking an image rebuilds ElementText and pushes it
 * straight into the web control. The closing handler turns any close that is not OK into Cancel.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Skybound.VisualStyles;
using Prinevik.XSPUtil;

namespace Prinevik.XSPHtmlEdit.Elements
{
	/// <summary>
	/// Testimonial box dialog. The caller reads ElementText after ShowDialog returns OK.
	/// </summary>
	internal sealed class frmHtmlElementBOX_TESTIMONIAL : System.Windows.Forms.Form, Prinevik.XSPHtmlEdit.Elements.PrinevikHtmlElement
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
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtCredit;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.RadioButton rdoImageLeft;
		private System.Windows.Forms.RadioButton rdoImageRight;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		/// <summary>
		/// Set only by ShowDialog; before that they are null, which string concatenation in
		/// ElementText treats as empty.
		/// </summary>
		private string fontName;
		private string fontSize;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private System.ComponentModel.Container components = null;

		private PrinevikPinEditContainer uc_ws = null;
		private bool doEvents = false;
		/// <summary>
		/// Stays empty until a file is picked in button1_Click, and an empty path keeps the image
		/// cell out of the markup.
		/// </summary>
		private string imagePath = "";

		public frmHtmlElementBOX_TESTIMONIAL()
		{
			InitializeComponent();
			// Runs after InitializeComponent, once every control has been created and added to the
			// form.
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		/// <summary>
		/// Sets the title and the font settings used in the markup. It writes an initial preview
		/// page on the given background colour, then shows the form modally over uc_ws.
		/// </summary>
		public DialogResult ShowDialog(PrinevikPinEditContainer uc_ws, string bgColor, string fontName, string fontSize, object optionalParameters)
		{
			this.Text = PrinevikHtmlElementEntryForms.getMenuText(Prinevik.XSPData.Entity.EnumHtmlElement.BOX_TESTIMONIAL, optionalParameters, true);
			this.uc_ws = uc_ws;
			this.fontName = fontName;
			this.fontSize = fontSize;

			//write the element html to the preview file
			string previewFile = Prinevik.XSPData.PrinevikData.the.PreviewFolder + "_elementInsert.html";
			// Passing false overwrites any earlier preview file instead of appending to it.
			using(System.IO.StreamWriter sw = new System.IO.StreamWriter(previewFile, false))
			{
				sw.WriteLine("<html>");
				sw.WriteLine("<body bgcolor=");
				sw.WriteLine(bgColor);
				sw.WriteLine(" style=\"MARGIN: 5;\">");
				sw.WriteLine(Environment.NewLine);
				// At this point the controls still hold their designer defaults: a LemonChiffon
				// background, black text and border, an empty quote and credit, and image-left
				// checked with no image. The first row is therefore a single empty left-aligned
				// cell, and the credit cell is right-aligned.
				sw.WriteLine(this.ElementText);
				sw.WriteLine(Environment.NewLine);
				sw.WriteLine("</body></html>");
			}

			//tell the webbrowser to display the preview file
			webControl1.FilePath = previewFile;
			webControl1.refreshPage();

			// The preview file is written first, so live updates are switched on only now. Any
			// control events raised before this point leave the preview alone.
			doEvents = true;
			// The caller's container is passed as the owner window of the modal dialog.
			return base.ShowDialog(uc_ws);
		}

		/// <summary>
		/// Rebuilt from the current control state on every read; nothing is cached between reads.
		/// </summary>
		public string ElementText
		{
			get
			{
				// Colours come from the picker names, and font family and size are passed in by
				// the caller.
				string text = 
					"<table width=\"70%\" align=center cellspacing=0 cellpadding=5 " +
					"style='color: " + this.colFontColor.ColorName + "; "  +
					"background-color: " + this.colBackColor.ColorName + "; " +
					"font-family: " + this.fontName + "; " +
					"text-align: center; " +
					"font-size: " + this.fontSize + "; " +
					"border: " + this.colHighlight.ColorName + " 2px solid'>";

				// An image cell is emitted only when a file has been picked. With an empty
				// imagePath the left/right choice only sets the quote's alignment.
				if(this.rdoImageLeft.Checked && this.imagePath.Length > 0)	//image on left
				{
					// rowspan=2 lets the image span both the quote row and the credit row. The
					// credit doubles as alt text, with its double quotes escaped so the attribute
					// is not cut short.
					text += "<tr><td rowspan=2 valign=top>" +
						"<img " +
						"border=0 " +
						"alt=\"" + this.txtCredit.Text.Trim().Replace("\"", "&quot;") + "\" " +
						"src=\"" + this.imagePath + "\">" +
						"</td><td valign=top align=left>";
				}
				else
					text += "<tr><td valign=top align=" +
						(this.rdoImageRight.Checked ? "right" : "left") +
						">";	//no image - can only be aligned to left or right

				// Trimmed first, so leading or trailing blank lines produce no stray <br> tags.
				// Each remaining line break becomes one <br>.
				text += (	this.txtText.Text.Trim().Replace(Environment.NewLine, "<br>"))
					+ "</td>";

				// Example: with image-right checked and a file picked, the quote cell above is
				// right-aligned, this image cell follows it, and the credit below is left-aligned.
				if(this.rdoImageRight.Checked && this.imagePath.Length > 0)		//image on right
				{
					text += "<td rowspan=2 valign=top>" +
						"<img " +
						"border=0 " +
						"alt=\"" + this.txtCredit.Text.Trim().Replace("\"", "&quot;") + "\" " +
						"src=\"" + this.imagePath + "\">" +
						"</td></tr>";
				}
				else
					text += "</tr>";	//no image - can only be aligned to left or right

				//include testimonial credit
				text += "<tr><td valign=top align=" +
					(this.rdoImageRight.Checked ? "left" : "right") +
					" style=\"PADDING-TOP: 0px; FONT-SIZE:smaller; FONT-WEIGHT: bold\">" +
					this.txtCredit.Text.Trim().Replace(Environment.NewLine, "<br>") +
					"</td></tr>";

				text += "</table>";

				return text;
			}
		}

		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Event wiring: all three colour pickers share one handler, and both radio buttons and the
		/// credit box reuse txtText_TextChanged. The designer's Checked = true on rdoImageLeft
		/// fires before doEvents is set, so it does not refresh the preview.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementBOX_TESTIMONIAL));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.colFontColor = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label3 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.label2 = new System.Windows.Forms.Label();
			this.colHighlight = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.txtText = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.webControl1 = new Prinevik.XSPHtmlEdit.WebControl();
			this.label7 = new System.Windows.Forms.Label();
			this.colBackColor = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.button1 = new System.Windows.Forms.Button();
			this.rdoImageLeft = new System.Windows.Forms.RadioButton();
			this.rdoImageRight = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.txtCredit = new System.Windows.Forms.TextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(224, 224);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.cmdOk.Location = new System.Drawing.Point(304, 224);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 24);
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
			this.colFontColor.Size = new System.Drawing.Size(160, 21);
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
			this.colHighlight.Size = new System.Drawing.Size(160, 21);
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
			this.txtText.Size = new System.Drawing.Size(368, 56);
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
			this.label4.Text = "Testimonial";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			// 
			// webControl1
			// 
			this.webControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.webControl1.FilePath = "about:blank";
			this.webControl1.Location = new System.Drawing.Point(0, 256);
			this.webControl1.Name = "webControl1";
			this.webControl1.Size = new System.Drawing.Size(384, 149);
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
			this.colBackColor.Size = new System.Drawing.Size(160, 21);
			this.colBackColor.TabIndex = 324;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colBackColor, true);
			this.colBackColor.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colFontColor_ColorChanged);
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point(264, 8);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(112, 24);
			this.button1.TabIndex = 326;
			this.button1.Text = "Find Image...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.button1, true);
			this.button1.Click += new System.EventHandler(this.button1_Click);
			// 
			// rdoImageLeft
			// 
			this.rdoImageLeft.Checked = true;
			this.rdoImageLeft.Location = new System.Drawing.Point(264, 32);
			this.rdoImageLeft.Name = "rdoImageLeft";
			this.rdoImageLeft.Size = new System.Drawing.Size(112, 24);
			this.rdoImageLeft.TabIndex = 327;
			this.rdoImageLeft.TabStop = true;
			this.rdoImageLeft.Text = "Align Image Left";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoImageLeft, true);
			this.rdoImageLeft.CheckedChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// rdoImageRight
			// 
			this.rdoImageRight.Location = new System.Drawing.Point(264, 56);
			this.rdoImageRight.Name = "rdoImageRight";
			this.rdoImageRight.Size = new System.Drawing.Size(112, 24);
			this.rdoImageRight.TabIndex = 328;
			this.rdoImageRight.Text = "Align Image Right";
			this.visualStyleProvider1.SetVisualStyleSupport(this.rdoImageRight, true);
			this.rdoImageRight.CheckedChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.helpButton1);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.txtCredit);
			this.panel1.Controls.Add(this.label4);
			this.panel1.Controls.Add(this.label3);
			this.panel1.Controls.Add(this.cmdCancel);
			this.panel1.Controls.Add(this.rdoImageRight);
			this.panel1.Controls.Add(this.cmdOk);
			this.panel1.Controls.Add(this.label7);
			this.panel1.Controls.Add(this.colFontColor);
			this.panel1.Controls.Add(this.txtText);
			this.panel1.Controls.Add(this.colBackColor);
			this.panel1.Controls.Add(this.label2);
			this.panel1.Controls.Add(this.colHighlight);
			this.panel1.Controls.Add(this.rdoImageLeft);
			this.panel1.Controls.Add(this.button1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(384, 256);
			this.panel1.TabIndex = 329;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel1, true);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 152);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 330;
			this.label1.Text = "Testimonial From";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// txtCredit
			// 
			this.txtCredit.AcceptsReturn = true;
			this.txtCredit.Location = new System.Drawing.Point(8, 168);
			this.txtCredit.Multiline = true;
			this.txtCredit.Name = "txtCredit";
			this.txtCredit.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCredit.Size = new System.Drawing.Size(368, 48);
			this.txtCredit.TabIndex = 329;
			this.txtCredit.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtCredit, true);
			this.txtCredit.TextChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.Filter = "Images|*.gif;*.jpg;*.jpeg|All Files|*.*";
			this.openFileDialog1.Title = "Find Image";
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 224);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 24);
			this.helpButton1.TabIndex = 331;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "BoxTestimonial";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmHtmlElementBOX_TESTIMONIAL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 405);
			this.Controls.Add(this.webControl1);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHtmlElementBOX_TESTIMONIAL";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmScriptDate";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementBOX_TESTIMONIAL_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Setting DialogResult to OK is what lets the Closing handler keep OK instead of
			// replacing it with Cancel.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void frmHtmlElementBOX_TESTIMONIAL_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing the window by any route other than OK reports Cancel to the caller.
			if(this.DialogResult != DialogResult.OK)
				this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Shared by the quote box, the credit box and both radio buttons. Switching alignment
		/// raises CheckedChanged on both radios, so the preview is rebuilt twice.
		/// </summary>
		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
			// Skip updates until ShowDialog has set doEvents, so events raised while the form is
			// being built do not touch the preview.
			if(doEvents)
				webControl1.Html = this.ElementText;
		}

		private void colFontColor_ColorChanged(object sender, Prinevik.XSitePro.Sylavel.ColorChangedEventArgs e)
		{
			// All three colour pickers share this handler and reuse the text-change refresh.
			this.txtText_TextChanged(sender, e);
		}

		private void button1_Click(object sender, System.EventArgs e)
		{
			if(this.openFileDialog1.ShowDialog(this) == DialogResult.OK)
			{
				// The full path returned by the file dialog is stored as-is and written unchanged
				// into the img src attribute.
				this.imagePath = this.openFileDialog1.FileName;
				// Picking a file raises no change event, so the preview is refreshed here
				// directly.
				this.webControl1.Html = this.ElementText;
			}	
		}
	}
}
