/*
 * A modal dialog that gathers a testimonial quote, a credit line, pasted audio player markup,
 * three colours and an optional image, and turns them into one HTML table. The caller first runs
 * the five-argument ShowDialog, which saves the font settings, writes a preview page and loads it.
 * After that, each edit, colour change, alignment change or image choice calls getElementText
 * again and puts the result into webControl1. The markup is rebuilt from the controls on every
 * read of ElementText, so it always matches the current dialog state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Prinevik.XSPHtmlEdit.Elements;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSitePro.Sylavel;

namespace Prinevik.XSPHtmlEdit.Elements
{
	/// <summary>
	/// Dialog that builds a testimonial box as one HTML table and previews it live. ElementText
	/// gives the markup the caller inserts after the dialog closes.
	/// </summary>
	internal sealed class frmHtmlElementBOX_TESTIMONIAL_AUDIO : System.Windows.Forms.Form, PrinevikHtmlElement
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
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtAudioGeneratorCode;
		/// <summary>
		/// Copied from the ShowDialog arguments and written unchanged into the table style. Before
		/// ShowDialog runs they are null, which string concatenation turns into empty values.
		/// </summary>
		private string fontName;
		private string fontSize;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		private PrinevikPinEditContainer uc_ws = null;
		/// <summary>
		/// Stays false until ShowDialog has written the preview page, so change events raised while
		/// the designer sets up controls do not rebuild the preview early.
		/// </summary>
		private bool doEvents	= false;
		/// <summary>
		/// Empty means no image. The choice of table layout in getElementText depends only on this
		/// being empty or not.
		/// </summary>
		private string imagePath = "";

		public frmHtmlElementBOX_TESTIMONIAL_AUDIO()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			new Prinevik.XSPUtil.PrinevikTabOrder(this).SetTabOrder(Prinevik.XSPUtil.PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		/// <summary>
		/// bgColor only colours the preview page body and never reaches the element markup.
		/// </summary>
		public DialogResult ShowDialog(PrinevikPinEditContainer uc_ws
									 , string bgColor
									 , string fontName
									 , string fontSize
									 , object optionalParameters)
		{
			this.Text = PrinevikHtmlElementEntryForms.getMenuText(EnumHtmlElement.BOX_TESTIMONIAL_AUDIO
															, optionalParameters
															, true);
			this.uc_ws			= uc_ws;
			this.fontName		= fontName;
			this.fontSize		= fontSize;
			// Writes the whole preview page to this file first, with the page colour the caller
			// passed, so later edits only need to swap the HTML in webControl1.
			string fileName		= PrinevikData.the.PreviewFolder + "_elementInsert.html";
			using (StreamWriter sw = new StreamWriter(fileName, false))
			{
				sw.WriteLine("<html>");
				sw.WriteLine("<body bgcolor=");
				sw.WriteLine(bgColor); 
				sw.WriteLine(" style=\"MARGIN: 5;\">");
				sw.WriteLine(Environment.NewLine);
				// At this point the controls still hold their designer defaults: empty texts and
				// no image. Both rows are skipped, so the first preview is just an empty bordered
				// table in black and LemonChiffon.
				sw.WriteLine(ElementText);
				sw.WriteLine(Environment.NewLine);
				sw.WriteLine("</body></html>");
			}
			webControl1.FilePath = fileName;
			webControl1.refreshPage();
			// Set only after the first page is loaded, so change handlers now rebuild the preview.
			doEvents			= true;
			// With a single argument this resolves to the Form overload that takes an owner
			// window, not back to this method.
			return this.ShowDialog(uc_ws);
		}

		public string ElementText 
		{
			get { return getElementText(); }
		}

		/// <summary>
		/// Builds the markup fresh from the controls with no caching. Text that is only whitespace
		/// counts as empty. Quote and credit newlines become &lt;br&gt;, but the audio code is
		/// inserted exactly as pasted.
		/// </summary>
		private string getElementText()
		{
			// The table is 70% wide and centred. Its colours come from the three pickers'
			// ColorName values and its font comes from the fields set in ShowDialog.
			string	strText = 
				  "<table width=\"70%\" align=center cellspacing=0 cellpadding=5 style='color: " 
				+ colFontColor.ColorName
				+ "; background-color: " 
				+ colBackColor.ColorName
				+ "; font-family: " 
				+ fontName 
				+ "; text-align: center; font-size: " 
				+ fontSize 
				+ "; border: "
				+ colHighlight.ColorName
				+ " 2px solid'>";
			// Without an image every part goes in one centred column, one row for the quote and
			// one for the credit and audio code. A row is left out when its text is empty after
			// Trim.
			if (imagePath.Length == 0)
			{
				if (txtText.Text.Trim().Length > 0)
				{
					strText			=
						  strText
						+ "<tr><td valign=top align=center>"
						+ txtText.Text.Trim().Replace(Environment.NewLine, "<br>")
						+ "</td></tr>";
				}
				// The audio code shares the credit row, so the row is built when either one has
				// text.
				if (txtAudioGeneratorCode.Text.Trim().Length > 0
				||  txtCredit.Text.Trim().Length > 0)
				{
					strText			=
						  strText
						+ "<tr><td valign=bottom align=center style=\""
						+ "PADDING-TOP: 0px; FONT-SIZE: smaller; FONT-WEIGHT: bold;"
						+ "\">";
					// The credit is followed by a <br> even when the audio code is empty, so a
					// credit-only row ends with a trailing break.
					if (txtCredit.Text.Trim().Length > 0)
					{
						strText		+= txtCredit.Text.Trim().Replace(Environment.NewLine, "<br>");
						strText		+= "<br>";
					}
					strText			+= txtAudioGeneratorCode.Text.Trim(); 
					strText			+= "</td></tr>";
				}
			}
			else
			{
				// Example: image left, with both a quote and a credit. Row one holds the image
				// cell with rowspan=2, then the quote cell. Row two holds only the right-aligned
				// credit cell, which sits under the quote because the image fills the left column
				// of both rows.
				strText		+=
					  "<tr>";
				// With an image there is one row holding the text cell and the image cell, and the
				// radio buttons decide their order. Image right puts the text cell first.
				if (txtText.Text.Trim().Length > 0 && rdoImageRight.Checked)
				{
					strText			+=
						  "<td valign=top align=left "
						+ "style=\""
						+  "PADDING-BOTTOM: 2px;"
						+ "\">"
						+ txtText.Text.Trim().Replace(Environment.NewLine, "<br>")
						+ "</td>";
				}
				strText		+=
					  "<td valign=top align=center";
				// When both quote and credit are present, the image cell spans the quote row and
				// the credit row below it. Otherwise it gets bottom padding in place of the span.
				if (txtText.Text.Trim().Length > 0 && txtCredit.Text.Trim().Length > 0)
					strText		+= " rowspan=2";
				else
					strText		+= " style=\""
								+   "PADDING-BOTTOM: 2px;"
								+  "\"";
				strText		+= 
					  ">"
					+ "<img style=\"MARGIN-BOTTOM: 5px;\" border=0 alt=\""
					+ txtCredit.Text.Trim().Replace("\"", "&quot;")
					+ "\" src=\""
					+ imagePath
					+ "\">";
				// The audio player code always goes under the image in the image cell, even when
				// it is empty.
				strText		+=
					  "<br>"
					+ txtAudioGeneratorCode.Text.Trim();
				strText		+=
					  "</td>";
				if (txtText.Text.Trim().Length > 0 && rdoImageLeft.Checked)
				{
					strText			+=
						  "<td valign=top align=left "
						+ "style=\""
						+  "PADDING-BOTTOM: 2px;"
						+ "\">"
						+ txtText.Text.Trim().Replace(Environment.NewLine, "<br>")
						+ "</td>";
				}
				strText		+=
					  "</tr>";
				// If there is an image and a credit but no quote, the image cell has no rowspan.
				// The credit then gets its own centred row under the image.
				if (txtCredit.Text.Trim().Length > 0)
				{
					// The credit cell lines up under the text column: centred with no quote, left
					// when the image is on the right, otherwise right.
					strText		+=
						  "<tr><td valign=bottom align="
						+ (txtText.Text.Trim().Length == 0
						?	"center "
						: rdoImageRight.Checked
						?	"left "
						: 	"right ");
					strText		+= "style=\"PADDING-TOP: 0px; FONT-SIZE: smaller; FONT-WEIGHT: bold;"
							    +  "\">" + txtCredit.Text.Trim().Replace(Environment.NewLine, "<br>") + "</td>";
					strText		+= "</tr>";
				}
			}
			strText		+= "</table>";
			return strText;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementBOX_TESTIMONIAL_AUDIO));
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
			this.button1 = new System.Windows.Forms.Button();
			this.rdoImageLeft = new System.Windows.Forms.RadioButton();
			this.rdoImageRight = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtAudioGeneratorCode = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.label1 = new System.Windows.Forms.Label();
			this.txtCredit = new System.Windows.Forms.TextBox();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(224, 264);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 24);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = (System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdOk.Location = new System.Drawing.Point(304, 264);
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
			this.colFontColor.ColorChanged += new ColorChangedEventHandler(this.colFontColor_ColorChanged);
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
			this.colHighlight.ColorChanged += new ColorChangedEventHandler(this.colFontColor_ColorChanged);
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
			this.webControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.webControl1.FilePath = "about:blank";
			this.webControl1.Location = new System.Drawing.Point(0, 296);
			this.webControl1.Name = "webControl1";
			this.webControl1.Size = new System.Drawing.Size(384, 189);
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
			this.colBackColor.ColorChanged += new ColorChangedEventHandler(this.colFontColor_ColorChanged);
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
			this.panel1.Controls.Add(this.txtAudioGeneratorCode);
			this.panel1.Controls.Add(this.label5);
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
			this.panel1.Size = new System.Drawing.Size(384, 296);
			this.panel1.TabIndex = 329;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel1, true);
			// 
			// txtAudioGeneratorCode
			// 
			this.txtAudioGeneratorCode.AcceptsReturn = true;
			this.txtAudioGeneratorCode.AcceptsTab = true;
			this.txtAudioGeneratorCode.Location = new System.Drawing.Point(8, 168);
			this.txtAudioGeneratorCode.Multiline = true;
			this.txtAudioGeneratorCode.Name = "txtAudioGeneratorCode";
			this.txtAudioGeneratorCode.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtAudioGeneratorCode.Size = new System.Drawing.Size(368, 48);
			this.txtAudioGeneratorCode.TabIndex = 333;
			this.txtAudioGeneratorCode.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtAudioGeneratorCode, true);
			this.txtAudioGeneratorCode.Leave += new System.EventHandler(this.txtText_TextChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 152);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(376, 16);
			this.label5.TabIndex = 332;
			this.label5.Text = "Audio Generator Code (Paste button code from Audio Generator website)";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 264);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 24);
			this.helpButton1.TabIndex = 331;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "TestimonialBox(AudioGenerat";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 216);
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
			this.txtCredit.Location = new System.Drawing.Point(8, 232);
			this.txtCredit.Multiline = true;
			this.txtCredit.Name = "txtCredit";
			this.txtCredit.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtCredit.Size = new System.Drawing.Size(368, 24);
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
			// frmHtmlElementBOX_TESTIMONIAL_AUDIO
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(384, 485);
			this.Controls.Add(this.webControl1);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHtmlElementBOX_TESTIMONIAL_AUDIO";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmScriptDate";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementBOX_TESTIMONIAL_AUDIO_Closing);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// The Closing handler runs during Close and leaves OK in place because it was set first.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			this.DialogResult	= DialogResult.OK;
			this.Close();
		}

		/// <summary>
		/// The designer already gives this button DialogResult Cancel, and this handler sets the
		/// same value again.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult	= DialogResult.Cancel;
			this.Close();
		}

		private void frmHtmlElementBOX_TESTIMONIAL_AUDIO_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Closing by any route other than OK, such as the title bar close button, counts as
			// Cancel.
			if (this.DialogResult != DialogResult.OK)
				this.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Shared by the quote and credit TextChanged events, both radio buttons' CheckedChanged
		/// events and the audio box's Leave event. Switching alignment raises CheckedChanged on
		/// both radio buttons, so the preview is rebuilt twice.
		/// </summary>
		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
			if (!doEvents) return;
			// Every edit rebuilds the whole element HTML. The audio code box is wired to Leave,
			// not TextChanged, so partly pasted player code is not rendered while it is typed.
			webControl1.Html = getElementText();
		}

		/// <summary>
		/// All three colour pickers use this handler. Forwarding to the text handler means the
		/// doEvents guard also covers colour changes made while the designer sets up controls.
		/// </summary>
		private void colFontColor_ColorChanged(object sender, ColorChangedEventArgs e)
		{
			txtText_TextChanged(sender, e);
		}

		/// <summary>
		/// Cancelling the file dialog keeps the current image. Once imagePath is set, only another
		/// file choice here replaces it. The preview is updated directly, because the button can
		/// only be clicked while the dialog is open.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if (openFileDialog1.ShowDialog(this) != DialogResult.OK)
				return;
			imagePath		= openFileDialog1.FileName;		
			webControl1.Html= getElementText();
		}
	}
}
