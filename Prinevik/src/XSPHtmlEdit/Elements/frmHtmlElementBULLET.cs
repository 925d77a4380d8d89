/*
 * Builds the HTML for one bullet line: a two-cell table with a colored symbol in the first cell
 * and the trimmed, optionally bold text in the second. ShowDialog stores the host and the font,
 * writes a preview page holding the current markup, loads it into the web control, and then sets
 * doEvents. After that, every control change rebuilds ElementText into the preview through
 * txtText_TextChanged. Closing turns any result other than OK into Cancel.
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
	/// Adds a single bullet point: a coloured bullet symbol beside a line of text
	/// </summary>
	internal sealed class frmHtmlElementBULLET : System.Windows.Forms.Form, PrinevikHtmlElement
	{
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colBulletColor;
		private System.Windows.Forms.Label label3;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboSymbol;
		private System.Windows.Forms.CheckBox chkBold;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label label4;
		private WebControl webControl1;

		private Prinevik.XSPUtil.HelpButton helpButton1;
		private string fontName,fontSize;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private PrinevikPinEditContainer uc_ws = null;
		private bool doEvents = false;

		public frmHtmlElementBULLET()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}
		/// <summary>
		/// The font fields are set before ElementText is read for the page. doEvents is set last so
		/// handlers cannot write Html before the page is loaded.
		/// </summary>
		public System.Windows.Forms.DialogResult ShowDialog(PrinevikPinEditContainer uc_ws,string bgColor,string fontName,string fontSize,object optionalParameters)
		{
			this.Text = PrinevikHtmlElementEntryForms.getMenuText(EnumHtmlElement.BULLET,optionalParameters,true);
			this.uc_ws = uc_ws;
			this.fontName = fontName;
			this.fontSize = fontSize;

			// This is the same file name the graphical box form writes, and it is replaced, not
			// appended to.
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

		/// <summary>
		/// The symbol shown in the list is written as a numeric character reference, so the page
		/// shows it whatever its character set.
		/// </summary>
		public static string htmlSymbol(string symbol)
		{
			if (symbol == null || symbol.Length == 0)
				return "&#8226;";
			return "&#" + ((int)symbol[0]).ToString() + ";";
		}

		public string ElementText
		{
			get
			{
				// Trim removes outer whitespace, and each line break becomes a br tag. Bold wraps
				// only the text, never the symbol.
				string text = txtText.Text.Trim().Replace(Environment.NewLine,"<br>");
				if (chkBold.Checked)
					text = "<b>" + text + "</b>";
				// Both cells get the font family and size, but only the symbol cell gets the
				// bullet color. The text cell keeps the page's own color.
				return "<table cellspacing=0 cellpadding=2><tr><td valign=top style='color: " + colBulletColor.ColorName
					+ "; font-family: " + fontName + "; font-size: " + fontSize + "'>" + htmlSymbol(cboSymbol.Text)
					+ "</td><td valign=top style='font-family: " + fontName + "; font-size: " + fontSize + "'>"
					+ text + "</td></tr></table>";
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementBULLET));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.colBulletColor = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label3 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.label2 = new System.Windows.Forms.Label();
			this.cboSymbol = new System.Windows.Forms.ComboBox();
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
			this.label2.Text = "Bullet:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// cboSymbol
			// 
			this.cboSymbol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSymbol.Items.AddRange(new object[] {"\u2022", "\u00bb", "\u25ba", "\u25a0", "\u2713", "\u2605", "\u2666"});
			this.cboSymbol.Location = new System.Drawing.Point(96, 8);
			this.cboSymbol.Name = "cboSymbol";
			this.cboSymbol.Size = new System.Drawing.Size(56, 21);
			this.cboSymbol.TabIndex = 312;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboSymbol, true);
			this.cboSymbol.SelectedIndexChanged += new System.EventHandler(this.txtText_TextChanged);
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
			this.label3.Text = "Bullet Color:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
			// 
			// colBulletColor
			// 
			this.colBulletColor.ColorName = "Red";
			this.colBulletColor.IncludeNone = false;
			this.colBulletColor.Location = new System.Drawing.Point(96, 32);
			this.colBulletColor.Name = "colBulletColor";
			this.colBulletColor.Size = new System.Drawing.Size(200, 21);
			this.colBulletColor.TabIndex = 310;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colBulletColor, true);
			this.colBulletColor.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colBulletColor_ColorChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 64);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 315;
			this.label4.Text = "Text";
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
			// frmHtmlElementBULLET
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
			this.Controls.Add(this.cboSymbol);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.colBulletColor);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHtmlElementBULLET";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmHtmlElementBULLET";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementBULLET_Closing);
			this.ResumeLayout(false);
			this.cboSymbol.SelectedIndex = 0;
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
		private void frmHtmlElementBULLET_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (base.DialogResult != DialogResult.OK)
				base.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// The symbol list, bold box and text box share this handler. The guard matters because
		/// InitializeComponent sets cboSymbol.SelectedIndex, which raises this event before any
		/// preview exists.
		/// </summary>
		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
			if (doEvents)
				webControl1.Html = ElementText;
		}

		/// <summary>
		/// This only adapts the color picker's event signature to the shared handler.
		/// </summary>
		private void colBulletColor_ColorChanged(object sender, Prinevik.XSitePro.Sylavel.ColorChangedEventArgs e)
		{
			this.txtText_TextChanged(sender,e);
		}
	}
}
