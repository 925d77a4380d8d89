/*
 * Holds a web site's breadcrumb settings and turns them into an HTML trail for a page. The public
 * build overloads gather three parallel lists of page titles, menu texts and URLs, root first.
 * They walk WebPage_Parent links and put the site's home page in front when the chain does not
 * already start there, and the private build renders those lists into a DIV. Font settings left
 * empty fall back to the site design, and the owning site is loaded lazily from keyWebSite.
 * Records come from database rows or a versioned binary stream, and retrieval goes through a
 * static cache keyed by KeyTable.
 */
using Prinevik.XSPData.Database;
using System.Collections;
using System.IO;
using System.Text;

namespace Prinevik.XSPData.Entity {
    public sealed class PrinevikDBBreadcrumb : PrinevikDBEntity {
        // Fields (Private)
        private int keyWebSite = -1;
        private string fontName = "";
        private string fontSize = "";
        private string fontColorNormal = "";
        private string fontColorHover = "";
        private string fontColorVisited = "";
        private string separator = "";
        private string align = "";
        private bool bold = false;
        private bool underline = false;
        private bool showAtBodyTop = false;
        private bool showAtBodyBottom = false;
        private bool includeLinkOnLastElement = false;
        private bool useFullPageNames = false;
        private bool includeTrailOnHomePage = false;
        private string textBeforeBreadCrumb = "";
        /// <summary>
        /// Held site object. Null means the WebSite getter looks it up again from keyWebSite on its
        /// next read.
        /// </summary>
        private PrinevikDBWebSite webSite = null;

        // Methods (Public)

        public string build(PrinevikDBWebPage wp) {
            // A null page gives an empty string.
            if (wp != null) {
                // On the home page the whole trail is suppressed unless IncludeTrailOnHomePage is
                // set.
                if (!IncludeTrailOnHomePage && wp.IsHomePage) {
                    return "";
                }
                // The three lists stay index-aligned. Each step inserts the same page's title,
                // menu text and URL at position 0, so after the walk index 0 is the topmost
                // ancestor and the last index is the starting page.
                ArrayList pageNames = new ArrayList(), urls = new ArrayList(), linkTexts = new ArrayList();
                pageNames.Add(wp.Title);
                linkTexts.Add(wp.getMenuText());
                urls.Add(wp.getMenuLinkUrl());
                // For example, page C under B under A gives [A, B, C] once the loop ends, with wp
                // now pointing at A.
                while (wp.WebPage_Parent != null) {
                    wp = wp.WebPage_Parent;
                    pageNames.Insert(0, wp.Title);
                    linkTexts.Insert(0, wp.getMenuText());
                    urls.Insert(0, wp.getMenuLinkUrl());
                }
                // If A is not the home page, the home page is put in front, giving [Home, A, B,
                // C]. If getHomePage returns null, the trail simply starts at A.
                if (!wp.IsHomePage) { // Otherwise - we already did it above
                    wp = WebSite.getHomePage();
                    if (wp != null) {
                        pageNames.Insert(0, wp.Title);
                        linkTexts.Insert(0, wp.getMenuText());
                        urls.Insert(0, wp.getMenuLinkUrl());
                    }
                }
                return build(pageNames, linkTexts, urls);
            }
            return "";
        }

        /// <summary>
        /// Builds a trail for an item outside the page tree: the home page followed by this one
        /// item, or just the item when the site has no home page. A null pageTitle returns an empty
        /// string; linkText and pageUrl are not checked.
        /// </summary>
        public string build(string pageTitle, string linkText, string pageUrl) {
            if (pageTitle != null) {
                ArrayList names = new ArrayList(), urls = new ArrayList(), linkTexts = new ArrayList();
                names.Add(pageTitle);
                linkTexts.Add(linkText);
                urls.Add(pageUrl);
                PrinevikDBWebPage wp = WebSite.getHomePage();
                if (wp != null) {
                    names.Insert(0, wp.Title);
                    linkTexts.Insert(0, wp.getMenuText());
                    urls.Insert(0, wp.getMenuLinkUrl());
                }
                return build(names, linkTexts, urls);
            }
            return "";
        }

        /// <summary>
        /// Like the three-argument overload, but hangs the item under parent. The trail is the
        /// parent's ancestor chain, then parent, then the item, with the home page in front when
        /// the chain's root is not the home page. A null parent falls back to the home page plus
        /// the item.
        /// </summary>
        public string build(string pageTitle, string linkText, string pageUrl, PrinevikDBWebPage parent) {
            if (pageTitle != null) {
                ArrayList pageNames = new ArrayList(), urls = new ArrayList(), linkTexts = new ArrayList();
                pageNames.Add(pageTitle);
                linkTexts.Add(linkText);
                urls.Add(pageUrl);
                if (parent != null) {
                    pageNames.Insert(0, parent.Title);
                    linkTexts.Insert(0, parent.getMenuText());
                    urls.Insert(0, parent.getMenuLinkUrl());
                    while (parent.WebPage_Parent != null) {
                        parent = parent.WebPage_Parent;
                        pageNames.Insert(0, parent.Title);
                        linkTexts.Insert(0, parent.getMenuText());
                        urls.Insert(0, parent.getMenuLinkUrl());
                    }
                    if (!parent.IsHomePage) { // Otherwise - we already did it above
                        parent = WebSite.getHomePage();
                        if (parent != null) {
                            pageNames.Insert(0, parent.Title);
                            linkTexts.Insert(0, parent.getMenuText());
                            urls.Insert(0, parent.getMenuLinkUrl());
                        }
                    }
                } else {
                    PrinevikDBWebPage wp = WebSite.getHomePage();
                    if (wp != null) {
                        pageNames.Insert(0, wp.Title);
                        linkTexts.Insert(0, wp.getMenuText());
                        urls.Insert(0, wp.getMenuLinkUrl());
                    }
                }
                return build(pageNames, linkTexts, urls);
            }
            return "";
        }

        /// <summary>
        /// Renders the index-aligned lists. All three must be the same length, since index i is
        /// read from each of them.
        /// </summary>
        private string build(ArrayList pageNames, ArrayList linkTexts, ArrayList pageUrls) {
            // Empty lists produce no DIV at all rather than an empty one.
            if (pageNames.Count == 0) {
                return ""; // not returning a whole lot
            }
            StringBuilder retStr = new StringBuilder();

            // Align goes inside the align attribute and TextBeforeBreadCrumb becomes the first
            // content of the DIV, both inserted as given.
            retStr.Append("<DIV class=\"BREADCRUMB\" align=\"");
            retStr.Append(Align);
            retStr.Append("\">");

            retStr.Append(TextBeforeBreadCrumb);

            for (int i = 0; i < pageNames.Count; i++) {
                string txt = (string)pageNames[i]; // As the title of the page
                // UseFullPageNames true shows page titles; false shows menu texts instead.
                if (!UseFullPageNames)
                    txt = (string)linkTexts[i];     // As the Link Text for the page
                string url = (string)pageUrls[i];
                // The separator goes before every element except the first, so three elements get
                // two separators.
                if (i > 0) {
                    retStr.Append(Separator);
                }
                // Every element except the last is a link; the last is plain text unless
                // IncludeLinkOnLastElement is set. For example, with separator " > " and pages
                // Home, A and C, the content reads: link Home > link A > plain C.
                if (IncludeLinkOnLastElement || i < (pageNames.Count - 1)) {
                    retStr.Append("<A class=\"BREADCRUMB\" href=\"");
                    retStr.Append(url);
                    retStr.Append("\">");
                    retStr.Append(txt);
                    retStr.Append("</A>");
                } else
                    retStr.Append(txt);
            }
            retStr.Append("</DIV>");

            return retStr.ToString();
        }

        /// <summary>
        /// When FontName is empty the site design's main font is used. This and the other get
        /// properties read WebSite, which looks the site up by keyWebSite when none is held yet.
        /// </summary>
        public string getFontName {
            get {
                if (FontName == null || FontName.Length == 0) {
                    return WebSite.SiteDesign.MainFont;
                } else return FontName;
            }
        }

        public string getFontColorNormal {
            get {
                if (FontColorNormal == null || FontColorNormal.Length == 0) {
                    return WebSite.SiteDesign.MainFontColor;
                } else return FontColorNormal;
            }
        }

        /// <summary>
        /// The hover and visited colours, like the normal colour, fall back to the single main font
        /// colour when empty, so all three match unless set.
        /// </summary>
        public string getFontColorHover {
            get {
                if (FontColorHover == null || FontColorHover.Length == 0) {
                    return WebSite.SiteDesign.MainFontColor;
                } else return FontColorHover;
            }
        }

        public string getFontColorVisited {
            get {
                if (FontColorVisited == null || FontColorVisited.Length == 0) {
                    return WebSite.SiteDesign.MainFontColor;
                } else return FontColorVisited;
            }
        }

        public string getFontSize {
            get {
                if (FontSize == null || FontSize.Length == 0) {
                    return WebSite.SiteDesign.MainFontSize;
                } else return FontSize;
            }
        }

        /// <summary>
        /// Sets WebSite first, which also sets keyWebSite. The empty font fields make the get
        /// properties follow the site design. includeLinkOnLastElement and textBeforeBreadCrumb are
        /// not touched and keep whatever value they had.
        /// </summary>
        public void setDefaults(PrinevikDBWebSite ws) {
            WebSite = ws; // Do this before creation
            fontName = "";
            fontSize = "";
            fontColorNormal = "";
            fontColorHover = "";
            fontColorVisited = "";
            separator = " > ";
            align = "left";
            bold = false;
            underline = true;
            showAtBodyTop = false;
            showAtBodyBottom = false;
            useFullPageNames = true;
            includeTrailOnHomePage = true;
        }

        /// <summary>
        /// Fields are read in writeExternalForCrc order, but the trailing ones are read only from
        /// the database version that added them.
        /// </summary>
        public override void readExternal(BinaryReader reader) {
            base.readExternal(reader);
            keyWebSite = reader.ReadInt32();
            fontName = reader.ReadString().Trim();
            fontSize = reader.ReadString().Trim();
            fontColorNormal = reader.ReadString().Trim();
            fontColorHover = reader.ReadString().Trim();
            fontColorVisited = reader.ReadString().Trim();
            separator = reader.ReadString().Trim();
            align = reader.ReadString().Trim();
            bold = reader.ReadBoolean();
            underline = reader.ReadBoolean();
            showAtBodyTop = reader.ReadBoolean();
            showAtBodyBottom = reader.ReadBoolean();

            // Version gates: below 10, only the twelve fields above are read. From 10 it also
            // reads includeLinkOnLastElement, from 16 also useFullPageNames, and from 29 also
            // includeTrailOnHomePage and textBeforeBreadCrumb. Whenever includeTrailOnHomePage is
            // absent it is set to true, and the other absent fields keep their current values; for
            // example, version 20 reads two extra booleans and sets the home-page flag to true.
            if (DatabaseVersion >= 10) {
                includeLinkOnLastElement = reader.ReadBoolean();
                if (DatabaseVersion >= 16) {
                    useFullPageNames = reader.ReadBoolean();
                    if (DatabaseVersion >= 29) {
                        includeTrailOnHomePage = reader.ReadBoolean();
                        textBeforeBreadCrumb = reader.ReadString().Trim();
                    } else
                        includeTrailOnHomePage = true;
                } else
                    includeTrailOnHomePage = true;
            } else
                includeTrailOnHomePage = true;
        }

        // Constructors

        public PrinevikDBBreadcrumb() { }

        // Properties

        public int KeyWebSite {
            get { return keyWebSite; }
            set {
                keyWebSite = value;
                // Changing the key drops a held site object whose key differs, so the next WebSite
                // read loads the matching one. Setting the same key keeps it.
                if (webSite != null && webSite.KeyTable != keyWebSite)
                    webSite = null; // So we will get re-created.
            }
        }

        public PrinevikDBWebSite WebSite {
            get {
                // Looks the site up only when none is held. If the lookup returns null, later
                // reads try again.
                if (webSite == null)
                    webSite = PrinevikDBWebSite.retrieveAForKey(keyWebSite);
                return webSite;
            }
            set {
                // Keeps keyWebSite in step with the object; null resets the key to -1.
                webSite = value;
                if (value != null)
                    keyWebSite = value.KeyTable;
                else keyWebSite = -1;
            }
        }

        public string FontName {
            get { return fontName; }
            set {
                if (value == null) fontName = "";
                else fontName = value;
            }
        }

        public string FontSize {
            get { return fontSize; }
            set {
                if (value == null) fontSize = "";
                else fontSize = value;
            }
        }

        public string FontColorNormal {
            get { return fontColorNormal; }
            set {
                if (value == null) fontColorNormal = "";
                else fontColorNormal = value;
            }
        }

        public string FontColorHover {
            get { return fontColorHover; }
            set {
                if (value == null) fontColorHover = "";
                else fontColorHover = value;
            }
        }

        public string FontColorVisited {
            get { return fontColorVisited; }
            set {
                if (value == null) fontColorVisited = "";
                else fontColorVisited = value;
            }
        }

        public string Separator {
            get { return separator; }
            set {
                if (value == null) separator = "";
                else separator = value;
            }
        }

        public string Align {
            get { return align; }
            set {
                if (value == null) align = "";
                else align = value;
            }
        }

        public bool Bold {
            get { return bold; }
            set { bold = value; }
        }

        public bool Underline {
            get { return underline; }
            set { underline = value; }
        }

        public bool ShowAtBodyTop {
            get { return showAtBodyTop; }
            set { showAtBodyTop = value; }
        }

        public bool ShowAtBodyBottom {
            get { return showAtBodyBottom; }
            set { showAtBodyBottom = value; }
        }

        public bool IncludeLinkOnLastElement {
            get { return includeLinkOnLastElement; }
            set { includeLinkOnLastElement = value; }
        }

        /// <summary>
        /// We now have an option to use the Page's Nav Menu Display Text (Not set) or the
        /// Page Title.  Think of it as  "Breadcrumb as TITLE (Nav Menu Display Text)"
        /// </summary>
        public bool UseFullPageNames {
            get { return useFullPageNames; }
            set { useFullPageNames = value; }
        }

        public bool IncludeTrailOnHomePage {
            get { return includeTrailOnHomePage; }
            set { includeTrailOnHomePage = value; }
        }

        public string TextBeforeBreadCrumb {
            get { return textBeforeBreadCrumb; }
            set {
                if (value == null) textBeforeBreadCrumb = "";
                else textBeforeBreadCrumb = value;
            }
        }

        public override PrinevikDBEntity factory() { return new PrinevikDBBreadcrumb(); }

        /// <summary>
        /// Reads ordinals 1 to 16 in the same order as writeExternalForCrc, with no version check,
        /// so every column must be present in the row.
        /// </summary>
        internal override void setWholeRow(PrinevikDataReader reader) {
            base.setWholeRow(reader);
            keyWebSite = reader.GetInt32(1);
            fontName = reader.GetString(2).Trim();
            fontSize = reader.GetString(3).Trim();
            fontColorNormal = reader.GetString(4).Trim();
            fontColorHover = reader.GetString(5).Trim();
            fontColorVisited = reader.GetString(6).Trim();
            separator = reader.GetString(7).Trim();
            align = reader.GetString(8).Trim();
            bold = reader.GetBoolean(9);
            underline = reader.GetBoolean(10);
            showAtBodyTop = reader.GetBoolean(11);
            showAtBodyBottom = reader.GetBoolean(12);
            includeLinkOnLastElement = reader.GetBoolean(13);
            useFullPageNames = reader.GetBoolean(14);
            includeTrailOnHomePage = reader.GetBoolean(15);
            textBeforeBreadCrumb = reader.GetString(16).Trim();
        }
        /// <summary>
        /// Writes the base part followed by every field with no version gating, so the output
        /// always has the full layout that readExternal expects at version 29 or above.
        /// </summary>
        public override void writeExternal(BinaryWriter writer) {
            base.writeExternal(writer);
            writeExternalForCrc(writer);
        }

        protected override void writeExternalForCrc(BinaryWriter writer) {
            writer.Write(keyWebSite);
            writer.Write(fontName);
            writer.Write(fontSize);
            writer.Write(fontColorNormal);
            writer.Write(fontColorHover);
            writer.Write(fontColorVisited);
            writer.Write(separator);
            writer.Write(align);
            writer.Write(bold);
            writer.Write(underline);
            writer.Write(showAtBodyTop);
            writer.Write(showAtBodyBottom);
            writer.Write(includeLinkOnLastElement);
            writer.Write(useFullPageNames);
            writer.Write(includeTrailOnHomePage);
            writer.Write(textBeforeBreadCrumb);
        }

        /// <summary>
        /// One static table shared by every instance and keyed by KeyTable; getCache hands it to
        /// the base class and the retrieve methods fill it.
        /// </summary>
        static private Hashtable cache = new Hashtable();
        /// <summary>
        /// Creates a Hashtable of PrinevikDBBreadcrumb objects to reduce redundant retrieves;
        /// </summary>
        /// <returns></returns>
        internal override Hashtable getCache() {
            return PrinevikDBBreadcrumb.cache;
        }

        /// <summary>
        /// This function will create an ArrayList of items of the specified className
        /// using the where statement passed in.
        /// </summary>
        public static ArrayList retrieve(string where) {
            ArrayList retList = baseRetrieve(where, "Breadcrumb");
            for (int i = 0; i < retList.Count; i++) {
                PrinevikDBBreadcrumb val = (PrinevikDBBreadcrumb)retList[i];
                // A cached instance with the same key replaces the one just read, so each key
                // keeps one shared object; otherwise the new one is cached.
                if (cache.ContainsKey(val.KeyTable))
                    retList[i] = cache[val.KeyTable];
                else
                    cache[val.KeyTable] = retList[i];
            }
            return retList;
        }

        /// <summary>
        /// Same cache merging as the one-argument overload, with the extra tables passed on to
        /// baseRetrieve.
        /// </summary>
        public static ArrayList retrieve(string where, string[] otherTables) {
            ArrayList retList = baseRetrieve(where, "Breadcrumb", otherTables);
            for (int i = 0; i < retList.Count; i++) {
                PrinevikDBBreadcrumb val = (PrinevikDBBreadcrumb)retList[i];
                if (cache.ContainsKey(val.KeyTable))
                    retList[i] = cache[val.KeyTable];
                else
                    cache[val.KeyTable] = retList[i];
            }
            return retList;
        }

        /// <summary>
        /// Same cache merging again, with both the extra tables and their aliases passed to
        /// baseRetrieve.
        /// </summary>
        public static ArrayList retrieve(string where, string[] otherTables, string[] otherTableAlias) {
            ArrayList retList = baseRetrieve(where, "Breadcrumb", otherTables, otherTableAlias);
            for (int i = 0; i < retList.Count; i++) {
                PrinevikDBBreadcrumb val = (PrinevikDBBreadcrumb)retList[i];
                if (cache.ContainsKey(val.KeyTable))
                    retList[i] = cache[val.KeyTable];
                else
                    cache[val.KeyTable] = retList[i];
            }
            return retList;
        }

        public static PrinevikDBBreadcrumb retrieveA(string where) {
            PrinevikDBBreadcrumb val = (PrinevikDBBreadcrumb)baseRetrieveA(where, "Breadcrumb");
            // No match returns null without touching the cache. A match is swapped for the cached
            // instance when one exists.
            if (val == null) return null;
            if (cache.ContainsKey(val.KeyTable))
                val = (PrinevikDBBreadcrumb)cache[val.KeyTable];
            else
                cache[val.KeyTable] = val;
            return val;
        }

        /// <summary>
        /// Retrieves a PrinevikDBBreadcrumb based on the KeyTable of that Breadcrumb.
        /// There can only be one or none.
        /// </summary>
        public static PrinevikDBBreadcrumb retrieveAForKey(int keyTable) {
            // Keys below 1 return null without a query. Otherwise the cache is checked first, and
            // only on a miss is the database queried with KeyTable = n; a found row is cached, so
            // the next call for that key skips the query.
            if (keyTable < 1) return null;
            if (cache.ContainsKey(keyTable))
                return (PrinevikDBBreadcrumb)cache[keyTable];
            PrinevikDBBreadcrumb val = (PrinevikDBBreadcrumb)baseRetrieveA("KeyTable = " + keyTable, "Breadcrumb");
            if (val == null) return null;
            cache[keyTable] = val;
            return val;
        }

        /// <summary>
        /// Looked up once for the Breadcrumb table and shared by all instances; the field names and
        /// table name below both come from it.
        /// </summary>
        static private PrinevikDataAdapter dbAdapter = PrinevikDataAdapter.Get("Breadcrumb");

        internal override string[] getFieldNames() {
            return dbAdapter.FieldNames;
        }

        internal override string getTableName() {
            return dbAdapter.TableName;
        }

        internal override PrinevikDataAdapter getDataAdapter() {
            return dbAdapter;
        }
    }
}
