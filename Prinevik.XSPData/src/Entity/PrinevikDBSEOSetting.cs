using System;
using System.IO;

using Prinevik.XSPData;
using Prinevik.XSPData.Database;

namespace Prinevik.XSPData.Entity {
    /// <summary>
    /// Represents a row in the SEOSetting table.  Call getValueFor() passing in the desired EnumSettingType
    /// and the return will either be an already existing instance or a new instance will be created
    /// inserted into the database and returned.
    /// </summary>
    public sealed class PrinevikDBSEOSetting : PrinevikDBEntity {
        /// <summary>
        /// build a static hashmap containing all the current keys as EnumSettingType values
        /// (keyTable) mapped to the entity if it exists.
        /// </summary>
        private static void buildHashmap() {
            // The settings map is keyed by boxed EnumSettingType, while cache is keyed by the int
            // KeyTable. A boxed enum and a boxed int with the same number are not equal Hashtable
            // keys, so lookups here must always use the enum type.
            settings = new System.Collections.Hashtable();
            // "1=1" loads every SEOSetting row. Because retrieve goes through cache, the entities
            // put in this map are the same instances held in cache.
            System.Collections.ArrayList alst = retrieve("1=1");
            
            foreach (PrinevikDBSEOSetting setting in alst)
                settings.Add(((EnumSettingType)setting.KeyTable), setting);
        }
        /// <summary>
        /// This will try to retrieve the existing value for the given type.  If one does not
        /// exist it will instanciate a new one, set it's type, set a default value, save it
        /// and then return it.
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static PrinevikDBSEOSetting getValueFor(EnumSettingType type) {
            // The map is built lazily on first use and is never rebuilt afterwards. Rows added to
            // the database by other means after this point are not seen here.
            if(settings == null)
                buildHashmap();

            // The Hashtable indexer returns null for a missing key rather than throwing, which is
            // what lets the branch below create the row.
            PrinevikDBSEOSetting setting = (PrinevikDBSEOSetting) settings[type];
            if(setting == null && setting == null) {
                setting = new PrinevikDBSEOSetting();
                // SettingType stores the enum member's name as text, for example
                // "BODY_LENGTH_MIN". KeyTable carries the number.
                setting.SettingType = Enum.GetName(typeof(EnumSettingType), type);
                // The key is set to the enum's numeric value. EnumSettingType and ErrorText later
                // cast KeyTable back to the enum, so the row key and the enum value must stay
                // equal.
                setting.assignKeyTable((int)type);
                setting.Value = getDefaultFor(type);
                setting.Critical = getDefaultCriticalFor(type);
                // The row is saved before it is added to the map. If save throws, nothing is
                // cached and the next call tries again.
                setting.save();
                // Add is safe here because this branch is only reached when the key is absent.
                settings.Add(type, setting);
            }
            return setting;
        }
        /// <summary>
        /// Return an array of all the defined SEOSetting objects.  This will create new 
        /// settings within the database with default values if there aren't any cooresponding
        /// database entries.
        /// </summary>
        /// <returns></returns>
        public static System.Collections.ArrayList All() {
            // This walks every name in the enum, so the returned list has one entry per name. Any
            // setting without a row is created and saved as a side effect.
            Type typ = typeof(EnumSettingType);
            String[] enumStrs = Enum.GetNames(typ);

            System.Collections.ArrayList retArr = new System.Collections.ArrayList(enumStrs.Length);
            foreach(String enumStr in enumStrs) {
                // Enum.Parse cannot fail here because each string comes from Enum.GetNames of the
                // same type. If two names share one value, the same instance appears twice.
                EnumSettingType type = (EnumSettingType) Enum.Parse(typ, enumStr);
                PrinevikDBSEOSetting setting = getValueFor(type);
                retArr.Add(setting);
            }
            return retArr;
        }
        /// <summary>
        /// Return the english name of a given type
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static string getNameOf(EnumSettingType type) {
            switch(type) {
                case EnumSettingType.TITLE_KEYWORD_COUNT:
                    return "Minimum Number of Keywords in Title";
                case EnumSettingType.DESCRIPTION_KEYWORD_COUNT:
                    return "Minimum Number of Keywords in Description";
                case EnumSettingType.KEYWORDS_KEYWORD_COUNT:
                    return "Minimum Number of times the Keyword appears in Page Keywords";
                case EnumSettingType.HEADER_KEYWORD_COUNT:
                    return "Minimum Number of Keywords in Headings";
                case EnumSettingType.LINK_KEYWORD_COUNT:
                    return "Minimum Number of Keywords in Link Text";
                case EnumSettingType.ALT_TAG_KEYWORD_COUNT:
                    return "Minimum Number of Keywords in Alt Tags";
                case EnumSettingType.BODY_KEYWORD_DENSITY:
                    return "Minimum Density of Keyword in Body";
                case EnumSettingType.TOP_THIRD_KEYWORD_DENSITY:
                    return "Minimum Density of Keyword in Top Third";
                case EnumSettingType.HEADER_COUNT:
                    return "Minimum Number of Headings";
                case EnumSettingType.BODY_LENGTH_MIN:
                    return "Minimum length of the Body";
                case EnumSettingType.BODY_LENGTH_MAX:
                    return "Maximum length of the Body";
                case EnumSettingType.DESCRIPTION_LENGTH_MIN:
                    return "Minimum words in the Description";
                case EnumSettingType.DESCRIPTION_LENGTH_MAX:
                    return "Maximum words in the Description";
                case EnumSettingType.KEYWORDS_LENGTH_MIN:
                    return "Minimum number of Keywords";
                case EnumSettingType.KEYWORDS_LENGTH_MAX:
                    return "Maximum number of Keywords";
            }
            // A member not listed above falls back to its enum name, so adding a new member still
            // gives a displayable name.
            return type.ToString();
        }
        /// <summary>
        /// return the default float value for a given enum
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static float getDefaultFor(EnumSettingType type) {
            switch(type) {
                case EnumSettingType.TITLE_KEYWORD_COUNT:
                    return 1;
                case EnumSettingType.DESCRIPTION_KEYWORD_COUNT:
                    return 1;
                case EnumSettingType.KEYWORDS_KEYWORD_COUNT:
                    return 1;
                case EnumSettingType.HEADER_KEYWORD_COUNT:
                    return 1;
                case EnumSettingType.LINK_KEYWORD_COUNT:
                    return 1;
                case EnumSettingType.ALT_TAG_KEYWORD_COUNT:
                    return 1;
                case EnumSettingType.BODY_KEYWORD_DENSITY:
                    // Densities are percentages. The advice text appends "%", so 0.5 displays as
                    // "0.5%", not fifty percent.
                    return 0.5f;
                case EnumSettingType.TOP_THIRD_KEYWORD_DENSITY:
                    return 1;
                case EnumSettingType.HEADER_COUNT:
                    return 1;
                case EnumSettingType.BODY_LENGTH_MIN:
                    return 500;
                case EnumSettingType.BODY_LENGTH_MAX:
                    return 1000;
                case EnumSettingType.DESCRIPTION_LENGTH_MIN:
                    return 20;
                case EnumSettingType.DESCRIPTION_LENGTH_MAX:
                    return 200;
                case EnumSettingType.KEYWORDS_LENGTH_MIN:
                    return 5;
                case EnumSettingType.KEYWORDS_LENGTH_MAX:
                    return 20;
            }
            // An unlisted member defaults to 1, matching most of the count rules.
            return 1;
        }
        /// <summary>
        /// return the default criticality value for a given enum
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public static bool getDefaultCriticalFor(EnumSettingType type) {
            switch(type) {
                case EnumSettingType.TITLE_KEYWORD_COUNT:
                    return true;
                case EnumSettingType.DESCRIPTION_KEYWORD_COUNT:
                    return true;
                case EnumSettingType.KEYWORDS_KEYWORD_COUNT:
                    return true;
                case EnumSettingType.HEADER_KEYWORD_COUNT:
                    return false;
                case EnumSettingType.LINK_KEYWORD_COUNT:
                    return false;
                case EnumSettingType.ALT_TAG_KEYWORD_COUNT:
                    return false;
                case EnumSettingType.BODY_KEYWORD_DENSITY:
                    return true;
                case EnumSettingType.TOP_THIRD_KEYWORD_DENSITY:
                    return true;
                case EnumSettingType.HEADER_COUNT:
                    return false;
                case EnumSettingType.BODY_LENGTH_MIN:
                    return false;
                case EnumSettingType.BODY_LENGTH_MAX:
                    return false;
                case EnumSettingType.DESCRIPTION_LENGTH_MIN:
                    return true;
                case EnumSettingType.DESCRIPTION_LENGTH_MAX:
                    return false;
                case EnumSettingType.KEYWORDS_LENGTH_MIN:
                    return true;
                case EnumSettingType.KEYWORDS_LENGTH_MAX:
                    return true;
            }
            // An unlisted member defaults to non-critical.
            return false;
        }
        /// <summary>
        /// Get the default text for a given enum
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        private static string getDefaultTextFor(EnumSettingType type) {
            switch(type) {
                case EnumSettingType.TITLE_KEYWORD_COUNT:
                    // This message has no placeholder, so the stored value never appears in it.
                    return "The SEO phrase should appear at least once in either the Page Title (Info tab) or in the Website Title (Website Information tab).";
                case EnumSettingType.DESCRIPTION_KEYWORD_COUNT:
                    // <WORD_VAL> is replaced with a word form such as "once" or "twice". <VAL> is
                    // replaced with the plain number. Both are filled in by ErrorText.
                    return "You should have the keyword appear at least " + "<WORD_VAL>" + " in your page description";
                case EnumSettingType.KEYWORDS_KEYWORD_COUNT:
                    return "You should have the keyword appear at least " + "<WORD_VAL>" + " in your page keywords";
                case EnumSettingType.HEADER_KEYWORD_COUNT:
                    return "You should have the keyword appear at least " + "<WORD_VAL>" + " in headers on your page";
                case EnumSettingType.LINK_KEYWORD_COUNT:
                    return "You should have the keyword appear at least " + "<WORD_VAL>" + " in the text of links on your page";
                case EnumSettingType.ALT_TAG_KEYWORD_COUNT:
                    return "You should have the keyword appear at least " + "<WORD_VAL>" + " in the alt text of images on your page";
                case EnumSettingType.BODY_KEYWORD_DENSITY:
                    return "You should have a keyword density of at least " + "<VAL>" + "% in the body text as a whole";
                case EnumSettingType.TOP_THIRD_KEYWORD_DENSITY:
                    return "You should have a keyword density of at least " + "<VAL>" + "% in the top third of your body text";
                case EnumSettingType.HEADER_COUNT:
                    return "You should have at least " + "<VAL>" + " header on the page";
                case EnumSettingType.BODY_LENGTH_MIN:
                    return "The total number of words in the body should be greater than " + "<VAL>";
                case EnumSettingType.BODY_LENGTH_MAX:
                    return "The total number of words in the body should be less than " + "<VAL>";
                case EnumSettingType.DESCRIPTION_LENGTH_MIN:
                    return "The total number of words in the page description should be greater than " + "<VAL>";
                case EnumSettingType.DESCRIPTION_LENGTH_MAX:
                    return "The total number of words in the page description should be less than " + "<VAL>";
                case EnumSettingType.KEYWORDS_LENGTH_MIN:
                    return "The total number of keywords should be greater than " + "<VAL>";
                case EnumSettingType.KEYWORDS_LENGTH_MAX:
                    return "The total number of keywords should be less than " + "<VAL>";
            }
            // The fallback is a single space, so ErrorText never calls Replace on null.
            return " ";
        }
        /// <summary>
        /// get the default text with the value of the setting filled in
        /// </summary>
        public string ErrorText {
            get {
                // The message is rebuilt on every read from the current Value, so an edited value
                // shows up without re-saving.
                string txt = getDefaultTextFor((EnumSettingType)KeyTable);
                // Value.ToString uses the current culture, so 0.5 may render as "0,5". "<VAL>" is
                // not a substring of "<WORD_VAL>", so the order of the two replacements does not
                // matter.
                txt = txt.Replace("<VAL>", Value.ToString());
                string val = "";
                // These are exact float comparisons. Only whole 0, 1 and 2 get words; for example
                // 3 gives "3 times" and 1.5 gives "1.5 times".
                if(Value == 0) val = "zero times";
                else if(Value == 1) val = "once";
                else if(Value == 2) val = "twice";
                else val = Value.ToString() + " times";
                return txt.Replace("<WORD_VAL>", val);
            }
        }
        /// <summary>
        /// get the EnumSettingType this setting corresponds to by extracting the keyTable and casting.
        /// </summary>
        public EnumSettingType EnumSettingType {
            // The cast does not check that KeyTable names a defined member. An unknown number
            // yields an enum value with no name.
            get { return (EnumSettingType)this.KeyTable; }
        }
        /// <summary>
        /// the name of the type of setting
        /// </summary>
        private string settingType = "";
        /// <summary>
        /// the value of the setting... 
        /// </summary>
        private float value = -1;
        /// <summary>
        /// whether the setting is critical
        /// </summary>
        private bool critical = false;
        /// <summary>
        /// Default empty constructor used when embedding from Reader or through static Initialization
        /// </summary>
        public PrinevikDBSEOSetting(){}
        /// <summary>
        /// Get type of setting. (name of enum)
        /// </summary>
        public string SettingType {
            get {return settingType;}
            // Null is stored as an empty string, so writeExternalForCrc never writes null.
            // BinaryWriter.Write(string) throws on null.
            set {if(value == null) settingType = ""; else settingType = value;}
        }
        /// <summary>
        /// get the value of the setting
        /// </summary>
        public float Value {
            get {return value;}
            set {this.value = value;}
        }
        /// <summary>
        /// whether the setting is critical
        /// </summary>
        public bool Critical {
            get {return critical;}
            set {critical = value;}
        }

        
        /*
         * The following members are implementations override from PrinevikDBEntity
         */
        /// <summary>
        /// Embed will call this method when it needs to make a new object in the destination class.
        /// </summary>
        /// <returns></returns>
        public override PrinevikDBEntity factory() {return new PrinevikDBSEOSetting();}
        /// <summary>
        /// Embed will call this method when it needs to embed/fill itself from a reader.  Sub classes should
        /// make sure they call and embed the super level memebers.
        /// </summary>
        /// <param name="reader"></param>
        internal override void setWholeRow(PrinevikDataReader reader) {
            base.setWholeRow(reader);
            // Columns 1 to 3 follow the base columns read by base.setWholeRow. Their order must
            // match the adapter's field names. The trailing padding of the type name is trimmed.
            settingType =                   reader.GetString(1).Trim();
            value =                         reader.GetSingle(2);
            critical =                      reader.GetBoolean(3);
        }        
        /// <summary>
        /// @see IPrinevikExternalizeable.readExternal
        /// </summary>
        /// <param name="reader"></param>
        public override void readExternal(BinaryReader reader) {
            base.readExternal(reader);
            // The read order must mirror writeExternalForCrc exactly: string, single, boolean.
            // Changing either side alone corrupts every later field in the stream.
            settingType =                   reader.ReadString().Trim();
            value =                         reader.ReadSingle();
            critical =                      reader.ReadBoolean();
        }
        /// <summary>
        /// @see IPrinevikExternalizeable.writeExternal
        /// </summary>
        /// <param name="writer"></param>
        public override void writeExternal(BinaryWriter writer) {
            base.writeExternal(writer);
            // The external form is the base data followed by the same fields used for the CRC.
            // Adding a field to one path therefore adds it to the other.
            this.writeExternalForCrc(writer);
        }
        protected override void writeExternalForCrc(BinaryWriter writer) {
            writer.Write(settingType);
            writer.Write(value);
            writer.Write(critical);
        }
        /// <summary>
        /// return the cache corresponding to this type of object.  Since I don't know what type
        /// of object I'll be cached as (sub classes) I cannot place the static variable in the super.
        /// </summary>
        /// <returns></returns>
        internal override System.Collections.Hashtable getCache() {
            // The cache is static and shared by all instances of this type for the life of the
            // process.
            return cache;
        }


        /*
         * retrieve functions
         */
        /// <summary>
        /// retrieve with the given where clause.  This implementation covers the necessary tables 
        /// for this type of performs the retrieval with the supplied information, then converts
        /// the results array from reading database into entities, finally it performs queryphasing
        /// on the entities if necessary.  and then caches the object.
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public static System.Collections.ArrayList retrieve(string where) {
            System.Collections.ArrayList alst = PrinevikDBEntity.baseRetrieve(where, "SEOSetting");
            for(int i=0;i<alst.Count;i++) {
                PrinevikDBSEOSetting seoSetting = (PrinevikDBSEOSetting)alst[i];
                // The cache makes instances canonical. If an entity with this key is already
                // cached, that instance replaces the freshly read one. Its in-memory state wins,
                // and the values just read from the database are discarded.
                if(cache.ContainsKey(seoSetting.KeyTable))
                    alst[i] = cache[seoSetting.KeyTable];
                else
                    cache[seoSetting.KeyTable] = alst[i];
            }
            return alst;
        }
        /// <summary>
        /// retrieve with the given where clause but allow other tables to be specified.
        /// This implementation performs the retrieval with the supplied information, then 
        /// converts the results into entities, finally it performs queryphasing on the entities 
        /// if necessary.
        /// </summary>
        /// <param name="where"></param>
        /// <param name="otherTables"></param>
        /// <returns></returns>
        public static System.Collections.ArrayList retrieve(string where, string[] otherTables) {
            System.Collections.ArrayList alst = PrinevikDBEntity.baseRetrieve(where, "SEOSetting", otherTables);
            for(int i=0;i<alst.Count;i++) {
                PrinevikDBSEOSetting seoSetting = (PrinevikDBSEOSetting)alst[i];
                // This is the same canonicalisation as the single-table retrieve, so callers get
                // identical instances whichever overload they use.
                if(cache.ContainsKey(seoSetting.KeyTable))
                    alst[i] = cache[seoSetting.KeyTable];
                else
                    cache[seoSetting.KeyTable] = alst[i];
            }
            return alst;
        }
        /// <summary>
        /// retrieve with the given where clause and set of otherTables but perform an outer join on the tables 
        /// where the outerTable is at the same index in the tableAlias array.
        /// This implementation performs the retrieval with the supplied information, then 
        /// converts the results into entities, finally it performs queryphasing on the entities 
        /// if necessary.  Since this cannot be fully qualified, the queryphase method will not
        /// perform any deletions if there are multiple entries on a primary key (it will only update
        /// the collection elements).  Therefore the optimization of queryphasing when there are multiple
        /// entries of the same primary key disappear.
        /// @see baseRetrieve for more information on outer joins.
        /// </summary>
        /// <param name="where"></param>
        /// <param name="otherTables"></param>
        /// <param name="otherTableAlias"></param>
        /// <returns></returns>
        public static System.Collections.ArrayList retrieve(string where, string[] otherTables, string[] otherTableAlias) {
            System.Collections.ArrayList alst = PrinevikDBEntity.baseRetrieve(where,"SEOSetting", otherTables, otherTableAlias);
            for(int i=0;i<alst.Count;i++) {
                PrinevikDBSEOSetting seoSetting = (PrinevikDBSEOSetting)alst[i];
                // This is the same canonicalisation again. Rows returned more than once by an
                // outer join collapse to one shared instance per key.
                if(cache.ContainsKey(seoSetting.KeyTable))
                    alst[i] = cache[seoSetting.KeyTable];
                else
                    cache[seoSetting.KeyTable] = alst[i];
            }
            return alst;
        }
        /// <summary>
        /// retrieveA with the given where clause
        /// </summary>
        /// <param name="where"></param>
        /// <returns></returns>
        public static PrinevikDBSEOSetting retrieveA(string where) {
            PrinevikDBSEOSetting seoSetting = (PrinevikDBSEOSetting)PrinevikDBEntity.baseRetrieveA(where, "SEOSetting");
            // With no matching row, null is returned and nothing is cached.
            if(seoSetting == null) return null;
            if(cache.ContainsKey(seoSetting.KeyTable))
                seoSetting = (PrinevikDBSEOSetting)cache[seoSetting.KeyTable];
            else
                cache[seoSetting.KeyTable] = seoSetting;
            
            return seoSetting;
        }
        /// <summary>
        /// An alternative to using the generic retrieve functions if you already know what
        /// your keyTable is.  This will look for the object in the cache first.  If found, saves
        /// retrieving from database.
        /// </summary>
        /// <param name="keyTable"></param>
        /// <returns></returns>
        public static new PrinevikDBSEOSetting retrieveAForKey(int keyTable) {
            // Keys below 1 return null without touching the cache or the database.
            if(keyTable < 1) return null;
            if(cache.ContainsKey(keyTable))
                return (PrinevikDBSEOSetting)cache[keyTable];
            // keyTable is an int, so the concatenated clause always contains only a number.
            PrinevikDBSEOSetting seoSetting = (PrinevikDBSEOSetting)PrinevikDBEntity.baseRetrieveA("KeyTable = " + keyTable, "SEOSetting");
            if(seoSetting == null) return null;
            // Only rows that were found are cached. A miss is not remembered, so the next call
            // queries again.
            cache[keyTable] = seoSetting;
            return seoSetting;
        }
        /// <summary>
        /// A mapping of the various fields to retrieve.  This implementation performs a mapping
        /// to various static variables.
        /// </summary>
        /// <returns></returns>
        internal override string[] getFieldNames() {return dbAdapter.FieldNames;}
        /// <summary>
        /// A mapping of the various tables to retrieve.  This implementation performs a mapping
        /// to a static variable.
        /// </summary>
        /// <returns></returns>
        internal override string getTableName() {return dbAdapter.TableName;}
        /// <summary>
        /// Should return the PrinevikDBAdapter responsible for managing this type of object
        /// </summary>
        /// <returns></returns>
        internal override PrinevikDataAdapter getDataAdapter() {return dbAdapter;}

        /// <summary>
        /// This map is separate from cache. It is keyed by enum and filled by buildHashmap and
        /// getValueFor. It stays null until the first getValueFor call.
        /// </summary>
        private static System.Collections.Hashtable settings = null;
        /// <summary>
        /// SeoSetting's dbAdapter
        /// </summary>
        private static PrinevikDataAdapter dbAdapter = PrinevikDataAdapter.Get("SEOSetting");
        /// <summary>
        /// Cache for this type of object.  Each entity must have a cache!
        /// </summary>
        private static System.Collections.Hashtable cache = new System.Collections.Hashtable();
    }
}
