/*
 * Represents one affiliate record and keeps a lazily loaded, name-sorted list of the affiliates,
 * which callers add to, remove from and search by key. Records are read from database rows or a
 * binary stream. They are written back to a stream either in full or with the notes, affiliate URL
 * and login fields left blank, using the same field order both ways. Every retrieve path passes
 * rows through a static cache keyed by KeyTable, so each key maps to one shared instance.
 */
using Prinevik.XSPData.Database;
using System.Collections;
using System.IO;

namespace Prinevik.XSPData.Entity {
    public sealed class PrinevikDBAffiliate : PrinevikDBEntity {
        #region Static members
        /// <summary>
        /// Stays null until Affiliates is first read. After that it is the same list object, and
        /// nothing here replaces it, so add, remove and sort all act on it.
        /// </summary>
        private static ArrayList affiliates = null;
        /// <summary>
        /// This array list holds all the Affiliates for the XSP.
        /// If the list is EMPTY and not null, this means that the XSP has no 
        /// Affiliates yet. 
        /// </summary>
        public static ArrayList Affiliates {
            get {
                // The where text 1=1 matches every row, so the first read loads all affiliates
                // ordered by Name. A table with no rows leaves an empty list, which is not null,
                // so later reads do not query again.
                if (affiliates == null) affiliates = retrieve("1=1 ORDER BY [Name]");
                return affiliates;
            }
        }

        /// <summary>
        /// Sorts the ArrayList in ascending order based their Names.
        /// </summary>
        public static void sortAffiliates()  {
            Affiliates.Sort(new PrinevikComparer("Name"));
        }

        /// <summary>
        /// Remove an Affiliate from the Arraylist.
        /// </summary>
        /// <param name="aff"></param>
        public static void removeAffiliate(PrinevikDBAffiliate aff) {
            // Removes only from the in-memory list; the static cache still holds the instance
            // under its KeyTable.
            Affiliates.Remove(aff);
        }  

        /// <summary>
        /// Add a PrinevikDBAffiliate to the ArrayList
        /// </summary>
        /// <param name="aff"></param>
        public static void addAffiliate(PrinevikDBAffiliate aff) {
            Affiliates.Add(aff);
            // Re-sorting after each add keeps the list in Name order, the same order the initial
            // load uses.
            sortAffiliates();
        }

        /// <summary>
        /// Finds the Affiliate in the Affiliates Array, based on the key provided.
        /// Returns null if not found.
        /// </summary>
        /// <param name="keyTable"></param>
        /// <returns></returns>
        public static PrinevikDBAffiliate retrieveAForKey(int keyTable) {
            // Keys below 1, such as 0 or -1, cannot match and return null at once. Other keys are
            // found by a linear scan of the loaded list, which is loaded first if needed; this
            // method never queries by key.
            if (keyTable < 1) return null;
            foreach (PrinevikDBAffiliate aff in Affiliates)
                if (aff.KeyTable == keyTable)
                    return aff;
            return null;
        }
        #endregion Static Members

        #region XSP Handling

        public string Tag {
            get { return createTag(this.KeyTable); }
        }

        public static string createTag(int key) {
            // For key 7 this yields {*XSP_AFFILIATE_7*}; Tag builds the same text from the
            // instance's own KeyTable.
            return "{*XSP_AFFILIATE_" + key + "*}";
        }
        #endregion


        #region ListView

        public const int LISTVIEWTYPE_NAME_URL = 1;
        /// <summary>
        /// Only LISTVIEWTYPE_NAME_URL gives a two-column row here, with the name first and then
        /// either the fixed ~Code Snippet~ text when isCode is set or the full URL. Any other type
        /// goes to the base implementation.
        /// </summary>
        public override System.Windows.Forms.ListViewItem getListViewItem(int type) {
            switch (type) {
                case LISTVIEWTYPE_NAME_URL:
                    if (isCode)
                        return new System.Windows.Forms.ListViewItem(new string[] { this.Name, "~Code Snippet~" });
                    else 
                        return new System.Windows.Forms.ListViewItem(new string[] { this.Name, getFullyQualifiedUrl() });
            }

            return base.getListViewItem(type);
        }

        public string getFullyQualifiedUrl() {
            /*
             * Find the first : - if its missing - we prefix the url with http://
             */
            if (linkUrl.IndexOf(":") > 0) {
                return linkUrl;
            } else {
                return "http://" + linkUrl;
            }
        }

        /// <summary>
        /// When we want an export/publish no-CRC file
        /// </summary>
        /// <param name="writer"></param>
        public void writeExternal(BinaryWriter writer, bool exportPublishingDetails) {
            // With exportPublishingDetails true the full record is written. With false, the base
            // part is followed by writeExternalEmpty, which keeps the same field count and order,
            // so readExternal can read either output.
            if (exportPublishingDetails)
                writeExternal(writer);
            else {
                base.writeExternal(writer);
                writeExternalEmpty(writer);
            }
        }

        public override void writeExternal(BinaryWriter writer) {
            base.writeExternal(writer);
            writeExternalForCrc(writer);
        }

        /// <summary>
        /// Writes the ten fields in writeExternalForCrc order, but with empty strings in the
        /// commission notes, other notes, affiliate URL, username and password slots, so reading
        /// this output back sets those five fields to empty.
        /// </summary>
        private void writeExternalEmpty(BinaryWriter writer) {
            writer.Write(name);
            writer.Write(linkUrl);
            writer.Write("");
            writer.Write("");
            writer.Write("");
            writer.Write("");
            writer.Write("");
            writer.Write(imported);
            writer.Write(this.isCode);
            writer.Write(this.code);
        }
        #endregion


        /// <summary>
        /// Every string field starts as an empty string and each setter turns null into an empty
        /// one, so no setter stores null. This matters because BinaryWriter.Write(string) throws on
        /// null, and the write methods pass these fields straight to it.
        /// </summary>
        private string name = "";
        private string linkUrl = "";
        private string commissionNotes = "";
        private string otherNotes = "";
        private string affiliateUrl = "";
        private string username = "";
        private string password = "";
        private bool imported = false;
        private bool isCode = false;
        private string code = "";
        /**************************************************************************/
        #region Public Methods

        /// <summary>
        /// Standard : Constructor
        /// </summary>
        public PrinevikDBAffiliate() {
            // NONE
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name {
            get { return name; }
            set {
                if (value == null) name = "";
                else name = value;
            }
        }

        /// <summary>
        /// LinkUrl
        /// </summary>
        public string LinkUrl {
            get { return linkUrl; }
            set {
                if (value == null) linkUrl = "";
                else linkUrl = value;
            }
        }

        /// <summary>
        /// CommissionNotes
        /// </summary>
        public string CommissionNotes {
            get { return commissionNotes; }
            set {
                if (value == null) commissionNotes = "";
                else commissionNotes = value;
            }
        }

        /// <summary>
        /// OtherNotes
        /// </summary>
        public string OtherNotes {
            get { return otherNotes; }
            set {
                if (value == null) otherNotes = "";
                else otherNotes = value;
            }
        }

        /// <summary>
        /// AffiliateUrl
        /// </summary>
        public string AffiliateUrl {
            get { return affiliateUrl; }
            set {
                if (value == null) affiliateUrl = "";
                else affiliateUrl = value;
            }
        }

        /// <summary>
        /// Username
        /// </summary>
        public string Username {
            get { return username; }
            set {
                if (value == null) username = "";
                else username = value;
            }
        }

        /// <summary>
        /// Password
        /// </summary>
        public string Password {
            get { return password; }
            set {
                if (value == null) password = "";
                else password = value;
            }
        }

        /// <summary>
        /// Imported
        /// </summary>
        public bool Imported {
            get { return imported; }
            set { imported = value; }
        }

        /// <summary>
        /// IsCode
        /// </summary>
        public bool IsCode {
            get { return isCode; }
            set { isCode = value; }
        }

        /// <summary>
        /// Code
        /// </summary>
        public string Code {
            get { return code; }
            set {
                if (value == null) code = "";
                else code = value;
            }
        }
        #endregion Public Methods



        #region DB Handling
        /// <summary>
        /// Another way of generically creating a PrinevikDBAffiliate table class object
        /// </summary>
        /// <returns></returns>
        public override PrinevikDBEntity factory() {
            return new PrinevikDBAffiliate();
        }

        /// <summary>
        /// Will set all string type field types to strip all trailing spaces of character
        /// that are inserted when an MSDE database does not trim the fields prior to
        /// inserting them into the database.
        /// </summary>
        internal override void setWholeRow(PrinevikDataReader reader) {
            base.setWholeRow(reader);
            // Reads ordinals 1 to 10 in this fixed order after the base call, so the row's column
            // order must match. The two flags are read as booleans and only the strings are
            // trimmed.
            name = reader.GetString(1).Trim();
            linkUrl = reader.GetString(2).Trim();
            commissionNotes = reader.GetString(3).Trim();
            otherNotes = reader.GetString(4).Trim();
            affiliateUrl = reader.GetString(5).Trim();
            username = reader.GetString(6).Trim();
            password = reader.GetString(7).Trim();
            imported = reader.GetBoolean(8);
            isCode = reader.GetBoolean(9);
            code = reader.GetString(10).Trim();
        }

        public override void readExternal(BinaryReader reader) {
            base.readExternal(reader);
            // Reads in exactly the order writeExternalForCrc and writeExternalEmpty write.
            // Changing the order or count on either side misaligns every later read from the
            // stream.
            name = reader.ReadString().Trim();
            linkUrl = reader.ReadString().Trim();
            commissionNotes = reader.ReadString().Trim();
            otherNotes = reader.ReadString().Trim();
            affiliateUrl = reader.ReadString().Trim();
            username = reader.ReadString().Trim();
            password = reader.ReadString().Trim();
            imported = reader.ReadBoolean();
            isCode = reader.ReadBoolean();
            code = reader.ReadString().Trim();
        }
        
        protected override void writeExternalForCrc(BinaryWriter writer) {
            writer.Write(name);
            writer.Write(linkUrl);
            writer.Write(commissionNotes);
            writer.Write(otherNotes);
            writer.Write(affiliateUrl);
            writer.Write(username);
            writer.Write(password);
            writer.Write(imported);
            writer.Write(isCode);
            writer.Write(code);
        }

        /// <summary>
        /// One static table shared by every instance and keyed by KeyTable; getCache hands it to
        /// the base class and the retrieve methods fill it.
        /// </summary>
        static private Hashtable cache = new Hashtable();
        /// <summary>
        /// Creates a Hashtable of PrinevikDBAffiliate objects to reduce redundant retrieves;
        /// </summary>
        /// <returns></returns>
        internal override Hashtable getCache() {
            return PrinevikDBAffiliate.cache;
        }

        /// <summary>
        /// This function will create an ArrayList of items of the specified className
        /// using the where statement passed in.
        /// </summary>
        public static ArrayList retrieve(string where) {
            ArrayList retList = baseRetrieve(where, "Affiliate");
            for (int i = 0; i < retList.Count; i++) {
                PrinevikDBAffiliate val = (PrinevikDBAffiliate)retList[i];
                // If an object with this key is already cached, the cached instance replaces the
                // one just read, so callers keep sharing one object per key and the fresh copy is
                // dropped; otherwise the new one is cached. For example, a second retrieve
                // returning key 5 hands back the same object as the first.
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
            ArrayList retList = baseRetrieve(where, "Affiliate", otherTables);
            for (int i = 0; i < retList.Count; i++) {
                PrinevikDBAffiliate val = (PrinevikDBAffiliate)retList[i];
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
            ArrayList retList = baseRetrieve(where, "Affiliate", otherTables, otherTableAlias);
            for (int i = 0; i < retList.Count; i++) {
                PrinevikDBAffiliate val = (PrinevikDBAffiliate)retList[i];
                if (cache.ContainsKey(val.KeyTable))
                    retList[i] = cache[val.KeyTable];
                else
                    cache[val.KeyTable] = retList[i];
            }
            return retList;
        }
        
        public static PrinevikDBAffiliate retrieveA(string where) {
            PrinevikDBAffiliate val = (PrinevikDBAffiliate)baseRetrieveA(where, "Affiliate");
            // A where clause with no match returns null without touching the cache. A match is
            // swapped for the cached instance when one exists, as in retrieve.
            if (val == null) return null;
            if (cache.ContainsKey(val.KeyTable))
                val = (PrinevikDBAffiliate)cache[val.KeyTable];
            else
                cache[val.KeyTable] = val;
            return val;
        }

        /// <summary>
        /// Looked up once for the Affiliate table and shared by all instances; the field names and
        /// table name below both come from it.
        /// </summary>
        static private PrinevikDataAdapter dbAdapter = PrinevikDataAdapter.Get("Affiliate");
            
        internal override string[] getFieldNames() {
            return dbAdapter.FieldNames;
        }

        internal override string getTableName() {
            return dbAdapter.TableName;
        }

        internal override PrinevikDataAdapter getDataAdapter() {
            return dbAdapter;
        }
        #endregion
    }
}
