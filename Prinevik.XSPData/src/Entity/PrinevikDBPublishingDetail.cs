/*
 * Holds one website's publishing and hosting settings: FTP login and folder, domain and name
 * servers, hosting contacts, the stylesheet name and sitemap/robots options. Rows come from the
 * database through setWholeRow and pass through a static cache keyed by KeyTable, so each key has
 * one object. The owning website is linked by keyWebSite and loaded lazily, and the stylesheet
 * name and file-name cleaning depend on it. The binary export can either write every field or,
 * through writeExternalEmpty, keep the same layout while blanking the hosting and login strings.
 * readExternal reads both forms and fills fields that older exports lack with fixed values chosen
 * by DatabaseVersion.
 */
using System;
using System.Collections;
using System.IO;
using Prinevik.XSPData.Database;

namespace Prinevik.XSPData.Entity
{
    public sealed class PrinevikDBPublishingDetail : PrinevikDBEntity
    {
        #region Publishing Method
        /// <summary>
        /// Snapshot of the domain name and home directory taken by setOldValues, so callers can
        /// compare them with the current values after edits.
        /// </summary>
        public String oldDomainName = "";
        public String oldHomeDirectory = "";
        internal override void setOldValues()
        {
            base.setOldValues();
            this.oldDomainName = this.DomainName;
            this.oldHomeDirectory = this.HomeDirectory;
        }

        /// <summary>
        /// Goes through the WebSite setter, so keyWebSite is updated along with the object
        /// reference.
        /// </summary>
        public void setDefaults(PrinevikDBWebSite ws)
        {
            WebSite = ws;
            usePassiveMode = true;
            pageLayoutCssFilename = "xsp_styles.css";
            createGoogleSiteMap = true;
            createRobots = true;
            createGoogleSiteMapFileName = "GoogleSitemap.xml";
        }

        #region Google Sitemap Enum Methods
        /// <summary>
        /// Each of these properties reads or replaces one bit group of googleSitemapSetting: the
        /// setter clears the group's mask bits and then ORs in the value, so the value passed must
        /// lie inside that mask or it will also change bits of other groups.
        /// </summary>
        public EnumGoogleSitemapSetting GoogleSiteMapPriority { get { return googleSitemapSetting & EnumGoogleSitemapSetting.PRIORITY_MASK; } set { googleSitemapSetting &= ~EnumGoogleSitemapSetting.PRIORITY_MASK; googleSitemapSetting |= value; } }
        public EnumGoogleSitemapSetting GoogleSiteMapUpdateFrequency { get { return googleSitemapSetting & EnumGoogleSitemapSetting.UPDATE_MASK; } set { googleSitemapSetting &= ~EnumGoogleSitemapSetting.UPDATE_MASK; googleSitemapSetting |= value; } }
        #endregion
        #region Robots Enum Methods
        public EnumGoogleSitemapSetting RobotsIndex { get { return googleSitemapSetting & EnumGoogleSitemapSetting.INDEX_MASK; } set { googleSitemapSetting &= ~EnumGoogleSitemapSetting.INDEX_MASK; googleSitemapSetting |= value; } }
        public EnumGoogleSitemapSetting RobotsFollow { get { return googleSitemapSetting & EnumGoogleSitemapSetting.FOLLOW_MASK; } set { googleSitemapSetting &= ~EnumGoogleSitemapSetting.FOLLOW_MASK; googleSitemapSetting |= value; } }
        public EnumGoogleSitemapSetting RobotsDisallow { get { return googleSitemapSetting & EnumGoogleSitemapSetting.DISALLOW_MASK; } set { googleSitemapSetting &= ~EnumGoogleSitemapSetting.DISALLOW_MASK; googleSitemapSetting |= value; } }
        #endregion
        #endregion

        /// <summary>
        /// Both branches write the base data first and then a field layout of the same length and
        /// order, so readExternal can read either export.
        /// </summary>
        public void writeExternal(BinaryWriter writer, bool exportPublishingDetails)
        {
            if (exportPublishingDetails)
                this.writeExternal(writer);
            else
            {
                base.writeExternal(writer);
                this.writeExternalEmpty(writer);
            }
        }
        /// <summary>
        /// Mirrors writeExternalForCrc field by field: the key, then an empty string for each of
        /// the 21 strings from ftpServer to hostingNotes, DateTime.MaxValue in place of
        /// domainExpires, the real stylesheet name and sitemap/robots options, passive mode as
        /// true, the same constant readExternal uses as the default setting, and the real meta-tag
        /// flag.
        /// </summary>
        private void writeExternalEmpty(BinaryWriter writer)
        {
            writer.Write(this.keyWebSite);
            for (int idx = 0; idx < 21; idx++)
                writer.Write("");
            writer.Write(DateTime.MaxValue.Ticks);
            writer.Write(this.pageLayoutCssFilename);
            writer.Write(this.createGoogleSiteMap);
            writer.Write(this.createRobots);
            writer.Write(this.createGoogleSiteMapFileName);
            writer.Write(true);
            writer.Write(1076);
            writer.Write(this.createRobotsMetaTags);
        }
        #region Fields
        private int keyWebSite = -1;
        private String ftpServer = "";
        private String ftpUsername = "";
        private String ftpPassword = "";
        private String ftpDirectory = "";
        private String domainName = "";
        private String homeDirectory = "";
        private String homePageName = "";
        private String hostName = "";
        private String hostUrl = "";
        private String hostSupportEmail = "";
        private String costPayment = "";
        private String registeredWith = "";
        private String controlPanelUrl = "";
        private String controlPanelUsername = "";
        private String controlPanelPassword = "";
        private String nameServer1 = "";
        private String nameServer2 = "";
        private String nameServer3 = "";
        private String pop3Server = "";
        private String smtpServer = "";
        private String hostingNotes = "";
        private DateTime domainExpires = DateTime.MaxValue;
        private String pageLayoutCssFilename = "";
        private bool createGoogleSiteMap = false;
        private bool createRobots = false;
        private String createGoogleSiteMapFileName = "";
        private bool usePassiveMode = false;
        /// <summary>
        /// Holds several independent bit groups (sitemap priority, update frequency, robots index,
        /// follow and disallow) that the mask-based properties above read and write.
        /// </summary>
        private EnumGoogleSitemapSetting googleSitemapSetting = EnumGoogleSitemapSetting.NO_INDEX;
        private bool createRobotsMetaTags = false;

        #endregion
        #region Methods
        public PrinevikDBPublishingDetail() { }
        /// <summary>
        /// A stored empty name means "follow the website name": the getter then builds a cleaned
        /// name from the website name plus ".css", or "styles.css" when that name is blank. Both
        /// getter and setter need WebSite to be non-null and FileNameSpaceCharacter to have at
        /// least one character.
        /// </summary>
        public String PageLayoutCssFilename
        {
            get
            {
                if (pageLayoutCssFilename.Trim().Length == 0)
                {
                    if (this.WebSite.Name.Trim().Length > 0)
                        return PrinevikDBWebPage.getValidFileName(this.WebSite.Name + ".css", this.WebSite.FileNameSpaceCharacter[0]);
                    return "styles.css";
                }
                return PrinevikDBWebPage.getValidFileName(pageLayoutCssFilename, this.WebSite.FileNameSpaceCharacter[0]);
            }
            set
            {
                // Null or blank clears the name; a value whose cleaned form equals the default
                // derived from the website name is also stored as empty, so it keeps tracking
                // later renames; any other value is stored raw and cleaned each time it is read.
                if (value == pageLayoutCssFilename)
                    return;
                if (value == null)
                    pageLayoutCssFilename = "";
                else if (value.Trim().Length == 0)
                    pageLayoutCssFilename = "";
                else
                {
                    String defaultCssFileName = "styles.css";
                    if (WebSite.Name.Trim().Length > 0)
                        defaultCssFileName = PrinevikDBWebPage.getValidFileName(WebSite.Name + ".css",this.WebSite.FileNameSpaceCharacter[0]);
                    String newCssFilename = PrinevikDBWebPage.getValidFileName(value, this.WebSite.FileNameSpaceCharacter[0]);
                    if (defaultCssFileName == newCssFilename)
                        pageLayoutCssFilename = "";
                    else
                        pageLayoutCssFilename = value;
                }
            }
        }
        /// <summary>
        /// Lazily loaded copy of the website that keyWebSite points to.
        /// </summary>
        private PrinevikDBWebSite webSite = null;
        public int KeyWebSite
        {
            get { return keyWebSite; }
            // A new key that no longer matches the held website drops it, so the next WebSite read
            // loads the right one.
            set { keyWebSite = value; if (webSite != null && webSite.KeyTable != keyWebSite) webSite = null;}
        }
        /// <summary>
        /// Loads by key on first use and keeps the result; assigning a website also sets
        /// keyWebSite, or -1 when null.
        /// </summary>
        public PrinevikDBWebSite WebSite
        {
            get
            {
                if (this.webSite == null)
                    this.webSite = PrinevikDBWebSite.retrieveAForKey(this.keyWebSite);
                return this.webSite;
            }
            set 
            {
                webSite = value;
                if (value != null)
                    keyWebSite = value.KeyTable;
                else
                    keyWebSite = -1;
            }
        }
        public String FtpServer
        {
            get { return this.ftpServer; }
            set { if (value == null) this.ftpServer = ""; else this.ftpServer = value; }
        }
        public String FtpUsername
        {
            get { return this.ftpUsername; }
            set { if (value == null) this.ftpUsername = ""; else this.ftpUsername = value; }
        }
        public String FtpPassword
        {
            get { return this.ftpPassword; }
            set { if (value == null) this.ftpPassword = ""; else this.ftpPassword = value; }
        }
        public String FtpDirectory
        {
            get { return this.ftpDirectory; }
            set { if (value == null) this.ftpDirectory = ""; else this.ftpDirectory = value; }
        }
        public String DomainName
        {
            get { return this.domainName; }
            set { if (value == null) this.domainName = ""; else this.domainName = value; }
        }
        public String HomeDirectory
        {
            get { return this.homeDirectory; }
            set { if (value == null) this.homeDirectory = ""; else this.homeDirectory = value; }
        }
        public String HomePageName
        {
            get { return this.homePageName; }
            set { if (value == null) this.homePageName = ""; else this.homePageName = value; }
        }
        public String HostName
        {
            get { return this.hostName; }
            set { if (value == null) this.hostName = ""; else this.hostName = value; }
        }
        public String HostUrl
        {
            get { return this.hostUrl; }
            set { if (value == null) this.hostUrl = ""; else this.hostUrl = value; }
        }
        public String HostSupportEmail
        {
            get { return this.hostSupportEmail; }
            set { if (value == null) this.hostSupportEmail = ""; else this.hostSupportEmail = value; }
        }
        public String CostPayment
        {
            get { return this.costPayment; }
            set { if (value == null) this.costPayment = ""; else this.costPayment = value; }
        }
        public String RegisteredWith
        {
            get { return this.registeredWith; }
            set { if (value == null) this.registeredWith = ""; else this.registeredWith = value; }
        }
        public String ControlPanelUrl
        {
            get { return this.controlPanelUrl; }
            set { if (value == null) this.controlPanelUrl = ""; else this.controlPanelUrl = value; }
        }
        public String ControlPanelUsername
        {
            get { return this.controlPanelUsername; }
            set { if (value == null) this.controlPanelUsername = ""; else this.controlPanelUsername = value; }
        }
        public String ControlPanelPassword
        {
            get { return this.controlPanelPassword; }
            set { if (value == null) this.controlPanelPassword = ""; else this.controlPanelPassword = value; }
        }
        public String NameServer1
        {
            get { return this.nameServer1; }
            set { if (value == null) this.nameServer1 = ""; else this.nameServer1 = value; }
        }
        public String NameServer2
        {
            get { return this.nameServer2; }
            set { if (value == null) this.nameServer2 = ""; else this.nameServer2 = value; }
        }
        public String NameServer3
        {
            get { return this.nameServer3; }
            set { if (value == null) this.nameServer3 = ""; else this.nameServer3 = value; }
        }
        public String Pop3Server
        {
            get { return this.pop3Server; }
            set { if (value == null) this.pop3Server = ""; else this.pop3Server = value; }
        }
        public String SmtpServer
        {
            get { return this.smtpServer; }
            set { if (value == null) this.smtpServer = ""; else this.smtpServer = value; }
        }
        public String HostingNotes
        {
            get { return this.hostingNotes; }
            set { if (value == null) this.hostingNotes = ""; else this.hostingNotes = value; }
        }
        public DateTime DomainExpires
        {
            get { return this.domainExpires; }
            set { this.domainExpires = value; }
        }
        public bool CreateGoogleSiteMap
        {
            get { return this.createGoogleSiteMap; }
            set { this.createGoogleSiteMap = value; }
        }
        public bool CreateRobots
        {
            get { return this.createRobots; }
            set { this.createRobots = value; }
        }
        public String CreateGoogleSiteMapFileName
        {
            get { return this.createGoogleSiteMapFileName; }
            set { if (value == null) this.createGoogleSiteMapFileName = ""; else this.createGoogleSiteMapFileName = value; }
        }
        public bool UsePassiveMode
        {
            get { return this.usePassiveMode; }
            set { this.usePassiveMode = value; }
        }
        public EnumGoogleSitemapSetting GoogleSitemapSetting
        {
            get { return this.googleSitemapSetting; }
            set { this.googleSitemapSetting = value; }
        }
        public bool CreateRobotsMetaTags
        {
            get { return this.createRobotsMetaTags; }
            set { this.createRobotsMetaTags = value; }
        }
        public override PrinevikDBEntity factory()
        {
            return new PrinevikDBPublishingDetail();
        }


        /// <summary>
        /// Column 0 is left to the base class and columns 1 to 30 are read by fixed index, so the
        /// query's column order has to match this sequence; the int in column 29 is cast directly
        /// to the enum.
        /// </summary>
        internal override void setWholeRow(PrinevikDataReader reader)
        {
            base.setWholeRow(reader);
            this.keyWebSite = reader.GetInt32(1);
            this.ftpServer = reader.GetString(2).Trim();
            this.ftpUsername = reader.GetString(3).Trim();
            this.ftpPassword = reader.GetString(4).Trim();
            this.ftpDirectory = reader.GetString(5).Trim();
            this.domainName = reader.GetString(6).Trim();
            this.homeDirectory = reader.GetString(7).Trim();
            this.homePageName = reader.GetString(8).Trim();
            this.hostName = reader.GetString(9).Trim();
            this.hostUrl = reader.GetString(10).Trim();
            this.hostSupportEmail = reader.GetString(11).Trim();
            this.costPayment = reader.GetString(12).Trim();
            this.registeredWith = reader.GetString(13).Trim();
            this.controlPanelUrl = reader.GetString(14).Trim();
            this.controlPanelUsername = reader.GetString(15).Trim();
            this.controlPanelPassword = reader.GetString(16).Trim();
            this.nameServer1 = reader.GetString(17).Trim();
            this.nameServer2 = reader.GetString(18).Trim();
            this.nameServer3 = reader.GetString(19).Trim();
            this.pop3Server = reader.GetString(20).Trim();
            this.smtpServer = reader.GetString(21).Trim();
            this.hostingNotes = reader.GetString(22).Trim();
            this.domainExpires = reader.GetDateTime(23);
            this.pageLayoutCssFilename = reader.GetString(24).Trim();
            this.createGoogleSiteMap = reader.GetBoolean(25);
            this.createRobots = reader.GetBoolean(26);
            this.createGoogleSiteMapFileName = reader.GetString(27).Trim();
            this.usePassiveMode = reader.GetBoolean(28);
            this.googleSitemapSetting = (EnumGoogleSitemapSetting)reader.GetInt32(29);
            this.createRobotsMetaTags = reader.GetBoolean(30);
        }
        #region IExternalizable
        /// <summary>
        /// Reads what writeExternal (or writeExternalEmpty) wrote, in writeExternalForCrc order.
        /// Fields that an older export (DatabaseVersion below the version that added them) lacks
        /// get the value the database upgrade gives them.
        /// </summary>
        public override void readExternal(BinaryReader reader)
        {
            base.readExternal(reader);
            this.keyWebSite = reader.ReadInt32();
            this.ftpServer = reader.ReadString().Trim();
            this.ftpUsername = reader.ReadString().Trim();
            this.ftpPassword = reader.ReadString().Trim();
            this.ftpDirectory = reader.ReadString().Trim();
            this.domainName = reader.ReadString().Trim();
            this.homeDirectory = reader.ReadString().Trim();
            this.homePageName = reader.ReadString().Trim();
            this.hostName = reader.ReadString().Trim();
            this.hostUrl = reader.ReadString().Trim();
            this.hostSupportEmail = reader.ReadString().Trim();
            this.costPayment = reader.ReadString().Trim();
            this.registeredWith = reader.ReadString().Trim();
            this.controlPanelUrl = reader.ReadString().Trim();
            this.controlPanelUsername = reader.ReadString().Trim();
            this.controlPanelPassword = reader.ReadString().Trim();
            this.nameServer1 = reader.ReadString().Trim();
            this.nameServer2 = reader.ReadString().Trim();
            this.nameServer3 = reader.ReadString().Trim();
            this.pop3Server = reader.ReadString().Trim();
            this.smtpServer = reader.ReadString().Trim();
            this.hostingNotes = reader.ReadString().Trim();
            this.domainExpires = new DateTime(reader.ReadInt64());
            // Exports older than version 21 lack the stylesheet and sitemap fields: both flags
            // become true and the sitemap file gets a fixed name, while pageLayoutCssFilename
            // keeps whatever value the object already had.
            if (DatabaseVersion >= 21)
            {
                this.pageLayoutCssFilename = reader.ReadString().Trim();
                this.createGoogleSiteMap = reader.ReadBoolean();
                this.createRobots = reader.ReadBoolean();
                this.createGoogleSiteMapFileName = reader.ReadString().Trim();
            }
            else
            {
                this.createGoogleSiteMap = this.createRobots = true;
                this.createGoogleSiteMapFileName = "GoogleSiteMap.xml";
            }
            // Each later field is read only when the export's version includes it; otherwise it
            // gets a fixed value and nothing is consumed from the stream.
            this.usePassiveMode = DatabaseVersion >= 23 ? reader.ReadBoolean() : true;
            this.googleSitemapSetting = (EnumGoogleSitemapSetting)(DatabaseVersion >= 24 ? reader.ReadInt32() : 1076);
            this.createRobotsMetaTags = DatabaseVersion >= 27 ? reader.ReadBoolean() : true;
        }
        public override void writeExternal(BinaryWriter writer)
        {
            base.writeExternal(writer);
            writeExternalForCrc(writer);
        }
        /// <summary>
        /// Defines the field order of the export and of the CRC; readExternal reads in this order
        /// and writeExternalEmpty writes the same number and types of values, so a field added here
        /// has to be added to both.
        /// </summary>
        protected override void writeExternalForCrc(BinaryWriter writer)
        {
            writer.Write(this.keyWebSite);
            writer.Write(this.ftpServer);
            writer.Write(this.ftpUsername);
            writer.Write(this.ftpPassword);
            writer.Write(this.ftpDirectory);
            writer.Write(this.domainName);
            writer.Write(this.homeDirectory);
            writer.Write(this.homePageName);
            writer.Write(this.hostName);
            writer.Write(this.hostUrl);
            writer.Write(this.hostSupportEmail);
            writer.Write(this.costPayment);
            writer.Write(this.registeredWith);
            writer.Write(this.controlPanelUrl);
            writer.Write(this.controlPanelUsername);
            writer.Write(this.controlPanelPassword);
            writer.Write(this.nameServer1);
            writer.Write(this.nameServer2);
            writer.Write(this.nameServer3);
            writer.Write(this.pop3Server);
            writer.Write(this.smtpServer);
            writer.Write(this.hostingNotes);
            writer.Write(this.domainExpires.Ticks);
            writer.Write(this.pageLayoutCssFilename);
            writer.Write(this.createGoogleSiteMap);
            writer.Write(this.createRobots);
            writer.Write(this.createGoogleSiteMapFileName);
            writer.Write(usePassiveMode);
            writer.Write((int)googleSitemapSetting);
            writer.Write(this.createRobotsMetaTags);
        }
        #endregion
        #endregion
        #region Static Methods
        #region Retrieve(s)

        /// <summary>
        /// Shared by every instance and keyed by KeyTable; separate from the cache of the other
        /// entity classes.
        /// </summary>
        private static Hashtable cache = new Hashtable();
        internal override Hashtable getCache()
        {
            return cache;
        }

        /// <summary>
        /// A key that is already cached replaces the freshly loaded object with the cached one, so
        /// callers always share one instance per key and its in-memory edits are kept; new keys are
        /// added.
        /// </summary>
        public static ArrayList retrieve(String where)
        {
            ArrayList ar = PrinevikDBPublishingDetail.baseRetrieve(where, "PublishingDetail");
            for (int idx = 0; idx < ar.Count; idx++)
            {
                PrinevikDBPublishingDetail it = (PrinevikDBPublishingDetail)ar[idx];
                if (cache.ContainsKey(it.KeyTable))
                    ar[idx] = cache[it.KeyTable];
                else
                    cache[it.KeyTable] = ar[idx];
            }
            return ar;
        }
        public static ArrayList retrieve(String where, String[] otherTables)
        {
            ArrayList ar = PrinevikDBPublishingDetail.baseRetrieve(where, "PublishingDetail", otherTables);
            for (int idx = 0; idx < ar.Count; idx++)
            {
                PrinevikDBPublishingDetail it = (PrinevikDBPublishingDetail)ar[idx];
                if (cache.ContainsKey(it.KeyTable))
                    ar[idx] = cache[it.KeyTable];
                else
                    cache[it.KeyTable] = ar[idx];
            }
            return ar;
        }
        public static ArrayList retrieve(String where, String[] otherTables, String[] otherTableAlias)
        {
            ArrayList ar = PrinevikDBPublishingDetail.baseRetrieve(where, "PublishingDetail", otherTables, otherTableAlias);
            for (int idx = 0; idx < ar.Count; idx++)
            {
                PrinevikDBPublishingDetail it = (PrinevikDBPublishingDetail)ar[idx];
                if (cache.ContainsKey(it.KeyTable))
                    ar[idx] = cache[it.KeyTable];
                else
                    cache[it.KeyTable] = ar[idx];
            }
            return ar;
        }
        /// <summary>
        /// Null when no row matches; otherwise the cached instance for that key if there is one,
        /// and the loaded row is added to the cache if not.
        /// </summary>
        public static PrinevikDBPublishingDetail retrieveA(String where)
        {
            PrinevikDBPublishingDetail detail = (PrinevikDBPublishingDetail)PrinevikDBPublishingDetail.baseRetrieveA(where, "PublishingDetail");
            if (detail == null)
                return null;
            if (cache.ContainsKey(detail.KeyTable))
                detail = (PrinevikDBPublishingDetail)cache[detail.KeyTable];
            else
                cache[detail.KeyTable] = detail;
            return detail;
        }
        /// <summary>
        /// Keys below 1 return null without a query; a cache hit skips the database.
        /// </summary>
        public static PrinevikDBPublishingDetail retrieveAForKey(int keyTable)
        {
            if (keyTable < 1)
                return null;
            if (cache.ContainsKey(keyTable))
                return (PrinevikDBPublishingDetail)cache[keyTable];
            PrinevikDBPublishingDetail detail = (PrinevikDBPublishingDetail)PrinevikDBPublishingDetail.baseRetrieveA("KeyTable = " + keyTable, "PublishingDetail");
            if (detail == null)
                return null;
            cache[keyTable] = detail;
            return detail;
        }
        #endregion
        #endregion
        /// <summary>
        /// One adapter for the PublishingDetail table, shared by all instances and returned by the
        /// three overrides below.
        /// </summary>
        private static Database.PrinevikDataAdapter dbAdapter = Database.PrinevikDataAdapter.Get("PublishingDetail");
        internal override string[] getFieldNames()
        {
            return dbAdapter.FieldNames;
        }
        internal override string getTableName()
        {
            return dbAdapter.TableName;
        }
        internal override Database.PrinevikDataAdapter getDataAdapter()
        {
            return dbAdapter;
        }
    }
}
