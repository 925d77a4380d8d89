/*
 * Builds the context-menu entries an HTML editor uses to insert links, images, code snippets and
 * ad blocks, and turns clicks on them into typed events for the host. The constructors store the
 * site and four menu items supplied by the caller, add the fixed code entries, wire the ad entry,
 * then call rebuild. rebuild fills the page and image menus from the site's pages, redirect pages,
 * affiliates and data-directory files. Each generated item carries its own payload, so a shared
 * click handler reads it from the sender and raises AddLink_Clicked, AddCode_Clicked,
 * AddImage_Clicked or AddAdSense_Clicked. Assigning WebSite does not refill the menus; rebuild has
 * to be called again.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;

namespace Prinevik.XSPHtmlEdit
{
    public sealed class PrinevikHtmlContextHandler
    {
        public delegate void AddLinkEventHandler(object sender, AddLinkEventArgs e);
        public event AddLinkEventHandler AddLink_Clicked;
        public delegate void AddCodeEventHandler(object sender, AddCodeEventArgs e);
        public event AddCodeEventHandler AddCode_Clicked;
        public delegate void AddImageEventHandler(object sender, AddImageEventArgs2 e);
        public event AddImageEventHandler AddImage_Clicked;
        public delegate void AddAdSenseEventHandler(object sender, AddAdSenseEventArgs e);
        public event AddAdSenseEventHandler AddAdSense_Clicked;
        public event EventHandler ImageBrowse_Clicked2;
        public event EventHandler OtherLink_Clicked;
        /// <summary>
        /// Each handler delegate is created once in init, and every item that rebuild creates
        /// reuses the same instance.
        /// </summary>
        private EventHandler addCodeEvent;
        private EventHandler addLinkEvent;
        private EventHandler addImageEvent;
        private EventHandler addAdSenseEvent;
        private EventHandler imageBrowseEvent;
        private EventHandler otherLinkEvent;
        /// <summary>
        /// May be null, in which case rebuild leaves the page and image menus empty and disabled.
        /// </summary>
        private PrinevikDBWebSite ws = null;
        private MenuItem mnuInsertPage = null;
        private MenuItem mnuInsertCode = null;
        private MenuItem mnuInsertImage = null;
        private MenuItem mnuInsertAdSense = null;
        private bool includeOtherLink = true;
        private string helpTopicId = "";
        /// <summary>
        /// Set to true by the WebSite setter whenever a different site object is assigned.
        /// </summary>
        public bool AdsenseRebuildNeeded = false;
        private const bool usingAdsensePresets = false;

		/// <summary>
		/// includeOtherLink decides whether rebuild appends the separator and "Other..." entry to
		/// the page menu.
		/// </summary>
		public PrinevikHtmlContextHandler(PrinevikDBWebSite ws, MenuItem mnuInsertPage, MenuItem mnuInsertImage, MenuItem mnuInsertCode, MenuItem mnuAdSense, bool includeOtherLink, string helpTopicId)
        {
            this.init(ws, mnuInsertPage, mnuInsertImage, mnuInsertCode, mnuAdSense, includeOtherLink, helpTopicId);
        }
        
		/// <summary>
		/// Same as the other constructor, with the "Other..." entry always included.
		/// </summary>
		public PrinevikHtmlContextHandler(PrinevikDBWebSite ws, MenuItem mnuInsertPage, MenuItem mnuInsertImage, MenuItem mnuInsertCode, MenuItem mnuAdSense, string helpTopicId)
        {			
			this.init(ws, mnuInsertPage, mnuInsertImage, mnuInsertCode, mnuAdSense, true, helpTopicId);
		}

        private void init(PrinevikDBWebSite ws, MenuItem mnuInsertPage, MenuItem mnuInsertImage, MenuItem mnuInsertCode, MenuItem mnuAdSense, bool includeOtherLink, string helpTopicId)
        {
            this.includeOtherLink = includeOtherLink;
			this.ws = ws;
			this.mnuInsertPage = mnuInsertPage;
			this.mnuInsertImage = mnuInsertImage;
			this.mnuInsertCode = mnuInsertCode;
            this.mnuInsertAdSense = mnuAdSense;
            this.helpTopicId = helpTopicId;
			// These two code entries are added only here, because rebuild clears only the page and
			// image menus, so they stay across rebuilds; mnuInsertCode therefore must not be null.
			mnuInsertCode.MenuItems.Add("Insert New...",new EventHandler(ctxNewCode_Click));
            mnuInsertCode.MenuItems.Add("Insert From Library...",new EventHandler(ctxLibraryCode_Click));
            addLinkEvent = new EventHandler(this.ctxAddLink_Click);
            addImageEvent = new EventHandler(this.ctxAddImage_Click);
            imageBrowseEvent = new EventHandler(this.ctxImageBrowse_Click);
            otherLinkEvent = new EventHandler(this.ctxOtherLink_Click);
            addCodeEvent = new EventHandler(this.ctxAddCode_Click);
            addAdSenseEvent = new EventHandler(this.ctxAddAdSense_Click);
            // The ad entry gets a single handler; since its sender is a plain MenuItem, clicking
            // it raises AddAdSense_Clicked with a null preset.
            mnuAdSense.Text = "Insert Google AdSense...";
            mnuAdSense.Click += addAdSenseEvent;
			// Runs last because it reads ws, both menus, includeOtherLink and the handler
			// delegates assigned above.
			rebuild();
        }

        public PrinevikDBWebSite WebSite 
		{ 
			get 
			{ 
				return ws; 
			}
            set
            {
                // Reference comparison, so assigning the same site object again changes nothing
                // and sets no flag.
                if(this.ws != value)
                {
                    AdsenseRebuildNeeded = true;
                    this.ws = value;
                }
            }
		}

		public void rebuild()
		{
			// The old items are copied into a separate list first, so that clearing the
			// collections and disposing the items never happens while those collections are being
			// enumerated.
			ArrayList toDispose = new ArrayList();
			foreach(MenuItem it in this.mnuInsertPage.MenuItems)
				toDispose.Add(it);
			foreach(MenuItem it in this.mnuInsertImage.MenuItems)
				toDispose.Add(it);
			this.mnuInsertPage.MenuItems.Clear();
			this.mnuInsertImage.MenuItems.Clear();
			// Both menus start disabled and are enabled again below only if they end up holding
			// items.
			this.mnuInsertImage.Enabled = false;
			this.mnuInsertPage.Enabled = false;

			foreach(MenuItem it in toDispose)
				it.Dispose();

			if(ws == null)
				return;

			string imgpath = ws.DataDir;
			// The data directory is created when missing, so that GetFiles below has a folder to
			// read.
			if(!System.IO.Directory.Exists(imgpath))
				System.IO.Directory.CreateDirectory(imgpath);
			
			string[] files = System.IO.Directory.GetFiles(imgpath);
			for(int i = 0; i < files.Length; i++)
				files[i] = Path.GetFileName(files[i]);

			// File names are sorted with the default string comparer, and this one sorted list
			// feeds both the Other Files submenu and the image entries.
			Array.Sort(files);

			// Only top-level pages start the walk, and addPageItem recurses into their children.
			foreach(PrinevikDBWebPage p in ws.WebPages)
				if(p.WebPage_Parent == null)
					addPageItem(mnuInsertPage,p,addLinkEvent);


			// These fixed entries are added unconditionally, so once a site is set the page menu
			// always has items and is enabled further down.
			mnuInsertPage.MenuItems.Add("-");
			mnuInsertPage.MenuItems.Add("Another Page In XSite Pro...",new EventHandler(ctxXSiteProLink_Click));
			mnuInsertPage.MenuItems.Add("-");
			// The Redirect Pages, Affiliates and Other Files submenus are attached only when they
			// received at least one item.
			MenuItem redirect = new MenuItem("&Redirect Pages");
			foreach(PrinevikDBRedirectPage rp in ws.RedirectPages) 
			{
				AddLinkMenuItem mi = new AddLinkMenuItem(rp.PageName, rp.Tag, rp.PageName, addLinkEvent, rp);
				redirect.MenuItems.Add(mi);
			}
			if(redirect.MenuItems.Count > 0)
				mnuInsertPage.MenuItems.Add(redirect);

			MenuItem affMenu = new MenuItem("&Affiliates");
			foreach(PrinevikDBAffiliate aff in PrinevikDBAffiliate.Affiliates)
				if(aff.IsCode) {
                    AddCodeMenuItem mi = new AddCodeMenuItem(aff.Name, aff.Code, addCodeEvent, aff);
					affMenu.MenuItems.Add(mi);
				} else {
					AddLinkMenuItem mi = new AddLinkMenuItem(aff.Name, aff.Tag, aff.Name, addLinkEvent, aff);
					affMenu.MenuItems.Add(mi);
				}

			if(affMenu.MenuItems.Count > 0)
				mnuInsertPage.MenuItems.Add(affMenu);


			MenuItem otherFiles = new MenuItem("&Other Files");
			foreach(string fi in files) 
			{
				// For a plain file, the caption, URL and default link text are all the bare file
				// name, and the tag is null.
				AddLinkMenuItem mi = new AddLinkMenuItem(fi, fi, fi, addLinkEvent, null);
				otherFiles.MenuItems.Add(mi);
			}
			if(otherFiles.MenuItems.Count > 0)
				mnuInsertPage.MenuItems.Add(otherFiles);

				
			if(includeOtherLink) {
				mnuInsertPage.MenuItems.Add("-");
				mnuInsertPage.MenuItems.Add("Other...",otherLinkEvent);
			}

			if(mnuInsertPage.MenuItems.Count > 0)
				mnuInsertPage.Enabled = true;					

			// Browse... is always added, so the image menu is always enabled when a site is set.
			mnuInsertImage.MenuItems.Add("Browse...",imageBrowseEvent);
			mnuInsertImage.MenuItems.Add("-");
			foreach(string fi in files) {
				// The extension is lowercased before matching, so "Logo.JPG" gives ".jpg" and is
				// listed, while "a.png" is left out; image entries are plain MenuItems whose
				// caption is the file name.
				string ext = Path.GetExtension(fi).ToLower();
				if((ext == ".gif") || (ext == ".jpg") || (ext == ".jpeg"))
					mnuInsertImage.MenuItems.Add(fi,addImageEvent);
			}
				
			if(mnuInsertImage.MenuItems.Count > 0)
				mnuInsertImage.Enabled = true;
		}

        /// <summary>
        /// A page with no subpages becomes a single link item, and a page with subpages becomes a
        /// submenu holding its own link, a separator and then its children, built recursively.
        /// Pages of this site link by HTML file name and pages of another site by full path. A page
        /// from another site whose domain name is empty is skipped together with its whole subtree,
        /// and subpages that are not PrinevikDBWebPage are ignored.
        /// </summary>
        private void addPageItem(MenuItem parentItem, PrinevikDBWebPage p, EventHandler addLinkEvent)
        {
            if(p.SubPages.Count == 0) {
                if(p.WebSite == this.WebSite) {
                    AddLinkMenuItem mi = new AddLinkMenuItem(p.getMenuText(), p.getHtmlFileName(), p.Title, addLinkEvent, p);
                    parentItem.MenuItems.Add(mi);
                } else if (p.WebSite.PublishingDetail.DomainName.Length > 0) {
                    AddLinkMenuItem mi = new AddLinkMenuItem(p.getMenuText(), p.getHtmlFullPath(), p.Title, addLinkEvent, p);
                    parentItem.MenuItems.Add(mi);
                }
            } else {
                MenuItem ct = new MenuItem(p.getMenuText());
                if(p.WebSite == this.WebSite) {
                    AddLinkMenuItem mi = new AddLinkMenuItem(p.getMenuText(), p.getHtmlFileName(), p.Title, addLinkEvent, p);
                    ct.MenuItems.Add(mi);
                    ct.MenuItems.Add("-");

                    foreach(PrinevikINavBarItem sp in p.SubPages)
                        if(sp is PrinevikDBWebPage)
                            addPageItem(ct,(PrinevikDBWebPage)sp, addLinkEvent);

                    parentItem.MenuItems.Add(ct);
                } else if (p.WebSite.PublishingDetail.DomainName.Length > 0) {
                    AddLinkMenuItem mi = new AddLinkMenuItem(p.getMenuText(), p.getHtmlFullPath(), p.Title, addLinkEvent, p);
                    ct.MenuItems.Add(mi);
                    ct.MenuItems.Add("-");

                    foreach(PrinevikINavBarItem sp in p.SubPages)
                        if(sp is PrinevikDBWebPage)
                            addPageItem(ct,(PrinevikDBWebPage)sp, addLinkEvent);

                    parentItem.MenuItems.Add(ct);
                }
            }
        }

        /// <summary>
        /// Tag is declared with new and hides MenuItem.Tag, so it is only visible through an
        /// AddLinkMenuItem reference, which is why ctxAddLink_Click casts the sender.
        /// </summary>
        private sealed class AddLinkMenuItem : MenuItem
        {
            public readonly string Url;
            public readonly string DefaultText;
            public new readonly object Tag;
			public AddLinkMenuItem(string caption, string Url, string DefaultText, EventHandler onClick, object tag) 
			{
				this.Tag = tag;
                this.Text = caption;
                this.Click += onClick;
                this.Url = Url;
                this.DefaultText = DefaultText;
            }
        }

        public sealed class AddLinkEventArgs : EventArgs {
            public readonly string Url;
            public readonly string DefaultText;
            public readonly object Tag;		
			public AddLinkEventArgs(string url, string defaultText, object tag) 
			{
				this.Tag = tag;
				this.Url = url;
				this.DefaultText = defaultText;
            }
        }

        private sealed class AddCodeMenuItem : MenuItem
        {
            public readonly string Code;			
			public new readonly object Tag;
			public AddCodeMenuItem(string caption, string code, EventHandler onClick, object tag) 
			{
				this.Tag = tag;
                this.Text = caption;
                this.Click += onClick;
                this.Code = code;
            }
        }

        public sealed class AddCodeEventArgs : EventArgs {
            public readonly string Code;
			public readonly object Tag;
			public AddCodeEventArgs(string code, object tag) {
				this.Tag = tag;
                this.Code = code;
            }
        }

        public sealed class AddImageEventArgs2 : EventArgs {
            public readonly string Filename;
            public readonly string AltText;
			public AddImageEventArgs2(string filename, string altText) {
				this.Filename = filename;
				this.AltText = altText;
			}
        }

        private sealed class AddAdSenseMenuItem : MenuItem {
            public readonly PrinevikDBAdSensePreset Preset;			
			public AddAdSenseMenuItem(string caption, PrinevikDBAdSensePreset preset, EventHandler onClick) 
			{
				this.Preset = preset;
                this.Text = caption;
                this.Click += onClick;
            }
        }

        public sealed class AddAdSenseEventArgs : EventArgs {
            public readonly PrinevikDBAdSensePreset AdSensePreset;
			public AddAdSenseEventArgs(PrinevikDBAdSensePreset adSensePreset) 
			{				
				this.AdSensePreset = adSensePreset;
            }
        }

        /// <summary>
        /// The sender must be an AddLinkMenuItem; a failed cast, or any exception thrown while
        /// raising the event, is caught and discarded.
        /// </summary>
        private void ctxAddLink_Click(object sender, EventArgs e)
        {
            try {
                AddLinkMenuItem fmi = (AddLinkMenuItem)sender;
                AddLink_Clicked(this, new AddLinkEventArgs(fmi.Url,fmi.DefaultText,fmi.Tag));
            }
            catch(System.Exception) {}
        }

        private void ctxXSiteProLink_Click(object sender, EventArgs e)
        {
            try {
                int partNo = -1;
                // A null page means the selector closed without a choice.
                PrinevikDBWebPage p = frmLinkSelector.getWebPageLink(ws, out partNo, this.helpTopicId);
                if(p == null)
                    return;
                string link = "";
                if(p.WebSite == this.ws)
                    link = p.getHtmlFileName();
                else
                    link = p.getHtmlFullPath();
                string text = p.Title;
                // A part number is applied only to a page with several parts. For "about.html"
                // with partNo 2, the extension ".html" is split off, getPartFileName builds the
                // part's name from "about", ".html", 2 and the part count, and the link text
                // becomes the title followed by " Page 2".
                if(partNo > 0 && p.NumberOfPages > 1) {
                    string ext = Path.GetExtension(link);
                    link = link.Substring(0,link.Length - ext.Length);
                    link = PrinevikPageGeneration.getPartFileName(link,ext,partNo,p.NumberOfPages);
                    text += " Page "+partNo;
                }
                AddLink_Clicked(this,new AddLinkEventArgs(link,text,p));
            }
            catch(System.Exception) {}
        }

        private void ctxNewCode_Click(object sender, EventArgs e)
        {
            try {
                string code = frmNewLibraryCode.getCode();
                if(code != null)
                    AddCode_Clicked(this,new AddCodeEventArgs(code,null));
            }
            catch(System.Exception) {}
        }

        private void ctxLibraryCode_Click(object sender, EventArgs e)
        {
            try {
                string code = frmLibraryCodeSelector.getCode();
                if(code != null)
                    AddCode_Clicked(this,new AddCodeEventArgs(code,null));
            }
            catch(System.Exception ex) { Console.WriteLine(ex.Message); }
        }

        private void ctxAddCode_Click(object sender, EventArgs e)
        {
            try {
                AddCodeMenuItem fmi = (AddCodeMenuItem)sender;
                AddCode_Clicked(this,new AddCodeEventArgs(fmi.Code,fmi.Tag));
            }
            catch(System.Exception) {}
        }

        private void ctxAddAdSense_Click(object sender, EventArgs e)
        {
            try {
                // The sender's type selects the preset: an AddAdSenseMenuItem passes its preset,
                // while any other item, such as the one wired in init, passes null.
                if(sender is AddAdSenseMenuItem) {
					AddAdSenseMenuItem fmi = (AddAdSenseMenuItem)sender;
					AddAdSense_Clicked(this,new AddAdSenseEventArgs(fmi.Preset));
				} else
					AddAdSense_Clicked(this,new AddAdSenseEventArgs(null));
            }
            catch(System.Exception ex) { 
				Console.WriteLine(ex.Message); 
				Console.WriteLine(ex.StackTrace); 
			}
        }

        private void ctxAddImage_Click(object sender, EventArgs e)
        {
            try {
                MenuItem fmi = (MenuItem)sender;
                // The image file name is read back from the menu caption set in rebuild.
                string url = fmi.Text;
                string text = PrinevikInputBox.Show("Please enter the alt text for " + url,"Alt Text","");
                // A null answer is treated as cancel; an empty alt text still raises the event.
                if(text == null)
                    return;
                AddImage_Clicked(this,new AddImageEventArgs2(url,text));
            }
            catch(System.Exception) {}
        }

        private void ctxImageBrowse_Click(object sender, EventArgs e)
        {
            try {
                // The original EventArgs is passed on, but the sender becomes this handler rather
                // than the menu item.
                ImageBrowse_Clicked2(this,e);
            }
            catch(System.Exception) {}
        }

        private void ctxOtherLink_Click(object sender, EventArgs e)
        {
            try {
                // Forwards the click like ctxImageBrowse_Click, with this handler as sender.
                OtherLink_Clicked(this,e);
            }
            catch(System.Exception) {}
        }
    }
}
