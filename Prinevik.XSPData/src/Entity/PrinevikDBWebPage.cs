/*
 * Represents one web page of a site as a database entity. It loads from a table row or a binary
 * export, and the static per-key cache makes every retrieval of a key return the same shared
 * instance. setOldValues snapshots the page's file name and full URL, and save compares against
 * that snapshot: it rewrites quoted references in other HTML, saves the changed entities, then
 * saves itself and takes a new snapshot. The page is ordered among its siblings in the site's
 * NavBarItems list by menu position, and its file name comes from the title or the key.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.IO;
using Prinevik.XSPData.Database;

namespace Prinevik.XSPData.Entity
{

	/// <summary>
	/// Every retrieve method goes through the static cache, so code holding a page fetched by key
	/// sees edits made through any other reference to it.
	/// </summary>
	public sealed class PrinevikDBWebPage : PrinevikDBEntity, PrinevikINavBarItem
	{
		public const string LINKS_MENU_TAG = "<<LINKS_MENU>>";
		public const string SITE_MAP_BODY_TAG = "<<SITE_MAP_BODY>>";
		public const string PAGE_FOOTER_MENU_TAG = "<<PAGE_FOOTER_MENU>>";
		public const string BODY_FOOTER_MENU_TAG = "<<BODY_FOOTER_MENU>>";

		public const string SUBPAGE_BULLET_LINKS_TAG = "<<SUBPAGE_BULLET_LINKS>>";
		public const string SUBPAGE_BULLET_LINKS_DESC_TAG = "<<SUBPAGE_BULLET_LINKS_WITH_DESCRIPTIONS>>";
		public const string SUBPAGE_NUMBERED_LINKS_TAG = "<<SUBPAGE_NUMBERED_LINKS>>";
		public const string SUBPAGE_NUMBERED_LINKS_DESC_TAG = "<<SUBPAGE_NUMBERED_LINKS_WITH_DESCRIPTIONS>>";

		/// <summary>
		/// Each occurrence splits the body into one more page; resetNumberOfPages counts these to
		/// get NumberOfPages.
		/// </summary>
		public const string PAGE_BREAK_TAG = "<<PAGE_BREAK>>";
		public const string SCRIPT_TAG_TEMPLATE = "<<SCRIPT_<<SCRIPT_ID>>>>";
		// this is replaced on the webpage with the content the user added. 
		// Where <<SCRIPT_ID>>  is replaced by the id of the script.
		public const string ADSENSE_TAG_TEMPLATE = "<<ADSENSE_<<ADSENSE_ID>>>>";
		// this is replaced on the webpage with the content the user added. 
		// Where <<ADSENSE_ID>>  is replaced by the id of the adsense snippet.


		// the rest are not saved to the base.
		public const int LISTVIEWTYPE_NAME_STATUS_REDFORHOME = 2; // This code is returned for the listview for this entity.
		//***** NOTE: After saving this entity via jButtonSave we need to compare the old filename with the new, and if there is a difference, replace the old filename with the new filename everywhere that this file is refrenced.
		// the rest are not saved to the database.
		private string oldFileNameX = "";
		/// <summary>
		/// The URL snapshot from setOldValues, which checkFileRenames compares against
		/// getHtmlFullPath to detect a changed link.
		/// </summary>
		private string oldHtmlFullPath = "";
		/// <summary>
		/// Set while save runs, so a nested save of this same page returns false instead of
		/// recursing through the rename pass again.
		/// </summary>
		private bool saving = false;

		/// <summary>
		/// Filled by the static constructor with the platform's invalid path characters plus the
		/// extra characters that getValidFileName replaces.
		/// </summary>
		private static char[] invalid_path_chars = null;

		private static PrinevikDataAdapter dbAdapter = PrinevikDataAdapter.Get("WebPage");

		/// <summary>
		/// Maps KeyTable to the single shared instance for that key; the retrieve methods both read
		/// and fill it.
		/// </summary>
		private static Hashtable cache = new Hashtable();

		/// <summary>
		/// Used to set the colors and images of the list view item.
		/// </summary>
		/// <param name="type">Integer that identifies how the ListViewItem should look.</param>
		public override ListViewItem getListViewItem(int type)
		{
			// DEFAULT shows only the title; the status code shows seven columns in the order of
			// the header comment below.
			switch (type)
			{
				case LISTVIEWTYPE_DEFAULT:
					return new ListViewItem(this.title);

				// The colours are tested in order: red for the home page, then green for a page
				// not using the template, then blue for one on the menu. A home page is therefore
				// red even when UseTemplate is false.
				case LISTVIEWTYPE_NAME_STATUS_REDFORHOME:

					if (this.IsHomePage)
						{
							//"Page Menu Title,Finished,Show On Menu,Show On Page Footer,Show On Body Footer,Show On Site Map,Use Template"
							ListViewItem lvi = new ListViewItem(new string[] { this.getMenuText(), YesNo.Format(this.Finished), YesNo.Format(this.ShowOnMenu), YesNo.Format(this.ShowOnPageFooter), YesNo.Format(this.ShowOnBodyFooter), YesNo.Format(this.ShowOnSiteMap), YesNo.Format(this.UseTemplate) });

							lvi.ForeColor = System.Drawing.Color.Red;
							lvi.UseItemStyleForSubItems = true;
							return lvi;

						}
					else
					{
						PrinevikDBWebPage parent = this.WebPage_Parent;
						if (!this.UseTemplate)
						{
							ListViewItem lvi = new ListViewItem(new string[] { this.getMenuText(), YesNo.Format(this.Finished), YesNo.Format(this.ShowOnMenu), YesNo.Format(this.ShowOnPageFooter), YesNo.Format(this.ShowOnBodyFooter), YesNo.Format(this.ShowOnSiteMap), YesNo.Format(this.UseTemplate) });
							lvi.ForeColor = System.Drawing.Color.Green;
							lvi.UseItemStyleForSubItems = true;
							return lvi;
						}
						else if (this.ShowOnMenu)
						{
							//"Page Menu Title,Finished,Show On Menu,Show On Page Footer,Show On Body Footer,Show On Site Map,Use Template"
							ListViewItem lvi = new ListViewItem(new string[] { this.getMenuText(), YesNo.Format(this.Finished), YesNo.Format(this.ShowOnMenu), YesNo.Format(this.ShowOnPageFooter), YesNo.Format(this.ShowOnBodyFooter), YesNo.Format(this.ShowOnSiteMap), YesNo.Format(this.UseTemplate) });

							lvi.ForeColor = System.Drawing.Color.Blue;
							lvi.UseItemStyleForSubItems = true;
							return lvi;

						}
					else
					{
						// A template page not on the menu keeps the list view's default colour.
						return new ListViewItem(new string[] { this.getMenuText(), YesNo.Format(this.Finished), YesNo.Format(this.ShowOnMenu), YesNo.Format(this.ShowOnPageFooter), YesNo.Format(this.ShowOnBodyFooter), YesNo.Format(this.ShowOnSiteMap), YesNo.Format(this.UseTemplate) });

					}
					}
				default:
					// Any other type code is left to the base entity.
					return base.getListViewItem(type);
			}

		}

		/// <summary>
		/// Records the file name and URL as they are now, so the next save can tell whether either
		/// changed; save calls this after writing.
		/// </summary>
		internal override void setOldValues()
		{
			base.setOldValues();
			oldFileNameX = getHtmlFileName();
			oldHtmlFullPath = getHtmlFullPath();
		}
		#region method save(), doRenames()

		/// <summary>
		/// Rewrites links to this page elsewhere, saves those entities first, then saves this page
		/// and records new old values. It returns false without doing anything if a save of this
		/// page is already running.
		/// </summary>
		public override bool save()
		{
			if (saving == true) return false;
			bool saved = false;
			try
			{
				saving = true;
				ArrayList otherEntitiesToSave = new ArrayList();
				// Fills the list with the entities whose HTML was rewritten, so they are written
				// before this page.
				this.checkFileRenames(otherEntitiesToSave);
				foreach (PrinevikDBEntity ent in otherEntitiesToSave) ent.save();
				// The modified time is only bumped when the base reports unsaved changes, so a
				// save with nothing changed keeps the old date.
				if (this.needsSaving()) DtModified = DateTime.Now;
				saved = base.save();
				// A new snapshot, so the next save compares against the names just written rather
				// than the ones loaded.
				this.setOldValues();
			}
			finally
			{
				// Cleared in finally, so an exception from a save does not leave the page unable
				// to save again.
				saving = false;
			}
			return saved;
		}


		/// <summary>
		/// Runs up to two rename passes. The first replaces the quoted old file name with the new
		/// one in this page's own site. The second replaces the quoted old full URL across every
		/// site of every project, and runs only when the site has an old domain name. For example,
		/// retitling a page from "About" to "Team" turns "About.htm" into "Team.htm" inside each
		/// href that quotes it.
		/// </summary>
		private void checkFileRenames(ArrayList otherEntitiesToSave)
		{

			string newFileNameX = this.getHtmlFileName();
			// An empty old name means no snapshot was taken, for example on a page not yet saved,
			// so there is nothing to rewrite.
			if (newFileNameX != oldFileNameX)
				if (oldFileNameX.Trim().Length > 0)
					// we need to check all entities to see if they contain links to our oldFileName.
					this.doRenamesX(otherEntitiesToSave,
						this.WebSite, "\"" + oldFileNameX + "\"", "\"" + newFileNameX + "\"");

			if (this.WebSite.PublishingDetail.oldDomainName.Trim().Length > 0)
			{
				//if we are either part of the old project,
				//else if we are part of this project, but the html full path has changed.
				{
					string newHtmlFullPath = this.getHtmlFullPath();
					if (newHtmlFullPath != oldHtmlFullPath)
					{
						// The old file name is still checked here, so a page that was never
						// snapshotted skips the cross-site pass too.
						if (oldFileNameX.Trim().Length > 0)
							// we need to check all entities to see if they contain links to our oldFileName.
							foreach (PrinevikDBProject project in PrinevikData.the.getProjectList())
							{
								foreach (PrinevikDBWebSite web_site in project.WebSites)
									this.doRenamesX(otherEntitiesToSave,
										web_site, "\"" + oldHtmlFullPath + "\"", "\"" + newHtmlFullPath + "\"");
							}
					}
				}
			}
			//			get rid of duplicates.
			ArrayListDeDupe.Ordered(otherEntitiesToSave);
		}

		/// <summary>
		/// Replaces plain substrings in the body HTML of pages, redirect pages and popups, and in
		/// the site's own and SiteDesign HTML, adding each changed owner to al. Callers wrap both
		/// names in double quotes, so only whole quoted attribute values match, not names that
		/// contain the old one.
		/// </summary>
		public void doRenamesX(ArrayList al, PrinevikDBWebSite ws, string oldFileName, string newName)
		{
			foreach (PrinevikDBWebPage webPage in ws.WebPages)
				if (webPage.BodyHtml.IndexOf(oldFileName) > -1)
				{
					webPage.BodyHtml = webPage.BodyHtml.Replace(oldFileName, newName);
					al.Add(webPage);
				}
			foreach (PrinevikDBRedirectPage rdp in ws.RedirectPages)
				if (rdp.BodyHtml.IndexOf(oldFileName) > -1)
				{
					rdp.BodyHtml = rdp.BodyHtml.Replace(oldFileName, newName);
					al.Add(rdp);
				}
			foreach (PrinevikDBPopup popup in ws.Popups)
				if (popup.Html.IndexOf(oldFileName) > -1)
				{
					popup.Html = popup.Html.Replace(oldFileName, newName);
					al.Add(popup);
				}

			// The site is added whenever its own HTML or its SiteDesign HTML changes, so saving
			// the site is what writes these fields.
			if (ws.ContactHtml.IndexOf(oldFileName) > -1)
			{
				ws.ContactHtml = ws.ContactHtml.Replace(oldFileName, newName);
				al.Add(ws);
			}
			if (ws.PrivacyHtml.IndexOf(oldFileName) > -1)
			{
				ws.PrivacyHtml = ws.PrivacyHtml.Replace(oldFileName, newName);
				al.Add(ws);
			}
			if (ws.SiteMapHtml.IndexOf(oldFileName) > -1)
			{
				ws.SiteMapHtml = ws.SiteMapHtml.Replace(oldFileName, newName);
				al.Add(ws);
			}
			if (ws.SiteDesign.BodyFooterTopHtml.IndexOf(oldFileName) > -1)
			{
				ws.SiteDesign.BodyFooterTopHtml = ws.SiteDesign.BodyFooterTopHtml.Replace(oldFileName, newName);
				al.Add(ws);
			}
			if (ws.SiteDesign.FooterTopHtml.IndexOf(oldFileName) > -1)
			{
				ws.SiteDesign.FooterTopHtml = ws.SiteDesign.FooterTopHtml.Replace(oldFileName, newName);
				al.Add(ws);
			}
			if (ws.SiteDesign.HeaderHtml.IndexOf(oldFileName) > -1)
			{
				ws.SiteDesign.HeaderHtml = ws.SiteDesign.HeaderHtml.Replace(oldFileName, newName);
				al.Add(ws);
			}
			if (ws.SiteDesign.LeftTopHtml.IndexOf(oldFileName) > -1)
			{
				ws.SiteDesign.LeftTopHtml = ws.SiteDesign.LeftTopHtml.Replace(oldFileName, newName);
				al.Add(ws);
			}
			if (ws.SiteDesign.RightHandHtml.IndexOf(oldFileName) > -1)
			{
				ws.SiteDesign.RightHandHtml = ws.SiteDesign.RightHandHtml.Replace(oldFileName, newName);
				al.Add(ws);
			}
		}
		#endregion
		#region method HP_MenuPos_Sort
		// because the home page may be on a lower level of the hierachy, we need
		// a sort key that places it at the top of its level.
		public string HP_MenuPos_Sort
		{
			// The key joins each ancestor's five-digit menu position, so string order puts
			// children right after their parent and in position order. A root page at 3 gives
			// "C00003", and its child at 12 gives "C00003_00012". The padding keeps 12 after 3 for
			// positions up to 99999.
			get
			{
				if (this.WebPage_Parent != null)
					return this.WebPage_Parent.HP_MenuPos_Sort + "_" + menuPosition.ToString("D5");
				else
					return "C" + menuPosition.ToString("D5");
			}
		}
		#endregion

		#region method setDefaults
		/// <summary>
		/// A new page is placed after the site's highest menu position, takes the site's keywords,
		/// appears only on the site map, uses the template, and is marked no-index and no-follow
		/// for the sitemap.
		/// </summary>
		public void setDefaults(PrinevikDBWebSite ws)
		{
			this.WebSite = ws;
			menuPosition = ws.MaxMenuPosition + 1;
			finished = true;
			metaKeywords = ws.MetaKeywords;
			this.DtModified = DateTime.Now;
			showOnMenu = false;
			showOnSiteMap = true;
			showOnPageFooter = false;
			showOnBodyFooter = false;
			useTemplate = true;
			googleSitemapSetting =
				EnumGoogleSitemapSetting.NO_INDEX |
				EnumGoogleSitemapSetting.NO_FOLLOW |
				EnumGoogleSitemapSetting.DEFAULT_PRIORITY |
				EnumGoogleSitemapSetting.DEFAULT_UPDATE
				;
		}
		#endregion
		#region method ToString(), getHtmlFullPath

		public override string ToString()
		{
			return this.title;
		}
		public string getHtmlFullPath()
		{
			return getHtmlFullPath(false);
		}
		/// <summary>
		/// The ampersand is escaped first so that the entities added by the later replacements are
		/// not escaped again; for example "a&amp;b&lt;c" becomes "a&amp;amp;b&amp;lt;c".
		/// </summary>
		public string getHtmlFullPath(bool xmlEncode)
		{
			string result = this.WebSite.getRootUrl() + "/" + this.getHtmlFileName();
			if (xmlEncode)
			{
				result = result.Replace("&", "&amp;");
				result = result.Replace("'", "&apos;");
				result = result.Replace("\"", "&quot;");
				result = result.Replace(">", "&gt;");
				result = result.Replace("<", "&lt;");
			}
			return result;
		}
		#endregion
		#region Attributes numberOfPages, NumberOfPages, resetNumberOfPages, bodyHtml
		/// <summary>
		/// A stored count above zero is trusted; otherwise the body is recounted and that count is
		/// stored.
		/// </summary>
		public int NumberOfPages
		{
			get
			{
				if (this.NumberOfPagesDB > 0)
					return NumberOfPagesDB;
				else
					return this.resetNumberOfPages();
			}
		}
		/// <summary>
		/// The page count is the number of break tags plus one, so an empty body gives 1 and two
		/// tags give 3. Each search resumes past the tag just found, so one tag is never counted
		/// twice.
		/// </summary>
		public int resetNumberOfPages()
		{
			int index = this.BodyHtml.IndexOf(PrinevikDBWebPage.PAGE_BREAK_TAG);
			int result = 1;
			while (index > -1)
			{
				result++;
				index = this.BodyHtml.IndexOf(PrinevikDBWebPage.PAGE_BREAK_TAG, index + PrinevikDBWebPage.PAGE_BREAK_TAG.Length);
			}

			NumberOfPagesDB = result;
			return result;
		}
		/// <summary>
		/// The setter recounts only when the text changes. setWholeRow and readExternal assign the
		/// field directly, so a loaded stored count is kept.
		/// </summary>
		public string BodyHtml
		{
			get { return bodyHtml; }
			set
			{ if (value != bodyHtml) { this.bodyHtml = value; this.resetNumberOfPages(); } }

		}
		#endregion
		#region GoogleSitemap, Robots Tags
		/// <summary>
		/// Each of these properties is one field packed into googleSitemapSetting. The getter masks
		/// out the other fields' bits, and the setter clears the masked bits before ORing in the
		/// new value.
		/// </summary>
		public EnumGoogleSitemapSetting GoogleSiteMapPriority
		{
			get { return this.googleSitemapSetting & EnumGoogleSitemapSetting.PRIORITY_MASK; }
			set
			{
				this.googleSitemapSetting &= ~EnumGoogleSitemapSetting.PRIORITY_MASK;
				this.googleSitemapSetting |= value;
			}
		}
		public EnumGoogleSitemapSetting GoogleSiteMapUpdateFrequency
		{
			get { return this.googleSitemapSetting & EnumGoogleSitemapSetting.UPDATE_MASK; }
			set
			{
				this.googleSitemapSetting &= ~EnumGoogleSitemapSetting.UPDATE_MASK;
				this.googleSitemapSetting |= value;
			}
		}
		public EnumGoogleSitemapSetting RobotsIndex
		{
			get { return this.googleSitemapSetting & EnumGoogleSitemapSetting.INDEX_MASK; }
			set
			{
				this.googleSitemapSetting &= ~EnumGoogleSitemapSetting.INDEX_MASK;
				this.googleSitemapSetting |= value;
			}
		}
		public EnumGoogleSitemapSetting RobotsFollow
		{
			get { return this.googleSitemapSetting & EnumGoogleSitemapSetting.FOLLOW_MASK; }
			set
			{
				this.googleSitemapSetting &= ~EnumGoogleSitemapSetting.FOLLOW_MASK;
				this.googleSitemapSetting |= value;
			}
		}
		public EnumGoogleSitemapSetting RobotsDisallow
		{
			get { return this.googleSitemapSetting & EnumGoogleSitemapSetting.DISALLOW_MASK; }
			set
			{
				this.googleSitemapSetting &= ~EnumGoogleSitemapSetting.DISALLOW_MASK;
				this.googleSitemapSetting |= value;
			}
		}
		#endregion
		#region method getMenuText(), getDefaultHtmlFileName(), getHtmlFileName(), getValidFileName
		public string FileName
		{
			get
			{
				return this.getHtmlFileName();
			}
		}
		/// <summary>
		/// The override is ignored for the home page, which always uses the site's home page name.
		/// </summary>
		public string getHtmlFileName()
		{
			if (isHomePage == false && fileNameOverride.Length > 0) return fileNameOverride;
			return getDefaultHtmlFileName();
		}
		public string getMenuText()
		{
			// An empty override falls back to the title.
			if (this.linkTextOverride.Length > 0) return linkTextOverride;
			return title;
		}
		public string getMenuLinkUrl()
		{
			return getHtmlFileName();
		}

		/// <summary>
		/// The base name comes from the site's home page name (or "index." plus the extension) for
		/// the home page, else the trimmed title, else the key. It is then made valid using the
		/// first FileNameSpaceCharacter and optionally lowercased. With '-' and "htm", the title
		/// "My Page?" becomes "My-Page-.htm".
		/// </summary>
		public string getDefaultHtmlFileName()
		{
			string result = "";
			if (isHomePage)
			{
				result = WebSite.PublishingDetail.HomePageName.Trim();
				if (result.Length == 0) result = "index." + WebSite.FileNameExtension;
			}

			else if ((title != null) && (title.Trim().Length > 0))
			{
				result = this.title.Trim() + "." + WebSite.FileNameExtension;
			}
			else
		   {
			   result = this.KeyTable.ToString() + "." + WebSite.FileNameExtension;
		   }
		   result = getValidFileName(result, WebSite.FileNameSpaceCharacter[0]);
			if (WebSite.ConvertFileNamesToLower) result = result.ToLower();
			return result;
		}
		/// <summary>
		/// Every invalid character becomes spaceReplace, then runs of spaceReplace collapse to one.
		/// Replace works on pairs without overlap, so the loop repeats until the length stops
		/// changing: "a---b" becomes "a--b" and then "a-b". Runs already present in the input
		/// collapse as well.
		/// </summary>
		public static string getValidFileName(string fileName, char spaceReplace)
		{
			foreach (char c in invalid_path_chars) fileName = fileName.Replace(c, spaceReplace);
			string X = spaceReplace.ToString();
			string XX = X + X;
			int oldLength = fileName.Length;
			fileName = fileName.Replace(XX, X);
			while (fileName.Length != oldLength)
			{
				oldLength = fileName.Length;
				fileName = fileName.Replace(XX, X);
			}
			return fileName;
		}

		#endregion

		#region other methods
		/// <summary>
		/// The array is ten longer than the platform list; the platform characters go first and the
		/// ten extra characters fill the last ten slots.
		/// </summary>
		static PrinevikDBWebPage()
		{
			invalid_path_chars = new char[System.IO.Path.InvalidPathChars.Length + 10];
			System.IO.Path.InvalidPathChars.CopyTo(invalid_path_chars, 0);
			char[] pad = new char[] { ':', '\\', '/', '*', '?', '|', ' ', '\'', '"', '\'' };
			pad.CopyTo(invalid_path_chars, invalid_path_chars.Length - pad.Length);
		}
		/// <summary>
		/// Builds a new list on each call by scanning all of the site's nav bar items for those
		/// whose parent is this page, then sorts them by HP_MenuPos_Sort.
		/// </summary>
		public ArrayList SubPages
		{
			get
			{
				ArrayList subPages = new ArrayList();
				foreach (PrinevikINavBarItem page in this.WebSite.NavBarItems)
					if (page.WebPage_Parent == this) subPages.Add(page);
				subPages.Sort(new PrinevikComparer("HP_MenuPos_Sort"));
				return subPages;
			}
		}


		/// <summary>
		/// Nothing may move above the home page, so moving up needs a previous sibling that is not
		/// the home page.
		/// </summary>
		public bool canMoveUp()
		{
			PrinevikINavBarItem pageAbove = getPageAbove();
			if (pageAbove != null)
				if (pageAbove.IsHomePage == false) return true;
			return false;
		}
		/// <summary>
		/// The home page may move down only past a nav bar category; other pages only need a next
		/// sibling.
		/// </summary>
		public bool canMoveDown()
		{
			PrinevikINavBarItem pageBelow = getPageBelow();
			if (pageBelow != null)
				if (this.IsHomePage == false || pageBelow is PrinevikDBNavBarCategory) return true;
			return false;
		}
		/// <summary>
		/// Swaps menu positions with the previous sibling and resorts the site, so NavBarItems
		/// reflects the new order for the next getPageAbove.
		/// </summary>
		public void moveUp()
		{
			PrinevikINavBarItem pageAbove = getPageAbove();
			if (pageAbove != null)
				if (pageAbove.IsHomePage == false)
				{
					// switch the menu po
					int temp = this.menuPosition;
					this.MenuPosition = pageAbove.MenuPosition;
					pageAbove.MenuPosition = temp;

					this.WebSite.sortPages();
				}
		}
		public void moveDown()
		{
			PrinevikINavBarItem pageBelow = getPageBelow();
			if (pageBelow != null)
				if (this.IsHomePage == false || pageBelow is PrinevikDBNavBarCategory)
				{
					// switch the menu position
					int temp = this.menuPosition;
					this.MenuPosition = pageBelow.MenuPosition;
					pageBelow.MenuPosition = temp;
					this.WebSite.sortPages();
				}
		}
		/// <summary>
		/// Siblings are items with the same parent key. This walks back from this page's index and
		/// returns the nearest one, or null when there is none.
		/// </summary>
		private PrinevikINavBarItem getPageAbove()
		{
			ArrayList navBarItems = this.WebSite.NavBarItems;
			int index = navBarItems.IndexOf(this);
			while (index > 0)
			{
				index--;
				PrinevikINavBarItem entity = (PrinevikINavBarItem)navBarItems[index];
				if (entity.KeyWebPage_Parent == this.keyWebPage_Parent)
					return entity;
			}
			return null;
		}
		/// <summary>
		/// The mirror of getPageAbove: walks forward for the nearest item with the same parent key.
		/// </summary>
		private PrinevikINavBarItem getPageBelow()
		{
			ArrayList navBarItems = this.WebSite.NavBarItems;
			int index = navBarItems.IndexOf(this);
			while (index + 1 < navBarItems.Count)
			{
				index++;
				PrinevikINavBarItem entity = (PrinevikINavBarItem)navBarItems[index];
				if (entity.KeyWebPage_Parent == this.keyWebPage_Parent)
					return entity;
			}
			return null;
		}
		#endregion

		#region attributes

		/// <summary>
		/// A key of -1 means none; retrieveAForKey returns null for any key below 1.
		/// </summary>
		private int keyWebSite = -1;
		private int keyWebPage_Parent = -1;
		private string title = "";
		private string metaKeywords = "";
		private bool isHomePage = false;
		private bool finished = false;
		private string metaData = "";
		/// <summary>
		/// Stays MaxValue until defaults, a row, an export or a save sets it.
		/// </summary>
		private DateTime dtModified = DateTime.MaxValue;
		private string bodyHtml = "";
		private string sitemapDescription = "";
		private string fileNameOverride = "";
		private string linkTextOverride = "";
		private bool showOnMenu = false;
		private int menuPosition = -1;
		private bool showOnSiteMap = false;
		private bool showOnBodyFooter = false;
		private bool showOnPageFooter = false;
		private int numberOfPagesDB = -1;
		private bool useTemplate = false;
		/// <summary>
		/// The default is no-index only; setDefaults and readExternal replace it with fuller
		/// combinations.
		/// </summary>
		private EnumGoogleSitemapSetting googleSitemapSetting = EnumGoogleSitemapSetting.NO_INDEX;
		/// <summary>
		/// The object for keyWebSite, loaded lazily by the WebSite getter.
		/// </summary>
		private PrinevikDBWebSite webSite = null;
		private PrinevikDBWebPage webPage_Parent = null;
		#endregion

		#region get/set

		/// <summary>
		/// Changing the key drops a loaded site whose key no longer matches, so the next WebSite
		/// get loads the right one.
		/// </summary>
		public int KeyWebSite
		{
			get { return keyWebSite; }
			set
			{
				this.keyWebSite = value;
				if (this.webSite != null && this.webSite.KeyTable != this.keyWebSite) this.webSite = null;
			}
		}
		public PrinevikDBWebSite WebSite
		{
			get
			{
				// A lookup that finds nothing leaves the field null, so the next get tries the
				// lookup again.
				if (webSite == null) webSite = PrinevikDBWebSite.retrieveAForKey(keyWebSite);
				return webSite;
			}
			set
			{
				// Keeps the key in step with the object; null resets the key to -1.
				webSite = value; if (value != null) keyWebSite = value.KeyTable;
				else keyWebSite = -1;
			}
		}
		public int KeyWebPage_Parent
		{
			get { return keyWebPage_Parent; }
			set
			{
				this.keyWebPage_Parent = value;
				// Like KeyWebSite, a loaded parent with a different key is dropped.
				if (this.webPage_Parent != null && this.webPage_Parent.KeyTable != this.keyWebPage_Parent) this.webPage_Parent = null;
			}
		}
		public PrinevikDBWebPage WebPage_Parent
		{
			get
			{
				// A root page has parent key -1, which retrieveAForKey answers with null without
				// querying, so root pages cost no lookup.
				if (webPage_Parent == null) webPage_Parent = PrinevikDBWebPage.retrieveAForKey(keyWebPage_Parent);
				return webPage_Parent;
			}
			set
			{
				webPage_Parent = value; if (value != null) keyWebPage_Parent = value.KeyTable;
				else keyWebPage_Parent = -1;
			}
		}
		public string Title
		{
			get { return title; }
			set
			{
				// Null is stored as "", so code that calls Trim or Length on these strings needs
				// no null checks.
				if (value == null) title = ""; else title = value;
			}
		}
		public string MetaKeywords
		{
			get { return metaKeywords; }
			set
			{
				if (value == null) metaKeywords = ""; else metaKeywords = value;
			}
		}
		public bool IsHomePage
		{
			get { return isHomePage; }
			set { isHomePage = value; }
		}
		public bool Finished
		{
			get { return finished; }
			set { finished = value; }
		}
		public string MetaData
		{
			get { return metaData; }
			set
			{
				if (value == null) metaData = ""; else metaData = value;
			}
		}
		public DateTime DtModified
		{
			get { return dtModified; }
			set { dtModified = value; }
		}
		public string SitemapDescription
		{
			get { return sitemapDescription; }
			set
			{
				if (value == null) sitemapDescription = ""; else sitemapDescription = value;
			}
		}
		public string FileNameOverride
		{
			get { return fileNameOverride; }
			set
			{
				if (value == null) fileNameOverride = ""; else fileNameOverride = value;
			}
		}
		public string LinkTextOverride
		{
			get { return linkTextOverride; }
			set
			{
				if (value == null) linkTextOverride = ""; else linkTextOverride = value;
			}
		}
		public bool ShowOnMenu
		{
			get { return showOnMenu; }
			set { showOnMenu = value; }
		}
		public int MenuPosition
		{
			get { return menuPosition; }
			set { menuPosition = value; }
		}
		public bool ShowOnSiteMap
		{
			get { return showOnSiteMap; }
			set { showOnSiteMap = value; }
		}
		public bool ShowOnBodyFooter
		{
			get { return showOnBodyFooter; }
			set { showOnBodyFooter = value; }
		}
		public bool ShowOnPageFooter
		{
			get { return showOnPageFooter; }
			set { showOnPageFooter = value; }
		}
		public int NumberOfPagesDB
		{
			get { return numberOfPagesDB; }
			set { numberOfPagesDB = value; }
		}
		public bool UseTemplate
		{
			get { return useTemplate; }
			set { useTemplate = value; }
		}
		public EnumGoogleSitemapSetting GoogleSitemapSetting
		{
			get { return googleSitemapSetting; }
			set { googleSitemapSetting = value; }
		}
		#endregion


		#region method hashCode, equals, factory, getSqlWhereForKeyValue

		public override PrinevikDBEntity factory() { return new PrinevikDBWebPage(); }
		#endregion

		#region method setWholeRow, writeExternal, writeExternalForCrc, parseStringCheckDir
		/// <summary>
		/// Columns are read by position from 1 to 20, so this order must match the adapter's field
		/// list. String columns are trimmed on load.
		/// </summary>
		internal override void setWholeRow(PrinevikDataReader reader)
		{
			base.setWholeRow(reader);
			keyWebSite = reader.GetInt32(1);
			keyWebPage_Parent = reader.GetInt32(2);
			title = reader.GetString(3).Trim();
			metaKeywords = reader.GetString(4).Trim();
			isHomePage = reader.GetBoolean(5);
			finished = reader.GetBoolean(6);
			metaData = reader.GetString(7).Trim();
			dtModified = reader.GetDateTime(8);
			bodyHtml = reader.GetString(9).Trim();
			sitemapDescription = reader.GetString(10).Trim();
			fileNameOverride = reader.GetString(11).Trim();
			linkTextOverride = reader.GetString(12).Trim();
			showOnMenu = reader.GetBoolean(13);
			menuPosition = reader.GetInt32(14);
			showOnSiteMap = reader.GetBoolean(15);
			showOnBodyFooter = reader.GetBoolean(16);
			showOnPageFooter = reader.GetBoolean(17);
			numberOfPagesDB = reader.GetInt32(18);
			useTemplate = reader.GetBoolean(19);
			googleSitemapSetting = (EnumGoogleSitemapSetting)reader.GetInt32(20);
		}

		/// <summary>
		/// Reads what writeExternal wrote, in writeExternalForCrc order. Fields that an older export
		/// (DatabaseVersion below the version that added them) lacks get the value the database
		/// upgrade gives them.
		/// </summary>
		public override void readExternal(BinaryReader reader)
		{
			base.readExternal(reader);
			keyWebSite = reader.ReadInt32();
			keyWebPage_Parent = reader.ReadInt32();
			title = reader.ReadString().Trim();
			metaKeywords = reader.ReadString().Trim();
			isHomePage = reader.ReadBoolean();
			finished = reader.ReadBoolean();
			metaData = reader.ReadString().Trim();
			// Ticks restore the exact DateTime that writeExternalForCrc wrote.
			dtModified = new DateTime(reader.ReadInt64());
			bodyHtml = reader.ReadString().Trim();
			sitemapDescription = reader.ReadString().Trim();
			fileNameOverride = reader.ReadString().Trim();
			linkTextOverride = reader.ReadString().Trim();
			showOnMenu = reader.ReadBoolean();
			menuPosition = reader.ReadInt32();
			showOnSiteMap = reader.ReadBoolean();
			showOnBodyFooter = reader.ReadBoolean();
			showOnPageFooter = reader.ReadBoolean();
			// An export too old to hold the count keeps -1, so NumberOfPages recounts from the
			// body.
			if (DatabaseVersion >= 1)
				numberOfPagesDB = reader.ReadInt32();
			useTemplate = DatabaseVersion >= 4 ? reader.ReadBoolean() : true;
			googleSitemapSetting = DatabaseVersion >= 22 ? (EnumGoogleSitemapSetting)reader.ReadInt32() :
				EnumGoogleSitemapSetting.DEFAULT_PRIORITY | EnumGoogleSitemapSetting.DEFAULT_UPDATE |
				EnumGoogleSitemapSetting.DEFAULT_INDEX | EnumGoogleSitemapSetting.DEFAULT_FOLLOW;
		}

		/// <summary>
		/// The base fields come first, then the same sequence used for the CRC, which readExternal
		/// reads back.
		/// </summary>
		public override void writeExternal(BinaryWriter writer)
		{
			base.writeExternal(writer);
			writeExternalForCrc(writer);
		}

		/// <summary>
		/// Field order and types here must stay aligned with readExternal, including the
		/// version-gated fields at the end.
		/// </summary>
		protected override void writeExternalForCrc(BinaryWriter writer)
		{
			writer.Write(keyWebSite);
			writer.Write(keyWebPage_Parent);
			writer.Write(title);
			writer.Write(metaKeywords);
			writer.Write(isHomePage);
			writer.Write(finished);
			writer.Write(metaData);
			writer.Write(dtModified.Ticks);
			writer.Write(bodyHtml);
			writer.Write(sitemapDescription);
			writer.Write(fileNameOverride);
			writer.Write(linkTextOverride);
			writer.Write(showOnMenu);
			writer.Write(menuPosition);
			writer.Write(showOnSiteMap);
			writer.Write(showOnBodyFooter);
			writer.Write(showOnPageFooter);
			writer.Write(numberOfPagesDB);
			writer.Write(useTemplate);
			writer.Write((int)googleSitemapSetting);
		}
		#endregion

		#region method getCache, retrieve, retrieveForSql, retrieveA
		internal override Hashtable getCache() { return cache; }
		/// <summary>
		/// After loading, any row whose key is already cached is replaced by the cached instance,
		/// so callers see that instance, with any unsaved edits, rather than the fresh row. New
		/// keys are added to the cache.
		/// </summary>
		public static ArrayList retrieve(string where)
		{
			ArrayList entities = baseRetrieve(where, "WebPage");
			for (int x = 0; x < entities.Count; x++)
			{
				PrinevikDBWebPage entity = (PrinevikDBWebPage)entities[x];
				if (cache.ContainsKey(entity.KeyTable))
					entities[x] = cache[entity.KeyTable];
				else
					cache[entity.KeyTable] = entities[x];
			}
			return entities;
		}
		/// <summary>
		/// The same cache merge as the single-table retrieve, over a query that also names other
		/// tables.
		/// </summary>
		public static ArrayList retrieve(string where, string[] otherTables)
		{
			ArrayList entities = baseRetrieve(where, "WebPage", otherTables);
			for (int x = 0; x < entities.Count; x++)
			{
				PrinevikDBWebPage entity = (PrinevikDBWebPage)entities[x];
				if (cache.ContainsKey(entity.KeyTable))
					entities[x] = cache[entity.KeyTable];
				else
					cache[entity.KeyTable] = entities[x];
			}
			return entities;
		}
		/// <summary>
		/// The same cache merge, with aliases for the extra tables.
		/// </summary>
		public static ArrayList retrieve(string where, string[] otherTables, string[] otherTableAlias)
		{
			ArrayList entities = baseRetrieve(where, "WebPage", otherTables, otherTableAlias);
			for (int x = 0; x < entities.Count; x++)
			{
				PrinevikDBWebPage entity = (PrinevikDBWebPage)entities[x];
				if (cache.ContainsKey(entity.KeyTable))
					entities[x] = cache[entity.KeyTable];
				else
					cache[entity.KeyTable] = entities[x];
			}
			return entities;
		}


		/// <summary>
		/// Returns the cached instance when the loaded row's key is already cached, so one key
		/// never has two live objects.
		/// </summary>
		public static PrinevikDBWebPage retrieveA(string where)
		{
			PrinevikDBWebPage entity = (PrinevikDBWebPage)baseRetrieveA(where, "WebPage");
			if (entity == null) return null;
			if (cache.ContainsKey(entity.KeyTable))
				entity = (PrinevikDBWebPage)cache[entity.KeyTable];
			else
				cache[entity.KeyTable] = entity;
			return entity;
		}
		/// <summary>
		/// A cache hit needs no query; a miss queries by key and caches the result. Keys below 1
		/// and missing rows give null, and null is not cached, so a later call queries again.
		/// </summary>
		public static PrinevikDBWebPage retrieveAForKey(int keyTable)
		{
			if (keyTable < 1) return null;
			if (cache.ContainsKey(keyTable))
				return (PrinevikDBWebPage)cache[keyTable];
			else
			{
				PrinevikDBWebPage entity = (PrinevikDBWebPage)baseRetrieveA("KeyTable = " + keyTable, "WebPage");
				if (entity == null) return null;
				cache[keyTable] = entity;
				return entity;
			}
		}
		#endregion

		#region retrieveForSql, getSqlWhereForKeyValue, getTableName, getFieldNames, getDataAdapter
		/// <summary>
		/// Table and field names come from the shared "WebPage" adapter.
		/// </summary>
		internal override string[] getFieldNames() { return dbAdapter.FieldNames; }
		internal override string getTableName() { return dbAdapter.TableName; }
		internal override PrinevikDataAdapter getDataAdapter() { return dbAdapter; }
		#endregion
	}
}
