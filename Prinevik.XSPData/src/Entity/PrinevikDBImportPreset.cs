/*
 * Stores one import preset for a site: a default description and keywords, how imported
 * descriptions and keywords are handled, top, middle and tail HTML with flags for adding each,
 * three "mpc" strings, and a random image directory. It uses the same cache pattern as the other
 * entities, where each retrieve returns the single cached instance per KeyTable. setDefaults seeds
 * a new preset from a site and needs a non-null site. The binary stream format depends on version:
 * readExternal stops before randomImageDirectory when DatabaseVersion is below 25, while
 * writeExternalForCrc always writes that field. The MpcKeywords getter falls back to the site's
 * keywords when its own value is empty.
 */
using System;
using System.IO;
using System.Data;
using System.Collections;
using Prinevik.XSPData.Database;

namespace Prinevik.XSPData.Entity {
   public sealed class PrinevikDBImportPreset : PrinevikDBEntity {
      private static PrinevikDataAdapter dbAdapter = 
                           PrinevikDataAdapter.Get("ImportPreset");
      /// <summary>
      /// A static map from KeyTable to the one shared preset instance, returned by getCache;
      /// entries are never removed here.
      /// </summary>
      private static Hashtable      cache     = new Hashtable();

      private int keyWebSite = -1;
      private string description = "";
      private string metaKeywords = "";
      private EnumImportDescriptionOptions 
                   importDescriptionOptions = EnumImportDescriptionOptions.NOT_SET;
      private EnumImportKeywordOptions 
                   importKeywordOptions = EnumImportKeywordOptions.NOT_SET;
      private string htmlTop = "";
      private string htmlTail = "";
      private string htmlMiddle = "";
      private bool addTop = false;
      private bool addMiddle = false;
      private bool addBottom = false;
      /// <summary>
      /// The three mpc strings are kept apart from description and metaKeywords, although
      /// setDefaults gives each pair the same starting value.
      /// </summary>
      private string mpcHtml = "";
      private string mpcDescription = "";
      private string mpcKeywords = "";
      /// <summary>
      /// Only present in streams with DatabaseVersion 25 or higher; see readExternal.
      /// </summary>
      private string randomImageDirectory = "";

      private PrinevikDBWebSite webSite = null;

      public PrinevikDBImportPreset() {}

      public void setDefaults(PrinevikDBWebSite ws) {
         // Assigning through the property also sets keyWebSite; ws must not be null, because the
         // next line reads ws.MetaKeywords.
         WebSite = ws;
         // The chained assignment gives both fields the site's keywords; the Description line
         // works the same way.
         mpcKeywords = metaKeywords = ws.MetaKeywords;
         mpcDescription = description = ws.Description;
         importDescriptionOptions = 
                     EnumImportDescriptionOptions.USE_FIRST_200_IF_MISSING;
         importKeywordOptions = EnumImportKeywordOptions.APPEND;
      }
      public int KeyWebSite {
         get { return keyWebSite; }
         set { 
            keyWebSite = value; 
            // A changed key drops the loaded site, so the next WebSite read fetches the matching
            // one.
            if ( webSite != null && webSite.KeyTable != keyWebSite )
               webSite = null;
         }
      }
      public PrinevikDBWebSite WebSite {
         get { 
            // Lazy load; a null result is not remembered, so each read tries again.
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
      public string Description {
         get { return description; }
         set { 
            // Null becomes "" here and in the other string setters, so the stream writes never get
            // a null string.
            if ( value == null ) description = "";
            else description = value; 
         }
      }
      public string MetaKeywords {
         get { return metaKeywords; }
         set { 
            if ( value == null ) metaKeywords = "";
            else metaKeywords = value; 
         }
      }
      public EnumImportDescriptionOptions ImportDescriptionOptions {
         get { return importDescriptionOptions; }
         set { importDescriptionOptions = value; }
      }
      public EnumImportKeywordOptions ImportKeywordOptions {
         get { return importKeywordOptions; }
         set { importKeywordOptions = value; }
      }
      public string HtmlTop {
         get { return htmlTop; }
         set { 
            if ( value == null ) htmlTop = "";
            else htmlTop = value; 
         }
      }
      public string HtmlTail {
         get { return htmlTail; }
         set { 
            if ( value == null ) htmlTail = "";
            else htmlTail = value; 
         }
      }
      public string HtmlMiddle {
         get { return htmlMiddle; }
         set { 
            if ( value == null ) htmlMiddle = "";
            else htmlMiddle = value; 
         }
      }
      public bool AddTop {
         get { return addTop; }
         set { addTop = value; }
      }
      public bool AddMiddle {
         get { return addMiddle; }
         set { addMiddle = value; }
      }
      public bool AddBottom {
         get { return addBottom; }
         set { addBottom = value; }
      }
      public string MpcHtml {
         get { return mpcHtml; }
         set { 
            if ( value == null ) mpcHtml = "";
            else mpcHtml = value; 
         }
      }
      public string MpcDescription {
         get { return mpcDescription; }
         set { 
            if ( value == null ) mpcDescription = "";
            else mpcDescription = value; 
         }
      }
      public string MpcKeywords {
         get { 
            // A stored value wins; the getter only looks at the site when the field is empty.
            if ( mpcKeywords.Length > 0 ) {
               return mpcKeywords;
               
            } else {
               // The fallback is not saved, so later changes to the site's keywords show through.
               // For example, an empty field and site keywords "a,b" return "a,b".
               // writeExternalForCrc still writes the raw field, which is "".
               if ( WebSite == null ) return "";
               else return WebSite.MetaKeywords;
            }
         }
         set { 
            if ( value == null ) mpcKeywords = "";
            else mpcKeywords = value; 
         }
      }
      public string RandomImageDirectory {
         get { return randomImageDirectory; }
         set { 
            if ( value == null ) randomImageDirectory = "";
            else randomImageDirectory = value; 
         }
      }




      public static ArrayList retrieve(string where) {
         ArrayList list = PrinevikDBEntity.baseRetrieve(where, 
                                                   "ImportPreset");

         for ( int nIndex = 0; nIndex < list.Count; nIndex++ ) {
            PrinevikDBImportPreset obj = 
                          (PrinevikDBImportPreset)list[nIndex];
            // A cached instance replaces the freshly read one, and the new row values are dropped.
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
                              "ImportPreset", otherTables);

         for ( int nIndex = 0; nIndex < list.Count; nIndex++ ) {
            PrinevikDBImportPreset obj = 
                      (PrinevikDBImportPreset)list[nIndex];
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
           "ImportPreset",otherTables,otherTableAlias);

         for ( int nIndex = 0; nIndex < list.Count; nIndex++ ) {
            PrinevikDBImportPreset obj = 
                     (PrinevikDBImportPreset)list[nIndex];
            if ( cache.ContainsKey(obj.KeyTable) )
               list[nIndex] = cache[obj.KeyTable];
            else cache[obj.KeyTable] = list[nIndex];
         }
         return list;
      }

      public static PrinevikDBImportPreset retrieveA(string where) {
         PrinevikDBImportPreset obj = (PrinevikDBImportPreset)
                     PrinevikDBEntity.baseRetrieveA(where, 
                                               "ImportPreset");
         // Returns null when no row matches, and the cache is left unchanged.
         if ( obj == null ) return null;
         if ( cache.ContainsKey(obj.KeyTable) )
            obj = (PrinevikDBImportPreset)cache[obj.KeyTable];
         else cache[obj.KeyTable] = obj;

         return obj;
      }
      public static PrinevikDBImportPreset retrieveAForKey(int keyTable) {
         // Keys below 1 return null without a query.
         if ( keyTable < 1 ) return null;
         // A cached key returns at once, so repeated lookups do not hit the database.
         if ( cache.ContainsKey(keyTable) )
            return (PrinevikDBImportPreset)cache[keyTable];
         else {
            PrinevikDBImportPreset obj = (PrinevikDBImportPreset)
                          PrinevikDBEntity.baseRetrieveA(
                                "KeyTable = " + keyTable, 
                                "ImportPreset");
            if ( obj == null ) return null;   // not found
            cache[keyTable] = obj;
            return obj;

         }
         
      }

      public override PrinevikDBEntity factory() {
         return new PrinevikDBImportPreset();
      }

      internal override void setWholeRow(PrinevikDataReader reader) {
         base.setWholeRow(reader);
         // The counter starts at column 1 and reads the fields in declaration order (15 columns, 1
         // to 15); a new field needs a read at its exact column position, or every later field
         // shifts.
         int nIndex = 1;
         keyWebSite = reader.GetInt32(nIndex++);
         description = reader.GetString(nIndex++).Trim();
         metaKeywords = reader.GetString(nIndex++).Trim();
          importDescriptionOptions = 
                    (EnumImportDescriptionOptions)reader.GetInt32(nIndex++);
          importKeywordOptions = 
                  (EnumImportKeywordOptions)reader.GetInt32(nIndex++);
          htmlTop = reader.GetString(nIndex++).Trim();
          htmlTail = reader.GetString(nIndex++).Trim();
          htmlMiddle = reader.GetString(nIndex++).Trim();
          // The three flags are read as database booleans.
          addTop= reader.GetBoolean(nIndex++);
          addMiddle = reader.GetBoolean(nIndex++);
          addBottom = reader.GetBoolean(nIndex++);
          mpcHtml = reader.GetString(nIndex++).Trim();
          mpcDescription = reader.GetString(nIndex++).Trim();
          mpcKeywords = reader.GetString(nIndex++).Trim();
          randomImageDirectory = reader.GetString(nIndex++).Trim();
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
         // Must match the write order in writeExternalForCrc field for field.
         keyWebSite = reader.ReadInt32();
         description = reader.ReadString().Trim();
         metaKeywords = reader.ReadString().Trim();
          importDescriptionOptions = 
           (EnumImportDescriptionOptions)reader.ReadInt32();
          importKeywordOptions = 
             (EnumImportKeywordOptions)reader.ReadInt32();
          htmlTop = reader.ReadString().Trim();
          htmlTail = reader.ReadString().Trim();
          htmlMiddle = reader.ReadString().Trim();
          addTop= reader.ReadBoolean();
          addMiddle = reader.ReadBoolean();
          addBottom = reader.ReadBoolean();
          mpcHtml = reader.ReadString().Trim();
          mpcDescription = reader.ReadString().Trim();
          mpcKeywords = reader.ReadString().Trim();

          // Older streams end after mpcKeywords, so randomImageDirectory keeps the value it
          // already held, which is "" for a new object.
          if ( DatabaseVersion < 25 ) return;   // no more data
          randomImageDirectory = reader.ReadString().Trim();
      }

      public override void writeExternal(BinaryWriter writer) {
         base.writeExternal (writer);
         // Base data first, then the shared field block, so the stored stream and the field block
         // always match.
         writeExternalForCrc(writer);
      }
      protected override void writeExternalForCrc(BinaryWriter writer) {
         writer.Write(keyWebSite);
         writer.Write(description);
         writer.Write(metaKeywords);
         // Enums are written as int to match the ReadInt32 casts in readExternal.
         writer.Write((int)importDescriptionOptions);
         writer.Write((int)importKeywordOptions);
         writer.Write(htmlTop);
         writer.Write(htmlTail);
         writer.Write(htmlMiddle);
         writer.Write(addTop);
         writer.Write(addMiddle);
         writer.Write(addBottom);
         writer.Write(mpcHtml);
         writer.Write(mpcDescription);
         writer.Write(mpcKeywords);
         // Written even for old DatabaseVersion values; readExternal only reads it back when
         // DatabaseVersion is 25 or higher.
         writer.Write(randomImageDirectory);
      }

      internal override Hashtable getCache() {
         // Hands the shared cache to the base class code.
         return cache;
      }
   }
}
