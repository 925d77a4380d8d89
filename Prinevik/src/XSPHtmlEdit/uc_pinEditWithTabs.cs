using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPHtmlEdit {
    /// <summary>
    /// The PrinevikEdit with tabs UserControl. This UserControl is used to display
    /// the WYSIWYG and Source views of the 'pinEdit' ActiveX control.
    /// </summary>
    public sealed class uc_pinEditWithTabs : System.Windows.Forms.UserControl {
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabHtml;
        private Prinevik.XSPHtmlEdit.uc_PinEdit2 uc_PinEdit1;
        private System.Windows.Forms.TabPage tabSource;
        private System.Windows.Forms.RichTextBox txtHtml;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ImageList imageList1;
        private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
        private PrinevikPinEditContainer uc_Website1 = null;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem ctxCutSource;
        private System.Windows.Forms.MenuItem ctxCopySource;
        private System.Windows.Forms.MenuItem ctxPasteSource;
		/// <summary>
		/// Stays false until HtmlText is first set, so tab switches do not sync the two views
		/// before the control has content.
		/// </summary>
		private bool doEvents = false;
		/// <summary>
		/// Set when the source box text changes outside a sync. While set, the source text is treated as
		/// newer than the design view.
		/// </summary>
		private bool srcChanged = false;
        private Prinevik.XSPUtil.frmFind frm = null;

        /// <summary>
        /// The class constructor of the PrinevikEdit UserControl
        /// </summary>
        public uc_pinEditWithTabs() {
            InitializeComponent();
            tabControl1.SelectedTab = tabHtml;
        }
        public void resetContextData(PrinevikPinEditContainer uc_Website1) {
            this.uc_Website1 = uc_Website1;
            this.uc_PinEdit1.UpdateContextData(uc_Website1);
		}

        /// <summary>
        /// Disabling moves the view to the Source tab and enabling moves it back to Design. Setting
        /// the current value again leaves the tab alone.
        /// </summary>
        public bool Enabled {
            get {
                return base.Enabled;
            }
            set {
                if (value != this.Enabled) {
                    if (!value)
                        tabControl1.SelectedTab = tabSource;
                    else
                        tabControl1.SelectedTab = tabHtml;

                    base.Enabled = value;
                }
            }
        }

		/// <summary>
        /// Readonly property which returns the current text as Plain Text (no HTML).
		/// </summary>
		public string PlainText {
			get { return this.uc_PinEdit1.PlainText.Trim(); }
		}
        /// <summary>
        /// Property sets or gets the HTML used by the Edit UserControl
        /// </summary>
        public string HtmlText {
            get {
                // The design view is stale after source edits, so the source text is returned
                // until the next sync.
                if (srcChanged)
                    return this.txtHtml.Text.Trim();
                return this.uc_PinEdit1.HtmlText.Trim();
            }
            set {
				// Flags are cleared before both views are written, so the two writes cannot mark
				// the source as edited and both views end up holding the same text.
				doEvents = false;
				srcChanged = false;
                this.txtHtml.Text = value;
                this.uc_PinEdit1.HtmlText = value;
				doEvents = true;
            }
        }
		/// <summary>
		/// Write-only property allows the parent to set the operting path that the ActiveX
		/// uses to access linked files on the website.
		/// </summary>
        public string EditFilePath {
            set { this.uc_PinEdit1.EditFilePath = value; }
        }
        /// <summary>
        /// Called by the parent, this routine performs a 'Cut' operation using the ActiveX
        /// as the selected tab is 'Design', otherwise performs a 'Cut' using the Source RichTextBox control.
        /// </summary>
        public void DoCut() {
            try {
                if (tabControl1.SelectedTab == this.tabHtml) {
                    this.uc_PinEdit1.DoCut();
                } else {
                    // If the focused control is not a text box, the cast throws and the catch
                    // turns the call into a no-op.
                    TextBoxBase c = (TextBoxBase)this.ActiveControl;
                    c.Cut();
                }
            } catch (Exception) { }
        }
        /// <summary>
		/// Called by the parent, this routine performs a 'Copy' operation using the ActiveX
		/// as the selected tab is 'Design', otherwise performs a 'Copy' using the Source RichTextBox control.
		/// </summary>
        public void DoCopy() {
            try {
                if (tabControl1.SelectedTab == this.tabHtml) {
                    this.uc_PinEdit1.DoCopy();
                } else {
                    TextBoxBase c = (TextBoxBase)this.ActiveControl;
                    c.Copy();
                }
            } catch (Exception) { }
        }
        /// <summary>
		/// Called by the parent, this routine performs a 'Undo' operation using the ActiveX
		/// as the selected tab is 'Design', otherwise performs a 'Undo' using the Source RichTextBox control.
		/// </summary>
        public void DoUndo() {
            try {
                if (tabControl1.SelectedTab == this.tabHtml) {
                    this.uc_PinEdit1.DoUndo();
                } else {
                    TextBoxBase c = (TextBoxBase)this.ActiveControl;
                    c.Undo();
                }
            } catch (Exception) { }
        }
        /// <summary>
		/// Called by the parent, this routine performs a 'Paste' operation using the ActiveX
		/// as the selected tab is 'Design', otherwise performs a 'Paste' using the Source RichTextBox control.
		/// </summary>
        public void DoPaste() {
            try {
                if (tabControl1.SelectedTab == this.tabHtml) {
                    this.uc_PinEdit1.DoPaste();
				} else {
                    txtHtml.Paste();
                }
            } catch (Exception) { }
        }
        /// <summary>
		/// Called by the parent, this routine inserts the text into the HTML document in place of
		/// the selected area.
		/// </summary>
        public void InsertText(string text) {
            try {
                if (tabControl1.SelectedTab == this.tabHtml)
                    this.uc_PinEdit1.InsertText(text);
                else {
                    // A caret at 0 appends instead of inserting. For text "abc", a caret at 1 with
                    // "X" gives "aXbc", and a caret at 0 gives "abcX".
                    int start = this.txtHtml.SelectionStart;
                    if (start > 0)
                        this.txtHtml.Text = this.txtHtml.Text.Insert(start, text);
                    else
                        this.txtHtml.Text += text;
                }
            } catch (Exception) { }
        }

        private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e) {
            // doEvents is cleared while syncing, so the writes below do not set srcChanged or
            // re-enter this handler.
            if (doEvents) {
                doEvents = false;
                // Entering Source always reloads the text from the design view.
                if (tabControl1.SelectedTab == this.tabSource)
                    this.txtHtml.Text = this.uc_PinEdit1.HtmlText;
                else if (tabControl1.SelectedTab == this.tabHtml && srcChanged) {
                    // The text is copied back only when the user edited it, and the flag is then
                    // reset so the views match again.
                    this.uc_PinEdit1.HtmlText = this.txtHtml.Text;
					srcChanged = false;
                }
                doEvents = true;
            }
        }
		/// <summary>
		/// This event occurs when the Source HTML TextBox is modified. This event sets a flag so that
		/// the source text is used when the HTML is read or the Design tab is shown again.
		/// </summary>
        private void txtHtml_TextChanged(object sender, System.EventArgs e) {
            // Any change outside a sync counts as an edit, including text inserted or pasted by
            // the parent while the box lacks focus.
            if (doEvents)
                srcChanged = true;
		}
        /// <summary>
        /// Gets or Sets whether the ActiveX contains features which belong to 'Sitemap' documents.
        /// </summary>
        public bool IncludeSiteMapOptions {
            get { return this.uc_PinEdit1.IncludeSiteMapOptions; }
            set { this.uc_PinEdit1.IncludeSiteMapOptions = value; }
        }
        protected override void Dispose(bool disposing) {
            if (disposing)
                if (components != null)
                    components.Dispose();

            base.Dispose(disposing);

            // The host reference is dropped only after the base disposal has run.
            this.uc_Website1 = null;
        }
        private void InitializeComponent() {
            this.components = (new System.ComponentModel.Container());
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_pinEditWithTabs));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabHtml = new System.Windows.Forms.TabPage();
            this.uc_PinEdit1 = new Prinevik.XSPHtmlEdit.uc_PinEdit2(true);
            this.tabSource = new System.Windows.Forms.TabPage();
            this.txtHtml = new System.Windows.Forms.RichTextBox();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.ctxCutSource = new System.Windows.Forms.MenuItem();
            this.ctxCopySource = new System.Windows.Forms.MenuItem();
            this.ctxPasteSource = new System.Windows.Forms.MenuItem();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.tabControl1.SuspendLayout();
            this.tabHtml.SuspendLayout();
            this.tabSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabHtml);
            this.tabControl1.Controls.Add(this.tabSource);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ImageList = this.imageList1;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(640, 464);
            this.tabControl1.TabIndex = 1;
            this.visualStyleProvider1.SetVisualStyleSupport(this.tabControl1, true);
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabHtml
            // 
            this.tabHtml.Controls.Add(this.uc_PinEdit1);
            this.tabHtml.ImageIndex = 0;
            this.tabHtml.Location = new System.Drawing.Point(4, 23);
            this.tabHtml.Name = "tabHtml";
            this.tabHtml.Size = new System.Drawing.Size(632, 437);
            this.tabHtml.TabIndex = 1;
            this.tabHtml.Text = "DESIGN";
            this.tabHtml.Visible = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.tabHtml, true);
            // 
            // uc_PinEdit1
            // 
            this.uc_PinEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_PinEdit1.HtmlText = "";
            this.uc_PinEdit1.IncludeSiteMapOptions = false;
            this.uc_PinEdit1.IncludeSubPageOptions = false;
            this.uc_PinEdit1.Location = new System.Drawing.Point(0, 0);
            this.uc_PinEdit1.Name = "uc_PinEdit1";
            this.uc_PinEdit1.Size = new System.Drawing.Size(632, 437);
            this.uc_PinEdit1.TabIndex = 0;
            this.visualStyleProvider1.SetVisualStyleSupport(this.uc_PinEdit1, true);
            // 
            // tabSource
            // 
            this.tabSource.Controls.Add(this.txtHtml);
            this.tabSource.ImageIndex = 1;
            this.tabSource.Location = new System.Drawing.Point(4, 23);
            this.tabSource.Name = "tabSource";
            this.tabSource.Size = new System.Drawing.Size(632, 437);
            this.tabSource.TabIndex = 4;
            this.tabSource.Text = "SOURCE";
            this.tabSource.Visible = false;
            this.visualStyleProvider1.SetVisualStyleSupport(this.tabSource, true);
            // 
            // txtHtml
            // 
            this.txtHtml.AcceptsTab = true;
            this.txtHtml.ContextMenu = this.contextMenu1;
            this.txtHtml.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtHtml.Location = new System.Drawing.Point(0, 0);
            this.txtHtml.Name = "txtHtml";
            this.txtHtml.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
            this.txtHtml.Size = new System.Drawing.Size(632, 437);
            this.txtHtml.TabIndex = 0;
            this.txtHtml.Text = "";
            this.txtHtml.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHtml_KeyDown);
            this.txtHtml.TextChanged += new System.EventHandler(this.txtHtml_TextChanged);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						  this.ctxCutSource,
																						  this.ctxCopySource,
																						  this.ctxPasteSource});
            this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
            // 
            // ctxCutSource
            // 
            this.ctxCutSource.Index = 0;
            this.ctxCutSource.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
            this.ctxCutSource.Text = "Cut";
            this.ctxCutSource.Click += new System.EventHandler(this.ctxCutSource_Click);
            // 
            // ctxCopySource
            // 
            this.ctxCopySource.Index = 1;
            this.ctxCopySource.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
            this.ctxCopySource.Text = "Copy";
            this.ctxCopySource.Click += new System.EventHandler(this.ctxCopySource_Click);
            // 
            // ctxPasteSource
            // 
            this.ctxPasteSource.Index = 2;
            this.ctxPasteSource.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
            this.ctxPasteSource.Text = "Paste";
            this.ctxPasteSource.Click += new System.EventHandler(this.ctxPasteSource_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // uc_pinEditWithTabs
            // 
            this.Controls.Add(this.tabControl1);
            this.Name = "uc_pinEditWithTabs";
            this.Size = new System.Drawing.Size(640, 464);
            this.visualStyleProvider1.SetVisualStyleSupport(this, true);
            this.tabControl1.ResumeLayout(false);
            this.tabHtml.ResumeLayout(false);
            this.tabSource.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void contextMenu1_Popup(object sender, System.EventArgs e) {
            this.ctxPasteSource.Enabled = this.txtHtml.CanPaste(DataFormats.GetFormat(0));
            // Cut and Copy are enabled only when the selection is non-empty.
            this.ctxCutSource.Enabled = this.ctxCopySource.Enabled = (this.txtHtml.SelectionLength > 0);
        }

        private void ctxCutSource_Click(object sender, System.EventArgs e) {
            this.txtHtml.Cut();
        }

        private void ctxCopySource_Click(object sender, System.EventArgs e) {
            this.txtHtml.Copy();
        }

        private void ctxPasteSource_Click(object sender, System.EventArgs e) {
            this.txtHtml.Paste();
        }

        private void txtHtml_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
            // Marking the key handled keeps the box from processing Ctrl+A itself.
            if (e.Control && e.KeyCode == Keys.A) {
                this.txtHtml.SelectAll();
                e.Handled = true;
            } else {
                // The find form is created on the first key press other than Ctrl+A and then
                // reused. It is owned by the host form and bound to the source box.
                if (this.frm == null) {
                    this.frm = new Prinevik.XSPUtil.frmFind();
                    this.frm.TheTextBox = this.txtHtml;
                    this.frm.Owner = this.FindForm();
                }
                if (e.Control && e.KeyCode == Keys.F) {
                    frm.Show();
                } else if (e.KeyCode == Keys.F3) {
                    frm.doF3Search();
                }
            }
        }
    }
}
