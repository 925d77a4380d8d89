/*
 * Stores one script snippet attached to a web site: its type, a text field and a data field.
 * MenuText turns a type into a display label, and ScriptName applies it to this instance. The type
 * is held as an enum but stored as an int, both in the database row and in the binary stream.
 * Loaded instances are pooled per KeyTable in a static Hashtable, so every retrieve path hands
 * back one shared object per key.
 */
using System.IO;
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using Prinevik.XSPData.Database;
namespace Prinevik.XSPData.Entity
{
    public sealed class PrinevikDBScript : PrinevikDBEntity
    {
        /// <summary>
        /// Each known script type maps to its label; any value without a case, such as a stored int
        /// that matches no member, gives Unknown.
        /// </summary>
        public static String MenuText(EnumScriptType scriptId)
        {
            switch (scriptId)
            {
                case EnumScriptType.STATUS_SCROLLER: return "Scrolling Status Bar";
                case EnumScriptType.STATUS_SLIDE_IN: return "Status Bar Slide In";
                case EnumScriptType.JUMPING_TEXT: return "Jumping Text";
                case EnumScriptType.ADD_TO_FAVORITES: return "Add To Favorites";
                case EnumScriptType.DATE: return "Today's Date";
                case EnumScriptType.FUTURE_DATE: return "Future Date";
                case EnumScriptType.TIME: return "Time Now";
                case EnumScriptType.TITLE_SCROLLER: return "Scrolling Title Bar";
                case EnumScriptType.STATUS_LINK: return "Link with a status message";
                case EnumScriptType.POPUP_LINK: return "Link that opens in a popup window";
                case EnumScriptType.DANCING_LINKS: return "Flashing Link";
                case EnumScriptType.NUMBER_COUNTDOWN: return "Number Countdown";
                case EnumScriptType.PRINT_PAGE: return "Print This Page";
                case EnumScriptType.SEND_TO_FRIEND: return "Send Page To A Friend";
                case EnumScriptType.PLAY_MP3: return "Play MP3 File";
                case EnumScriptType.CLOSE_WINDOW: return "Close Window";
                default: return "Unknown";
            }
        }

        public String ScriptName
        {
            get
            {
                return MenuText(ScriptType); ;
            }
        }

        /// <summary>
        /// Starts at the enum's zero value; a site key of -1 means not attached to a site.
        /// </summary>
        private EnumScriptType scriptType = default(EnumScriptType);
        private int keyWebSite = -1;
        private String scriptText = "";
        private String scriptData = "";
        static private PrinevikDataAdapter dbAdapter = PrinevikDataAdapter.Get("Script");
        /// <summary>
        /// Per-type map from KeyTable to the shared instance; getCache exposes it to the base
        /// class.
        /// </summary>
        static private Hashtable cache = new Hashtable();

        private PrinevikDBWebSite webSite = null;
        public PrinevikDBScript() : base()
        {
        }

        public EnumScriptType ScriptType
        {
            get
            {
                return scriptType;
            }
            set
            {
                scriptType = value;
            }
        }

        public Int32 KeyWebSite
        {
            get
            {
                return keyWebSite;
            }
            set
            {
                keyWebSite = value;
                // Drops the loaded site only if it no longer matches the new key, so WebSite
                // reloads on next access.
                if (webSite != null && webSite.KeyTable != keyWebSite) webSite = null;
            }
        }

        public PrinevikDBWebSite WebSite
        {
            get
            {
                // Loads the site on first access and keeps it; a null result is looked up again on
                // the next call.
                if (webSite == null) webSite = PrinevikDBWebSite.retrieveAForKey(keyWebSite);
                return webSite;
            }
            set
            {
                webSite = value;
                if (value != null) keyWebSite = value.KeyTable;
                else keyWebSite = -1;
            }
        }

        public String ScriptText
        {
            get
            {
                return scriptText;
            }
            set
            {
                // Null becomes empty so the writer never receives a null string.
                if (value == null) scriptText = ""; else scriptText = value;
            }
        }

        public String ScriptData
        {
            get
            {
                return scriptData;
            }
            set
            {
                if (value == null) scriptData = ""; else scriptData = value;
            }
        }

        public override PrinevikDBEntity factory()
        {
            return new PrinevikDBScript();
        }

        internal override void setWholeRow(PrinevikDataReader reader)
        {
            base.setWholeRow(reader);
            // The stored int is cast without a range check, so an unrecognised number becomes an
            // unnamed enum value that MenuText shows as Unknown.
            scriptType = (EnumScriptType)reader.GetInt32(1);
            keyWebSite = reader.GetInt32(2);
            scriptText = reader.GetString(3).Trim();
            scriptData = reader.GetString(4).Trim();
        }

        /// <summary>
        /// Reads fields back in the order writeExternalForCrc writes them, after the base class
        /// part, trimming the strings.
        /// </summary>
        public override void readExternal(BinaryReader reader)
        {
            base.readExternal(reader);
            scriptType = (EnumScriptType)reader.ReadInt32();
            keyWebSite = reader.ReadInt32();
            scriptText = reader.ReadString().Trim();
            scriptData = reader.ReadString().Trim();
        }

        public override void writeExternal(BinaryWriter writer)
        {
            base.writeExternal(writer);
            writeExternalForCrc(writer);
        }

        protected override void writeExternalForCrc(BinaryWriter writer)
        {
            // The enum is written as its int value so readExternal can cast it back; the other
            // fields follow in a fixed order.
            writer.Write((int)scriptType);
            writer.Write(keyWebSite);
            writer.Write(scriptText);
            writer.Write(scriptData);
            return;
        }

        internal override Hashtable getCache()
        {
            return cache;
        }

        public static ArrayList retrieve(String where)
        {
            // Cached keys are swapped for their cached instance and new ones are added, so the
            // database copy of an already loaded script is discarded.
            ArrayList returnMe = baseRetrieve(where, "Script");
            for (int i = 0; i < returnMe.Count; i++)
            {
                PrinevikDBScript t = (PrinevikDBScript)returnMe[i];
                if (cache.ContainsKey(t.KeyTable))
                    returnMe[i] = cache[t.KeyTable];
                else
                    cache[t.KeyTable] = returnMe[i];
            }
            return returnMe;
        }

        public static ArrayList retrieve(String where, String[] otherTables)
        {
            ArrayList returnMe = baseRetrieve(where, "Script", otherTables);
            for (int i = 0; i < returnMe.Count; i++)
            {
                PrinevikDBScript t = (PrinevikDBScript)returnMe[i];
                if (cache.ContainsKey(t.KeyTable))
                    returnMe[i] = cache[t.KeyTable];
                else
                    cache[t.KeyTable] = returnMe[i];
            }
            return returnMe;
        }

        public static ArrayList retrieve(String where, String[] otherTables, String[] otherTableAlias)
        {
            ArrayList returnMe = baseRetrieve(where, "Script", otherTables, otherTableAlias);
            for (int i = 0; i < returnMe.Count; i++)
            {
                PrinevikDBScript t = (PrinevikDBScript)returnMe[i];
                if (cache.ContainsKey(t.KeyTable))
                    returnMe[i] = cache[t.KeyTable];
                else
                    cache[t.KeyTable] = returnMe[i];
            }
            return returnMe;
        }

        public static PrinevikDBScript retrieveA(String where)
        {
            // Null when nothing matches; otherwise a cached instance for the same key replaces the
            // one just read.
            PrinevikDBScript returnMe = (PrinevikDBScript)baseRetrieveA(where, "Script");
            if (returnMe == null) return null;
            else
            {
                if (cache.ContainsKey(returnMe.KeyTable))
                    returnMe = (PrinevikDBScript)cache[returnMe.KeyTable];
                else
                    cache[returnMe.KeyTable] = returnMe;
                return returnMe;
            }
        }

        public static PrinevikDBScript retrieveAForKey(int keyTable)
        {
            // Keys below 1 return null without a query. A cache hit skips the database, and a miss
            // that finds no row is not cached.
            if (keyTable < 1) return null;
            if (cache.ContainsKey(keyTable))
                return (PrinevikDBScript)cache[keyTable];
            else
            {
                PrinevikDBScript newEntity = (PrinevikDBScript)baseRetrieveA("KeyTable = " + keyTable, "Script");
                if (newEntity == null) return null;
                cache[keyTable] = newEntity;
                return newEntity;
            }
        }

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
            return dbAdapter;
        }
    }
}
