/*
 * Handles the website editor's page-list menu actions, design checkboxes, report launchers,
 * search-box lookup, add-item prompts, settings dialogs and the page list's context menu. Most
 * handlers work on the website object ws and the page list item returned by getSelectedPage().
 * Handlers that change an item then call uc_WebPage1.ReloadData() so the page editor shows the new
 * values, and updateWebPageListX(item, rebuild) to refresh the list. Design handlers update
 * ws.SiteDesign only while doEvents is true, and call setDemoColors() to redraw the preview.
 * Reports and file-naming settings save pending edits before they read ws.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Prinevik.XSPUtil;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPHtmlEdit;
using Prinevik.XSitePro.OtherTab;
using System.Media;
using Prinevik.XSPHtmlEdit.Templates;

namespace Prinevik.XSitePro
{
    internal sealed partial class uc_Website : UserControl, PrinevikISubForm, PrinevikPinEditContainer
    {
        #region Menu Management
        /// <summary>
        /// Moves the selected item up one level, to its grandparent. Its parent becomes its
        /// sibling. If the item's MenuPosition is below its parent's, the two swap, so the promoted
        /// item ends up after its former parent. For example, item 2 under parent 5 becomes 5, and
        /// the parent becomes 2. The list is then rebuilt, and the page editor's parent combo and
        /// previews are refreshed.
        /// </summary>
        private void cmdUnMakeSubpage_Click(object sender, EventArgs e)
        {
            PrinevikINavBarItem t = getSelectedPage();
            // Nothing to do with no selection or with an item already at top level.
            if (t == null || t.WebPage_Parent == null) return;
            if (t.MenuPosition < t.WebPage_Parent.MenuPosition)
            {
                int i = t.MenuPosition;
                t.MenuPosition = t.WebPage_Parent.MenuPosition;
                t.WebPage_Parent.MenuPosition = i;
            }
            // A null grandparent makes the item a top-level entry.
            t.WebPage_Parent = t.WebPage_Parent.WebPage_Parent;
            updateWebPageListX(t, true);
            uc_WebPage1.updateCboParentPageValue();
            uc_WebPage1.rebuildPreviews(ws, true);
        }
        #endregion

        #region Design Events
        /// <summary>
        /// Compares each of the four menu checkboxes with its design flag and writes only the ones
        /// that differ. Turning a flag on appends its menu placeholder to the matching HTML if the
        /// placeholder is not there yet. Turning a flag off leaves any placeholder in place;
        /// cmdBodyFooterHtml_Click strips the body footer one. Changes are made while holding the
        /// dataChanging lock.
        /// </summary>
        private void chkIncludeBodyFooterLinks_CheckedChanged(object sender, EventArgs e)
        {
            if (ws == null || !doEvents) return;
            lock (dataChanging)
            {
                if (ws.SiteDesign.IncludeBodyFooterPageLinks != chkIncludeBodyFooterLinks.Checked)
                {
                    ws.SiteDesign.IncludeBodyFooterPageLinks = chkIncludeBodyFooterLinks.Checked;
                    // The concatenation forms the placeholder "<<BODY_FOOTER_MENU>>". IndexOf ==
                    // -1 means it is absent, so it is appended at the end of the HTML, once only.
                    if (ws.SiteDesign.IncludeBodyFooterPageLinks &&
                        ws.SiteDesign.BodyFooterTopHtml.IndexOf("<" + "<BODY_FOOTER_MENU>" + ">") == -1)
                        ws.SiteDesign.BodyFooterTopHtml += "<" + "<BODY_FOOTER_MENU>" + ">";
                }
                if (ws.SiteDesign.IncludeFooterPageLinks != chkIncludePageFooterLinks.Checked)
                {
                    ws.SiteDesign.IncludeFooterPageLinks = chkIncludePageFooterLinks.Checked;
                    if (ws.SiteDesign.IncludeFooterPageLinks &&
                        ws.SiteDesign.FooterTopHtml.IndexOf("<" + "<PAGE_FOOTER_MENU>" + ">") == -1)
                        ws.SiteDesign.FooterTopHtml += "<" + "<PAGE_FOOTER_MENU>" + ">";
                }
                // The left and right navigation bars share the LINKS_MENU placeholder, but each is
                // checked and appended in its own HTML field.
                if (ws.SiteDesign.IncludeLinksOnLeft != chkIncludeNavBar.Checked)
                {
                    ws.SiteDesign.IncludeLinksOnLeft = chkIncludeNavBar.Checked;
                    if (ws.SiteDesign.IncludeLinksOnLeft &&
                        ws.SiteDesign.LeftTopHtml.IndexOf("<" + "<LINKS_MENU>" + ">") == -1)
                        ws.SiteDesign.LeftTopHtml += "<" + "<LINKS_MENU>" + ">";
                }
                if (ws.SiteDesign.IncludeLinksOnRight != chkIncludeNavBarRight.Checked)
                {
                    ws.SiteDesign.IncludeLinksOnRight = chkIncludeNavBarRight.Checked;
                    if (ws.SiteDesign.IncludeLinksOnRight &&
                        ws.SiteDesign.RightHandHtml.IndexOf("<" + "<LINKS_MENU>" + ">") == -1)
                        ws.SiteDesign.RightHandHtml += "<" + "<LINKS_MENU>" + ">";
                }
                // The demo preview is skipped for non-generated sites.
                if (!ws.NonGenerated) setDemoColors();
            }
        }

        /// <summary>
        /// Before opening the editor, brings the placeholder in line with the flag: it is appended
        /// when menu links are included and it is missing, and every occurrence is removed when
        /// links are off. The editor gets the body footer's colours, font, size, padding, height
        /// and body width. Its return value replaces BodyFooterTopHtml. The preview is then redrawn
        /// even for non-generated sites.
        /// </summary>
        private void cmdBodyFooterHtml_Click(object sender, EventArgs e)
        {
            if (ws != null)
            {
                if (ws.SiteDesign.IncludeBodyFooterPageLinks)
                {
                    if (ws.SiteDesign.BodyFooterTopHtml.IndexOf("<" + "<BODY_FOOTER_MENU>" + ">") == -1)
                        ws.SiteDesign.BodyFooterTopHtml += "<" + "<BODY_FOOTER_MENU>" + ">";
                } else ws.SiteDesign.BodyFooterTopHtml = ws.SiteDesign.BodyFooterTopHtml.Replace("<" + "<BODY_FOOTER_MENU>" + ">", "");

                ws.SiteDesign.BodyFooterTopHtml = frmPinEdit.editText(this, this, ws.SiteDesign.BodyFooterTopHtml, "Html For Main Panel Footer", null, ws.SiteDesign.BodyBgColor,
                    ws.SiteDesign.BodyFooterFont, ws.SiteDesign.BodyFooterFontColor, ws.SiteDesign.BodyFooterFontSize, ws.SiteDesign.BodyFooterPadding,
                    ws.SiteDesign.BodyFooterHeight, ws.SiteDesign.BodyWidth, "", PINEDIT_INCLUDE_MENU.BODY_FOOTER, true);
                setDemoColors();
            }
        }

        private void chkShowBodyFooter_CheckedChanged(object sender, EventArgs e)
        {
            // Control enabling follows the checkbox even when doEvents is false, so the UI stays
            // consistent while values are loaded; only the model update below is gated.
            numBodyFooterHeight.Enabled = numBodyFooterPadding.Enabled = fntComboBodyFooter.Enabled =
                        cboBodyFooterFontSize.Enabled = chkIncludeBodyFooterLinks.Enabled = cmdBodyFooterHtml.Enabled =
                        colorBodyFooterFont.Enabled = chkShowBodyFooter.Checked;
            if (doEvents && ws != null)
            {
                ws.SiteDesign.IncludeBodyFooter = chkShowBodyFooter.Checked;
                setDemoColors();
            }
        }

        private void chkIncludePageFooter_CheckedChanged(object sender, EventArgs e)
        {
            // Same pattern as the body footer: every page footer control is enabled or disabled
            // with the checkbox before the model is touched.
            numFooterHeight.Enabled = numFooterPadding.Enabled = fntComboFooter.Enabled =
                        cboFooterBgImage.Enabled = cboFooterFontSize.Enabled = chkIncludePageFooterLinks.Enabled = cmdEditFooterHtml.Enabled =
                        cmdFooterBgSearch.Enabled = colorFntFooter.Enabled = colorFooter.Enabled = chkIncludePageFooter.Checked;
            if (doEvents && ws != null)
            {
                ws.SiteDesign.IncludePageFooter = chkIncludePageFooter.Checked;
                setDemoColors();
            }
        }


        /// <summary>
        /// With refreshOnly, returns early unless the report window is visible and showing this
        /// same report type, so a refresh request never opens a new window. SaveChanges runs first
        /// so the generated HTML includes pending edits.
        /// </summary>
        public void ShowTodoForm(bool refreshOnly) {
            if (ws == null) return;
            if (refreshOnly) if (!frmTodo.IsVisible() || frmTodo.openReportType() != frmTodo.REPORT_TYPE.SITE_TODO) return;
            SaveChanges();
            frmTodo.showTodoForm(PrinevikToDo.getTodoHtml(ws, uc_WebPage1), frmTodo.REPORT_TYPE.SITE_TODO, this, refreshOnly);
        }

        /// <summary>
        /// Same as ShowTodoForm, but for the to-do report grouped by task.
        /// </summary>
        public void ShowTodoByTaskForm(bool refreshOnly)
        {
            if (ws == null) return;
            if (refreshOnly) if (!frmTodo.IsVisible() || frmTodo.openReportType() != frmTodo.REPORT_TYPE.SITE_TODO_BY_TASK) return;
            SaveChanges();
            frmTodo.showTodoForm(PrinevikToDoByTask.getTodoHtml(ws, uc_WebPage1), frmTodo.REPORT_TYPE.SITE_TODO_BY_TASK, this, refreshOnly);
        }

        /// <summary>
        /// Same pattern for the site overview report, which is built from ws alone.
        /// </summary>
        public void ShowOverviewReport(bool refreshOnly) {
            if (ws == null) return;
            if (refreshOnly) if (!frmTodo.IsVisible() || frmTodo.openReportType() != frmTodo.REPORT_TYPE.SITE_OVERVIEW) return;
            SaveChanges();
            frmTodo.showTodoForm(PrinevikOverview.getOverviewHtml(ws), frmTodo.REPORT_TYPE.SITE_OVERVIEW, this, refreshOnly);
        }

        /// <summary>
        /// No refreshOnly variant: it always saves and opens the publishing report.
        /// </summary>
        public void ShowPublishingReport() {
            if (ws == null) return;
            SaveChanges();
            frmPublishingReport.showPublishingReportForm(ws, this);
        }
        private void cmdExtraPublishingDetails_Click(object sender, EventArgs e)
        {
            if (ws != null) frmExtraPublishingDetails.editWebSite(this, ws);
        }

        /// <summary>
        /// Forwards the page editor's request to refresh the list, passing its page and rebuild
        /// flag unchanged.
        /// </summary>
        public void uc_WebPage1_UpdateWebPageList_Required(object sender, uc_WebPage.UpdateWebPageListEventArgs e) {
            updateWebPageListX(e.wp, e.rebuildNeeded);
        }

        public RichTextBox GetNextSearchBox() {
            // The argument passed to getSelectedPage increases 1, 2, 3... until it yields a
            // PrinevikDBWebPage or null, skipping categories and links. ws must not be null here.
            if (ws.WebPages.Count == 0) return null;
            PrinevikINavBarItem cnb = getSelectedPage(1);
            int i = 2;
            while (cnb != null && !(cnb is PrinevikDBWebPage)) cnb = getSelectedPage(i++);
            // No web page was found after any index, so there is nothing to search. Otherwise the
            // pages tab is shown and that page is loaded into the editor.
            if (cnb == null) return null;
            tabControl1.SelectedTab = tabWebsitePages;
            updateWebPageListX(cnb, false);
            RichTextBox rtb = uc_WebPage1.SourceTextBox;
            // A zero-length selection at offset 0 puts the caret at the start, so a search starts
            // from the top of the source with no text selected.
            rtb.Select(0, 0);
            return rtb;
        }

        /// <summary>
        /// Returns null for a site with no pages; otherwise shows the first page and returns its
        /// source box.
        /// </summary>
        public RichTextBox GetFirstSearchBox() {
            if (ws.WebPages.Count == 0) return null;
            tabControl1.SelectedTab = tabWebsitePages;
            // The first entry of WebPages is cast straight to PrinevikDBWebPage.
            updateWebPageListX((PrinevikDBWebPage)ws.WebPages[0], false);
            // The returned box is the editor's source box after the first page has been loaded
            // into it, with the caret placed at offset 0.
            RichTextBox rtb = uc_WebPage1.SourceTextBox;
            rtb.Select(0, 0);
            return rtb;
        }

        #endregion

        #region Events
        private void this_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A change in the page layout control re-runs setPanels().
        /// </summary>
        private void uc_PageLayout1_DesignChanged(object sender, EventArgs e)
        {
            setPanels();
        }

        private void tabHtmlTemplate_Resize(object sender, EventArgs e)
        {
            // Width 0 sets no horizontal minimum. The height is the tab's height plus one pixel,
            // so the settings panel keeps a vertical scroll range that follows the tab as it
            // resizes.
            pnlTemplateSettings.AutoScrollMinSize = new Size(0, tabHtmlTemplate.Height + 1);
        }
        #endregion

        #region Add Pages Events!
        /// <summary>
        /// Prompts for a category name until a non-empty one is entered, or returns if the prompt
        /// is cancelled. The new category gets a key and the site defaults before its menu text is
        /// set. It is then added to ws, the editor switches to its first tab, and the list is
        /// rebuilt.
        /// </summary>
        private void uc_PageAdding1_AddCategory_Clicked(object sender, EventArgs e) {
            if (ws == null) return;

            string nCat = "";
            string er = "Please enter a name for the new category";
            // A non-empty er means ask again, and er is shown as the prompt text. For example,
            // entering "" sets er to "The name cannot be blank", so the next prompt shows that
            // message.
            while (er.Length > 0) {
                nCat = PrinevikInputBox.Show(this, er, "New Category", "");
                // A null result means the prompt was cancelled, so no category is created.
                if (nCat == null) return;
                er = "";
                if (nCat.Length == 0) er = "The name cannot be blank";
            }
            PrinevikDBNavBarCategory t = new PrinevikDBNavBarCategory();
            t.assignKeyTable();
            t.setDefaults(ws);
            t.MenuText = nCat;
            ws.addNavBarCategory(t);
            this.uc_WebPage1.changeToFirstTab();
            updateWebPageListX(t, true);
        }

        /// <summary>
        /// The page-adding panel's button adds the link beside the current selection, not under it.
        /// </summary>
        private void uc_PageAdding1_AddExternalLink_Clicked(object sender, EventArgs e) {
            uc_PageAdding1_AddExternalLink_Clicked(sender, e, true);
        }

        /// <summary>
        /// Same prompt loop as for categories, but for link text. The new link is then placed by
        /// useParentOfCurrent, added to ws and shown in the rebuilt list.
        /// </summary>
        private void uc_PageAdding1_AddExternalLink_Clicked(object sender, EventArgs e, bool useParentOfCurrent) {
            if (ws == null) return;

            string nLnk = "";
            string er = "Please enter the link text for the new menu item";
            while (er.Length > 0) {
                nLnk = PrinevikInputBox.Show(this, er, "New External Link", "");
                if (nLnk == null) return;
                er = "";
                if (nLnk.Length == 0) er = "The name cannot be blank";
            }
            PrinevikDBNavBarLink t = new PrinevikDBNavBarLink();
            t.assignKeyTable();
            t.setDefaults(ws);
            t.MenuText = nLnk;
            // The selection can be a page, category or link, or null when nothing is selected.
            PrinevikINavBarItem cnb = getSelectedPage();
            PrinevikDBWebPage p = null;
            // With useParentOfCurrent, the link shares the selection's parent. Without it, the
            // link goes under the selected page, or at top level when the selection is not a
            // PrinevikDBWebPage.
            if (useParentOfCurrent && cnb != null) p = cnb.WebPage_Parent;
            else if (!useParentOfCurrent && cnb is PrinevikDBWebPage) p = (PrinevikDBWebPage)cnb;

            // A null p puts the link at top level. With no selection, this happens in both modes.
            t.WebPage_Parent = p;
            ws.addNavBarLink(t);
            this.uc_WebPage1.changeToFirstTab();
            updateWebPageListX(t, true);
        }
        #endregion

        #region Other Tab Events
        /// <summary>
        /// Each handler on this tab opens a modal settings dialog for ws with this control as
        /// owner, then calls Focus() to bring keyboard focus back here after the dialog closes.
        /// These handlers pass ws as it is, without a null check.
        /// </summary>
        private void otherTabPanelFiles_Click(object sender, EventArgs e)
        {
            frmFiles.ShowDialog(ws, this);
            Focus();
        }

        private void otherTabPanelImportPages_Click(object sender, EventArgs e)
        {
            frmImportPages.ShowDialog(ws, this);
            Focus();
        }

        private void otherTabPanelSiteMap_Click(object sender, EventArgs e)
        {
            frmSiteMap.ShowDialog(ws, this);
            Focus();
        }
        
        private void otherTabPanelPrivacy_Click(object sender, EventArgs e)
        {
            frmPrivacy.ShowDialog(ws, this);
            Focus();
        }

        private void otherTabPanelContact_Click(object sender, EventArgs e)
        {
            frmContactDetails.ShowDialog(ws, this);
            Focus();
        }

        private void otherTabPanelLinks_Click(object sender, EventArgs e)
        {
            frmLinks.ShowDialog(ws, this);
            Focus();
        }
        
        private void otherTabPanelPopUps_Click(object sender, EventArgs e)
        {
            frmPopUps.ShowDialog(ws, this);
            Focus();
        }
        
        private void otherTabPanelRedirects_Click(object sender, EventArgs e)
        {
            frmRedirectPages.ShowDialog(ws, this);
            Focus();
            // After the redirects dialog closes, the page editor's context data is reloaded from
            // ws.
            uc_WebPage1.resetContextData(ws);
        }

        /// <summary>
        /// Lets other code ask the page editor to reload its context data from ws.
        /// </summary>
        public void resetContextData() => uc_WebPage1.resetContextData(ws); 
        
        private void otherTabPanelNavigation_Click(object sender, EventArgs e)
        {
            frmNavigationBar.ShowDialog(ws, this);
            Focus();
        }

        private void otherTabPanelScripts_Click(object sender, EventArgs e)
        {
            frmHeaderTags.ShowDialog(ws, this);
            Focus();
        }

        private void otherTabPanelBreadCrumbs_Click(object sender, EventArgs e)
        {
            frmBreadcrumbTrail.ShowDialog(ws, this);
            Focus();
        }

        /// <summary>
        /// The page editor's pending edits are saved to ws before the dialog reads the data.
        /// ReloadData afterwards makes the editor show any values the dialog changed.
        /// </summary>
        private void otherTabPanelFileNaming_Click(object sender, EventArgs e) {
            uc_WebPage1.SaveChanges();
            frmFileNameSettings.ShowDialog(ws, this);
            uc_WebPage1.ReloadData();
            Focus();
        }

        private void otherTabPanelPageNaming_Click(object sender, EventArgs e)
        {
            frmWebsiteSettings.ShowDialog(ws, this);
            Focus();
        }

        private void otherTabPanelGoogleSitemap_Click(object sender, EventArgs e)
        {
            frmGoogleSitemapSettings.ShowDialog(ws, this);
            Focus();
        }

        private void otherTabPanelRobotsTxt_Click(object sender, EventArgs e)
        {
            frmRobotsMetaTags.ShowDialog(ws, this);
            Focus();
        }
        #endregion

        #region Form and Context Menu Events
        /// <summary>
        /// Sets which context menu entries are enabled and checked for the current selection. With
        /// nothing selected, the multi-page creator stays available, while delete, edit, add
        /// sub-page and both settings menus are disabled. Add category is enabled only for
        /// top-level items. Delete and settings stay enabled for any item type.
        /// </summary>
        private void ctxWebPageList_Popup(object sender, EventArgs e)
        {
            PrinevikINavBarItem cnb = getSelectedPage();
            if (cnb == null) {
                ctxDelete.Enabled = false;
                ctxAddSubPage.Enabled = false;
                ctxEdit.Enabled = false;
                ctxMultiPageCreator.Enabled = true;
                ctxSettings.Enabled = false;
                ctxSubPageSettings.Enabled = false;
            } else {
                ctxAddPageCategory.Enabled = (cnb.WebPage_Parent == null);
                ctxDelete.Enabled = true;
                ctxSettings.Enabled = true;
                ctxIncOnMainPanelFooter.Checked = cnb.ShowOnBodyFooter;
                ctxIncOnNavBar.Checked = cnb.ShowOnMenu;
                ctxIncOnPageFooter.Checked = cnb.ShowOnPageFooter;
                ctxIncOnSitemap.Checked = cnb.ShowOnSiteMap;
                ctxPublish.Checked = cnb.Finished;
                // Categories and links never show Ignore Layout as checked. A web page shows it
                // checked when it does not use the template.
                ctxIgnorePageLayout.Checked = cnb is PrinevikDBWebPage && !((PrinevikDBWebPage)cnb).UseTemplate;
                if (cnb is PrinevikDBWebPage) {
                    ctxAddSubPage.Enabled = true;
                    ctxMultiPageCreator.Enabled = true;
                    ctxEdit.Enabled = true;
                    // Each sub-page mark starts checked and is cleared by any sub-page that lacks
                    // the flag, so a check means every sub-page has it. For example, with three
                    // sub-pages of which one has ShowOnMenu false, the navigation bar mark ends
                    // unchecked.
                    if (cnb.SubPages.Count > 0) {
                        ctxSubPageSettings.Enabled = true;
                        ctxSubPageIncOnMainPanelFooter.Checked = true;
                        ctxSubPageIncOnNavBar.Checked = true;
                        ctxSubPageIncOnPageFooter.Checked = true;
                        ctxSubPageIncOnSitemap.Checked = true;
                        ctxSubPagePublish.Checked = true;
                        // Ignore Layout is enabled only if at least one sub-page is a
                        // PrinevikDBWebPage. It stays checked only when none of those pages use the
                        // template.
                        ctxSubPageIgnoreLayout.Enabled = false;
                        ctxSubPageIgnoreLayout.Checked = true;
                        foreach (PrinevikINavBarItem nbi in cnb.SubPages) {
                            if (!nbi.ShowOnBodyFooter) ctxSubPageIncOnMainPanelFooter.Checked = false;
                            if (!nbi.ShowOnMenu) ctxSubPageIncOnNavBar.Checked = false;
                            if (!nbi.ShowOnPageFooter) ctxSubPageIncOnPageFooter.Checked = false;
                            if (!nbi.ShowOnSiteMap) ctxSubPageIncOnSitemap.Checked = false;
                            if (!nbi.Finished) ctxSubPagePublish.Checked = false;
                            if (nbi is PrinevikDBWebPage) {
                                ctxSubPageIgnoreLayout.Enabled = true;
                                if (((PrinevikDBWebPage)nbi).UseTemplate) ctxSubPageIgnoreLayout.Checked = false;
                            }
                        }
                    } else ctxSubPageSettings.Enabled = false;
                } else if (cnb is PrinevikDBNavBarCategory) {
                    ctxAddSubPage.Enabled = false;
                    ctxMultiPageCreator.Enabled = false;
                    ctxEdit.Enabled = false;
                    ctxSubPageSettings.Enabled = false;
                } else if (cnb is PrinevikDBNavBarLink) {
                    ctxAddSubPage.Enabled = false;
                    ctxMultiPageCreator.Enabled = false;
                    ctxEdit.Enabled = false;
                    ctxSubPageSettings.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Each of the single-item handlers that follow flips one flag on the selected item,
        /// reloads the editor and refreshes the list without a rebuild. The try block catches every
        /// exception, so a click with no selection throws and is dropped before anything changes.
        /// </summary>
        private void ctxPublish_Click(object sender, EventArgs e) {
            try {
                PrinevikINavBarItem p = getSelectedPage();
                p.Finished = !p.Finished;
                uc_WebPage1.ReloadData();
                updateWebPageListX(p, false);
            } catch (Exception) { }
        }

        private void ctxIncOnNavBar_Click(object sender, EventArgs e) {
            try {
                PrinevikINavBarItem p = getSelectedPage();
                p.ShowOnMenu = !p.ShowOnMenu;
                uc_WebPage1.ReloadData();
                updateWebPageListX(p, false);
            } catch (Exception) { }
        }

        private void ctxIncOnSitemap_Click(object sender, EventArgs e) {
            try {
                PrinevikINavBarItem p = getSelectedPage();
                p.ShowOnSiteMap = !p.ShowOnSiteMap;
                uc_WebPage1.ReloadData();
                updateWebPageListX(p, false);
            } catch (Exception) { }
        }

        private void ctxIncOnPageFooter_Click(object sender, EventArgs e) {
            try {
                PrinevikINavBarItem p = getSelectedPage();
                p.ShowOnPageFooter = !p.ShowOnPageFooter;
                uc_WebPage1.ReloadData();
                updateWebPageListX(p, false);
            } catch (Exception) { }
        }

        private void ctxIncOnMainPanelFooter_Click(object sender, EventArgs e) {
            try {
                PrinevikINavBarItem p = getSelectedPage();
                p.ShowOnBodyFooter = !p.ShowOnBodyFooter;
                uc_WebPage1.ReloadData();
                updateWebPageListX(p, false);
            } catch (Exception) { }
        }

        /// <summary>
        /// The cast throws for categories and links. That exception is caught, so the click leaves
        /// such items unchanged.
        /// </summary>
        private void ctxIgnorePageLayout_Click(object sender, EventArgs e)  {
            try {
                PrinevikDBWebPage p = (PrinevikDBWebPage)getSelectedPage();
                p.UseTemplate = !p.UseTemplate;
                uc_WebPage1.ReloadData();
                updateWebPageListX(p, false);
            } catch (Exception) { }
        }

        /// <summary>
        /// Each of the sub-page handlers that follow uses the Checked value set by the popup
        /// handler. A check means all sub-pages had the flag, so the click clears it on all of
        /// them; otherwise it sets it on all of them. For example, if two of three sub-pages are
        /// finished, the mark is unchecked and all three become finished.
        /// </summary>
        private void ctxSubPagePublish_Click(object sender, EventArgs e) {
            try {
                PrinevikINavBarItem p = getSelectedPage();
                foreach (PrinevikINavBarItem c in p.SubPages) c.Finished = !ctxSubPagePublish.Checked;
                uc_WebPage1.ReloadData();
                updateWebPageListX(p, false);
            } catch (Exception) { }
        }

        private void ctxSubPageIncOnNavBar_Click(object sender, EventArgs e) {
            try {
                PrinevikINavBarItem p = getSelectedPage();
                foreach (PrinevikINavBarItem c in p.SubPages) c.ShowOnMenu = !ctxSubPageIncOnNavBar.Checked;
                uc_WebPage1.ReloadData();
                updateWebPageListX(p, false);
            } catch (Exception) { }
        }

        private void ctxSubPageIncOnSitemap_Click(object sender, EventArgs e) {
            try {
                PrinevikINavBarItem p = getSelectedPage();
                foreach (PrinevikINavBarItem c in p.SubPages) c.ShowOnSiteMap = !ctxSubPageIncOnSitemap.Checked;
                uc_WebPage1.ReloadData();
                updateWebPageListX(p, false);
            } catch (Exception) { }
        }

        private void ctxSubPageIncOnPageFooter_Click(object sender, EventArgs e) {
            try {
                PrinevikINavBarItem p = getSelectedPage();
                foreach (PrinevikINavBarItem c in p.SubPages) c.ShowOnPageFooter = !ctxSubPageIncOnPageFooter.Checked;
                uc_WebPage1.ReloadData();
                updateWebPageListX(p, false);
            } catch (Exception) { }
        }

        private void ctxSubPageIncOnMainPanelFooter_Click(object sender, EventArgs e) {
            try {
                PrinevikINavBarItem p = getSelectedPage();
                foreach (PrinevikINavBarItem c in p.SubPages) c.ShowOnBodyFooter = !ctxSubPageIncOnMainPanelFooter.Checked;
                uc_WebPage1.ReloadData();
                updateWebPageListX(p, false);
            } catch (Exception) { }
        }

        private void ctxSubPageIgnoreLayout_Click(object sender, EventArgs e) {
            try {
                PrinevikINavBarItem p = getSelectedPage();
                // Not negated, unlike the other sub-page handlers, because this mark shows that no
                // sub-page uses the template. Checked turns UseTemplate on for every sub-page that
                // is a web page, and unchecked turns it off. Categories and links are skipped.
                foreach (PrinevikINavBarItem c in p.SubPages) if(c is PrinevikDBWebPage) ((PrinevikDBWebPage)c).UseTemplate = ctxSubPageIgnoreLayout.Checked;
                uc_WebPage1.ReloadData();
                updateWebPageListX(p, false);
            } catch (Exception) { }
        }

        /// <summary>
        /// The wizard gets the selected web page, or null when the selection is a category, a link
        /// or nothing. The list is rebuilt only when the wizard returns true.
        /// </summary>
        private void ctxMultiPageCreator_Click(object sender, EventArgs e) {
            PrinevikDBWebPage p = null;
            PrinevikINavBarItem pp = getSelectedPage();
            if (pp is PrinevikDBWebPage) p = (PrinevikDBWebPage)pp;
            if (frmMPCWizard.ShowDialog(this, this, p)) updateWebPageListX(pp, true);
        }

        /// <summary>
        /// Opens the article entry form prefilled with the page title. On OK, the form's HTML
        /// replaces the page body and its name replaces the title. The form is disposed and the
        /// editor reloaded whether or not OK was chosen. A selection that is not a web page makes
        /// the cast throw, and the exception is swallowed.
        /// </summary>
        private void ctxEditArticle_Click(object sender, EventArgs e) {
            try {
                PrinevikDBWebPage cnb = (PrinevikDBWebPage)getSelectedPage();
                PrinevikTemplatePage fpe = new frmArticlePageEntry();
                fpe.Uc_Ws = this;
                fpe.PageName = cnb.Title;
                if (fpe.ShowDialog(this) == DialogResult.OK) {
                    cnb.BodyHtml = fpe.Html;
                    cnb.Title = fpe.PageName;
                }
                fpe.Dispose();
                uc_WebPage1.ReloadData();
                updateWebPageListX(cnb, false);
            } catch (Exception) { }
        }

        /// <summary>
        /// Same flow as article editing, but with the product entry form.
        /// </summary>
        private void ctxEditProduct_Click(object sender, EventArgs e) {
            try {
                PrinevikDBWebPage cnb = (PrinevikDBWebPage)getSelectedPage();
                PrinevikTemplatePage fpe = new frmProductPageEntry();
                fpe.Uc_Ws = this;
                fpe.PageName = cnb.Title;
                if (fpe.ShowDialog(this) == DialogResult.OK) {
                    cnb.BodyHtml = fpe.Html;
                    cnb.Title = fpe.PageName;
                }
                fpe.Dispose();
                uc_WebPage1.ReloadData();
                updateWebPageListX(cnb, false);
            } catch (Exception) { }
        }

        /// <summary>
        /// The context menu's delete runs the same code as the delete button.
        /// </summary>
        private void ctxDelete_Click(object sender, EventArgs e) {
            cmdDeletePage_Click(sender, e);
        }

        private void ctxAddBlank_Click(object sender, EventArgs e) {
            // Passes false to cmdAddPage_Click. ctxAddPageBlank_Click makes the same call with
            // true.
            cmdAddPage_Click(sender, e, false);
        }

        /// <summary>
        /// A page is added only when the form returns OK; the form is disposed either way. This
        /// menu's add handlers pass false as the last argument, and the ctxAddPage ones pass true.
        /// </summary>
        private void ctxAddArticle_Click(object sender, EventArgs e) {
            PrinevikTemplatePage fpe = new frmArticlePageEntry();
            fpe.Uc_Ws = this;
            if (fpe.ShowDialog(this) == DialogResult.OK)
                uc_PageAdding1_AddTemplateWebPage_Clicked(sender, new uc_PageAdding.AddTemplateWebPageEventArgs(fpe.PageName, fpe.Html), false);
            fpe.Dispose();
        }

        private void ctxAddProduct_Click(object sender, EventArgs e) {
            PrinevikTemplatePage fpe = new frmProductPageEntry();
            fpe.Uc_Ws = this;
            if (fpe.ShowDialog(this) == DialogResult.OK)
                uc_PageAdding1_AddTemplateWebPage_Clicked(sender, new uc_PageAdding.AddTemplateWebPageEventArgs(fpe.PageName, fpe.Html), false);
            fpe.Dispose();
        }

        private void ctxAddExtLink_Click(object sender, EventArgs e) {
            // With false, the new link goes under the selected page, or at top level when the
            // selection is not a web page.
            uc_PageAdding1_AddExternalLink_Clicked(sender, e, false);
        }

        private void uc_PageAdding1_MPCW_Clicked(object sender, EventArgs e) {
            // The page-adding panel's wizard button runs the context menu's multi-page creator
            // code.
            ctxMultiPageCreator_Click(sender, e);
        }

        private void ctxAddPageCategory_Click(object sender, EventArgs e) {
            // Shares the category prompt and creation code with the page-adding panel.
            uc_PageAdding1_AddCategory_Clicked(sender, e);
        }

        private void ctxAddPageExternalLink_Click(object sender, EventArgs e) {
            // With true, the new link gets the same parent as the selection.
            uc_PageAdding1_AddExternalLink_Clicked(sender, e, true);
        }

        /// <summary>
        /// Same as ctxAddProduct_Click, but passes true as the last argument.
        /// </summary>
        private void ctxAddPageProduct_Click(object sender, EventArgs e) {
            PrinevikTemplatePage fpe = new frmProductPageEntry();
            fpe.Uc_Ws = this;
            if (fpe.ShowDialog(this) == DialogResult.OK)
                uc_PageAdding1_AddTemplateWebPage_Clicked(sender, new uc_PageAdding.AddTemplateWebPageEventArgs(fpe.PageName, fpe.Html), true);
            fpe.Dispose();
        }

        /// <summary>
        /// Same as ctxAddArticle_Click, but passes true as the last argument.
        /// </summary>
        private void ctxAddPageArticle_Click(object sender, EventArgs e) {
            PrinevikTemplatePage fpe = new frmArticlePageEntry();
            fpe.Uc_Ws = this;
            if (fpe.ShowDialog(this) == DialogResult.OK)
                uc_PageAdding1_AddTemplateWebPage_Clicked(sender, new uc_PageAdding.AddTemplateWebPageEventArgs(fpe.PageName, fpe.Html), true);
            fpe.Dispose();
        }

        private void ctxAddPageBlank_Click(object sender, EventArgs e) {
            // Passes true, where ctxAddBlank_Click passes false for the same call.
            cmdAddPage_Click(sender, e, true);
        }
        #endregion
    }
}
