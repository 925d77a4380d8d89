/*
 * Holds one record of a publishing run for a web site: when it happened, whether it worked, how
 * many files went up, how long it took, the FTP server and user, and the result and log text. Rows
 * come in through the base class's retrieval helpers. Each loaded entity is pooled in a static
 * Hashtable keyed by KeyTable, so repeated queries return the same instance for a key. The site
 * link is held both as a key and as a lazily loaded object, and the two properties keep them in
 * step. Display helpers format the date, outcome and duration for list views.
 */
using System.IO;
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using Prinevik.XSPData.Database;
namespace Prinevik.XSPData.Entity
{
    public sealed class PrinevikDBPublishingResult : PrinevikDBEntity
    {
        /// <summary>
        /// Layout selector for getListViewItem; any type value not handled here falls through to
        /// the base class.
        /// </summary>
        public const int LISTVIEWTYPE_DATE_PLUS = 1;

        /// <summary>
        /// The default layout shows only the date text. LISTVIEWTYPE_DATE_PLUS shows date, file
        /// count, outcome, duration, server and user, in that column order. Failed runs are drawn
        /// in red.
        /// </summary>
        public override ListViewItem getListViewItem(int type)
        {
            ListViewItem l;
            switch (type)
            {
                default:
                    return base.getListViewItem(type);
                case LISTVIEWTYPE_DEFAULT:
                    return new ListViewItem(DtPublishedDesc);
                case LISTVIEWTYPE_DATE_PLUS:
                    l = new ListViewItem(new String[] { DtPublishedDesc, FilesUploaded.ToString(), SuccessAsText, TimeTakenAsText, FtpServer, FtpUsername });
                    if (!success)
                        l.ForeColor = Color.Red;
                    return l;
            }
        }

        public String TimeTakenAsText
        {
            get
            {
                // Shows HH:MM:SS once the run reaches an hour, otherwise MM:SS, with each part
                // zero-padded. For example, 3,725,000 ms gives 01:02:05 and 125,000 ms gives
                // 02:05.
                TimeSpan t = TimeSpan.FromMilliseconds(millisTaken);
                if (t.Hours > 0)
                {
                    return t.Hours.ToString("D2") + ":" + t.Minutes.ToString("D2") + ":" + t.Seconds.ToString("D2");
                }
                else
                {
                    return t.Minutes.ToString("D2") + ":" + t.Seconds.ToString("D2");
                }
            }
        }

        public String SuccessAsText
        {
            get
            {
                return (success ? "Success" : "Fail");
            }
        }

        public String DtPublishedDesc
        {
            get
            {
                // Only the date parts are compared, so the time of day is ignored. The default
                // dtPublished is DateTime.MaxValue, whose date falls on the calendar's last day
                // and is later than the day before it, so an unpublished record reads Never. Older
                // dates are shown as day, short month name and four-digit year.
                if (DtPublished.Date.Equals(DateTime.Today))
                    return "Today";
                else if (DtPublished.Date.Equals(DateTime.Today.AddDays(-1.0)))
                    return "Yesterday";
                else if (DtPublished.Date > (new DateTime(9999, 12, 31)).AddDays(-1.0))
                    return "Never";
                else
                    return DtPublished.ToString("dd MMM yyyy");
            }
        }

        /// <summary>
        /// Values before a row is loaded: -1 for the site key and counters, DateTime.MaxValue for
        /// the date (shown as Never), and empty strings for text.
        /// </summary>
        private int keyWebSite = -1;
        private DateTime dtPublished = DateTime.MaxValue;
        private String results = "";
        private String ftpLog = "";
        private Boolean success = false;
        private int filesUploaded = -1;
        private Double millisTaken = -1;
        private String ftpServer = "";
        private String ftpUsername = "";
        static private PrinevikDataAdapter dbAdapter = PrinevikDataAdapter.Get("PublishingResult");
        /// <summary>
        /// Per-type map from KeyTable to the one shared instance; every retrieve method reads and
        /// fills it, and getCache hands it to the base class.
        /// </summary>
        static private Hashtable cache = new Hashtable();

        /// <summary>
        /// Lazily loaded site; null means it is not yet loaded or was dropped after a key change.
        /// </summary>
        private PrinevikDBWebSite webSite = null;
        public PrinevikDBPublishingResult() : base()
        {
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
                // Drops the loaded site only when it no longer matches the new key, so the WebSite
                // getter fetches the right one on next access.
                if (webSite != null && webSite.KeyTable != keyWebSite) webSite = null;
            }
        }

        public PrinevikDBWebSite WebSite
        {
            get
            {
                // Loads on first use through the site type's key lookup and keeps the result; a
                // null result is looked up again on the next call.
                if (webSite == null) webSite = PrinevikDBWebSite.retrieveAForKey(keyWebSite);
                return webSite;
            }
            set
            {
                webSite = value;
                // Keeps the key matching the object; clearing the site resets the key to -1.
                if (value != null) keyWebSite = value.KeyTable;
                else keyWebSite = -1;
            }
        }

        public DateTime DtPublished
        {
            get
            {
                return dtPublished;
            }
            set
            {
                dtPublished = value;
            }
        }

        public String Results
        {
            get
            {
                return results;
            }
            set
            {
                // Null becomes empty so the string fields are never null, which BinaryWriter.Write
                // in writeExternalForCrc would reject.
                if (value == null) results = ""; else results = value;
            }
        }

        public String FtpLog
        {
            get
            {
                return ftpLog;
            }
            set
            {
                if (value == null) ftpLog = ""; else ftpLog = value;
            }
        }

        public Boolean Success
        {
            get
            {
                return success;
            }
            set
            {
                success = value;
            }
        }

        public Int32 FilesUploaded
        {
            get
            {
                return filesUploaded;
            }
            set
            {
                filesUploaded = value;
            }
        }

        public Double MillisTaken
        {
            get
            {
                return millisTaken;
            }
            set
            {
                millisTaken = value;
            }
        }

        public String FtpServer
        {
            get
            {
                return ftpServer;
            }
            set
            {
                if (value == null) ftpServer = ""; else ftpServer = value;
            }
        }

        public String FtpUsername
        {
            get
            {
                return ftpUsername;
            }
            set
            {
                if (value == null) ftpUsername = ""; else ftpUsername = value;
            }
        }

        public override PrinevikDBEntity factory()
        {
            return new PrinevikDBPublishingResult();
        }

        internal override void setWholeRow(PrinevikDataReader reader)
        {
            // After the base class has read its part, fields are read from column 1 onward in
            // table order; text columns are trimmed of surrounding spaces.
            base.setWholeRow(reader);
            keyWebSite = reader.GetInt32(1);
            dtPublished = reader.GetDateTime(2);
            results = reader.GetString(3).Trim();
            ftpLog = reader.GetString(4).Trim();
            success = reader.GetBoolean(5);
            filesUploaded = reader.GetInt32(6);
            millisTaken = reader.GetDouble(7);
            ftpServer = reader.GetString(8).Trim();
            ftpUsername = reader.GetString(9).Trim();
        }

        public override void writeExternal(BinaryWriter writer)
        {
            // Base fields go out first and this type's fields follow, so a reader must consume
            // them in that order.
            base.writeExternal(writer);
            writeExternalForCrc(writer);
        }

        /// <summary>
        /// Writes this record's fields in a fixed order, with the date as its Int64 tick count;
        /// reordering or adding a field changes the bytes produced.
        /// </summary>
        protected override void writeExternalForCrc(BinaryWriter writer)
        {
            writer.Write(keyWebSite);
            writer.Write(dtPublished.Ticks);
            writer.Write(results);
            writer.Write(ftpLog);
            writer.Write(success);
            writer.Write(filesUploaded);
            writer.Write(millisTaken);
            writer.Write(ftpServer);
            writer.Write(ftpUsername);
            return;
        }

        internal override Hashtable getCache()
        {
            return cache;
        }

        public static ArrayList retrieve(String where)
        {
            // Each row read is swapped for the cached instance with the same KeyTable if there is
            // one, otherwise it is added to the cache. The freshly read copy of a cached row is
            // discarded, so in-memory values win over the database and callers share one object
            // per key.
            ArrayList returnMe = baseRetrieve(where, "PublishingResult");
            for (int i = 0; i < returnMe.Count; i++)
            {
                PrinevikDBPublishingResult t = (PrinevikDBPublishingResult)returnMe[i];
                if (cache.ContainsKey(t.KeyTable))
                    returnMe[i] = cache[t.KeyTable];
                else
                    cache[t.KeyTable] = returnMe[i];
            }
            return returnMe;
        }

        public static ArrayList retrieve(String where, String[] otherTables)
        {
            // Same cache merge as the one-argument overload, with extra tables passed to the base
            // query.
            ArrayList returnMe = baseRetrieve(where, "PublishingResult", otherTables);
            for (int i = 0; i < returnMe.Count; i++)
            {
                PrinevikDBPublishingResult t = (PrinevikDBPublishingResult)returnMe[i];
                if (cache.ContainsKey(t.KeyTable))
                    returnMe[i] = cache[t.KeyTable];
                else
                    cache[t.KeyTable] = returnMe[i];
            }
            return returnMe;
        }

        public static ArrayList retrieve(String where, String[] otherTables, String[] otherTableAlias)
        {
            ArrayList returnMe = baseRetrieve(where, "PublishingResult", otherTables, otherTableAlias);
            for (int i = 0; i < returnMe.Count; i++)
            {
                PrinevikDBPublishingResult t = (PrinevikDBPublishingResult)returnMe[i];
                if (cache.ContainsKey(t.KeyTable))
                    returnMe[i] = cache[t.KeyTable];
                else
                    cache[t.KeyTable] = returnMe[i];
            }
            return returnMe;
        }

        public static PrinevikDBPublishingResult retrieveA(String where)
        {
            // Null when nothing matches; otherwise a cached instance for the same key replaces the
            // one just read.
            PrinevikDBPublishingResult returnMe = (PrinevikDBPublishingResult)baseRetrieveA(where, "PublishingResult");
            if (returnMe == null) return null;
            else
            {
                if (cache.ContainsKey(returnMe.KeyTable))
                    returnMe = (PrinevikDBPublishingResult)cache[returnMe.KeyTable];
                else
                    cache[returnMe.KeyTable] = returnMe;
                return returnMe;
            }
        }

        public static PrinevikDBPublishingResult retrieveAForKey(int keyTable)
        {
            // Keys below 1, including the -1 default, return null without a query. A cache hit
            // skips the database; otherwise key 42 becomes the where clause KeyTable = 42. A miss
            // is not cached, so a later call queries again.
            if (keyTable < 1) return null;
            if (cache.ContainsKey(keyTable))
                return (PrinevikDBPublishingResult)cache[keyTable];
            else
            {
                PrinevikDBPublishingResult newEntity = (PrinevikDBPublishingResult)baseRetrieveA("KeyTable = " + keyTable, "PublishingResult");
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
