/*
 * Holds one popup of a website: its HTML, title and heading style, size, delay, screen position,
 * type and show-once rule, plus two page lists stored as semicolon-separated key strings. The
 * nested WebPageList turns such a string into page objects of the website and raises
 * rebuildPageKeys after every completed insert, removal, set or clear. The popup handles that
 * event by sorting the list by key and writing the keys back into webPageKeys or stopPageKeys.
 * Both lists are built lazily from the current string on first access. Loading and binary
 * serialisation follow a fixed field order, and retrieve calls share instances through a static
 * per-key cache.
 */
using System;
using System.Collections;

using Prinevik.XSPData.Database;

namespace Prinevik.XSPData.Entity
{
    public sealed class PrinevikDBPopup : PrinevikDBEntity
    {
        public const int LISTVIEWTYPE_NAME_TYPE = 1;

        /// <summary>
        /// Resets appearance to fixed defaults: a popup 400 wide and 350 high, with a white
        /// background, navy border, white 12pt heading and visible title, shown with no delay at
        /// the top left. It also empties the HTML and both key strings. Name, title, heading font,
        /// popup type, slide and show-once settings are left as they were.
        /// </summary>
        public void setDefaults(PrinevikDBWebSite ws)
        {
            this.bgColor = "white";
            this.borderColor = "navy";
            this.headingTextColor = "white";
            this.headingTextSize = "12pt";
            this.height = 350;
            this.width = 400;
            this.titleVisible = true;
            this.delay = 0;
            // Clearing the key strings does not clear WebPages or StopPages lists that were
            // already built; those lists keep their pages until they change.
            this.webPageKeys = "";
            this.stopPageKeys = "";
            this.WebSite = ws;
            this.html = "";
            this.popupPosition = EnumPopupPosition.Top_Left;
        }

        /// <summary>
        /// Maps the position to a two-letter code of row (t, m, b) then column (l, c, r), e.g.
        /// Center_Left gives "ml". Any value outside the nine named ones, such as an unexpected
        /// integer read from the database, gives "tl".
        /// </summary>
        public string parsePopupPosition()
        { 
            switch (this.popupPosition)
            {
                case EnumPopupPosition.Top_Left: 
                    return "tl";
                case EnumPopupPosition.Top_Center: 
                    return "tc";
                case EnumPopupPosition.Top_Right: 
                    return "tr";
                case EnumPopupPosition.Center_Left: 
                    return "ml";
                case EnumPopupPosition.Center: 
                    return "mc";
                case EnumPopupPosition.Center_Right: 
                    return "mr";
                case EnumPopupPosition.Bottom_Left: 
                    return "bl";
                case EnumPopupPosition.Bottom_Center: 
                    return "bc";
                case EnumPopupPosition.Bottom_Right: 
                    return "br";
                default:
                    return "tl";
            }
        }

        //------------------------------------------
        WebPageList webPageList = null;
        /// <summary>
        /// Collection of web pages without duplicates. Every change made through the CollectionBase
        /// hooks raises rebuildPageKeys so the owner can refresh its key string.
        /// </summary>
        public sealed class WebPageList : CollectionBase
        {
            /// <summary>
            /// Splits keyList on ';' and, for each token, adds the first page of ws with that
            /// KeyTable, e.g. "5;x;9" adds pages 5 and 9 when they exist. The catch skips a token
            /// that fails to parse, such as the empty string from "", and a key with no matching
            /// page adds nothing. Adds made here fire rebuildPageKeys before anyone subscribes, and
            /// the resulting exception is swallowed in OnInsertComplete.
            /// </summary>
            public WebPageList(PrinevikDBWebSite ws, string keyList)
            {
                foreach (string ks in keyList.Split(";".ToCharArray()))
                {
                    try
                    {
                        foreach (PrinevikDBWebPage wp in ws.WebPages)
                            if (wp.KeyTable == int.Parse(ks))
                            {
                                this.Add(wp);
                                break;
                            }
                    }
                    catch (Exception) { }
                }
            }
            /// <summary>
            /// Adds only when absent and returns the new index. For a page already present, it
            /// returns the existing index without firing any hook.
            /// </summary>
            public int Add(PrinevikDBWebPage wp)
            {
                return !this.List.Contains(wp) ? this.List.Add(wp) : this.List.IndexOf(wp);
            }

            public bool Contains(PrinevikDBWebPage wp)
            {
                return this.List.Contains(wp);
            }

            public void Remove(PrinevikDBWebPage wp)
            {
                this.List.Remove(wp);
            }

            /// <summary>
            /// Sorts InnerList directly, which bypasses the hooks, so sorting inside a
            /// rebuildPageKeys handler does not raise the event again.
            /// </summary>
            public void Sort(IComparer comparer)
            {
                this.InnerList.Sort(comparer);
            }

            /// <summary>
            /// Raised after each change. With no subscriber, invoking it throws
            /// NullReferenceException, which the hooks catch.
            /// </summary>
            public event EventHandler rebuildPageKeys;

            /// <summary>
            /// The try/catch swallows any exception from the base hook or the handler, so a failing
            /// handler cannot block a removal that has already happened; the other three hooks work
            /// the same way.
            /// </summary>
            protected override void OnRemoveComplete(int index, object value)
            {
                try
                {
                    base.OnRemoveComplete(index, value);
                    this.rebuildPageKeys(this, new EventArgs());
                }
                catch (Exception) { }
            }

            protected override void OnInsertComplete(int index, object value)
            {
                try
                {
                    base.OnInsertComplete(index, value);
                    this.rebuildPageKeys(this, new EventArgs());
                }
                catch (Exception) { }
            }

            protected override void OnClearComplete()
            {
                try
                {
                    base.OnClearComplete();
                    this.rebuildPageKeys(this, new EventArgs());
                }
                catch (Exception) { }
            }

            protected override void OnSetComplete(int index, object oldValue, object newValue)
            {
                try
                {
                    base.OnSetComplete(index, oldValue, newValue);
                    this.rebuildPageKeys(this, new EventArgs());
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Built on first read from the website's pages and the current webPageKeys, then kept;
        /// assigning WebPageKeys later does not rebuild it. Subscribing here makes every later
        /// change rewrite webPageKeys.
        /// </summary>
        public WebPageList WebPages
        {
            get
            {
                if (this.webPageList == null)
                {
                    this.webPageList = new WebPageList(this.WebSite, this.webPageKeys);
                    this.webPageList.rebuildPageKeys += new EventHandler(rebuildPageKeys);
                }
                return this.webPageList;
            }
        }
        /// <summary>
        /// Sorts the list by KeyTable, joins the keys with ';' and trims the trailing separator,
        /// e.g. pages 12 and 5 give "5;12" and an empty list gives "". The list itself stays in key
        /// order afterwards.
        /// </summary>
        private void rebuildPageKeys(object sender, EventArgs e)
        {
            this.webPageList.Sort(new PrinevikComparer("KeyTable"));
            string wpk = "";
            foreach (PrinevikDBWebPage wp in this.webPageList)
                wpk += wp.KeyTable.ToString() + ";";
            this.webPageKeys = wpk.Trim(";".ToCharArray());
        }

        //------------------------------------------
        WebPageList webPageListStopPages = null;
        /// <summary>
        /// Same lazy pattern as WebPages, built from stopPageKeys and rewriting it on each change.
        /// </summary>
        public WebPageList StopPages
        {
            get
            {
                if (this.webPageListStopPages == null)
                {
                    this.webPageListStopPages = new WebPageList(this.WebSite, this.stopPageKeys);
                    this.webPageListStopPages.rebuildPageKeys += new EventHandler(rebuildStopPageKeys);
                }
                return this.webPageListStopPages;
            }
        }
        /// <summary>
        /// Same rebuild as rebuildPageKeys, writing into stopPageKeys.
        /// </summary>
        private void rebuildStopPageKeys(object sender, EventArgs e)
        {
            this.webPageListStopPages.Sort(new PrinevikComparer("KeyTable"));
            string wpk = "";
            foreach (PrinevikDBWebPage wp in this.webPageListStopPages)
                wpk += wp.KeyTable.ToString() + ";";
            this.stopPageKeys = wpk.Trim(";".ToCharArray());
        }

        /// <summary>
        /// The default layout shows only the name. LISTVIEWTYPE_NAME_TYPE adds the popup type with
        /// underscores turned into spaces, e.g. Pop_In becomes "Pop In". Other types fall back to
        /// the base entity.
        /// </summary>
        public override System.Windows.Forms.ListViewItem getListViewItem(int type)
        {
            switch (type)
            {
                case LISTVIEWTYPE_DEFAULT:
                    return new System.Windows.Forms.ListViewItem(this.name);

                case LISTVIEWTYPE_NAME_TYPE:
                    return new System.Windows.Forms.ListViewItem(new string[] { 
                                this.name,
                                this.PopupType.ToString().Replace("_", " ")});

                default:
                    return base.getListViewItem(type);
            }
        }

	    //--------------------------------------------------------------------------	
	    public PrinevikDBPopup() : base() {}	

	    //--------------------------------------------------------------------------	
	    // Properties
	    private int keyWebSite = -1;
	    /// <summary>
	    /// Setting the key alone drops a loaded website whose KeyTable no longer matches, so the
	    /// WebSite getter loads the new key on the next read.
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

	    private PrinevikDBWebSite webSite = null;//we hold the entity, so we hold it from SG and deal with change externally
	    public PrinevikDBWebSite WebSite
	    {
		    // Loads through the website's retrieveAForKey on first use, and while that yields
		    // null, each read repeats the lookup. WebPageList construction reads this, so a popup
		    // with no resolvable website gets empty page lists, because the exception from
		    // ws.WebPages is caught per token.
		    get {
			    if (this.webSite == null)
				    this.webSite = PrinevikDBWebSite.retrieveAForKey(this.keyWebSite);
			    return this.webSite;
		    }
		    // Keeps keyWebSite in step with the object, using -1 for null.
		    set {
			    this.webSite = value;
			    this.keyWebSite = value == null ? -1 : value.KeyTable;
		    }
	    }

	    private string name = "";
	    public string Name
	    {
		    get {return this.name;}
		    // Null is stored as an empty string; every string property of this class follows that
		    // rule.
		    set {this.name = value == null ? "" : value;}
	    }

	    private string title = "";
	    public string Title
	    {
		    get {return this.title;}
		    set {this.title = value == null ? "" : value;}
	    }

	    private string html = "";
	    public string Html
	    {
		    get {return this.html;}
		    set {this.html = value == null ? "" : value;}
	    }

	    private string bgColor = "";
	    public string BgColor
	    {
		    get {return this.bgColor;}
		    set {this.bgColor = value == null ? "" : value;}
	    }

	    private EnumPopupType popupType = EnumPopupType.Pop_In;
	    public EnumPopupType PopupType
	    {
		    get {return this.popupType;}
		    set {this.popupType = value;}
	    }

	    /// <summary>
	    /// Height, width and delay start at -1 and get real values only from setDefaults, a setter
	    /// or a load.
	    /// </summary>
	    private int height = -1;
	    public int Height
	    {
		    get {return this.height;}
		    set {this.height = value;}
	    }

	    private int width = -1;
	    public int Width
	    {
		    get {return this.width;}
		    set {this.width = value;}
	    }

	    private int delay = -1;
	    public int Delay
	    {
		    get {return this.delay;}
		    set {this.delay = value;}
	    }

	    private string borderColor = "";
	    public string BorderColor
	    {
		    get {return this.borderColor;}
		    set {this.borderColor = value == null ? "" : value;}
	    }

	    private EnumPopupPosition popupPosition = EnumPopupPosition.Top_Left;
	    public EnumPopupPosition PopupPosition
	    {
		    get {return this.popupPosition;}
		    set {this.popupPosition = value;}
	    }

	    private bool titleVisible = false;
	    public bool TitleVisible
	    {
		    get {return this.titleVisible;}
		    set {this.titleVisible = value;}
	    }

	    private string headingFont = "";
	    public string HeadingFont
	    {
		    get {return this.headingFont;}
		    set {this.headingFont = value == null ? "" : value;}
	    }

	    private string headingTextColor = "";
	    public string HeadingTextColor
	    {
		    get {return this.headingTextColor;}
		    set {this.headingTextColor = value == null ? "" : value;}
	    }

	    private string headingTextSize = "";
	    public string HeadingTextSize
	    {
		    get {return this.headingTextSize;}
		    set {this.headingTextSize = value == null ? "" : value;}
	    }

	    private string webPageKeys = "";
	    public string WebPageKeys
	    {
		    get {return this.webPageKeys;}
		    // Setting the string does not touch a WebPages list that is already built; that list
		    // rewrites this string on its next change.
		    set {this.webPageKeys = value == null ? "" : value;}
	    }

	    private bool slideOn = false;
	    public bool SlideOn
	    {
		    get {return this.slideOn;}
		    set {this.slideOn = value;}
	    }

	    private EnumShowOnce showOnce = EnumShowOnce.Every_time_the_page_loads;
	    public EnumShowOnce ShowOnce
	    {
		    get {return this.showOnce;}
		    set {this.showOnce = value;}
	    }

	    private string stopPageKeys = "";
	    public string StopPageKeys
	    {
		    get {return this.stopPageKeys;}
		    // Relates to StopPages the same way WebPageKeys relates to WebPages.
		    set {this.stopPageKeys = value == null ? "" : value;}
	    }

	    //--------------------------------------------------------------------------	
	    public override PrinevikDBEntity factory()
	    {
		    return new PrinevikDBPopup();
	    }

	    //--------------------------------------------------------------------------	
	    internal override void setWholeRow(PrinevikDataReader reader)
	    {
		    base.setWholeRow(reader);
		    // Columns 1 to 19 are read by fixed index after the base part, and text is trimmed.
		    // The three enums are cast straight from their integer columns, so values outside the
		    // enum pass through unchecked.
		    this.keyWebSite = (int)reader.GetInt32(1);
		    this.name = reader.GetString(2).Trim();
		    this.title = reader.GetString(3).Trim();
		    this.html = reader.GetString(4).Trim();
		    this.bgColor = reader.GetString(5).Trim();
		    this.popupType = (EnumPopupType)reader.GetInt32(6);
		    this.height = (int)reader.GetInt32(7);
		    this.width = (int)reader.GetInt32(8);
		    this.delay = (int)reader.GetInt32(9);
		    this.borderColor = reader.GetString(10).Trim();
		    this.popupPosition = (EnumPopupPosition)reader.GetInt32(11);
		    this.titleVisible = (bool)reader.GetBoolean(12);
		    this.headingFont = reader.GetString(13).Trim();
		    this.headingTextColor = reader.GetString(14).Trim();
		    this.headingTextSize = reader.GetString(15).Trim();
		    this.webPageKeys = reader.GetString(16).Trim();
		    this.slideOn = (bool)reader.GetBoolean(17);
		    this.showOnce = (EnumShowOnce)reader.GetInt32(18);
		    this.stopPageKeys = reader.GetString(19).Trim();
	    }

	    //--------------------------------------------------------------------------	
	    public override void readExternal(System.IO.BinaryReader reader)
	    {
		    base.readExternal(reader);
		    // The field order must stay identical to writeExternalForCrc, because the stream
		    // carries no field names; enums travel as Int32.
		    this.keyWebSite = (int)reader.ReadInt32();
		    this.name = reader.ReadString().Trim();
		    this.title = reader.ReadString().Trim();
		    this.html = reader.ReadString().Trim();
		    this.bgColor = reader.ReadString().Trim();
		    this.popupType = (EnumPopupType)reader.ReadInt32();
		    this.height = (int)reader.ReadInt32();
		    this.width = (int)reader.ReadInt32();
		    this.delay = (int)reader.ReadInt32();
		    this.borderColor = reader.ReadString().Trim();
		    this.popupPosition = (EnumPopupPosition)reader.ReadInt32();
		    this.titleVisible = (bool)reader.ReadBoolean();
		    this.headingFont = reader.ReadString().Trim();
		    this.headingTextColor = reader.ReadString().Trim();
		    this.headingTextSize = reader.ReadString().Trim();
		    this.webPageKeys = reader.ReadString().Trim();
		    this.slideOn = (bool)reader.ReadBoolean();
		    this.showOnce = (EnumShowOnce)reader.ReadInt32();
		    this.stopPageKeys = reader.ReadString().Trim();
	    }

	    //--------------------------------------------------------------------------	
	    public override void writeExternal(System.IO.BinaryWriter writer)
	    {
		    base.writeExternal(writer);
		    // Base data first, then the block from writeExternalForCrc, so both share one layout.
		    this.writeExternalForCrc(writer);
	    }

	    //--------------------------------------------------------------------------	
	    protected override void writeExternalForCrc(System.IO.BinaryWriter writer)
	    {
		    // Writes each field in readExternal's order, casting the three enums to int.
		    writer.Write(this.keyWebSite);
		    writer.Write(this.name);
		    writer.Write(this.title);
		    writer.Write(this.html);
		    writer.Write(this.bgColor);
		    writer.Write((int)this.popupType);
		    writer.Write(this.height);
		    writer.Write(this.width);
		    writer.Write(this.delay);
		    writer.Write(this.borderColor);
		    writer.Write((int)this.popupPosition);
		    writer.Write(this.titleVisible);
		    writer.Write(this.headingFont);
		    writer.Write(this.headingTextColor);
		    writer.Write(this.headingTextSize);
		    writer.Write(this.webPageKeys);
		    writer.Write(this.slideOn);
		    writer.Write((int)this.showOnce);
		    writer.Write(this.stopPageKeys);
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
		    // Replaces each fetched popup whose key is already cached with the cached instance,
		    // dropping the new row values, and caches the rest, so each key maps to one shared
		    // object.
		    ArrayList al = PrinevikDBEntity.baseRetrieve(where, "Popup");
		    for (int i = 0; i < al.Count; i++) 
		    {
			    PrinevikDBPopup o = (PrinevikDBPopup)al[i];
			    if (PrinevikDBPopup.cache.ContainsKey(o.KeyTable))
				    al[i] = PrinevikDBPopup.cache[o.KeyTable];
			    else
				    PrinevikDBPopup.cache[o.KeyTable] = al[i];
		    }
		    return al;
	    }

	    //--------------------------------------------------------------------------	
	    public static ArrayList retrieve(string where, String[] otherTables)
	    {
		    // Same cache merge, for a query that joins otherTables.
		    ArrayList al = PrinevikDBEntity.baseRetrieve(where, "Popup", otherTables);
		    for (int i = 0; i < al.Count; i++) 
		    {
			    PrinevikDBPopup o = (PrinevikDBPopup)al[i];
			    if (PrinevikDBPopup.cache.ContainsKey(o.KeyTable))
				    al[i] = PrinevikDBPopup.cache[o.KeyTable];
			    else
				    PrinevikDBPopup.cache[o.KeyTable] = al[i];
		    }
		    return al;
	    }

	    //--------------------------------------------------------------------------	
	    public static ArrayList retrieve(string where, String[] otherTables, String[] otherTableAlias)
	    {
		    // Same again, with aliases for the joined tables.
		    ArrayList al = PrinevikDBEntity.baseRetrieve(where, "Popup", otherTables, otherTableAlias);
		    for (int i = 0; i < al.Count; i++) 
		    {
			    PrinevikDBPopup o = (PrinevikDBPopup)al[i];
			    if (PrinevikDBPopup.cache.ContainsKey(o.KeyTable))
				    al[i] = PrinevikDBPopup.cache[o.KeyTable];
			    else
				    PrinevikDBPopup.cache[o.KeyTable] = al[i];
		    }
		    return al;
	    }

	    //--------------------------------------------------------------------------	
	    public static PrinevikDBPopup retrieveA(string where)
	    {
		    // Returns null when nothing matches; a cached instance for the key takes precedence
		    // over the new object.
		    PrinevikDBPopup obj = (PrinevikDBPopup)PrinevikDBEntity.baseRetrieveA(where, "Popup");
		    if (obj == null)
			    return null;
		    if (PrinevikDBPopup.cache.ContainsKey(obj.KeyTable))
			    obj = (PrinevikDBPopup)PrinevikDBPopup.cache[obj.KeyTable];
		    else
			    PrinevikDBPopup.cache[obj.KeyTable] = obj;
		    return obj;
	    }

	    //--------------------------------------------------------------------------	
	    public static PrinevikDBPopup retrieveAForKey(int keyTable)
	    {
		    // Keys below 1, such as the -1 default, return null without a query.
		    if (keyTable < 1)
			    return null;
		    if (PrinevikDBPopup.cache.ContainsKey(keyTable))
			    return (PrinevikDBPopup)PrinevikDBPopup.cache[keyTable];

		    // On a cache miss, the row is fetched by KeyTable. A missing row is not cached, so
		    // later calls for that key query again.
		    PrinevikDBPopup obj = (PrinevikDBPopup)PrinevikDBEntity.baseRetrieveA("KeyTable = " + keyTable, "Popup");
		    if (obj == null)
			    return null;
		    PrinevikDBPopup.cache[keyTable] = obj;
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
		    return PrinevikDBPopup.dbAdapter;
	    }
	    //--------------------------------------------------------------------------	
	    private static PrinevikDataAdapter dbAdapter = PrinevikDataAdapter.Get("Popup");
	    /// <summary>
	    /// Static map from key to instance, shared by all callers; nothing in this class removes
	    /// entries.
	    /// </summary>
	    private static Hashtable cache = new Hashtable();

    }
}
