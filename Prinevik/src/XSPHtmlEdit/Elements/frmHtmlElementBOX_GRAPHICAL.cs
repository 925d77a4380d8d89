/*
 * Builds the HTML for a bordered box from three color pickers, a border style, a width, an
 * optional picture from the site's data folder and free text, and shows it in a live preview.
 * ShowDialog stores the host and the font, fills the picture list, writes a preview page holding
 * the current markup, and loads it into the web control. Only after that does it enable live
 * updates. Every control's change handler then goes through txtText_TextChanged, which rebuilds
 * ElementText into the preview. Closing turns any result other than OK into Cancel.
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
	/// Adds a graphical frame: a box whose background is a picture of the site, with a border, text and colors
	/// </summary>
	internal sealed class frmHtmlElementBOX_GRAPHICAL : System.Windows.Forms.Form, PrinevikHtmlElement
	{
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colFontColor;
		private System.Windows.Forms.Label label3;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Label label2;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colHighlight;
		private System.Windows.Forms.ComboBox cboImage;
		private System.Windows.Forms.Button cmdBrowse;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cboBorderStyle;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox cboWidth;
		private System.Windows.Forms.Label label6;
		private WebControl webControl1;
		private System.Windows.Forms.Label label7;
		private Prinevik.XSitePro.Sylavel.uc_ColorPicker colBackColor;

		private Prinevik.XSPUtil.HelpButton helpButton1;
		private string fontName,fontSize;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private PrinevikPinEditContainer uc_ws = null;
		/// <summary>
		/// Stays false until the preview page exists, as in the basic box.
		/// </summary>
		private bool doEvents = false;

		public frmHtmlElementBOX_GRAPHICAL()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}
		/// <summary>
		/// The order here matters. The font fields must be set before ElementText is read for the
		/// page, and doEvents is set only after the page is loaded, so no handler writes Html into
		/// an empty control.
		/// </summary>
		public System.Windows.Forms.DialogResult ShowDialog(PrinevikPinEditContainer uc_ws,string bgColor,string fontName,string fontSize,object optionalParameters)
		{
			this.Text = PrinevikHtmlElementEntryForms.getMenuText(EnumHtmlElement.BOX_GRAPHICAL,optionalParameters,true);
			this.uc_ws = uc_ws;
			this.fontName = fontName;
			this.fontSize = fontSize;
			updateCboGraphics();

			// The file is overwritten each time the dialog opens (append is false). The bullet
			// form writes to the same file name in the same folder.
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
			// The picture is tiled behind the text; with no picture chosen the box is a plain
			// bordered box.
			get
			{
				// With the designer defaults (width 70%, Black text, White background, Maroon
				// border, ridge style), this gives style='color: Black; background-color: White;
				// font-family: …; font-size: …; border: Maroon 4px ridge'. Width is free text in
				// an editable combo, so values like 300 or 90% go in unchanged.
				string boxIt="<table align=center cellspacing=0 cellpadding=10 width=\"" + cboWidth.Text + "\" style='color: ";
				boxIt += colFontColor.ColorName
						+ "; background-color: "
						+ colBackColor.ColorName;
				if (cboImage.Text.Length > 0)
					boxIt += "; background-image: url(" + cboImage.Text + ")";
				boxIt += "; font-family: " + fontName
						+ "; font-size: "
						+ fontSize
						+ "; border: " + colHighlight.ColorName + " 4px " + cboBorderStyle.Text + "'>";
				// Leading and trailing whitespace is dropped, and each line break becomes a br tag
				// so the lines typed in the box stay separate on the page.
				boxIt += "<tr><td valign=top align=center>" + txtText.Text.Trim().Replace(Environment.NewLine,"<br>");
				boxIt += "</td></tr></table>";
				return boxIt;
			}
		}

		/// <summary>
		/// Lists the files of the site's data folder, as the product page does.
		/// </summary>
		private void updateCboGraphics()
		{
			// With no host or no site, the list is left as it is.
			if (uc_ws==null || uc_ws.WebSite==null)
				return;
			string dir = uc_ws.WebSite.DataDir;
			// The folder is created first so that GetFiles does not fail when the folder is
			// missing.
			if (! System.IO.Directory.Exists(dir) )
				System.IO.Directory.CreateDirectory(dir);
			string[] graphLeafFiles = System.IO.Directory.GetFiles(dir);
			// Only bare file names are kept, because ElementText places the selected name straight
			// into url(...).
			for (int n=0; n<graphLeafFiles.Length; n++)
				graphLeafFiles[n] = System.IO.Path.GetFileName(graphLeafFiles[n]);
			Array.Sort(graphLeafFiles);
			// Clearing the items loses the selection, so it is saved here and set again after the
			// refill.
			object selImage = cboImage.SelectedItem;
			cboImage.Items.Clear();
			// The empty first entry means no picture. Its zero length makes ElementText leave out
			// background-image.
			cboImage.Items.Add("");
			cboImage.Items.AddRange(graphLeafFiles);
			cboImage.SelectedItem = selImage;
		}

		private void cmdBrowse_Click(object sender, System.EventArgs e)
		{
			if (uc_ws==null)
				return;
			// The list is reloaded before the returned name is selected, because a newly added
			// file is not in the items until then.
			object newFilename = uc_ws.addAnImage(cboImage.SelectedItem);
			updateCboGraphics();
			cboImage.SelectedItem = newFilename;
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementBOX_GRAPHICAL));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.colFontColor = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label3 = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.label2 = new System.Windows.Forms.Label();
			this.colHighlight = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.cboImage = new System.Windows.Forms.ComboBox();
			this.cmdBrowse = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.txtText = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.cboBorderStyle = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cboWidth = new System.Windows.Forms.ComboBox();
			this.label6 = new System.Windows.Forms.Label();
			this.webControl1 = new WebControl();
			this.label7 = new System.Windows.Forms.Label();
			this.colBackColor = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(144, 232);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 22);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(224, 232);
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
			this.label3.Location = new System.Drawing.Point(8, 56);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 20);
			this.label3.TabIndex = 311;
			this.label3.Text = "Text Color:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
			// 
			// label2
			// 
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
			this.colHighlight.ColorName = "Maroon";
			this.colHighlight.IncludeNone = false;
			this.colHighlight.Location = new System.Drawing.Point(96, 32);
			this.colHighlight.Name = "colHighlight";
			this.colHighlight.Size = new System.Drawing.Size(200, 21);
			this.colHighlight.TabIndex = 312;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colHighlight, true);
			this.colHighlight.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colFontColor_ColorChanged);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(8, 80);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(88, 20);
			this.label5.TabIndex = 316;
			this.label5.Text = "Border Style:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
			// 
			// cboBorderStyle
			// 
			this.cboBorderStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBorderStyle.Items.AddRange(new object[] {"ridge", "groove", "double", "solid", "outset", "inset"});
			this.cboBorderStyle.Location = new System.Drawing.Point(96, 80);
			this.cboBorderStyle.Name = "cboBorderStyle";
			this.cboBorderStyle.Size = new System.Drawing.Size(72, 21);
			this.cboBorderStyle.TabIndex = 317;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboBorderStyle, true);
			this.cboBorderStyle.SelectedIndexChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// label6
			// 
			this.label6.Location = new System.Drawing.Point(168, 80);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(56, 20);
			this.label6.TabIndex = 318;
			this.label6.Text = "Width:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label6, true);
			// 
			// cboWidth
			// 
			this.cboWidth.Items.AddRange(new object[] {"50%", "70%", "90%", "100%", "300", "400"});
			this.cboWidth.Location = new System.Drawing.Point(224, 80);
			this.cboWidth.Name = "cboWidth";
			this.cboWidth.Size = new System.Drawing.Size(72, 21);
			this.cboWidth.TabIndex = 319;
			this.cboWidth.Text = "70%";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboWidth, true);
			this.cboWidth.TextChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 104);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(100, 16);
			this.label1.TabIndex = 320;
			this.label1.Text = "Picture";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// cboImage
			// 
			this.cboImage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboImage.Location = new System.Drawing.Point(8, 120);
			this.cboImage.Name = "cboImage";
			this.cboImage.Size = new System.Drawing.Size(208, 21);
			this.cboImage.TabIndex = 321;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cboImage, true);
			this.cboImage.SelectedIndexChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.Location = new System.Drawing.Point(224, 120);
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.Size = new System.Drawing.Size(72, 21);
			this.cmdBrowse.TabIndex = 323;
			this.cmdBrowse.Text = "Browse...";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdBrowse, true);
			this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 144);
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
			this.txtText.Location = new System.Drawing.Point(8, 160);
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
			this.webControl1.Location = new System.Drawing.Point(0, 262);
			this.webControl1.Name = "webControl1";
			this.webControl1.Size = new System.Drawing.Size(304, 135);
			this.webControl1.TabIndex = 322;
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
			this.colBackColor.ColorName = "White";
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
			this.helpButton1.Location = new System.Drawing.Point(8, 232);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 22);
			this.helpButton1.TabIndex = 326;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "GraphicalFrame";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmHtmlElementBOX_GRAPHICAL
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(304, 397);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.webControl1);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.cmdBrowse);
			this.Controls.Add(this.cboImage);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cboWidth);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.cboBorderStyle);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.colHighlight);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.colBackColor);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.colFontColor);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHtmlElementBOX_GRAPHICAL";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmHtmlElementBOX_GRAPHICAL";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementBOX_GRAPHICAL_Closing);
			this.ResumeLayout(false);
			this.cboBorderStyle.SelectedIndex = 0;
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
		/// A close by any route other than OK, such as the title bar button, reports Cancel.
		/// </summary>
		private void frmHtmlElementBOX_GRAPHICAL_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (base.DialogResult != DialogResult.OK)
				base.DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// This is the shared handler for the text, border style, width and picture controls. The
		/// guard matters because InitializeComponent sets cboBorderStyle.SelectedIndex, which
		/// raises this event before any preview exists.
		/// </summary>
		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
			if (doEvents)
				webControl1.Html = ElementText;
		}

		/// <summary>
		/// All three color pickers come here. It only adapts their event signature to the shared
		/// handler.
		/// </summary>
		private void colFontColor_ColorChanged(object sender, Prinevik.XSitePro.Sylavel.ColorChangedEventArgs e)
		{
			this.txtText_TextChanged(sender,e);
		}
	}
}
