/*
 * Maps rows of the ExternalLink table to link objects that carry a site key, a sort order, a
 * title, a URL and a description, and keeps one shared instance per KeyTable in a static cache.
 * Every retrieve method runs a base-class query and then replaces each result with the cached
 * object for the same key, or adds it to the cache, so all callers share the same instance for a
 * row. setWholeRow fills the fields from a database reader by column position. readExternal and
 * writeExternal move the same fields through a binary stream in one fixed order, and the two
 * orders must stay matched. The WebSite property loads the owning site from keyWebSite the first
 * time it is needed.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using System.Windows.Forms;
using Prinevik.XSPData.Database;

namespace Prinevik.XSPData.Entity {
   public sealed class PrinevikDBExternalLink : PrinevikDBEntity {
      private static PrinevikDataAdapter dbAdapter = 
                           PrinevikDataAdapter.Get("ExternalLink");
      /// <summary>
      /// Maps a boxed KeyTable int to the one shared instance for that row; it is static, so all
      /// lookups of this type share it, and the code here never removes an entry.
      /// </summary>
      private static Hashtable      cache     = new Hashtable();
   
      /// <summary>
      /// -1 is the value the WebSite setter stores when it is given a null site.
      /// </summary>
      private int     keyWebSite    = -1;
      private int     sortOrder     = -1;
      private string  title         = "";
      private string  url           = "";
      private string  description   = "";
      private PrinevikDBWebSite webSite  = null;

      public PrinevikDBExternalLink() {}

      public int KeyWebSite {
         get { return keyWebSite; }
         set { 
            // If the key now differs from the loaded site's key, the site object is dropped so the
            // next WebSite read loads the matching one; setting the same key keeps it.
            keyWebSite = value; 
            if ( webSite != null && webSite.KeyTable != keyWebSite )
               webSite = null;
         }
      }
      public PrinevikDBWebSite WebSite {
         get { 
            // Loaded on first read; if the lookup returns null, each later read tries the lookup
            // again.
            if ( webSite == null )
               webSite = PrinevikDBWebSite.retrieveAForKey(keyWebSite); 
            return webSite; 
         }
         set { 
            webSite = value; 
            // Keeps keyWebSite in step with the object, so it is the key that gets serialized.
            if ( value != null ) keyWebSite = value.KeyTable; 
            else keyWebSite = -1;
         }
      }
      public int SortOrder {
         get { return sortOrder; }
         set { sortOrder = value; }
      }
      public String Title {
         get { return title; }
         set { 
            // Null becomes "", so the BinaryWriter.Write(string) calls in writeExternalForCrc
            // never get a null, which they would reject.
            if ( value == null ) title = "";
            else title = value; 
         }
      }
      public String SO_Title_Sort {
         get { 
            
               // The sort order has no padding, so these strings sort as text and not by number:
               // sortOrder 10 with "Links" gives "10Links", which comes before "9Links", and an
               // unset order gives a "-1" prefix.
               return sortOrder.ToString() + title ; 
         }
      }
      public String Url {
         get { return url; }
         set { 
            if ( value == null ) url = "";
            else url = value; 
         }
      }
      public String Description {
         get { return description; }
         set { 
            if ( value == null ) description = "";
            else description = value; 
         }
      }

      public static ArrayList retrieve(string where) {
         ArrayList list = PrinevikDBEntity.baseRetrieve(where, "ExternalLink");

         for ( int nIndex = 0; nIndex < list.Count; nIndex++ ) {
            PrinevikDBExternalLink obj = (PrinevikDBExternalLink)list[nIndex];
            // A row already in the cache is swapped for the cached object, so the newly read field
            // values for that row are dropped and the cached values stay.
            if ( cache.ContainsKey(obj.KeyTable) )
               list[nIndex] = cache[obj.KeyTable];
            else cache[obj.KeyTable] = list[nIndex];
         }
         return list;
      }
      
      /// <summary>
      /// Same as retrieve(where), but passes extra table names on to the base query.
      /// </summary>
      public static ArrayList retrieve(string where,string[] otherTables) {
         ArrayList list = PrinevikDBEntity.baseRetrieve(where, 
                                     "ExternalLink", otherTables);

         for ( int nIndex = 0; nIndex < list.Count; nIndex++ ) {
            PrinevikDBExternalLink obj = (PrinevikDBExternalLink)list[nIndex];
            if ( cache.ContainsKey(obj.KeyTable) )
               list[nIndex] = cache[obj.KeyTable];
            else cache[obj.KeyTable] = list[nIndex];
         }
         return list;
      }

      /// <summary>
      /// Same again, with an alias for each extra table.
      /// </summary>
      public static ArrayList retrieve(string where,
                  string[] otherTables,string[] otherTableAlias) {
         ArrayList list = PrinevikDBEntity.baseRetrieve(where, 
                                  "ExternalLink",otherTables,otherTableAlias);

         for ( int nIndex = 0; nIndex < list.Count; nIndex++ ) {
            PrinevikDBExternalLink obj = (PrinevikDBExternalLink)list[nIndex];
            if ( cache.ContainsKey(obj.KeyTable) )
               list[nIndex] = cache[obj.KeyTable];
            else cache[obj.KeyTable] = list[nIndex];
         }
         return list;
      }

      public static PrinevikDBExternalLink retrieveA(string where) {
         PrinevikDBExternalLink obj = (PrinevikDBExternalLink)
                           PrinevikDBEntity.baseRetrieveA(where, "ExternalLink");
         // No matching row gives null, and the cache is left unchanged.
         if ( obj == null ) return null;
         if ( cache.ContainsKey(obj.KeyTable) )
            obj = (PrinevikDBExternalLink)cache[obj.KeyTable];
         else cache[obj.KeyTable] = obj;

         return obj;
      }
      public static PrinevikDBExternalLink retrieveAForKey(int keyTable) {
         // Keys below 1, including the -1 "unset" value, return null without running a query.
         if ( keyTable < 1 ) return null;
         if ( cache.ContainsKey(keyTable) )
            return (PrinevikDBExternalLink)cache[keyTable];
         else {
            PrinevikDBExternalLink obj = (PrinevikDBExternalLink)
                        PrinevikDBEntity.baseRetrieveA("KeyTable = " + keyTable, 
                                                             "ExternalLink");
            if ( obj == null ) return null;   // not found
            cache[keyTable] = obj;
            return obj;

         }
         
      }

      public override PrinevikDBEntity factory() {
         return new PrinevikDBExternalLink();
      }

      internal override void setWholeRow(PrinevikDataReader reader) {
         // The base call handles what PrinevikDBEntity reads; columns 1 to 5 here must stay in the
         // adapter's column order, and the strings are trimmed of padding.
         base.setWholeRow(reader);
         keyWebSite = reader.GetInt32(1);
         sortOrder = reader.GetInt32(2);
            title = reader.GetString(3).Trim();
            url = reader.GetString(4).Trim();
            description = reader.GetString(5).Trim();   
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
         // Reads the fields in the order writeExternalForCrc writes them, after the base class's
         // part of the stream.
         base.readExternal (reader);
         keyWebSite = reader.ReadInt32();
         sortOrder = reader.ReadInt32();
          title = reader.ReadString().Trim();
          url = reader.ReadString().Trim();
          description = reader.ReadString().Trim();   
      }

      public override void writeExternal(BinaryWriter writer) {
         base.writeExternal (writer);
         // Writes the base data first and then the same field block that writeExternalForCrc
         // produces, so a field added there is also persisted and must also be read back in
         // readExternal.
         writeExternalForCrc(writer);
      }
      protected override void writeExternalForCrc(BinaryWriter writer) {
         writer.Write(keyWebSite);
         writer.Write(sortOrder);
          writer.Write(title);
          writer.Write(url);
          writer.Write(description);   
      }

      internal override Hashtable getCache() {
         return cache;
      }

      public override ListViewItem getListViewItem(int type) {
         // The default type shows the title only; type 1 gives three columns (title, URL,
         // description); any other type goes to the base class.
         switch ( type ) {
            case LISTVIEWTYPE_DEFAULT:
               return new ListViewItem(this.Title);

            case LISTVIEWTYPE_TITLE_URL_DESC:
               return new ListViewItem(
                           new String[] {this.Title,this.Url,this.Description});

            default:
               return base.getListViewItem(type);
         }

      }
      public const int LISTVIEWTYPE_TITLE_URL_DESC = 1;

      public String getFullyQualifiedUrl() {
         if ( url.IndexOf(":") > 0 ) return url;
         else return "http://" + url;
      }
   }
}
