/*
 * A modal dialog that edits a popup-link template script. The Script setter loads the fields from
 * a '¬'-separated ScriptData string. ScriptData writes the fields back in the same order.
 * ScriptText emits the HTML anchor and its inline JavaScript. The URL button's menu is filled on
 * first use from the edit container's WebSite and the affiliate list, and the browse item uses a
 * project link selector. ScriptText reads script.KeyTable, so Script must be assigned before
 * ScriptText is read. The Closing handler validates only a close that carries DialogResult.OK.
 */
namespace Prinevik.XSPHtmlEdit.Templates
{
    #region using
    using System;
    using System.IO;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Prinevik.XSPData;
    using Prinevik.XSPData.Entity;
    using Skybound.VisualStyles;
    using Prinevik.XSPUtil;
    #endregion

    /// <summary>
    /// Script to create a link that opens in a popup wondow with a status bar message
    /// </summary>
    internal sealed class frmScriptPopupLink : System.Windows.Forms.Form, PrinevikTemplateScript
    {
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtLinkText;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Button cmdSetUrl;
        private ContextMenu ctxSetUrl;
        private MenuItem ctxPages;
        private TextBox txtStatusMessage;
        private Label label3;
        private Label label4;
        private Label label5;
        private CheckBox chkShowMenus;
        private CheckBox chkResizable;
        private CheckBox chkPopunder;
        private Prinevik.XSitePro.Sylavel.NumberBox numHeight;
        private Prinevik.XSitePro.Sylavel.NumberBox numWidth;
        private CheckBox chkScrollbars;
        private VisualStyleProvider visualStyleProvider1;
        private MenuItem ctxAffiliates;
        private MenuItem ctxProjectBrowse;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Button cmdOk;
        private System.Windows.Forms.Label lblTemplateDescription;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Set only by the ShowDialog overload below. The URL menu handlers read its WebSite, so
        /// the dialog has to be opened through that overload for those menus to work.
        /// </summary>
        private PrinevikPinEditContainer uc_ws = null;
        /// <summary>
        /// The record passed to the Script setter. ScriptText takes its KeyTable to name the
        /// generated JavaScript function.
        /// </summary>
        private Prinevik.XSPData.Entity.PrinevikDBScript script = null;
        /// <summary>
        /// Becomes true once ctxSetUrl_Popup has filled the page and affiliate submenus, so later
        /// popups do not add the items again.
        /// </summary>
        private bool popupsDone = false;

        public frmScriptPopupLink()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The tab order is set after InitializeComponent, because it needs the controls that
            // method creates.
            PrinevikTabOrder to = new PrinevikTabOrder(this);
            to.SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
            // This replaces the designer's caption with the menu text for the popup-link script
            // type.
            this.Text = PrinevikDBScript.MenuText(EnumScriptType.POPUP_LINK);
        }

        public DialogResult ShowDialog(PrinevikPinEditContainer uc_ws)
        {
            // The container is stored before the dialog runs, because the menu handlers use it
            // while the dialog is open. It is also passed as the owner, so CenterParent centres
            // the dialog over it.
            this.uc_ws = uc_ws;
            return base.ShowDialog(uc_ws);
        }

        #region PrinevikTemplateScript Members

        /// <summary>
        /// The window is centred from the chosen size plus a margin. With height 300 and width 400,
        /// top is (screen.availHeight - 330) / 2 and left is (screen.availWidth - 410) / 2, and the
        /// args string starts height=300,width=400,top=…,left=…
        /// </summary>
        public string ScriptText
        {
            get
            {
                // Builds one inline script block plus an anchor. The function name ends in
                // KeyTable squared, so two popup links on one page with different keys get
                // distinct function names.
                string popup = "<script language=\"JavaScript\" type=\"text/javascript\">"
                        + Environment.NewLine
                        + "function openWindow_" + (script.KeyTable * script.KeyTable) + "(){" + Environment.NewLine
                        + "var wint = (screen.availHeight - " + (this.numHeight.Number + 30) + ") / 2; " + Environment.NewLine
                        + "var winl = (screen.availWidth - " + (this.numWidth.Number + 10) + ") / 2; " + Environment.NewLine
                        + "var args = 'height=" + this.numHeight.Number + ",width=" + this.numWidth.Number + ",top='+wint+',left='+winl+'";
                // Menus, status bar and toolbar are switched on together by the single Show Menus
                // box.
                if (this.chkShowMenus.Checked)
                    popup += ",menubar=yes,status=yes,toolbar=yes";
                // Each checked option is appended inside the still-open single-quoted args
                // literal. Unchecked options add nothing to it.
                if (this.chkResizable.Checked)
                    popup += ",resizable=yes";
                if (this.chkScrollbars.Checked)
                    popup += ",scrollbars=yes";
                // The closing quote ends the args literal. txtTitle holds the target URL, and
                // single quotes in it are backslash-escaped so it stays a valid JavaScript string.
                popup += "'"
                        + Environment.NewLine
                        + "winpops=window.open('" + this.txtTitle.Text.Replace("'","\\'") + "', '', args);"
                        + Environment.NewLine;
                // Pop-under is done by blurring the new window and refocusing the opener.
                // Otherwise the new window is focused.
                if (!this.chkPopunder.Checked)
                    popup += "if (parseInt(navigator.appVersion) >= 4) { winpops.window.focus(); }";
                else
                    popup += "if (parseInt(navigator.appVersion) >= 4) { winpops.blur(); window.focus(); }";
                // The function and the script element close here, before the anchor that calls the
                // function is appended.
                popup += "}</script>";

                // The href also carries the URL, so the link still works without script. The
                // onclick returns false, which stops the normal navigation when script runs.
                return popup
                    + "<A HREF=\"" + this.txtTitle.Text.Replace("'", "\\'") + "\" onmouseover=\"window.status='" + this.txtStatusMessage.Text.Replace("'","\\'") + "'; return true\""
                    + " onMouseOut=\"window.status=' '; return true\""
                    + " onclick=\"openWindow_" + (script.KeyTable * script.KeyTable) +"();return false;\">"
                    + this.txtLinkText.Text + "</A>";
            }
        }

        public PrinevikDBScript Script
        {
            set
            {
                // The record is stored first, so ScriptText can use its KeyTable even when the
                // data below is empty or fails to parse.
                this.script = value;
                // Height and width are reset to -1 first. An empty or unparsable ScriptData then
                // leaves them below 1, and the Closing check forces the user to enter sizes before
                // OK succeeds.
                numHeight.Number = -1;
                numWidth.Number = -1;

                // A new script has empty data, so the fields keep their defaults apart from the -1
                // sizes.
                if (script.ScriptData.Length == 0)
                    return;
                // Parsing stops at the first bad or missing part, and that exception is swallowed.
                // Fields before the failure keep their loaded values and the rest keep whatever
                // they held.
                try
                {
                    // The layout must match ScriptData's getter: title, link text, status, height,
                    // width, popunder, resizable, menus, scrollbars. A '¬' typed into any text
                    // field shifts every later part.
                    string[] scriptparts = this.script.ScriptData.Split('¬');
                    // Example: "a.html¬Click here¬Hi¬300¬400¬False¬True¬True¬False" loads URL
                    // a.html, link text "Click here", status "Hi", height 300 and width 400, with
                    // resizable and menus on and pop-under and scrollbars off.
                    this.txtTitle.Text = scriptparts[0];
                    this.txtLinkText.Text = scriptparts[1];
                    this.txtStatusMessage.Text = scriptparts[2];
                    // int.Parse throws on text that is not a number. Height then stays at -1, and
                    // all later fields keep their previous values.
                    numHeight.Number = int.Parse(scriptparts[3]);
                    numWidth.Number = int.Parse(scriptparts[4]);
                    // bool.Parse accepts "True" and "False" in any letter case, which matches what
                    // the ScriptData getter writes.
                    this.chkPopunder.Checked = bool.Parse(scriptparts[5]);
                    this.chkResizable.Checked = bool.Parse(scriptparts[6]);
                    this.chkShowMenus.Checked = bool.Parse(scriptparts[7]);
                    this.chkScrollbars.Checked = bool.Parse(scriptparts[8]);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Example: URL a.html, text Go, empty status, 300 by 400, nothing checked gives
        /// "a.html¬Go¬¬300¬400¬False¬False¬False¬False". The empty status leaves two adjacent
        /// separators, so Split still yields nine parts.
        /// </summary>
        public string ScriptData
        {
            get
            {
                // Booleans are written with bool.ToString ("True"/"False"), and bool.Parse in the
                // Script setter reads those back.
                return this.txtTitle.Text + "¬"
                    + this.txtLinkText.Text + "¬"
                    + this.txtStatusMessage.Text + "¬"
                    + this.numHeight.Number + "¬"
                    + this.numWidth.Number + "¬"
                    + this.chkPopunder.Checked + "¬"
                    + this.chkResizable.Checked + "¬"
                    + this.chkShowMenus.Checked + "¬"
                    + this.chkScrollbars.Checked;
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Only a disposing call releases the designer container. The base class is disposed in
            // both cases.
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmScriptPopupLink));
            this.cmdCancel = new System.Windows.Forms.Button();
            this.cmdOk = new System.Windows.Forms.Button();
            this.lblTemplateDescription = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtLinkText = new System.Windows.Forms.TextBox();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.cmdSetUrl = new System.Windows.Forms.Button();
            this.ctxSetUrl = new System.Windows.Forms.ContextMenu();
            this.ctxPages = new System.Windows.Forms.MenuItem();
            this.ctxAffiliates = new System.Windows.Forms.MenuItem();
            this.ctxProjectBrowse = new System.Windows.Forms.MenuItem();
            this.txtStatusMessage = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.chkShowMenus = new System.Windows.Forms.CheckBox();
            this.chkResizable = new System.Windows.Forms.CheckBox();
            this.chkPopunder = new System.Windows.Forms.CheckBox();
            this.numHeight = new Prinevik.XSitePro.Sylavel.NumberBox();
            this.numWidth = new Prinevik.XSitePro.Sylavel.NumberBox();
            this.chkScrollbars = new System.Windows.Forms.CheckBox();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.SuspendLayout();
            // 
            // cmdCancel
            // 
            this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdCancel.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmdCancel.Location = new System.Drawing.Point(128, 240);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(72, 22);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // cmdOk
            // 
            this.cmdOk.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmdOk.Location = new System.Drawing.Point(208, 240);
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
            this.lblTemplateDescription.Size = new System.Drawing.Size(288, 24);
            this.lblTemplateDescription.TabIndex = 302;
            this.lblTemplateDescription.Text = "This script will create a link that opens in a new window";
            this.visualStyleProvider1.SetVisualStyleSupport(this.lblTemplateDescription, true);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8, 80);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(88, 16);
            this.label1.TabIndex = 303;
            this.label1.Text = "Text for the link";
            this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 20);
            this.label2.TabIndex = 304;
            this.label2.Text = "Url to link to";
            this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
            // 
            // txtLinkText
            // 
            this.txtLinkText.Location = new System.Drawing.Point(8, 96);
            this.txtLinkText.Name = "txtLinkText";
            this.txtLinkText.Size = new System.Drawing.Size(272, 20);
            this.txtLinkText.TabIndex = 305;
            this.txtLinkText.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtLinkText, true);
            // 
            // txtTitle
            // 
            this.txtTitle.Location = new System.Drawing.Point(8, 56);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(248, 20);
            this.txtTitle.TabIndex = 306;
            this.txtTitle.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtTitle, true);
            // 
            // cmdSetUrl
            // 
            this.cmdSetUrl.ContextMenu = this.ctxSetUrl;
            this.cmdSetUrl.Image = ((System.Drawing.Image)(resources.GetObject("cmdSetUrl.Image")));
            this.cmdSetUrl.Location = new System.Drawing.Point(256, 56);
            this.cmdSetUrl.Name = "cmdSetUrl";
            this.cmdSetUrl.Size = new System.Drawing.Size(24, 20);
            this.cmdSetUrl.TabIndex = 307;
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSetUrl, true);
            this.cmdSetUrl.Click += new System.EventHandler(this.cmdSetUrl_Click);
            // 
            // ctxSetUrl
            // 
            this.ctxSetUrl.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.ctxPages,
            this.ctxAffiliates,
            this.ctxProjectBrowse});
            this.ctxSetUrl.Popup += new System.EventHandler(this.ctxSetUrl_Popup);
            // 
            // ctxPages
            // 
            this.ctxPages.Index = 0;
            this.ctxPages.Text = "Pages On This Site";
            // 
            // ctxAffiliates
            // 
            this.ctxAffiliates.Index = 1;
            this.ctxAffiliates.Text = "Affiliates";
            // 
            // ctxProjectBrowse
            // 
            this.ctxProjectBrowse.Index = 2;
            this.ctxProjectBrowse.Text = "Page on a different site in XSite Pro...";
            this.ctxProjectBrowse.Click += new System.EventHandler(this.ctxProjectBrowse_Click);
            // 
            // txtStatusMessage
            // 
            this.txtStatusMessage.Location = new System.Drawing.Point(8, 136);
            this.txtStatusMessage.Name = "txtStatusMessage";
            this.txtStatusMessage.Size = new System.Drawing.Size(272, 20);
            this.txtStatusMessage.TabIndex = 309;
            this.txtStatusMessage.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtStatusMessage, true);
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(8, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(144, 16);
            this.label3.TabIndex = 308;
            this.label3.Text = "Status Message (optional)";
            this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(96, 168);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(48, 20);
            this.label4.TabIndex = 312;
            this.label4.Text = "Width:";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(8, 168);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 20);
            this.label5.TabIndex = 313;
            this.label5.Text = "Height:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
            // 
            // chkShowMenus
            // 
            this.chkShowMenus.Location = new System.Drawing.Point(16, 192);
            this.chkShowMenus.Name = "chkShowMenus";
            this.chkShowMenus.Size = new System.Drawing.Size(104, 20);
            this.chkShowMenus.TabIndex = 314;
            this.chkShowMenus.Text = "Show Menus";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkShowMenus, true);
            // 
            // chkResizable
            // 
            this.chkResizable.Location = new System.Drawing.Point(128, 192);
            this.chkResizable.Name = "chkResizable";
            this.chkResizable.Size = new System.Drawing.Size(80, 20);
            this.chkResizable.TabIndex = 315;
            this.chkResizable.Text = "Resizable";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkResizable, true);
            // 
            // chkPopunder
            // 
            this.chkPopunder.Location = new System.Drawing.Point(16, 216);
            this.chkPopunder.Name = "chkPopunder";
            this.chkPopunder.Size = new System.Drawing.Size(104, 20);
            this.chkPopunder.TabIndex = 316;
            this.chkPopunder.Text = "Pop Under";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkPopunder, true);
            // 
            // numHeight
            // 
            this.numHeight.Location = new System.Drawing.Point(48, 168);
            this.numHeight.Name = "numHeight";
            this.numHeight.Number = 1;
            this.numHeight.NumberAsFloat = 1F;
            this.numHeight.Size = new System.Drawing.Size(40, 20);
            this.numHeight.TabIndex = 317;
            this.numHeight.Text = "1";
            this.visualStyleProvider1.SetVisualStyleSupport(this.numHeight, true);
            // 
            // numWidth
            // 
            this.numWidth.Location = new System.Drawing.Point(144, 168);
            this.numWidth.Name = "numWidth";
            this.numWidth.Number = 1;
            this.numWidth.NumberAsFloat = 1F;
            this.numWidth.Size = new System.Drawing.Size(40, 20);
            this.numWidth.TabIndex = 318;
            this.numWidth.Text = "1";
            this.visualStyleProvider1.SetVisualStyleSupport(this.numWidth, true);
            // 
            // chkScrollbars
            // 
            this.chkScrollbars.Location = new System.Drawing.Point(128, 216);
            this.chkScrollbars.Name = "chkScrollbars";
            this.chkScrollbars.Size = new System.Drawing.Size(112, 20);
            this.chkScrollbars.TabIndex = 319;
            this.chkScrollbars.Text = "Show Scrollbars";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkScrollbars, true);
            // 
            // frmScriptPopupLink
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(290, 271);
            this.Controls.Add(this.chkScrollbars);
            this.Controls.Add(this.numWidth);
            this.Controls.Add(this.numHeight);
            this.Controls.Add(this.txtStatusMessage);
            this.Controls.Add(this.txtTitle);
            this.Controls.Add(this.txtLinkText);
            this.Controls.Add(this.chkPopunder);
            this.Controls.Add(this.chkResizable);
            this.Controls.Add(this.chkShowMenus);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmdSetUrl);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblTemplateDescription);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmScriptPopupLink";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "frmScriptStatusLink";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmScriptPopupLink_Closing);
            this.ResumeLayout(false);
        }
        #endregion

        private void cmdOk_Click(object sender, System.EventArgs e)
        {
            // cmdOk has no DialogResult set in the designer, so OK is set here. Setting it ends
            // the modal loop and raises Closing, where validation can still keep the dialog open.
            this.DialogResult = DialogResult.OK;
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // The result is set to Cancel before closing, so the Closing handler skips validation.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Fields are checked in the order URL, link text, height, width. Each press of OK reports
        /// only the first missing field and moves focus to it.
        /// </summary>
        private void frmScriptPopupLink_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Any close other than OK, including the window's close box, is normalised to Cancel.
            // Only an OK close is validated.
            if (this.DialogResult != DialogResult.OK)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else if (txtTitle.Text.Length == 0)
            {
                MessageBox.Show(this, "Please enter the link url", "Missing Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtTitle.Focus();
                // Cancelling the close keeps the dialog open, so the user can correct the field
                // and press OK again.
                e.Cancel = true;
            }
            else if (txtLinkText.Text.Length == 0)
            {
                MessageBox.Show(this, "Please some text for the link", "Missing Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtLinkText.Focus();
                e.Cancel = true;
            }
            else if (this.numHeight.Number < 1)
            {
                // A height below 1 includes the -1 the Script setter stores when no saved data is
                // present.
                MessageBox.Show(this, "Please enter the height for the popup window", "Missing Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                numHeight.Focus();
                e.Cancel = true;
            }
            else if (this.numWidth.Number < 1)
            {
                MessageBox.Show(this, "Please enter the width for the popup window", "Missing Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                numWidth.Focus();
                e.Cancel = true;
            }
         
        }

        private void cmdSetUrl_Click(object sender, System.EventArgs e)
        {
            // The context menu is also opened on a left click, anchored at the button's top-left
            // corner.
            this.cmdSetUrl.ContextMenu.Show(this.cmdSetUrl, new Point(0, 0));
        }
        /// <summary>
        /// A menu item that carries its page, so the shared click handler can recover the page from
        /// the sender.
        /// </summary>
        private class PageMenuItem : MenuItem
        {
            public PrinevikDBWebPage wp = null;
            public PageMenuItem(PrinevikDBWebPage wp, EventHandler onClick)
            {
                this.wp = wp;
                this.Text = wp.getMenuText();
                this.Click += onClick;
            }
        }
        /// <summary>
        /// Same pattern as PageMenuItem, carrying an affiliate for AffMenuItem_Clicked.
        /// </summary>
        private class AffMenuItem : MenuItem
        {
            public PrinevikDBAffiliate aff = null;
            public AffMenuItem(PrinevikDBAffiliate aff, EventHandler onClick)
            {
                this.aff = aff;
                this.Text = aff.Name;
                this.Click += onClick;
            }
        }

        private void ctxSetUrl_Popup(object sender, System.EventArgs e)
        {
            // The menus are built only once for each dialog instance, so pages or affiliates added
            // later are not shown until the dialog is reopened.
            if (this.popupsDone)
                return;
            // One handler instance is shared by every page item at every menu depth.
            EventHandler onPageClick = new EventHandler(this.PageMenuItem_Clicked);
            //
            // add pages
            //
            foreach (PrinevikDBWebPage parent in uc_ws.WebSite.WebPages)
            {
                // Only root pages are added here. addPageMenuItem recurses into subpages.
                if (parent.WebPage_Parent == null)
                    addPageMenuItem(parent, this.ctxPages, onPageClick);
            }
            //
            // add affiliates
            //
            onPageClick = new EventHandler(this.AffMenuItem_Clicked);
            // The handler variable is reused, now pointing at the affiliate click handler, so each
            // affiliate item gets that handler.
            foreach (PrinevikDBAffiliate pa in PrinevikDBAffiliate.Affiliates)
            {
                // Affiliates flagged IsCode are skipped, presumably because they have no plain URL
                // to link to.
                if (!pa.IsCode)
                {
                    AffMenuItem amt = new AffMenuItem(pa, onPageClick);
                    this.ctxAffiliates.MenuItems.Add(amt);
                }
            }
            // The Affiliates entry is removed when it would be empty. Since the menu is built only
            // once, it stays removed for this dialog.
            if (this.ctxAffiliates.MenuItems.Count == 0)
            {
                this.ctxSetUrl.MenuItems.Remove(this.ctxAffiliates);
            }
            // The flag is set only after both submenus are filled.
            this.popupsDone = true;
        }
        /// <summary>
        /// Recurses once per level of page nesting. Every page becomes a PageMenuItem bound to the
        /// same click handler.
        /// </summary>
        private void addPageMenuItem(PrinevikDBWebPage p, MenuItem parentItem, EventHandler addLinkEvent)
        {
            // A page with subpages becomes a submenu. Its first item selects the page itself,
            // followed by a separator and then its children.
            if (p.SubPages.Count == 0)
            {
                PageMenuItem pmt = new PageMenuItem(p, addLinkEvent);
                parentItem.MenuItems.Add(pmt);
            }
            else
            {
                // Example: root page A with subpages B and C becomes a submenu titled A that holds
                // an item for A, a separator, then B and C. A leaf page is added directly as a
                // single item.
                MenuItem mainitem = new MenuItem(p.getMenuText());
                PageMenuItem pmt = new PageMenuItem(p, addLinkEvent);
                mainitem.MenuItems.Add(pmt);
                mainitem.MenuItems.Add("-");
                foreach (PrinevikINavBarItem sub in p.SubPages)
                {
                    // Subpages that are not PrinevikDBWebPage are skipped.
                    if (sub is PrinevikDBWebPage)
                    {
                        addPageMenuItem((PrinevikDBWebPage)sub, mainitem, addLinkEvent);
                    }
                }
                // The submenu is attached only after its children are filled in.
                parentItem.MenuItems.Add(mainitem);
            }
        }

        private void PageMenuItem_Clicked(object sender, System.EventArgs e)
        {
            // The type check makes the handler ignore any sender that is not a page item.
            if (sender is PageMenuItem)
            {
                PageMenuItem pmt = (PageMenuItem)sender;
                PrinevikDBWebPage wp = pmt.wp;
                // Pages of the current site are linked by getHtmlFileName. The project browse
                // handler uses getHtmlFullPath instead.
                txtTitle.Text = wp.getHtmlFileName();
                // The link text and status message are filled in only when they are empty, so
                // user-typed values survive picking a new target. The URL is always replaced.
                if (txtLinkText.Text.Length == 0)
                    txtLinkText.Text = wp.getMenuText();
                if (txtStatusMessage.Text.Length == 0)
                    txtStatusMessage.Text = wp.Title;
            }
        }
        private void AffMenuItem_Clicked(object sender, System.EventArgs e)
        {
            if (sender is AffMenuItem)
            {
                AffMenuItem pmt = (AffMenuItem)sender;
                PrinevikDBAffiliate aff = pmt.aff;
                // For affiliates the URL comes from getFullyQualifiedUrl. The affiliate name fills
                // both the link text and the status message when they are empty.
                txtTitle.Text = aff.getFullyQualifiedUrl();
                if (txtLinkText.Text.Length == 0)
                    txtLinkText.Text = aff.Name;
                if (txtStatusMessage.Text.Length == 0)
                    txtStatusMessage.Text = aff.Name;
            }
        }

        private void ctxProjectBrowse_Click(object sender, System.EventArgs e)
        {
            int pageNumber = -1;
            PrinevikDBWebPage wp = frmLinkSelector.getWebPageLink(this.uc_ws.WebSite, out pageNumber, "Linkthatopensinapopupwi");
            // A null page means nothing was chosen in the selector, and every field is left as it
            // was.
            if (wp == null)
                return;
            string fn = wp.getHtmlFullPath();
            string txt = wp.getMenuText();
            string status = wp.Title;
            // A multi-part page links to the chosen part's file name, with " Page n" added to the
            // text and status. pageNumber 0 or less, or a single-part page, links to the base
            // file.
            if (pageNumber > 0 && wp.NumberOfPages > 1)
            {
                // Path.GetExtension includes the leading dot. For ".../about.html" it returns
                // ".html", so the Substring that follows leaves ".../about".
                string ext = Path.GetExtension(fn);
                // The extension is stripped before the part name is built, and getPartFileName
                // receives it separately.
                fn = fn.Substring(0, fn.Length - ext.Length);
                // Example: part 2 of a 3-part page gives getPartFileName(".../about", ".html", 2,
                // 3), and the link text becomes "About Page 2" when the menu text is "About".
                fn = PrinevikPageGeneration.getPartFileName(fn, ext, pageNumber, wp.NumberOfPages);
                txt = txt + " Page " + pageNumber;
                status = status + " Page " + pageNumber;
            }
            // As with the other pickers, the URL is always replaced. Text and status are filled
            // only when they are empty.
            txtTitle.Text = fn;
            if (txtLinkText.Text.Length == 0)
                txtLinkText.Text = txt;
            if (txtStatusMessage.Text.Length == 0)
                txtStatusMessage.Text = status;
        }
    }
}
