/*
 * Represents one web site record and everything hung off it: pages, navigation links and
 * categories, redirect pages, popups, scripts, ad units, external links, and four one-to-one
 * companion records (design, publishing detail, breadcrumb, import preset). Each child collection
 * is loaded on first access by a KeyWebSite query, has its back-reference set to this site, and
 * stays cached on the instance afterwards. Loading WebPages sorts them, and sorting builds the
 * merged NavBarItems list, which renumbers clashing menu positions and saves the moved items.
 * save, delete and undoChanges cascade to the companion records, and delete also removes child
 * rows and the site's folders. A static Hashtable keyed by KeyTable keeps one shared instance per
 * site across the retrieve methods, and readExternal/writeExternal move the fields through a
 * versioned binary format.
 */
using System;
using System.Collections;
using Prinevik.XSPData.Database;
using System.IO;
using System.Windows.Forms;
using System.Drawing;

namespace Prinevik.XSPData.Entity
{
	/// <summary>
	/// Instances are shared through the static cache below, so every collection and companion
	/// object loaded here stays attached to that shared object until it is replaced. Nothing in
	/// this class reloads a collection once its field is non-null.
	/// </summary>
	public sealed class PrinevikDBWebSite : PrinevikDBEntity
	{

		#region MAIN STUFF --------------------------------------------------------------

	
		public const string ADSENSE_TRACKING_SCRIPT_PLACEHOLDER = "<ADSENSE_TRACKING_SCRIPT>";
		/// <summary>
		/// Selects the three-column, colour-coded row (name, domain, status) in getListViewItem.
		/// </summary>
		public const int LISTVIEWTYPE_NAME_DOMAIN_STATUS_COLORED = 1;

		/// <summary>
		/// The bits of StartEndNone_AddTitleToPages (EnumStartEndNone) that the page generator
		/// tests: site title before or after the page title, or the site title alone on the home page.
		/// </summary>
		public enum EnumTitleToPages
		{
			StartNormal = EnumStartEndNone.START,
			EndNormal = EnumStartEndNone.END,
			StartReverseHome = EnumStartEndNone.NOT_ON_HOME_PAGE
		}

		#region LOTS OF OBJECTS

		/// <summary>
		/// Lazily loads this site's pages, points each page's WebSite at this instance, resolves
		/// parent pages within the same list, and then sorts. After the first call the cached list
		/// is returned unchanged, including any later adds and removes.
		/// </summary>
		public System.Collections.ArrayList WebPages
		{
			get
			{
				if (webpages == null) {
					Console.WriteLine("GETTING WEBPAGES FOR " + this.Name);
					// The filter is built by concatenating the integer key. The ORDER BY only sets
					// the initial order, because sortPages replaces it with the comparer order.
					webpages = PrinevikDBWebPage.retrieve("KeyWebSite = " + this.KeyTable + " ORDER BY IsHomePage, [Title]");
					foreach (PrinevikDBWebPage wp in webpages) {
						wp.WebSite = this;
						// The parent is searched only among this site's own pages. A
						// KeyWebPage_Parent that matches none of them leaves WebPage_Parent unset.
						// Each page scans the whole list, so the cost grows with the square of the
						// page count.
						if (wp.KeyWebPage_Parent > 0) {
							foreach (PrinevikDBWebPage wp2 in webpages)
								if (wp2.KeyTable == wp.KeyWebPage_Parent){
									wp.WebPage_Parent = wp2;
									break;
							}
						}
					}
					// sortPages reads WebPages and NavBarItems again. That re-entry returns the
					// list instead of looping only because the field was already assigned at the
					// retrieve line above, so keep that assignment before this call.
					sortPages();
				}
				return webpages;
			}
		}

		/// <summary>
		/// Same lazy load-and-attach pattern as WebPages, ordered by PresetName, with no parent
		/// resolution and no sorting.
		/// </summary>
		public System.Collections.ArrayList AdSensePresets
		{
			get
			{
				if (adSensePresets == null) {
					Console.WriteLine("GETTING WEBPAGES FOR " + this.Name);
					adSensePresets = PrinevikDBAdSensePreset.retrieve("KeyWebSite = " + this.KeyTable + " ORDER BY [PresetName]");
					foreach (PrinevikDBAdSensePreset asp in adSensePresets)
						asp.WebSite = this;
				}
				return adSensePresets;
			}
		}

		/// <summary>
		/// Loads the pages exactly as WebPages does but skips sortPages, so NavBarItems is not
		/// built and no menu positions are renumbered or saved. If this runs first, WebPages later
		/// returns this same list in database order, because that property only sorts when it does
		/// the loading itself.
		/// </summary>
		public System.Collections.ArrayList getWebPagesNoSort()
		{
			if (webpages == null) {
				Console.WriteLine("GETTING WEBPAGES FOR " + this.Name + " NO SORT");
				webpages = PrinevikDBWebPage.retrieve("KeyWebSite = " + this.KeyTable + " ORDER BY IsHomePage, [Title]");
				foreach (PrinevikDBWebPage wp in webpages) {
					wp.WebSite = this;
					if (wp.KeyWebPage_Parent > 0) {
						foreach (PrinevikDBWebPage wp2 in webpages)
							if (wp2.KeyTable == wp.KeyWebPage_Parent){
								wp.WebPage_Parent = wp2;
								break;
						}
					}
				}
			}
			return webpages;
		}

		/// <summary>
		/// Loads links in MenuPosition order. Parent pages are looked up through the WebPages
		/// property, so the first read here can also load and sort the site's pages.
		/// </summary>
		public System.Collections.ArrayList NavBarLinks
		{
			get
			{
				if (navBarLinks == null) {
					Console.WriteLine("GETTING NAV LINKS FOR " + this.Name);
					navBarLinks = PrinevikDBNavBarLink.retrieve("KeyWebSite = " + this.KeyTable + " ORDER BY MenuPosition");
					foreach (PrinevikDBNavBarLink wp in navBarLinks) {
						wp.WebSite = this;
						if (wp.KeyWebPage_Parent > 0) {
							// Parent lookup for a link goes through WebPages, not through the link
							// list itself.
							foreach (PrinevikDBWebPage wp2 in this.WebPages)
								if (wp2.KeyTable == wp.KeyWebPage_Parent){
									wp.WebPage_Parent = wp2;
									break;
							}
						}
					}
				}
				return navBarLinks;
			}
		}

		/// <summary>
		/// Same pattern as NavBarLinks, applied to categories: MenuPosition order, and parents
		/// resolved against WebPages.
		/// </summary>
		public System.Collections.ArrayList NavBarCategories
		{
			get
			{
				if (navBarCategories == null) {
					Console.WriteLine("GETTING NAV CATS FOR " + this.Name);
					navBarCategories = PrinevikDBNavBarCategory.retrieve("KeyWebSite = " + this.KeyTable + " ORDER BY MenuPosition");
					foreach (PrinevikDBNavBarCategory wp in navBarCategories) {
						wp.WebSite = this;
						if (wp.KeyWebPage_Parent > 0) {
							foreach (PrinevikDBWebPage wp2 in this.WebPages)
								if (wp2.KeyTable == wp.KeyWebPage_Parent){
									wp.WebPage_Parent = wp2;
									break;
							}
						}
					}
				}
				return navBarCategories;
			}
		}

		/// <summary>
		/// Builds one list holding pages, links and categories, sorted with the HP_MenuPos_Sort
		/// comparer. This is a separate ArrayList, so adding to WebPages or NavBarLinks does not
		/// add here, which is why the add and remove methods update both lists.
		/// </summary>
		public System.Collections.ArrayList NavBarItems
		{
			get
			{
				if (navBarItems == null) {
					navBarItems = new System.Collections.ArrayList(this.WebPages);
					navBarItems.AddRange(this.NavBarLinks);
					navBarItems.AddRange(this.NavBarCategories);
					navBarItems.Sort(new PrinevikComparer("HP_MenuPos_Sort"));
					// Forces menu positions to rise strictly in sorted order. Example, taking a
					// start value below 3: positions 3, 3, 5 keep the first 3, move the second to
					// 4 because 3 <= 3, and leave 5. Only items that move are changed.
					int previousPosition = LISTVIEWTYPE_DEFAULT;
					foreach (PrinevikINavBarItem mpi in navBarItems) {
						if (mpi.MenuPosition <= previousPosition) {
							mpi.MenuPosition = previousPosition + 1;
							((PrinevikDBEntity) mpi).save();
						}
						previousPosition = mpi.MenuPosition;
					}
				}
				return navBarItems;
			}
		}

		/// <summary>
		/// Loads redirect pages ordered by PageName and then re-sorts them with the PageName
		/// comparer. sortRedirectPages re-enters this getter, which returns the list because the
		/// field is already set.
		/// </summary>
		public System.Collections.ArrayList RedirectPages
		{
			get
			{
				if (redirectpages == null) {
					Console.WriteLine("GETTING RPS FOR " + this.Name);
					redirectpages = PrinevikDBRedirectPage.retrieve("KeyWebSite = " + this.KeyTable + " ORDER BY [PageName]");
					foreach (PrinevikDBRedirectPage rp in redirectpages)
						rp.WebSite = this;
					sortRedirectPages();
				}
				return redirectpages;
			}
		}

		/// <summary>
		/// Lazily loads popups in Name order and attaches each one to this site.
		/// </summary>
		public System.Collections.ArrayList Popups
		{
			get
			{
				if (popups == null) {
					Console.WriteLine("GETTING PUS FOR " + this.Name);
					popups = PrinevikDBPopup.retrieve("KeyWebSite = " + this.KeyTable + " ORDER BY [Name]");
					foreach (PrinevikDBPopup pu in popups)
						pu.WebSite = this;
				}
				return popups;
			}
		}

		/// <summary>
		/// Lazily loads scripts with no ORDER BY, so their order is whatever the query returns.
		/// </summary>
		public System.Collections.ArrayList Scripts
		{
			get
			{
				if (scripts == null) {
					Console.WriteLine("GETTING SCRIPTS FOR " + this.Name);
					scripts = PrinevikDBScript.retrieve("KeyWebSite = " + this.KeyTable);
					foreach (PrinevikDBScript s in scripts)
						s.WebSite = this;
				}
				return scripts;
			}
		}

		/// <summary>
		/// Lazily loads ad units with no ORDER BY and attaches each one to this site.
		/// </summary>
		public System.Collections.ArrayList AdSenses
		{
			get
			{
				if (adsenses == null) {
					Console.WriteLine("GETTING ADSENSES FOR " + this.Name);
					adsenses = PrinevikDBAdSense.retrieve("KeyWebSite = " + this.KeyTable);
					foreach (PrinevikDBAdSense a in adsenses)
						a.WebSite = this;
				}
				return adsenses;
			}
		}

		/// <summary>
		/// Looks first in the loaded AdSenses list. On a miss it loads the record by key,
		/// re-parents it to this site, appends it to the list and saves it so the new ownership is
		/// stored. Returns null when no record has that key.
		/// </summary>
		public PrinevikDBAdSense getAdSense(int keyAdSense) {
			foreach (PrinevikDBAdSense a in this.AdSenses)
				if (a.KeyTable == keyAdSense)
					return a;
			PrinevikDBAdSense toReturn = PrinevikDBAdSense.retrieveAForKey(keyAdSense);
			if (toReturn != null) {
				toReturn.WebSite = this;
				this.AdSenses.Add(toReturn);
				toReturn.save();
			}
			return toReturn;
		}

		/// <summary>
		/// Returns the first popup whose type is Site_Exit, in the list's current order, or null
		/// when there is none.
		/// </summary>
		public PrinevikDBPopup getSiteExitPopup() {
			foreach (PrinevikDBPopup pu in this.Popups)
				if (pu.PopupType == EnumPopupType.Site_Exit)
					return pu;
			return null;
		}

		/// <summary>
		/// Loads the single design row for this site. When none exists it creates one with a fresh
		/// key and defaults taken from this site. The new object is not saved here; it is written
		/// on the next save().
		/// </summary>
		public PrinevikDBWebSiteDesign SiteDesign
		{
			get
			{
				if (siteDesign == null) {
					siteDesign = PrinevikDBWebSiteDesign.retrieveA("KeyWebSite = " + this.KeyTable);
					if (siteDesign == null) {
						siteDesign = new PrinevikDBWebSiteDesign();
						siteDesign.assignKeyTable();
						siteDesign.setDefaults(this);
					}
					siteDesign.WebSite = this;
				}
				return siteDesign;
			}
			// Replacing the design rebinds its WebSite to this site. A null value fails at the
			// back-reference assignment.
			set
			{
				siteDesign = value;
				siteDesign.WebSite = this;
			}
		}

		/// <summary>
		/// Same load-or-create-with-defaults pattern as SiteDesign, applied to the import preset.
		/// </summary>
		public PrinevikDBImportPreset ImportPreset
		{
			get
			{
				if (importPreset == null) {
					importPreset = PrinevikDBImportPreset.retrieveA("KeyWebSite = " + this.KeyTable);
					if (importPreset == null) {
						importPreset = new PrinevikDBImportPreset();
						importPreset.assignKeyTable();
						importPreset.setDefaults(this);
					}
					importPreset.WebSite = this;
				}
				return importPreset;
			}
			set
			{
				importPreset = value;
				importPreset.WebSite = this;
			}
		}

		/// <summary>
		/// Same load-or-create-with-defaults pattern as SiteDesign, applied to the breadcrumb
		/// settings.
		/// </summary>
		public PrinevikDBBreadcrumb Breadcrumb
		{
			get
			{
				if (breadcrumb == null) {
					breadcrumb = PrinevikDBBreadcrumb.retrieveA("KeyWebSite = " + this.KeyTable);
					if (breadcrumb == null) {
						breadcrumb = new PrinevikDBBreadcrumb();
						breadcrumb.assignKeyTable();
						breadcrumb.setDefaults(this);
					}
					breadcrumb.WebSite = this;
				}
				return breadcrumb;
			}
			set
			{
				breadcrumb = value;
				breadcrumb.WebSite = this;
			}
		}

		/// <summary>
		/// Load-or-create like the other companion records. This getter and setter do not assign a
		/// WebSite back-reference; only setDefaults receives this site, and only when a new record
		/// is created.
		/// </summary>
		public PrinevikDBPublishingDetail PublishingDetail
		{
			get
			{
				if (publishingDetail == null) {
					publishingDetail = PrinevikDBPublishingDetail.retrieveA("KeyWebSite = " + this.KeyTable);
					if (publishingDetail == null) {
						publishingDetail = new PrinevikDBPublishingDetail();
						publishingDetail.assignKeyTable();
						publishingDetail.setDefaults(this);
					}
				}
				return publishingDetail;
			}
			set
			{
				publishingDetail=value;
			}
		}

		#endregion LOTS OF OBJECTS

		#region OVERRIDDEN STUFF

		/// <summary>
		/// Saves the site row and then the four companion records. Reading each companion through
		/// its property creates a default one if none was loaded, so every save writes all four.
		/// The &amp;= operator does not short-circuit, so every save is attempted even after one
		/// fails, and the result is true only if all succeed.
		/// </summary>
		public override bool save() {
			oldProject = null;
			bool toReturn = base.save();
			toReturn &= SiteDesign.save();
			toReturn &= PublishingDetail.save();
			toReturn &= Breadcrumb.save();
			toReturn &= ImportPreset.save();
			return toReturn;
		}

		/// <summary>
		/// Deletes every child row type, then the site's data and output folders, and then the site
		/// and its companion rows. Each collection getter loads its rows from the database if they
		/// are not already cached, so children are deleted even when nothing had loaded them.
		/// </summary>
		public override bool delete() {
			foreach (PrinevikDBAdSense ad in this.AdSenses)
				ad.delete();
			foreach (PrinevikDBScript tag in this.Scripts)
				tag.delete();
			foreach (PrinevikDBRedirectPage rp in this.RedirectPages)
				rp.delete();
			foreach (PrinevikDBPopup pu in this.Popups)
				pu.delete();
			// Reading ExternalLinks also deletes any link with an empty Url while it loads.
			foreach (PrinevikDBExternalLink xl in this.ExternalLinks)
				xl.delete();
			foreach (PrinevikDBNavBarLink xl in this.NavBarLinks)
				xl.delete();
			foreach (PrinevikDBNavBarCategory xl in this.NavBarCategories)
				xl.delete();
			foreach (PrinevikDBWebPage wp in this.WebPages)
				wp.delete();
			//delete the data files
			try {
				// Recursive delete. Any failure, such as a missing folder or a locked file, is
				// swallowed so the database deletion still goes ahead.
				Directory.Delete(this.DataDir, true);
			} catch (Exception) {}
			//delete the output files
			try {
				Directory.Delete(this.OutputDir, true);
			} catch (Exception) {}
			// && short-circuits, so if the site row fails to delete, its breadcrumb, design and
			// publishing detail rows are left in place.
			return base.delete() && Breadcrumb.delete() && SiteDesign.delete() && PublishingDetail.delete();
		}

		/// <summary>
		/// Reverts the site and its companion records. SiteDesign, PublishingDetail and Breadcrumb
		/// are read through their properties, which can load or create them. ImportPreset is only
		/// reverted if it was already loaded.
		/// </summary>
		public override void undoChanges() {
			base.undoChanges();
			SiteDesign.undoChanges();
			PublishingDetail.undoChanges();
			Breadcrumb.undoChanges();
			if (importPreset != null)
				ImportPreset.undoChanges();
		}

		/// <summary>
		/// Public entry point for the dirty check. It lets the page counts be refreshed first.
		/// </summary>
		public override bool needsSaving()
		{
			return this.needsSaving(false);
		}

		/// <summary>
		/// fromSetCached is true when setCachedData itself asks, which stops setCachedData and this
		/// method from calling each other forever. Companion records that were never loaded count
		/// as unchanged.
		/// </summary>
		private bool needsSaving(bool fromSetCached)
		{
			// Recounts pages only when they are already loaded, so a dirty check never triggers a
			// page query on its own. setCachedData may save the site as part of this.
			if (!fromSetCached && this.webpages != null)
				this.setCachedData();
			if (base.needsSaving())
				return true;
			if (siteDesign != null && siteDesign.needsSaving())
				return true;
			if (publishingDetail != null && publishingDetail.needsSaving())
				return true;
			if (breadcrumb != null && breadcrumb.needsSaving())
				return true;
			if (importPreset != null && importPreset.needsSaving())
				return true;
			return false;
		}

		#endregion OVERRIDDEN STUFF

		#region EXTERNAL LINKS

		/// <summary>
		/// Loads external links in SortOrder, then Title order. Any link with an empty Url is
		/// deleted from the database and dropped from the list; the rest are attached to this site.
		/// </summary>
		public System.Collections.ArrayList ExternalLinks
		{
			get
			{
				if (externalLinks == null) {
					Console.WriteLine("GETTING XLS FOR " + this.Name);
					externalLinks = PrinevikDBExternalLink.retrieve("KeyWebSite = " + this.KeyTable + " ORDER BY SortOrder, [Title]");
					// Walks backwards so that RemoveAt shifts only the entries already visited.
					for (int cnt = externalLinks.Count - 1; cnt >= 0; cnt--) {
						PrinevikDBExternalLink xl = (PrinevikDBExternalLink) externalLinks[cnt];
						if (xl.Url.Length == 0) {
							xl.delete();
							externalLinks.RemoveAt(cnt);
						}
						else {
							xl.WebSite = this;
						}
					}
				}
				return externalLinks;
			}
		}

		/// <summary>
		/// Sorts with the SO_Title_Sort comparer and then renumbers SortOrder from 1 without gaps.
		/// Example: three links get 1, 2 and 3. The new numbers are not saved here.
		/// </summary>
		public void sortExternalLinks()
		{
			this.ExternalLinks.Sort(new PrinevikComparer("SO_Title_Sort"));
			int pos = 1;
			foreach (PrinevikDBExternalLink xl in this.ExternalLinks)
				xl.SortOrder = pos++;
		}

		/// <summary>
		/// Adds the link and renumbers the whole list, so the new link's SortOrder is replaced by
		/// its sorted position.
		/// </summary>
		public void addExternalLink(PrinevikDBExternalLink xl)
		{
			this.ExternalLinks.Add(xl);
			this.sortExternalLinks();
		}

		/// <summary>
		/// Removes the link from the in-memory list only; the database row is untouched.
		/// </summary>
		public void removeExternalLink(PrinevikDBExternalLink xl)
		{
			this.ExternalLinks.Remove(xl);
		}

		#endregion EXTERNAL LINKS

		#region FILE DIRECTORIES

		/// <summary>
		/// Per-site data folder named by the site key. Example: key 42 gives DataFolder followed by
		/// 42 and a backslash.
		/// </summary>
		public string DataDir
		{
			get {
				return PrinevikData.the.DataFolder + this.KeyTable + @"\";
			}
		}

		/// <summary>
		/// Output folder nested under the project key and then the site key. Reading Project can
		/// load the project record.
		/// </summary>
		public string OutputDir
		{
			get {
				return PrinevikData.the.SiteFolder + this.Project.KeyTable + @"\" + this.KeyTable + @"\";
			}
		}

		/// <summary>
		/// Same base as DataDir with "Deleted" appended to the key. Example: key 42 gives a folder
		/// named 42Deleted.
		/// </summary>
		public string DataDirDeleted
		{
			get {
				return PrinevikData.the.DataFolder + this.KeyTable + @"Deleted\";
			}
		}

		/// <summary>
		/// Same path as OutputDir except the last folder is the site key followed by "Deleted".
		/// </summary>
		public string OutputDirDeleted
		{
			get {
				return PrinevikData.the.SiteFolder + this.Project.KeyTable + @"\" + this.KeyTable + @"Deleted\";
			}
		}

		#endregion FILE DIRECTORIES

		#region REDIRECT PAGES

		/// <summary>
		/// Sorts the redirect list in place with the PageName comparer. Records are not saved.
		/// </summary>
		public void sortRedirectPages() {
			this.RedirectPages.Sort(new PrinevikComparer("PageName"));
		}

		/// <summary>
		/// Attaches the page to this site, adds it to the list and keeps the list in PageName
		/// order.
		/// </summary>
		public void addRedirectpage(PrinevikDBRedirectPage rp)
		{
			rp.WebSite = this;
			this.RedirectPages.Add(rp);
			this.sortRedirectPages();
		}

		/// <summary>
		/// Removes the page from the in-memory list only; the database row is untouched.
		/// </summary>
		public void removeRedirectpage(PrinevikDBRedirectPage rp)
		{
			this.RedirectPages.Remove(rp);
		}

		#endregion REDIRECT PAGES

		#region WEB PAGES && NAV BAR LINKS, AND NAV BAR ITEMS

		/// <summary>
		/// Sorts both WebPages and the merged NavBarItems list with HP_MenuPos_Sort. If NavBarItems
		/// has not been built yet, building it here can renumber and save menu positions.
		/// </summary>
		public void sortPages()
		{
			this.WebPages.Sort(new PrinevikComparer("HP_MenuPos_Sort"));
			this.NavBarItems.Sort(new PrinevikComparer("HP_MenuPos_Sort"));
		}

		public void addWebpage(PrinevikDBWebPage wp)
		{
			this.addWebpage(wp, true);
		}

		/// <summary>
		/// Adds the page to both WebPages and NavBarItems so the two lists stay consistent. Pass
		/// doSortPages false when adding many pages, then call sortPages once at the end.
		/// </summary>
		public void addWebpage(PrinevikDBWebPage wp, bool doSortPages)
		{
			wp.WebSite = this;
			this.WebPages.Add(wp);
			this.NavBarItems.Add(wp);
			if (doSortPages)
				this.sortPages();
		}

		/// <summary>
		/// Removes the page from both in-memory lists. No database row is deleted.
		/// </summary>
		public void removeWebpage(PrinevikDBWebPage wp)
		{
			this.WebPages.Remove(wp);
			this.NavBarItems.Remove(wp);
		}

		#region NAV BAR CATEGORIES

		public void addNavBarCategory(PrinevikDBNavBarCategory nbl)
		{
			this.addNavBarCategory(nbl, true);
		}

		/// <summary>
		/// Same as addWebpage, applied to a category: attach, add to both lists, and optionally
		/// sort.
		/// </summary>
		public void addNavBarCategory(PrinevikDBNavBarCategory nbl, bool doSortPages)
		{
			nbl.WebSite = this;
			this.NavBarCategories.Add(nbl);
			this.NavBarItems.Add(nbl);
			if (doSortPages)
				this.sortPages();
		}

		/// <summary>
		/// Removes the category from both in-memory lists without deleting its row.
		/// </summary>
		public void removeNavBarCategory(PrinevikDBNavBarCategory nbl)
		{
			this.NavBarCategories.Remove(nbl);
			this.NavBarItems.Remove(nbl);
		}

		#endregion NAV BAR CATEGORIES

		#region NAV BAR LINKS

		public void addNavBarLink(PrinevikDBNavBarLink nbl)
		{
            addNavBarLink(nbl, true);
		}

		/// <summary>
		/// Same as addWebpage, applied to a navigation link: attach, add to both lists, and
		/// optionally sort.
		/// </summary>
		public void addNavBarLink(PrinevikDBNavBarLink nbl, bool doSortPages)
		{
			nbl.WebSite = this;
			this.NavBarLinks.Add(nbl);
			this.NavBarItems.Add(nbl);
			if (doSortPages)
				this.sortPages();
		}

		/// <summary>
		/// Removes the link from both in-memory lists without deleting its row.
		/// </summary>
		public void removeNavBarLink(PrinevikDBNavBarLink nbl)
		{
			this.NavBarLinks.Remove(nbl);
			this.NavBarItems.Remove(nbl);
		}

		#endregion NAV BAR LINKS

		#endregion WEB PAGES && NAV BAR LINKS, AND NAV BAR ITEMS

		#region POP UPS

		/// <summary>
		/// Sorts popups in place with the Name comparer.
		/// </summary>
		public void sortPopups() {
			this.Popups.Sort(new PrinevikComparer("Name"));
		}

		/// <summary>
		/// Attaches the popup to this site, adds it and re-sorts by Name.
		/// </summary>
		public void addPopup(PrinevikDBPopup pu)
		{
			pu.WebSite = this;
			this.Popups.Add(pu);
			this.sortPopups();
		}

		/// <summary>
		/// Removes the popup from the in-memory list only.
		/// </summary>
		public void removePopup(PrinevikDBPopup pu)
		{
			this.Popups.Remove(pu);
		}

		#endregion POP UPS

		#region LIST VIEW STUFF

		/// <summary>
		/// Builds a list-view row for the requested view type. Unknown types are handled by the
		/// base class.
		/// </summary>
		public override ListViewItem getListViewItem(int type)
		{
			switch(type) {
				// C# matches switch cases by value, so listing default first does not stop the two
				// cases below from being chosen.
				default:
					return base.getListViewItem(type);
				case PrinevikDBWebSite.LISTVIEWTYPE_DEFAULT:
					return new ListViewItem(new string[] {name});
				case PrinevikDBWebSite.LISTVIEWTYPE_NAME_DOMAIN_STATUS_COLORED:
					// Reading PublishingDetail can create a default record, and getStatusText can
					// count and save pages, so building this row may touch the database.
					string[] items = {name, this.PublishingDetail.DomainName, this.getStatusText()};
					ListViewItem toReturn = new ListViewItem(items);
					// Live takes precedence: a live site shows green even if it is a new record.
					// Otherwise a new record shows blue and anything else shows black.
					if (live)
						toReturn.ForeColor = Color.Green;
					else if (this.IsNewRecord)
						toReturn.ForeColor = Color.Blue;
					else
						toReturn.ForeColor = Color.Black;
					toReturn.UseItemStyleForSubItems = true;
					return toReturn;
			}
		}

		#endregion LIST VIEW STUFF

		/// <summary>
		/// When true and the site map is shown, PageCountAuto counts one extra generated page.
		/// setDefaults turns it on.
		/// </summary>
		private bool includeSitemapAlpha = false;

		#region PRESENTED DATA

		#region PRESENTATIONAL DATES

		public string getDtCreationDesc(bool useDayNames)
		{
			return getDateAsText(this.DtCreation, useDayNames);
		}

		public string getDtModifiedDesc(bool useDayNames)
		{
			return getDateAsText(this.DtModified, useDayNames);
		}

		public string getDtLastPublishedDesc(bool useDayNames)
		{
			return getDateAsText(this.DtLastPublishedX, useDayNames);
		}

		#region UNCHANGED(?) DT LAST PUBLISHED:

		/// <summary>
		/// MinValue means "not looked up yet". MaxValue means the lookup found no successful
		/// publish.
		/// </summary>
		private System.DateTime dtLastPublished = System.DateTime.MinValue;

		/// <summary>
		/// Forces the next DtLastPublishedX read to query the publishing results again.
		/// </summary>
		public void resetDtLastPublished() {
			dtLastPublished = System.DateTime.MinValue;
		}

		/// <summary>
		/// The date of the last successful publish from the publishing log, read once and again after
		/// resetDtLastPublished; 31 Dec 9999 ("Never") when the site was never published.
		/// </summary>
		public System.DateTime DtLastPublishedX
		{
			get
			{
				if (dtLastPublished == System.DateTime.MinValue)
				{
					// Takes the newest successful publishing result for this site. A null result
					// maps to MaxValue, which getDateAsText shows as "Never".
					PrinevikDBPublishingResult last = PrinevikDBPublishingResult.retrieveA("KeyWebSite = " + KeyTable + " AND Success = True ORDER BY DtPublished DESC");
					dtLastPublished = last == null ? System.DateTime.MaxValue : last.DtPublished;
				}
				return dtLastPublished;
			}
		}

		#endregion UNCHANGED(?) DT LAST PUBLISHED:

		/// <summary>
		/// With useDayNames, today and yesterday come out as words. Dates on the last day DateTime
		/// can hold become "Never". Anything else uses a two-digit day, an abbreviated month name
		/// and a four-digit year.
		/// </summary>
		private string getDateAsText(System.DateTime dt, bool useDayNames)
		{
			if (useDayNames && dt.Date == DateTime.Today)
				return "Today";
			if (useDayNames)
				if (dt.Date == DateTime.Today.AddDays(-1))
					return "Yesterday";
			// The cut-off is the day before the last day DateTime can hold, so MaxValue and
			// anything else on that final day read "Never". This is why dtModified starts at
			// MaxValue.
			if (dt.Date > new DateTime(9999, 12, 31).AddDays(-1))
				return "Never";
			return dt.ToString("dd MMM yyyy");
		}

		#endregion PRESENTATIONAL DATES

		#region SITE STATUS TEXT:

		/// <summary>
		/// Checks run in a fixed order: New, then Non-Generated, then Empty, then completion.
		/// PageCountTotal includes auto pages, so a site with only contact or site-map pages is not
		/// "Empty".
		/// </summary>
		public string getStatusText()
		{
			if (this.IsNewRecord)
				return "New";
			if (this.nonGenerated)
				return "Non-Generated";
			if (this.PageCountTotal == 0)
				return "Empty";
			// These reads can trigger setCachedData, which may save the site.
			int cntFinished = this.PageCountTotalFinished;
			int cntUnfinished = this.PageCountTotalUnfinished;
			// Example: 5 finished and 0 unfinished gives "Completed - 5 pages". Auto pages are
			// included in the finished count.
			if (cntUnfinished == 0)
				return "Completed - " + cntFinished + " pages";
			// Example: 3 finished and 2 unfinished gives "Uncompleted - 3 finished + 2
			// unfinished". With 0 finished, only "Uncompleted - 2 unfinished" remains.
			string toReturn = "Uncompleted - ";
			if (cntFinished > 0)
				toReturn += cntFinished.ToString() + " finished + ";
			if (cntUnfinished > 0)
				toReturn += cntUnfinished.ToString() + " unfinished";
			return toReturn;
		}

		/// <summary>
		/// Returns the first page flagged IsHomePage in the current sort order, or null when there
		/// is none. Reading WebPages may load and sort the pages.
		/// </summary>
		public PrinevikDBWebPage getHomePage() {
			foreach (PrinevikDBWebPage wp in WebPages)
				if (wp.IsHomePage)
					return wp;
			return null;
		}

		#endregion SITE STATUS TEXT:

		/// <summary>
		/// Largest MenuPosition among pages, links and categories, or 0 when the list is empty or
		/// every position is 0 or less. Reading NavBarItems may renumber and save positions.
		/// </summary>
		public int MaxMenuPosition
		{
			get
			{
				int toReturn = 0;
				foreach (PrinevikINavBarItem mpd in this.NavBarItems)
					if (mpd.MenuPosition > toReturn)
						toReturn = mpd.MenuPosition;
				return toReturn;
			}
		}

		/// <summary>
		/// Returns Name, so WinForms lists and combo boxes that display items through ToString show
		/// the site name.
		/// </summary>
		public override string ToString()
		{
			return this.Name;
		}

		#region ENUMERATED STUFF

		/// <summary>
		/// Sets or clears one site-map link location in the flags field. Passing NOWHERE with true
		/// clears every location; NOWHERE with false changes nothing. Both NOWHERE cases return
		/// true. Any other index returns the value that was passed in.
		/// </summary>
		public bool IncludeSiteMap(EnumPageLinkLocation index, bool value)
		{
			//index is a single value, with zero corresponding to no location
			if (index == EnumPageLinkLocation.NOWHERE) {
				if (value)
					this.PageLinkLocation_SiteMap = EnumPageLinkLocation.NOWHERE;
				return true;
			}
			//otherwise, index has exactly one non-zero bit
			if (value)
				this.PageLinkLocation_SiteMap |= index;
			else
				this.PageLinkLocation_SiteMap &= ~index;
			return value;
		}

		/// <summary>
		/// A NOWHERE query is true only when no location bit is set. For any other index, the
		/// masked test (flags &amp; index) == index is true only if that location's bit is set.
		/// </summary>
		public bool IncludeSiteMap(EnumPageLinkLocation index)
		{
			//index is a single value, with zero corresponding to no location
			if (index == EnumPageLinkLocation.NOWHERE)
				return this.PageLinkLocation_SiteMap == EnumPageLinkLocation.NOWHERE;
			//otherwise, index has exactly one non-zero bit, so can use bitwise and to see if it matches
			return (this.PageLinkLocation_SiteMap & index) == index;
		}

		/// <summary>
		/// Same scheme as IncludeSiteMap, applied to the privacy page locations.
		/// </summary>
		public bool IncludePrivacy(EnumPageLinkLocation index, bool value)
		{
			//index is a single value, with zero corresponding to no location
			if (index == EnumPageLinkLocation.NOWHERE) {
				if (value)
					this.PageLinkLocation_Privacy = EnumPageLinkLocation.NOWHERE;
				return true;
			}
			//otherwise, index has exactly one non-zero bit
			if (value)
				this.PageLinkLocation_Privacy |= index;
			else
				this.PageLinkLocation_Privacy &= ~index;
			return value;
		}

		/// <summary>
		/// Same scheme as the site-map query, applied to the privacy flags.
		/// </summary>
		public bool IncludePrivacy(EnumPageLinkLocation index)
		{
			//index is a single value, with zero corresponding to no location
			if (index == EnumPageLinkLocation.NOWHERE)
				return this.PageLinkLocation_Privacy == EnumPageLinkLocation.NOWHERE;
			//otherwise, index has exactly one non-zero bit
			return (this.PageLinkLocation_Privacy & index) == index;
		}

		/// <summary>
		/// Same scheme as IncludeSiteMap, applied to the contact page locations.
		/// </summary>
		public bool IncludeContact(EnumPageLinkLocation index, bool value)
		{
			//index is a single value, with zero corresponding to no location
			if (index == EnumPageLinkLocation.NOWHERE) {
				if (value)
					this.PageLinkLocation_Contact = EnumPageLinkLocation.NOWHERE;
				return true;
			}
			//otherwise, index has exactly one non-zero bit
			if (value)
				this.PageLinkLocation_Contact |= index;
			else
				this.PageLinkLocation_Contact &= ~index;
			return value;
		}

		/// <summary>
		/// Same scheme as the site-map query, applied to the contact flags.
		/// </summary>
		public bool IncludeContact(EnumPageLinkLocation index)
		{
			//index is a single value, with zero corresponding to no location
			if (index == EnumPageLinkLocation.NOWHERE)
				return this.PageLinkLocation_Contact == EnumPageLinkLocation.NOWHERE;
			//otherwise, index has exactly one non-zero bit
			return (this.PageLinkLocation_Contact & index) == index;
		}


		/// <summary>
		/// Same scheme as IncludeSiteMap, applied to the links page locations.
		/// </summary>
		public bool IncludeLinksPages(EnumPageLinkLocation index, bool value)
		{
			//index is a single value, with zero corresponding to no location
			if (index == EnumPageLinkLocation.NOWHERE) {
				if (value)
					this.PageLinkLocation_Links = EnumPageLinkLocation.NOWHERE;
				return true;
			}
			//otherwise, index has exactly one non-zero bit
			if (value)
				this.PageLinkLocation_Links |= index;
			else
				this.PageLinkLocation_Links &= ~index;
			return value;
		}

		/// <summary>
		/// Same scheme as the site-map query, applied to the links flags.
		/// </summary>
		public bool IncludeLinksPages(EnumPageLinkLocation index)
		{
			//index is a single value, with zero corresponding to no location
			if (index == EnumPageLinkLocation.NOWHERE)
				return this.PageLinkLocation_Links == EnumPageLinkLocation.NOWHERE;
			//otherwise, index has exactly one non-zero bit
			return (this.PageLinkLocation_Links & index) == index;
		}

		#endregion ENUMERATED STUFF

		/// <summary>
		/// Fills a new site from its project. Only the site map starts out visible, in the left
		/// menu along with its alphabetical page. The other generated pages start hidden. Fields
		/// are written directly, bypassing the property setters.
		/// </summary>
		public void setDefaults(PrinevikDBProject p) {
			this.Project = p;
			// Meta keywords are copied from the project once, at creation; later project edits do
			// not flow through here.
			this.metaKeywords = p.MetaKeyWords;
			this.pageLinkLocation_SiteMap = EnumPageLinkLocation.LEFT_MENU;
			
			this.includeSitemapAlpha = true;
			
			//links pages not allowed anywhere as default
			this.pageLinkLocation_Links = EnumPageLinkLocation.NOWHERE;
			this.pageLinkLocation_Privacy = EnumPageLinkLocation.NOWHERE;
			this.pageLinkLocation_Contact = EnumPageLinkLocation.NOWHERE;

			this.privacyHtml = PrinevikData.the.DefaultPrivacy;
			this.siteMapHtml = "<<SITE_MAP_BODY>>";

			// The chained assignment gives each generated page the same default title and link
			// text.
			this.contactDetailsPageTitle = this.contactLinkText = "Contact Us";
			this.privacyPageTitle = this.privacyLinkText = "Privacy Statement";
			this.siteMapTitle = this.siteMapLinkText = "Site Map";
			this.linksPageTitle = this.linksPageLinkText = "Links";

			this.contactPageFileName = "Contact_Us.html";
			this.privacyPageFileName = "Privacy_Statement.html";
			this.siteMapPageFileName = "Site_Map.html";
			this.linksPageFileName = "Links.html";

			// New sites put the site title at the start of page titles, joined by the separator
			// set below.
			this.startEndNone_AddTitleToPages = EnumStartEndNone.START;

			this.dtCreation = System.DateTime.Now;
			this.dtModified = System.DateTime.Now;
			
			this.addTitleToPagesSeparator = "&nbsp;-&nbsp;";

			this.convertFileNamesToLower = false;
			this.fileNameSpaceCharacter = "_";
			this.fileNameExtension = "html";
		}

		public string getRootUrl()
		{
			// Leading and trailing slashes of both kinds are trimmed and backslashes become
			// forward slashes. Example: a home directory of \pages\sub\ becomes pages/sub.
			string localDir = this.PublishingDetail.HomeDirectory.Trim(new char[] {'/', '\\'}).Replace("\\", "/");//just to make sure the the caller doesnt put in the trailing slashes!
			if (localDir.Length == 0)
				if (this.PublishingDetail.DomainName.IndexOf(":") > 0)
					return this.PublishingDetail.DomainName;
				else
					return "http://" + this.PublishingDetail.DomainName;
			else
				if (this.PublishingDetail.DomainName.IndexOf(":") > 0)
					return this.PublishingDetail.DomainName + "/" + localDir;
				else
					return "http://" + this.PublishingDetail.DomainName + "/" + localDir;
		}

		/// <summary>
		/// Collects the distinct non-null accounts used by this site's ad units, in first-seen
		/// order. Duplicates are detected through ArrayList.Contains, which uses Equals.
		/// </summary>
		public ArrayList getUsedAdsenseAccounts() {
			ArrayList toReturn = new ArrayList();
			foreach (PrinevikDBAdSense ad in this.AdSenses)
				if (ad.AdSenseAccount != null && !toReturn.Contains(ad.AdSenseAccount))
					toReturn.Add(ad.AdSenseAccount);
			return toReturn;
		}

		/// <summary>
		/// Returns the affiliates that this site refers to. An affiliate counts as used if a
		/// redirect page targets it, or if its Tag text appears in any design fragment, in the
		/// contact, privacy or site-map HTML, in a page body, or in a popup.
		/// </summary>
		public ArrayList getUsedAffiliates() {
			ArrayList toReturn = new ArrayList();
			// Works on a shallow copy so that removing found affiliates does not change the global
			// Affiliates list.
			ArrayList notUsedYet = (ArrayList) PrinevikDBAffiliate.Affiliates.Clone();
			for (int i = 0; i < notUsedYet.Count; i++) { //don't simply iterate through notUsedYet, because we need to remove from it sometimes!
				PrinevikDBAffiliate aff = (PrinevikDBAffiliate) notUsedYet[i];
				//if used in redirect page, then it's definitely used:
				foreach (PrinevikDBRedirectPage rp in this.RedirectPages)
					if (rp.KeyAffiliate_Target == aff.KeyTable) {
						toReturn.Add(aff);
						notUsedYet.Remove(aff);
						// The removal shifts the next affiliate into index i, so the counter steps
						// back to revisit that index. Example: for [A, B, C], finding A at 0 sets
						// i to -1, and the loop's ++ lands on B at 0.
						i--;
						break;
					}
				//onto the next affiliate because we've just added this one
				if (!notUsedYet.Contains(aff))
					continue;
				string tag = aff.Tag;
				// This is a plain substring search. A tag that occurs inside other text also
				// counts as used.
				if (this.SiteDesign.BodyFooterTopHtml.IndexOf(tag) > -1
				    || this.SiteDesign.FooterTopHtml.IndexOf(tag) > -1
				    || this.SiteDesign.HeaderHtml.IndexOf(tag) > -1
				    || this.SiteDesign.LeftTopHtml.IndexOf(tag) > -1
				    || this.SiteDesign.RightHandHtml.IndexOf(tag) > -1
				    || this.ContactHtml.IndexOf(tag) > -1
				    || this.PrivacyHtml.IndexOf(tag) > -1
				    || this.SiteMapHtml.IndexOf(tag) > -1) {
					toReturn.Add(aff);
					notUsedYet.Remove(aff);
					i--;
					//onto the next affiliate because we've just added this one
					continue;
				}
				foreach (PrinevikDBWebPage wp in this.WebPages)
					if (wp.BodyHtml.IndexOf(tag) > -1) {
						toReturn.Add(aff);
						notUsedYet.Remove(aff);
						i--;
						break;
					}
				//onto the next affiliate because we've just added this one
				if (!notUsedYet.Contains(aff))
					continue;
				foreach (PrinevikDBPopup pu in this.Popups)
					if (pu.Html.IndexOf(tag) > -1) {
						toReturn.Add(aff);
						notUsedYet.Remove(aff);
						i--;
						break;
					}
			}
			return toReturn;
		}

		#endregion PRESENTED DATA

		#region NON-PRESENTATIONAL BUT OTHERWISE SHITE
		/// <summary>
		/// Generated pages such as contact and site map always count as finished.
		/// </summary>
		public int PageCountTotalFinished
		{
			get
			{
				return this.PageCountAuto + this.PageCountNormalFinished;
			}
		}

		public int PageCountTotalUnfinished
		{
			get
			{
				return this.PageCountNormalUnfinished;
			}
		}

		/// <summary>
		/// Total of generated pages plus all normal pages, finished or not.
		/// </summary>
		public int PageCountTotal
		{
			get
			{
				return this.PageCountAuto + this.PageCountNormal;
			}
		}

		/// <summary>
		/// Counts the generated pages that are shown anywhere. Example: contact and site map
		/// visible with the alphabetical site map on, privacy and links hidden, gives 3.
		/// </summary>
		public int PageCountAuto
		{
			get
			{
				int toReturn = 0;
				if (this.PageLinkLocation_Contact != EnumPageLinkLocation.NOWHERE)
					toReturn++;
				if (this.PageLinkLocation_SiteMap != EnumPageLinkLocation.NOWHERE) {
					toReturn++;
					if (this.IncludeSitemapAlpha)
						toReturn++;
				}
				if (this.PageLinkLocation_Privacy != EnumPageLinkLocation.NOWHERE)
					toReturn++;
				if (this.PageLinkLocation_Links != EnumPageLinkLocation.NOWHERE)
					toReturn++;
				return toReturn;
			}
		}

		public int PageCountNormal
		{
			get
			{
				return this.PageCountNormalFinished + this.PageCountNormalUnfinished;
			}
		}

		/// <summary>
		/// shouldSave is taken before the counts change. The record is saved only when it was
		/// already stored and had no pending edits, so a plain count refresh persists itself
		/// without also committing the user's unsaved changes.
		/// </summary>
		public void setCachedData()
		{
			bool shouldSave = !this.IsNewRecord && !this.needsSaving(true);
			NumberOfWebPagesFinishedDB = 0;
			NumberOfWebPagesUnFinishedDB = 0;
			// Each page adds its NumberOfPages, not 1. Example: one finished page with 1 and one
			// unfinished page with 3 give 1 finished and 3 unfinished.
			foreach (PrinevikDBWebPage wp in this.WebPages)
				if (wp.Finished)
					NumberOfWebPagesFinishedDB += wp.NumberOfPages;
				else
					NumberOfWebPagesUnFinishedDB += wp.NumberOfPages;
			if (shouldSave)
				save();
		}

		/// <summary>
		/// -1 means not counted yet. The first read counts the pages, which loads them and may save
		/// the site.
		/// </summary>
		public int PageCountNormalFinished
		{
			get
			{
				if (NumberOfWebPagesFinishedDB == -1)
					this.setCachedData();
				return NumberOfWebPagesFinishedDB;
			}
		}

		/// <summary>
		/// Same -1 sentinel and lazy recount as the finished count.
		/// </summary>
		public int PageCountNormalUnfinished
		{
			get
			{
				if (NumberOfWebPagesUnFinishedDB == -1)
					this.setCachedData();
				return NumberOfWebPagesUnFinishedDB;
			}
		}

		#region DEFAULT FILE NAMES
		/// <summary>
		/// Derives a contact page file name from the page title: trimmed, with a fallback title
		/// when empty, passed through getValidFileName with the first space-replacement character,
		/// given the extension, and lowercased when that option is set.
		/// </summary>
		private string DefaultContactPageFileName
		{
			get
			{
				string toReturn = this.ContactDetailsPageTitle.Trim();
				if (toReturn.Length == 0)
					toReturn = "Contact Details";
				// Only the first character of the space setting is used. FileNameSpaceCharacter
				// never returns an empty string, so indexing [0] is always in range.
				toReturn = PrinevikDBWebPage.getValidFileName(toReturn, this.FileNameSpaceCharacter[0]);
				toReturn = toReturn + "." + this.FileNameExtension;
				if (this.ConvertFileNamesToLower)
					return toReturn.ToLower();
				return toReturn;
			}
		}

		/// <summary>
		/// Same derivation as the contact file name, from the privacy page title with a "Privacy
		/// Statement" fallback.
		/// </summary>
		private string DefaultPrivacyPageFileName
		{
			get
			{
				string toReturn = this.PrivacyPageTitle.Trim();
				if (toReturn.Length == 0)
					toReturn = "Privacy Statement";
				toReturn = PrinevikDBWebPage.getValidFileName(toReturn, this.FileNameSpaceCharacter[0]);
				toReturn = toReturn + "." + this.FileNameExtension;
				if (this.ConvertFileNamesToLower)
					return toReturn.ToLower();
				return toReturn;
			}
		}

		/// <summary>
		/// Same derivation as the contact file name, from the site-map title with a "Site Map"
		/// fallback.
		/// </summary>
		private string DefaultSiteMapPageFileName
		{
			get
			{
				string toReturn = this.SiteMapTitle.Trim();
				if (toReturn.Length == 0)
					toReturn = "Site Map";
				toReturn = PrinevikDBWebPage.getValidFileName(toReturn, this.FileNameSpaceCharacter[0]);
				toReturn = toReturn + "." + this.FileNameExtension;
				if (this.ConvertFileNamesToLower)
					return toReturn.ToLower();
				return toReturn;
			}
		}

		/// <summary>
		/// Same derivation as the contact file name, from the links page title with a "Links Page"
		/// fallback.
		/// </summary>
		private string DefaultLinksPageFileName
		{
			get
			{
				string toReturn = this.LinksPageTitle.Trim();
				if (toReturn.Length == 0)
					toReturn = "Links Page";
				toReturn = PrinevikDBWebPage.getValidFileName(toReturn, this.FileNameSpaceCharacter[0]);
				toReturn = toReturn + "." + this.FileNameExtension;
				if (this.ConvertFileNamesToLower)
					return toReturn.ToLower();
				return toReturn;
			}
		}
		#endregion DEFAULT FILE NAMES

		#region FILE RESTRICTION VALUES
		/// <summary>
		/// Always yields exactly one character. Null or empty becomes "_", and longer text is cut
		/// to its first character; for example, "-x" becomes "-". The setter applies the same rule
		/// when storing.
		/// </summary>
		public string FileNameSpaceCharacter
		{
			get
			{
				if (this.fileNameSpaceCharacter == null || this.fileNameSpaceCharacter.Length == 0)
					return "_";
				if (this.fileNameSpaceCharacter.Length > 1)
					return this.fileNameSpaceCharacter.Substring(0, 1);
				return this.fileNameSpaceCharacter;
			}
			set
			{
				if (value == null || value.Length == 0)
					fileNameSpaceCharacter = "_";
				else if (value.Length > 1)
					fileNameSpaceCharacter = value.Substring(0, 1);
				else
					fileNameSpaceCharacter = value;
			}
		}

		/// <summary>
		/// Empty reads back as "html". The setter stores "html" for null or empty, so a blank value
		/// never reaches the generated file names.
		/// </summary>
		public string FileNameExtension
		{
			get
			{
				 if (this.fileNameExtension.Length == 0)
			        return "html";
        		else 
				     return this.fileNameExtension;
			}
			set
			{
				if (value == null || value.Length == 0)
					fileNameExtension = "html";
				else
					fileNameExtension = value;
			}
		}
		#endregion FILE RESTRICTION VALUES

		#endregion NON-PRESENTATIONAL BUT OTHERWISE SHITE

		#endregion MAIN STUFF --------------------------------------------------------------

		#region DECLARATIONS ---------------------------------------------------

		/// <summary>
		/// Each collection field is null until its property first loads it. Resetting one to null
		/// makes the next read query the database again.
		/// </summary>
		private System.Collections.ArrayList webpages = null;
		private System.Collections.ArrayList adSensePresets = null;
		private System.Collections.ArrayList navBarLinks = null;
		private System.Collections.ArrayList navBarCategories = null;
		private System.Collections.ArrayList navBarItems = null;
		private System.Collections.ArrayList redirectpages = null;
		private System.Collections.ArrayList popups = null;
		private System.Collections.ArrayList scripts = null;
		private System.Collections.ArrayList adsenses = null;

		private PrinevikDBWebSiteDesign siteDesign = null;
		private PrinevikDBImportPreset  importPreset = null;
		private PrinevikDBBreadcrumb breadcrumb = null;
		private PrinevikDBPublishingDetail publishingDetail = null;
		/// <summary>
		/// Public and cleared on every save.
		/// </summary>
		public PrinevikDBProject oldProject = null;

		private System.Collections.ArrayList externalLinks = null;
		public System.Collections.ArrayList DeletedExternalLinks = new System.Collections.ArrayList();
		public System.Collections.ArrayList DeletedPages = new System.Collections.ArrayList();
		public System.Collections.ArrayList DeletedNavBarCategories = new System.Collections.ArrayList();
		public System.Collections.ArrayList DeletedNavBarLinks = new System.Collections.ArrayList();
		public System.Collections.ArrayList DeletedPopups = new System.Collections.ArrayList();

		public PrinevikDBWebSite()
		{
		}

		#endregion DECLARATIONS ------------------------------------------------

		#region FIELDS ---------------------------------------------------------

		/// <summary>
		/// -1 means no project. The Project setter stores -1 when given null.
		/// </summary>
		private int keyProject = -1;
		private string name = "";
		private string description = "";
		private string linkTitle = "";
		private string linkDescription = "";
		private string objectives = "";
		private string notes = "";
		private string metaKeywords = "";
		private string extraMetaData = "";
		private bool live = false;
		private bool nonGenerated = false;
		private string privacyHtml = "";
		private string contactHtml = "";
		private string extraHeaderData = "";
		private string topScript = "";
		private EnumPageLinkLocation pageLinkLocation_SiteMap = EnumPageLinkLocation.NOWHERE;
		private EnumPageLinkLocation pageLinkLocation_Privacy = EnumPageLinkLocation.NOWHERE;
		private EnumPageLinkLocation pageLinkLocation_Contact = EnumPageLinkLocation.NOWHERE;
		private EnumPageLinkLocation pageLinkLocation_Links= EnumPageLinkLocation.NOWHERE;
		private string contactLinkText = "";
		private string privacyLinkText = "";
		private string siteMapLinkText = "";
		private string linksPageLinkText = "";
		private string contactPageFileName = "";
		private string privacyPageFileName = "";
		private string siteMapPageFileName = "";
		private string linksPageFileName = "";
		private string siteMapHtml = "";
		private EnumStartEndNone startEndNone_AddTitleToPages = EnumStartEndNone.NONE;
		/// <summary>
		/// A new instance is stamped at construction time, and setDefaults stamps it again.
		/// </summary>
		private System.DateTime dtCreation = System.DateTime.Now;
		/// <summary>
		/// MaxValue makes an unset modification date display as "Never" in getDateAsText.
		/// </summary>
		private System.DateTime dtModified = System.DateTime.MaxValue;
		private string siteMapTitle = "";
		private string linksPageTitle = "";
		private string privacyPageTitle = "";
		private string contactDetailsPageTitle = "";
		private bool includeFullUrlOnLinksPages = false;
		private string addTitleToPagesSeparator = "";
		private bool convertFileNamesToLower = false;
		private string fileNameSpaceCharacter = "";
		private string fileNameExtension = "";
		/// <summary>
		/// Both counts start at -1, so they are computed on first read unless a stored row or an
		/// export supplies them.
		/// </summary>
		private int numberOfWebPagesFinishedDB = -1;
		private int numberOfWebPagesUnFinishedDB = -1;
		private int keyAdSensePreset_DefaultAdSenseSettings = -1;
		private string adSenseTrackingScript = "";
		private string bottomScript = "";
		private PrinevikDBProject project = null;
		private PrinevikDBAdSensePreset adSensePreset_DefaultAdSenseSettings = null;


		/// <summary>
		/// Changing the key drops the cached project when it no longer matches, so the next Project
		/// read loads the right one.
		/// </summary>
		public int KeyProject
		{
			get { return keyProject; }
			set { keyProject = value;
				 if (project != null)
					if (project.KeyTable != keyProject)
						project = null; }
		}

		/// <summary>
		/// Lazily loads the project by key. The setter keeps keyProject in step, using -1 for null.
		/// </summary>
		public PrinevikDBProject Project
		{
			get { if (project == null) project = PrinevikDBProject.retrieveAForKey(keyProject);
				return project; }
			set { project = value;
				if (value != null)
					keyProject = value.KeyTable;
				else
					keyProject = -1; }
		}

		/// <summary>
		/// Like the other string setters here, null is stored as an empty string, so these fields
		/// never become null through their properties.
		/// </summary>
		public string Name
		{
			get { return name; }
			set { if (value == null) name = ""; else name = value; }
		}

		public string Description
		{
			get { return description; }
			set { if (value == null) description = ""; else description = value; }
		}

		public string LinkTitle
		{
			get { return linkTitle; }
			set { if (value == null) linkTitle = ""; else linkTitle = value; }
		}

		public string LinkDescription
		{
			get { return linkDescription; }
			set { if (value == null) linkDescription = ""; else linkDescription = value; }
		}

		public string Objectives
		{
			get { return objectives; }
			set { if (value == null) objectives = ""; else objectives = value; }
		}

		public string Notes
		{
			get { return notes; }
			set { if (value == null) notes = ""; else notes = value; }
		}

		public string MetaKeywords
		{
			get { return metaKeywords; }
			set { if (value == null) metaKeywords = ""; else metaKeywords = value; }
		}

		public string ExtraMetaData
		{
			get { return extraMetaData; }
			set { if (value == null) extraMetaData = ""; else extraMetaData = value; }
		}

		public bool Live
		{
			get { return live; }
			set { live = value; }
		}

		public bool NonGenerated
		{
			get { return nonGenerated; }
			set { nonGenerated = value; }
		}

		public bool IncludeSitemapAlpha
		{
			get { return includeSitemapAlpha; }
			set { includeSitemapAlpha = value; }
		}

		public string PrivacyHtml
		{
			get { return privacyHtml; }
			set { if (value == null) privacyHtml = ""; else privacyHtml = value; }
		}

		public string ContactHtml
		{
			get { return contactHtml; }
			set { if (value == null) contactHtml = ""; else contactHtml = value; }
		}

		public string ExtraHeaderData
		{
			get { return extraHeaderData; }
			set { if (value == null) extraHeaderData = ""; else extraHeaderData = value; }
		}

		public string TopScript
		{
			get { return topScript; }
			set { if (value == null) topScript = ""; else topScript = value; }
		}

		public EnumPageLinkLocation PageLinkLocation_SiteMap
		{
			get { return pageLinkLocation_SiteMap; }
			set { pageLinkLocation_SiteMap = value; }
		}

		public EnumPageLinkLocation PageLinkLocation_Privacy
		{
			get { return pageLinkLocation_Privacy; }
			set { pageLinkLocation_Privacy = value; }
		}

		public EnumPageLinkLocation PageLinkLocation_Contact
		{
			get { return pageLinkLocation_Contact; }
			set { pageLinkLocation_Contact = value; }
		}

		public EnumPageLinkLocation PageLinkLocation_Links
		{
			get { return pageLinkLocation_Links; }
			set { pageLinkLocation_Links = value; }
		}

		public string ContactLinkText
		{
			get { return contactLinkText; }
			set { if (value == null) contactLinkText = ""; else contactLinkText = value; }
		}

		public string PrivacyLinkText
		{
			get { return privacyLinkText; }
			set { if (value == null) privacyLinkText = ""; else privacyLinkText = value; }
		}

		public string SiteMapLinkText
		{
			get { return siteMapLinkText; }
			set { if (value == null) siteMapLinkText = ""; else siteMapLinkText = value; }
		}

		public string LinksPageLinkText
		{
			get { return linksPageLinkText; }
			set { if (value == null) linksPageLinkText = ""; else linksPageLinkText = value; }
		}

		public string ContactPageFileName
		{
			get { return contactPageFileName; }
			set { if (value == null) contactPageFileName = ""; else contactPageFileName = value; }
		}

		public string PrivacyPageFileName
		{
			get { return privacyPageFileName; }
			set { if (value == null) privacyPageFileName = ""; else privacyPageFileName = value; }
		}

		public string SiteMapPageFileName
		{
			get { return siteMapPageFileName; }
			set { if (value == null) siteMapPageFileName = ""; else siteMapPageFileName = value; }
		}

		public string LinksPageFileName
		{
			get { return linksPageFileName; }
			set { if (value == null) linksPageFileName = ""; else linksPageFileName = value; }
		}

		public string SiteMapHtml
		{
			get { return siteMapHtml; }
			set { if (value == null) siteMapHtml = ""; else siteMapHtml = value; }
		}

		public EnumStartEndNone StartEndNone_AddTitleToPages
		{
			get { return startEndNone_AddTitleToPages; }
			set { startEndNone_AddTitleToPages = value; }
		}

		public System.DateTime DtCreation
		{
			get { return dtCreation; }
			set { dtCreation = value; }
		}

		public System.DateTime DtModified
		{
			get { return dtModified; }
			set { dtModified = value; }
		}

		public string SiteMapTitle
		{
			get { return siteMapTitle; }
			set { if (value == null) siteMapTitle = ""; else siteMapTitle = value; }
		}

		public string LinksPageTitle
		{
			get { return linksPageTitle; }
			set { if (value == null) linksPageTitle = ""; else linksPageTitle = value; }
		}

		public string PrivacyPageTitle
		{
			get { return privacyPageTitle; }
			set { if (value == null) privacyPageTitle = ""; else privacyPageTitle = value; }
		}

		public string ContactDetailsPageTitle
		{
			get { return contactDetailsPageTitle; }
			set { if (value == null) contactDetailsPageTitle = ""; else contactDetailsPageTitle = value; }
		}

		public bool IncludeFullUrlOnLinksPages
		{
			get { return includeFullUrlOnLinksPages; }
			set { includeFullUrlOnLinksPages = value; }
		}

		public string AddTitleToPagesSeparator
		{
			get { return addTitleToPagesSeparator; }
			set { if (value == null) addTitleToPagesSeparator = ""; else addTitleToPagesSeparator = value; }
		}

		public bool ConvertFileNamesToLower
		{
			get { return convertFileNamesToLower; }
			set { convertFileNamesToLower = value; }
		}

		/// <summary>
		/// Setting this to -1 makes the next PageCountNormalFinished read count the pages again.
		/// </summary>
		public int NumberOfWebPagesFinishedDB
		{
			get { return numberOfWebPagesFinishedDB; }
			set { numberOfWebPagesFinishedDB = value; }
		}

		public int NumberOfWebPagesUnFinishedDB
		{
			get { return numberOfWebPagesUnFinishedDB; }
			set { numberOfWebPagesUnFinishedDB = value; }
		}

		/// <summary>
		/// Same keep-in-step rule as KeyProject: a cached preset whose key no longer matches is
		/// dropped.
		/// </summary>
		public int KeyAdSensePreset_DefaultAdSenseSettings
		{
			get { return keyAdSensePreset_DefaultAdSenseSettings; }
			set { keyAdSensePreset_DefaultAdSenseSettings = value;
				 if (adSensePreset_DefaultAdSenseSettings != null)
					if (adSensePreset_DefaultAdSenseSettings.KeyTable != keyAdSensePreset_DefaultAdSenseSettings)
						adSensePreset_DefaultAdSenseSettings = null; }
		}

		/// <summary>
		/// Lazily loads the default ad preset by key. The setter stores its key, or -1 for null.
		/// </summary>
		public PrinevikDBAdSensePreset AdSensePreset_DefaultAdSenseSettings
		{
			get { if (adSensePreset_DefaultAdSenseSettings == null) adSensePreset_DefaultAdSenseSettings = PrinevikDBAdSensePreset.retrieveAForKey(keyAdSensePreset_DefaultAdSenseSettings);
				return adSensePreset_DefaultAdSenseSettings; }
			set { adSensePreset_DefaultAdSenseSettings = value;
				 if (value != null)
					keyAdSensePreset_DefaultAdSenseSettings = value.KeyTable;
				 else
					keyAdSensePreset_DefaultAdSenseSettings = -1; }
		}
		
		public string AdSenseTrackingScript
		{
			get { return adSenseTrackingScript; }
			set { if (value == null) adSenseTrackingScript = ""; else adSenseTrackingScript = value; }
		}

		public string BottomScript
		{
			get { return bottomScript; }
			set { if (value == null) bottomScript = ""; else bottomScript = value; }
		}

		#endregion FIELDS ------------------------------------------------------

		#region STANDARD METHODS -----------------------------------------------

		/// <summary>
		/// Supplies a new, empty site object of this type.
		/// </summary>
		public override PrinevikDBEntity factory()
		{
			return new PrinevikDBWebSite();
		}
		
		/// <summary>
		/// Column ordinals 1 to 46 are read by position, so this order must match the adapter's
		/// field order. Every string is trimmed as it loads.
		/// </summary>
		internal override void setWholeRow(Database.PrinevikDataReader reader)
		{
			base.setWholeRow(reader);
			keyProject = reader.GetInt32(1);
			name = reader.GetString(2).Trim();
			description = reader.GetString(3).Trim();
			linkTitle = reader.GetString(4).Trim();
			linkDescription = reader.GetString(5).Trim();
			objectives = reader.GetString(6).Trim();
			notes = reader.GetString(7).Trim();
			metaKeywords = reader.GetString(8).Trim();
			extraMetaData = reader.GetString(9).Trim();
			live = reader.GetBoolean(10);
			nonGenerated = reader.GetBoolean(11);
			includeSitemapAlpha = reader.GetBoolean(12);
 			privacyHtml = reader.GetString(13).Trim();
			contactHtml = reader.GetString(14).Trim();
			extraHeaderData = reader.GetString(15).Trim();
			topScript = reader.GetString(16).Trim();
			pageLinkLocation_SiteMap = (EnumPageLinkLocation) reader.GetInt32(17);
			pageLinkLocation_Privacy = (EnumPageLinkLocation) reader.GetInt32(18);
			pageLinkLocation_Contact = (EnumPageLinkLocation) reader.GetInt32(19);
			pageLinkLocation_Links = (EnumPageLinkLocation) reader.GetInt32(20);
			contactLinkText = reader.GetString(21).Trim();
			privacyLinkText = reader.GetString(22).Trim();
			siteMapLinkText = reader.GetString(23).Trim();
			linksPageLinkText = reader.GetString(24).Trim();
			contactPageFileName = reader.GetString(25).Trim();
			privacyPageFileName = reader.GetString(26).Trim();
			siteMapPageFileName = reader.GetString(27).Trim();
			linksPageFileName = reader.GetString(28).Trim();
			siteMapHtml = reader.GetString(29).Trim();
			startEndNone_AddTitleToPages = (EnumStartEndNone) reader.GetInt32(30);
			dtCreation = reader.GetDateTime(31);
			dtModified = reader.GetDateTime(32);
			siteMapTitle = reader.GetString(33).Trim();
			linksPageTitle = reader.GetString(34).Trim();
			privacyPageTitle = reader.GetString(35).Trim();
			contactDetailsPageTitle = reader.GetString(36).Trim();
			includeFullUrlOnLinksPages = reader.GetBoolean(37);
			addTitleToPagesSeparator = reader.GetString(38).Trim();
			convertFileNamesToLower = reader.GetBoolean(39);
			fileNameSpaceCharacter = reader.GetString(40).Trim();
			fileNameExtension = reader.GetString(41).Trim();
			numberOfWebPagesFinishedDB = reader.GetInt32(42);
			numberOfWebPagesUnFinishedDB = reader.GetInt32(43);
			keyAdSensePreset_DefaultAdSenseSettings = reader.GetInt32(44);
			adSenseTrackingScript = reader.GetString(45).Trim();
			bottomScript = reader.GetString(46).Trim();
		}

		/// <summary>
		/// Reads what writeExternal wrote, in writeExternalForCrc order. Fields that an older export
		/// (DatabaseVersion below the version that added them) lacks get the value the database
		/// upgrade gives them.
		/// </summary>
		public override void readExternal(BinaryReader reader)
		{
			base.readExternal(reader);
			keyProject = reader.ReadInt32();
			name = reader.ReadString().Trim();
			description = reader.ReadString().Trim();
			linkTitle = reader.ReadString().Trim();
			linkDescription = reader.ReadString().Trim();
			objectives = reader.ReadString().Trim();
			notes = reader.ReadString().Trim();
			metaKeywords = reader.ReadString().Trim();
			extraMetaData = reader.ReadString().Trim();
			live = reader.ReadBoolean();
			nonGenerated = reader.ReadBoolean();
			includeSitemapAlpha = reader.ReadBoolean();
			privacyHtml = reader.ReadString().Trim();
			contactHtml = reader.ReadString().Trim();
			extraHeaderData = reader.ReadString().Trim();
			topScript = reader.ReadString().Trim();
			pageLinkLocation_SiteMap = (EnumPageLinkLocation)reader.ReadInt32();
			pageLinkLocation_Privacy = (EnumPageLinkLocation)reader.ReadInt32();
			pageLinkLocation_Contact = (EnumPageLinkLocation)reader.ReadInt32();
			pageLinkLocation_Links = (EnumPageLinkLocation)reader.ReadInt32();
			contactLinkText = reader.ReadString().Trim();
			privacyLinkText = reader.ReadString().Trim();
			siteMapLinkText = reader.ReadString().Trim();
			linksPageLinkText = reader.ReadString().Trim();
			contactPageFileName = reader.ReadString().Trim();
			privacyPageFileName = reader.ReadString().Trim();
			siteMapPageFileName = reader.ReadString().Trim();
			linksPageFileName = reader.ReadString().Trim();
			siteMapHtml = reader.ReadString().Trim();
			// Exports older than version 2 have no title-placement field, so they get START, the
			// same as setDefaults.
			startEndNone_AddTitleToPages = DatabaseVersion >= 2 ? (EnumStartEndNone)reader.ReadInt32() : EnumStartEndNone.START;
			// Before version 5 the dates are absent, so the instance keeps the values it already
			// held.
			if (DatabaseVersion >= 5)
			{
				dtCreation = new System.DateTime(reader.ReadInt64());
				dtModified = new System.DateTime(reader.ReadInt64());
			}
			if (DatabaseVersion >= 8)
			{
				siteMapTitle = reader.ReadString().Trim();
				linksPageTitle = reader.ReadString().Trim();
				privacyPageTitle = reader.ReadString().Trim();
				contactDetailsPageTitle = reader.ReadString().Trim();
				includeFullUrlOnLinksPages = reader.ReadBoolean();
			}
			else
			{
				siteMapTitle = "Site Map";
				linksPageTitle = "Links";
				privacyPageTitle = "Privacy Statement";
				contactDetailsPageTitle = "Contact Us";
				includeFullUrlOnLinksPages = true;
			}
			// Older exports get the same separator and file-name rules that setDefaults uses.
			if (DatabaseVersion >= 10)
			{
				addTitleToPagesSeparator = reader.ReadString().Trim();
				convertFileNamesToLower = reader.ReadBoolean();
				fileNameSpaceCharacter = reader.ReadString().Trim();
				fileNameExtension = reader.ReadString().Trim();
			}
			else
			{
				addTitleToPagesSeparator = "&nbsp;-&nbsp;";
				convertFileNamesToLower = false;
				fileNameSpaceCharacter = "_";
				fileNameExtension = "html";
			}
			// Before version 15 the counts keep their current value, which is -1 on a fresh
			// instance and so triggers a recount on first read.
			if (DatabaseVersion >= 15)
			{
				numberOfWebPagesFinishedDB = reader.ReadInt32();
				numberOfWebPagesUnFinishedDB = reader.ReadInt32();
			}
			if (DatabaseVersion >= 17)
				keyAdSensePreset_DefaultAdSenseSettings = reader.ReadInt32();
			if (DatabaseVersion >= 20)
				adSenseTrackingScript = reader.ReadString().Trim();
			if (DatabaseVersion >= 28)
				bottomScript = reader.ReadString().Trim();
		}

		/// <summary>
		/// Writes the base part and then every field, always in the newest layout. readExternal
		/// relies on this exact order.
		/// </summary>
		public override void writeExternal(BinaryWriter writer)
		{
			base.writeExternal(writer);
			writeExternalForCrc(writer);
		}

		/// <summary>
		/// The field list without the base part. Adding a field means appending it here and reading
		/// it in readExternal behind a version check.
		/// </summary>
		protected override void writeExternalForCrc(BinaryWriter writer)
		{
			writer.Write(this.keyProject);
			writer.Write(this.name);
			writer.Write(this.description);
			writer.Write(this.linkTitle);
			writer.Write(this.linkDescription);
			writer.Write(this.objectives);
			writer.Write(this.notes);
			writer.Write(this.metaKeywords);
			writer.Write(this.extraMetaData);
			writer.Write(this.live);
			writer.Write(this.nonGenerated);
			writer.Write(this.includeSitemapAlpha);
			writer.Write(this.privacyHtml);
			writer.Write(this.contactHtml);
			writer.Write(this.extraHeaderData);
			writer.Write(this.topScript);
			writer.Write((int)this.pageLinkLocation_SiteMap);
			writer.Write((int)this.pageLinkLocation_Privacy);
			writer.Write((int)this.pageLinkLocation_Contact);
			writer.Write((int)this.pageLinkLocation_Links);
			writer.Write(this.contactLinkText);
			writer.Write(this.privacyLinkText);
			writer.Write(this.siteMapLinkText);
			writer.Write(this.linksPageLinkText);
			writer.Write(this.contactPageFileName);
			writer.Write(this.privacyPageFileName);
			writer.Write(this.siteMapPageFileName);
			writer.Write(this.linksPageFileName);
			writer.Write(this.siteMapHtml);
			writer.Write((int)this.startEndNone_AddTitleToPages);
			writer.Write(this.dtCreation.Ticks);
			writer.Write(this.dtModified.Ticks);
			writer.Write(this.siteMapTitle);
			writer.Write(this.linksPageTitle);
			writer.Write(this.privacyPageTitle);
			writer.Write(this.contactDetailsPageTitle);
			writer.Write(this.includeFullUrlOnLinksPages);
			writer.Write(this.addTitleToPagesSeparator);
			writer.Write(this.convertFileNamesToLower);
			writer.Write(this.fileNameSpaceCharacter);
			writer.Write(this.fileNameExtension);
			writer.Write(this.numberOfWebPagesFinishedDB);
			writer.Write(this.numberOfWebPagesUnFinishedDB);
			writer.Write(this.keyAdSensePreset_DefaultAdSenseSettings);
			writer.Write(this.adSenseTrackingScript);
			writer.Write(this.bottomScript);
		}

		/// <summary>
		/// Hands the base class the shared per-key instance map.
		/// </summary>
		internal override Hashtable getCache() {
			return cache;
		}

		/// <summary>
		/// Runs the base query and then swaps each freshly loaded row for the cached instance with
		/// the same key, so callers always get the one shared object. The swap keeps that object's
		/// unsaved in-memory edits and discards the fresh copy.
		/// </summary>
		public static new System.Collections.ArrayList retrieve(string where)
		{
			ArrayList toReturn = PrinevikDBEntity.baseRetrieve(where, "WebSite");
			for(int cnt = 0; cnt < toReturn.Count; cnt++) {
				PrinevikDBWebSite toTest = (PrinevikDBWebSite) toReturn[cnt];
				// New keys are added to the cache, so later retrieves return this same object.
				if (PrinevikDBWebSite.cache.ContainsKey(toTest.KeyTable))
					toReturn[cnt] = PrinevikDBWebSite.cache[toTest.KeyTable];
				else {
					PrinevikDBWebSite.cache[toTest.KeyTable] = toReturn[cnt];
				}
			}
			return toReturn;
		}

		/// <summary>
		/// Same cache swap as retrieve(where), for queries that join other tables.
		/// </summary>
		public static new System.Collections.ArrayList retrieve(string where, string[] otherTables)
		{
			ArrayList toReturn = PrinevikDBEntity.baseRetrieve(where, "WebSite", otherTables);
			for(int cnt = 0; cnt < toReturn.Count; cnt++) {
				PrinevikDBWebSite toTest = (PrinevikDBWebSite) toReturn[cnt];
				if (PrinevikDBWebSite.cache.ContainsKey(toTest.KeyTable))
					toReturn[cnt] = PrinevikDBWebSite.cache[toTest.KeyTable];
				else {
					PrinevikDBWebSite.cache[toTest.KeyTable] = toReturn[cnt];
				}
			}
			return toReturn;
		}

		/// <summary>
		/// Same cache swap as retrieve(where), for joins that use table aliases.
		/// </summary>
		public static new System.Collections.ArrayList retrieve(string where, string[] otherTables, string[] otherTableAlias)
		{
			ArrayList toReturn = PrinevikDBEntity.baseRetrieve(where, "WebSite", otherTables, otherTableAlias);
			for(int cnt = 0; cnt < toReturn.Count; cnt++) {
				PrinevikDBWebSite toTest = (PrinevikDBWebSite) toReturn[cnt];
				if (PrinevikDBWebSite.cache.ContainsKey(toTest.KeyTable))
					toReturn[cnt] = PrinevikDBWebSite.cache[toTest.KeyTable];
				else {
					PrinevikDBWebSite.cache[toTest.KeyTable] = toReturn[cnt];
				}
			}
			return toReturn;
		}

		/// <summary>
		/// Returns null when no row matches. Otherwise it returns the cached instance for that key,
		/// adding this one to the cache if it is new.
		/// </summary>
		public static PrinevikDBWebSite retrieveA(string where)
		{
			PrinevikDBWebSite toReturn = (PrinevikDBWebSite) PrinevikDBEntity.baseRetrieveA(where, "WebSite");
			if (toReturn == null)
				return toReturn;
			if (PrinevikDBWebSite.cache.ContainsKey(toReturn.KeyTable))
				toReturn = (PrinevikDBWebSite) PrinevikDBWebSite.cache[toReturn.KeyTable];
			else {
				PrinevikDBWebSite.cache[toReturn.KeyTable] = toReturn;
			}
			return toReturn;
		}

		/// <summary>
		/// Keys below 1 return null without querying. A cached key returns the shared instance with
		/// no database access.
		/// </summary>
		public static PrinevikDBWebSite retrieveAForKey(int keyTable)
		{
			if(keyTable < 1)
				return null;
			if (PrinevikDBWebSite.cache.ContainsKey(keyTable))
				return (PrinevikDBWebSite) PrinevikDBWebSite.cache[keyTable];
			PrinevikDBWebSite toReturn = (PrinevikDBWebSite) PrinevikDBEntity.baseRetrieveA("KeyTable = " + keyTable, "WebSite");
			if (toReturn == null)
				return null;
			cache[keyTable] = toReturn;
			return toReturn;
		}
		
		
		#region database hidden info

		/// <summary>
		/// One static adapter for the WebSite table supplies the field names, table name and data
		/// access for every instance.
		/// </summary>
		private static PrinevikDataAdapter dbAdapter = PrinevikDataAdapter.Get("WebSite");
		
		internal override string[] getFieldNames()
		{
			return dbAdapter.FieldNames;
		}

		internal override string getTableName()
		{
			return dbAdapter.TableName;
		}

		internal override PrinevikDataAdapter getDataAdapter()
		{
			return dbAdapter;
		}

		/// <summary>
		/// Keyed by KeyTable and shared by every retrieve method. Entries are only ever added in
		/// this class.
		/// </summary>
		private static Hashtable cache = new Hashtable();
		
		#endregion database hidden info

		#endregion STANDARD METHODS --------------------------------------------
	}
}
