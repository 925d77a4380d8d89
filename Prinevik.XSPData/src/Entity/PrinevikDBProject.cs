/*
 * Loads, caches, displays, serializes and deletes project records and the websites that belong to
 * them. A project's website list is read lazily from the database the first time WebSites is
 * touched, and each site gets a back-reference to the project. The site and page counts are kept
 * as fields; when they are -1 or when needsSaving runs with the list loaded, setCachedData
 * recomputes them from the websites and may save the record. Static retrieve methods route every
 * loaded row through one shared cache keyed by KeyTable, so each key maps to one in-memory object.
 */
using System;
using System.Data.Common;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Prinevik.XSPData.Database;

namespace Prinevik.XSPData.Entity
{
    public sealed class PrinevikDBProject : PrinevikDBEntity
    {
        /// <summary>
        /// Column layouts for getListViewItem; LISTVIEWTYPE_DEFAULT comes from the base class.
        /// </summary>
        public const int LISTVIEWTYPE_NAME_SITECOUNT_MODIFIED_DESC = 1;
        public const int LISTVIEWTYPE_NAME_SITECOUNT_MODIFIED      = 2;

        #region DB Methods: Websites
        // WEBSITES
        private ArrayList websites = null;
        /// <summary>
        /// Stays null until first read, then loads every website whose KeyProject matches this
        /// record, points each one back at this project and sorts the list by Name in memory; later
        /// reads return the same list without another query.
        /// </summary>
        public ArrayList WebSites {
            get {
                if (websites == null)
                {
                    Console.WriteLine("GETTING WEBSITES FOR " + this.Name);
                    websites = PrinevikDBWebSite.retrieve("KeyProject = " + KeyTable + " ORDER BY Name");
                    foreach (PrinevikDBWebSite ws in websites)
                        ws.Project = this;
                    websites.Sort(new PrinevikComparer("Name"));
                }
                return websites;
            }
        }
        public void addWebsite(PrinevikDBWebSite ws)
        {            
            // Going through WebSites loads the stored sites first, so an added site joins the full
            // list and is not replaced by a later lazy load.
            this.WebSites.Add(ws);
            ws.Project = this;
            this.WebSites.Sort(new PrinevikComparer("Name"));
        }
        /// <summary>
        /// Linear scan over the loaded list (loading it if needed); returns null when no site has
        /// that key.
        /// </summary>
        public PrinevikDBWebSite findWebsite(int keyWebsite)
        {
            foreach (PrinevikDBWebSite ws in this.WebSites)
                if (ws.KeyTable == keyWebsite)
                    return ws;
            return null;
        }
        /// <summary>
        /// Only takes the site out of the in-memory list; the site's Project reference and its
        /// stored row are left as they are.
        /// </summary>
        public void removeWebsite(PrinevikDBWebSite ws)
        {
            this.WebSites.Remove(ws);
        }
        #endregion
        #region Delete
        /// <summary>
        /// Deletes each website and then the project's folder under SiteFolder, ignoring any
        /// exception from either, so a failed child or a missing folder never stops the project row
        /// itself from being deleted; the result is base.delete's.
        /// </summary>
        public override bool delete()
        {
            foreach (PrinevikDBWebSite ws in WebSites)
            {
                try
                {
                    ws.delete();
                }
                catch (Exception) {/*Nothing*/}
            }
            try
            {
                System.IO.Directory.Delete(PrinevikData.the.SiteFolder + @"\" + KeyTable,true);
            }
            catch (Exception) {/*Nothing*/}
            return base.delete();
        }
        #endregion
        #region Other Methods
        public override ListViewItem getListViewItem(int type)
        {
            // Reading NumberOfWebSites here can recompute the counts and save the record when they
            // are still -1; unknown types fall through to the base class.
            switch (type)
            {
                case LISTVIEWTYPE_DEFAULT:
                    return new ListViewItem(Name);
                case LISTVIEWTYPE_NAME_SITECOUNT_MODIFIED:
                String[] items2 = new String[3] { Name, NumberOfWebSites.ToString(), DtModifiedDesc };
                    return new ListViewItem(items2);
                case LISTVIEWTYPE_NAME_SITECOUNT_MODIFIED_DESC:
                String[] items3 = new String[4] { Name, NumberOfWebSites.ToString(), DtModifiedDesc,description };
                    return new ListViewItem(items3);

            }
            return base.getListViewItem(type);
        }
        /// <summary>
        /// Compares only the date part, so any time earlier today gives "Today" and any time
        /// yesterday gives "Yesterday"; older dates show day, abbreviated month and four-digit
        /// year.
        /// </summary>
        public String DtModifiedDesc
        {
            get { return (this.DtModified.Date == DateTime.Today ? "Today" :(  this.DtModified.Date == DateTime.Today.AddDays(-1) ? "Yesterday" :  this.DtModified.ToString("dd MMM yyyy"))); }
        }
        public String DtGeneratedDesc
        {
            get { return (this.DtGenerated.Date == DateTime.Today ? "Today" : (this.DtGenerated.Date == DateTime.Today.AddDays(-1) ? "Yesterday" : this.DtGenerated.ToString("dd MMM yyyy"))); }
        }
        public override string ToString()
        {
            return Name;
        }
        /// <summary>
        /// True as soon as one website reports Live; loads the website list if it is not loaded
        /// yet, and is false for a project with no sites.
        /// </summary>
        public bool Live
        {
            get
            {
                foreach (PrinevikDBWebSite ws in this.WebSites)
                    if (ws.Live)
                        return true;
                return false;
            }
        }
        /// <summary>
        /// Stamps a new project with the current time for both generated and modified dates.
        /// </summary>
        public void setDefaults()
        {
            this.metaKeyWords = "";
            this.dtGenerated = DateTime.Now;
            this.dtModified = DateTime.Now;
        }
        #endregion

        #region Fields    
        private String name = "";
        private String description = "";
        private String objectives = "";
        private String notes = "";
        private String metaKeyWords = "";
        /// <summary>
        /// DateTime.MaxValue marks a date that has never been set; setDefaults or a database row
        /// replaces it.
        /// </summary>
        private DateTime dtGenerated = DateTime.MaxValue;
        private DateTime dtModified = DateTime.MaxValue;
        /// <summary>
        /// -1 means the count has not been worked out yet; NumberOfWebSites and NumberOfWebPages
        /// then compute it through setCachedData.
        /// </summary>
        private int numberOfWebSitesDB = -1;
        private int numberOfWebPagesDB = -1;
        #endregion
        #region Methods
        public PrinevikDBProject() { }
        public String Name
        {
            get { return this.name; }
            set { if (value == null) this.name = ""; else this.name = value; }
        }
        public String Description
        {
            get { return this.description; }
            set { if (value == null) this.description = ""; else this.description = value; }
        }
        public String Objectives
        {
            get { return this.objectives; }
            set { if (value == null) this.objectives = ""; else this.objectives = value; }
        }
        public String Notes
        {
            get { return this.notes; }
            set { if (value == null) this.notes = ""; else this.notes = value; }
        }
        public String MetaKeyWords
        {
            get { return this.metaKeyWords; }
            set { if (value == null) this.metaKeyWords = ""; else this.metaKeyWords = value; }
        }
        public DateTime DtGenerated
        {
            get { return this.dtGenerated; }
            set { this.dtGenerated = value; }
        }
        public DateTime DtModified
        {
            get { return this.dtModified; }
            set { this.dtModified = value; }
        }
        public int NumberOfWebSitesDB
        {
            get { return this.numberOfWebSitesDB; }
            set { this.numberOfWebSitesDB = value; }
        }
        public int NumberOfWebPagesDB
        {
            get { return this.numberOfWebPagesDB; }
            set { this.numberOfWebPagesDB = value; }
        }
        public override PrinevikDBEntity factory()
        {
            return new PrinevikDBProject();
        }

        /// <summary>
        /// Column 0 is left to the base class; columns 1 to 9 are read by fixed index in this
        /// order, so the query's column order has to match, and strings are trimmed on load.
        /// </summary>
        internal override void setWholeRow(PrinevikDataReader reader)
        {
            base.setWholeRow(reader);
            this.name = reader.GetString(1).Trim();
            this.description = reader.GetString(2).Trim();
            this.objectives = reader.GetString(3).Trim();
            this.notes = reader.GetString(4).Trim();
            this.metaKeyWords = reader.GetString(5).Trim();
            this.dtGenerated = reader.GetDateTime(6);
            this.dtModified = reader.GetDateTime(7);
            this.numberOfWebSitesDB = reader.GetInt32(8);
            this.numberOfWebPagesDB = reader.GetInt32(9);
        }
        #region IExternalizable
        /// <summary>
        /// The base data comes first, then the same field sequence that writeExternalForCrc uses,
        /// so the export and the CRC cover the same project fields in the same order.
        /// </summary>
        public override void writeExternal(BinaryWriter writer)
        {
            base.writeExternal(writer);
            writeExternalForCrc(writer);
        }
        protected override void writeExternalForCrc(BinaryWriter writer)
        {
            writer.Write(this.name);
            writer.Write(this.description);
            writer.Write(this.objectives);
            writer.Write(this.notes);
            writer.Write(this.metaKeyWords);
            writer.Write(this.dtGenerated.Ticks);
            writer.Write(this.dtModified.Ticks);
            writer.Write(this.numberOfWebSitesDB);
            writer.Write(this.numberOfWebPagesDB);
        }
        #endregion
        #endregion
        #region Static Methods
        #region Retrieve(s)

        /// <summary>
        /// Shared by every project instance and keyed by KeyTable; entries are added by the
        /// retrieve methods and never removed here.
        /// </summary>
        private static Hashtable cache = new Hashtable();
        internal override Hashtable getCache()
        {
            return cache;
        }

        /// <summary>
        /// When a key is already cached, the freshly loaded object is swapped for the cached one,
        /// so in-memory edits on the cached object win over the database values just read; new keys
        /// are added to the cache.
        /// </summary>
        public static ArrayList retrieve(String where) {
            ArrayList ar = PrinevikDBProject.baseRetrieve(where,"Project");
            for(int idx = 0; idx < ar.Count; idx++) {
                PrinevikDBProject it = (PrinevikDBProject)ar[idx];
                if (cache.ContainsKey(it.KeyTable))
                    ar[idx] = cache[it.KeyTable];
                else 
                    cache[it.KeyTable] = ar[idx];
            }                
            return ar;
        }
        public static ArrayList retrieve(String where, String[] otherTables) {
            ArrayList ar = PrinevikDBProject.baseRetrieve(where,"Project",otherTables);
            for(int idx = 0; idx < ar.Count; idx++) {
                PrinevikDBProject it = (PrinevikDBProject)ar[idx];
                if (cache.ContainsKey(it.KeyTable))
                    ar[idx] = cache[it.KeyTable];
                else 
                    cache[it.KeyTable] = ar[idx];
            }                
            return ar;
        }
        public static ArrayList retrieve(String where, String[] otherTables, String[] otherTableAlias) {
        ArrayList ar = PrinevikDBProject.baseRetrieve(where,"Project",otherTables,otherTableAlias);
        for(int idx = 0; idx < ar.Count; idx++) {
            PrinevikDBProject it = (PrinevikDBProject)ar[idx];
            if (cache.ContainsKey(it.KeyTable))
                ar[idx] = cache[it.KeyTable];
            else 
                cache[it.KeyTable] = ar[idx];
        }                
        return ar;
        }
        public static PrinevikDBProject retrieveA(String where)
        {
            PrinevikDBProject project = (PrinevikDBProject)PrinevikDBProject.baseRetrieveA(where,"Project");
            if (project == null)
                return null;
            if (cache.ContainsKey(project.KeyTable))
                project = (PrinevikDBProject)cache[project.KeyTable];
            else
                cache[project.KeyTable] = project;
            return project;
        }
        /// <summary>
        /// Keys below 1 return null without a query; a cache hit also skips the database.
        /// </summary>
        public static PrinevikDBProject retrieveAForKey(int keyTable)
        {
            if (keyTable < 1)
                return null;
            if (cache.ContainsKey(keyTable))
                return (PrinevikDBProject)cache[keyTable];
            PrinevikDBProject project =  (PrinevikDBProject)PrinevikDBProject.baseRetrieveA("KeyTable = " + keyTable,"Project");
            if (project == null)
                return null;
            cache[keyTable] = project;
            return project;
        }
        #endregion
        #endregion
        #region Non static methods
        private static Database.PrinevikDataAdapter dbAdapter = Database.PrinevikDataAdapter.Get("Project");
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

        /// <summary>
        /// With the website list loaded, the counts are refreshed before the base check, and that
        /// refresh may save on its own; fromSetCached is true when setCachedData is the caller,
        /// which stops the two methods from calling each other without end.
        /// </summary>
        private bool needsSaving(bool fromSetCached)
        {
            if (!fromSetCached && websites != null)
                this.setCachedData();
            if (base.needsSaving())
                return true;
            return false;
        }

        public void setCachedData()
        {
            // Decided before the counts change: only an existing record with no other pending
            // change is saved, so storing the new counts never also commits unrelated unsaved
            // edits.
            bool shouldSave = this.IsNewRecord == false && this.needsSaving(true) == false;
            // For example, two sites with PageCountTotal 3 and 5 give a site count of 2 and a page
            // count of 8.
            this.numberOfWebSitesDB = WebSites.Count;
            this.numberOfWebPagesDB = 0;
            foreach (PrinevikDBWebSite ws in WebSites)
                this.numberOfWebPagesDB += ws.PageCountTotal;
            if (shouldSave)
                this.save();
        }
        public int NumberOfWebSites
        {
            get
            {
                // A -1 count triggers a recount, and an existing record is then saved so the
                // stored count is filled in.
                if (this.numberOfWebSitesDB == -1)
                {
                    setCachedData();
                    if (this.IsNewRecord == false)
                        this.save();
                }
                return this.numberOfWebSitesDB;
            }
        }
        public int NumberOfWebPages
        {
            get
            {
                if (this.numberOfWebPagesDB == -1)
                {
                    setCachedData();
                    if (this.IsNewRecord == false)
                        this.save();
                }
                return this.numberOfWebPagesDB;
            }
        }
        /// <summary>
        /// Public form always lets the website counts refresh before checking for changes.
        /// </summary>
        public override bool needsSaving()
        {
            return needsSaving(false);
        }
        #endregion
    }
}
