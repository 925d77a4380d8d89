/*
 * Holds one navigation-bar link of a website: its menu text, a destination given either as a
 * target page, redirect page, affiliate or plain URL, its position among siblings and its
 * visibility flags. Each related entity is kept as an integer key plus a lazily loaded object, and
 * the key setters drop a loaded object that no longer matches. Reordering swaps MenuPosition with
 * the nearest sibling under the same parent in the website's NavBarItems list and then asks the
 * website to re-sort. Rows come in through setWholeRow or readExternal and go out through
 * writeExternal, and every retrieve path passes through a static cache so each key maps to one
 * shared instance.
 */
using System;
using System.Collections;

using Prinevik.XSPData.Database;

namespace Prinevik.XSPData.Entity
{
    /// <summary>
    /// Implements PrinevikINavBarItem by answering the page-oriented members with fixed values:
    /// Finished always reads true, IsHomePage always reads false and SubPages is always empty,
    /// because their setters discard the value or they build a fresh list.
    /// </summary>
    public sealed class PrinevikDBNavBarLink : PrinevikDBEntity, PrinevikINavBarItem
    {

        /// <summary>
        /// Builds this link's list-view row; the type argument picks the column layout, and unknown
        /// types fall back to the base entity's layout.
        /// </summary>
        public override System.Windows.Forms.ListViewItem getListViewItem(int type)
        {
            switch (type)
            {
                case LISTVIEWTYPE_DEFAULT:
                    // Default layout: a single column holding the menu text.
                    return new System.Windows.Forms.ListViewItem(this.MenuText);

                // Reuses the column layout constant of PrinevikDBWebPage: text, then Finished,
                // ShowOnMenu, ShowOnPageFooter and ShowOnBodyFooter formatted by YesNo.Format,
                // then an empty last column.
                case PrinevikDBWebPage.LISTVIEWTYPE_NAME_STATUS_REDFORHOME:
                    if (this.ShowOnMenu)
                    {
                        System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem(new string[] {  
                                    this.MenuText,
                                    YesNo.Format(this.Finished),
                                    YesNo.Format(this.ShowOnMenu), 
                                    YesNo.Format(this.ShowOnPageFooter),
                                    YesNo.Format(this.ShowOnBodyFooter),
                                    ""});
                        // Links shown on the menu are drawn in blue, and UseItemStyleForSubItems
                        // makes every column take that colour.
                        item.ForeColor = System.Drawing.Color.Blue;
                        item.UseItemStyleForSubItems = true;
                        return item;
                    }
                    else
                        return new System.Windows.Forms.ListViewItem(new string[] { 
                                    this.MenuText,
                                    YesNo.Format(this.Finished), 
                                    YesNo.Format(this.ShowOnMenu),
                                    YesNo.Format(this.ShowOnPageFooter), 
                                    YesNo.Format(this.ShowOnBodyFooter),
                                    ""});
                default:
                    return base.getListViewItem(type);
            }
        }


        /// <summary>
        /// Sort key that places a link after its parent page's key. The position is zero-padded to
        /// five digits so string order matches numeric order: position 7 under a parent whose key
        /// is "P" gives "P_00007", and when WebPage_Parent resolves to null it gives "C00007". The
        /// ordering holds only for positions from 0 to 99999.
        /// </summary>
        public string HP_MenuPos_Sort
        {
            get { return this.WebPage_Parent != null ? this.WebPage_Parent.HP_MenuPos_Sort + "_" + this.menuPosition.ToString("D5") : "C" + this.menuPosition.ToString("D5"); }
        }

        public bool Finished
        {
            get { return true; }
            set { }
        }

        public bool IsHomePage
        {
            // Because a link never reports itself as the home page, a link sitting above never
            // blocks canMoveUp or moveUp.
            get { return false; }
            set { }
        }

        public string getMenuText()
        {
            return this.MenuText;
        }

        public ArrayList SubPages
        {
            // A new empty list on each call, so adding to the returned list changes nothing on the
            // link.
            get { return new ArrayList(); }
        }

        /// <summary>
        /// True only when a sibling sits above and that sibling is not the home page, so nothing
        /// can be moved above the home page.
        /// </summary>
        public bool canMoveUp()
        {
            PrinevikINavBarItem p = this.getPageAbove();
            return p != null && !p.IsHomePage;
        }

        /// <summary>
        /// True when any sibling sits below; unlike moving up, no home-page check applies.
        /// </summary>
        public bool canMoveDown()
        {
            PrinevikINavBarItem p = this.getPageBelow();
            return p != null;
        }

        /// <summary>
        /// Swaps MenuPosition values with the sibling above, e.g. this link at 4 and the sibling at
        /// 3 become 3 and 4, then asks the website to re-sort its pages. Does nothing in exactly
        /// the cases where canMoveUp is false.
        /// </summary>
        public void moveUp()
        {
            PrinevikINavBarItem p = this.getPageAbove();
            if (p != null && !p.IsHomePage)
            {
                int x = this.menuPosition;
                this.menuPosition = p.MenuPosition;
                p.MenuPosition = x;
                this.WebSite.sortPages();
            }
        }

        /// <summary>
        /// Mirror of moveUp with the sibling below, without the home-page check.
        /// </summary>
        public void moveDown()
        {
            PrinevikINavBarItem p = this.getPageBelow();
            if (p != null)
            {
                int x = this.menuPosition;
                this.menuPosition = p.MenuPosition;
                p.MenuPosition = x;
                this.WebSite.sortPages();
            }
        }

        /// <summary>
        /// Walks backwards from this link's index in the website's NavBarItems and returns the
        /// first item whose parent key equals this link's, skipping items under other parents.
        /// Top-level items all share parent key -1 and so count as siblings. Returns null when no
        /// earlier sibling exists or this link is absent (IndexOf gives -1 and the loop never
        /// runs).
        /// </summary>
        private PrinevikINavBarItem getPageAbove()
        {
            ArrayList al = this.WebSite.NavBarItems;
            int i = al.IndexOf(this);
            while (i > 0)
            {
                i--;
                PrinevikINavBarItem wp = (PrinevikINavBarItem)al[i];
                if (wp.KeyWebPage_Parent == this.keyWebPage_Parent)
                    return wp;
            }
            return null;
        }

        /// <summary>
        /// Walks forwards for the next item with the same parent key, returning null at the end of
        /// the list. If this link is absent, IndexOf gives -1 and the scan starts at index 0, so it
        /// can return the first sibling in the list.
        /// </summary>
        private PrinevikINavBarItem getPageBelow()
        {
            ArrayList al = this.WebSite.NavBarItems;
            int i = al.IndexOf(this);
            while ((i + 1) < al.Count)
            {
                i++;
                PrinevikINavBarItem wp = (PrinevikINavBarItem)al[i];
                if (wp.KeyWebPage_Parent == this.keyWebPage_Parent)
                    return wp;
            }
            return null;
        }

        /// <summary>
        /// Resolves the link's href by priority: a target page first, then a redirect page, then an
        /// affiliate, then the URL text, with "/" when the URL is empty. A target page in the same
        /// website yields its HTML file name; a target page in another website yields its full HTML
        /// path.
        /// </summary>
        public string getMenuLinkUrl()
        {
            if (this.WebPage_Target != null)
                return this.webPage_Target.WebSite == this.WebSite ? this.webPage_Target.getHtmlFileName() : this.webPage_Target.getHtmlFullPath();
            else if (this.RedirectPage_Target != null)
                return this.redirectPage_Target.getHtmlFileName();
            else if (this.Affiliate_Target != null)
                return this.affiliate_Target.getFullyQualifiedUrl();
            else if (this.uRL.Length == 0)
                return "/";
            else
                return this.uRL;
        }
        /// <summary>
        /// Prepares a new link for website ws: shown on the menu only and placed one past
        /// ws.MaxMenuPosition, e.g. 12 gives 13. WebSite is assigned through the property so
        /// keyWebSite follows.
        /// </summary>
        public void setDefaults(PrinevikDBWebSite ws)
        {
            this.WebSite = ws;
            this.menuPosition = ws.MaxMenuPosition + 1;
            this.showOnMenu = true;
            this.showOnSiteMap = false;
            this.showOnPageFooter = false;
            this.showOnBodyFooter = false;
        }

	    //--------------------------------------------------------------------------	
	    public PrinevikDBNavBarLink() : base() {}	

	    //--------------------------------------------------------------------------	
	    // Properties
	    private int keyWebSite = -1;
	    /// <summary>
	    /// Setting the key alone keeps a loaded website only if its KeyTable still matches;
	    /// otherwise the object is dropped so the WebSite getter loads the new key on the next
	    /// read.
	    /// </summary>
	    public int KeyWebSite
	    {
		    get {return this.keyWebSite;}
		    set {
			    this.keyWebSite = value;
			    if (this.webSite != null && this.webSite.KeyTable != this.keyWebSite)
				    this.webSite = null;
		    }
	    }

	    /// <summary>
	    /// Null means either not yet loaded or the lookup found nothing.
	    /// </summary>
	    private PrinevikDBWebSite webSite = null;//we hold the entity, so we hold it from SG and deal with change externally
	    public PrinevikDBWebSite WebSite
	    {
		    // Loads on first use through the website's retrieveAForKey; while that yields null,
		    // every read repeats the lookup.
		    get {
			    if (this.webSite == null)
				    this.webSite = PrinevikDBWebSite.retrieveAForKey(this.keyWebSite);
			    return this.webSite;
		    }
		    // Keeps the key in step with the object, storing -1 for null.
		    set {
			    this.webSite = value;
			    this.keyWebSite = value == null ? -1 : value.KeyTable;
		    }
	    }

	    private int keyWebPage_Parent = -1;
	    /// <summary>
	    /// Same key-then-object rule as KeyWebSite, for the parent key that groups siblings in
	    /// getPageAbove and getPageBelow.
	    /// </summary>
	    public int KeyWebPage_Parent
	    {
		    get {return this.keyWebPage_Parent;}
		    set {
			    this.keyWebPage_Parent = value;
			    if (this.webPage_Parent != null && this.webPage_Parent.KeyTable != this.keyWebPage_Parent)
				    this.webPage_Parent = null;
		    }
	    }

	    private PrinevikDBWebPage webPage_Parent = null;//we hold the entity, so we hold it from SG and deal with change externally
	    /// <summary>
	    /// Lazily loaded parent page; HP_MenuPos_Sort reads it to build the sort key.
	    /// </summary>
	    public PrinevikDBWebPage WebPage_Parent
	    {
		    get {
			    if (this.webPage_Parent == null)
				    this.webPage_Parent = PrinevikDBWebPage.retrieveAForKey(this.keyWebPage_Parent);
			    return this.webPage_Parent;
		    }
		    set {
			    this.webPage_Parent = value;
			    this.keyWebPage_Parent = value == null ? -1 : value.KeyTable;
		    }
	    }

	    private string menuText = "";
	    public string MenuText
	    {
		    get {return this.menuText;}
		    // Null is stored as an empty string, so MenuText is never null; URL and SiteMapDesc
		    // follow the same rule.
		    set {this.menuText = value == null ? "" : value;}
	    }

	    private string uRL = "";
	    public string URL
	    {
		    get {return this.uRL;}
		    // getMenuLinkUrl falls back to "/" when this is empty and no target resolves.
		    set {this.uRL = value == null ? "" : value;}
	    }

	    private int keyWebPage_Target = -1;
	    /// <summary>
	    /// Same key-then-object rule, for a target page that may belong to another website.
	    /// </summary>
	    public int KeyWebPage_Target
	    {
		    get {return this.keyWebPage_Target;}
		    set {
			    this.keyWebPage_Target = value;
			    if (this.webPage_Target != null && this.webPage_Target.KeyTable != this.keyWebPage_Target)
				    this.webPage_Target = null;
		    }
	    }

	    private PrinevikDBWebPage webPage_Target = null;//we hold the entity, so we hold it from SG and deal with change externally
	    public PrinevikDBWebPage WebPage_Target
	    {
		    get {
			    if (this.webPage_Target == null)
				    this.webPage_Target = PrinevikDBWebPage.retrieveAForKey(this.keyWebPage_Target);
			    return this.webPage_Target;
		    }
		    set {
			    this.webPage_Target = value;
			    this.keyWebPage_Target = value == null ? -1 : value.KeyTable;
		    }
	    }

	    private int keyAffiliate_Target = -1;
	    public int KeyAffiliate_Target
	    {
		    get {return this.keyAffiliate_Target;}
		    set {
			    this.keyAffiliate_Target = value;
			    if (this.affiliate_Target != null && this.affiliate_Target.KeyTable != this.keyAffiliate_Target)
				    this.affiliate_Target = null;
		    }
	    }

	    private PrinevikDBAffiliate affiliate_Target = null;//we hold the entity, so we hold it from SG and deal with change externally
	    public PrinevikDBAffiliate Affiliate_Target
	    {
		    get {
			    if (this.affiliate_Target == null)
				    this.affiliate_Target = PrinevikDBAffiliate.retrieveAForKey(this.keyAffiliate_Target);
			    return this.affiliate_Target;
		    }
		    set {
			    this.affiliate_Target = value;
			    this.keyAffiliate_Target = value == null ? -1 : value.KeyTable;
		    }
	    }

	    private int keyRedirectPage_Target = -1;
	    public int KeyRedirectPage_Target
	    {
		    get {return this.keyRedirectPage_Target;}
		    set {
			    this.keyRedirectPage_Target = value;
			    if (this.redirectPage_Target != null && this.redirectPage_Target.KeyTable != this.keyRedirectPage_Target)
				    this.redirectPage_Target = null;
		    }
	    }

	    private PrinevikDBRedirectPage redirectPage_Target = null;//we hold the entity, so we hold it from SG and deal with change externally
	    public PrinevikDBRedirectPage RedirectPage_Target
	    {
		    get {
			    if (this.redirectPage_Target == null)
				    this.redirectPage_Target = PrinevikDBRedirectPage.retrieveAForKey(this.keyRedirectPage_Target);
			    return this.redirectPage_Target;
		    }
		    set {
			    this.redirectPage_Target = value;
			    this.keyRedirectPage_Target = value == null ? -1 : value.KeyTable;
		    }
	    }

	    /// <summary>
	    /// Ordering value among siblings: -1 until loaded or set by setDefaults, and swapped
	    /// between neighbours by moveUp and moveDown.
	    /// </summary>
	    private int menuPosition = -1;
	    public int MenuPosition
	    {
		    get {return this.menuPosition;}
		    set {this.menuPosition = value;}
	    }

	    private bool showOnMenu = false;
	    public bool ShowOnMenu
	    {
		    get {return this.showOnMenu;}
		    set {this.showOnMenu = value;}
	    }

	    private bool showOnSiteMap = false;
	    public bool ShowOnSiteMap
	    {
		    get {return this.showOnSiteMap;}
		    set {this.showOnSiteMap = value;}
	    }

	    private bool showOnBodyFooter = false;
	    public bool ShowOnBodyFooter
	    {
		    get {return this.showOnBodyFooter;}
		    set {this.showOnBodyFooter = value;}
	    }

	    private bool showOnPageFooter = false;
	    public bool ShowOnPageFooter
	    {
		    get {return this.showOnPageFooter;}
		    set {this.showOnPageFooter = value;}
	    }

	    private string siteMapDesc = "";
	    public string SiteMapDesc
	    {
		    get {return this.siteMapDesc;}
		    set {this.siteMapDesc = value == null ? "" : value;}
	    }

	    //--------------------------------------------------------------------------	
	    public override PrinevikDBEntity factory()
	    {
		    return new PrinevikDBNavBarLink();
	    }

	    //--------------------------------------------------------------------------	
	    internal override void setWholeRow(PrinevikDataReader reader)
	    {
		    base.setWholeRow(reader);
		    // Columns 1 to 13 are read by fixed index after the base part, and text columns are
		    // trimmed.
		    this.keyWebSite = (int)reader.GetInt32(1);
		    this.keyWebPage_Parent = (int)reader.GetInt32(2);
		    this.menuText = reader.GetString(3).Trim();
		    this.uRL = reader.GetString(4).Trim();
		    this.keyWebPage_Target = (int)reader.GetInt32(5);
		    this.keyAffiliate_Target = (int)reader.GetInt32(6);
		    this.keyRedirectPage_Target = (int)reader.GetInt32(7);
		    this.menuPosition = (int)reader.GetInt32(8);
		    this.showOnMenu = (bool)reader.GetBoolean(9);
		    this.showOnSiteMap = (bool)reader.GetBoolean(10);
		    this.showOnBodyFooter = (bool)reader.GetBoolean(11);
		    this.showOnPageFooter = (bool)reader.GetBoolean(12);
		    this.siteMapDesc = reader.GetString(13).Trim();
	    }

	    //--------------------------------------------------------------------------	
	    public override void readExternal(System.IO.BinaryReader reader)
	    {
		    base.readExternal(reader);
		    // Reads fields in exactly the order writeExternalForCrc writes them. A change to one
		    // method must be mirrored in the other, or later fields are read from the wrong bytes.
		    this.keyWebSite = (int)reader.ReadInt32();
		    this.keyWebPage_Parent = (int)reader.ReadInt32();
		    this.menuText = reader.ReadString().Trim();
		    this.uRL = reader.ReadString().Trim();
		    this.keyWebPage_Target = (int)reader.ReadInt32();
		    this.keyAffiliate_Target = (int)reader.ReadInt32();
		    this.keyRedirectPage_Target = (int)reader.ReadInt32();
		    this.menuPosition = (int)reader.ReadInt32();
		    this.showOnMenu = (bool)reader.ReadBoolean();
		    this.showOnSiteMap = (bool)reader.ReadBoolean();
		    this.showOnBodyFooter = (bool)reader.ReadBoolean();
		    this.showOnPageFooter = (bool)reader.ReadBoolean();
		    this.siteMapDesc = reader.ReadString().Trim();
	    }

	    //--------------------------------------------------------------------------	
	    public override void writeExternal(System.IO.BinaryWriter writer)
	    {
		    base.writeExternal(writer);
		    // Base data comes first, followed by the same field block that writeExternalForCrc
		    // produces, so both share one layout.
		    this.writeExternalForCrc(writer);
	    }

	    //--------------------------------------------------------------------------	
	    protected override void writeExternalForCrc(System.IO.BinaryWriter writer)
	    {
		    // Writes every field in the order readExternal expects; BinaryWriter length-prefixes
		    // each string.
		    writer.Write(this.keyWebSite);
		    writer.Write(this.keyWebPage_Parent);
		    writer.Write(this.menuText);
		    writer.Write(this.uRL);
		    writer.Write(this.keyWebPage_Target);
		    writer.Write(this.keyAffiliate_Target);
		    writer.Write(this.keyRedirectPage_Target);
		    writer.Write(this.menuPosition);
		    writer.Write(this.showOnMenu);
		    writer.Write(this.showOnSiteMap);
		    writer.Write(this.showOnBodyFooter);
		    writer.Write(this.showOnPageFooter);
		    writer.Write(this.siteMapDesc);
	    }

	    //--------------------------------------------------------------------------	
	    internal override Hashtable getCache()
	    {
		    // Gives base-class code access to this type's static cache.
		    return cache;
	    }

	    //--------------------------------------------------------------------------	
	    public static ArrayList retrieve(string where)
	    {
		    // Any row whose key is already cached is replaced by the cached instance, discarding
		    // the freshly read values, so callers share one object per key. Keys not yet cached
		    // are added.
		    ArrayList al = PrinevikDBEntity.baseRetrieve(where, "NavBarLink");
		    for (int i = 0; i < al.Count; i++) 
		    {
			    PrinevikDBNavBarLink o = (PrinevikDBNavBarLink)al[i];
			    if (PrinevikDBNavBarLink.cache.ContainsKey(o.KeyTable))
				    al[i] = PrinevikDBNavBarLink.cache[o.KeyTable];
			    else
				    PrinevikDBNavBarLink.cache[o.KeyTable] = al[i];
		    }
		    return al;
	    }

	    //--------------------------------------------------------------------------	
	    public static ArrayList retrieve(string where, String[] otherTables)
	    {
		    // Same cache merge as the single-argument overload, for a query that joins
		    // otherTables.
		    ArrayList al = PrinevikDBEntity.baseRetrieve(where, "NavBarLink", otherTables);
		    for (int i = 0; i < al.Count; i++) 
		    {
			    PrinevikDBNavBarLink o = (PrinevikDBNavBarLink)al[i];
			    if (PrinevikDBNavBarLink.cache.ContainsKey(o.KeyTable))
				    al[i] = PrinevikDBNavBarLink.cache[o.KeyTable];
			    else
				    PrinevikDBNavBarLink.cache[o.KeyTable] = al[i];
		    }
		    return al;
	    }

	    //--------------------------------------------------------------------------	
	    public static ArrayList retrieve(string where, String[] otherTables, String[] otherTableAlias)
	    {
		    // Same again, with aliases for the joined tables.
		    ArrayList al = PrinevikDBEntity.baseRetrieve(where, "NavBarLink", otherTables, otherTableAlias);
		    for (int i = 0; i < al.Count; i++) 
		    {
			    PrinevikDBNavBarLink o = (PrinevikDBNavBarLink)al[i];
			    if (PrinevikDBNavBarLink.cache.ContainsKey(o.KeyTable))
				    al[i] = PrinevikDBNavBarLink.cache[o.KeyTable];
			    else
				    PrinevikDBNavBarLink.cache[o.KeyTable] = al[i];
		    }
		    return al;
	    }

	    //--------------------------------------------------------------------------	
	    public static PrinevikDBNavBarLink retrieveA(string where)
	    {
		    // Returns null when no row matches; otherwise a cached instance for the key wins over
		    // the new one, as in retrieve.
		    PrinevikDBNavBarLink obj = (PrinevikDBNavBarLink)PrinevikDBEntity.baseRetrieveA(where, "NavBarLink");
		    if (obj == null)
			    return null;
		    if (PrinevikDBNavBarLink.cache.ContainsKey(obj.KeyTable))
			    obj = (PrinevikDBNavBarLink)PrinevikDBNavBarLink.cache[obj.KeyTable];
		    else
			    PrinevikDBNavBarLink.cache[obj.KeyTable] = obj;
		    return obj;
	    }

	    //--------------------------------------------------------------------------	
	    public static PrinevikDBNavBarLink retrieveAForKey(int keyTable)
	    {
		    // Keys below 1, including the -1 default, return null without a query.
		    if (keyTable < 1)
			    return null;
		    if (PrinevikDBNavBarLink.cache.ContainsKey(keyTable))
			    return (PrinevikDBNavBarLink)PrinevikDBNavBarLink.cache[keyTable];

		    // A cache miss queries by KeyTable. A missing row is not cached, so each later call
		    // for that key queries again.
		    PrinevikDBNavBarLink obj = (PrinevikDBNavBarLink)PrinevikDBEntity.baseRetrieveA("KeyTable = " + keyTable, "NavBarLink");
		    if (obj == null)
			    return null;
		    PrinevikDBNavBarLink.cache[keyTable] = obj;
		    return obj;
	    }

	    //--------------------------------------------------------------------------	
	    internal override String[] getFieldNames()
	    {
		    return dbAdapter.FieldNames;
	    }
	    internal override String getTableName()
	    {
		    return dbAdapter.TableName;
	    }
	    internal override PrinevikDataAdapter getDataAdapter()
	    {
		    return PrinevikDBNavBarLink.dbAdapter;
	    }
	    //--------------------------------------------------------------------------	
	    private static PrinevikDataAdapter dbAdapter = PrinevikDataAdapter.Get("NavBarLink");
	    /// <summary>
	    /// Static, so the key-to-instance map is shared by every caller for the life of the
	    /// process; nothing in this class removes entries.
	    /// </summary>
	    private static Hashtable cache = new Hashtable();

    }
}
