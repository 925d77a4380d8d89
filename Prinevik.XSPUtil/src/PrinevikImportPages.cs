/*
 * Imports HTML-like files from one folder as pages of a site and copies the local images they
 * reference into the site's data folder. doImport lists the candidate files, asks before replacing
 * any page that already has the same file name, then calls importPage once per file. importPage
 * hides scripts behind placeholders, parses the markup with mshtml, rewrites image sources through
 * doImageCheck, optionally trims staff-copy layout or merges continuation files into the page
 * before them, applies the site's import preset for description, keywords and extra HTML, and
 * saves. The token replacer created in doImport must exist before importPage runs, and the
 * imagePaths cache and prevPage/prevYes state carry over from one importPage call to the next.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Prinevik.XSPData.Database;
using Prinevik.XSPData.Entity;
using Prinevik.XSPData;
using System.Windows.Forms;
using mshtml;
using System.Web;

namespace Prinevik.XSPUtil
{
    public class PrinevikImportPages
    {
        /// <summary>
        /// Handed to the token replacer before importing and read back afterwards, so a directory
        /// the replacer chooses is kept for the next import done with this object.
        /// </summary>
        public string RandomImageDirectory
        {
            get { return randomImageDirectory; }
            set { randomImageDirectory = value; }
        }

        /// <summary>
        /// Each flag below is copied unchanged onto every page that importPage creates or
        /// overwrites; ReadyToPublish becomes the page's Finished flag.
        /// </summary>
        private bool readyToPublish;
        public bool ReadyToPublish
        {
            get { return readyToPublish; }
            set { readyToPublish = value; }
        }

        private bool showOnMenu;
        public bool ShowOnMenu
        {
            get { return showOnMenu; }
            set { showOnMenu = value; }
        }

        private bool showOnSiteMap;
        public bool ShowOnSiteMap
        {
            get { return showOnSiteMap; }
            set { showOnSiteMap = value; }
        }

        private bool showOnBodyFooter;
        public bool ShowOnBodyFooter
        {
            get { return showOnBodyFooter; }
            set { showOnBodyFooter = value; }
        }

        private bool showOnPageFooter;
        public bool ShowOnPageFooter
        {
            get { return showOnPageFooter; }
            set { showOnPageFooter = value; }
        }

        private bool useTemplate;
        public bool UseTemplate
        {
            get { return useTemplate; }
            set { useTemplate = value; }
        }

        private PrinevikDBWebSite ws = null;
        private string importDirectory = null;
        private PrinevikDBWebPage parentPage = null;
        private Hashtable renames = new Hashtable(30);
        /// <summary>
        /// Maps an image source exactly as found in the HTML to the value it was rewritten to, so
        /// each distinct source is checked and copied only once per object, even across pages.
        /// </summary>
        private Hashtable imagePaths = new Hashtable();
        private string randomImageDirectory = "";
        private PrinevikTokenReplacer tr = null;
        /// <summary>
        /// The last page saved and whether the user already agreed to merge continuation files into
        /// it; both are used only in staff copy mode.
        /// </summary>
        private PrinevikDBWebPage prevPage = null;
        private bool prevYes = false;

        public PrinevikImportPages(PrinevikDBWebSite ws, string importDirectory, PrinevikDBWebPage parentPage)
        {
            this.ws = ws;
            this.importDirectory = importDirectory;
            this.parentPage = parentPage;
        }

        public void renameFile(string oldName, string newName)
        {
            renames[oldName] = newName;
        }

        /// <summary>
        /// Returns the number of files imported; names of files the user declined or whose import
        /// threw are added to failures. The loop over existing pages asks only about files that
        /// would overwrite a page: No skips that file, NoAll skips it and every later clash without
        /// asking, YesAll stops asking so the rest import, and Cancel hides the progress window and
        /// returns 0 with nothing imported.
        /// </summary>
        public int doImport(ArrayList failures)
        {
            frmLoading.ShowMessage("Importing...", "Initializing...", false);
            int successes = 0;

            ArrayList pagesToImport = getFilesToImport();
            string fileName;
            // Starting at No means the Cancel and YesAll checks below stay inert until a dialog
            // has actually been answered.
            frmYesNoAll.DialogResultX result = frmYesNoAll.DialogResultX.No;

            foreach (PrinevikDBWebPage wp in ws.WebPages)
            {
                fileName = wp.getHtmlFileName();
                if (pagesToImport.Contains(fileName))
                {
                    if (result == frmYesNoAll.DialogResultX.NoAll)
                    {
                        failures.Add(fileName);
                        pagesToImport.Remove(fileName);
                        continue;
                    }
                    result = frmYesNoAll.getResult(fileName, frmLoading.theIWin32Window);
                    if (result == frmYesNoAll.DialogResultX.NoAll || result == frmYesNoAll.DialogResultX.No)
                    {
                        failures.Add(fileName);
                        pagesToImport.Remove(fileName);
                        continue;
                    }
                }

                if (result == frmYesNoAll.DialogResultX.Cancel)
                {
                    frmLoading.HideMessage();
                    return 0;
                }
                if (result == frmYesNoAll.DialogResultX.YesAll)
                {
                    break;
                }
            }

            if (pagesToImport.Count > 0)
            {
                // importPage uses tr without a null check, so it must be created here; the import
                // loop only runs when the list is non-empty, which is exactly when this runs.
                tr = new PrinevikTokenReplacer();
                tr.RandomImageDirectory = RandomImageDirectory;
                tr.ImageAdded += new PrinevikTokenReplacer.ImageAddedEventHandler(tr_ImageAdded);
            }
            foreach (string fileToImport in pagesToImport)
                if (importPage(Path.Combine(importDirectory, fileToImport)))
                    successes++;
                else
                    failures.Add(Path.GetFileName(fileToImport));

            if (tr != null)
                RandomImageDirectory = tr.RandomImageDirectory;

            frmLoading.HideMessage();
            return successes;
        }


        /// <summary>
        /// Returns bare file names, sorted, which doImport matches against each page's HTML file
        /// name. A three-letter pattern such as *.htm also returns .html files on Windows, so one
        /// name can be listed twice before ArrayListDeDupe.Ordered is applied.
        /// </summary>
        private ArrayList getFilesToImport()
        {
            ArrayList allFiles = new ArrayList(300);
            foreach (string key in Directory.GetFiles(importDirectory, "*.html"))
                allFiles.Add(Path.GetFileName(key));
            foreach (string key in Directory.GetFiles(importDirectory, "*.htm"))
                allFiles.Add(Path.GetFileName(key));
            foreach (string key in Directory.GetFiles(importDirectory, "*.php"))
                allFiles.Add(Path.GetFileName(key));
            foreach (string key in Directory.GetFiles(importDirectory, "*.asp"))
                allFiles.Add(Path.GetFileName(key));
            foreach (string key in Directory.GetFiles(importDirectory, "*.txt"))
                allFiles.Add(Path.GetFileName(key));
            ArrayListDeDupe.Ordered(allFiles);
            allFiles.Sort();
            return allFiles;
        }

        /// <summary>
        /// Returns false when any step throws, including reading the file or saving the page; a
        /// file merged into the previous page also returns true.
        /// </summary>
        private bool importPage(string filePath)
        {
            frmLoading.UpdateMessage(Path.GetFileNameWithoutExtension(filePath) + "...");

            try
            {
                string bodyHtml;
                using (StreamReader sr = new StreamReader(filePath))
                    bodyHtml = sr.ReadToEnd();

                string tmpBodyHtml = "";
                ArrayList scripts = new ArrayList();
                int eOpen;
                string tmpScript;

                // Extract all scripts so that they don't interfere with out manipulation of the HTML

                while (bodyHtml.Length > 0)
                {
                    // Each whole script element, from "<script" through "</script>" (9
                    // characters), is swapped for a numbered placeholder and stored in scripts.
                    // When eOpen is 0 the text already starts at a script, so nothing is copied
                    // before extracting it.
                    eOpen = bodyHtml.ToLower().IndexOf("<script");

                    if (eOpen > 0)
                    {
                        tmpBodyHtml += bodyHtml.Substring(0, eOpen);
                        bodyHtml = bodyHtml.Substring(eOpen);
                    }
                    else
                        if (eOpen == -1)
                        {
                            tmpBodyHtml += bodyHtml;
                            bodyHtml = "";
                            break;
                        }

                    // We are at the beginning of a script, so extract it and move on
                    eOpen = bodyHtml.ToLower().IndexOf("</script>");
                    if (eOpen == -1) //  bad page with a script tag it never closed
                    {
                        tmpBodyHtml += bodyHtml;
                        bodyHtml = "";
                        break;
                    }
                    tmpScript = bodyHtml.Substring(0, eOpen + 9);
                    // The index is padded to ten digits, so "XSP_JAVASCRIPT_0000000001" is never a
                    // prefix of "XSP_JAVASCRIPT_0000000010" and the later Replace cannot restore
                    // the wrong script.
                    tmpBodyHtml += "XSP_JAVASCRIPT_" + scripts.Count.ToString("D10");
                    scripts.Add(tmpScript);
                    bodyHtml = bodyHtml.Substring(eOpen + 9);
                }

                bodyHtml = tmpBodyHtml;
                 
                // Writing and then closing the document lets the images and body.all collections
                // below be read from the parsed markup.
                mshtml.IHTMLDocument2 doc = new mshtml.HTMLDocumentClass();
                doc.write(bodyHtml);
                doc.close();

                // Fix up images
                foreach (IHTMLImgElement img in doc.images)
                {
                    // Any "about:blank" text is removed from the source, and an image whose source
                    // ends up empty is left alone.
                    string src = img.src.Replace("about:blank" , "");

                    if (src.Length > 0)
                        img.src = doImageCheck(src);
                }

                // Fix up background images on tds and tables
                foreach (IHTMLElement elem in (IHTMLElementCollection)doc.body.all)
                {
                    // getAttribute gives back a string only when the element carries a background;
                    // anything else is skipped.
                    object o = elem.getAttribute("background", 0);
                    if (o is string)
                    {
                        string src = ((string)o).Replace("about:blank", "");
                        if (src.Length > 0)
                            elem.setAttribute("background", doImageCheck(src), 0);
                    }
                }

                // From here on only the body's markup is kept; the title and meta tags are still
                // read from doc further down.
                bodyHtml = doc.body.outerHTML;

                // if is XSP Staff Copy: remove the layout around main column
                if (PrinevikData.the.IsStaffCopy)
                {
                    string tmp = bodyHtml.ToLower();
                    int eStart = tmp.IndexOf("<td class=\"xsp_main_panel\">");
                    int eTemp = eStart + "<td class=\"xsp_main_panel\">".Length;
                    if (eStart == -1)
                    {
                        eStart = tmp.IndexOf("<td class=xsp_main_panel>");
                        eTemp = eStart + "<td class=xsp_main_panel>".Length;
                    }
                    // Finds the matching close of the main panel cell by counting nested cells.
                    // Example: in "<td class=xsp_main_panel><td>x</td>y</td>", the inner "<td"
                    // comes before the first "</td", so depth rises to 2; the next two closes
                    // bring it to 0, and the kept text is "<td>x</td>y". eEnd2 is set to eEnd
                    // after an open so the next close search starts past that nested tag.
                    if (eStart > -1)
                    {
                        int depth = 1;
                        int eEnd = eStart;
                        int eEnd2 = eEnd;
                        while (depth > 0)
                        {
                            eEnd = tmp.IndexOf("<td", eEnd + 1);
                            eEnd2 = tmp.IndexOf("</td", eEnd2 + 1);
                            if (eEnd2 == -1)  //  bad page that is missing a /td!!!!!
                            {
                                // With no closing tag left, everything after the opening tag is
                                // kept.
                                eEnd = tmp.Length;
                                break;
                            }
                            if (eEnd != -1 && eEnd2 > eEnd)
                            {
                                depth++;
                                eEnd2 = eEnd;
                            }
                            else
                            {
                                depth--;
                                eEnd = eEnd2;
                            }
                        }
                        bodyHtml = bodyHtml.Substring(eTemp, eEnd - eTemp);
                    }
                }

                // Replace scripts
                for (int n = 0; n < scripts.Count; n++)
                {
                    string s = "XSP_JAVASCRIPT_" + n.ToString("D10");
                    bodyHtml = bodyHtml.Replace(s, (string)scripts[n]);
                }

                string title = doc.title;
                if (title == null || title.Length == 0)
                {
                    // Example: "my_page-two.html" gets the title "my page two".
                    title = Path.GetFileNameWithoutExtension(filePath);
                    title = title.Replace("_", " ").Replace("-", " ");
                }


                // A file whose name begins with the previous page's name, such as "story2" after
                // "story", can be appended to that page after a page break marker. The question is
                // asked once per run of such files: after a Yes, later matches merge without
                // asking, and a file that does not match resets prevYes. A merged file creates no
                // page of its own and skips the preset and token steps below.
                if (PrinevikData.the.IsStaffCopy && prevPage != null)
                {
                    string importKey = Path.GetFileNameWithoutExtension(filePath);
                    string existingKey = Path.GetFileNameWithoutExtension(prevPage.getHtmlFileName());
                    if (importKey.StartsWith(existingKey))
                    {
                        if (prevYes || MessageBox.Show(frmLoading.theIWin32Window, "Add " + importKey + " to " + existingKey + "?", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {
                            if (!prevYes)
                            {
                                prevYes = true;
                                prevPage.BodyHtml = removePageBreakTables(prevPage.BodyHtml);
                                // Only the six characters of "Part 1" are cut, so "Story Part 1"
                                // becomes "Story " with its trailing space.
                                if (prevPage.Title.EndsWith("Part 1"))
                                    prevPage.Title = prevPage.Title.Substring(0, prevPage.Title.Length-6);
                            }

                            bodyHtml = removePageBreakTables(bodyHtml);
                            prevPage.BodyHtml += Environment.NewLine + "<<PAGE_BREAK>>" + Environment.NewLine + bodyHtml;
                            prevPage.save();

                            return true;
                        }
                    }
                    else
                        prevYes = false;
                }


                string description = "";
                string keywords = "";

                foreach (IHTMLElement ielem in ((IHTMLDocument3)doc).getElementsByTagName("meta"))
                {
                    // The name attribute is compared without case; an element whose attributes
                    // cannot be read this way is skipped.
                    try
                    {
                        object metaName = ielem.getAttribute("name", 0);
                        if (metaName is string)
                        {
                            if (((string)metaName).ToLower() == "description")
                                description = (string)ielem.getAttribute("content", 0);
                            else
                                if (((string)metaName).ToLower() == "keywords")
                                    keywords = (string)ielem.getAttribute("content", 0);
                        }
                    }
                    catch (Exception) { }
                }

                // Builds the description from the page text. The loop starts with n one past the
                // length so it runs at least once, and repeats while collapsing newlines and
                // double spaces still shortens the text. Example: 250 characters are cut to 200,
                // then back to the last space, say at 195, giving 195 characters plus "..." when
                // that space lies past index 1.
                if (ws.ImportPreset.ImportDescriptionOptions == EnumImportDescriptionOptions.USE_FIRST_200
                    || (description.Length == 0 && ws.ImportPreset.ImportDescriptionOptions == EnumImportDescriptionOptions.USE_FIRST_200_IF_MISSING))
                {
                    description = PrinevikPageGeneration.StripTags(bodyHtml, " ");
                    for (int n = description.Length + 1; description.Length < n; )
                    {
                        n = description.Length;
                        description = description.Replace(Environment.NewLine, " ");
                        description = description.Replace("  ", " ");
                    }
                    if (description.Length > 200)
                    {
                        description = description.Substring(0, 200);
                        int lastSpace = description.LastIndexOf(" ");
                        if (lastSpace > 1)
                            description = description.Substring(0, lastSpace) + "...";
                    }
                }


                // Reuses the page with the same HTML file name, the last one found if several
                // match; otherwise a new page is made under parentPage with the file name kept as
                // its override.
                PrinevikDBWebPage wp = null;
                string fileName = Path.GetFileName(filePath);
                foreach (PrinevikDBWebPage wp2 in ws.WebPages)
                    if (wp2.getHtmlFileName() == fileName)
                        wp = wp2;
                if (wp == null)
                {
                    wp = new PrinevikDBWebPage();
                    wp.setDefaults(ws);
                    wp.WebPage_Parent = parentPage;
                    wp.FileNameOverride = fileName;
                    wp.assignKeyTable();
                    ws.addWebpage(wp);
                }

                wp.ShowOnBodyFooter = showOnBodyFooter;
                wp.ShowOnMenu = showOnMenu;
                wp.ShowOnPageFooter = showOnPageFooter;
                wp.ShowOnSiteMap = showOnSiteMap;
                wp.UseTemplate = useTemplate;
                wp.Finished = readyToPublish;
                // Becomes the candidate that the next file may merge into in staff copy mode.
                prevPage = wp;

                // The two first-200 options have no case here and reach default, so the text built
                // above is what gets stored.
                switch (ws.ImportPreset.ImportDescriptionOptions)
                {
                    case EnumImportDescriptionOptions.REPLACE: wp.SitemapDescription = ws.ImportPreset.Description; break;
                    case EnumImportDescriptionOptions.NONE: wp.SitemapDescription = ""; break;
                    case EnumImportDescriptionOptions.IF_MISSING:
                        if (description.Length == 0)
                            wp.SitemapDescription = ws.ImportPreset.Description;
                        else
                            wp.SitemapDescription = description; break;
                    default: wp.SitemapDescription = description; break;
                }

                // APPEND and PREPEND join with ", " and then clean the list, which also drops the
                // empty entry left when one side is empty. The default keeps imported keywords and
                // falls back to the preset's only when there are none.
                switch (ws.ImportPreset.ImportKeywordOptions)
                {
                    case EnumImportKeywordOptions.REPLACE: wp.MetaKeywords = ws.ImportPreset.MetaKeywords; break;
                    case EnumImportKeywordOptions.NONE: wp.MetaKeywords = ""; break;
                    case EnumImportKeywordOptions.APPEND: wp.MetaKeywords = keywords + ", " + ws.ImportPreset.MetaKeywords; removeDuplicateKeywords(wp); break;
                    case EnumImportKeywordOptions.PREPEND: wp.MetaKeywords = ws.ImportPreset.MetaKeywords + ", " + keywords; removeDuplicateKeywords(wp); break;
                    case EnumImportKeywordOptions.USE_IMPORTED: wp.MetaKeywords = keywords; break;
                    default:
                        if (keywords.Length == 0)
                            wp.MetaKeywords = ws.ImportPreset.MetaKeywords;
                        else
                            wp.MetaKeywords = keywords; break;
                }

                // The preset middle HTML replaces every marker that autoInsertPageBreaks placed in
                // the body; if none was placed, it is appended at the end instead.
                if (ws.ImportPreset.AddMiddle && ws.ImportPreset.HtmlMiddle.Trim().Length > 0)
                {
                    bodyHtml = PrinevikPageGeneration.autoInsertPageBreaks(bodyHtml, 2, "{12345-12345-12345}");
                    if (bodyHtml.IndexOf("{12345-12345-12345}") > -1)
                        bodyHtml = bodyHtml.Replace("{12345-12345-12345}", Environment.NewLine + ws.ImportPreset.HtmlMiddle.Trim() + Environment.NewLine);
                    else
                        bodyHtml +=  Environment.NewLine + ws.ImportPreset.HtmlMiddle.Trim();
                }

                wp.BodyHtml = "";
                if (ws.ImportPreset.AddTop)
                    wp.BodyHtml = ws.ImportPreset.HtmlTop.Trim() + Environment.NewLine;
                wp.BodyHtml += bodyHtml;
                if (ws.ImportPreset.AddTop)
                    wp.BodyHtml += Environment.NewLine + ws.ImportPreset.HtmlTail.Trim();
                wp.Title = title;
                // Tokens are replaced with this page as context, after the preset HTML is added,
                // so tokens inside that HTML are replaced too.
                wp.SitemapDescription = tr.replaceTokens(wp, wp.SitemapDescription);

                wp.BodyHtml = tr.replaceTokens(wp, wp.BodyHtml);

                wp.save();
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Cuts at the last "&lt;table " and then drops everything up to and including the first
        /// "&lt;/table&gt;" in what remains. Example: "A&lt;/table&gt;B&lt;table x&gt;C" becomes
        /// "B". Without any "&lt;table " the text is returned unchanged.
        /// </summary>
        private string removePageBreakTables(string html)
        {
            int s = html.ToLower().LastIndexOf("<table ");
            if (s > -1)
            {
                html = html.Substring(0, s);
                s = html.ToLower().IndexOf("</table>");
                if (s > -1)
                    html = html.Substring(s + 8);
            }
            return html;
        }

        private void removeDuplicateKeywords(PrinevikDBWebPage wp)
        {
            // Entries are trimmed and empty ones dropped before duplicates are handled, then
            // rejoined with ", ".
            string[] keywords = wp.MetaKeywords.Split(',');
            ArrayList keyList = new ArrayList(keywords.Length);
            foreach (string key in keywords)
                if (key.Trim().Length > 0)
                    keyList.Add(key.Trim());
            ArrayListDeDupe.Ordered(keyList);
            wp.MetaKeywords = string.Join(", ", (string[])keyList.ToArray(typeof(string)));
        }

        /// <summary>
        /// Returns what an image source should become: sources starting with "http:", sources with
        /// no file on disk, and sources whose handling threw are returned unchanged; a found local
        /// file is copied and its bare file name returned. Every outcome is cached in imagePaths.
        /// </summary>
        private string doImageCheck(string src)
        {
            if (imagePaths.ContainsKey(src))
                return (string)imagePaths[src];

            try
            {
                if (src.ToLower().StartsWith("http:") == true)
                {
                    imagePaths[src] = src;
                    return src;
                }

                string path = src;
                path = HttpUtility.UrlDecode(path);
                path = path.Replace("file:///", "");
                path = path.Replace("file://", "");
                path = path.Replace("|", ":");
                if (Path.IsPathRooted(path) == false)
                    path = Path.Combine(importDirectory, path);

                if (File.Exists(path) == false)
                {
                    imagePaths[src] = src;
                    return src;
                }

                string fileName = Path.GetFileName(path);
                // A new site has no data folder until it is first generated.
                Directory.CreateDirectory(ws.DataDir);
                // Plain concatenation, so DataDir and PreviewFolder are expected to end with a
                // separator. Images with the same file name from different folders map to the same
                // target.
                string newPath = ws.DataDir + fileName;
                string tmpPath = PrinevikData.the.PreviewFolder + fileName;
                if (File.Exists(newPath))
                {
                    FileInfo f1 = new FileInfo(path);
                    // Identical CRCs overwrite silently; otherwise the user decides. The bare file
                    // name is returned either way, so a declined overwrite leaves the page
                    // pointing at the file already in the data folder.
                    long crc1 = PrinevikCrc.CRC(f1);
                    f1 = new FileInfo(newPath);
                    long crc2 = PrinevikCrc.CRC(f1);
                    bool same = crc1 == crc2;
                    if (same || MessageBox.Show("Do you want to overwrite the file " + fileName, "Overwrite?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        File.Copy(path, newPath, true);
                        File.Copy(path, tmpPath, true);
                    }
                }
                else
                {
                    File.Copy(path, newPath);
                    File.Copy(path, tmpPath);
                }

                imagePaths[src] = fileName;
                return fileName;
            }
            catch (Exception)
            {
                imagePaths[src] = src;
                return src;
            }
        }



        /// <summary>
        /// Images the token replacer adds go through the same copy and cache path; the rewritten
        /// name is not used here.
        /// </summary>
        private void tr_ImageAdded(object sender, PrinevikTokenReplacer.ImageAddedEventArgs e)
        {
            doImageCheck(e.ImagePath);
        }
    }
}
