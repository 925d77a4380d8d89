/*
 * Defines a navigation bar category: a menu heading that sits among a site's nav bar items, with
 * text, a position, flags for where it shows, and font styling. It uses the same per-key cache and
 * stream layout as the other entities. It also implements PrinevikINavBarItem and returns fixed
 * values for page-only members (Finished true, IsHomePage false, no parent, no link, no subpages),
 * so it can be listed, sorted and moved together with pages. moveUp and moveDown swap menuPosition
 * with the nearest top-level neighbour in WebSite.NavBarItems and then call WebSite.sortPages to
 * reorder that list. getMenuText wraps the menu text in an HTML font element built from the style
 * fields.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using Prinevik.XSPData.Database;

namespace Prinevik.XSPData.Entity {
   public sealed class PrinevikDBNavBarCategory : PrinevikDBEntity,PrinevikINavBarItem {
      private static PrinevikDataAdapter dbAdapter = 
                           PrinevikDataAdapter.Get("NavBarCategory");
      /// <summary>
      /// A static map from KeyTable to the shared instance; all retrieve methods read and fill it.
      /// </summary>
      private static Hashtable      cache     = new Hashtable();

      private int keyWebSite       = -1;
      private string menuText      = "";
      /// <summary>
      /// -1 means not set; setDefaults sets it to 10.
      /// </summary>
      private int topSpacing       = -1;
      /// <summary>
      /// The ordering key among top-level nav bar items; moveUp and moveDown swap it with a
      /// neighbour.
      /// </summary>
      private int menuPosition     = -1;
      private bool showOnMenu       = false;
      private bool showOnSiteMap    = false;
      private bool showOnBodyFooter = false;
      private bool showOnPageFooter = false;
      /// <summary>
      /// Color, font name and font size are stored as text and placed directly into the CSS in
      /// getMenuText.
      /// </summary>
      private string color          = "";
      private string fontName       = "";
      private string fontSize       = "";
      private bool bold             = false;
      private bool underline        = false;
      private bool italic           = false;

      private PrinevikDBWebSite webSite  = null;

      public PrinevikDBNavBarCategory() {}

      public int KeyWebSite {
         get { return keyWebSite; }
         set { 
            keyWebSite = value; 
            // A changed key drops the loaded site so it is fetched again.
            if ( webSite != null && webSite.KeyTable != keyWebSite )
               webSite = null;
         }
      }
      public PrinevikDBWebSite WebSite {
         get { 
            // Lazy load; moveUp, moveDown and the neighbour searches all go through here, so they
            // need this to return a site.
            if ( webSite == null )
               webSite = PrinevikDBWebSite.retrieveAForKey(keyWebSite); 
            return webSite; 
         }
         set { 
            webSite = value; 
            if ( value != null ) keyWebSite = value.KeyTable;
            else keyWebSite = -1;
      
         }
      }
      public string MenuText {
         get { return menuText; }
         set { 
            // Null becomes "" so serialization and the HTML building never see null.
            if ( value == null ) menuText = "";
            else menuText = value; 
         }
      }
      public int TopSpacing {
         get { return topSpacing; }
         set { topSpacing = value; }
      }
      public int MenuPosition {
         get { return menuPosition; }
         set { menuPosition = value; }
      }
      public bool ShowOnMenu {
         get { return showOnMenu; }
         set { showOnMenu = value; }
      }
      public bool ShowOnSiteMap {
         get { return showOnSiteMap; }
         set { showOnSiteMap = value; }
      }
      public bool ShowOnBodyFooter {
         get { return showOnBodyFooter; }
         set { showOnBodyFooter = value; }
      }
      public bool ShowOnPageFooter {
         get { return showOnPageFooter; }
         set { showOnPageFooter = value; }
      }
      public string Color {
         get { return color; }
         set { 
            if ( value == null ) color = "";
            else color = value; 
         }
      }
      public string FontName {
         get { return fontName; }
         set { 
            if ( value == null ) fontName = "";
            else fontName = value; 
         }
      }
      public string FontSize {
         get { return fontSize; }
         set { 
            if ( value == null ) fontSize = "";
            else fontSize = value; 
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
      public bool Italic {
         get { return italic; }
         set { italic = value; }
      }

      public static ArrayList retrieve(string where) {
         ArrayList list = PrinevikDBEntity.baseRetrieve(where, 
                                                   "NavBarCategory");

         for ( int nIndex = 0; nIndex < list.Count; nIndex++ ) {
            PrinevikDBNavBarCategory obj = 
                          (PrinevikDBNavBarCategory)list[nIndex];
            // Cached instances replace fresh ones, and the newly read values of those rows are
            // dropped.
            if ( cache.ContainsKey(obj.KeyTable) )
               list[nIndex] = cache[obj.KeyTable];
            else cache[obj.KeyTable] = list[nIndex];
         }
         return list;
      }
      
      public static ArrayList retrieve(string where,
                                       string[] otherTables) {
         // Same as retrieve(where), but passes extra tables to the base query.
         ArrayList list = PrinevikDBEntity.baseRetrieve(where, 
                              "NavBarCategory", otherTables);

         for ( int nIndex = 0; nIndex < list.Count; nIndex++ ) {
            PrinevikDBNavBarCategory obj = 
                      (PrinevikDBNavBarCategory)list[nIndex];
            if ( cache.ContainsKey(obj.KeyTable) )
               list[nIndex] = cache[obj.KeyTable];
            else cache[obj.KeyTable] = list[nIndex];
         }
         return list;
      }

      public static ArrayList retrieve(string where,
         string[] otherTables,string[] otherTableAlias) {
         // Same again, with table aliases.
         ArrayList list = PrinevikDBEntity.baseRetrieve(where, 
           "NavBarCategory",otherTables,otherTableAlias);

         for ( int nIndex = 0; nIndex < list.Count; nIndex++ ) {
            PrinevikDBNavBarCategory obj = 
                     (PrinevikDBNavBarCategory)list[nIndex];
            if ( cache.ContainsKey(obj.KeyTable) )
               list[nIndex] = cache[obj.KeyTable];
            else cache[obj.KeyTable] = list[nIndex];
         }
         return list;
      }

      public static PrinevikDBNavBarCategory retrieveA(string where) {
         PrinevikDBNavBarCategory obj = (PrinevikDBNavBarCategory)
                     PrinevikDBEntity.baseRetrieveA(where, 
                                               "NavBarCategory");
         // Returns null when no row matches, without changing the cache.
         if ( obj == null ) return null;
         if ( cache.ContainsKey(obj.KeyTable) )
            obj = (PrinevikDBNavBarCategory)cache[obj.KeyTable];
         else cache[obj.KeyTable] = obj;

         return obj;
      }
      public static PrinevikDBNavBarCategory retrieveAForKey(int keyTable) {
         // Keys below 1 return null without a query.
         if ( keyTable < 1 ) return null;
         if ( cache.ContainsKey(keyTable) )
            return (PrinevikDBNavBarCategory)cache[keyTable];
         else {
            PrinevikDBNavBarCategory obj = (PrinevikDBNavBarCategory)
                          PrinevikDBEntity.baseRetrieveA(
                                "KeyTable = " + keyTable, 
                                "NavBarCategory");
            if ( obj == null ) return null;   // not found
            cache[keyTable] = obj;
            return obj;

         }
         
      }

      public override PrinevikDBEntity factory() {
         return new PrinevikDBNavBarCategory();
      }

      internal override void setWholeRow(PrinevikDataReader reader) {
         base.setWholeRow(reader);
         // Columns 1 to 14 are read by position and must follow the adapter's column order;
         // strings are trimmed.
         keyWebSite = reader.GetInt32(1);
         menuText = reader.GetString(2).Trim();
         topSpacing = reader.GetInt32(3);
	      menuPosition = reader.GetInt32(4);
	      showOnMenu = reader.GetBoolean(5);
	      showOnSiteMap = reader.GetBoolean(6);
	      showOnBodyFooter = reader.GetBoolean(7);
	      showOnPageFooter = reader.GetBoolean(8);
	      color = reader.GetString(9).Trim();
	      fontName = reader.GetString(10).Trim();
	      fontSize = reader.GetString(11).Trim();
	      bold = reader.GetBoolean(12);
	      underline = reader.GetBoolean(13);
	      italic = reader.GetBoolean(14);
      }

      internal override String[] getFieldNames() {
         return dbAdapter.FieldNames;
      }
      internal override String getTableName() {
         return dbAdapter.TableName;
      }

      internal override PrinevikDataAdapter getDataAdapter() {
         return dbAdapter;
      }

      public override void readExternal(BinaryReader reader) {
         base.readExternal (reader);
         // Reads the 14 fields in the order writeExternalForCrc writes them; this type's stream
         // has no version check.
         keyWebSite = reader.ReadInt32();
         menuText = reader.ReadString().Trim();
       topSpacing = reader.ReadInt32();
       menuPosition = reader.ReadInt32();
       showOnMenu = reader.ReadBoolean();
       showOnSiteMap = reader.ReadBoolean();
       showOnBodyFooter = reader.ReadBoolean();
       showOnPageFooter = reader.ReadBoolean();
       color = reader.ReadString().Trim();
       fontName = reader.ReadString().Trim();
       fontSize = reader.ReadString().Trim();
       bold = reader.ReadBoolean();
       underline = reader.ReadBoolean();
       italic = reader.ReadBoolean();
      }

      public override void writeExternal(BinaryWriter writer) {
         base.writeExternal (writer);
         // Base data first, then the shared field block.
         writeExternalForCrc(writer);
      }
      protected override void writeExternalForCrc(BinaryWriter writer) {
         writer.Write(keyWebSite);
         writer.Write(menuText);
         writer.Write(topSpacing);
         writer.Write(menuPosition);
         writer.Write(showOnMenu);
         writer.Write(showOnSiteMap);
         writer.Write(showOnBodyFooter);
         writer.Write(showOnPageFooter);
         writer.Write(color);
         writer.Write(fontName);
         writer.Write(fontSize);
         writer.Write(bold);
         writer.Write(underline);
         writer.Write(italic);
      }

      internal override Hashtable getCache() {
         return cache;
      }

      public override ListViewItem getListViewItem(int type) {
         switch ( type ) {
            // The default type shows the menu text only.
            case LISTVIEWTYPE_DEFAULT:
               return new ListViewItem(this.MenuText);

            // Uses the page list type, so a category row has the same six columns as a page row:
            // the name, Finished (always yes here), menu, page footer, body footer, and an empty
            // last column.
            case PrinevikDBWebPage.LISTVIEWTYPE_NAME_STATUS_REDFORHOME:
               if ( this.ShowOnMenu ) {
                  ListViewItem item = new ListViewItem(
                     new String[] {this.MenuText, 
                           YesNo.Format(this.Finished),
                           YesNo.Format(this.ShowOnMenu), 
                           YesNo.Format(this.ShowOnPageFooter),
                           YesNo.Format(this.ShowOnBodyFooter),""});

                  // Rows shown on the menu get black text on a powder blue background;
                  // UseItemStyleForSubItems applies that style to the whole row.
                  item.ForeColor = System.Drawing.Color.Black;
                  item.BackColor = System.Drawing.Color.PowderBlue;
                  item.UseItemStyleForSubItems = true;
                  return item;
               } else {
                 return new ListViewItem(
                     new String[] {this.MenuText, 
                           YesNo.Format(this.Finished),
                           YesNo.Format(this.ShowOnMenu), 
                           YesNo.Format(this.ShowOnPageFooter),
                           YesNo.Format(this.ShowOnBodyFooter),""});
               }
            // Other types go to the base class.
            default:
               return base.getListViewItem(type);
         }

      }

      /// <summary>
      /// Fixed answers the interface needs; the setters ignore the value they are given.
      /// </summary>
      public bool Finished { 
         get { return true; } 
         set {}
      }
      public bool IsHomePage { 
         get { return false; } 
         set {}
      }
      public string HP_MenuPos_Sort {
         get { 
            // WebPage_Parent is always null here, so the result is always "C" plus the position
            // padded to five digits: position 7 gives "C00007", and -1 gives "C-00001".
            if ( WebPage_Parent != null ) 
              return WebPage_Parent.HP_MenuPos_Sort + 
                                             "_" + menuPosition.ToString("D5");
            else return "C" + menuPosition.ToString("D5"); 
         } 
      }

      public string getMenuText() {
         // The font name, size and color go into the style attribute as they are. For example,
         // Verdana, small, Black with Bold set and the text "Tools" give <font
         // style="font-family:Verdana; font-size:small; color:Black"><b>Tools</b></font>.
         string html = 
           "<font style=\"font-family:" + this.FontName +
           "; font-size:" + this.FontSize + "; color:" + this.Color + "\">";
         if ( this.Bold ) html += "<b>";                    
         if ( this.Underline ) html += "<u>";                    
         if ( this.Italic ) html += "<i>";                    
         html += this.MenuText;
         if ( this.Bold ) html += "</b>";                    
         if ( this.Underline ) html += "</u>";                    
         if ( this.Italic ) html += "</i>";                    
         html += "</font>";                    
         return html;
      }
      /// <summary>
      /// A category has no link target; SubPages builds a new empty list on each read, so adding to
      /// it has no effect.
      /// </summary>
      public string getMenuLinkUrl() { return null; }
      public ArrayList SubPages {
         get { return new ArrayList();}
      }

      public bool canMoveUp() {
	      // True only when a top-level item sits above this one in the site's nav bar list.
	      if (getPageAbove() != null) return true;
	      return false;
      }
      public bool canMoveDown() {
	      if (getPageBelow() != null) return true;
	      return false;
      }
      public void moveUp() {
	      PrinevikINavBarItem itemAbove = getPageAbove();
	      if (itemAbove != null) {
	         // The positions are swapped with the item above, which may be a page or another
	         // category.
	         int tempPos = this.menuPosition;
	         this.menuPosition = itemAbove.MenuPosition;
	         itemAbove.MenuPosition = tempPos;
	          // The resort reorders NavBarItems by the new positions, so the list order matches
	          // them.
	          WebSite.sortPages();
	      }
      }
      public void moveDown() {
	      PrinevikINavBarItem itemBelow = getPageBelow();
	      if (itemBelow != null) {
	          int tempPos = this.menuPosition;
	          this.menuPosition = itemBelow.MenuPosition;
	          itemBelow.MenuPosition = tempPos;
	          WebSite.sortPages();
	      }
      }

      private PrinevikINavBarItem getPageAbove() {
	      // Needs a non-null WebSite; the list comes from the site.
	      ArrayList navBarItems = WebSite.NavBarItems;
	      int nIndex = navBarItems.IndexOf(this);
	      // Walks upward from this item's index and skips any item with a parent page. For
	      // example, in [Home, Home's subpage, this] the result is Home.
	      while (nIndex > 0) {
		      nIndex--;
		      PrinevikINavBarItem itemAbove = (PrinevikINavBarItem)navBarItems[nIndex];
		      if (itemAbove.WebPage_Parent == null) return itemAbove;
	      }
	      return null;
      }
      private PrinevikINavBarItem getPageBelow() {
	      ArrayList navBarItems = WebSite.NavBarItems;
	      int nIndex = navBarItems.IndexOf(this);
	      // The same walk downward, stopping at the first item without a parent.
	      while (nIndex + 1 < navBarItems.Count) {
		      nIndex++;
		      PrinevikINavBarItem itemBelow = (PrinevikINavBarItem)navBarItems[nIndex];
		      if (itemBelow.WebPage_Parent == null) return itemBelow;
	      }
	      return null;
      }
        /// <summary>
        /// Categories are always top level: the parent key is fixed at -1 and the parent is null,
        /// and the setters ignore values.
        /// </summary>
        public int KeyWebPage_Parent { 
            get { return -1; } 
            set {}
        }
        public PrinevikDBWebPage WebPage_Parent { 
            get { return null; } 
            set {}
        }


   
      public void setDefaults(PrinevikDBWebSite ws) {
         // ws must not be null, because ws.MaxMenuPosition is read on the next line.
         this.WebSite = ws;
         // Puts the category after every current item, e.g. a maximum position of 4 gives 5.
         this.menuPosition = ws.MaxMenuPosition + 1;
         // A new category shows on the menu and the site map but not in either footer.
         this.showOnMenu = true; 
         this.showOnSiteMap = true;
         this.showOnPageFooter = false;
         this.showOnBodyFooter = false;
         this.topSpacing = 10;
         if ( this.WebSite != null ) {
                // The colour, font and size are copied from the site design's left font settings.
                this.color = this.WebSite.SiteDesign.LeftFontColor;
                this.fontName = this.WebSite.SiteDesign.LeftFont;
                this.fontSize = this.WebSite.SiteDesign.LeftFontSize;
            } else { 
                this.color = "Black";
                this.fontName = "Verdana";
                this.fontSize = "small";
            }
      }
      /// <summary>
      /// List controls and debuggers show the menu text.
      /// </summary>
      public override string ToString() { return menuText; }
    }
}
