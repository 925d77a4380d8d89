/*
 * Dialog that turns the lines typed in txtText into an HTML bulleted or numbered list and shows a
 * live preview of it. ShowDialog keeps the host container and the page font, then writes a preview
 * page that holds the current ElementText on the given background colour. It loads that page into
 * webControl1 and only then sets doEvents, so later changes to style, bold, colour or text
 * re-render the preview through ElementText. The OK and Cancel handlers and the Closing handler
 * together leave DialogResult as either OK or Cancel.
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
	/// Adds a bulleted (or numbered) list, one item a line of the text
	/// </summary>
	internal sealed class frmHtmlElementBULLET_LIST : System.Windows.Forms.Form, PrinevikHtmlElement
	{
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colFontColor;
		private System.Windows.Forms.Label label3;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboListStyle;
		private System.Windows.Forms.CheckBox chkBold;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label label4;
		private WebControl webControl1;

		private Prinevik.XSPUtil.HelpButton helpButton1;
		/// <summary>
		/// Page font given to ShowDialog and copied into the list's style attribute; both are null
		/// until ShowDialog runs.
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
		/// Stays false through InitializeComponent, whose SelectedIndex = 0 already fires the
		/// change handler, and until the preview page is loaded, so no HTML is pushed to
		/// webControl1 before then.
		/// </summary>
		private bool doEvents = false;

		public frmHtmlElementBULLET_LIST()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}
		public System.Windows.Forms.DialogResult ShowDialog(PrinevikPinEditContainer uc_ws,string bgColor,string fontName,string fontSize,object optionalParameters)
		{
			this.Text = PrinevikHtmlElementEntryForms.getMenuText(EnumHtmlElement.BULLET_LIST,optionalParameters,true);
			this.uc_ws = uc_ws;
			this.fontName = fontName;
			this.fontSize = fontSize;

			// The file is overwritten on each call, and the guarantee-logo dialog writes to the
			// same file name.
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
			doEvents = true;

			return base.ShowDialog(uc_ws);
		}

		public string ElementText
		{
			// Numbered styles make an ordered list; blank lines are left out.
			get
			{
				// Only decimal, lower-alpha and upper-roman give ol, while disc, circle and square
				// give ul; for example, decimal yields <ol style='list-style-type: decimal; ...'>.
				string tag = cboListStyle.Text == "decimal" || cboListStyle.Text == "lower-alpha" || cboListStyle.Text == "upper-roman" ? "ol" : "ul";
				string list = "<" + tag + " style='list-style-type: " + cboListStyle.Text + "; color: " + colFontColor.ColorName
					+ "; font-family: " + fontName + "; font-size: " + fontSize + "'>";
				// Splitting on '\n' leaves a '\r' at the end of each line, which Trim drops along
				// with surrounding spaces: "a\r\n\r\n b" gives <li>a</li><li>b</li>, and empty
				// text gives a list with no items.
				foreach (string line in txtText.Text.Split('\n'))
					if (line.Trim().Length > 0)
						list += "<li>" + (chkBold.Checked ? "<b>" + line.Trim() + "</b>" : line.Trim()) + "</li>";
				return list + "</" + tag + ">";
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementBULLET_LIST));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.colFontColor = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label3 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.label2 = new System.Windows.Forms.Label();
			this.cboListStyle = new System.Windows.Forms.ComboBox();
			this.chkBold = new System.Windows.Forms.CheckBox();
			this.txtText = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.webControl1 = new WebControl();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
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
			this.cmdOk.Location = new System.Drawing.Point(224, 152);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 22);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(8, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 20);
			this.label2.TabIndex = 313;
			this.label2.Text = "List Style:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// cboListStyle
			// 
			this.cboListStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboListStyle.Items.AddRange(new object[] {"disc", "circle", "square", "decimal", "lower-alpha", "upper-roman"});
			this.cboListStyle.Location = new System.Drawing.Point(96, 8);
			this.cboListStyle.Name = "cboListStyle";
			this.cboListStyle.Size = new System.Drawing.Size(72, 21);
			this.cboListStyle.TabIndex = 312;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboListStyle, true);
			this.cboListStyle.SelectedIndexChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// chkBold
			// 
			this.chkBold.Location = new System.Drawing.Point(168, 8);
			this.chkBold.Name = "chkBold";
			this.chkBold.Size = new System.Drawing.Size(128, 20);
			this.chkBold.TabIndex = 316;
			this.chkBold.Text = "Bold Text";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkBold, true);
			this.chkBold.CheckedChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(8, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 20);
			this.label3.TabIndex = 311;
			this.label3.Text = "Text Color:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
			// 
			// colFontColor
			// 
			this.colFontColor.ColorName = "Black";
			this.colFontColor.IncludeNone = false;
			this.colFontColor.Location = new System.Drawing.Point(96, 32);
			this.colFontColor.Name = "colFontColor";
			this.colFontColor.Size = new System.Drawing.Size(200, 21);
			this.colFontColor.TabIndex = 310;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colFontColor, true);
			this.colFontColor.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colFontColor_ColorChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 64);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 315;
			this.label4.Text = "Items (one a line)";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			// 
			// txtText
			// 
			this.txtText.AcceptsReturn = true;
			this.txtText.Location = new System.Drawing.Point(8, 80);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtText.Size = new System.Drawing.Size(288, 64);
			this.txtText.TabIndex = 314;
			this.txtText.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtText, true);
			this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// webControl1
			// 
			this.webControl1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.webControl1.FilePath = "about:blank";
			this.webControl1.Location = new System.Drawing.Point(0, 182);
			this.webControl1.Name = "webControl1";
			this.webControl1.Size = new System.Drawing.Size(304, 120);
			this.webControl1.TabIndex = 319;
			this.visualStyleProvider1.SetVisualStyleSupport(this.webControl1, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 152);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 22);
			this.helpButton1.TabIndex = 326;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "BulletPoints";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmHtmlElementBULLET_LIST
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(304, 302);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.webControl1);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.chkBold);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cboListStyle);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.colFontColor);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHtmlElementBULLET_LIST";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmHtmlElementBULLET_LIST";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementBULLET_LIST_Closing);
			this.ResumeLayout(false);
			this.cboListStyle.SelectedIndex = 0;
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
		private void frmHtmlElementBULLET_LIST_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// A close from the title bar or from Cancel reports Cancel; only cmdOk sets OK.
			if (base.DialogResult != DialogResult.OK)
				base.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Shared by text, list style, bold and colour changes, and it rebuilds the whole list each
		/// time.
		/// </summary>
		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
			if (doEvents)
				webControl1.Html = ElementText;
		}

		private void colFontColor_ColorChanged(object sender, Prinevik.XSitePro.Sylavel.ColorChangedEventArgs e)
		{
			this.txtText_TextChanged(sender,e);
		}
	}
}
