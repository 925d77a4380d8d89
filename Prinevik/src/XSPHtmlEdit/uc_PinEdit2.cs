/*
 * Hosts an HTML editor control for editing one page body, turning stored page markup with <<...>>
 * tokens into non-editable SPAN placeholders for display and turning them back when the markup is
 * read. Setting HtmlText goes through updateEditFile and getEditFileText, which expand the tokens
 * and swap script, object, embed and comment blocks for SCRIPT_PLACEMARK spans; the original
 * blocks are kept in the static placemarkhash. Reading HtmlText runs ImageAddedX and then
 * convertHtmlText, which puts the tokens back and restores the stored blocks. The editor reports
 * actions as string keys to pinEdit_ButtonClick, which builds context menus or starts the spell
 * check, which works through a hidden RichTextBox. UpdateContextData must attach the website
 * container before any site-dependent feature does anything.
 */
using System;
using System.Drawing;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Solberix.Components.Desktop.pinEdit;
using Prinevik.XSPUtil;
using Prinevik.XSPData.Entity;
using Prinevik.XSPHtmlEdit.Templates;
using Prinevik.XSPHtmlEdit.Elements;
using Prinevik.XSPData;
using mshtml;
using Keyoti.RapidSpell;
using System.Web;

namespace Prinevik.XSPHtmlEdit
{
	public class uc_PinEdit2 : UserControl, uc_PE
	{
		#region const Definitions

		/// <summary>
		/// convertHtmlText searches for these exact uppercase strings with a case-sensitive
		/// IndexOf, so it only recognises spans written as "&lt;SPAN " and "&lt;/SPAN&gt;".
		/// </summary>
		internal const string SPAN_START = "<SPAN ";
		internal const string SPAN_END = "</SPAN>";

		/// <summary>
		/// Each placeholder carries an id (sitemap, spl_b, spl_bd, spl_n, spl_nd, xsp_pb) that
		/// convertHtmlText looks for in the opening tag to map it back to its token.
		/// contentEditable=false keeps the user from typing inside the placeholder.
		/// </summary>
		private static string SITE_MAP_BODY = "<SPAN id=sitemap contentEditable=false><br><font color=red><B>............ SITE MAP BODY ............</B></font><br></SPAN>";
		private static string SUBPAGE_BULLET_LINKS = "<SPAN id=spl_b contentEditable=false><B>BULLETED SUB-PAGE LINKS </B></SPAN>";
		private static string SUBPAGE_BULLET_LINKS_DESC = "<SPAN id=spl_bd contentEditable=false><B>BULLETED SUB-PAGE LINKS<br>WITH DESCRIPTIONS </B></SPAN>";
		private static string SUBPAGE_NUMBERED_LINKS = "<SPAN id=spl_n contentEditable=false><B>NUMBERED SUB-PAGE LINKS </B></SPAN>";
		private static string SUBPAGE_NUMBERED_LINKS_DESC = "<SPAN id=spl_nd contentEditable=false><B>NUMBERED SUB-PAGE LINKS<br>WITH DESCRIPTIONS </B></SPAN>";
		private static string PAGE_BREAK = "<SPAN id=xsp_pb contentEditable=false><br><font color=red><B>............ PAGE BREAK ............</B></font><br></SPAN>";
		/// <summary>
		/// &lt;&lt;SCRIPT_ID&gt;&gt; is filled with the script key as ten digits, so key 42 gives
		/// id=script0000000042. convertHtmlText reads exactly ten characters after "script", and
		/// setContextMenus parses the key from the same id.
		/// </summary>
		internal static string SCRIPT_SPAN = "<SPAN id=script<<SCRIPT_ID>> contentEditable=false style=\"font-weight:bold; color:red; border: dashed 1px black\"> <<SCRIPT_NAME>> </SPAN>";
		/// <summary>
		/// The float style, height and width come from the PrinevikDBAdSense record, and the id is
		/// "adsense" followed by the ten-digit key. convertHtmlText reads ten characters after
		/// "adsense" to rebuild the &lt;&lt;ADSENSE_...&gt;&gt; token.
		/// </summary>
		internal static string ADSENSE_SPAN = "<SPAN id=adsense<<ADSENSE_ID>> contentEditable=false style=\"<<ADSENSE_FLOAT_STYLE>>font-weight:bold; color:red; border: dashed 1px black; height:<<ADSENSE_HEIGHT>>; width:<<ADSENSE_WIDTH>>;\"> GOOGLE ADSENSE </SPAN>";

		/// <summary>
		/// %HASHCODE% is always a 12-character key (a sign followed by 11 digits) made by
		/// replaceScriptsWithPlaceMarks, and convertHtmlText takes exactly 12 characters after
		/// "SCRIPT_PLACEMARK". %VISIBLE% is the label the user sees in place of the hidden block.
		/// </summary>
		internal static string SCRIPT_REPLACEMENT_SPAN = "<SPAN id=SCRIPT_PLACEMARK%HASHCODE% contentEditable=false style=\"background: yellow; font-weight: bold; font-size: 10px; color:black; border: solid 1px black;\">%VISIBLE%</SPAN>";

		#endregion const Definitions

		private Solberix.Components.Desktop.pinEdit.pinEditWinFormControl pinEdit;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem mnuInsertPage;
		private System.Windows.Forms.MenuItem mnuInsertImage;
		private System.Windows.Forms.MenuItem mnuInsertCode;
		/// <summary>
		/// Raises events for the link, code, image and AdSense menu entries. The constructor wires
		/// them to the ctx* handlers, and UpdateContextData hands it the current website.
		/// </summary>
		private PrinevikHtmlContextHandler contextHandler;
		private Keyoti.RapidSpell.RapidSpellDialog rapidSpellDialog1;
		/// <summary>
		/// A hidden box that holds a plain-text copy of the page for the spell dialog. Its
		/// selection offsets are mapped back onto the editor in rtbSpell_SelectionChanged.
		/// </summary>
		private System.Windows.Forms.RichTextBox rtbSpell;

		/// <summary>
		/// Any exception during setup is caught and shown in a message box, so construction itself
		/// never throws. isInPopupWindow is stored first because updateEditFile reads it to force a
		/// full file reload every time.
		/// </summary>
		public uc_PinEdit2(bool isInPopupWindow)
		{
            try
            {
                this.isInPopupWindow = isInPopupWindow;

                InitializeComponent();
                new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.DownAndAcross);

                // mnuAdSense2 is created by its field initializer, which runs before this
                // constructor body, so it already exists when it is passed here.
                this.contextHandler = new PrinevikHtmlContextHandler(null, mnuInsertPage, mnuInsertImage, mnuInsertCode, mnuAdSense2, "InsertingLinksfromtheRight");
                this.contextHandler.AddLink_Clicked += new PrinevikHtmlContextHandler.AddLinkEventHandler(ctxAddLink_Click);
                this.contextHandler.AddCode_Clicked += new PrinevikHtmlContextHandler.AddCodeEventHandler(ctxAddCode_Click);
                this.contextHandler.AddImage_Clicked += new PrinevikHtmlContextHandler.AddImageEventHandler(ctxAddImage_Click);
                this.contextHandler.AddAdSense_Clicked += new PrinevikHtmlContextHandler.AddAdSenseEventHandler(contextHandler_AddAdSense_Clicked);
                this.contextHandler.ImageBrowse_Clicked2 += new EventHandler(ctxImageBrowse_Click);
                this.contextHandler.OtherLink_Clicked += new EventHandler(ctxOtherLink_Click);
                // The user dictionary lives in the application's data folder, so words the user
                // adds to it persist.
                this.rapidSpellDialog1.UserDictionaryFile = PrinevikData.the.DataFolder + "user.dic";

                // Centres a 200 by 200 box on the primary working area. For a 1920 by 1040 area
                // this gives x = (1920 - 200) / 2 = 860 and y = (1040 - 200) / 2 = 420.
                int x = (Screen.PrimaryScreen.WorkingArea.Width - 200) / 2;
                int y = (Screen.PrimaryScreen.WorkingArea.Height - 200) / 2;
                Point p = new Point(x, y);
                this.rapidSpellDialog1.Location = p;
            }
            catch (Exception ee)
            {
                MessageBox.Show(ee.Message + Environment.NewLine + ee.StackTrace, "1 " + ee.Message);
            }		
		}

        private MenuItem mnuAdSense2 = new MenuItem("Insert Google AdSense");

        /// <summary>
        /// Stays null until UpdateContextData is called. Image folding, button handling and site
        /// styling then return early or fall back to defaults.
        /// </summary>
        private PrinevikPinEditContainer uc_Website1 = null;
		private System.ComponentModel.Container components = null;


		/// <summary>
		/// setContextMenus reads this flag and adds the "Insert Links To All Subpages" submenu only
		/// while it is true.
		/// </summary>
		private bool includeSubPageOptions = true;
        public bool IncludeSubPageOptions
        {
            set { this.includeSubPageOptions = value; }
            get { return this.includeSubPageOptions; }
        }

        /// <summary>
        /// When true, setContextMenus adds the "Insert Site Map Body" entry to the menu.
        /// </summary>
        private bool includeSiteMapOptions = false;
        public bool IncludeSiteMapOptions
        {
            set { this.includeSiteMapOptions = value; }
            get { return this.includeSiteMapOptions; }
        }

		/// <summary>
		/// The last markup passed to a setter. pinEdit_Ready loads it once the editor reports
		/// ready, which covers text that was assigned before the editor could take it.
		/// </summary>
		private string htmlText = "<p></p>";
		/// <summary>
		/// Write-only. When true and a site is attached, the edit document gets the site's
		/// background, font colour, font and margin; otherwise the body is plain white.
		/// </summary>
		private bool usePageLayout = true;
		public bool UsePageLayout
		{
            set { this.usePageLayout = value; }
		}

        /// <summary>
        /// The getter has side effects. It first folds dropped local images into the site folders,
        /// then switches pinEdit to HTMLBody mode so Text returns markup rather than plain text.
        /// </summary>
        public string HtmlText
        {
            get
            {
                ImageAddedX();
                this.pinEdit.TextMode = pinEditWinFormControl.enTextMode.HTMLBody;
                // convertHtmlText turns placeholder spans back into tokens and restores the stored
                // script blocks, so callers get storable markup rather than what the editor
                // displays.
                return convertHtmlText(this.pinEdit.Text);
            }
            set
            {
                this.htmlText = value;
                updateEditFile(value);
            }
        }

        /// <summary>
        /// Clearing fileSet makes updateEditFile rewrite the edit file and reload it, instead of
        /// patching innerHTML in the current document.
        /// </summary>
        public string HtmlTextWithReset
        {
            set
            {
                this.htmlText = value;
                this.fileSet = false;
                updateEditFile(value);
            }
        }

        public string PlainText
        {
            // Leaves the editor in Text mode. Code that later reads pinEdit.Text for markup sets
            // HTMLBody mode first, as HtmlText and ctx_Click do.
            get
            {
                this.pinEdit.TextMode = pinEditWinFormControl.enTextMode.Text;
                string tt = this.pinEdit.Text;
                if (tt == null) return "";
                return tt;
            }
        }

        /// <summary>
        /// Any exception from the editor's clipboard or undo commands is dropped, so these calls
        /// never throw.
        /// </summary>
        public void DoCut()
        {
            try
            {
                this.pinEdit.EditCut();
            }
            catch (Exception) { }
        }
        public void DoCopy()
        {
            try
            {
                this.pinEdit.EditCopy();
            }
            catch (Exception) { }
        }

        public void DoUndo()
        {
            try
            {
                this.pinEdit.EditUndo();
            }
            catch (Exception) { }
        }

        public void DoPaste()
        {
            try
            {
                this.pinEdit.EditPaste();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Passes the text straight to the editor without placeholder conversion.
        /// </summary>
        public void InsertText(string text)
        {
            pinEdit.InsertText(text);
        }

        /// <summary>
        /// Defaults to a file in the preview folder, which setRelPath also makes the base for
        /// relative links. convertHtmlText strips this full path and its bare file name out of the
        /// editor's markup.
        /// </summary>
        private string editFilePath = PrinevikData.the.PreviewFolder + "_bodyedit.html";
        /// <summary>
        /// Reverses getEditFileText. It first strips the edit file path, the preview folder URL and
        /// the edit file name, so links the editor made absolute become relative again. It then
        /// walks every "&lt;SPAN " ... "&lt;/SPAN&gt;" pair and swaps recognised placeholders for
        /// tokens. The first "&lt;/SPAN&gt;" after a start is taken as the end, so a placeholder
        /// must not contain another span. Spans it does not recognise are kept unchanged.
        /// </summary>
        private string convertHtmlText(string text)
        {
            if (text == null) return "";
            text = text.Replace(editFilePath, "");
            text = text.Replace(PrinevikData.the.PreviewFolderUrl, "");
            text = text.Replace(Path.GetFileName(editFilePath), "");
            for (int i = text.IndexOf(SPAN_START); i > -1; i = text.IndexOf(SPAN_START, i+1))
            {
                // e is the start of the closing tag. f is the offset of the first ">" counted from
                // i, which matches offsets inside span because span also starts at i.
                int e = text.IndexOf(SPAN_END, i);
                int f = text.IndexOf(">", i) - i;
                // If a span has no closing tag, the scan stops and the text is returned as it is
                // at that point, untrimmed.
                if (e == -1) return text;
                string span = text.Substring(i, e - i + SPAN_END.Length);
                string replace = null;
                // Each id test also requires the id to sit before f, that is inside the opening
                // tag, so the same word in the span's visible text is not mistaken for an id.
                if (span.IndexOf("SCRIPT_PLACEMARK") > -1 && span.IndexOf("SCRIPT_PLACEMARK") < f)
                {
                    int k = span.IndexOf("SCRIPT_PLACEMARK");
                    if (k > -1)
                    {
                        // Skips the 16 characters of "SCRIPT_PLACEMARK" and takes the 12-character
                        // key; for example id=SCRIPT_PLACEMARK+00000012345 gives "+00000012345". A
                        // key not in placemarkhash yields "", which removes the placeholder
                        // entirely.
                        string scriptCode = span.Substring(k + 16, 12);
                        replace = getScriptForPlaceMark(scriptCode);
                    }
                }
                else if (span.IndexOf("spl_bd") > -1 && span.IndexOf("spl_bd") < f)
                {
                    replace = "<<SUBPAGE_BULLET_LINKS_WITH_DESCRIPTIONS>>";  
                }
                else if (span.IndexOf("spl_b") > -1 && span.IndexOf("spl_b") < f)
                {
                    replace = "<<SUBPAGE_BULLET_LINKS>>";  

                }
                else if (span.IndexOf("spl_nd") > -1 && span.IndexOf("spl_nd") < f)
                {
                    replace = "<<SUBPAGE_NUMBERED_LINKS_WITH_DESCRIPTIONS>>";  

                }
                else if (span.IndexOf("spl_n") > -1 && span.IndexOf("spl_n") < f)
                {
                    replace = "<<SUBPAGE_NUMBERED_LINKS>>";  

                }
                else if (span.IndexOf("sitemap") > -1 && span.IndexOf("sitemap") < f)
                {
                    replace = "<<SITE_MAP_BODY>>";

                }
                else if (span.IndexOf("xsp_pb") > -1 && span.IndexOf("xsp_pb") < f)
                {
                    replace = "<<PAGE_BREAK>>";

                }
                else if (span.IndexOf("script") > -1 && span.IndexOf("script") < f)
                {
                    int k = span.IndexOf("script");
                    if (k > -1)
                    {
                        // Skips the six letters of "script" and reads the ten-digit key. For
                        // id=script0000000042 the result is <<SCRIPT_0000000042>>, the same token
                        // getEditFileText expands.
                        string scriptCode = span.Substring(k + 6, 10);
                        replace = "<<SCRIPT_<<SCRIPT_ID>>>>".Replace("<<SCRIPT_ID>>", scriptCode);

                    }

                }
                else if (span.IndexOf("adsense") > -1 && span.IndexOf("adsense") < f)
                {

                    int k = span.IndexOf("adsense");
                    if (k > -1)
                    {
                        // "adsense" is seven letters, so id=adsense0000000007 yields
                        // <<ADSENSE_0000000007>>.
                        string scriptCode = span.Substring(k + 7, 10);
                        replace = "<<ADSENSE_<<ADSENSE_ID>>>>".Replace("<<ADSENSE_ID>>", scriptCode);
                    }
                }

                if (replace != null)
                {
                    // The span is cut out and the replacement inserted at the same index. The next
                    // search starts at i + 1, after the start of the inserted text.
                    text = text.Remove(i, e - i + SPAN_END.Length);
                    text = text.Insert(i, replace);
                }

            }
            return text.Trim();

        }


        public void ImageAddedX()
        {
            if (uc_Website1 == null) return;
            PrinevikDBWebSite ws = uc_Website1.WebSite;
            if (ws == null) return;
            if (pinEdit.Document == null) return;
            bool imageUpdated = false;
            string path = "";
            foreach (HTMLImgClass ele in (this.pinEdit.Document as DispHTMLDocument).images)
            {
                try
                {
                    path = ele.src;
                    path = HttpUtility.UrlDecode(path);
                    if (path.StartsWith("file:///"))
                    {
                        imageUpdated = true;
                        path = path.Substring(8);
                        string filename = Path.GetFileName(path);
                        bool pointed = false;
                        string prevFile = PrinevikData.the.PreviewFolder + filename;
                        // An image already in the preview folder is only re-pointed and not copied
                        // again.
                        if (path.Replace("/", @"\").Equals(prevFile)) pointed = true;
                        else
                        {

                            try
                            {
                                // A failed copy into the preview folder is ignored. Only the copy
                                // into the site's data folder decides whether src becomes the bare
                                // file name.
                                File.Copy(path, prevFile, true);

                            }
                            catch (Exception) { }
                            string wsFile = ws.DataDir + filename;
                            try
                            {
                                File.Copy(path, wsFile, true);
                                pointed = true;
                            }
                            catch (Exception) { }
                        }
                        // A bare name resolves against the preview folder through the base set by
                        // setRelPath in updateEditFile.
                        if (pointed) ele.src = filename;
                        else
                        {
                            // If the site copy failed, src is made relative to the preview folder
                            // where possible. For example, a directory of <preview folder>sub\
                            // leaves "sub\", giving "sub/pic.png". A directory outside the preview
                            // folder keeps its full path, with forward slashes.
                            string subdir = Path.GetDirectoryName(path) + @"\";
                            subdir = subdir.Replace(PrinevikData.the.PreviewFolder, "");
                            if (subdir.Length > 0)
                                ele.src = Path.Combine(subdir, filename).Replace(@"\", "/");
                            else ele.src = filename;
                        }
                    }

                }
                catch (Exception ex) { Console.WriteLine(ex.Message); }
                try
                {
                    string t1 = ele.alt;
                    // The document returns the literal text "undefined" for a missing attribute,
                    // so that text is cleared before alt and title are compared.
                    if (t1 == "undefined") ele.alt = t1 = "";
                    string t2 = ele.title;
                    if (t2 == "undefined") ele.title = t2 = "";

                    // Copies whichever of title or alt is set into the other, so an image inserted
                    // with only one of them ends up with both.
                    if (t2 == null || t2.Length == 0) if (t1 != null) ele.title = t1;
                    if (t1 == null || t1.Length == 0) if (t2 != null) ele.alt = t2;
                }
                catch (Exception ex) { Console.WriteLine(ex.Message); }
            }
            if (imageUpdated)
            {
                uc_Website1.updateCboHeaderGraphic();
                uc_Website1.updateFileList(null);
            }
        }


        /// <summary>
        /// Receives string keys from the editor's toolbar and context events. Without an attached
        /// container and website every key is ignored, including context menus and spell check.
        /// Keys it does not know are shown in a message box.
        /// </summary>
        private void pinEdit_ButtonClick(string key)
        {
            if (uc_Website1 == null) return;
            PrinevikDBWebSite ws = uc_Website1.WebSite;
            if (ws == null) return;

            if (key == "HTML_CHANGED") return;
            if (key == "IMAGE_CHANGED" || key == "IMAGE_ADDED")
            {
                ImageAddedX();
            }
            else if (key.StartsWith("CONTEXT_MENU_"))
            {
                // "CONTEXT_MENU_" is 13 characters long. The rest, such as "IMAGE:..." or
                // "SPAN:script...", tells setContextMenus which element was clicked.
                setContextMenus(key.Substring(13));
                Point p = PointToClient(Cursor.Position);
                contextMenu1.Show(this, p);
            }
            else if (key == "DO_SPELL_CHECK")
            {
                doSpellCheck();
            }
            else if (key == "HELP")
            {
                PrinevikData.the.TheMainForm.ShowHelp("TheButtonsintheDesignerWi");
            }
            else MessageBox.Show(key);


        }


        /// <summary>
        /// Copies the editor's plain text into the hidden rtbSpell, which the dialog checks as its
        /// TextBoxBaseToCheck. Each selection the dialog makes in rtbSpell is mirrored into the
        /// editor by rtbSpell_SelectionChanged, and replacements are written back by
        /// rapidSpellDialog1_WordChanged. The editor is left in Text mode.
        /// </summary>
        private void doSpellCheck()
        {
            try
            {
                pinEdit.TextMode = pinEditWinFormControl.enTextMode.Text;
                rtbSpell.Text = pinEdit.Text;
                rtbSpell.Focus();
                // Puts the caret at the start so the check covers the whole text.
                rtbSpell.Select(0, 0);
                this.rapidSpellDialog1.DictFilePath = PrinevikData.the.SpellCheckDictPath;
                rapidSpellDialog1.Check();
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.Source);
                Console.WriteLine(e.StackTrace);
            }
        }




        /// <summary>
        /// Attaches the container that supplies the website, then gives the site to the context
        /// handler and rebuilds its menus. The Script Wizard and Design Wizards submenus in
        /// setContextMenus are built once, with whatever container is attached at the first
        /// right-click, and are not rebuilt here.
        /// </summary>
        public void UpdateContextData(PrinevikPinEditContainer uc_Website1)
        {
            this.uc_Website1 = uc_Website1;
            PrinevikDBWebSite ws = null;
            if (uc_Website1 != null) ws = uc_Website1.WebSite;
            contextHandler.WebSite = ws;
            contextHandler.rebuild();
        }



        #region Context menu item handlers

        /// <summary>
        /// If text is selected, the document's CreateLink command turns the selection into a link
        /// to e.Url. Otherwise a new anchor is inserted using the handler's default text.
        /// </summary>
        private void ctxAddLink_Click(object sender, PrinevikHtmlContextHandler.AddLinkEventArgs e)
        {
            string t = pinEdit.GetSelectedText();
            if (t != null && t.Length > 0) ((DispHTMLDocument)pinEdit.Document).execCommand("CreateLink", false, e.Url);
            else
            {
                string linktxt = "<a href=\"" + e.Url + "\">" + e.DefaultText + "</a>";
                pinEdit.InsertHtml(linktxt);
            }

        }


        /// <summary>
        /// Snippets go through replaceScriptsWithPlaceMarks, so script, PHP, ASP, object, embed and
        /// comment blocks appear as yellow placeholders. Their original text is kept for
        /// convertHtmlText to restore.
        /// </summary>
        private void ctxAddCode_Click(object sender, PrinevikHtmlContextHandler.AddCodeEventArgs e)
        {
            string t = replaceScriptsWithPlaceMarks(e.Code);
            this.pinEdit.InsertHtml(t);
        }

        private void ctxAddImage_Click(object sender, PrinevikHtmlContextHandler.AddImageEventArgs2 e)
        {
            string t1 = "<img src=\"" + e.Filename + "\" border=\"0\" alt=\"" + e.AltText + "\" title=\"" + e.AltText + "\">";
            pinEdit.InsertHtml(t1);
        }

        private void ctxImageBrowse_Click(object se, EventArgs e)
        {
            // A null result from the container means no image was added. A null from the input box
            // means the alt text prompt was cancelled; in both cases nothing is inserted.
            object newName = uc_Website1.addAnImage(null);
            if (newName != null)
            {
                string str = PrinevikInputBox.Show(this, "Please enter the alt text for " + newName, "Alt Text", "");
                if (str == null) return;
                string t1 = "<img src=\"" + newName + "\" border=\"0\" alt=\"" + str + "\" title=\"" + str + "\">";
                pinEdit.InsertHtml(t1);
            }
        }

        private void ctxOtherLink_Click(object se, EventArgs e)
        {
            // Opens the editor's own link dialog through its script function.
            pinEdit.Execute("editLink()");
        }
        public pinEditWinFormControl PinEdit
        {

            get { return this.pinEdit; }
        }

        /// <summary>
        /// The editor raises Ready once it can take content. The last assigned htmlText is loaded
        /// then, with site styling if a site is attached.
        /// </summary>
        private void pinEdit_Ready()
        {
            updateEditFile(htmlText);
        }

        public void reload()
        {

            // Round-trips the current content through the HtmlText getter and back, which folds in
            // local images and expands placeholders again with current site data.
            updateEditFile(this.HtmlText);
        }

        /// <summary>
        /// file path must include a *.html 
        /// </summary>
        public string EditFilePath
        {
            // updateEditFile writes the full document to this path, and convertHtmlText strips the
            // path from the editor's markup, so change it before any content is loaded.
            set { this.editFilePath = value; }
        }


        private bool isInPopupWindow = false;
        private bool fileSet = false;

        /// <summary>
        /// Loads content in one of two ways. A full load writes head and body to editFilePath as
        /// UTF-8 and points the editor at it. This happens on the first load, when the file is
        /// gone, when there is no document or body yet, or always in a popup window. Otherwise the
        /// body is restyled and its innerHTML replaced in place, falling back to a full load if
        /// that assignment throws. Both ways end by setting the editor's relative path base.
        /// </summary>
        private void updateEditFile(string html)
        {
            if (!fileSet || !File.Exists(editFilePath) 
                || pinEdit.Document == null ||((DispHTMLDocument)pinEdit.Document).body == null
                || isInPopupWindow)
            {
                string data = getEditFileText(html, false);
                using (StreamWriter sw = new StreamWriter(editFilePath, false, Encoding.UTF8))
                {
                    sw.Write(data);
                }
                pinEdit.File = editFilePath;
                fileSet = true;
            }
            else
            {

                // Mirrors the body attributes that getEditFileText writes on a full load, so
                // in-place updates pick up changes to the site's background colour or image. An
                // empty MainBgGraphic clears the image.
                if (usePageLayout && uc_Website1 != null && uc_Website1.WebSite != null)
                {
                    ((DispHTMLDocument)pinEdit.Document).body.style.backgroundColor = PrinevikPageGeneration.CssColorName(uc_Website1.WebSite.SiteDesign.BodyBgColor);
                    if (uc_Website1.WebSite.SiteDesign.MainBgGraphic.Length > 0)
                        ((DispHTMLDocument)pinEdit.Document).body.style.backgroundImage = "url(" + uc_Website1.WebSite.SiteDesign.MainBgGraphic +")";
                    else ((DispHTMLDocument)pinEdit.Document).body.style.backgroundImage = "";
                }
                else 
                {
                   ((DispHTMLDocument)pinEdit.Document).body.style.backgroundColor = "white";
                   ((DispHTMLDocument)pinEdit.Document).body.style.backgroundImage = "";
                }
                // noBodyTags is true because innerHTML takes body content only; a head or body tag
                // here would be out of place.
                string data = getEditFileText(html, true);
                try
                {
                    ((DispHTMLDocument)pinEdit.Document).body.innerHTML = data;
                }
                catch (Exception) 
                {
                    string d2 = getEditFileText(html, false);
                    using (StreamWriter sw = new StreamWriter(editFilePath, false, Encoding.UTF8))
                    {
                        sw.Write(d2);
                    }
                    pinEdit.File = editFilePath;
                    fileSet = true;
                }
            }
            pinEdit.Execute("setRelPath('file:///" + PrinevikData.the.PreviewFolder.Replace(" ", "%20").Replace(@"\", @"/") + "')");

        }


        /// <summary>
        /// Expands tokens into placeholder spans. The fixed tokens are replaced first, then each
        /// site script's &lt;&lt;SCRIPT_nnnnnnnnnn&gt;&gt; token and each AdSense block's Tag. The
        /// result then passes through replaceScriptsWithPlaceMarks. Null, empty or blank input ends
        /// as "", because replaceScriptsWithPlaceMarks returns "" for it. With noBodyTags false,
        /// the result is wrapped as a full document; site head data and layout are added only when
        /// a site is attached.
        /// </summary>
        private string getEditFileText(string html, bool noBodyTags)
        {
            if (html == null) html = "";
            else
            {
                html = html.Replace("<<SUBPAGE_BULLET_LINKS_WITH_DESCRIPTIONS>>", SUBPAGE_BULLET_LINKS_DESC);
                html = html.Replace("<<SUBPAGE_BULLET_LINKS>>", SUBPAGE_BULLET_LINKS);
                html = html.Replace("<<SUBPAGE_NUMBERED_LINKS_WITH_DESCRIPTIONS>>", SUBPAGE_NUMBERED_LINKS_DESC);
                html = html.Replace("<<SUBPAGE_NUMBERED_LINKS>>", SUBPAGE_NUMBERED_LINKS);
                html = html.Replace("<<PAGE_BREAK>>", PAGE_BREAK);
                html = html.Replace("<<SITE_MAP_BODY>>", SITE_MAP_BODY);


                if (uc_Website1 != null && uc_Website1.WebSite != null)
                {
                    foreach (PrinevikDBScript script in uc_Website1.WebSite.Scripts)
                    {
                        // The key is padded to ten digits (42 becomes 0000000042) to match the
                        // token that convertHtmlText produces from the span id.
                        string k = ("<<SCRIPT_<<SCRIPT_ID>>>>").Replace("<<SCRIPT_ID>>", script.KeyTable.ToString("D10"));
                        string t = (SCRIPT_SPAN).Replace("<<SCRIPT_ID>>", script.KeyTable.ToString("D10"));
                        t = t.Replace("<<SCRIPT_NAME>>", script.ScriptName);
                        html = html.Replace(k, t);
                    }
                    foreach (PrinevikDBAdSense adsense in uc_Website1.WebSite.AdSenses)
                    {
                        string k = adsense.Tag;
                        string t = ADSENSE_SPAN.Replace("<<ADSENSE_ID>>", adsense.KeyTable.ToString("D10"));
                        t = t.Replace("<<ADSENSE_HEIGHT>>", adsense.Height);
                        t = t.Replace("<<ADSENSE_WIDTH>>", adsense.Width);
                        t = t.Replace("<<ADSENSE_FLOAT_STYLE>>", adsense.getFloatStyle());
                        html = html.Replace(k, t);
                    }
                }

            }
            // Runs after the token expansion, and the placeholder spans contain no tags that this
            // step replaces, so they pass through unchanged.
            html = replaceScriptsWithPlaceMarks(html);

            if (noBodyTags) return html;
            else if (uc_Website1 == null || uc_Website1.WebSite == null)
            {
                return "<body>" + Environment.NewLine + html + Environment.NewLine + "</body>";
            }
            PrinevikDBWebSite ws = uc_Website1.WebSite;
            StringBuilder s = new StringBuilder();
            // ExtraHeaderData from the site goes into head, so the edit view sees the same header
            // additions as the site.
            s.Append("<head>");
            s.Append(ws.ExtraHeaderData);
            s.Append("</head>");
            if (usePageLayout)
            {
                // The body gets colour names, background graphic, font, size and margin from the
                // site design. These match the styles updateEditFile applies on the in-place path.
                s.Append("<body bgcolor=");
                s.Append(PrinevikPageGeneration.CssColorName(ws.SiteDesign.BodyBgColor));
                s.Append(" background=\"");
                s.Append(ws.SiteDesign.MainBgGraphic);
                s.Append("\" text=");
                s.Append(PrinevikPageGeneration.CssColorName(ws.SiteDesign.MainFontColor));
                s.Append(" style=\"FONT-FAMILY: ");
                s.Append(ws.SiteDesign.MainFont);
                s.Append("; FONT-SIZE: ");
                s.Append(ws.SiteDesign.MainFontSize);
                s.Append("; MARGIN: ");
                s.Append(ws.SiteDesign.MainPadding);
                s.Append(";\">");
            }
            else
            s.Append("<body>");
            s.Append(Environment.NewLine);
            s.Append(html);
            s.Append(Environment.NewLine);
            s.Append("</body>");
            s.Append(Environment.NewLine);
            return s.ToString();
        }


        /// <summary>
        /// The values are powers of two but are used one at a time. Each value needs a case in all
        /// three mapping methods below, which throw for any type they do not handle.
        /// </summary>
        internal enum EnumScriptReplacementType
        {
            JAVASCRIPT = 1,
            PHP = 2,
            ASP = 4,
            OBJECT = 8,
            EMBED = 16,
            COMMENT = 32
        }

        internal static string OpenTagForScriptReplacementType(EnumScriptReplacementType type)
        {
            switch (type)
            {
                case EnumScriptReplacementType.JAVASCRIPT:
                    // Opening markers are lowercase because they are matched against a lowercased
                    // copy of the html, which makes the search case-insensitive.
                    return "<script";
                case EnumScriptReplacementType.PHP:
                    return "<?";
                case EnumScriptReplacementType.ASP:
                    return "<%";
                case EnumScriptReplacementType.OBJECT:
                    return "<object";
                case EnumScriptReplacementType.EMBED:
                    return "<embed";
                case EnumScriptReplacementType.COMMENT:
                    return "<!--";
                default:
                    throw new Exception("Bad ScriptReplacement Type " + type);
            }
        }
        internal static string CloseTagForScriptReplacementType(EnumScriptReplacementType type)
        {
            switch (type)
            {
                case EnumScriptReplacementType.JAVASCRIPT:
                    return "</script>";
                case EnumScriptReplacementType.PHP:
                    return "?>";
                case EnumScriptReplacementType.ASP:
                    return "%>";
                case EnumScriptReplacementType.OBJECT:
                    return "</object>";
                case EnumScriptReplacementType.EMBED:
                    return "</embed>";
                case EnumScriptReplacementType.COMMENT:
                    return "-->";
                default:
                    throw new Exception("Bad ScriptReplacement Type " + type);
            }
        }

        internal static string VisibleReplacementForScriptReplacementType(EnumScriptReplacementType type)
        {
            switch (type)
            {
                // Labels are HTML-encoded so the editor shows them as text rather than parsing
                // them as tags.
                case EnumScriptReplacementType.JAVASCRIPT:
                    return "&lt;javascript&gt;";
                case EnumScriptReplacementType.PHP:
                    return "&lt;??&gt;";
                case EnumScriptReplacementType.ASP:
                    return "&lt;%%&gt;";
                case EnumScriptReplacementType.OBJECT:
                    return "&lt;object&gt;";
                case EnumScriptReplacementType.EMBED:
                    return "&lt;embed&gt;";
                case EnumScriptReplacementType.COMMENT:
                    return "&lt;!--comment--&gt;";
                default:
                    throw new Exception("Bad ScriptReplacement Type " + type);
            }
        }


        /// <summary>
        /// Block types are replaced in a fixed order. A block found by an earlier pass is already a
        /// span when later passes run, so an HTML comment inside a script is stored as part of that
        /// script. Null or whitespace-only input returns "".
        /// </summary>
        internal static string replaceScriptsWithPlaceMarks(string html)
        {
            if (html == null || html.Trim().Length == 0) return "";
            html = replaceScriptsWithPlaceMarks(html, EnumScriptReplacementType.JAVASCRIPT);
            html = replaceScriptsWithPlaceMarks(html, EnumScriptReplacementType.ASP);
            html = replaceScriptsWithPlaceMarks(html, EnumScriptReplacementType.PHP);
            html = replaceScriptsWithPlaceMarks(html, EnumScriptReplacementType.OBJECT);
            html = replaceScriptsWithPlaceMarks(html, EnumScriptReplacementType.EMBED);
            html = replaceScriptsWithPlaceMarks(html, EnumScriptReplacementType.COMMENT);
           
            return html;
        }

        /// <summary>
        /// Finds each opening marker in a lowercased copy and the first closing marker after it.
        /// The whole block is stored in placemarkhash under a 12-character key and replaced by a
        /// placeholder span. An opening marker with no close stops the pass and returns the html
        /// untrimmed.
        /// </summary>
        private static string replaceScriptsWithPlaceMarks(string html, EnumScriptReplacementType replaceType)
        {
            if (html == null) return "";
            string lower = html.ToLower();
            string open = OpenTagForScriptReplacementType(replaceType);
            string close = CloseTagForScriptReplacementType(replaceType);
            string visible = VisibleReplacementForScriptReplacementType(replaceType);

            int i = lower.IndexOf(open);
            while (i > -1)
            {
                // The search starts at i + 1 and goes through the first matching close, so nested
                // blocks of the same type end at the inner closing marker.
                int j = lower.IndexOf(close, i + 1);
                if (j == -1) return html;

                string script = html.Substring(i, j - i + close.Length);
                // D11 pads the hash to 11 digits, and a negative hash keeps its minus sign. 12345
                // becomes "00000012345", which gets a "+" to make 12 characters; -5 becomes
                // "-00000000005" with no prefix needed.
                string hashcode = script.GetHashCode().ToString("D11");
                if(hashcode.Length == 11) hashcode = "+" + hashcode;
                placemarkhash[hashcode] = script;
                // For comments, the label is the encoded comment itself, so its text stays
                // readable in the editor. Encoding turns "<!--" into "&lt;!--", so the next search
                // does not find the label again.
                if (replaceType == EnumScriptReplacementType.COMMENT)
                    visible = HttpUtility.HtmlEncode(script);
                string span = SCRIPT_REPLACEMENT_SPAN.Replace("%VISIBLE%", visible);
                span = span.Replace("%HASHCODE%", hashcode);

                html = html.Remove(i, j - i + close.Length);
                html = html.Insert(i, span);
                // The lowercased copy is rebuilt after each edit because the replacement changes
                // the length and the indexes that follow.
                lower = html.ToLower();
                i = lower.IndexOf(open, i + 1);
            }
            return html.Trim();

        }

        /// <summary>
        /// Static, so placemarks are shared by every instance of the editor. A placemark made in
        /// one editor can be restored by another. This class only adds entries and never removes
        /// them; identical blocks share one key.
        /// </summary>
        private static Hashtable placemarkhash = new Hashtable();
        internal static string getScriptForPlaceMark(string placeMarkId)
        {

            if (placemarkhash.ContainsKey(placeMarkId)) return (string)placemarkhash[placeMarkId];
            return "";

        }

        #endregion Context menu item handlers


        #region Context menu building

        private MenuItem ctxImageProperties = null;
        private MenuItem ctxDivProperties = null;
        private MenuItem ctxPProperties = null;
        private MenuItem ctxAnchorProperties = null;
        private MenuItem ctxLinkProperties = null;
        private MenuItem ctxFormProperties = null;
        private MenuItem ctxRemoveAnchor = null;
        private MenuItem ctxRemoveForm = null;
        private MenuItem ctxTableProperties = null;
        private MenuItem ctxCellProperties = null;
        private MenuItem ctxInputProperties = null;
        private MenuItem ctxTextAreaProperties = null;
        private MenuItem ctxSelectProperties = null;
        private MenuItem ctxINSERTROWB = null;
        private MenuItem ctxINSERTROWA = null;
        private MenuItem ctxDELETEROW = null;
        private MenuItem ctxINSERTCOLB = null;
        private MenuItem ctxINSERTCOLA = null;
        private MenuItem ctxDELETECOL = null;
        private MenuItem ctxMERGECELL = null;
        private MenuItem ctxDIVIDECELL = null;
        private MenuItem ctxInsertLinksTable = null;
        private MenuItem ctxInsertLinksBL = null;
        private MenuItem ctxInsertLinksBLD = null;
        private MenuItem ctxInsertLinksNL = null;
        private MenuItem ctxInsertLinksNLD = null;
        private MenuItem ctxDoCut = null;
        private MenuItem ctxDoCopy = null;
        private MenuItem ctxDoPaste = null;
        private MenuItem ctxPageBreaks = null;
        private MenuItem ctxPageBreakInsert = null;
        private MenuItem ctxPageBreakRemoveAll = null;
        private MenuItem ctxPageBreakInsertAuto = null;
        private MenuItem ctxScriptTemplates = null;
        private MenuItem ctxHtmlElements = null;
        private MenuItem ctxInsertSiteMap = null;

        /// <summary>
        /// A menu entry that remembers one script key and the container. Clicking it opens that
        /// script's properties form.
        /// </summary>
        private class ScriptMenuItem : MenuItem
        {
            int keyScript = -1;
            PrinevikPinEditContainer uc_ws = null;
            public ScriptMenuItem(int keyScript, PrinevikPinEditContainer uc_ws)
            {
                this.Text = "Script Properties...";
                this.keyScript = keyScript;
                this.uc_ws = uc_ws;
                this.Click += new EventHandler(ctxScriptMenuItem_Click);
            }
            public void ctxScriptMenuItem_Click(object sender, EventArgs e)
            {
                PrinevikScriptEntryForms.showScriptFormFor(keyScript, uc_ws);
            }
        }

        /// <summary>
        /// A menu entry for one AdSense block. On click, if the site has no record with that key, a
        /// default one is created with that key, added and saved. The editing form then opens, and
        /// the context handler is flagged to rebuild its AdSense menu.
        /// </summary>
        private class AdSenseMenuItem : MenuItem
        {
            int keyAdSense = -1;
            PrinevikPinEditContainer uc_ws = null;
            uc_PE uc_pe = null;
            public AdSenseMenuItem(int keyAdSense, PrinevikPinEditContainer uc_ws, uc_PE uc_pe)
            {
                this.Text = "AdSense Properties...";
                this.keyAdSense = keyAdSense;
                this.uc_ws = uc_ws;
                this.uc_pe = uc_pe;
                this.Click += new EventHandler(ctxAdSenseMenuItem_Click);
            }
            public void ctxAdSenseMenuItem_Click(object sender, EventArgs e)
            {
                if (uc_ws == null || uc_ws.WebSite == null) return;
                PrinevikDBAdSense a = uc_ws.WebSite.getAdSense(keyAdSense);
                if (a == null)
                {
                    a = new PrinevikDBAdSense();
                    a.setDefaults(uc_ws.WebSite);
                    a.assignKeyTable(keyAdSense);
                    uc_ws.WebSite.AdSenses.Add(a);
                    a.save();
                }
                string bgcol = "#ffffff";
                if (uc_ws.WebSite.SiteDesign != null) bgcol = uc_ws.WebSite.SiteDesign.BodyBgColor;
                frmAdSense.editAdSenseX(a, uc_ws, uc_pe, bgcol);
                uc_pe.ContextHandler.AdsenseRebuildNeeded = true;

            }

        }
        /// <summary>
        /// The editor range last matched to the spell dialog's selection.
        /// rapidSpellDialog1_WordChanged replaces its text, and it stays null until the first
        /// selection is mapped.
        /// </summary>
        private IHTMLTxtRange m_objCurrentRange = null;

        /// <summary>
        /// The menu items are built on the first call only, detected by ctxImageProperties still
        /// being null. Each call then clears the menu and fills it according to the prefix of the
        /// element tag. Most branches end with the common tail of Insert Link, the optional site
        /// map and sub-page entries, and Cut, Copy and Paste. Links and recognised script or
        /// AdSense spans return early with only their own entry.
        /// </summary>
        private void setContextMenus(string tag)
        {
            if (ctxImageProperties == null)
            {
                EventHandler eh = new EventHandler(ctx_Click);
                ctxImageProperties = new MenuItem("Image Properties...", eh);
                ctxDivProperties = new MenuItem("Div Properties...", eh);
                ctxPProperties = new MenuItem("Paragraph Properties...", eh);
                ctxAnchorProperties = new MenuItem("Anchor Properties...", eh);
                ctxLinkProperties = new MenuItem("Link Properties...", eh);
                ctxFormProperties = new MenuItem("Form Properties...", eh);
                ctxTableProperties = new MenuItem("Table Properties...", eh);
                ctxCellProperties = new MenuItem("Cell Properties...", eh);
                ctxRemoveAnchor = new MenuItem("Remove Anchor", eh);
                ctxRemoveForm = new MenuItem("Remove Form", eh);
                ctxInputProperties = new MenuItem("Input Properties...", eh);
                ctxTextAreaProperties = new MenuItem("TextArea Properties...", eh);
                ctxSelectProperties = new MenuItem("Select Properties...", eh);
                ctxINSERTROWB = new MenuItem("Insert row before", eh);
                ctxINSERTROWA = new MenuItem("Insert row after", eh);
                ctxDELETEROW = new MenuItem("Delete row", eh);
                ctxINSERTCOLB = new MenuItem("Insert column before", eh);
                ctxINSERTCOLA = new MenuItem("Insert column after", eh);
                ctxDELETECOL = new MenuItem("Delete column", eh);
                ctxMERGECELL = new MenuItem("Merge cell", eh);
                ctxDIVIDECELL = new MenuItem("Divide cell", eh);

                this.ctxInsertLinksTable = new MenuItem("Insert Links To All Subpages");

                MenuItem parentMenu1 = new MenuItem("Bulleted List");
                this.ctxInsertLinksTable.MenuItems.Add(parentMenu1);
                this.ctxInsertLinksBL = new MenuItem("Links Only", new System.EventHandler(ctx_Click));
                this.ctxInsertLinksBLD = new MenuItem("With Descriptions", new System.EventHandler(ctx_Click));
                parentMenu1.MenuItems.Add(this.ctxInsertLinksBL);
                parentMenu1.MenuItems.Add(this.ctxInsertLinksBLD);

                MenuItem parentMenu2 = new MenuItem("Numbered List");
                this.ctxInsertLinksTable.MenuItems.Add(parentMenu2);
                this.ctxInsertLinksNL = new MenuItem("Links Only", new System.EventHandler(ctx_Click));
                this.ctxInsertLinksNLD = new MenuItem("With Descriptions", new System.EventHandler(ctx_Click));
                parentMenu2.MenuItems.Add(this.ctxInsertLinksNL);
                parentMenu2.MenuItems.Add(this.ctxInsertLinksNLD);

                this.ctxDoCut = new MenuItem("Cut", new System.EventHandler(ctx_Click));
                this.ctxDoCopy = new MenuItem("Copy", new System.EventHandler(ctx_Click));
                this.ctxDoPaste = new MenuItem("Paste", new System.EventHandler(ctx_Click));

                this.ctxPageBreaks = new MenuItem("Page Breaks");
                this.ctxPageBreakInsert = new MenuItem("Insert Manual Page Break", new System.EventHandler(ctx_Click));
                this.ctxPageBreakInsertAuto = new MenuItem("Auto Insert Page Breaks", new System.EventHandler(ctx_Click));
                this.ctxPageBreakRemoveAll = new MenuItem("Remove All Page Breaks", new System.EventHandler(ctx_Click));
                ctxPageBreaks.MenuItems.Add(this.ctxPageBreakInsert);
                ctxPageBreaks.MenuItems.Add(this.ctxPageBreakInsertAuto);
                ctxPageBreaks.MenuItems.Add("-");
                ctxPageBreaks.MenuItems.Add(this.ctxPageBreakRemoveAll);

                ctxScriptTemplates = new MenuItem("Script Wizard");
                PrinevikScriptEntryForms.getScriptMenu(ctxScriptTemplates, this.uc_Website1, this.pinEdit);

                ctxHtmlElements = new MenuItem("Design Wizards");

                string bgcolor = "White";
                string fontn = "Verdana";
                string fonts = "x-small";
                // Without a site, the Design Wizards use white, Verdana and x-small as defaults.
                if (uc_Website1 != null && uc_Website1.WebSite != null)
                {
                    bgcolor = uc_Website1.WebSite.SiteDesign.BodyBgColor;
                    fontn = uc_Website1.WebSite.SiteDesign.MainFont;
                    fonts = uc_Website1.WebSite.SiteDesign.MainFontSize;
                }

                PrinevikHtmlElementEntryForms.getHtmlElementMenu(ctxHtmlElements, this.uc_Website1, this, bgcolor, fontn, fonts);
                ctxInsertSiteMap = new MenuItem("Insert Site Map Body", eh);
            }





            contextMenu1.MenuItems.Clear();
            if (tag.StartsWith("IMAGE:"))
            {
                contextMenu1.MenuItems.Add(this.ctxImageProperties);
                contextMenu1.MenuItems.Add("-");
            }
            else if (tag.StartsWith("BODY:") || tag.StartsWith("FONT:")
                || tag.StartsWith("B:") || tag.StartsWith("I:")
                || tag.StartsWith("STRONG:") || tag.StartsWith("U:") || tag.StartsWith("EM:"))
            {
                contextMenu1.MenuItems.Add(ctxHtmlElements);
                contextMenu1.MenuItems.Add(mnuInsertCode);
                contextMenu1.MenuItems.Add("-");
                contextMenu1.MenuItems.Add(ctxPageBreaks);
                contextMenu1.MenuItems.Add(this.ctxScriptTemplates);
                // The AdSense entry is offered only when at least one AdSense account exists.
                if (PrinevikDBAdSenseAccount.AdSenseAccounts.Count > 0)
                    contextMenu1.MenuItems.Add(mnuAdSense2);
                contextMenu1.MenuItems.Add(mnuInsertImage);
            }
            else if (tag.StartsWith("DIV:"))
            {
                contextMenu1.MenuItems.Add(this.ctxDivProperties);
                contextMenu1.MenuItems.Add("-");
                contextMenu1.MenuItems.Add(ctxHtmlElements);
                contextMenu1.MenuItems.Add(mnuInsertCode);
                contextMenu1.MenuItems.Add("-");
                contextMenu1.MenuItems.Add(ctxPageBreaks);
                contextMenu1.MenuItems.Add(this.ctxScriptTemplates);
                if (PrinevikDBAdSenseAccount.AdSenseAccounts.Count > 0)
                    contextMenu1.MenuItems.Add(mnuAdSense2);
                contextMenu1.MenuItems.Add(mnuInsertImage);
            }
            else if (tag.StartsWith("SPAN:"))
            {
                try
                {
                    string stag = tag.Substring("SPAN:".Length);
                    if (stag.StartsWith("script"))
                    {
                        // Skips seven characters, which drops "script" and the first digit of the
                        // ten-digit key. For example, "script0000000042" leaves "000000042", which
                        // parses as 42.
                        stag = stag.Substring(7);
                        int k = int.Parse(stag);
                        ScriptMenuItem ts = new ScriptMenuItem(k, this.uc_Website1);
                        contextMenu1.MenuItems.Add(ts);
                        return;
                    }
                    if (stag.StartsWith("adsense"))
                    {
                        // Likewise skips eight characters, so "adsense0000000007" leaves
                        // "000000007" and key 7.
                        stag = stag.Substring(8);
                        int k = int.Parse(stag);
                        AdSenseMenuItem ts = new AdSenseMenuItem(k, this.uc_Website1, this);
                        contextMenu1.MenuItems.Add(ts);
                        return;
                    }

                }
                catch (Exception) { }

                contextMenu1.MenuItems.Add(ctxHtmlElements);
                contextMenu1.MenuItems.Add(mnuInsertCode);
                contextMenu1.MenuItems.Add("-");
                contextMenu1.MenuItems.Add(ctxPageBreaks);
                contextMenu1.MenuItems.Add(this.ctxScriptTemplates);
                if (PrinevikDBAdSenseAccount.AdSenseAccounts.Count > 0)
                    contextMenu1.MenuItems.Add(mnuAdSense2);
                contextMenu1.MenuItems.Add(mnuInsertImage);
            }
            else if (tag.StartsWith("P:"))
            {
                contextMenu1.MenuItems.Add(this.ctxPProperties);
                contextMenu1.MenuItems.Add("-");
                contextMenu1.MenuItems.Add(ctxHtmlElements);
                contextMenu1.MenuItems.Add(mnuInsertCode);
                contextMenu1.MenuItems.Add("-");
                contextMenu1.MenuItems.Add(ctxPageBreaks);
                contextMenu1.MenuItems.Add(this.ctxScriptTemplates);
                if (PrinevikDBAdSenseAccount.AdSenseAccounts.Count > 0)
                    contextMenu1.MenuItems.Add(mnuAdSense2);
                contextMenu1.MenuItems.Add(mnuInsertImage);
            }
            else if (tag.StartsWith("ANCHOR:"))
            {
                contextMenu1.MenuItems.Add(this.ctxRemoveAnchor);
                contextMenu1.MenuItems.Add(this.ctxAnchorProperties);
                contextMenu1.MenuItems.Add("-");
            }
            else if (tag.StartsWith("FORM:"))
            {
                contextMenu1.MenuItems.Add(this.ctxRemoveForm);
                contextMenu1.MenuItems.Add(this.ctxFormProperties);
                contextMenu1.MenuItems.Add("-");
            }
            else if (tag.StartsWith("INPUT:"))
            {
                contextMenu1.MenuItems.Add(this.ctxInputProperties);
                contextMenu1.MenuItems.Add("-");
            }
            else if (tag.StartsWith("SELECT:"))
            {
                contextMenu1.MenuItems.Add(this.ctxSelectProperties);
                contextMenu1.MenuItems.Add("-");
            }
            else if (tag.StartsWith("TEXTAREA:"))
            {
                contextMenu1.MenuItems.Add(this.ctxTextAreaProperties);
                contextMenu1.MenuItems.Add("-");
            }
            else if (tag.StartsWith("TABLE:"))
            {
                contextMenu1.MenuItems.Add(this.ctxTableProperties);
                contextMenu1.MenuItems.Add("-");
            }
            else if (tag.StartsWith("TD:"))
            {
                contextMenu1.MenuItems.Add(this.ctxCellProperties);
                contextMenu1.MenuItems.Add("-");

                contextMenu1.MenuItems.Add(ctxHtmlElements);
                contextMenu1.MenuItems.Add(mnuInsertCode);
                contextMenu1.MenuItems.Add("-");
                contextMenu1.MenuItems.Add(this.ctxINSERTROWB);
                contextMenu1.MenuItems.Add(this.ctxINSERTROWA);
                contextMenu1.MenuItems.Add(this.ctxDELETEROW);
                contextMenu1.MenuItems.Add("-");
                contextMenu1.MenuItems.Add(this.ctxINSERTCOLB);
                contextMenu1.MenuItems.Add(this.ctxINSERTCOLA);
                contextMenu1.MenuItems.Add(this.ctxDELETECOL);
                contextMenu1.MenuItems.Add("-");
                contextMenu1.MenuItems.Add(this.ctxMERGECELL);
                contextMenu1.MenuItems.Add(this.ctxDIVIDECELL);
                contextMenu1.MenuItems.Add("-");
                contextMenu1.MenuItems.Add(this.ctxScriptTemplates);
                if (PrinevikDBAdSenseAccount.AdSenseAccounts.Count > 0)
                    contextMenu1.MenuItems.Add(mnuAdSense2);
                contextMenu1.MenuItems.Add(mnuInsertImage);
            }
            else if (tag.StartsWith("A:"))
            {
                contextMenu1.MenuItems.Add(this.ctxLinkProperties);
                return;
            }
            else
            {
                // An unrecognised tag gets only the common tail of entries below; the tag is
                // written to the console.
                Console.WriteLine(tag);
            }


            contextMenu1.MenuItems.Add(mnuInsertPage);
            if (includeSiteMapOptions)
            {
                contextMenu1.MenuItems.Add("-");
                contextMenu1.MenuItems.Add(ctxInsertSiteMap);
            }
            if (includeSubPageOptions)
            {
                contextMenu1.MenuItems.Add("-");
                contextMenu1.MenuItems.Add(ctxInsertLinksTable);
            }

            contextMenu1.MenuItems.Add("-");
            contextMenu1.MenuItems.Add(this.ctxDoCut);
            contextMenu1.MenuItems.Add(this.ctxDoCopy);
            contextMenu1.MenuItems.Add(this.ctxDoPaste);

        }



        public event EventHandler NumberOfPagesChanged;

        /// <summary>
        /// Raising the event with no subscriber throws a NullReferenceException, which is caught
        /// here, so having no listener is harmless.
        /// </summary>
        private void CallNumberOfPagesChanged()
        {
            try
            {
                NumberOfPagesChanged(this, new System.EventArgs());
            }
            catch (Exception) { }
        }
        /// <summary>
        /// Routes each click by comparing the sender with the cached menu items. Placeholder
        /// inserts use the same markup that getEditFileText produces, so they turn into tokens when
        /// the markup is read. The numbers passed to the editor's script functions are sent as they
        /// are.
        /// </summary>
        private void ctx_Click(object sender, EventArgs e)
        {
            if (sender == this.ctxInsertSiteMap)
            {
                pinEdit.InsertHtml(SITE_MAP_BODY);
                return;
            }
            else if (sender == this.ctxInsertLinksBL)
            {
                pinEdit.InsertHtml(SUBPAGE_BULLET_LINKS);
            }
            else if (sender == this.ctxInsertLinksBLD)
            {
                pinEdit.InsertHtml(SUBPAGE_BULLET_LINKS_DESC);
            }
            else if (sender == this.ctxInsertLinksNL)
            {
                pinEdit.InsertHtml(SUBPAGE_NUMBERED_LINKS);

            }
            else if (sender == this.ctxInsertLinksNLD)
            {
                pinEdit.InsertHtml(SUBPAGE_NUMBERED_LINKS_DESC);
            }
            else if (sender == this.ctxPageBreakInsert)
            {
                pinEdit.InsertHtml(PAGE_BREAK);
                this.CallNumberOfPagesChanged();
            }
            else if (sender == this.ctxPageBreakRemoveAll)
            {
                // Reads the markup back into tokens, drops every <<PAGE_BREAK>> and reloads, which
                // also re-expands the other placeholders. Unlike the HtmlText getter, this path
                // does not run ImageAddedX first.
                pinEdit.TextMode = pinEditWinFormControl.enTextMode.HTMLBody;
                updateEditFile(convertHtmlText(pinEdit.Text).Replace("<<PAGE_BREAK>>",""));
                this.CallNumberOfPagesChanged();
            }
            else if (sender == this.ctxPageBreakInsertAuto)
            {
                frmAutoPageBreaks f = new frmAutoPageBreaks();
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    pinEdit.TextMode = pinEditWinFormControl.enTextMode.HTMLBody;
                    string html = convertHtmlText(pinEdit.Text);
                    // Existing breaks are removed only if the user agrees. Answering No disposes
                    // the dialog and returns without raising NumberOfPagesChanged.
                    if(html.IndexOf("<<PAGE_BREAK>>") > -1)
                    if(MessageBox.Show(this, "This will remove all of the page breaks currently on the page" + Environment.NewLine + "Do you wish to continue","Page Breaks",  MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                        html = html.Replace("<<PAGE_BREAK>>", "");
                    else
                    {
                        f.Dispose();
                        return;
                    }

                    // The dialog's Count setting is handed to the page generator, which inserts
                    // the breaks, and the result is reloaded into the editor.
                    updateEditFile(PrinevikPageGeneration.autoInsertPageBreaks(html, f.Count));
                }
                f.Dispose();
                this.CallNumberOfPagesChanged();
            }
            else if (sender == this.ctxImageProperties)
                pinEdit.Execute("editProperties(3)");
            else if (sender == this.ctxDivProperties)
                pinEdit.Execute("editProperties(5)");
            else if (sender == this.ctxPProperties)
                pinEdit.Execute("editProperties(7)");
            else if (sender == this.ctxAnchorProperties)
                pinEdit.Execute("editProperties(8)");
            else if (sender == this.ctxLinkProperties)
                pinEdit.Execute("editLink()");
            else if (sender == this.ctxFormProperties)
                pinEdit.Execute("editProperties(9)");
            else if (sender == this.ctxRemoveAnchor)
                pinEdit.Execute("__editRemoveAnchor()");
            else if (sender == this.ctxRemoveForm)
                pinEdit.Execute("__editRemoveForm()");
            else if (sender == this.ctxTableProperties)
                pinEdit.Execute("editProperties(0)");
            else if (sender == this.ctxCellProperties)
                pinEdit.Execute("editProperties(2)");
            else if (sender == this.ctxInputProperties)
                pinEdit.Execute("editProperties(10)");
            else if (sender == this.ctxTextAreaProperties)
                pinEdit.Execute("editProperties(10)");
            else if (sender == this.ctxSelectProperties)
                pinEdit.Execute("editProperties(11)");
            else if (sender == this.ctxINSERTROWB)
                pinEdit.Execute("__editInsertRow(0)");
            else if (sender == this.ctxINSERTROWA)
                pinEdit.Execute("__editInsertRow(1)");
            else if (sender == this.ctxDELETEROW)
                pinEdit.Execute("__editDeleteRow()");
            else if (sender == this.ctxINSERTCOLB)
                pinEdit.Execute("__editInsertColumn(0)");
            else if (sender == this.ctxINSERTCOLA)
                pinEdit.Execute("__editInsertColumn(1)");
            else if (sender == this.ctxDELETECOL)
                pinEdit.Execute("__editDeleteColumn()");
            else if (sender == this.ctxMERGECELL)
                pinEdit.Execute("__editMergeCell()");
            else if (sender == this.ctxDIVIDECELL)
                pinEdit.Execute("__editDivideCell()");
            else if (sender == this.ctxDoCopy)
                pinEdit.EditCopy();
            else if (sender == this.ctxDoCut)
                pinEdit.EditCut();
            else if (sender == this.ctxDoPaste)
                pinEdit.EditPaste();
            else Console.WriteLine(sender.ToString());

        }
        #endregion Context menu building

        #region  Component Designer generated code

        protected override void Dispose(bool disposing)
		{
			if (disposing) if (components != null) components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The editor uses paragraph returns, body-only HTML and an external toolbar. The spell
		/// dialog is non-modal and checks rtbSpell, which stays hidden and has an unlimited
		/// MaxLength so long pages fit.
		/// </summary>
		private void InitializeComponent()
		{
            this.pinEdit = new Solberix.Components.Desktop.pinEdit.pinEditWinFormControl();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.mnuInsertPage = new System.Windows.Forms.MenuItem();
            this.mnuInsertImage = new System.Windows.Forms.MenuItem();
            this.mnuInsertCode = new System.Windows.Forms.MenuItem();
            this.rapidSpellDialog1 = new Keyoti.RapidSpell.RapidSpellDialog();
            this.rtbSpell = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // pinEdit
            // 
            this.pinEdit.AutoFocus = false;
            this.pinEdit.Design = Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.enStyle.Style2;
            this.pinEdit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pinEdit.EditorDirectory = "";
            this.pinEdit.HierarchyBar = false;
            this.pinEdit.HtmlMode = Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.enHtmlMode.body;
            this.pinEdit.Language = "EN";
            this.pinEdit.Menu = false;
            this.pinEdit.Mode = Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.enMode.Edit;
            this.pinEdit.ModeToolbar = Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.enToolbarConfiguration.External;
            this.pinEdit.Name = "pinEdit";
            this.pinEdit.ReturnMode = Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.enReturnMode.P;
            this.pinEdit.Size = new System.Drawing.Size(656, 472);
            this.pinEdit.TabIndex = 1;
            this.pinEdit.TextMode = Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.enTextMode.HTMLBody;
            this.pinEdit.ButtonClick += new Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.ButtonClickEventHandler(this.pinEdit_ButtonClick);
            this.pinEdit.Ready += new Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.ReadyEventHandler(this.pinEdit_Ready);
            // 
            // contextMenu1
            // 
            this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.mnuInsertPage,
            this.mnuInsertImage,
            this.mnuInsertCode});
            // 
            // mnuInsertPage
            // 
            this.mnuInsertPage.Index = 0;
            this.mnuInsertPage.Text = "Insert Link";
            // 
            // mnuInsertImage
            // 
            this.mnuInsertImage.Index = 1;
            this.mnuInsertImage.Text = "Insert Image";
            // 
            // mnuInsertCode
            // 
            this.mnuInsertCode.Index = 2;
            this.mnuInsertCode.Text = "Snippets";
            // 
            // rapidSpellDialog1
            // 
            this.rapidSpellDialog1.AllowMixedCase = false;
            this.rapidSpellDialog1.AlwaysShowDialog = false;
            this.rapidSpellDialog1.CheckCompoundWords = false;
            this.rapidSpellDialog1.ConsiderationRange = 80;
            this.rapidSpellDialog1.DictFilePath = null;
            this.rapidSpellDialog1.GUILanguage = Keyoti.RapidSpell.LanguageType.English;
            this.rapidSpellDialog1.Icon = null;
            this.rapidSpellDialog1.IgnoreCapitalizedWords = false;
            this.rapidSpellDialog1.IgnoreURLsAndEmailAddresses = true;
            this.rapidSpellDialog1.IgnoreWordsWithDigits = true;
            this.rapidSpellDialog1.IgnoreXML = false;
            this.rapidSpellDialog1.IncludeUserDictionaryInSuggestions = true;
            this.rapidSpellDialog1.LanguageParser = Keyoti.RapidSpell.LanguageType.English;
            this.rapidSpellDialog1.Location = new System.Drawing.Point(300, 200);
            this.rapidSpellDialog1.LookIntoHyphenatedText = true;
            this.rapidSpellDialog1.MdiParent = null;
            this.rapidSpellDialog1.MinimizeBox = false;
            this.rapidSpellDialog1.Modal = false;
            this.rapidSpellDialog1.ModalOwner = null;
            this.rapidSpellDialog1.Parent = null;
            this.rapidSpellDialog1.QueryTextBoxMultiline = true;
            this.rapidSpellDialog1.SeparateHyphenWords = false;
            this.rapidSpellDialog1.ShowFinishedBoxAtEnd = true;
            this.rapidSpellDialog1.ShowInTaskbar = false;
            this.rapidSpellDialog1.SuggestionsMethod = Keyoti.RapidSpell.SuggestionsMethodType.Hybrid;
            this.rapidSpellDialog1.SuggestSplitWords = true;
            this.rapidSpellDialog1.TextBoxBaseToCheck = this.rtbSpell;
            this.rapidSpellDialog1.Texts.AddButtonText = "Add";
            this.rapidSpellDialog1.Texts.CancelButtonText = "Cancel";
            this.rapidSpellDialog1.Texts.ChangeAllButtonText = "Change All";
            this.rapidSpellDialog1.Texts.ChangeButtonText = "Change";
            this.rapidSpellDialog1.Texts.CheckCompletePopUpText = "The spelling check is complete.";
            this.rapidSpellDialog1.Texts.CheckCompletePopUpTitle = "Spelling";
            this.rapidSpellDialog1.Texts.CheckingSpellingText = "Checking Document...";
            this.rapidSpellDialog1.Texts.DialogTitleText = "Spelling";
            this.rapidSpellDialog1.Texts.FindingSuggestionsLabelText = "Finding Suggestions...";
            this.rapidSpellDialog1.Texts.FindSuggestionsLabelText = "Find Suggestions?";
            this.rapidSpellDialog1.Texts.FinishedCheckingSelectionPopUpText = "Finished checking selection, would you like to check the rest of the text?";
            this.rapidSpellDialog1.Texts.FinishedCheckingSelectionPopUpTitle = "Finished Checking Selection";
            this.rapidSpellDialog1.Texts.IgnoreAllButtonText = "Ignore All";
            this.rapidSpellDialog1.Texts.IgnoreButtonText = "Ignore";
            this.rapidSpellDialog1.Texts.InDictionaryLabelText = "In Dictionary:";
            this.rapidSpellDialog1.Texts.NoSuggestionsText = "No Suggestions.";
            this.rapidSpellDialog1.Texts.NotInDictionaryLabelText = "Not In Dictionary:";
            this.rapidSpellDialog1.Texts.RemoveDuplicateWordText = "Remove duplicate word";
            this.rapidSpellDialog1.Texts.ResumeButtonText = "Resume";
            this.rapidSpellDialog1.Texts.SuggestionsLabelText = "Suggestions:";
            this.rapidSpellDialog1.ThirdPartyTextComponentToCheck = null;
            this.rapidSpellDialog1.TopLevel = true;
            this.rapidSpellDialog1.TopMost = false;
            this.rapidSpellDialog1.UserDictionaryFile = null;
            this.rapidSpellDialog1.V2Parser = true;
            this.rapidSpellDialog1.WarnDuplicates = true;
            this.rapidSpellDialog1.SpellCheckFinished += new Keyoti.RapidSpell.RapidSpellDialog.SpellCheckEventHandler(this.rapidSpellDialog1_SpellCheckFinished);
            this.rapidSpellDialog1.WordChanged += new Keyoti.RapidSpell.RapidSpellDialog.WordChangedEventHandler(this.rapidSpellDialog1_WordChanged);
            // 
            // rtbSpell
            // 
            this.rtbSpell.Location = new System.Drawing.Point(560, 8);
            this.rtbSpell.Name = "rtbSpell";
            this.rtbSpell.Size = new System.Drawing.Size(88, 96);
            this.rtbSpell.TabIndex = 2;
            this.rtbSpell.Text = "";
            this.rtbSpell.Visible = false;
            this.rtbSpell.MaxLength = int.MaxValue;
            this.rtbSpell.SelectionChanged += new System.EventHandler(this.rtbSpell_SelectionChanged);
            // 
            // uc_PinEdit2
            // 
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.rtbSpell,
            this.pinEdit});
            this.Name = "uc_PinEdit2";
            this.Size = new System.Drawing.Size(656, 472);
            this.ResumeLayout(false);

		}


		
		#endregion Component Designer generated code

        /// <summary>
        /// Clears the selection the spell check left highlighted in the editor.
        /// </summary>
        private void rapidSpellDialog1_SpellCheckFinished(object sender, Keyoti.RapidSpell.Event.SpellCheckEventArgs e)
        {
            try
            {
                (this.pinEdit.Document as DispHTMLDocument).selection.empty();
            }
            catch (Exception e2)
            {
                Console.WriteLine(e2.Message);
                Console.WriteLine(e2.Source);
                Console.WriteLine(e2.StackTrace);
            }

        }

        /// <summary>
        /// Writes a correction back into the editor if the range last mapped from rtbSpell still
        /// holds the bad word. For "change all", a range is moved back by the full text length to
        /// reach the start, then findText with flag 2 replaces each whole-word match. Errors, such
        /// as no range being mapped yet, go to the console.
        /// </summary>
        private void rapidSpellDialog1_WordChanged(object sender, Keyoti.RapidSpell.Event.WordChangedEventArgs e)
        {
            try
            {
                if (this.m_objCurrentRange.text.Trim() == e.BadWord.Word.Trim()) this.m_objCurrentRange.text = e.Replacement;
                if (e.All)
                {
                    IHTMLTxtRange objRange = (IHTMLTxtRange)(this.pinEdit.Document as DispHTMLDocument).selection.createRange();
                    objRange.moveStart("character", this.rtbSpell.TextLength*-1);
                    while (objRange.findText(e.BadWord.Word, this.rtbSpell.TextLength, 2))
                        objRange.text = e.Replacement;
                }
            }
            catch (Exception e2)
            {
                Console.WriteLine(e2.Message);
                Console.WriteLine(e2.Source);
                Console.WriteLine(e2.StackTrace);
            }
        }

        /// <summary>
        /// Maps the dialog's selection in rtbSpell onto the editor. The range is moved back by the
        /// whole text length, then its start and end are set from SelectionStart and
        /// SelectionLength. If the editor counts characters differently and the text does not
        /// match, the selected word is searched for from there. The result is kept in
        /// m_objCurrentRange for WordChanged.
        /// </summary>
        private void rtbSpell_SelectionChanged(object sender, EventArgs e)
        {
            try
            {
                IHTMLTxtRange objRange = (IHTMLTxtRange)(this.pinEdit.Document as DispHTMLDocument).selection.createRange();
                if (this.rtbSpell.SelectedText != "")
                {
                    objRange.move("character", (this.rtbSpell.TextLength * -1));
                    objRange.moveStart("character", this.rtbSpell.SelectionStart);
                    objRange.moveEnd("character", this.rtbSpell.SelectionLength);
                    objRange.select();
                    if (objRange.text != this.rtbSpell.SelectedText)
                    {
                        if (objRange.findText(this.rtbSpell.SelectedText, this.rtbSpell.TextLength, 2))
                            objRange.select();
                    }
                    m_objCurrentRange = objRange;
                }
            }
            catch (Exception e2)
            {
                Console.WriteLine(e2.Message);
                Console.WriteLine(e2.Source);
                Console.WriteLine(e2.StackTrace);
            }
        }

        /// <summary>
        /// Uses white unless the site design gives a body colour, so the form's preview matches the
        /// page. Afterwards the context handler is flagged to rebuild its AdSense menu.
        /// </summary>
        private void contextHandler_AddAdSense_Clicked(object sender, PrinevikHtmlContextHandler.AddAdSenseEventArgs e)
        {
            string bgcol = "#ffffff";
            if (uc_Website1 != null && uc_Website1.WebSite != null && uc_Website1.WebSite.SiteDesign != null)
                bgcol = uc_Website1.WebSite.SiteDesign.BodyBgColor;
            frmAdSense.createNewAdSenseX(uc_Website1, pinEdit, e.AdSensePreset, bgcol);
            ContextHandler.AdsenseRebuildNeeded = true;
        }

        /// <summary>
        /// AdSenseMenuItem reaches this through the uc_PE interface to set the AdSense rebuild flag
        /// after an edit.
        /// </summary>
        public PrinevikHtmlContextHandler ContextHandler
        {
            get { return this.contextHandler; }
        }

	}
}
