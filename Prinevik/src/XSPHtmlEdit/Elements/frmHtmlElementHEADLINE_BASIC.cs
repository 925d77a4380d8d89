/*
 * Shows a modal dialog where the user types headline text and picks one of a fixed set of preset
 * font styles, then builds HTML heading markup from those choices. The caller first calls
 * ShowDialog, which fills the style list and turns on event handling. While the dialog is open,
 * changes to the text or the selection refresh the list's preview text and whether OK is enabled.
 * Once ShowDialog returns, ElementText reads the text box and the selected item to build the
 * markup.
 */
namespace Prinevik.XSPHtmlEdit.Elements
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Prinevik.XSitePro.Sylavel;
    using Prinevik.XSPData.Entity;
    using Prinevik.XSPHtmlEdit;
    using Prinevik.XSPUtil;
    using Skybound.VisualStyles;

    internal sealed class frmHtmlElementHEADLINE_BASIC : Form, PrinevikHtmlElement
    {
        private IContainer components = null;
        /// <summary>
        /// Set by ShowDialog and read by ElementText for the font-family value.
        /// </summary>
        private string fontName;
        private string fontSize;
        /// <summary>
        /// Gates txtText_TextChanged. It stays false while the constructor and ShowDialog set up
        /// controls.
        /// </summary>
        private bool doEvents = false;
        private Button cmdCancel;
        private Button cmdOk;
        private Label lblTemplateDescription;
        private VisualStyleProvider visualStyleProvider1;
        private TextBox txtText;
        private Label label4;
        private PrinevikRichTextListBox lstStyles;
        private HelpButton helpButton1;
        private PrinevikPinEditContainer uc_ws = null;

        public frmHtmlElementHEADLINE_BASIC()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so that every control it orders already exists.
            new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossThenDown);
        }

        private void cmdCancel_Click(object sender, EventArgs e)
        {
            // Setting DialogResult before Close makes ShowDialog return Cancel to the caller.
            base.DialogResult = DialogResult.Cancel;
            base.Close();
        }

        private void cmdOk_Click(object sender, EventArgs e)
        {
            // With no style selected the click does nothing and the dialog stays open.
            if (this.lstStyles.SelectedItem != null)
            {
                base.DialogResult = DialogResult.OK;
                base.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frmHtmlElementHEADLINE_BASIC_Closing(object sender, CancelEventArgs e)
        {
            // Any close other than a confirmed OK, such as the title-bar close button, is reported
            // as Cancel.
            if (base.DialogResult != DialogResult.OK)
            {
                base.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// The style list is docked to fill the client area below a 100-pixel top padding. That
        /// leaves room for the label, text box and buttons placed at fixed positions above it. The
        /// list's DoubleClick is wired to cmdOk_Click, and its SelectedIndexChanged is wired to
        /// txtText_TextChanged.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmHtmlElementHEADLINE_BASIC));
            this.cmdCancel = new Button();
            this.cmdOk = new Button();
            this.lblTemplateDescription = new Label();
            this.visualStyleProvider1 = new VisualStyleProvider();
            this.txtText = new TextBox();
            this.label4 = new Label();
            this.lstStyles = new PrinevikRichTextListBox();
            this.helpButton1 = new HelpButton();
            base.SuspendLayout();
            this.cmdCancel.DialogResult = DialogResult.Cancel;
            this.cmdCancel.Location = new System.Drawing.Point(280, 0x28);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(0x48, 0x18);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
            this.cmdCancel.Click += new EventHandler(this.cmdCancel_Click);
            this.cmdOk.Location = new System.Drawing.Point(280, 0x48);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(0x48, 0x18);
            this.cmdOk.TabIndex = 0;
            this.cmdOk.Text = "OK";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
            this.cmdOk.Click += new EventHandler(this.cmdOk_Click);
            this.lblTemplateDescription.Location = new System.Drawing.Point(8, 8);
            this.lblTemplateDescription.Name = "lblTemplateDescription";
            this.lblTemplateDescription.Size = new System.Drawing.Size(0x100, 0x10);
            this.lblTemplateDescription.TabIndex = 0x12e;
            this.lblTemplateDescription.Text = "Add a headline to the page";
            this.visualStyleProvider1.SetVisualStyleSupport(this.lblTemplateDescription, true);
            this.txtText.AcceptsReturn = true;
            this.txtText.Location = new System.Drawing.Point(8, 40);
            this.txtText.Multiline = true;
            this.txtText.Name = "txtText";
            this.txtText.ScrollBars = ScrollBars.Vertical;
            this.txtText.Size = new System.Drawing.Size(0x108, 0x38);
            this.txtText.TabIndex = 0x13a;
            this.txtText.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtText, true);
            this.txtText.TextChanged += new EventHandler(this.txtText_TextChanged);
            this.label4.Location = new System.Drawing.Point(8, 0x18);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 0x10);
            this.label4.TabIndex = 0x13b;
            this.label4.Text = "Text";
            this.label4.TextAlign = ContentAlignment.BottomLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
            this.lstStyles.Dock = DockStyle.Fill;
            this.lstStyles.DrawMode = DrawMode.OwnerDrawVariable;
            this.lstStyles.ForeColor = SystemColors.WindowText;
            this.lstStyles.IntegralHeight = false;
            this.lstStyles.Location = new System.Drawing.Point(0, 100);
            this.lstStyles.Name = "lstStyles";
            this.lstStyles.RenderText = "";
            this.lstStyles.Size = new System.Drawing.Size(0x16a, 0xfb);
            this.lstStyles.TabIndex = 0x142;
            this.lstStyles.DoubleClick += new EventHandler(this.cmdOk_Click);
            this.lstStyles.SelectedIndexChanged += new EventHandler(this.txtText_TextChanged);
            this.helpButton1.Location = new System.Drawing.Point(280, 8);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.Size = new System.Drawing.Size(0x48, 0x18);
            this.helpButton1.TabIndex = 0x143;
            this.helpButton1.Text = "Help";
            this.helpButton1.TopicIDX = "HeadlinesandSubheads";
            this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
            base.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            base.ClientSize = new System.Drawing.Size(0x16a, 0x15f);
            base.Controls.Add(this.helpButton1);
            base.Controls.Add(this.lstStyles);
            base.Controls.Add(this.txtText);
            base.Controls.Add(this.label4);
            base.Controls.Add(this.lblTemplateDescription);
            base.Controls.Add(this.cmdCancel);
            base.Controls.Add(this.cmdOk);
            base.DockPadding.Top = 100;
            base.FormBorderStyle = FormBorderStyle.FixedDialog;
            base.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmHtmlElementHEADLINE_BASIC";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "frmScriptDate";
            base.Closing += new CancelEventHandler(this.frmHtmlElementHEADLINE_BASIC_Closing);
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Fills the style list with every size, style and colour combination: 3 sizes × 3 styles ×
        /// 5 colours gives 45 items, ordered by size, then style, then colour.
        /// </summary>
        public DialogResult ShowDialog(PrinevikPinEditContainer uc_ws, string bgColor, string fontName, string fontSize, object optionalParameters)
        {
            // Replaces the designer's placeholder caption with the menu text for HEADLINE_BASIC.
            base.Text = PrinevikHtmlElementEntryForms.getMenuText(EnumHtmlElement.HEADLINE_BASIC, optionalParameters, true);
            this.uc_ws = uc_ws;
            this.fontName = fontName;
            this.fontSize = fontSize;
            float[] numArray = new float[] { 24f, 18f, 13.5f };
            System.Drawing.Color[] colorArray = new System.Drawing.Color[] { System.Drawing.Color.Black, System.Drawing.Color.Red, System.Drawing.Color.Blue, System.Drawing.Color.Green, System.Drawing.Color.Navy };
            System.Drawing.FontStyle[] styleArray = new System.Drawing.FontStyle[] { System.Drawing.FontStyle.Bold, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold };
            foreach (float num in numArray)
            {
                float size = num;
                foreach (System.Drawing.FontStyle style in styleArray)
                {
                    foreach (System.Drawing.Color color in colorArray)
                    {
                        // Every item uses the fontName parameter, so the list differs only in
                        // size, style and colour.
                        this.lstStyles.Items.Add(new PrinevikRichTextListBox.FontItem(fontName, size, color, style));
                    }
                }
            }
            // With no selection and OK disabled, the dialog starts in the same state
            // txtText_TextChanged would produce before a style is chosen.
            this.lstStyles.SelectedIndex = -1;
            this.cmdOk.Enabled = false;
            // Set only after the list is filled and the selection cleared, so those changes do not
            // fire txtText_TextChanged before the dialog is shown.
            this.doEvents = true;
            // uc_ws becomes the owner window. The call blocks until one of the click handlers or
            // the title bar closes the form.
            return base.ShowDialog(uc_ws);
        }

        /// <summary>
        /// Also handles SelectedIndexChanged on the style list, so the preview text and the OK
        /// state refresh when either the text or the selection changes.
        /// </summary>
        private void txtText_TextChanged(object sender, EventArgs e)
        {
            // Skips the work during setup, before ShowDialog has filled the list.
            if (this.doEvents)
            {
                this.lstStyles.RenderText = this.txtText.Text;
                // OK needs both a selected style and text that is not only whitespace. A list
                // double-click also calls cmdOk_Click, which checks only for a selection.
                this.cmdOk.Enabled = (this.lstStyles.SelectedItem != null) && !((this.txtText.Text.Trim().Length == 0));
            }
        }

        /// <summary>
        /// Returns an empty string when there is no text or no selected style. Otherwise it returns
        /// a centred heading tag whose level comes from the item's HtmlHeadingSize, with the same
        /// number used in the closing tag.
        /// </summary>
        public string ElementText
        {
            get
            {
                // Only an empty string is rejected here, so whitespace-only text, which keeps OK
                // disabled, would still produce markup.
                if (this.txtText.Text.Length == 0)
                {
                    return "";
                }
                if (this.lstStyles.SelectedItem == null)
                {
                    return "";
                }
                // The cast holds because ShowDialog adds only FontItem objects to the list.
                PrinevikRichTextListBox.FontItem selectedItem = (PrinevikRichTextListBox.FontItem)this.lstStyles.SelectedItem;
                object[] objArray3 = new object[6];
                objArray3[0] = "<h";
                int num = selectedItem.HtmlHeadingSize;
                objArray3[1] = num;
                objArray3[2] = " align=center style='color: ";
                // Uses the colour's Name, such as "Navy", as the CSS colour value.
                objArray3[3] = selectedItem.Brush.Color.Name;
                objArray3[4] = "; font-family: ";
                // Uses the font name passed to ShowDialog, not the font of the selected item.
                objArray3[5] = this.fontName;
                string str = string.Concat(objArray3);
                // Example: a Bold and Underline, Blue item with fontName "Arial" gives "<hN
                // align=center style='color: Blue; font-family: Arial; font-weight: bold;
                // text-decoration: underline", where N is the item's HtmlHeadingSize.
                if (selectedItem.Font.Bold)
                {
                    str = str + "; font-weight: bold";
                }
                else
                {
                    str = str + "; font-weight: normal";
                }
                if (selectedItem.Font.Italic)
                {
                    str = str + "; font-style: italic";
                }
                if (selectedItem.Font.Underline)
                {
                    str = str + "; text-decoration: underline";
                }
                // Line breaks in the multiline text become <br>. The text is otherwise inserted
                // without escaping.
                object[] objArray2 = new object[] { str, "'>", this.txtText.Text.Replace(Environment.NewLine, "<br>"), "</h", num, ">" };
                // Example: the text "Big\r\nNews" with that item yields the opening tag above,
                // then "'>Big<br>News</hN>".
                return string.Concat(objArray2);
            }
        }
    }
}
