using Prinevik.XSPData.Database;
using System.Collections;
using System.IO;

namespace Prinevik.XSPData.Entity {
    public sealed class PrinevikDBCodeLibrary : PrinevikDBEntity {
        #region Static members
        private static ArrayList libraries = null;
        /// <summary>
        /// This array list holds all the CodeLibraries for the XSP.
        /// If the list is EMPTY and not null, this means that the XSP has no 
        /// CodeLibraries yet. 
        /// </summary>
        public static ArrayList CodeLibraries {
            get {
                // The list is loaded once, sorted by Name, and then only changed through the add
                // and remove methods here.
                if (libraries == null) libraries = retrieve("1=1 ORDER BY [Name]");
                return libraries;
            }
        }

        /// <summary>
        /// Sorts the ArrayList in ascending order based their Names.
        /// </summary>
        public static void sortCodeLibraries()  {
            // The list is sorted in place, so anyone holding a reference to the list sees the new
            // order.
            CodeLibraries.Sort(new PrinevikComparer("Name"));
        }

        /// <summary>
        /// Remove an CodeLibrary from the ArrayList.
        /// </summary>
        /// <param name="lib"></param>
        public static void removeCodeLibrary(PrinevikDBCodeLibrary lib) {
            // The entity cache keeps the object after it has been removed from this list.
            CodeLibraries.Remove(lib);
        }  

        /// <summary>
        /// Add a PrinevikDBCodeLibrary to the ArrayList.
        /// </summary>
        /// <param name="lib"></param>
        public static void addCodeLibrary(PrinevikDBCodeLibrary lib) {
            CodeLibraries.Add(lib);
            // The list is sorted again after every add to keep it in Name order.
            sortCodeLibraries();
        }

        /// <summary>
        /// Finds the CodeLibrary in the Array, based on the key provided.
        /// Returns null if not found.
        /// </summary>
        /// <param name="keyTable"></param>
        /// <returns></returns>
        public static PrinevikDBCodeLibrary retrieveAForKey(int keyTable) {
            // Keys below 1 always give null. The search is a linear scan of the cached list, not a
            // database query.
            if (keyTable < 1) return null;
            foreach (PrinevikDBCodeLibrary lib in CodeLibraries)
                if (lib.KeyTable == keyTable)
                    return lib;
            return null;
        }
        #endregion Static Members



        #region ListView

        public const int LISTVIEWTYPE_NAME = 1;
        /// <summary>
        /// This function will provide a ListView Item for population
        /// in a DataViewList based on the KeyTable of this instance and the
        /// type of ListView to create.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public override System.Windows.Forms.ListViewItem getListViewItem(int type) {
            switch (type) {
                // This view shows only the name. The snippet code is never shown in the list.
                case LISTVIEWTYPE_NAME:
                    return new System.Windows.Forms.ListViewItem(
                        new string[] { Name });
            }

            return base.getListViewItem(type);
        }
        #endregion

        #region Local vars
        private string name = "";
        private string code = "";
        #endregion

        #region Public Methods
        /// <summary>
        /// Standard Constructor
        /// </summary>
        public PrinevikDBCodeLibrary() {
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
        /// Another way of generically creating a PrinevikDBCodeLibrary table class object
        /// </summary>
        /// <returns></returns>
        public override PrinevikDBEntity factory() {
            return new PrinevikDBCodeLibrary();
        }
        
        /// <summary>
        /// Will set all string type field types to strip all trailing spaces of character
        /// that are inserted when an MSDE database does not trim the fields prior to
        /// inserting them into the database.
        /// </summary>
        internal override void setWholeRow(PrinevikDataReader reader) {
            base.setWholeRow(reader);
            // Column 0 is read by the base class. Columns 1 and 2 hold the name and the code,
            // trimmed.
            name = reader.GetString(1).Trim();
            code = reader.GetString(2).Trim();
        }

        /// <summary>
        /// The read order must match writeExternalForCrc. Trimming means that leading and trailing
        /// whitespace in the code is not kept.
        /// </summary>
        public override void readExternal(BinaryReader reader) {
            base.readExternal(reader);
            name = reader.ReadString().Trim();
            code = reader.ReadString().Trim();
        }

        public override void writeExternal(BinaryWriter writer) {
            base.writeExternal(writer);
            // Base fields come first, then name and code. This same layout is used for the export
            // and for the CRC.
            writeExternalForCrc(writer);
        }

        protected override void writeExternalForCrc(BinaryWriter writer) {
            writer.Write(name);
            writer.Write(code);
        }

        /// <summary>
        /// One instance is kept per KeyTable, so the shared list and the retrieve methods give back
        /// the same objects.
        /// </summary>
        static private Hashtable cache = new Hashtable();
        /// <summary>
        /// Creates a Hashtable of PrinevikDBCodeLibrary objects to reduce redundant retrieves;
        /// </summary>
        /// <returns></returns>
        internal override Hashtable getCache() {
            return PrinevikDBCodeLibrary.cache;
        }

        /// <summary>
        /// This function will create an ArrayList of items of the specified className
        /// using the where statement passed in.
        /// </summary>
        public static ArrayList retrieve(string where) {
            ArrayList retList = baseRetrieve(where, "CodeLibrary");
            for (int i = 0; i < retList.Count; i++) {
                PrinevikDBCodeLibrary val = (PrinevikDBCodeLibrary)retList[i];
                // A cached instance replaces the row that was just read, so changes made in memory
                // win over what is in the database.
                if (cache.ContainsKey(val.KeyTable))
                    retList[i] = cache[val.KeyTable];
                else
                    cache[val.KeyTable] = retList[i];
            }
            return retList;
        }

        public static ArrayList retrieve(string where, string[] otherTables) {
            ArrayList retList = baseRetrieve(where, "CodeLibrary", otherTables);
            for (int i = 0; i < retList.Count; i++) {
                PrinevikDBCodeLibrary val = (PrinevikDBCodeLibrary)retList[i];
                if (cache.ContainsKey(val.KeyTable))
                    retList[i] = cache[val.KeyTable];
                else
                    cache[val.KeyTable] = retList[i];
            }
            return retList;
        }

        public static ArrayList retrieve(string where, string[] otherTables, string[] otherTableAlias) {
            ArrayList retList = baseRetrieve(where, "CodeLibrary", otherTables, otherTableAlias);
            for (int i = 0; i < retList.Count; i++) {
                PrinevikDBCodeLibrary val = (PrinevikDBCodeLibrary)retList[i];
                if (cache.ContainsKey(val.KeyTable))
                    retList[i] = cache[val.KeyTable];
                else
                    cache[val.KeyTable] = retList[i];
            }
            return retList;
        }

        public static PrinevikDBCodeLibrary retrieveA(string where) {
            PrinevikDBCodeLibrary val = (PrinevikDBCodeLibrary)baseRetrieveA(where, "CodeLibrary");
            // A missing row returns null and adds nothing to the cache.
            if (val == null) return null;
            if (cache.ContainsKey(val.KeyTable))
                val = (PrinevikDBCodeLibrary)cache[val.KeyTable];
            else
                cache[val.KeyTable] = val;
            return val;
        }

        static private PrinevikDataAdapter dbAdapter = PrinevikDataAdapter.Get("CodeLibrary");
            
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
