/*
 * A Windows Forms user control edits one website record, held in ws, across five tabs: site
 * information, page layout, the page list, other details and publishing. setWebSite swaps in a
 * site and clears doEvents while setData fills the controls, then sets it again. Cut, copy, undo
 * and paste go to the embedded page panel or to the focused edit control, and their errors are
 * swallowed. SaveChanges calls dataChanged, refreshes the demo colors and saves the page panel.
 * Opening in a browser, publishing locally, exporting and copying all start from that save and
 * then work on the current ws.
 */
using System;
using System.Collections;
using System.Web;
using System.IO;
using System.Windows.Forms;
using System.Threading;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;
using Prinevik.XSitePro;
using Prinevik.XSPHtmlEdit;
using Prinevik.XSitePro.OtherTab;
using Prinevik.XSitePro.PageLayout;

namespace Prinevik.XSitePro
{
    internal sealed partial class uc_Website : System.Windows.Forms.UserControl, PrinevikISubForm, PrinevikPinEditContainer
    {
        #region Designer Generated Variables
        private System.Windows.Forms.TextBox txtFtpPassword;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtHomeDirectory;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel xpnlPage;
        private System.Windows.Forms.RadioButton rdoImageLeft;
        private System.Windows.Forms.RadioButton rdoImageRight;
        private System.Windows.Forms.RadioButton rdoImageCenter;
        private Prinevik.XSitePro.Sylavel.NumberBox numLeftPadding;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.Label label32;
        private Prinevik.XSitePro.Sylavel.NumberBox numRightPadding;
        private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
        private System.Windows.Forms.Button cmdRightHtmlEdit;
        private System.Windows.Forms.TextBox txtWebsiteNotes;
        private System.Windows.Forms.Label label67;
        private System.Windows.Forms.TextBox txtKeywords;
        private System.Windows.Forms.Label lblKeywords;
        private System.Windows.Forms.TextBox txtCopyright;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.TextBox txtAuthor;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ColumnHeader colPageName;
        private System.Windows.Forms.ColumnHeader colPageStatus;
        private System.Windows.Forms.ColumnHeader colLeftMenu;
        private System.Windows.Forms.ColumnHeader colPageFooter;
        private System.Windows.Forms.ColumnHeader colBodyFooter;
        private System.Windows.Forms.ColumnHeader colSiteMap;
        private System.Windows.Forms.ColumnHeader colUseTemplate;
        private System.Windows.Forms.CheckBox chkIncludeNavBarRight;
        private System.Windows.Forms.Panel pnlHeaderGraphic;
        private System.Windows.Forms.CheckBox chkCustomHtml;
        private System.Windows.Forms.MenuItem menuItem18;
        private System.Windows.Forms.MenuItem menuItem19;
        private System.Windows.Forms.MenuItem ctxIncOnSitemap;
        private System.Windows.Forms.MenuItem ctxIncOnPageFooter;
        private System.Windows.Forms.MenuItem ctxIncOnMainPanelFooter;
        private System.Windows.Forms.MenuItem ctxPublish;
        private System.Windows.Forms.MenuItem ctxIgnorePageLayout;
        private System.Windows.Forms.MenuItem ctxEditArticle;
        private System.Windows.Forms.MenuItem ctxEditProduct;
        private System.Windows.Forms.MenuItem ctxSubPageIgnoreLayout;
        private System.Windows.Forms.MenuItem ctxSubPageIncOnMainPanelFooter;
        private System.Windows.Forms.MenuItem ctxSubPageIncOnPageFooter;
        private System.Windows.Forms.MenuItem ctxSubPageIncOnSitemap;
        private System.Windows.Forms.MenuItem ctxSubPagePublish;
        private System.Windows.Forms.MenuItem ctxSettings;
        private System.Windows.Forms.MenuItem ctxSubPageSettings;
        private System.Windows.Forms.MenuItem ctxSplitter1;
        private System.Windows.Forms.MenuItem ctxSubPageIncOnNavBar;
        private System.Windows.Forms.MenuItem ctxIncOnNavBar;
        private System.Windows.Forms.MenuItem menuItem15;
        private System.Windows.Forms.MenuItem menuItem21;
        private System.Windows.Forms.MenuItem ctxAddExtLink;
        private System.Windows.Forms.MenuItem ctxAddSubPage;
        private System.Windows.Forms.MenuItem ctxAddProduct;
        private System.Windows.Forms.MenuItem ctxAddArticle;
        private System.Windows.Forms.MenuItem ctxAddBlank;
        private System.Windows.Forms.MenuItem ctxEdit;
        private System.Windows.Forms.MenuItem ctxDelete;
        private System.Windows.Forms.MenuItem ctxMultiPageCreator;
        private System.Windows.Forms.MenuItem ctxSplitter2;
        private System.Windows.Forms.MenuItem ctxAddPageProduct;
        private System.Windows.Forms.MenuItem ctxAddPage;
        private System.Windows.Forms.MenuItem ctxAddPageArticle;
        private System.Windows.Forms.MenuItem ctxAddPageBlank;
        private System.Windows.Forms.MenuItem ctxAddPageExternalLink;
        private System.Windows.Forms.MenuItem ctxAddPageCategory;
        private System.Windows.Forms.MenuItem ctxDeleteAllSubpages;
        private System.Windows.Forms.MenuItem menuItem2;
        private Prinevik.XSitePro.Sylavel.NumberBox numTopMagin;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        #endregion
        #region User Control Variables
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// The website being edited. It is null until setWebSite supplies one, and SaveChanges,
        /// DoOpenInBrowser, CopyWebsite, PublishLocally and ExportToFrontPage all return without
        /// acting while it is null.
        /// </summary>
        private PrinevikDBWebSite ws = null;
        /// <summary>
        /// setWebSite sets this to false before setData fills the controls and back to true
        /// afterwards. SaveChanges does nothing while it is false, so values loaded into the
        /// controls are not run through dataChanged or saved during the reload.
        /// </summary>
        private bool doEvents = true;
        private object threadLockObj = new object();
        private System.Threading.Thread thread = null;
        /// <summary>
        /// DoOpenInBrowser resets this to the current time just before it calls DemoColorThread
        /// directly, when the site has no pages to show.
        /// </summary>
        private DateTime nextUpdate = DateTime.Now;
        private bool buildingList = false;
        private object dataChanging = new object();
        #endregion
        #region User Control Designer Variables
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Panel pnlWebsiteTop;
        private System.Windows.Forms.TabPage tabWebsiteInformation;
        private System.Windows.Forms.TabPage tabWebsitePublishingDetails;
        private System.Windows.Forms.TabPage tabWebsitePages;
        private System.Windows.Forms.GroupBox grpRightTop;
        private System.Windows.Forms.TextBox txtFtpServer;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox txtFtpUsername;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtFtpDirectory;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtDomainName;
        private uc_WebPage uc_WebPage1;
        private System.Windows.Forms.TreeListView lstWebPages;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel pnlWebPageList;
        private System.Windows.Forms.TabPage tabHtmlTemplate;
        private Prinevik.XSitePro.Sylavel.NumberBox numLeftWidth;
        private System.Windows.Forms.Label label20;
        private ExpandingGroupBox groupBox1;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Button cmdFindHeaderGraphic;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.ComboBox cboHeaderGraphic;
        private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorHeader;
        private ExpandingGroupBox groupBox2;
        private System.Windows.Forms.Label label24;
        private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorLeft;
        private ExpandingGroupBox groupBox3;
        private System.Windows.Forms.Label label21;
        private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorMain;
        private Prinevik.XSitePro.Sylavel.NumberBox numMainWidth;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private ExpandingGroupBox groupBox4;
        private System.Windows.Forms.Label label26;
        private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorRight;
        private Prinevik.XSitePro.Sylavel.NumberBox numRightWidth;
        private System.Windows.Forms.Label label27;
        private ExpandingGroupBox groupBox5;
        private System.Windows.Forms.Label label28;
        private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorMargins;
        private System.Windows.Forms.RadioButton rdoRightMargin;
        private System.Windows.Forms.RadioButton rdoLeftAndRightMargin;
        private System.Windows.Forms.Panel pnlTemplateSettings;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label31;
        private Prinevik.XSitePro.Sylavel.NumberBox numMainPadding;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label34;
        private Prinevik.XSitePro.Sylavel.PrinevikFontComboBox fntComboLeft;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label36;
        private Prinevik.XSitePro.Sylavel.PrinevikFontComboBox fntComboMain;
        private System.Windows.Forms.Label label37;
        private Prinevik.XSitePro.Sylavel.PrinevikFontComboBox fntComboRight;
        private System.Windows.Forms.Label label38;
        private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorFntLeft;
        private System.Windows.Forms.Label label39;
        private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorFntMain;
        private System.Windows.Forms.Label label40;
        private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorFntRight;
        private System.Windows.Forms.RadioButton rdoGeneratedDevel;
        private System.Windows.Forms.RadioButton rdoGeneratedLive;
        private WebControl xpnlPreview;
        private System.Windows.Forms.Button cmdCustomHeaderEdit;
        private System.Windows.Forms.ComboBox cboFontSizeHeader;
        private System.Windows.Forms.Label label48;
        private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorHeaderFont;
        private System.Windows.Forms.Label label49;
        private Prinevik.XSitePro.Sylavel.PrinevikFontComboBox fntHeader;
        private System.Windows.Forms.Label label50;
        private Prinevik.XSitePro.Sylavel.NumberBox numHeaderPadding;
        private System.Windows.Forms.Label label51;
        private Prinevik.XSitePro.Sylavel.NumberBox numHeaderHeight;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Panel pnlCustomHeader;
        private System.Windows.Forms.TabPage tabOtherDetails;
        private System.Windows.Forms.ComboBox cboLeftFontSize;
        private System.Windows.Forms.ComboBox cboMainFontSize;
        private System.Windows.Forms.ComboBox cboRightFontSize;
        private ExpandingGroupBox groupBox8;
        private System.Windows.Forms.Button cmdTestFtp;
        private System.Windows.Forms.Button cmdViewWebsite;
        private System.Windows.Forms.Button cmdPageUp;
        private System.Windows.Forms.Button cmdPageDown;
        private System.Windows.Forms.TextBox txtHeadImageAltText;
        private System.Windows.Forms.Label label53;
        private System.Windows.Forms.ComboBox cboLeftBgGraphic;
        private System.Windows.Forms.Label label54;
        private System.Windows.Forms.ComboBox cboMainBgGraphic;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Button cmdLeftBgGraphic;
        private System.Windows.Forms.Button cmdMainBgGraphic;
        private System.Windows.Forms.Button cmdRightBgGraphic;
        private System.Windows.Forms.ComboBox cboRightBgGraphic;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Button cmdMarginBgGraphic;
        private System.Windows.Forms.ComboBox cboMarginBgGraphic;
        private System.Windows.Forms.Label label57;
        private uc_PageAdding uc_PageAdding1;
        private System.Windows.Forms.Button cmdLeftHtmlEdit;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel pnlSiteDetailsRight;
        private System.Windows.Forms.Panel pnlSiteDetailsLeft;
        private System.Windows.Forms.ImageList imgLstWebPages;
        private System.Windows.Forms.Button cmdFooterBgSearch;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.Label label70;
        private System.Windows.Forms.ComboBox cboFooterBgImage;
        private System.Windows.Forms.ComboBox cboFooterFontSize;
        private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorFntFooter;
        private Prinevik.XSitePro.Sylavel.PrinevikFontComboBox fntComboFooter;
        private Prinevik.XSitePro.Sylavel.NumberBox numFooterPadding;
        private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorFooter;
        private System.Windows.Forms.Button cmdEditFooterHtml;
        private Prinevik.XSitePro.Sylavel.NumberBox numFooterHeight;
        private System.Windows.Forms.Label label71;
        private ExpandingGroupBox groupBox6;
        private Prinevik.XSitePro.Sylavel.NumberBox numBodyFooterHeight;
        private System.Windows.Forms.Label label88;
        private System.Windows.Forms.ComboBox cboBodyFooterFontSize;
        private System.Windows.Forms.Label label90;
        private Prinevik.XSitePro.Sylavel.uc_ColorPicker colorBodyFooterFont;
        private System.Windows.Forms.Label label91;
        private Prinevik.XSitePro.Sylavel.PrinevikFontComboBox fntComboBodyFooter;
        private System.Windows.Forms.Label label92;
        private System.Windows.Forms.Button cmdBodyFooterHtml;
        private Prinevik.XSitePro.Sylavel.NumberBox numBodyFooterPadding;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.CheckBox chkIncludeNavBar;
        private System.Windows.Forms.CheckBox chkIncludeBodyFooterLinks;
        private System.Windows.Forms.CheckBox chkIncludePageFooterLinks;
        private System.Windows.Forms.Button cmdUnMakeSubpage;
        private System.Windows.Forms.Button cmdMakeSubpage;
        private System.Windows.Forms.GroupBox grpSiteStatus;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.CheckBox chkShowBodyFooter;
        private System.Windows.Forms.CheckBox chkIncludePageFooter;
        private System.Windows.Forms.Button cmdExtraPublishingDetails;
        private System.Windows.Forms.Label label4;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelSiteMap;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelPrivacy;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelContact;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelLinks;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelPopUps;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelFiles;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelRedirects;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelNavigation;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelScripts;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelBreadCrumbs;
        private System.Windows.Forms.ContextMenu ctxWebPageList;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelPageNaming;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelFileNaming;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelImportPages;
        private Prinevik.XSitePro.Sylavel.NumberBox numBottomMargin;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelGoogleSitemap;
        private Prinevik.XSitePro.OtherTab.OtherTabPanel otherTabPanelRobotsTxt;
        private System.Windows.Forms.CheckBox chkFtpPassive;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtWebsiteLinkDesc;
        private System.Windows.Forms.Label label68;
        private System.Windows.Forms.TextBox txtWebsiteLinkTitle;
        #endregion
        public uc_Website()
        {
            InitializeComponent();
            // The page panel and the page-adding strip keep a reference back to this control.
            uc_WebPage1.Uc_WebSite = this;
            uc_PageAdding1.setWebsite(this);

            // Turning on auto-scroll lets the long page-layout settings panel scroll when its
            // groups are taller than the visible area.
            this.pnlTemplateSettings.AutoScroll = true;

            // All six font-size combo boxes (left, main, right, header, footer and body footer)
            // get the same list of choices from PrinevikFontList.
            this.cboLeftFontSize.Items.AddRange(PrinevikFontList.Items);
            this.cboMainFontSize.Items.AddRange(PrinevikFontList.Items);
            this.cboRightFontSize.Items.AddRange(PrinevikFontList.Items);
            this.cboFontSizeHeader.Items.AddRange(PrinevikFontList.Items);
            this.cboFooterFontSize.Items.AddRange(PrinevikFontList.Items);
            this.cboBodyFooterFontSize.Items.AddRange(PrinevikFontList.Items);

            // Clearing the tab pages and adding them back fixes their order: information, layout,
            // pages, other details, publishing. getTabPageList hands out Ctrl+F1 to Ctrl+F5 in
            // this same order.
            tabControl1.Controls.Clear();
            tabControl1.Controls.AddRange(new Control[] { tabWebsiteInformation, tabHtmlTemplate, tabWebsitePages, tabOtherDetails, tabWebsitePublishingDetails });

            // This is a chained assignment. Both the page-import panel and the sitemap panel are
            // enabled only when PowerPackEnabled is true, and both are disabled otherwise.
            this.otherTabPanelImportPages.Enabled = this.otherTabPanelGoogleSitemap.Enabled = PrinevikData.the.PowerPackEnabled;
            
        }
        #region User Control Methods

        /// <summary>
        /// A definition that belongs to this control's own tab control is selected directly. Any
        /// other definition is taken to be a tab inside the page panel. The pages tab is brought
        /// forward first, and the first page is selected if nothing is selected yet and the list
        /// has items. Only then is the inner tab selected. Any exception is swallowed, so a failed
        /// switch simply leaves the selection wherever it had got to.
        /// </summary>
        public void enableTab(PrinevikTabPageDefinition tabPageDefn)
        {
            try
            {
                if (tabPageDefn.tabControl == this.tabControl1)
                    tabControl1.SelectedTab = tabPageDefn.tabPage;
                else
                {
                    tabControl1.SelectedTab = this.tabWebsitePages;
                    if (this.lstWebPages.SelectedIndices.Count == 0 && this.lstWebPages.ItemsCount > 0)
                        this.lstWebPages.Items[0].Selected = true;
                    tabPageDefn.tabControl.SelectedTab = tabPageDefn.tabPage;
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Returns a help-topic key for the tab being shown. On the pages tab, the key comes from
        /// the page panel when that panel has focus, and is "WebPagesTab" otherwise. "WebSites" is
        /// the fallback when the selected tab matches none of the five, for example when no tab is
        /// selected.
        /// </summary>
        public string GetHelpTopicID()
        {
            if (this.tabControl1.SelectedTab == this.tabWebsitePages)
                if (this.ActiveControl == this.uc_WebPage1)
                    return uc_WebPage1.GetHelpTopicID();
                else
                    return "WebPagesTab";
            else
                if (this.tabControl1.SelectedTab == this.tabHtmlTemplate)
                    return "PageLayoutTab";
                else
                    if (this.tabControl1.SelectedTab == this.tabWebsiteInformation)
                        return "WebsiteInformationTab";
                    else
                        if (this.tabControl1.SelectedTab == this.tabWebsitePublishingDetails)
                            return "PublishingChapter";
                        else
                            if (this.tabControl1.SelectedTab == this.tabOtherDetails)
                                return "TheOtherTab";
                            else
                                return "WebSites";
        }
        
        /// <summary>
        /// The selectedPath argument is not used. The page panel's context data is simply rebuilt
        /// from the current ws, which may be null.
        /// </summary>
        public void updateFileList(string selectedPath)
        {
            uc_WebPage1.resetContextData(ws);
        }
        
        /// <summary>
        /// When the page panel has focus, the cut goes to it. Otherwise it goes to the focused pin
        /// editor and/or text box.
        /// </summary>
        public void DoCut()
        {
            try
            {
                if (this.ActiveControl == this.uc_WebPage1)
                    uc_WebPage1.DoCut();
                else
                {
                    // After a pin editor's own DoCut runs, execution still falls through to the
                    // TextBoxBase cast below. For any control that does not derive from
                    // TextBoxBase, that cast throws and the empty catch absorbs it. A null
                    // ActiveControl ends the same way, because Cut is then called on null.
                    if (this.ActiveControl is uc_pinEditWithTabs)
                        ((uc_pinEditWithTabs)this.ActiveControl).DoCut();

                    TextBoxBase ctrl = (TextBoxBase)this.ActiveControl;
                    ctrl.Cut();
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// The routing is the same as in DoCut. It goes to the page panel if that has focus,
        /// otherwise to a pin editor and then to a TextBoxBase cast, which throws for other control
        /// types. Every exception is discarded.
        /// </summary>
        public void DoCopy()
        {
            try
            {
                if (this.ActiveControl == this.uc_WebPage1)
                    uc_WebPage1.DoCopy();
                else
                {
                    if (this.ActiveControl is uc_pinEditWithTabs)
                        ((uc_pinEditWithTabs)this.ActiveControl).DoCopy();

                    TextBoxBase ctrl = (TextBoxBase)this.ActiveControl;
                    ctrl.Copy();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Undo is routed the same way as cut and copy. A focused control that is neither the page
        /// panel nor a TextBoxBase makes the cast throw, and the empty catch then leaves the
        /// command with no visible effect.
        /// </summary>
        public void DoUndo()
        {
            try
            {
                if (this.ActiveControl == this.uc_WebPage1)
                    uc_WebPage1.DoUndo();
                else
                {
                    if (this.ActiveControl is uc_pinEditWithTabs)
                        ((uc_pinEditWithTabs)this.ActiveControl).DoUndo();

                    TextBoxBase ctrl = (TextBoxBase)this.ActiveControl;
                    ctrl.Undo();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Paste follows the same pattern as DoCut, DoCopy and DoUndo. Errors, including the cast
        /// failure for controls that are not text boxes, are swallowed.
        /// </summary>
        public void DoPaste()
        {
            try
            {
                if (this.ActiveControl == this.uc_WebPage1)
                    uc_WebPage1.DoPaste();
                else
                {
                    if (this.ActiveControl is uc_pinEditWithTabs)
                        ((uc_pinEditWithTabs)this.ActiveControl).DoPaste();

                    TextBoxBase ctrl = (TextBoxBase)this.ActiveControl;
                    ctrl.Paste();
                }
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// This is skipped while doEvents is false (during setWebSite) or while no site is loaded.
        /// Otherwise three steps run in a fixed order: dataChanged is called with a null sender and
        /// null args, then setDemoColors runs, and finally the page panel saves its own edits.
        /// </summary>
        public void SaveChanges()
        {
            if ((doEvents) && (ws != null))
            {
                dataChanged(null, null);
                setDemoColors();
                uc_WebPage1.SaveChanges();
            }
        }

        public void DoOpenInBrowser()
        {
            // The pin editor is refocused before anything is saved, and the pending edits are then
            // pushed through SaveChanges.
            this.refocusPinEdit();
            if (ws != null)
            {
                SaveChanges();
                string path = null;
                // A page-specific path is asked for only while the pages tab is showing. If the
                // page panel returns false, the out value is discarded so that the fallback below
                // is used.
                if (this.tabControl1.SelectedTab == tabWebsitePages)
                {
                    if (!uc_WebPage1.DoOpenInBrowser(out path))
                        path = null;
                }
                // Save(true) runs after the path has been chosen and before the browser is opened,
                // on every path that gets this far.
                Save(true);

                if (path != null)
                    PrinevikData.the.OpenWebPage("file:///" + path);
                else
                {
                    // If there is no home page, the first entry of WebPages is used. If the site
                    // has no pages at all, selwp stays null and the style preview below is shown
                    // instead.
                    PrinevikDBWebPage selwp = ws.getHomePage();

                    if ((selwp == null) && (ws.WebPages.Count > 0))
                        selwp = (PrinevikDBWebPage)ws.WebPages[0];

                    if (selwp != null)
                    {
                        path = selwp.WebSite.OutputDir + selwp.getHtmlFileName();
                        PrinevikData.the.OpenWebPage("file:///" + path);
                    }
                    else
                    {
                        // This is where i manually set the colors because there are no web pages
                        nextUpdate = DateTime.Now;
                        // DemoColorThread is called synchronously on the UI thread right after
                        // nextUpdate is reset. The 100 ms sleep comes before the preview file is
                        // opened.
                        DemoColorThread();
                        Thread.Sleep(100);
                        // The preview file name is the preview folder, then the site's KeyTable
                        // value, then "_style.html", joined with no separator.
                        path = PrinevikData.the.PreviewFolder + this.ws.KeyTable + "_style.html";

                        PrinevikData.the.OpenWebPage("file:///" + path);
                    }
                }
            }
        }

        public void CopyWebsite()
        {
            // Nothing happens without a loaded site. The dialog offers every project and proposes
            // the name "Copy of " followed by the site's name.
            if (ws == null)
                return;
            ArrayList projList = PrinevikData.the.getProjectList();
            string newName;
            PrinevikDBProject newProject = frmProjectSelector.selectProjectWsCopy(this, projList, "Which project would you like to copy this website to?", 
                "Copy of " + ws.Name, out newName, "Howtocopyanexistingwebsit");
            // A null project means the selector was cancelled. Otherwise pending edits go through
            // SaveChanges before PrinevikImportExport.CopyWebsite reads ws, newProject and the
            // chosen name.
            if (newProject != null)
            {
                SaveChanges();
                PrinevikImportExport.CopyWebsite(ws, newProject, newName);
            }
        }

        /// <summary>
        /// Publishing is offered only when a site is loaded. PublishLocally itself returns early on
        /// a null site as well.
        /// </summary>
        public bool CanPublishLocally() {return ws != null;}
        
        public void PublishLocally()
        {
            if (ws == null)
                return;
            try
            {
                // The dialog is disposed straight after ShowDialog, and SelectedPath is read after
                // that disposal.
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                dlg.ShowNewFolderButton = true;
                dlg.Description = "Please select a folder and click OK.\n\n" 
                    + "The website will be created at that location";
                DialogResult res = dlg.ShowDialog(this);
                dlg.Dispose();
                if (res == DialogResult.OK)
                {
                    // A backslash is appended, so a folder picked as "C:\Sites" reaches the
                    // generator as "C:\Sites\". A folder that does not exist is created before its
                    // contents are checked.
                    string selPath = dlg.SelectedPath + "\\";
                    DirectoryInfo dir = new DirectoryInfo(selPath);
                    if (!dir.Exists) {
                        Directory.CreateDirectory(selPath);
                        dir = new DirectoryInfo(selPath);
                    }
                    // Only files are counted, so a folder that holds nothing but subfolders goes
                    // ahead without a prompt. In the overwrite prompt, No is the default button,
                    // and choosing it returns without generating anything.
                    if ((dir.GetFiles().Length > 0) && (MessageBox.Show(this, dir.FullName + " is not empty," + Environment.NewLine
                        + "files may be overwritten.  Do you wish to continue?", "Overwrite files",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                            == DialogResult.No))
                        return;
                    // The generator sets this flag through the out argument; the success message
                    // is shown only when it remains false.
                    bool cancelled = false;
                    frmLoading.ShowMessage("Publishing Website...", "Initializing...", false);
                    // The arguments match those used in ExportToFrontPage except for the final
                    // label, "Generating" here and "Exporting" there. The success message depends
                    // on cancelled staying false.
                    PrinevikPageGeneration.generateWebsitePages(this.ws, PrinevikData.the.getProjectList(), true, false,
                        0, 0, false, out cancelled, selPath, false, "Generating");
                    frmLoading.HideMessage();
                    if (!cancelled)
                        MessageBox.Show(this, ws.Name + " successfully published to " + dir.FullName, "Publish Locally");
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog, the directory work or the generation is shown
                // through frmError rather than passed to the caller.
                frmError.ShowDialog(ex);
            }
        }

        /// <summary>
        /// Export is offered only when a site is loaded. ExportToFrontPage checks the same
        /// condition again.
        /// </summary>
        public bool CanExportToFrontPage() { return ws != null;}
        
        public void ExportToFrontPage()
        {
            if (ws == null)
                return;
            try
            {
                FolderBrowserDialog dlg = new FolderBrowserDialog();
                dlg.ShowNewFolderButton = true;
                dlg.Description = "Please select a folder and click OK.\n";
                dlg.Description += "After it has been saved, you can navigate to that folder and edit the site using FrontPage, Dreamweaver or any html editor of your choice";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    // As in PublishLocally, a trailing backslash is added to the chosen folder,
                    // and the folder is created when it is missing.
                    string selPath = dlg.SelectedPath + "\\";
                    DirectoryInfo dir = new DirectoryInfo(selPath);
                    if (!dir.Exists)
                    {
                        Directory.CreateDirectory(selPath);
                        dir = new DirectoryInfo(selPath);
                    }
                    // Declining the overwrite prompt disposes the dialog before returning, just as
                    // the normal path does after generation.
                    if ((dir.GetFiles().Length > 0) && (MessageBox.Show(this, dir.FullName + " is not empty," + Environment.NewLine
                        + "files may be overwritten.  Do you wish to continue?", "Overwrite files",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                            == DialogResult.No))
                    {
                        dlg.Dispose();
                        return;
                    }
                    // cancelled is filled through the out argument. The export success message
                    // appears only when it comes back false.
                    bool cancelled = false;
                    frmLoading.ShowMessage("Exporting Website...", "Initializing...", false);
                    PrinevikPageGeneration.generateWebsitePages(this.ws, PrinevikData.the.getProjectList(), true, false, 
                        0, 0, false, out cancelled, selPath, false, "Exporting");
                    frmLoading.HideMessage();
                    if (!cancelled)
                        MessageBox.Show(this, ws.Name + " successfully exported to " + dir.FullName, "FrontPage / DreamWeaver");
                }
                // The dialog is disposed whether or not OK was pressed. An exception thrown before
                // this line skips the disposal and goes to frmError.
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                frmError.ShowDialog(ex);
            }
        }

        /// <summary>
        /// Own tabs come first, each with a shortcut counted up from Ctrl+F1. With five tabs, that
        /// gives Ctrl+F1 to Ctrl+F5. An entry with no page, no control and no shortcut comes next.
        /// The page panel's own definitions are added last.
        /// </summary>
        public ArrayList getTabPageList()
        {
            // What we essentially do here is to get all the tab pages for the Website form 
            // and everything under webpages
            ArrayList ret = new ArrayList(8);
            Shortcut sc = Shortcut.CtrlF1;
            foreach (TabPage tp in this.tabControl1.TabPages)
                ret.Add(new PrinevikTabPageDefinition(tp, this.tabControl1, sc++));
            ret.Add(new PrinevikTabPageDefinition(null, null, Shortcut.None));
            ret.AddRange(uc_WebPage1.getTabPageList());
            return ret;
        }

        /// <summary>
        /// Tabs of this control are always enabled. A tab from the page panel is enabled only when
        /// the loaded site has at least one page. That check reads ws.WebPages directly.
        /// </summary>
        public bool tabMenuIsEnabled(PrinevikTabPageDefinition tabPageDefn)
        {
            if (tabPageDefn.tabControl == this.tabControl1)
                return true;

            else
                if (this.ws.WebPages.Count == 0)
                    return false;

                else
                    return true;
        }

        #endregion
        #region User Control Properties

        /// <summary>
        /// Returns the site being edited, which is null until setWebSite has supplied one.
        /// </summary>
        public PrinevikDBWebSite WebSite
        {
            get { return this.ws; }
        }

        /// <summary>
        /// Reading returns the page currently selected in the list. Assigning passes the item to
        /// updateWebPageListX with false as the second argument, which rebuilds or moves the
        /// selection in the page list.
        /// </summary>
        public PrinevikINavBarItem SelectedNavBarItem
        {
            get
            {
                return getSelectedPage();
            }
            set
            {
                updateWebPageListX(value, false);
            }
        }

        #endregion
        #region User Control (Overloaded) Methods
        /// <summary>
        /// Sets the website for this user-control
        /// </summary>
        /// <param name="site"></param>
        /// <returns></returns>
        public bool setWebSite(PrinevikDBWebSite site)
        {
            // This overload passes false for dontAskToSave.
            return this.setWebSite(site, false);
        }
        /// <summary>
        /// Sets the website for this user-control
        /// according to the data from the website-table
        /// </summary>
        /// <param name="site"></param>
        /// <returns></returns>
        public bool setWebSite(PrinevikDBWebSite site, bool dontAskToSave)
        {
            if ((!dontAskToSave)&&(ws != null)
                &&(
                    (!ws.Equals(site))
                    &&(ws.needsSaving())))
            {
            }
            // doEvents stays false from here until the controls have been filled and the to-do
            // forms shown, so SaveChanges does nothing during the reload.
            doEvents = false;
            this.ws = site;

            // The page-adding strip is told about this control again, now that ws refers to the
            // new site.
            uc_PageAdding1.setWebsite(this);
            

            // For a site that has just been created, the control switches to the first tab before
            // the controls are filled. Existing sites keep the current tab.
            if ((ws != null) && (ws.IsNewRecord))
                this.SelectedTab = 0;
            // setData fills the controls from the new ws, and the two to-do forms are then
            // refreshed with true. Both happen while change handling is still off.
            setData();
            ShowTodoForm(true);
            ShowTodoByTaskForm(true);
            doEvents = true;
            // Change handling comes back on before the memory flush. The method has a single
            // return, which always yields true.
            PrinevikGarbageCollect.FlushMemory();
            return true;
        }
        #endregion

    }
}
