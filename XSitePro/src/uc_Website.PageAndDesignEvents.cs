/*
 * Event handlers for the website editor control keep the page list, the page ordering buttons, the
 * design and publishing fields and the site image files in step with the loaded website object ws.
 * The doEvents flag gates the handlers so that refilling controls from code does not write
 * half-set values back into ws, and buildingList keeps list rebuilds from being treated as user
 * selections. A selection change first saves the open page editor, then loads the newly selected
 * navigation item and works out which move and sub-page buttons apply. dataChanged copies every
 * field into ws and its SiteDesign under a lock on dataChanging, then refreshes the layout
 * preview. Adding, deleting, moving and re-parenting pages change ws first and then call
 * updateWebPageListX, which rebuilds the list and reselects an item.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Prinevik.XSPData;
using Prinevik.XSPData.Database;
using Prinevik.XSPData.Entity;
using Prinevik.XSPHtmlEdit; 
using Prinevik.XSPUtil;
using Prinevik.XSitePro.Sylavel;

namespace Prinevik.XSitePro {
    internal sealed partial class uc_Website : UserControl, PrinevikISubForm, PrinevikPinEditContainer {

        /// <summary>
        /// The list panel takes whatever width the page editor leaves, so a 900-pixel tab client
        /// area and a 650-pixel editor give the list 250 pixels.
        /// </summary>
        private void splitter1_SplitterMoved(object sender, SplitterEventArgs e) {
            pnlWebPageList.Width = tabWebsitePages.ClientSize.Width - uc_WebPage1.Width;
        }

        /// <summary>
        /// Runs on every selection change in the page list, and returns at once while buildingList
        /// is set, so a list rebuild neither saves nor reloads the editor.
        /// </summary>
        private void lstWebPages_SelectedIndexChanged(object sender, EventArgs e) {
            if (buildingList) return;
            // Saving before setWebpage writes the previous page's edits back before the editor is
            // pointed at another item; it is skipped while doEvents is off.
            if (doEvents) uc_WebPage1.SaveChanges();

            PrinevikINavBarItem select = getSelectedPage();
            if (select != null) {                
                // enable the buttons / tabs
                uc_WebPage1.Enabled = true;
                uc_WebPage1.setWebpage(select);
                uc_PageAdding1.DeleteEnabled = true;
                // Whether the item can move up or down is decided by the item itself, not by its
                // row position.
                cmdPageUp.Enabled = select.canMoveUp();
                cmdPageDown.Enabled = select.canMoveDown();

                // the move-up / move-down buttons move the single 'page' / category which is selected
                // BUT when the user clicks the "make-sub-page" button, it moves that page and all it's children
                // So when sub-paging - we need to move the whole block to make a sub-block
                if (select is PrinevikDBNavBarCategory) {
                    cmdMakeSubpage.Enabled = false;
                    cmdUnMakeSubpage.Enabled = false;
                }
                else {
                    // Make-sub-page is enabled only if walking upward through ws.NavBarItems from
                    // the selection reaches a page with the same parent before reaching a
                    // category; offset -1 is the item directly above, -2 the one above that.
                    // cmdMakeSubpage_Click repeats this same walk, so the button state and the
                    // action agree.
                    int offset = -1;
                    cmdMakeSubpage.Enabled = false;

                    // getSelectedPage returns null when the item at the offset cannot be fetched,
                    // which ends the walk; items that are neither pages nor categories are passed
                    // over and the walk goes on.
                    for (PrinevikINavBarItem test = getSelectedPage(offset); test != null; test = getSelectedPage(--offset)) {
                        if (test is PrinevikDBWebPage) {
                            if (select.WebPage_Parent == ((PrinevikDBWebPage)test).WebPage_Parent) {
                                cmdMakeSubpage.Enabled = true;
                                break;
                            }
                        }
                        else if (test is PrinevikDBNavBarCategory) break;                        
                    }
                    // Any page that has a parent can be moved back out of it.
                    cmdUnMakeSubpage.Enabled = (select.WebPage_Parent != null);
                }
            }
            else {
                // With nothing selected, the editor is emptied and disabled and every page button
                // is turned off.
                uc_WebPage1.Enabled = false;
                uc_WebPage1.setWebpage(null);
                cmdPageDown.Enabled = false;
                cmdPageUp.Enabled = false;
                uc_PageAdding1.DeleteEnabled = false;
                cmdMakeSubpage.Enabled = false;
                cmdUnMakeSubpage.Enabled = false;
            }
            // Focus goes back to the list and the focused row is scrolled into view before
            // refocusPinEdit runs.
            lstWebPages.Focus(); 
            if (lstWebPages.FocusedItem != null) lstWebPages.FocusedItem.EnsureVisible();
            refocusPinEdit();
        }

        public bool WebPageIsSelected {
            get {                
                // True only when a row is selected and the pages tab is the one showing; a
                // selection left behind on a hidden tab counts as false.
                if (lstWebPages.SelectedIndices.Count == 0) return false;
                else if (tabControl1.SelectedTab == tabWebsitePages) return true;
                else return false;
            }
        }

        private PrinevikINavBarItem getSelectedPage() { return getSelectedPage(0); }
        /// <summary>
        /// The first selected row's Tag holds the navigation item. A non-zero offset looks that
        /// item up in ws.NavBarItems and returns its neighbour that many places away, so offset -1
        /// with the selection at index 3 gives index 2. Any exception, such as a bad cast or an
        /// index outside the list, gives null, which callers read as no item.
        /// </summary>
        private PrinevikINavBarItem getSelectedPage(int offset) {
            if (lstWebPages.SelectedIndices.Count == 0) return null;
            else {
                try {
                    PrinevikINavBarItem item = (PrinevikINavBarItem)lstWebPages.SelectedItems[0].Tag;
                    if (offset == 0 || item == null) return item;
                    int index = ws.NavBarItems.IndexOf(item) + offset;
                    return (PrinevikINavBarItem)ws.NavBarItems[index];
                }
                catch (Exception) { return null; }
            }
        }

        public void updateCboHeaderGraphic() {
            // Turning doEvents off keeps the clearing and reselecting of the combos from firing
            // dataChanged and overwriting SiteDesign. The earlier value is restored rather than
            // set to true, so when addAnImage has already turned it off it stays off until
            // addAnImage turns it back on.
            bool temp = doEvents; doEvents = false;
           
            string dir = ws.DataDir;
            // Creating the folder first lets GetFiles work for a site that has no data folder yet.
            if (!System.IO.Directory.Exists(dir)) System.IO.Directory.CreateDirectory(dir);
            string[] list = System.IO.Directory.GetFiles(dir);
            // Full paths are cut down to bare file names because the combos and SiteDesign hold
            // names only; addAnImage rebuilds the path as ws.DataDir plus the name.
            for (int i = 0; i < list.Length; i++) list[i] = System.IO.Path.GetFileName(list[i]);
            Array.Sort(list);

            cboHeaderGraphic.Items.Clear();
            // The empty first entry in each combo is how the user picks no image.
            cboHeaderGraphic.Items.Add("");
            cboHeaderGraphic.Items.AddRange(list);

            cboLeftBgGraphic.Items.Clear();
            cboLeftBgGraphic.Items.Add("");
            cboLeftBgGraphic.Items.AddRange(list);

            cboMainBgGraphic.Items.Clear();
            cboMainBgGraphic.Items.Add("");
            cboMainBgGraphic.Items.AddRange(list);
            
            cboRightBgGraphic.Items.Clear();
            cboRightBgGraphic.Items.Add("");
            cboRightBgGraphic.Items.AddRange(list);
            
            cboMarginBgGraphic.Items.Clear();
            cboMarginBgGraphic.Items.Add("");
            cboMarginBgGraphic.Items.AddRange(list);

            cboFooterBgImage.Items.Clear();
            cboFooterBgImage.Items.Add("");
            cboFooterBgImage.Items.AddRange(list);         

            // Each combo is then set back to the file name already stored in SiteDesign.
            cboHeaderGraphic.SelectedItem = ws.SiteDesign.HeaderGraphic;
            cboLeftBgGraphic.SelectedItem = ws.SiteDesign.LeftBgGraphic;
            cboMainBgGraphic.SelectedItem = ws.SiteDesign.MainBgGraphic;
            cboRightBgGraphic.SelectedItem = ws.SiteDesign.RightBgGraphic;
            cboMarginBgGraphic.SelectedItem = ws.SiteDesign.MarginBgGraphic;
            cboFooterBgImage.SelectedItem = ws.SiteDesign.FooterBgImage;

            doEvents = temp;
        }

        /// <summary>
        /// Shared change handler for the design, details and publishing controls: it copies every
        /// one of them into ws on each change, not only the control that fired. Nothing happens
        /// when no website is loaded or while doEvents is off.
        /// </summary>
        private void dataChanged(object sender, EventArgs e) {
            if (ws != null && doEvents) {
                lock (dataChanging) {
                    // details
                    ws.Notes = txtWebsiteNotes.Text;
                    ws.LinkTitle = txtWebsiteLinkTitle.Text;
                    ws.LinkDescription = txtWebsiteLinkDesc.Text;
                    // Commas become line breaks, with ", " replaced first so no leading spaces
                    // remain: "red, blue,green" becomes "red", "blue" and "green" on three lines.
                    ws.MetaKeywords = txtKeywords.Text.Replace(", ", Environment.NewLine).Replace(",", Environment.NewLine);

                    // hedder
                    ws.SiteDesign.HeaderBgColor = colorHeader.ColorName;
                    ws.SiteDesign.HeaderGraphic = cboHeaderGraphic.Text;
                    // Alignment is stored as text, and "Center" is used whenever neither the left
                    // nor the right option is checked.
                    if (rdoImageLeft.Checked) ws.SiteDesign.ImageAlign = "Left";
                    else if (rdoImageRight.Checked) ws.SiteDesign.ImageAlign = "Right";
                    else ws.SiteDesign.ImageAlign = "Center";
                    ws.SiteDesign.HeaderImageAltText = txtHeadImageAltText.Text;
                    ws.SiteDesign.UseCustomHeader = chkCustomHtml.Checked;
                    ws.SiteDesign.HeaderFont = fntHeader.Text;
                    // The font size combos hold font description objects, and their HtmlString is
                    // what gets stored; with nothing selected an empty string is stored.
                    if (cboFontSizeHeader.SelectedItem != null) ws.SiteDesign.HeaderFontSize = ((PrinevikFontList.PrinevikFontDesc)cboFontSizeHeader.SelectedItem).HtmlString;
                    else ws.SiteDesign.HeaderFontSize = "";
                    ws.SiteDesign.HeaderFontColor = colorHeaderFont.ColorName;
                    ws.SiteDesign.HeaderHeight = numHeaderHeight.Number;
                    ws.SiteDesign.HeaderPadding = numHeaderPadding.Number;

                    // body
                    ws.SiteDesign.BodyBgColor = colorMain.ColorName;
                    ws.SiteDesign.LeftBgColor = colorLeft.ColorName;
                    ws.SiteDesign.LeftWidth = numLeftWidth.Number;
                    ws.SiteDesign.BodyWidth = numMainWidth.Number;
                    ws.SiteDesign.RightWidth = numRightWidth.Number;
                    // LeftJustified is true when the right-margin option is checked.
                    ws.SiteDesign.LeftJustified = rdoRightMargin.Checked;
                    ws.SiteDesign.RightBgColor = colorRight.ColorName;
                    ws.SiteDesign.BgColor = colorMargins.ColorName;

                    // publish details
                    ws.PublishingDetail.FtpServer = txtFtpServer.Text;
                    ws.PublishingDetail.FtpUsername = txtFtpUsername.Text;
                    ws.PublishingDetail.FtpPassword = txtFtpPassword.Text;
                    ws.PublishingDetail.FtpDirectory = txtFtpDirectory.Text;
                    ws.PublishingDetail.UsePassiveMode = chkFtpPassive.Checked;
                    ws.PublishingDetail.DomainName = txtDomainName.Text;
                    ws.PublishingDetail.HomeDirectory = txtHomeDirectory.Text;

                    // tempplate tab
                    ws.SiteDesign.LeftPadding = numLeftPadding.Number;
                    ws.SiteDesign.RightPadding = numRightPadding.Number;
                    ws.SiteDesign.MainPadding = numMainPadding.Number;
                    if (cboLeftFontSize.SelectedItem != null) ws.SiteDesign.LeftFontSize = ((PrinevikFontList.PrinevikFontDesc)cboLeftFontSize.SelectedItem).HtmlString;
                    else ws.SiteDesign.LeftFontSize = "";
                    if (cboMainFontSize.SelectedItem != null) ws.SiteDesign.MainFontSize = ((PrinevikFontList.PrinevikFontDesc)cboMainFontSize.SelectedItem).HtmlString;
                    else ws.SiteDesign.MainFontSize = "";
                    if (cboRightFontSize.SelectedItem != null) ws.SiteDesign.RightFontSize = ((PrinevikFontList.PrinevikFontDesc)cboRightFontSize.SelectedItem).HtmlString;
                    else ws.SiteDesign.RightFontSize = "";
                    ws.SiteDesign.LeftFont = fntComboLeft.Text;
                    ws.SiteDesign.RightFont = fntComboRight.Text;
                    ws.SiteDesign.MainFont = fntComboMain.Text;
                    ws.SiteDesign.LeftFontColor = colorFntLeft.ColorName;
                    ws.SiteDesign.RightFontColor = colorFntRight.ColorName;
                    ws.SiteDesign.MainFontColor = colorFntMain.ColorName;

                    // The site counts as live unless the development option is checked.
                    ws.Live = !rdoGeneratedDevel.Checked;
                    ws.ExtraMetaData = "";
                    if (txtAuthor.Text.Length > 0) ws.ExtraMetaData += "|Author¬" + txtAuthor.Text;
                    if (txtCopyright.Text.Length > 0) ws.ExtraMetaData += "|Copyright¬" + txtCopyright.Text;

                    // footer tab
                    ws.SiteDesign.FooterBgColor = colorFooter.ColorName;
                    ws.SiteDesign.FooterFont = fntComboFooter.Text;
                    ws.SiteDesign.FooterFontColor = colorFntFooter.ColorName;
                    if (cboFooterFontSize.SelectedItem != null) ws.SiteDesign.FooterFontSize = ((PrinevikFontList.PrinevikFontDesc)cboFooterFontSize.SelectedItem).HtmlString;
                    else ws.SiteDesign.FooterFontSize = "";
                    ws.SiteDesign.FooterPadding = numFooterPadding.Number;
                    // The footer image and the column background images are read from
                    // SelectedItem, so with no selection the stored value is null rather than the
                    // combo text.
                    ws.SiteDesign.FooterBgImage = (string)cboFooterBgImage.SelectedItem;
                    ws.SiteDesign.FooterHeight = numFooterHeight.Number;

                    ws.SiteDesign.BodyFooterFont = fntComboBodyFooter.Text;
                    ws.SiteDesign.BodyFooterFontColor = colorBodyFooterFont.ColorName;
                    if (cboBodyFooterFontSize.SelectedItem != null) ws.SiteDesign.BodyFooterFontSize = ((PrinevikFontList.PrinevikFontDesc)cboBodyFooterFontSize.SelectedItem).HtmlString;
                    else ws.SiteDesign.BodyFooterFontSize = "";
                    ws.SiteDesign.BodyFooterPadding = numBodyFooterPadding.Number;
                    ws.SiteDesign.BodyFooterHeight = numBodyFooterHeight.Number;

                    ws.SiteDesign.LeftBgGraphic = (string)cboLeftBgGraphic.SelectedItem;
                    ws.SiteDesign.RightBgGraphic = (string)cboRightBgGraphic.SelectedItem;
                    ws.SiteDesign.MarginBgGraphic = (string)cboMarginBgGraphic.SelectedItem;
                    ws.SiteDesign.MainBgGraphic = (string)cboMainBgGraphic.SelectedItem;

                    ws.SiteDesign.TopMargin = numTopMagin.Number;
                    ws.SiteDesign.BottomMargin = numBottomMargin.Number;

                    // Once the model is updated, setPanels refreshes the layout panels, and
                    // setDemoColors refreshes the preview colours unless the site is
                    // non-generated.
                    setPanels();
                    if (!ws.NonGenerated) setDemoColors();
                }
            }
        }

        private void colorHeaderBackground_ColorChanged(object sender, ColorChangedEventArgs e) {
            // Colour picker changes go through the same full copy as every other field.
            dataChanged(sender, e);
        }

        private void cmdAddPage_Click(object sender, EventArgs e) { cmdAddPage_Click(sender, e, true); }
        /// <summary>
        /// Asks for a title until it is non-empty and not used by any page, or until the user
        /// cancels, which shows as null. With useParentOfCurrent set, the new page becomes a
        /// sibling of the selection and shares its parent. Without it, the page becomes a child of
        /// the selected page, or a top-level page if the selection is not a page. The button
        /// handler passes true.
        /// </summary>
        private void cmdAddPage_Click(object sender, EventArgs e, bool useParentOfCurrent) {
            if (ws == null) return;

            string name = "";
            string error = "Please enter a name for the new page";
            // error is both the prompt text and the loop test; the loop ends only once no error is
            // found. Titles are compared with ==, so the check is case-sensitive.
            while (error.Length > 0) {
                name = PrinevikInputBox.Show(this, error, "New Webpage", "");
                if (name == null) return;
                else {
                    error = "";
                    if (name.Length == 0) error = "The name cannot be blank";
                    else {
                        foreach (PrinevikDBWebPage page in ws.WebPages) {
                            if (page.Title == name) {
                                error = "That name is already being used";
                                break;
                            }
                        }
                    }
                }
            }

            // The key is assigned and the website defaults applied before the title is set.
            PrinevikDBWebPage webPage = new PrinevikDBWebPage();
            webPage.assignKeyTable();
            webPage.setDefaults(ws);
            webPage.Title = name;

            PrinevikINavBarItem current = getSelectedPage();
            PrinevikDBWebPage parent = null;
            if (useParentOfCurrent && current != null) parent = current.WebPage_Parent;
            else if (!useParentOfCurrent && current is PrinevikDBWebPage) parent = (PrinevikDBWebPage)current;
            webPage.WebPage_Parent = parent;

            // The page is added to ws before the list is rebuilt, so updateWebPageListX can find
            // and select it; the editor is first moved to its first tab.
            ws.addWebpage(webPage);

            uc_WebPage1.changeToFirstTab();
            updateWebPageListX(webPage, true);
        }

        private void cmdDeletePage_Click(object sender, EventArgs e) {
            // Deletion asks for confirmation, with No as the default button. Each kind of item is
            // removed from its own list in ws and recorded in the matching Deleted list.
            PrinevikINavBarItem current = getSelectedPage();
            if (current != null) {
                // are you sure?
                if (MessageBox.Show(this, "Are you sure you want to delete " + current.getMenuText(), "Delete Page", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2)
                    != DialogResult.Yes) return;

                if (current is PrinevikDBNavBarCategory) {
                    ws.removeNavBarCategory((PrinevikDBNavBarCategory)current);
                    ws.DeletedNavBarCategories.Add(current);
                }
                else if (current is PrinevikDBNavBarLink) {
                    ws.removeNavBarLink((PrinevikDBNavBarLink)current);
                    ws.DeletedNavBarLinks.Add(current);
                }
                else if (current is PrinevikDBWebPage) {

                    // update any pages with this page as the parent
                    foreach(PrinevikINavBarItem temp in ws.NavBarItems) {
                        // Children of the deleted page move up to its parent, so with A > B > C,
                        // deleting B makes C a child of A.
                        if (temp.WebPage_Parent == current) temp.WebPage_Parent = current.WebPage_Parent;
                    }

                    ws.removeWebpage((PrinevikDBWebPage)current);
                    ws.DeletedPages.Add(current);


                    // update the popups
                    foreach (PrinevikDBPopup popup in ws.Popups) {
                        // The page is removed from each popup's show list and stop list; a failed
                        // Remove is ignored, so one popup cannot stop the loop.
                        try {
                            popup.WebPages.Remove((PrinevikDBWebPage)current);
                        }
                        catch (Exception) { }
                        try {
                            popup.StopPages.Remove((PrinevikDBWebPage)current);
                        }
                        catch (Exception) { }
                    }

                    // update the redirect pages
                    foreach (PrinevikDBRedirectPage rdpage in ws.RedirectPages) {
                        // Redirects that point at the deleted page are moved, in this order, to
                        // its parent, to the home page if that is not the deleted page, to the
                        // first page in ws.WebPages, or to nothing.
                        if (rdpage.WebPage_Target == current) {
                            if (current.WebPage_Parent != null) rdpage.WebPage_Target = current.WebPage_Parent;
                            else if (ws.getHomePage() != null && ws.getHomePage() != current) rdpage.WebPage_Target = ws.getHomePage();
                            else if (ws.WebPages.Count > 0) rdpage.WebPage_Target = (PrinevikDBWebPage)ws.WebPages[0];
                            else rdpage.WebPage_Target = null;
                        }
                    }
                }
                // The list is rebuilt with no item to reselect.
                updateWebPageListX(null, true);
            }
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
            // Coming back to the pages tab rebuilds the previews and resets the designer. Leaving
            // it saves the page editor, refreshes the demo colours on the template tab and resizes
            // the panel on the information tab. Memory is flushed after any switch made while
            // doEvents is on.
            if (doEvents) { 
                if (tabControl1.SelectedTab == tabWebsitePages) { 
                    uc_WebPage1.rebuildPreviews(ws, true);
                    uc_WebPage1.ResetDesigner();
                }
                else {                   
                    uc_WebPage1.SaveChanges();

                    if (tabControl1.SelectedTab == tabHtmlTemplate) setDemoColors();
                    else if (tabControl1.SelectedTab == tabWebsiteInformation) {
                        uc_WebPage1.SaveChanges();
                        // The left details panel takes half the tab width, so an 800-pixel tab
                        // gives it 400 pixels.
                        pnlSiteDetailsLeft.Width = tabWebsiteInformation.ClientSize.Width / 2;
                    }                    
                }
                PrinevikGarbageCollect.FlushMemory();            
            }
        }
       
        // --=====================-- canned header & footer --=====================--

        private void chkCustomHtml_CheckedChanged(object sender, EventArgs e) {
            // The header graphic panel and the custom HTML panel are enabled one at a time; the
            // choice is then stored through dataChanged.
            pnlHeaderGraphic.Enabled = !chkCustomHtml.Checked;
            pnlCustomHeader.Enabled = chkCustomHtml.Checked;
            dataChanged(sender, e);
        }

        private void cmdCustomHeaderEdit_Click(object sender, EventArgs e) {           
            // Opens the editor only when the custom header is chosen, passing the header colours,
            // font, padding, height, total width and graphic so the edit view matches the header;
            // the result replaces HeaderHtml.
            if (ws != null && chkCustomHtml.Checked) {
                ws.SiteDesign.HeaderHtml = frmPinEdit.editText(this, this, ws.SiteDesign.HeaderHtml, "Header Html", null,
                    ws.SiteDesign.HeaderBgColor, ws.SiteDesign.HeaderFont, ws.SiteDesign.HeaderFontColor,
                    ws.SiteDesign.HeaderFontSize, ws.SiteDesign.HeaderPadding, ws.SiteDesign.HeaderHeight, ws.SiteDesign.TotalWidth,
                    ws.SiteDesign.HeaderGraphic, PINEDIT_INCLUDE_MENU.LINKS, true);
                setDemoColors();
            }
        }

        // --=====================-- publish details --=====================--

        private void cmdTestFtp_Click(object sender, EventArgs e) {
            // dataChanged runs first so the login test uses what is in the text boxes now rather
            // than the last stored values.
            dataChanged(sender, e);
            PrinevikFtpUpload.testFtpLogin(ws.PublishingDetail.FtpServer, ws.PublishingDetail.FtpUsername,
                ws.PublishingDetail.FtpPassword, ws.PublishingDetail.UsePassiveMode);
        }

        private void cmdViewWebsite_Click(object sender, EventArgs e) {
            // Opens the site's root URL.
            PrinevikData.the.OpenWebPage(ws.getRootUrl());
        }


        private void cmdPageUp_Click(object sender, EventArgs e) {
            // The item moves itself, and then the list is rebuilt with the moved item selected,
            // which also recomputes the button states.
            PrinevikINavBarItem current = getSelectedPage();
            if (current == null) return;
            current.moveUp();
            updateWebPageListX(current, true);
        }

        private void cmdPageDown_Click(object sender, EventArgs e) {
            PrinevikINavBarItem current = getSelectedPage();
            if (current == null) return;
            current.moveDown();
            updateWebPageListX(current, true);
        }        

        // --=====================-- Image Add --=====================--
       
        // ==============--  files  --==============

        public object addAnImage(object oldFilename) {
            // get the files
            openFileDialog1.Filter = "Images|*.gif;*.jpg;*.jpeg|All files|*.*";
            // Lets the user pick one image and copies it under the same name into both the site
            // data folder and the preview folder, then refreshes the image combos and the file
            // list. It returns the bare file name for the caller to select. On cancel or error it
            // returns oldFilename, so the caller's combo keeps its value. If the file already
            // exists and the user declines to overwrite, the name is still returned and the
            // existing file is used.
            openFileDialog1.Multiselect = false;
            DialogResult result = openFileDialog1.ShowDialog(this);
            if (result == DialogResult.OK) {

                // hold off the updates to stop errors
                doEvents = false;
                // doEvents stays off while the combos are refilled, so dataChanged cannot fire
                // with half-filled lists; it is turned back on in both the success and the error
                // path.
                try {
                    string origFile = openFileDialog1.FileName;
                    string name = System.IO.Path.GetFileName(origFile);
                    string destFile = ws.DataDir + name;
                    string previewDest = PrinevikData.the.PreviewFolder + name;
                    
                    // check if we are over-writing an old file
                    if (System.IO.File.Exists(destFile)) {
                        // An existing file is replaced in both folders only after the user answers
                        // Yes.
                        if (MessageBox.Show(this, "Do you want to overwrite the file " + name, "Overwrite?", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                            System.IO.File.Copy(origFile, destFile, true);
                            System.IO.File.Copy(origFile, previewDest, true);
                        }
                    }
                    else {
                        System.IO.File.Copy(origFile, destFile);
                        System.IO.File.Copy(origFile, previewDest);
                    }

                    updateCboHeaderGraphic();
                    updateFileList(null);
                    doEvents = true;
                    return name;
                }
                catch (Exception ex) {
                    doEvents = true;
                    MessageBox.Show(this, ex.Message);
                }                
            }
            return oldFilename;
        }

        /// <summary>
        /// Copies a given file into the data and preview folders without a file dialog. If the file
        /// already exists and overwrite is false, the CRCs of the source and the existing copy are
        /// compared, and the user is asked only when they differ, so identical files are left
        /// alone. A new file, or overwrite set to true, is copied straight away.
        /// </summary>
        public void addImage(string filePath, bool overwrite) {

            // hold off the updates to stop errors
            doEvents = false;
            try {
                string name = System.IO.Path.GetFileName(filePath);
                string destFile = ws.DataDir + name;
                string previewDest = PrinevikData.the.PreviewFolder + name;
                
                // check if we are over-writing an old file
                if (System.IO.File.Exists(destFile) && !overwrite) {
                    // get crc values
                    System.IO.FileInfo info = new System.IO.FileInfo(filePath);
                    long newCR = PrinevikCrc.CRC(info);
                    info = new System.IO.FileInfo(destFile);
                    long oldCR = PrinevikCrc.CRC(info);
                    if (newCR != oldCR) {
                        if (MessageBox.Show("Do you want to overwrite the file " + name, "Overwrite?", MessageBoxButtons.YesNo) == DialogResult.Yes) {
                            System.IO.File.Copy(filePath, destFile, true);
                            System.IO.File.Copy(filePath, previewDest, true);
                        }
                    }
                }
                else {
                    System.IO.File.Copy(filePath, destFile, true);
                    System.IO.File.Copy(filePath, previewDest, true);
                }

                updateCboHeaderGraphic();
                updateFileList(null);
                doEvents = true;
            }
            catch (Exception ex) {
                doEvents = true;
                MessageBox.Show(this, ex.Message);
            }
        }

        // ==============--  Images  --==============

        private void cmdFindHeaderGraphic_Click(object sender, EventArgs e) {
            // Each browse button passes its current selection, so a cancelled or failed pick
            // leaves the combo as it was.
            cboHeaderGraphic.SelectedItem = addAnImage(cboHeaderGraphic.SelectedItem);
        }
        
        private void cmdLeftBgGraphic_Click(object sender, EventArgs e) {
            cboLeftBgGraphic.SelectedItem = addAnImage(cboLeftBgGraphic.SelectedItem);
        }
        private void cmdMainBgGraphic_Click(object sender, EventArgs e) {
            cboMainBgGraphic.SelectedItem = addAnImage(cboMainBgGraphic.SelectedItem);
        }
        private void cmdRightBgGraphic_Click(object sender, EventArgs e) {
            cboRightBgGraphic.SelectedItem = addAnImage(cboRightBgGraphic.SelectedItem);
        }
        private void cmdMarginBgGraphic_Click(object sender, EventArgs e) {
            cboMarginBgGraphic.SelectedItem = addAnImage(cboMarginBgGraphic.SelectedItem);
        }

        /// <summary>
        /// Builds a page from a template: title and body HTML come from the event args, and the
        /// parent is chosen by the same sibling-or-child rule as cmdAddPage_Click. Here the page is
        /// added to ws before its parent and body are set.
        /// </summary>
        private void uc_PageAdding1_AddTemplateWebPage_Clicked(object sender, uc_PageAdding.AddTemplateWebPageEventArgs e, bool useParentOfCurrentPage) {
            // create a webpage with all the generic attributes
            PrinevikDBWebPage webPage = new PrinevikDBWebPage();
            webPage.assignKeyTable();
            webPage.setDefaults(ws);
            webPage.Title = e.PageName;
            ws.addWebpage(webPage);

            // and now update it with the content we want
            webPage.BodyHtml = e.Html;

            PrinevikINavBarItem current = getSelectedPage();
            PrinevikDBWebPage parent = null;
            if (useParentOfCurrentPage && current != null) parent = current.WebPage_Parent;
            else if (!useParentOfCurrentPage && current is PrinevikDBWebPage) parent = (PrinevikDBWebPage)current;
            webPage.WebPage_Parent = parent;

            uc_WebPage1.changeToFirstTab();
            updateWebPageListX(webPage, true);
        }

        private void cmdRightHtmlEdit_Click(object sender, EventArgs e) {
            if (ws != null) { 
                // The right column is edited at height "100%" and at the column width, with no
                // menu included.
                ws.SiteDesign.RightHandHtml = frmPinEdit.editText(this, this, ws.SiteDesign.RightHandHtml, "Html For Right Hand Column", null,
                    ws.SiteDesign.RightBgColor, ws.SiteDesign.RightFont, ws.SiteDesign.RightFontColor,
                    ws.SiteDesign.RightFontSize, ws.SiteDesign.RightPadding, "100%", ws.SiteDesign.RightWidth,
                    ws.SiteDesign.RightBgGraphic, PINEDIT_INCLUDE_MENU.NONE, true);
                setDemoColors();
            }
        }

        private void cmdLeftHtmlEdit_Click(object sender, EventArgs e) {
            if (ws != null) {
                // make sure the <LINKS_MENU> is in the LeftTopHtml iff ws.SiteDesign.IncludeLinksOnLeft
                if (ws.SiteDesign.IncludeLinksOnLeft) {
                    // The links menu marker is kept in step with IncludeLinksOnLeft before
                    // editing: it is appended once when missing, and every copy is removed when
                    // the option is off.
                    if (ws.SiteDesign.LeftTopHtml.IndexOf("<<LINKS_MENU>>") == -1) ws.SiteDesign.LeftTopHtml += "<<LINKS_MENU>>";
                }
                else ws.SiteDesign.LeftTopHtml = ws.SiteDesign.LeftTopHtml.Replace("<<LINKS_MENU>>", "");

                // ok, and now the actual editing
                ws.SiteDesign.LeftTopHtml = frmPinEdit.editText(this, this, ws.SiteDesign.LeftTopHtml, "Html For Left Hand Column", null,
                    ws.SiteDesign.LeftBgColor, ws.SiteDesign.LeftFont, ws.SiteDesign.LeftFontColor,
                    ws.SiteDesign.LeftFontSize, ws.SiteDesign.LeftPadding, "100%", ws.SiteDesign.LeftWidth,
                    ws.SiteDesign.LeftBgGraphic, PINEDIT_INCLUDE_MENU.NONE, true);
                setDemoColors();
            }
        }

        private void cmdFooterBgSearch_Click(object sender, EventArgs e) {
            // Same browse-and-select pattern as the other image buttons, for the footer
            // background.
            cboFooterBgImage.SelectedItem = addAnImage(cboFooterBgImage.SelectedItem);
        }

        private void cmdEditFooterHtml_Click(object sender, EventArgs e) {
            if (ws != null) {
                // make sure the PAGE_FOOTER_MENU is in the FooterTopHtml iff ws.SiteDesign.IncludeFooterPageLinks
                if (ws.SiteDesign.IncludeFooterPageLinks) {
                    // The footer menu marker is kept in step with IncludeFooterPageLinks in the
                    // same way before the footer HTML is edited.
                    if (ws.SiteDesign.FooterTopHtml.IndexOf("<<PAGE_FOOTER_MENU>>") == -1) ws.SiteDesign.FooterTopHtml += "<<PAGE_FOOTER_MENU>>";
                }
                else ws.SiteDesign.FooterTopHtml = ws.SiteDesign.FooterTopHtml.Replace("<<PAGE_FOOTER_MENU>>", "");

                // ok, and now the actual editing                
                ws.SiteDesign.FooterTopHtml = frmPinEdit.editText(this, this, ws.SiteDesign.FooterTopHtml, "Html For Page Footer", null,
                    ws.SiteDesign.FooterBgColor, ws.SiteDesign.FooterFont, ws.SiteDesign.FooterFontColor,
                    ws.SiteDesign.FooterFontSize, ws.SiteDesign.FooterPadding, ws.SiteDesign.FooterHeight, 
                    ws.SiteDesign.TotalWidth, ws.SiteDesign.FooterBgImage,
                    PINEDIT_INCLUDE_MENU.PAGE_FOOTER, true);
                setDemoColors();
            }
        }

        // --=====================-- PrinevikISubForm --=====================--
        public int KeyWebsite {
            get {
                // -1 stands for no website loaded; otherwise this is the website's key.
                if (ws == null) return -1;
                else return ws.KeyTable;
            }
        }

        public int SelectedTab {
            get { return tabControl1.SelectedIndex; }
            set { tabControl1.SelectedIndex = value; }
        }

        public string SelectedTabName {
            // name of tab
            // if Website Page - then deligatiing to web page_uc
            get {
                // "WEBSITE" when no tab is selected. On the pages tab, when the list does not have
                // focus, the page editor's own tab name is used. Otherwise it is "WEBSITE_" plus
                // the tab control's name, for example "WEBSITE_tabHtmlTemplate".
                if (tabControl1.SelectedTab == null) return "WEBSITE";
                else if (tabControl1.SelectedTab == tabWebsitePages && !lstWebPages.Focused)
                    return uc_WebPage1.SelectedTabName;
                else return "WEBSITE_" + tabControl1.SelectedTab.Name;
            }
        }

        public int UcWebPageSelectedTab {
            // Passes straight through to the page editor's tab index.
            get { return uc_WebPage1.SelectedTab; }
            set { uc_WebPage1.SelectedTab = value; }
        }

        private void cmdMakeSubpage_Click(object sender, EventArgs e) {
            // The home page is never made a sub-page. The upward walk matches the selection
            // handler: reaching a category first leaves everything unchanged, and the first page
            // with the same parent becomes the new parent. With Home, A, B (child of A), C and C
            // selected, the walk skips B, whose parent is A, then matches A, so C becomes a child
            // of A.
            PrinevikINavBarItem select = getSelectedPage();
            if (select == null) return;
            if (select is PrinevikDBWebPage && ((PrinevikDBWebPage)select).IsHomePage) return;
            int offset = -1;
            PrinevikINavBarItem target = getSelectedPage(offset);

            while (target != null) {
                if (target is PrinevikDBWebPage) {
                    if (select.WebPage_Parent == ((PrinevikDBWebPage)target).WebPage_Parent) {                        
                        break;
                    }
                }
                else if (target is PrinevikDBNavBarCategory) return;                        
                target = getSelectedPage(--offset);
            }

            // null means the walk ran past the start of the list without a match.
            if (target == null) return;

            // associate this page with the target
            select.WebPage_Parent = (PrinevikDBWebPage)target;

            // rebuild the page list and the preview links
            updateWebPageListX(select, true);
            // After the list is rebuilt, the editor's parent combo and the preview links are
            // refreshed to show the new parent.
            uc_WebPage1.updateCboParentPageValue();
            uc_WebPage1.rebuildPreviews(ws, true);
        }
    }
}
