/*
 * A dialog that turns text, an alignment and a chosen font style into one heading tag for the
 * editor. ShowDialog fills the style list, disables OK and only then sets doEvents, so the shared
 * change handler ignores setup. Text, alignment and style changes all run txtText_TextChanged,
 * which refreshes the preview and enables OK once text and a style exist.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Skybound.VisualStyles;
using System.Resources;
using Prinevik.XSitePro.Sylavel;

namespace Prinevik.XSPHtmlEdit.Elements
{
	/// <summary> 
	/// Display a Form where the user can enter a sub-heading into the web page at the cursor position
	/// </summary>
	internal sealed class frmHtmlElementSUBHEADING_BASIC : System.Windows.Forms.Form, PrinevikHtmlElement
	{
		#region Fields
		private System.ComponentModel.Container components = null;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private PrinevikPinEditContainer uc_ws = null;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ComboBox cboAlign;
		private System.Windows.Forms.Label label5;
		private Prinevik.XSitePro.Sylavel.PrinevikRichTextListBox lstStyles;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private bool doEvents=false;
		private string fontName;
		private string fontSize;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.TextBox txtText;
		private System.Windows.Forms.Label lblTemplateDescription;
		#endregion

		/// <summary>
		/// Default constructor
		/// </summary>
		public frmHtmlElementSUBHEADING_BASIC()
		{
			InitializeComponent();
			(new Prinevik.XSPUtil.PrinevikTabOrder(this)).SetTabOrder(Prinevik.XSPUtil.PrinevikTabOrder.TabScheme.LeftToRight);
			// Index 1 is "Left" in the Center, Left, Right list; this fires the change handler,
			// but doEvents is still false, so it returns at once.
			cboAlign.SelectedIndex=1;
		}

		/// <summary>
		/// Show the dialog with Element. Return the proper result
		/// </summary>
		public DialogResult ShowDialog(
			PrinevikPinEditContainer uc_ws, 
			string bgColor,
			string fontName,
			string fontSize,
			object optionalParameters
			)
		{
			this.Text=PrinevikHtmlElementEntryForms.getMenuText(Prinevik.XSPData.Entity.EnumHtmlElement.SUBHEADING_BASIC,optionalParameters,true);
			this.uc_ws=uc_ws;
			this.fontName=fontName;
			this.fontSize=fontSize;

			// add the available combinations in order
			float[] sizes = {18, 13.5f, 12};
			Color[] colors = {Color.Black, Color.Red,Color.Blue,Color.Green,Color.Navy};
			FontStyle[] styles = {FontStyle.Regular, FontStyle.Bold, FontStyle.Underline, FontStyle.Italic};

			foreach (float s in sizes)
			{
				foreach (Color c in colors)
				{
					foreach (FontStyle t in styles)
						lstStyles.Items.Add(new PrinevikRichTextListBox.FontItem(fontName, s, c, t));
				}
			}
			lstStyles.SelectedIndex=-1;

			// No style starts selected and OK starts disabled, so a style must be picked before
			// accepting.
			cmdOk.Enabled=false;
			doEvents=true;
			return base.ShowDialog(uc_ws);
		}



		/// <summary>
		/// Get the Element Text to write into the PinEdit HtmlDocument
		/// </summary>
		public string ElementText
		{
			get
			{
				// Either missing piece yields an empty string, not null.
				if(txtText.Text.Length==0) return "";
				if(lstStyles.SelectedItem ==null) return "";

				PrinevikRichTextListBox.FontItem fi = (PrinevikRichTextListBox.FontItem) lstStyles.SelectedItem;

				// get the variables from the FontItem
				int text_size=fi.HtmlHeadingSize;
				string text;

  	            // The tag level comes from the FontItem, align is unquoted and font-family uses
  	            // the font passed to ShowDialog; red bold "A" newline "B", centred, with Verdana
  	            // gives <hN align=Center style='color: Red; font-family: Verdana; font-weight:
  	            // bold'>A<br>B</hN>.
  	            text="<h" 
					 + text_size.ToString() 
					 + " align="
					 + cboAlign.SelectedItem
					 + " style='color: " 
					 + fi.Brush.Color.Name 
					 + "; font-family: " 
					 + this.fontName;
				if (fi.Font.Bold)
					text += "; font-weight: bold";
				else
					text += "; font-weight: normal";
              
				if (fi.Font.Italic)
					text += "; font-style: italic";

				if (fi.Font.Underline)
					text += "; text-decoration: underline";

				text += "'>"
					+ txtText.Text.Replace(System.Environment.NewLine, "<br>")
					+ "</h" 
					+ text_size.ToString()
					+ ">"; 

				return text;
			}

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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementSUBHEADING_BASIC));
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdOk = new System.Windows.Forms.Button();
			this.lblTemplateDescription = new System.Windows.Forms.Label();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.txtText = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.cboAlign = new System.Windows.Forms.ComboBox();
			this.lstStyles = new Prinevik.XSitePro.Sylavel.PrinevikRichTextListBox();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.SuspendLayout();
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(208, 104);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 22);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdOk
			// 
			this.cmdOk.Location = new System.Drawing.Point(288, 104);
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
			this.lblTemplateDescription.Text = "Add a sub-heading to the page";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTemplateDescription, true);
			// 
			// txtText
			// 
			this.txtText.AcceptsReturn = true;
			this.txtText.Location = new System.Drawing.Point(8, 40);
			this.txtText.Multiline = true;
			this.txtText.Name = "txtText";
			this.txtText.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtText.Size = new System.Drawing.Size(352, 56);
			this.txtText.TabIndex = 314;
			this.txtText.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtText, true);
			this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(8, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 16);
			this.label4.TabIndex = 315;
			this.label4.Text = "Text";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(0, 104);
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
														  "Center",
														  "Left",
														  "Right"});
			this.cboAlign.Location = new System.Drawing.Point(40, 104);
			this.cboAlign.Name = "cboAlign";
			this.cboAlign.Size = new System.Drawing.Size(80, 21);
			this.cboAlign.TabIndex = 320;
			this.cboAlign.SelectedIndexChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// lstStyles
			// 
			this.lstStyles.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lstStyles.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.lstStyles.ForeColor = System.Drawing.SystemColors.WindowText;
			this.lstStyles.IntegralHeight = false;
			this.lstStyles.Location = new System.Drawing.Point(0, 130);
			this.lstStyles.Name = "lstStyles";
			this.lstStyles.RenderText = "";
			this.lstStyles.Size = new System.Drawing.Size(370, 229);
			this.lstStyles.TabIndex = 322;
			this.lstStyles.DoubleClick += new System.EventHandler(this.cmdOk_Click);
			this.lstStyles.SelectedIndexChanged += new System.EventHandler(this.txtText_TextChanged);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(128, 104);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 22);
			this.helpButton1.TabIndex = 323;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "HeadlinesandSubheads";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmHtmlElementSUBHEADING_BASIC
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(370, 359);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.lstStyles);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cboAlign);
			this.Controls.Add(this.txtText);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.lblTemplateDescription);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.DockPadding.Top = 130;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHtmlElementSUBHEADING_BASIC";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmScriptDate";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmHtmlElementSUBHEADING_BASIC_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		private void cmdOk_Click(object sender, System.EventArgs e) 
		{
			// Double-clicking the list also lands here; with no style selected the dialog stays
			// open.
			if(lstStyles.SelectedItem==null)
				return;

			this.DialogResult=DialogResult.OK;
			this.Close();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult=DialogResult.Cancel;
			this.Close();
		}

		/// <summary>
		/// Any close other than OK, such as the title-bar button, ends as Cancel, so the caller
		/// does not read ElementText.
		/// </summary>
		private void frmHtmlElementSUBHEADING_BASIC_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// When closing, make sure DialogResult is set to accept or cancel
			if(this.DialogResult!=DialogResult.OK) this.DialogResult=DialogResult.Cancel;
		}

		private void txtText_TextChanged(object sender, System.EventArgs e)
		{
			// Alignment changes also land here and simply re-run the preview and OK checks.
			if(!doEvents) return;
			
			// It will only render highlighted text
			lstStyles.RenderText=txtText.Text;

			// Only assume it's OK if they have text and valid style
			cmdOk.Enabled = lstStyles.SelectedItem != null && (txtText.Text.Trim().Length > 0);
		}

	}
}
