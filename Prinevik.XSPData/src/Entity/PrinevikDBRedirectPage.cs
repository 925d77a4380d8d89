/*
 * Represents a site's redirect page: a named page with its own body HTML that sends the visitor
 * on, after a delay, to an affiliate, another web page or a free-text URL. UrlRedirectFormat and
 * getTypeText choose the destination in the same order: affiliate first, then web page, then the
 * stored text. doRenamesX rewrites a file name across the site's stored HTML and collects the
 * objects it changed. Loading, caching by KeyTable and lazy linking of site, target page and
 * affiliate follow the same pattern as the other entity classes here. readExternal reads back
 * exactly what writeExternalForCrc writes.
 */
using System.IO;
using System;
using System.Windows.Forms;
using System.Collections;
using System.Data;
using Prinevik.XSPData.Database;
namespace Prinevik.XSPData.Entity
{
    public sealed class PrinevikDBRedirectPage : PrinevikDBEntity
    {
        /// <summary>
        /// Replaces every occurrence of oldFileName with newName in the bodies of the site's web
        /// pages and redirect pages, in its popups, in its contact, privacy and site map HTML, and
        /// in five site design sections, adding each changed object to al. Matching is a plain
        /// substring test, so a.htm also matches inside data.htm. ws is added once per changed
        /// field, so al can hold it several times.
        /// </summary>
        public void doRenamesX(ArrayList al, PrinevikDBWebSite ws, String oldFileName, String newName)
        {
            foreach (PrinevikDBWebPage wp in ws.WebPages)
                if (wp.BodyHtml.IndexOf(oldFileName) > -1)
                {
                    wp.BodyHtml = wp.BodyHtml.Replace(oldFileName, newName);
                    al.Add(wp);
                }
            foreach (PrinevikDBRedirectPage rp in ws.RedirectPages)
                if (rp.BodyHtml.IndexOf(oldFileName) > -1)
                {
                    rp.BodyHtml = rp.BodyHtml.Replace(oldFileName, newName);
                    al.Add(rp);
                }
            foreach (PrinevikDBPopup pu in ws.Popups)
                if (pu.Html.IndexOf(oldFileName) > -1)
                {
                    pu.Html = pu.Html.Replace(oldFileName, newName);
                    al.Add(pu);
                }
            if (ws.ContactHtml.IndexOf(oldFileName) > -1)
            {
                ws.ContactHtml = ws.ContactHtml.Replace(oldFileName, newName);
                al.Add(ws);
            }
            if (ws.PrivacyHtml.IndexOf(oldFileName) > -1)
            {
                ws.PrivacyHtml = ws.PrivacyHtml.Replace(oldFileName, newName);
                al.Add(ws);
            }
            if (ws.SiteMapHtml.IndexOf(oldFileName) > -1)
            {
                ws.SiteMapHtml = ws.SiteMapHtml.Replace(oldFileName, newName);
                al.Add(ws);
            }
            // The design HTML is edited in place through ws.SiteDesign, but the entry added to al
            // is ws itself, not the design object.
            if (ws.SiteDesign.BodyFooterTopHtml.IndexOf(oldFileName) > -1)
            {
                ws.SiteDesign.BodyFooterTopHtml = ws.SiteDesign.BodyFooterTopHtml.Replace(oldFileName, newName);
                al.Add(ws);
            }
            if (ws.SiteDesign.FooterTopHtml.IndexOf(oldFileName) > -1)
            {
                ws.SiteDesign.FooterTopHtml = ws.SiteDesign.FooterTopHtml.Replace(oldFileName, newName);
                al.Add(ws);
            }
            if (ws.SiteDesign.HeaderHtml.IndexOf(oldFileName) > -1)
            {
                ws.SiteDesign.HeaderHtml = ws.SiteDesign.HeaderHtml.Replace(oldFileName, newName);
                al.Add(ws);
            }
            if (ws.SiteDesign.LeftTopHtml.IndexOf(oldFileName) > -1)
            {
                ws.SiteDesign.LeftTopHtml = ws.SiteDesign.LeftTopHtml.Replace(oldFileName, newName);
                al.Add(ws);
            }
            if (ws.SiteDesign.RightHandHtml.IndexOf(oldFileName) > -1)
            {
                ws.SiteDesign.RightHandHtml = ws.SiteDesign.RightHandHtml.Replace(oldFileName, newName);
                al.Add(ws);
            }
        }

        public String getHtmlFileName()
        {
            // Trimmed page name, a dot and the site's extension are passed through the web page
            // type's file name rule, using the first character of the site's space setting. The
            // result is lowercased if the site asks for it, so ABOUT.HTML becomes about.html.
            String retMe = PageName.Trim() + "." + WebSite.FileNameExtension;
            retMe = PrinevikDBWebPage.getValidFileName(retMe, WebSite.FileNameSpaceCharacter[0]);
            if (WebSite.ConvertFileNamesToLower)
                retMe = retMe.ToLower();
            return retMe;
        }

        public String UrlRedirectFormat
        {
            get
            {
                // An affiliate target wins over a page target, which wins over the free text;
                // getTypeText follows the same order.
                if (Affiliate_Target != null) return Affiliate_Target.getFullyQualifiedUrl();
                if (WebPage_Target != null)
                {
                    // A page on the same site is linked by its bare file name, and a page on
                    // another site by its full path.
                    if (WebPage_Target.WebSite == WebSite)
                        return WebPage_Target.getHtmlFileName();
                    else
                        return WebPage_Target.getHtmlFullPath();
                }
                if (urlRedirect.Length == 0) return "/";
                if (urlRedirect.IndexOf(":") > 0) return urlRedirect;
                return "http://" + urlRedirect;
            }
        }

        /// <summary>
        /// Layout selector for a four-column row: name, delay, destination and type.
        /// </summary>
        public const int LISTVIEWTYPE_NAME_DELAY_URL_TYPE = 2;
        /// <summary>
        /// The default layout shows only the page name; unknown types go to the base class.
        /// </summary>
        public override ListViewItem getListViewItem(int type)
        {
            switch (type)
            {
                default:
                    return base.getListViewItem(type);
                case LISTVIEWTYPE_DEFAULT:
                    return new ListViewItem(PageName);
                case LISTVIEWTYPE_NAME_DELAY_URL_TYPE:
                    return new ListViewItem(new String[] { PageName, getDelayText(), UrlRedirectFormat, getTypeText() });
            }
        }

        /// <summary>
        /// 1 takes the singular form, 0 and the -1 default both read Instant, and 5 gives 5
        /// seconds.
        /// </summary>
        private String getDelayText()
        {
            if (delay == 1)
                return "1 second";
            if (delay < 1)
                return "Instant";
            return delay.ToString() + " seconds";
        }

        private String getTypeText()
        {
            if (Affiliate_Target != null)
                return "Affiliate: " + Affiliate_Target.Name;
            else if (WebPage_Target != null)
                return "XSite Pro Page";
            else
                return "Free Text";
        }

        public String Tag
        {
            get
            {
                return createTag(KeyTable);
            }
        }

        /// <summary>
        /// Builds the placeholder token from a key; for example, key 42 gives {*REDIRECT_42*}.
        /// </summary>
        public static String createTag(int key)
        {
            return "{*REDIRECT_" + key + "*}";
        }

        /// <summary>
        /// -1 marks no site, no delay and no target; the two target keys decide which destination
        /// UrlRedirectFormat picks.
        /// </summary>
        private int keyWebSite = -1;
        private String pageName = "";
        private int delay = -1;
        private String urlRedirect = "";
        private String bodyHtml = "";
        private int keyWebPage_Target = -1;
        private int keyAffiliate_Target = -1;
        static private PrinevikDataAdapter dbAdapter = PrinevikDataAdapter.Get("RedirectPage");
        /// <summary>
        /// Per-type map from KeyTable to the shared instance, filled by every retrieve method.
        /// </summary>
        static private Hashtable cache = new Hashtable();

        private PrinevikDBWebSite webSite = null;
        /// <summary>
        /// Lazily loaded counterparts of the two target keys; null until first read or after the
        /// key moves.
        /// </summary>
        private PrinevikDBWebPage webPage_Target = null;
        private PrinevikDBAffiliate affiliate_Target = null;
        public PrinevikDBRedirectPage() : base()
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
                // Drops the loaded site only if it no longer matches, so the getter reloads the
                // right one.
                if (webSite != null && webSite.KeyTable != keyWebSite) webSite = null;
            }
        }

        public PrinevikDBWebSite WebSite
        {
            get
            {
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

        public String PageName
        {
            get
            {
                return pageName;
            }
            set
            {
                if (value == null) pageName = ""; else pageName = value;
            }
        }

        public Int32 Delay
        {
            get
            {
                return delay;
            }
            set
            {
                delay = value;
            }
        }

        public String UrlRedirect
        {
            get
            {
                return urlRedirect;
            }
            set
            {
                if (value == null) urlRedirect = ""; else urlRedirect = value;
            }
        }

        public String BodyHtml
        {
            get
            {
                return bodyHtml;
            }
            set
            {
                if (value == null) bodyHtml = ""; else bodyHtml = value;
            }
        }

        public Int32 KeyWebPage_Target
        {
            get
            {
                return keyWebPage_Target;
            }
            set
            {
                keyWebPage_Target = value;
                // Clears the loaded page when the key moves to a different page, so WebPage_Target
                // reloads.
                if (webPage_Target != null && webPage_Target.KeyTable != keyWebPage_Target) webPage_Target = null;
            }
        }

        public PrinevikDBWebPage WebPage_Target
        {
            get
            {
                // Loads the page on first access through the page type's key lookup and keeps it.
                if (webPage_Target == null) webPage_Target = PrinevikDBWebPage.retrieveAForKey(keyWebPage_Target);
                return webPage_Target;
            }
            set
            {
                webPage_Target = value;
                // Assigning null resets the key to -1.
                if (value != null) keyWebPage_Target = value.KeyTable;
                else keyWebPage_Target = -1;
            }
        }

        public Int32 KeyAffiliate_Target
        {
            get
            {
                return keyAffiliate_Target;
            }
            set
            {
                keyAffiliate_Target = value;
                // Clears the loaded affiliate when the key changes, so the getter reloads it.
                if (affiliate_Target != null && affiliate_Target.KeyTable != keyAffiliate_Target) affiliate_Target = null;
            }
        }

        public PrinevikDBAffiliate Affiliate_Target
        {
            get
            {
                // Loads the affiliate on first access and keeps it; UrlRedirectFormat and
                // getTypeText both go through this getter.
                if (affiliate_Target == null) affiliate_Target = PrinevikDBAffiliate.retrieveAForKey(keyAffiliate_Target);
                return affiliate_Target;
            }
            set
            {
                affiliate_Target = value;
                if (value != null) keyAffiliate_Target = value.KeyTable;
                else keyAffiliate_Target = -1;
            }
        }

        public override PrinevikDBEntity factory()
        {
            return new PrinevikDBRedirectPage();
        }

        internal override void setWholeRow(PrinevikDataReader reader)
        {
            base.setWholeRow(reader);
            // Columns 1 to 7 are read in table order after the base class part, and text is
            // trimmed.
            keyWebSite = reader.GetInt32(1);
            pageName = reader.GetString(2).Trim();
            delay = reader.GetInt32(3);
            urlRedirect = reader.GetString(4).Trim();
            bodyHtml = reader.GetString(5).Trim();
            keyWebPage_Target = reader.GetInt32(6);
            keyAffiliate_Target = reader.GetInt32(7);
        }

        /// <summary>
        /// Reads fields in exactly the order writeExternalForCrc writes them, after the base class
        /// part, so changing one side alone breaks the round trip. Strings are trimmed as they are
        /// when loaded from the database.
        /// </summary>
        public override void readExternal(BinaryReader reader)
        {
            base.readExternal(reader);
            keyWebSite = reader.ReadInt32();
            pageName = reader.ReadString().Trim();
            delay = reader.ReadInt32();
            urlRedirect = reader.ReadString().Trim();
            bodyHtml = reader.ReadString().Trim();
            keyWebPage_Target = reader.ReadInt32();
            keyAffiliate_Target = reader.ReadInt32();
        }

        public override void writeExternal(BinaryWriter writer)
        {
            base.writeExternal(writer);
            writeExternalForCrc(writer);
        }

        /// <summary>
        /// Fixed field order shared with readExternal; reordering here means reordering there too.
        /// </summary>
        protected override void writeExternalForCrc(BinaryWriter writer)
        {
            writer.Write(keyWebSite);
            writer.Write(pageName);
            writer.Write(delay);
            writer.Write(urlRedirect);
            writer.Write(bodyHtml);
            writer.Write(keyWebPage_Target);
            writer.Write(keyAffiliate_Target);
            return;
        }

        internal override Hashtable getCache()
        {
            return cache;
        }

        public static ArrayList retrieve(String where)
        {
            // Rows already cached are swapped for the cached instance and new ones are added, so
            // each key maps to one shared object and in-memory values win.
            ArrayList returnMe = baseRetrieve(where, "RedirectPage");
            for (int i = 0; i < returnMe.Count; i++)
            {
                PrinevikDBRedirectPage t = (PrinevikDBRedirectPage)returnMe[i];
                if (cache.ContainsKey(t.KeyTable))
                    returnMe[i] = cache[t.KeyTable];
                else
                    cache[t.KeyTable] = returnMe[i];
            }
            return returnMe;
        }

        public static ArrayList retrieve(String where, String[] otherTables)
        {
            ArrayList returnMe = baseRetrieve(where, "RedirectPage", otherTables);
            for (int i = 0; i < returnMe.Count; i++)
            {
                PrinevikDBRedirectPage t = (PrinevikDBRedirectPage)returnMe[i];
                if (cache.ContainsKey(t.KeyTable))
                    returnMe[i] = cache[t.KeyTable];
                else
                    cache[t.KeyTable] = returnMe[i];
            }
            return returnMe;
        }

        public static ArrayList retrieve(String where, String[] otherTables, String[] otherTableAlias)
        {
            ArrayList returnMe = baseRetrieve(where, "RedirectPage", otherTables, otherTableAlias);
            for (int i = 0; i < returnMe.Count; i++)
            {
                PrinevikDBRedirectPage t = (PrinevikDBRedirectPage)returnMe[i];
                if (cache.ContainsKey(t.KeyTable))
                    returnMe[i] = cache[t.KeyTable];
                else
                    cache[t.KeyTable] = returnMe[i];
            }
            return returnMe;
        }

        public static PrinevikDBRedirectPage retrieveA(String where)
        {
            // Null when nothing matches; otherwise the cached instance for that key, if any,
            // replaces the fresh one.
            PrinevikDBRedirectPage returnMe = (PrinevikDBRedirectPage)baseRetrieveA(where, "RedirectPage");
            if (returnMe == null) return null;
            else
            {
                if (cache.ContainsKey(returnMe.KeyTable))
                    returnMe = (PrinevikDBRedirectPage)cache[returnMe.KeyTable];
                else
                    cache[returnMe.KeyTable] = returnMe;
                return returnMe;
            }
        }

        public static PrinevikDBRedirectPage retrieveAForKey(int keyTable)
        {
            // Keys below 1, including the -1 default, return null without a query. For key 7, a
            // cache miss queries KeyTable = 7, and a missing row is not cached.
            if (keyTable < 1) return null;
            if (cache.ContainsKey(keyTable))
                return (PrinevikDBRedirectPage)cache[keyTable];
            else
            {
                PrinevikDBRedirectPage newEntity = (PrinevikDBRedirectPage)baseRetrieveA("KeyTable = " + keyTable, "RedirectPage");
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
