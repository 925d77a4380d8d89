/*
 * Loads a website record (ws) into the editor's controls, shows its pages as a tree, and either
 * saves or rolls back the edits made to it. setData refreshes the preview folder from the
 * website's data folder and fills the design, publishing, footer and metadata controls. It then
 * builds the page tree through updateWebPageListX, which either rebuilds the tree with
 * checkExpandedNodes and the recursive addWebPageNode or relabels the existing nodes in place with
 * reLabelAllTVLIs. Save regenerates the pages, then writes every changed child record, deletes the
 * pending removals and saves the website and its project if anything changed. Cancel restores the
 * pending removals and drops or undoes the edited records, and Exit asks which of the two to run.
 * The methods share the ws, doEvents, buildingList and preview-thread fields.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Prinevik.XSitePro.Sylavel;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;

namespace Prinevik.XSitePro
{
	#region uc_Website
	internal sealed partial class uc_Website : UserControl, PrinevikISubForm, Prinevik.XSPHtmlEdit.PrinevikPinEditContainer
	{
		#region setData

		/// <summary>
		/// With no website it does nothing. The preview folder is refilled before rebuildPreviews
		/// runs, so the previews are built from the website's current data files.
		/// </summary>
		private void setData()
		{
			if (ws == null)
				return;

			string destfldr =
				PrinevikData.the.PreviewFolder;

			// Each top-level file is deleted on its own and any failure is ignored, so one locked
			// file does not stop the load. GetFiles here does not recurse into subfolders.
			foreach (string path in System.IO.Directory.GetFiles(destfldr))
			{
				try { System.IO.File.Delete(path); }
				catch (Exception) { }
			}

			string _sourceFolder = ws.DataDir;
			string destFileName;

            try
            {
                // Copying overwrites, so a file that could not be deleted above is still replaced.
                // Any exception, such as a missing data folder, silently stops the remaining
                // copies. The destination is built by plain concatenation, so PreviewFolder must
                // end with a directory separator.
                foreach (string sourceFileName in System.IO.Directory.GetFiles(_sourceFolder))
                {
                    destFileName = destfldr + System.IO.Path.GetFileName(sourceFileName);
                    System.IO.File.Copy(sourceFileName, destFileName, true);
                }
            }
			catch(Exception) {}

			uc_WebPage1.rebuildPreviews(ws, true);

			updateCboHeaderGraphic();

			updateFileList(null);
			txtWebsiteNotes.Text = ws.Notes;
			this.txtKeywords.Text = ws.MetaKeywords;
			this.txtWebsiteLinkDesc.Text = ws.LinkDescription;
			this.txtWebsiteLinkTitle.Text = ws.LinkTitle;

			// Design

			colorHeader.ColorName = ws.SiteDesign.HeaderBgColor;
			this.txtHeadImageAltText.Text = ws.SiteDesign.HeaderImageAltText;
			this.chkCustomHtml.Checked = ws.SiteDesign.UseCustomHeader;
			fntHeader.Text = ws.SiteDesign.HeaderFont;
			// Maps the stored HTML font-size string to an entry of the size list.
			cboFontSizeHeader.SelectedItem = PrinevikFontList.findForHtmlString(ws.SiteDesign.HeaderFontSize);
			colorHeaderFont.ColorName = ws.SiteDesign.HeaderFontColor;
			numHeaderHeight.Number = ws.SiteDesign.HeaderHeight;
			numHeaderPadding.Number = ws.SiteDesign.HeaderPadding;
			

			colorMain.ColorName = ws.SiteDesign.BodyBgColor;
			colorLeft.ColorName = ws.SiteDesign.LeftBgColor;
			numLeftWidth.Number = ws.SiteDesign.LeftWidth;
			numMainWidth.Number = ws.SiteDesign.BodyWidth;
			colorMargins.ColorName = ws.SiteDesign.BgColor;
			colorRight.ColorName = ws.SiteDesign.RightBgColor;
			numRightWidth.Number = ws.SiteDesign.RightWidth;
			// The two margin radio buttons are set as opposites of LeftJustified.
			rdoLeftAndRightMargin.Checked = !ws.SiteDesign.LeftJustified;
			rdoRightMargin.Checked = ws.SiteDesign.LeftJustified;

			// The comparison is exact and case-sensitive. Any other value, including null, leaves
			// both image-alignment buttons unchecked.
			if (ws.SiteDesign.ImageAlign == "Left")
			{
				rdoImageRight.Checked = false;
				rdoImageLeft.Checked = true;
			}
			else if (ws.SiteDesign.ImageAlign == "Right")
			{
				rdoImageRight.Checked = true;
				rdoImageLeft.Checked = false;
			}
			else
			{
				rdoImageRight.Checked = false;
				rdoImageLeft.Checked = false;
			}

			// Publishing

			txtFtpServer.Text = ws.PublishingDetail.FtpServer;
			txtFtpUsername.Text = ws.PublishingDetail.FtpUsername;
			txtFtpPassword.Text = ws.PublishingDetail.FtpPassword;
			txtFtpDirectory.Text = ws.PublishingDetail.FtpDirectory;
			chkFtpPassive.Checked = ws.PublishingDetail.UsePassiveMode;
			txtDomainName.Text = ws.PublishingDetail.DomainName;
			txtHomeDirectory.Text = ws.PublishingDetail.HomeDirectory;

			numLeftPadding.Number = ws.SiteDesign.LeftPadding;
			numMainPadding.Number = ws.SiteDesign.MainPadding;
			numRightPadding.Number = ws.SiteDesign.RightPadding;

			cboLeftFontSize.SelectedItem = PrinevikFontList.findForHtmlString(ws.SiteDesign.LeftFontSize);
			cboRightFontSize.SelectedItem = PrinevikFontList.findForHtmlString(ws.SiteDesign.RightFontSize);
			cboMainFontSize.SelectedItem = PrinevikFontList.findForHtmlString(ws.SiteDesign.MainFontSize);

			fntComboLeft.Text = ws.SiteDesign.LeftFont;
			fntComboMain.Text = ws.SiteDesign.MainFont;
			fntComboRight.Text = ws.SiteDesign.RightFont;

			colorFntLeft.ColorName = ws.SiteDesign.LeftFontColor;
			colorFntMain.ColorName = ws.SiteDesign.MainFontColor;
			colorFntRight.ColorName = ws.SiteDesign.RightFontColor;

			// Footer
			colorFooter.ColorName = ws.SiteDesign.FooterBgColor;
			fntComboFooter.Text = ws.SiteDesign.FooterFont;
			colorFntFooter.ColorName = ws.SiteDesign.FooterFontColor;
			cboFooterFontSize.SelectedItem = PrinevikFontList.findForHtmlString(ws.SiteDesign.FooterFontSize);
			numFooterPadding.Number = ws.SiteDesign.FooterPadding;
			numFooterHeight.Number = ws.SiteDesign.FooterHeight;

			// BodyFooter
			fntComboBodyFooter.Text = ws.SiteDesign.BodyFooterFont;
			colorBodyFooterFont.ColorName = ws.SiteDesign.BodyFooterFontColor;
			cboBodyFooterFontSize.SelectedItem = PrinevikFontList.findForHtmlString(ws.SiteDesign.BodyFooterFontSize);
			numBodyFooterPadding.Number = ws.SiteDesign.BodyFooterPadding;
			numBodyFooterHeight.Number = ws.SiteDesign.BodyFooterHeight;

			numTopMagin.Number = ws.SiteDesign.TopMargin;
			numBottomMargin.Number = ws.SiteDesign.BottomMargin;


			// Web Pages

			if (ws.WebPages.Count > 0)
			{
				PrinevikDBWebPage wp = (PrinevikDBWebPage)ws.WebPages[0];

				updateWebPageListX(wp, true);
			}
			else
				updateWebPageListX(null, true);
			
			// Called directly with null arguments so the controls that depend on the selection are
			// refreshed for the new tree.
			this.lstWebPages_SelectedIndexChanged(null, null);
			
			if (ws.Live) rdoGeneratedLive.Checked = true;
			else rdoGeneratedDevel.Checked = true;

			// Both fields are cleared first, so a key that is missing from the metadata shows up
			// blank.
			txtAuthor.Text = "";
			txtCopyright.Text = "";

			if (ws.ExtraMetaData != null && ws.ExtraMetaData.Length > 0)
			{
				string[] md = ws.ExtraMetaData.Split("|".ToCharArray());

				foreach (string str in md)
				{
					if (str.StartsWith("Author¬")) txtAuthor.Text = str.Remove(0, "Author¬".Length);
					else if (str.StartsWith("Copyright¬")) txtCopyright.Text = str.Remove(0, "Copyright¬".Length);
				}
			}


			setPanels();

			this.chkIncludeBodyFooterLinks.Checked = ws.SiteDesign.IncludeBodyFooterPageLinks;
			this.chkIncludePageFooterLinks.Checked = ws.SiteDesign.IncludeFooterPageLinks;
			this.chkIncludeNavBar.Checked = ws.SiteDesign.IncludeLinksOnLeft;
			this.chkIncludeNavBarRight.Checked = ws.SiteDesign.IncludeLinksOnRight;
			this.chkShowBodyFooter.Checked = ws.SiteDesign.IncludeBodyFooter;
			// The handlers are called directly because setting Checked to the value it already has
			// does not raise CheckedChanged. This way the dependent controls are updated in every
			// case.
			chkShowBodyFooter_CheckedChanged(null, null);
			this.chkIncludePageFooter.Checked = ws.SiteDesign.IncludePageFooter;
			this.chkIncludePageFooter_CheckedChanged(null, null);
			chkCustomHtml_CheckedChanged(null, null);
			// The demo preview is refreshed only for generated websites.
			if (!ws.NonGenerated)
				setDemoColors();
		}

		#endregion
        
		#region setPanels

		/// <summary>
		/// Non-generated websites get the template, information and pages tabs disabled and the
		/// preview panel hidden. Needs ws to be non-null.
		/// </summary>
		private void setPanels()
		{
			tabHtmlTemplate.Enabled = !ws.NonGenerated;
			xpnlPreview.Visible = !ws.NonGenerated;
			tabWebsiteInformation.Enabled = !ws.NonGenerated;
			tabWebsitePages.Enabled = !ws.NonGenerated;
		}

		#endregion

		#region setDemoColors

		/// <summary>
		/// Debounces the template preview refresh. Each call pushes nextUpdate 200 ms into the
		/// future, and the lock makes the check-and-start atomic, so this method starts no second
		/// worker while thread is non-null. The refresh is only scheduled while the template tab is
		/// showing.
		/// </summary>
		private void setDemoColors()
		{
			// The navigation panel is enabled only when the design shows links on the left or the
			// right.
			otherTabPanelNavigation.Enabled = (ws != null && (ws.SiteDesign.IncludeLinksOnLeft || ws.SiteDesign.IncludeLinksOnRight));

			if (tabControl1.SelectedTab == tabHtmlTemplate)
			{
				lock (threadLockObj)
				{
					nextUpdate = DateTime.Now.AddMilliseconds(200);
					if (thread == null)
					{
						thread = new System.Threading.Thread(
							new System.Threading.ThreadStart(DemoColorThread));
						thread.Name = "UPDATE PREVIEW THREAD";
						thread.Start();
					}
				}
			}
		}

		#endregion

		#region Navigation Methods

		#region updateWebPageListX

		/// <summary>
		/// When doEvents is set, edits on the open page are saved first so the tree reflects them.
		/// rebuildNeeded true clears and rebuilds the whole tree, while false only relabels the
		/// existing nodes. buildingList is set during the rebuild and is reset on an exception
		/// before the exception is rethrown.
		/// </summary>
		public void updateWebPageListX(PrinevikINavBarItem selectedPage, bool rebuildNeeded)
		{
			if (doEvents)
				uc_WebPage1.SaveChanges();

			if (rebuildNeeded)
			{
				ArrayList expanded = new ArrayList();

				try
				{
					buildingList = true;
					// Expanded pages are recorded before Clear so that addWebPageNode can expand
					// them again.
					checkExpandedNodes(expanded, lstWebPages.Items);
					lstWebPages.Items.Clear();
				}
				catch (Exception ex)
				{
					buildingList = false;
					throw ex;
				}

				if (ws == null)
					return;

				// Sorting first sets the order in which the root nodes are added.
				ws.sortPages();

				foreach (PrinevikINavBarItem co in ws.NavBarItems)
				{
					// Only root items are added here. addWebPageNode then recurses through
					// SubPages for the rest.
					if (co.WebPage_Parent == null)
					{
						addWebPageNode(co, lstWebPages.Items, expanded, selectedPage);
					}
				}

				lstWebPages.Refresh();
			}
			else
				reLabelAllTVLIs(selectedPage, lstWebPages.Items);

			buildingList = false;

			// After the tree is settled, the selection handler, the page editor's context data and
			// the status bar are refreshed in that order.
			lstWebPages_SelectedIndexChanged(null, null);

			uc_WebPage1.resetContextData(ws);
			setStatusMessage();
		}

		#endregion

		#region reLabelAllTVLIs

		/// <summary>
		/// Refreshes the text, colours and selection of existing nodes without rebuilding the tree.
		/// Each node's Tag must hold an PrinevikINavBarItem.
		/// </summary>
		private void reLabelAllTVLIs(PrinevikINavBarItem selectedPage,
			System.Windows.Forms.TreeListViewItemCollection tvlis)
		{
			PrinevikINavBarItem co;

			foreach (System.Windows.Forms.TreeListViewItem tvli in tvlis)
			{
				co = (PrinevikINavBarItem)tvli.Tag;
				// Subitem 0 of the item from getListViewItem(2) is the node text, and the other
				// subitems become columns. The node's subitems are cleared and re-added in the
				// item's colours, so a stale column cannot remain.
				ListViewItem lvi = co.getListViewItem(2);

				tvli.SubItems.Clear();
				tvli.Text = lvi.SubItems[0].Text;

				for (int i = 1; i < lvi.SubItems.Count; i++)
				{
					ListViewItem.ListViewSubItem lvsi = lvi.SubItems[i];
					lvsi.ForeColor = lvi.ForeColor;
					lvsi.BackColor = lvi.BackColor;
					tvli.SubItems.Add(lvsi);
				}

				tvli.BackColor = lvi.BackColor;
				tvli.ForeColor = lvi.ForeColor;
				tvli.UseItemStyleForSubItems = true;

				// Nodes are matched by reference. Every other node is deselected, which clears the
				// previous selection.
				if (tvli.Tag == selectedPage)
				{
					tvli.Selected = true;
					tvli.EnsureVisible();
				}
				else
					tvli.Selected = false;

				reLabelAllTVLIs(selectedPage, tvli.Items);
			}
		}

		#endregion

		#region setStatusMessage

		public void setStatusMessage()
		{
			if (ws != null)
			{
				// The cached figures are refreshed before the main form's status bar reads the
				// website.
				ws.setCachedData();
				PrinevikData.the.TheMainForm.setStatusBar(ws);
			}
		}

		#endregion

		#region checkExpandedNodes

		/// ------------------------------------------------------------------------
		/// <summary>
		/// Populates the 'expanded' array list with webpages whose associated
		/// TreeViewItems are currently in an expanded state. This is so when
		/// the tree list is rebuilt the WebPages are once again in the expanded
		/// state.
		/// </summary>
		/// <param name="expanded"></param>
		/// <param name="nodes"></param>
		/// ------------------------------------------------------------------------
		private void checkExpandedNodes(ArrayList expanded,
			System.Windows.Forms.TreeListViewItemCollection nodes)
		{
			// Only expanded nodes are recursed into, so an expanded child under a collapsed parent
			// is not recorded and comes back collapsed after the rebuild.
			foreach (System.Windows.Forms.TreeListViewItem tvli in nodes)
			{
				if (tvli.IsExpanded)
				{
					expanded.Add(tvli.Tag);
					checkExpandedNodes(expanded, tvli.Items);
				}
			}
		}

		#endregion

		#region addWebPageNode

		/// ------------------------------------------------------------------------
		/// <summary>
		/// Recursively adds tree list items to the "Web Page Structure" tree based
		/// on the structure of the passed in WebPage. Because each 'WebPage' can
		/// have sub WebPages, each having its own sub WebPages, each having its
		/// own sub WebPages, and so on; this method implements *RECURSION* to
		/// insure that the entire structure of 'WeBPage' and all its sub 'WebPages'
		/// of sub 'WebPages' of sub 'WebPages' are all added to the tree in the the
		/// "Web Page Structure."
		/// </summary>
		/// <param name="wp">PrinevikDBWebPage object whose tree list will be added.</param>
		/// <param name="tvlis"></param>
		/// <param name="expanded">Array of webpages that are expanded.</param>
		/// <param name="selectedPage">PrinevikDBWebPage object that needs to be selected.</param>
		/// ------------------------------------------------------------------------
		private void addWebPageNode(PrinevikINavBarItem wp,
			System.Windows.Forms.TreeListViewItemCollection tvlis,
			ArrayList expanded, PrinevikINavBarItem selectedPage)
		{
			// Builds the node the same way reLabelAllTVLIs relabels one: the first subitem is the
			// text, and the others are copied in the item's colours.
			ListViewItem lvi = wp.getListViewItem(2);
			TreeListViewItem newtvli = new TreeListViewItem(lvi.SubItems[0].Text);
			newtvli.Tag = wp;

			for (int i = 1; i < lvi.SubItems.Count; i++)
			{
				ListViewItem.ListViewSubItem lvsi = lvi.SubItems[i];
				lvsi.ForeColor = lvi.ForeColor;
				lvsi.BackColor = lvi.BackColor;
				newtvli.SubItems.Add(lvsi);
			}

			newtvli.BackColor = lvi.BackColor;
			newtvli.ForeColor = lvi.ForeColor;
			newtvli.UseItemStyleForSubItems = true;

			// The node is added to its collection before its parents are walked, so
			// ParentsInHierarch can find them when the node is selected.
			tvlis.Add(newtvli);

			if (wp == selectedPage)
			{
				newtvli.Selected = true;

				foreach (TreeListViewItem i in newtvli.ParentsInHierarch)
					i.Expand();

				newtvli.EnsureVisible();
			}

			// Children are added before the icon is chosen because the icon depends on whether the
			// node has children.
			foreach (PrinevikINavBarItem w in wp.SubPages)
				addWebPageNode(w, newtvli.Items, expanded, selectedPage);

			// Icon indexes: a page with children gets 0 (template) or 2, a page without children
			// gets 1 (template) or 3, a nav bar link gets 5, and any other item gets 4. Only pages
			// with children that were recorded as expanded are expanded again.
			if (wp is PrinevikDBWebPage)
			{
				if (newtvli.Items.Count == 0)
				{
					if (((PrinevikDBWebPage)wp).UseTemplate) newtvli.ImageIndex = 1;
					else newtvli.ImageIndex = 3;
				}
				else
				{
					if (((PrinevikDBWebPage)wp).UseTemplate) newtvli.ImageIndex = 0;
					else newtvli.ImageIndex = 2;

					if (expanded.Contains(wp))
						newtvli.Expand();
				}
			}
			else if (wp is PrinevikDBNavBarLink) newtvli.ImageIndex = 5;
			else newtvli.ImageIndex = 4;
		}
		#endregion

		#endregion

		#region PrinevikSubForm Methods

		#region Save

		/// ------------------------------------------------------------------------
		/// <summary>
		/// Saves changes made to the associated PrinevikDBWebSite object, webpages, and
		/// external links.
		/// </summary>
		/// ------------------------------------------------------------------------
		public void Save(bool forPreview)
		{
			// The same message text labels the loading dialog for both saving and preview
			// generation.
			string msg = "Saving";

			if (forPreview)
				msg = "Generating";

			// Control edits are pushed into the objects first so that generation and the
			// needsSaving checks see them.
			SaveChanges();

			if (ws != null)
			{
				bool cancelled = false;

				frmLoading.ShowMessage(msg + " Website...", "Initializing...", false);

				PrinevikPageGeneration.generateWebsitePages(
					ws, PrinevikData.the.getProjectList(), true, true, 0, 0, true, out cancelled, msg);

				frmLoading.UpdateMessage("Tidying Up...");

				// The finally block hides the loading message even if a save or a delete throws.
				try
				{
					bool wsNeedSaving = false;

					// Each kind of record follows the same pattern: save the changed ones, delete
					// the pending removals, then clear that list. Any such action sets
					// wsNeedSaving. For example, a single deleted popup and nothing else still
					// stamps and saves both the website and the project.
					foreach (PrinevikDBWebPage wp in ws.WebPages)
					{
						if (wp.needsSaving())
						{
							// Only pages get their modified time set here. Categories, links and
							// popups are saved without it.
							wp.DtModified = DateTime.Now;
							wp.save();
							wsNeedSaving = true;
						}
					}

					foreach (PrinevikDBWebPage wp in ws.DeletedPages)
					{
						wp.delete();
						wsNeedSaving = true;
					}

					ws.DeletedPages.Clear();

					foreach (PrinevikDBNavBarCategory nbc in ws.NavBarCategories)
					{
						if (nbc.needsSaving())
						{
							nbc.save();
							wsNeedSaving = true;
						}
					}

					foreach (PrinevikDBNavBarCategory nbc in ws.DeletedNavBarCategories)
					{
						nbc.delete();
						wsNeedSaving = true;
					}

					ws.DeletedNavBarCategories.Clear();

					foreach (PrinevikDBNavBarLink nbl in ws.NavBarLinks)
					{
						if (nbl.needsSaving())
						{
							nbl.save();
							wsNeedSaving = true;
						}
					}

					foreach (PrinevikDBNavBarLink nbl in ws.DeletedNavBarLinks)
					{
						nbl.delete();
						wsNeedSaving = true;
					}

					ws.DeletedNavBarLinks.Clear();
					
					foreach (PrinevikDBExternalLink el in ws.ExternalLinks)
					{
						if (el.needsSaving())
						{
							el.save();
							wsNeedSaving = true;
						}
					}

					foreach (PrinevikDBExternalLink el in ws.DeletedExternalLinks)
					{
						el.delete();
						wsNeedSaving = true;
					}

					ws.DeletedExternalLinks.Clear();

					foreach (PrinevikDBPopup el in ws.Popups)
					{
						if (el.needsSaving())
						{
							el.save();
							wsNeedSaving = true;
						}
					}

					foreach (PrinevikDBPopup el in ws.DeletedPopups)
					{
						el.delete();
						wsNeedSaving = true;
					}

					ws.DeletedPopups.Clear();

					if (wsNeedSaving || ws.needsSaving())
					{
						// The website and the project both receive the same timestamp.
						ws.DtModified = ws.Project.DtModified = DateTime.Now;
						ws.save();
						ws.Project.save();
					}
				}
				finally
				{
					frmLoading.HideMessage();
				}
			}
		}

		#endregion

		#region Cancel

		/// <summary>
		/// Turning off doEvents on both controls makes later calls to updateWebPageListX skip
		/// SaveChanges during the rollback. New records are first collected into list and removed
		/// afterwards, because removing them inside the foreach over the same collection would
		/// break the enumeration. Existing records are reverted instead.
		/// </summary>
		public void Cancel()
		{
			doEvents = false;
			uc_WebPage1.doEvents = false;

			if (ws != null)
			{
				ArrayList list = new ArrayList();

				foreach (PrinevikDBWebPage wp in ws.WebPages)
				{
					if (wp.IsNewRecord)
						list.Add(wp);
					else
						wp.undoChanges();
				}

				foreach (PrinevikDBWebPage wp in list)
					ws.removeWebpage(wp);

				// The same list is reused for each kind of record and is cleared between uses.
				list.Clear();

				foreach (PrinevikDBWebPage wp in ws.DeletedPages)
					ws.addWebpage(wp);

				ws.DeletedPages.Clear();

				foreach (PrinevikDBNavBarCategory wp in ws.DeletedNavBarCategories)
					ws.addNavBarCategory(wp);

				ws.DeletedNavBarCategories.Clear();

				foreach (PrinevikDBNavBarLink wp in ws.DeletedNavBarLinks)
					ws.addNavBarLink(wp);

				ws.DeletedNavBarLinks.Clear();

				foreach (PrinevikDBExternalLink el in ws.ExternalLinks)
				{
					if (el.IsNewRecord)
						list.Add(el);
					else
						el.undoChanges();
				}

				foreach (PrinevikDBExternalLink el in list)
					ws.removeExternalLink(el);

				list.Clear();

				foreach (PrinevikDBExternalLink el in ws.DeletedExternalLinks)
					ws.addExternalLink(el);

				ws.DeletedExternalLinks.Clear();

				foreach (PrinevikDBPopup el in ws.Popups)
				{
					if (el.IsNewRecord)
						list.Add(el);
					else
						el.undoChanges();
				}

				foreach (PrinevikDBPopup el in list)
					ws.removePopup(el);

				list.Clear();

				foreach (PrinevikDBPopup el in ws.DeletedPopups)
					ws.addPopup(el);

				ws.DeletedPopups.Clear();

				// A website that was never saved is removed from its project, and a saved one is
				// reverted. In both cases the project view is shown next.
				if (ws.IsNewRecord) ws.Project.removeWebsite(ws);
				else ws.undoChanges();

				PrinevikData.the.TheMainForm.showProject(ws.Project);
			}
			else
			{
				// With no website loaded, the current view is simply closed.
				PrinevikData.the.TheMainForm.closeCurrent(false);
			}

			// Detaches the page editor from any page after the rollback.
			uc_WebPage1.setWebpage(null);
		}

		#endregion

		#region AskAndSave

		/// <summary>
		/// Needs ws to be non-null. It returns true at the first pending page, category or link
		/// deletion, or at the first changed page, category or link.
		/// </summary>
		private bool aPageNeedsSaving()
		{
			if (ws.DeletedPages.Count > 0)
				return true;
			else if (ws.DeletedNavBarCategories.Count > 0)
				return true;
			else if (ws.DeletedNavBarLinks.Count > 0)
				return true;

			foreach (PrinevikDBWebPage wp in ws.WebPages)
			{
				if (wp.needsSaving())
					return true;
			}

			foreach (PrinevikDBNavBarCategory wp in ws.NavBarCategories)
			{
				if (wp.needsSaving())
					return true;
			}

			foreach (PrinevikDBNavBarLink wp in ws.NavBarLinks)
			{
				if (wp.needsSaving())
					return true;
			}

			return false;
		}


		/// <summary>
		/// Returns true at the first pending popup deletion or changed popup.
		/// </summary>
		private bool aPopupNeedsSaving()
		{
			if (ws.DeletedPopups.Count > 0)
				return true;

			foreach (PrinevikDBPopup ep in ws.Popups)
			{
				if (ep.needsSaving())
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns true at the first pending external-link deletion or changed external link.
		/// </summary>
		private bool anExternalLinkNeedsSaving()
		{
			if (ws.DeletedExternalLinks.Count > 0)
				return true;
			
			foreach (PrinevikDBExternalLink el in ws.ExternalLinks)
			{
				if (el.needsSaving())
					return true;
			}
			
			return false;
			
		}

		#endregion

		#region refocusPinEdit

		/// <summary>
		/// Sends focus back to the page tree.
		/// </summary>
		public void refocusPinEdit()
		{
			lstWebPages.Focus();
		}

		#endregion

		#region Exit

		/// <summary>
		/// Returns false only when the user chooses Cancel, which keeps the editor open. Yes saves
		/// without preview generation, and No rolls back through Cancel. With no changes, no
		/// question is asked and the project view is shown.
		/// </summary>
		public bool Exit()
		{
			SaveChanges();

			if (ws != null)
			{
				if (ws.needsSaving() || aPageNeedsSaving() ||
					aPopupNeedsSaving() || anExternalLinkNeedsSaving())
				{
					DialogResult result = MessageBox.Show(this, 
						"Do you want to save changes to website '" +
						ws.Name + "'?", "Close", MessageBoxButtons.YesNoCancel);

					if (result == DialogResult.Yes)
						Save(false);
					else if (result == DialogResult.Cancel)
						return false;
					else Cancel();
				}

				PrinevikData.the.TheMainForm.showProject(ws.Project);
			}
			else
			{
				PrinevikData.the.TheMainForm.closeCurrent(false);
			}

			return true;
		}

		#endregion

		#endregion
        
		#region Overridden Methods

		#region Dispose

		/// <summary>
		/// Any exception thrown while disposing is swallowed, so Dispose never throws to its
		/// caller.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (components != null) components.Dispose();
					
					// need to clear so all the componenets get disposable
					// bug causing deadlock and crash
					base.Controls.Clear();
				}

				base.Dispose(disposing);
			}
			catch (Exception)
			{
			}
		}

		#endregion

		#endregion
	}

	#endregion
}
