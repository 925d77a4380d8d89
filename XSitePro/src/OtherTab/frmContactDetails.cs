/*
 * Edits a website's contact-details page in a modal dialog. It covers which of four link locations
 * show the page, its menu text, page title, file name and HTML body. The static ShowDialog builds
 * the form, loads the site through setWebSite, shows it modally and then disposes it. setWebSite
 * copies the site's values into the controls while change events are suppressed, then sets the
 * HTML editor's enabled state once. Clicking OK, or pressing Escape, writes the controls back onto
 * the same site object through saveChanges and closes the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Prinevik.XSPUtil;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPHtmlEdit;

namespace Prinevik.XSitePro.OtherTab{
    public class frmContactDetails : System.Windows.Forms.Form{
        private Prinevik.XSPUtil.HelpButton helpButton1;
        private System.Windows.Forms.Button cmdOk;
        private Prinevik.XSPHtmlEdit.uc_pinEditWithTabs uc_pinEditContactDetails;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.TextBox txtContactDetailsLinkText;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.CheckBox chkIncludeContactDetailsSitemap;
        private System.Windows.Forms.CheckBox chkIncludeContactDetailsPage;
        private System.Windows.Forms.CheckBox chkIncludeContactDetailsBody;
        private System.Windows.Forms.CheckBox chkIncludeContactDetailsLeft;
        private System.Windows.Forms.TextBox txtPageTitle;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtContactDetailsFilename;
        private System.Windows.Forms.Label label2;
        private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
        private System.ComponentModel.Container components = null;

        /// <summary>
        /// Null until setWebSite runs; setData, chkInclude_CheckedChanged and saveChanges each
        /// return early while it is null.
        /// </summary>
        private PrinevikDBWebSite ws=null;
        /// <summary>
        /// False only during setWebSite, so the CheckedChanged events raised by setData do nothing.
        /// </summary>
        private bool doEvents=true;

        public frmContactDetails(){
            InitializeComponent();
            // Runs after InitializeComponent so that the tab-order scheme applies to controls that
            // already exist.
            PrinevikTabOrder to=new PrinevikTabOrder(this);
            to.SetTabOrder(PrinevikTabOrder.TabScheme.TopBottom);
        }

        /// <summary>
        /// The loading message is hidden before the modal dialog opens. A form shown with
        /// ShowDialog is not disposed on close, so it is disposed here.
        /// </summary>
        internal static void ShowDialog(PrinevikDBWebSite ws,uc_Website uc_Website1){
            frmLoading.ShowMessage("Loading...","Loading Contact Details...",true);
            frmContactDetails f=new frmContactDetails();
            f.setWebSite(ws,uc_Website1);
            frmLoading.HideMessage();
            // Passing uc_Website1 as owner makes the dialog modal to that window.
            f.ShowDialog(uc_Website1);
            f.Dispose();
        }

        public bool setWebSite(PrinevikDBWebSite site,PrinevikPinEditContainer uc_Website1){
            // Turning events off keeps chkInclude_CheckedChanged from running for each checkbox
            // that setData sets.
            doEvents=false;
            this.ws=site;
            // The editor receives the caller's container as context before setData loads any
            // content into it.
            this.uc_pinEditContactDetails.resetContextData(uc_Website1);
            this.setData();
            this.doEvents=true;
            // Once all four boxes are loaded, one call sets the editor's enabled state from them.
            this.chkInclude_CheckedChanged(null,null);
            PrinevikGarbageCollect.FlushMemory();
            return true;
        }

        private void setData(){
            // With no site set, the controls keep their designer defaults.
            if (ws==null) return;
            chkIncludeContactDetailsLeft.Checked=ws.IncludeContact(EnumPageLinkLocation.LEFT_MENU);
            chkIncludeContactDetailsSitemap.Checked=ws.IncludeContact(EnumPageLinkLocation.SITE_MAP);
            chkIncludeContactDetailsBody.Checked=ws.IncludeContact(EnumPageLinkLocation.BODY_FOOTER);
            chkIncludeContactDetailsPage.Checked=ws.IncludeContact(EnumPageLinkLocation.PAGE_FOOTER);
            txtContactDetailsLinkText.Text=ws.ContactLinkText;
            this.txtContactDetailsFilename.Text=ws.ContactPageFileName;
            txtPageTitle.Text=ws.ContactDetailsPageTitle;
            // The edit file path is set before HtmlText, so the content loads against the
            // preview-folder file.
            this.uc_pinEditContactDetails.EditFilePath=PrinevikData.the.PreviewFolder+"_ContactDetailsedit.html";
            this.uc_pinEditContactDetails.HtmlText=ws.ContactHtml;
        }

        /// <summary>
        /// Shared CheckedChanged handler for all four location boxes. For example, unticking the
        /// last ticked box disables the editor, and ticking any one box enables it again.
        /// </summary>
        private void chkInclude_CheckedChanged(object sender,System.EventArgs e) {
            if (!doEvents) return;
            if (ws==null) return;
            // The editor is usable only while at least one link location is ticked.
            uc_pinEditContactDetails.Enabled=((chkIncludeContactDetailsLeft.Checked)||
                (chkIncludeContactDetailsSitemap.Checked)||
                (chkIncludeContactDetailsBody.Checked)||
                (chkIncludeContactDetailsPage.Checked));
        }

        private void saveChanges(){
            // Without a site nothing is saved, and the dialog still closes.
            if (ws==null) return;
            // These lines write the four flags through the two-argument IncludeContact, mirroring
            // the one-argument reads in setData.
            ws.IncludeContact(EnumPageLinkLocation.LEFT_MENU,chkIncludeContactDetailsLeft.Checked);
            ws.IncludeContact(EnumPageLinkLocation.SITE_MAP,chkIncludeContactDetailsSitemap.Checked);
            ws.IncludeContact(EnumPageLinkLocation.BODY_FOOTER,chkIncludeContactDetailsBody.Checked);
            ws.IncludeContact(EnumPageLinkLocation.PAGE_FOOTER,chkIncludeContactDetailsPage.Checked);
            ws.ContactLinkText=txtContactDetailsLinkText.Text;
            ws.ContactDetailsPageTitle=this.txtPageTitle.Text;
            // An empty file name is never stored; it falls back to ContactDetails.html.
            if (txtContactDetailsFilename.Text.Length>0) ws.ContactPageFileName=txtContactDetailsFilename.Text;            
            else ws.ContactPageFileName="ContactDetails.html";
            // This test runs after the four location flags above are written, so the HTML is
            // stored only when the contact page appears somewhere.
            if (ws.PageLinkLocation_Contact!=EnumPageLinkLocation.NOWHERE){
                // When the test fails, ws.ContactHtml keeps its earlier value and the editor's
                // text is dropped.
                ws.ContactHtml=uc_pinEditContactDetails.HtmlText;
            }
        }    

        /// <summary>
        /// Releases the designer components container, then the form and its controls through
        /// base.Dispose.
        /// </summary>
        protected override void Dispose( bool disposing ){
            if( disposing ){
                if(components != null) components.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Designer layout. DockPadding leaves 80 pixels at the top, where the text boxes end at
        /// y=76 and the group box at y=72. It leaves 35 pixels at the bottom, and 477-35=442, so
        /// the buttons at y=448 sit below the editor that fills the rest of the client area.
        /// </summary>
        private void InitializeComponent(){
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( frmContactDetails ) );
            this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
            this.cmdOk = new System.Windows.Forms.Button();
            this.uc_pinEditContactDetails = new Prinevik.XSPHtmlEdit.uc_pinEditWithTabs();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.chkIncludeContactDetailsSitemap = new System.Windows.Forms.CheckBox();
            this.chkIncludeContactDetailsPage = new System.Windows.Forms.CheckBox();
            this.chkIncludeContactDetailsBody = new System.Windows.Forms.CheckBox();
            this.chkIncludeContactDetailsLeft = new System.Windows.Forms.CheckBox();
            this.txtContactDetailsLinkText = new System.Windows.Forms.TextBox();
            this.label94 = new System.Windows.Forms.Label();
            this.txtPageTitle = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtContactDetailsFilename = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpButton1
            // 
            this.helpButton1.Anchor = (AnchorStyles.Bottom | AnchorStyles.Left);
            this.helpButton1.Location = new System.Drawing.Point(8,448);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.Size = new System.Drawing.Size(72,23);
            this.helpButton1.TabIndex = 11;
            this.helpButton1.Text = "Help";
            this.helpButton1.TopicIDX = "ContactDetails";
            this.visualStyleProvider1.SetVisualStyleSupport( this.helpButton1, true );
            //
            // cmdOk
            // 
            this.cmdOk.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOk.Location = new System.Drawing.Point(600,448);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(72,23);
            this.cmdOk.TabIndex = 9;
            this.cmdOk.Text = "OK";
            this.visualStyleProvider1.SetVisualStyleSupport( this.cmdOk, true );
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // uc_pinEditContactDetails
            // 
            this.uc_pinEditContactDetails.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_pinEditContactDetails.HtmlText = "";
            this.uc_pinEditContactDetails.IncludeSiteMapOptions = false;
            this.uc_pinEditContactDetails.Location = new System.Drawing.Point(0,80);
            this.uc_pinEditContactDetails.Name = "uc_pinEditContactDetails";
            this.uc_pinEditContactDetails.Size = new System.Drawing.Size(680,362);
            this.uc_pinEditContactDetails.TabIndex = 12;
            this.visualStyleProvider1.SetVisualStyleSupport( this.uc_pinEditContactDetails, true );
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.chkIncludeContactDetailsSitemap);
            this.groupBox7.Controls.Add(this.chkIncludeContactDetailsPage);
            this.groupBox7.Controls.Add(this.chkIncludeContactDetailsBody);
            this.groupBox7.Controls.Add(this.chkIncludeContactDetailsLeft);
            this.groupBox7.Location = new System.Drawing.Point(288,8);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(312,64);
            this.groupBox7.TabIndex = 13;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Include Contact Details";
            this.visualStyleProvider1.SetVisualStyleSupport( this.groupBox7, true );
            // 
            // chkIncludeContactDetailsSitemap
            // 
            this.chkIncludeContactDetailsSitemap.Location = new System.Drawing.Point(8,40);
            this.chkIncludeContactDetailsSitemap.Name = "chkIncludeContactDetailsSitemap";
            this.chkIncludeContactDetailsSitemap.Size = new System.Drawing.Size(100,21);
            this.chkIncludeContactDetailsSitemap.TabIndex = 10;
            this.chkIncludeContactDetailsSitemap.Text = "On the sitemap";
            this.visualStyleProvider1.SetVisualStyleSupport( this.chkIncludeContactDetailsSitemap, true );
            this.chkIncludeContactDetailsSitemap.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // chkIncludeContactDetailsPage
            // 
            this.chkIncludeContactDetailsPage.Location = new System.Drawing.Point(160,40);
            this.chkIncludeContactDetailsPage.Name = "chkIncludeContactDetailsPage";
            this.chkIncludeContactDetailsPage.Size = new System.Drawing.Size(117,21);
            this.chkIncludeContactDetailsPage.TabIndex = 5;
            this.chkIncludeContactDetailsPage.Text = "On the page footer";
            this.visualStyleProvider1.SetVisualStyleSupport( this.chkIncludeContactDetailsPage, true );
            this.chkIncludeContactDetailsPage.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // chkIncludeContactDetailsBody
            // 
            this.chkIncludeContactDetailsBody.Location = new System.Drawing.Point(160,16);
            this.chkIncludeContactDetailsBody.Name = "chkIncludeContactDetailsBody";
            this.chkIncludeContactDetailsBody.Size = new System.Drawing.Size(150,21);
            this.chkIncludeContactDetailsBody.TabIndex = 4;
            this.chkIncludeContactDetailsBody.Text = "On the main panel footer";
            this.visualStyleProvider1.SetVisualStyleSupport( this.chkIncludeContactDetailsBody, true );
            this.chkIncludeContactDetailsBody.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // chkIncludeContactDetailsLeft
            // 
            this.chkIncludeContactDetailsLeft.Font = new System.Drawing.Font("Microsoft Sans Serif",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,((System.Byte)(0)));
            this.chkIncludeContactDetailsLeft.Location = new System.Drawing.Point(8,16);
            this.chkIncludeContactDetailsLeft.Name = "chkIncludeContactDetailsLeft";
            this.chkIncludeContactDetailsLeft.Size = new System.Drawing.Size(143,21);
            this.chkIncludeContactDetailsLeft.TabIndex = 2;
            this.chkIncludeContactDetailsLeft.Text = "On the navigation menu";
            this.visualStyleProvider1.SetVisualStyleSupport( this.chkIncludeContactDetailsLeft, true );
            this.chkIncludeContactDetailsLeft.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
            // 
            // txtContactDetailsLinkText
            // 
            this.txtContactDetailsLinkText.Location = new System.Drawing.Point(80,32);
            this.txtContactDetailsLinkText.MaxLength = 100;
            this.txtContactDetailsLinkText.Name = "txtContactDetailsLinkText";
            this.txtContactDetailsLinkText.Size = new System.Drawing.Size(200,20);
            this.txtContactDetailsLinkText.TabIndex = 9;
            this.txtContactDetailsLinkText.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport( this.txtContactDetailsLinkText, true );
            // 
            // label94
            // 
            this.label94.Location = new System.Drawing.Point(8,8);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(64,21);
            this.label94.TabIndex = 8;
            this.label94.Text = "Page Title:";
            this.label94.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport( this.label94, true );
            // 
            // txtPageTitle
            // 
            this.txtPageTitle.Location = new System.Drawing.Point(80,8);
            this.txtPageTitle.MaxLength = 100;
            this.txtPageTitle.Name = "txtPageTitle";
            this.txtPageTitle.Size = new System.Drawing.Size(200,20);
            this.txtPageTitle.TabIndex = 12;
            this.txtPageTitle.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport( this.txtPageTitle, true );
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(8,32);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(64,21);
            this.label1.TabIndex = 11;
            this.label1.Text = "Menu Text:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport( this.label1, true );
            // 
            // txtContactDetailsFilename
            // 
            this.txtContactDetailsFilename.Location = new System.Drawing.Point(80,56);
            this.txtContactDetailsFilename.MaxLength = 100;
            this.txtContactDetailsFilename.Name = "txtContactDetailsFilename";
            this.txtContactDetailsFilename.Size = new System.Drawing.Size(200,20);
            this.txtContactDetailsFilename.TabIndex = 14;
            this.txtContactDetailsFilename.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport( this.txtContactDetailsFilename, true );
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8,56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(64,21);
            this.label2.TabIndex = 13;
            this.label2.Text = "File Name:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport( this.label2, true );
            // 
            // frmContactDetails
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5,13);
            this.CancelButton = this.cmdOk;
            this.ClientSize = new System.Drawing.Size(680,477);
            this.Controls.Add(this.uc_pinEditContactDetails);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.helpButton1);
            this.Controls.Add(this.cmdOk);
            this.Controls.Add(this.label94);
            this.Controls.Add(this.txtContactDetailsLinkText);
            this.Controls.Add(this.txtContactDetailsFilename);
            this.Controls.Add(this.txtPageTitle);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.DockPadding.Bottom = 35;
            this.DockPadding.Top = 80;
            this.Icon = ((System.Drawing.Icon)( resources.GetObject( "$this.Icon" ) ));
            this.Name = "frmContactDetails";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contact Details";
            this.groupBox7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The form's CancelButton is this button, so pressing Escape also runs this handler and
        /// saves, just as clicking OK does.
        /// </summary>
        private void cmdOk_Click(object sender, System.EventArgs e) {
            // Saving happens before Close, so the site holds the new values by the time the static
            // ShowDialog regains control and disposes the form.
            this.saveChanges();
            this.Close();
        }
    }
}
