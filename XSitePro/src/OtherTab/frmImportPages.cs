/*
 * Imports a folder of HTML pages into a site through a modal dialog, and keeps the site's import
 * preset between sessions. The static ShowDialog builds the form, and setWebSite loads
 * ws.ImportPreset into the controls through setData. Each Import click runs saveChanges, which
 * writes the controls back to that same preset and then runs PrinevikImportPages against the
 * chosen folder. The dialog stays open until Cancel, and ShowDialog then refreshes the site's page
 * list around parentPage. Three HTML editors hold top, middle and tail HTML, and their context
 * data is refreshed whenever the site or its files change.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using Prinevik.XSPData;
using Prinevik.XSPHtmlEdit;
using Prinevik.XSPUtil;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSitePro.OtherTab
{
	/// <summary>
	/// One form is one import session: the site, the parent page and the folder chosen here feed
	/// every import run before the dialog closes.
	/// </summary>
	public class frmImportPages : System.Windows.Forms.Form, PrinevikPinEditContainer
	{
        /// <summary>
        /// Exposes ws read-only. It is null until setWebSite runs.
        /// </summary>
        public Prinevik.XSPData.Entity.PrinevikDBWebSite WebSite
        {
            get
            {
                return ws;
            }
        }

        private System.ComponentModel.Container components = null;
        /// <summary>
        /// The site being imported into. Its ImportPreset is the source that setData reads and the
        /// target that saveChanges writes.
        /// </summary>
        PrinevikDBWebSite ws = null;
        /// <summary>
        /// Passed both to the importer and to the page-list refresh after the dialog closes. Null
        /// means no parent was chosen.
        /// </summary>
        PrinevikDBWebPage parentPage = null;
        private Prinevik.XSPUtil.HelpButton helpButton1;
        private System.Windows.Forms.Button cmdOk;
        private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
        private System.Windows.Forms.TextBox txtDirectory;
        private System.Windows.Forms.Button cmdBrowse;
        private System.Windows.Forms.Button cmdImport;
        private System.Windows.Forms.CheckBox chkIncludeOnBodyFooter;
        private System.Windows.Forms.CheckBox chkIncludeOnLeftMenu;
        private System.Windows.Forms.CheckBox chkIncludeOnPageFooter;
        private System.Windows.Forms.CheckBox chkShowOnSiteMap;
        private System.Windows.Forms.CheckBox chkDontUseTemplate;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtKeywords;
        private System.Windows.Forms.TextBox txtDescription;
        private System.Windows.Forms.RadioButton rdoKeywordsNone;
        private System.Windows.Forms.RadioButton rdoKeywordsReplace;
        private System.Windows.Forms.RadioButton rdoKeywordsAppend;
        private System.Windows.Forms.RadioButton rdoKeywordsIfMissing;
        private System.Windows.Forms.RadioButton rdoDescriptionIfMissing;
        private System.Windows.Forms.RadioButton rdoDescriptionReplace;
        private System.Windows.Forms.RadioButton rdoDescriptionNone;
        private System.Windows.Forms.RadioButton rdoKeywordsUseImported;
        private System.Windows.Forms.RadioButton rdoKeywordsPrepend;
        private System.Windows.Forms.RadioButton rdoDescriptionFirst200IfMissing;
        private System.Windows.Forms.RadioButton rdoDescriptionFirst200;
        private System.Windows.Forms.CheckBox chkReadyToPublish;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabBasic;
        private System.Windows.Forms.TabPage tabKeywords;
        private System.Windows.Forms.TabPage tabDescription;
        private System.Windows.Forms.TabPage tabTop;
        private System.Windows.Forms.TabPage tabTail;
        private System.Windows.Forms.TabPage tabMiddle;
        private Prinevik.XSPHtmlEdit.uc_pinEditWithTabs uc_pinEditTop;
        private System.Windows.Forms.CheckBox chkTop;
        private System.Windows.Forms.CheckBox chkTail;
        private System.Windows.Forms.CheckBox chkMiddle;
        private Prinevik.XSPHtmlEdit.uc_pinEditWithTabs uc_pinEditMiddle;
        private Prinevik.XSPHtmlEdit.uc_pinEditWithTabs uc_pinEditTail;
        private System.Windows.Forms.TextBox txtParentPage;
        private System.Windows.Forms.Button cmdSetParentPage;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdToken;
        private System.Windows.Forms.ContextMenu contextMenu1;
        /// <summary>
        /// Set only by the static ShowDialog, after construction. The four pass-through methods
        /// call it with no null check, so it must be set before any of them runs.
        /// </summary>
        uc_Website uc_Website1 = null;
        /// <summary>
        /// Cleared while setWebSite loads the controls and set back to true afterwards.
        /// </summary>
        bool doEvents = true;
        /// <summary>
        /// The next four methods pass through to uc_Website1 and then refresh the context data of
        /// all three HTML editors, so images or files added there show up in the editors.
        /// </summary>
        public object addAnImage(object oldFilename)
        {
            // The call to uc_Website1 comes first, so the editors refresh only after the new image
            // exists.
            object retVal = uc_Website1.addAnImage(oldFilename);

            uc_pinEditTop.resetContextData(this);
            uc_pinEditTail.resetContextData(this);
            uc_pinEditMiddle.resetContextData(this);

            return retVal;
        }
        public void addImage(string filePath, bool overwrite)
        {
            uc_Website1.addImage(filePath, overwrite);

            uc_pinEditTop.resetContextData(this);
            uc_pinEditTail.resetContextData(this);
            uc_pinEditMiddle.resetContextData(this);
        }
        public void updateCboHeaderGraphic()
        {
            uc_Website1.updateCboHeaderGraphic();

            uc_pinEditTop.resetContextData(this);
            uc_pinEditTail.resetContextData(this);
            uc_pinEditMiddle.resetContextData(this);
        }
        public void updateFileList(string selectedPath)
        {
            uc_Website1.updateFileList(selectedPath);

            uc_pinEditTop.resetContextData(this);
            uc_pinEditTail.resetContextData(this);
            uc_pinEditMiddle.resetContextData(this);
        }

        public frmImportPages()
        {
            InitializeComponent();
            // Tab order is set after InitializeComponent, because the scheme needs the controls to
            // exist already.
            new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
            // The last folder used is the first line of import.txt in the startup folder. If the
            // file is missing or unreadable, the dialog falls back to My Documents.
            try
            {
                using (StreamReader sr = new StreamReader(PrinevikData.the.StartupFolder + "import.txt"))
                {
                    // On an empty file ReadLine returns null, which leaves the box empty rather
                    // than falling back to My Documents.
                    txtDirectory.Text = sr.ReadLine();
                }
            }
            catch (Exception)
            {
                txtDirectory.Text = System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments);
            }

            // Each HTML editor works on its own file in the preview folder, so the three editors
            // never share a file.
            uc_pinEditTop.EditFilePath = PrinevikData.the.PreviewFolder + "_ImportTop.html";
            uc_pinEditTail.EditFilePath = PrinevikData.the.PreviewFolder + "_ImportTail.html";
            uc_pinEditMiddle.EditFilePath = PrinevikData.the.PreviewFolder + "_ImportMiddle.html";

            // The token menu fills contextMenu1. Clicks arrive in tm_TokenClicked, and
            // cmdToken_Click opens the menu.
            PrinevikTokenMenu tm = new PrinevikTokenMenu(contextMenu1);
            tm.TokenClicked += new PrinevikTokenMenu.PrinevikTokenClickedEventHandler(tm_TokenClicked);
        }

        /// <summary>
        /// Opens the dialog for a site. The loading message shown here is hidden by the Load
        /// handler once the form appears. After the dialog closes, the page list is refreshed
        /// around the chosen parent page, which may be null, and the form is disposed.
        /// </summary>
        internal static void ShowDialog(PrinevikDBWebSite ws, uc_Website uc_Website1)
        {
            frmLoading.ShowMessage("Loading...", "Loading Import Dialog...", true);
            frmImportPages frm = new frmImportPages();
            frm.uc_Website1 = uc_Website1;
            // setWebSite runs before the form is shown, so the first paint already shows the
            // preset.
            frm.setWebSite(ws);
            // This blocks until the dialog closes. Its result is not checked, so how the dialog
            // was closed makes no difference here.
            frm.ShowDialog(uc_Website1);
            // This runs however the dialog was closed, because an import may already have happened
            // while it was open.
            uc_Website1.updateWebPageListX(frm.parentPage, true);
            // Dispose comes last because the refresh above still reads frm.parentPage.
            frm.Dispose();
        }

        /// <summary>
        /// Loads the site's import preset into the controls. doEvents is false while this runs, and
        /// the editors' context data is refreshed after ws is set so they see the new site.
        /// </summary>
        public bool setWebSite(PrinevikDBWebSite site)
        {
            if (doEvents)
            {
            }

            doEvents = false;

            ws = site;
            setData();

            uc_pinEditTop.resetContextData(this);
            uc_pinEditTail.resetContextData(this);
            uc_pinEditMiddle.resetContextData(this);

            doEvents = true;

            PrinevikGarbageCollect.FlushMemory();
            // Returns true on every path, including a null site.
            return true;
        }

		private void setData()
		{
			// set up UI controls
			if (ws == null)
				return;
            // The text "~NONE~" means no parent page has been chosen. parentPage stays null until
            // Set Parent picks one.
            txtParentPage.Text = "~NONE~";
			// Texts, option buttons, checkboxes and HTML load first, and the enable handlers run
			// last so they see every loaded value.
			txtKeywords.Text = ws.ImportPreset.MetaKeywords;
			txtDescription.Text = ws.ImportPreset.Description;
			// Each stored value checks exactly one button. Buttons on the same tab page share a
			// container, so checking one clears the others.
			switch (ws.ImportPreset.ImportDescriptionOptions)
			{
				case EnumImportDescriptionOptions.USE_FIRST_200_IF_MISSING:
					rdoDescriptionFirst200IfMissing.Checked = true;
					break;
				case EnumImportDescriptionOptions.USE_FIRST_200:
					rdoDescriptionFirst200.Checked = true;
					break;
				case EnumImportDescriptionOptions.IF_MISSING:
					rdoDescriptionIfMissing.Checked = true;
					break;
				case EnumImportDescriptionOptions.REPLACE:
					rdoDescriptionReplace.Checked = true;
					break;
				case EnumImportDescriptionOptions.NONE:
					rdoDescriptionNone.Checked = true;
					break;
				// An unknown stored value falls back to the same option the designer checks by
				// default.
				default:
					rdoDescriptionFirst200IfMissing.Checked = true;
					break;
			}
			switch (ws.ImportPreset.ImportKeywordOptions)
			{
				case EnumImportKeywordOptions.IF_MISSING:
					rdoKeywordsIfMissing.Checked = true;
					break;
				case EnumImportKeywordOptions.REPLACE:
					rdoKeywordsReplace.Checked = true;
					break;
				case EnumImportKeywordOptions.NONE:
					rdoKeywordsNone.Checked = true;
					break;
				case EnumImportKeywordOptions.APPEND:
					rdoKeywordsAppend.Checked = true;
					break;
				case EnumImportKeywordOptions.PREPEND:
					rdoKeywordsPrepend.Checked = true;
					break;
				case EnumImportKeywordOptions.USE_IMPORTED:
					rdoKeywordsUseImported.Checked = true;
					break;
				// An unknown stored keyword option falls back to "use supplied if missing". That
				// is different from the designer default, which is Append.
				default:
					rdoKeywordsIfMissing.Checked = true;
					break;
			}

			// The tail checkbox is stored as AddBottom. Keep this pairing the same in saveChanges.
			chkTop.Checked = ws.ImportPreset.AddTop;
			chkMiddle.Checked = ws.ImportPreset.AddMiddle;
			chkTail.Checked = ws.ImportPreset.AddBottom;
			
			// HTML is loaded even for sections whose checkbox is off, so the text is kept while
			// that editor is disabled.
			uc_pinEditTop.HtmlText = ws.ImportPreset.HtmlTop;
			uc_pinEditMiddle.HtmlText = ws.ImportPreset.HtmlMiddle;
			uc_pinEditTail.HtmlText = ws.ImportPreset.HtmlTail;

			// Called by hand because setting Checked from code may not raise CheckedChanged when
			// the value is unchanged. This makes the enabled state of the text boxes and HTML
			// editors match the loaded preset.
			rdoKeywordsNone_CheckedChanged(null, null);
			chkTop_CheckedChanged(null, null);
			chkTail_CheckedChanged(null, null);
			chkMiddle_CheckedChanged(null, null);

		
		}

        /// <summary>
        /// Copies the controls back into the site's import preset, then runs the import from the
        /// chosen folder. This is only called from the Import button, so the dialog stays open
        /// afterwards.
        /// </summary>
        private void saveChanges()
		{
			// save changes to data
			if (ws == null)
				return;
			// Editor HTML is saved whether or not its section is checked, so switching a section
			// off does not lose its text.
			ws.ImportPreset.MetaKeywords = txtKeywords.Text;
			ws.ImportPreset.Description = txtDescription.Text;
			ws.ImportPreset.AddTop = chkTop.Checked;
			ws.ImportPreset.AddMiddle = chkMiddle.Checked;
			ws.ImportPreset.AddBottom = chkTail.Checked;
			ws.ImportPreset.HtmlTop = uc_pinEditTop.HtmlText;
			ws.ImportPreset.HtmlMiddle = uc_pinEditMiddle.HtmlText;
			ws.ImportPreset.HtmlTail = uc_pinEditTail.HtmlText;

			// import options
			if (rdoDescriptionIfMissing.Checked)
				ws.ImportPreset.ImportDescriptionOptions = EnumImportDescriptionOptions.IF_MISSING;
			else if (rdoDescriptionReplace.Checked)
				ws.ImportPreset.ImportDescriptionOptions = EnumImportDescriptionOptions.REPLACE;
			else if (rdoDescriptionNone.Checked)
				ws.ImportPreset.ImportDescriptionOptions = EnumImportDescriptionOptions.NONE;
			else if (rdoDescriptionFirst200.Checked)
				ws.ImportPreset.ImportDescriptionOptions = EnumImportDescriptionOptions.USE_FIRST_200;
			else if (rdoDescriptionFirst200IfMissing.Checked)
				ws.ImportPreset.ImportDescriptionOptions = EnumImportDescriptionOptions.USE_FIRST_200_IF_MISSING;

			// In both chains, if no button is checked the stored option is left as it was, because
			// no branch assigns it.
			if (rdoKeywordsIfMissing.Checked)
				ws.ImportPreset.ImportKeywordOptions = EnumImportKeywordOptions.IF_MISSING;
			else if (rdoKeywordsReplace.Checked)
				ws.ImportPreset.ImportKeywordOptions = EnumImportKeywordOptions.REPLACE;
			else if (rdoKeywordsNone.Checked)
				ws.ImportPreset.ImportKeywordOptions = EnumImportKeywordOptions.NONE;
			else if (rdoKeywordsAppend.Checked)
				ws.ImportPreset.ImportKeywordOptions = EnumImportKeywordOptions.APPEND;
			else if (rdoKeywordsPrepend.Checked)
				ws.ImportPreset.ImportKeywordOptions = EnumImportKeywordOptions.PREPEND;
			else if (rdoKeywordsUseImported.Checked)
				ws.ImportPreset.ImportKeywordOptions = EnumImportKeywordOptions.USE_IMPORTED;

			// The preset is saved above before the folder is checked. So a bad folder still keeps
			// the option changes, but nothing is imported and the folder is not remembered.
			if (!Directory.Exists(txtDirectory.Text))
				MessageBox.Show(this, "That directory does not exist", "Bad Directory",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			else
			{
				// do the import
				PrinevikImportPages im = new PrinevikImportPages(ws, txtDirectory.Text, this.parentPage);
				// The show-on and template options come from the checkboxes each time and are not
				// stored in the preset.
				im.RandomImageDirectory = ws.ImportPreset.RandomImageDirectory;
				im.ShowOnBodyFooter = chkIncludeOnBodyFooter.Checked;
				im.ShowOnMenu = chkIncludeOnLeftMenu.Checked;
				im.ShowOnPageFooter = chkIncludeOnPageFooter.Checked;
				im.ShowOnSiteMap = chkShowOnSiteMap.Checked;
				// The importer takes the opposite sense of the "Ignore Page Layout Settings" box:
				// checked means UseTemplate is false.
				im.UseTemplate = !chkDontUseTemplate.Checked;
                im.ReadyToPublish = chkReadyToPublish.Checked;

				// The list is filled by doImport, but only the returned count is used here.
				ArrayList alPages = new ArrayList();

				int pagesImported = im.doImport(alPages);
				// doImport may change the random image directory, so it is copied back into the
				// preset to be reused next time.
				ws.ImportPreset.RandomImageDirectory = im.RandomImageDirectory;
				// Failing to remember the folder is ignored. The import has already happened, and
				// the only cost is a different starting folder next time.
				try
				{
					// Passing false overwrites the file, so it only ever holds the latest folder,
					// which the constructor reads back next time.
					using (StreamWriter sr = new StreamWriter(PrinevikData.the.StartupFolder + "import.txt", false))
					{
						sr.WriteLine(txtDirectory.Text);
					}
				}
				catch (Exception) { }
				// The count from doImport is shown as given. For example, 3 shows "Imported 3
				// pages", and 0 still shows a message.
				MessageBox.Show(this, "Imported " + pagesImported.ToString() + " pages");
			}

		}

		/// <summary>
		/// This button is labelled Cancel and acts as the form's CancelButton. Closing does not
		/// undo imports already done.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Closing the form ends ShowDialog, and the caller then refreshes the page list.
			this.Close();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Releases the designer container only on an explicit dispose, then lets the base form
		/// release its controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify.
		/// The contents of this method may not be modified by the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmImportPages));
            this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
            this.cmdOk = new System.Windows.Forms.Button();
            this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
            this.txtDirectory = new System.Windows.Forms.TextBox();
            this.cmdBrowse = new System.Windows.Forms.Button();
            this.cmdImport = new System.Windows.Forms.Button();
            this.chkReadyToPublish = new System.Windows.Forms.CheckBox();
            this.chkIncludeOnBodyFooter = new System.Windows.Forms.CheckBox();
            this.chkIncludeOnLeftMenu = new System.Windows.Forms.CheckBox();
            this.chkIncludeOnPageFooter = new System.Windows.Forms.CheckBox();
            this.chkShowOnSiteMap = new System.Windows.Forms.CheckBox();
            this.chkDontUseTemplate = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtKeywords = new System.Windows.Forms.TextBox();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.rdoKeywordsPrepend = new System.Windows.Forms.RadioButton();
            this.rdoKeywordsUseImported = new System.Windows.Forms.RadioButton();
            this.rdoKeywordsIfMissing = new System.Windows.Forms.RadioButton();
            this.rdoKeywordsAppend = new System.Windows.Forms.RadioButton();
            this.rdoKeywordsReplace = new System.Windows.Forms.RadioButton();
            this.rdoKeywordsNone = new System.Windows.Forms.RadioButton();
            this.rdoDescriptionFirst200 = new System.Windows.Forms.RadioButton();
            this.rdoDescriptionFirst200IfMissing = new System.Windows.Forms.RadioButton();
            this.rdoDescriptionNone = new System.Windows.Forms.RadioButton();
            this.rdoDescriptionReplace = new System.Windows.Forms.RadioButton();
            this.rdoDescriptionIfMissing = new System.Windows.Forms.RadioButton();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabBasic = new System.Windows.Forms.TabPage();
            this.txtParentPage = new System.Windows.Forms.TextBox();
            this.cmdSetParentPage = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.tabKeywords = new System.Windows.Forms.TabPage();
            this.tabDescription = new System.Windows.Forms.TabPage();
            this.tabTop = new System.Windows.Forms.TabPage();
            this.uc_pinEditTop = new Prinevik.XSPHtmlEdit.uc_pinEditWithTabs();
            this.chkTop = new System.Windows.Forms.CheckBox();
            this.tabTail = new System.Windows.Forms.TabPage();
            this.uc_pinEditTail = new Prinevik.XSPHtmlEdit.uc_pinEditWithTabs();
            this.chkTail = new System.Windows.Forms.CheckBox();
            this.tabMiddle = new System.Windows.Forms.TabPage();
            this.uc_pinEditMiddle = new Prinevik.XSPHtmlEdit.uc_pinEditWithTabs();
            this.chkMiddle = new System.Windows.Forms.CheckBox();
            this.cmdToken = new System.Windows.Forms.Button();
            this.contextMenu1 = new System.Windows.Forms.ContextMenu();
            this.tabControl1.SuspendLayout();
            this.tabBasic.SuspendLayout();
            this.tabKeywords.SuspendLayout();
            this.tabDescription.SuspendLayout();
            this.tabTop.SuspendLayout();
            this.tabTail.SuspendLayout();
            this.tabMiddle.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpButton1
            // 
            this.helpButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpButton1.Location = new System.Drawing.Point(8, 512);
            this.helpButton1.Name = "helpButton1";
            this.helpButton1.Size = new System.Drawing.Size(88, 24);
            this.helpButton1.TabIndex = 11;
            this.helpButton1.Text = "Help";
            this.helpButton1.TopicIDX = "ImportingPages";
            this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
            // 
            // cmdOk
            // 
            this.cmdOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cmdOk.Location = new System.Drawing.Point(520, 512);
            this.cmdOk.Name = "cmdOk";
            this.cmdOk.Size = new System.Drawing.Size(88, 24);
            this.cmdOk.TabIndex = 9;
            this.cmdOk.Text = "Cancel";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
            this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
            // 
            // txtDirectory
            // 
            this.txtDirectory.Location = new System.Drawing.Point(112, 8);
            this.txtDirectory.Name = "txtDirectory";
            this.txtDirectory.Size = new System.Drawing.Size(344, 20);
            this.txtDirectory.TabIndex = 12;
            this.txtDirectory.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtDirectory, true);
            // 
            // cmdBrowse
            // 
            this.cmdBrowse.Location = new System.Drawing.Point(456, 8);
            this.cmdBrowse.Name = "cmdBrowse";
            this.cmdBrowse.Size = new System.Drawing.Size(75, 20);
            this.cmdBrowse.TabIndex = 15;
            this.cmdBrowse.Text = "Browse...";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdBrowse, true);
            this.cmdBrowse.Click += new System.EventHandler(this.cmdBrowse_Click);
            // 
            // cmdImport
            // 
            this.cmdImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cmdImport.Location = new System.Drawing.Point(616, 512);
            this.cmdImport.Name = "cmdImport";
            this.cmdImport.Size = new System.Drawing.Size(88, 24);
            this.cmdImport.TabIndex = 16;
            this.cmdImport.Text = "Import...";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdImport, true);
            this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
            // 
            // chkReadyToPublish
            // 
            this.chkReadyToPublish.BackColor = System.Drawing.Color.Transparent;
            this.chkReadyToPublish.Checked = true;
            this.chkReadyToPublish.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkReadyToPublish.Location = new System.Drawing.Point(112, 200);
            this.chkReadyToPublish.Name = "chkReadyToPublish";
            this.chkReadyToPublish.Size = new System.Drawing.Size(168, 19);
            this.chkReadyToPublish.TabIndex = 108;
            this.chkReadyToPublish.Text = "Mark as ready to publish";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkReadyToPublish, true);
            // 
            // chkIncludeOnBodyFooter
            // 
            this.chkIncludeOnBodyFooter.BackColor = System.Drawing.Color.Transparent;
            this.chkIncludeOnBodyFooter.Location = new System.Drawing.Point(112, 96);
            this.chkIncludeOnBodyFooter.Name = "chkIncludeOnBodyFooter";
            this.chkIncludeOnBodyFooter.Size = new System.Drawing.Size(168, 19);
            this.chkIncludeOnBodyFooter.TabIndex = 8;
            this.chkIncludeOnBodyFooter.Text = "Show on Main Panel Footer";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeOnBodyFooter, true);
            // 
            // chkIncludeOnLeftMenu
            // 
            this.chkIncludeOnLeftMenu.BackColor = System.Drawing.Color.Transparent;
            this.chkIncludeOnLeftMenu.Location = new System.Drawing.Point(112, 72);
            this.chkIncludeOnLeftMenu.Name = "chkIncludeOnLeftMenu";
            this.chkIncludeOnLeftMenu.Size = new System.Drawing.Size(160, 19);
            this.chkIncludeOnLeftMenu.TabIndex = 9;
            this.chkIncludeOnLeftMenu.Text = "Show on Navigation Menu";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeOnLeftMenu, true);
            // 
            // chkIncludeOnPageFooter
            // 
            this.chkIncludeOnPageFooter.BackColor = System.Drawing.Color.Transparent;
            this.chkIncludeOnPageFooter.Location = new System.Drawing.Point(112, 120);
            this.chkIncludeOnPageFooter.Name = "chkIncludeOnPageFooter";
            this.chkIncludeOnPageFooter.Size = new System.Drawing.Size(136, 19);
            this.chkIncludeOnPageFooter.TabIndex = 7;
            this.chkIncludeOnPageFooter.Text = "Show on Page Footer";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeOnPageFooter, true);
            // 
            // chkShowOnSiteMap
            // 
            this.chkShowOnSiteMap.BackColor = System.Drawing.Color.Transparent;
            this.chkShowOnSiteMap.Checked = true;
            this.chkShowOnSiteMap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkShowOnSiteMap.Location = new System.Drawing.Point(112, 144);
            this.chkShowOnSiteMap.Name = "chkShowOnSiteMap";
            this.chkShowOnSiteMap.Size = new System.Drawing.Size(120, 19);
            this.chkShowOnSiteMap.TabIndex = 4;
            this.chkShowOnSiteMap.Text = "Show on Site Map";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkShowOnSiteMap, true);
            // 
            // chkDontUseTemplate
            // 
            this.chkDontUseTemplate.BackColor = System.Drawing.Color.Transparent;
            this.chkDontUseTemplate.Location = new System.Drawing.Point(112, 168);
            this.chkDontUseTemplate.Name = "chkDontUseTemplate";
            this.chkDontUseTemplate.Size = new System.Drawing.Size(168, 19);
            this.chkDontUseTemplate.TabIndex = 107;
            this.chkDontUseTemplate.Text = "Ignore Page Layout Settings";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkDontUseTemplate, true);
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 20);
            this.label2.TabIndex = 110;
            this.label2.Text = "Import pages from:";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
            // 
            // txtKeywords
            // 
            this.txtKeywords.AcceptsReturn = true;
            this.txtKeywords.Location = new System.Drawing.Point(8, 152);
            this.txtKeywords.Multiline = true;
            this.txtKeywords.Name = "txtKeywords";
            this.txtKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtKeywords.Size = new System.Drawing.Size(336, 96);
            this.txtKeywords.TabIndex = 111;
            this.txtKeywords.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtKeywords, true);
            // 
            // txtDescription
            // 
            this.txtDescription.AcceptsReturn = true;
            this.txtDescription.Location = new System.Drawing.Point(8, 128);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtDescription.Size = new System.Drawing.Size(400, 120);
            this.txtDescription.TabIndex = 113;
            this.txtDescription.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtDescription, true);
            // 
            // rdoKeywordsPrepend
            // 
            this.rdoKeywordsPrepend.BackColor = System.Drawing.Color.Transparent;
            this.rdoKeywordsPrepend.Location = new System.Drawing.Point(8, 80);
            this.rdoKeywordsPrepend.Name = "rdoKeywordsPrepend";
            this.rdoKeywordsPrepend.Size = new System.Drawing.Size(336, 24);
            this.rdoKeywordsPrepend.TabIndex = 113;
            this.rdoKeywordsPrepend.Text = "Add the keywords below to the beginning of the imported ones";
            this.visualStyleProvider1.SetVisualStyleSupport(this.rdoKeywordsPrepend, true);
            this.rdoKeywordsPrepend.CheckedChanged += new System.EventHandler(this.rdoKeywordsNone_CheckedChanged);
            // 
            // rdoKeywordsUseImported
            // 
            this.rdoKeywordsUseImported.BackColor = System.Drawing.Color.Transparent;
            this.rdoKeywordsUseImported.Location = new System.Drawing.Point(8, 8);
            this.rdoKeywordsUseImported.Name = "rdoKeywordsUseImported";
            this.rdoKeywordsUseImported.Size = new System.Drawing.Size(184, 24);
            this.rdoKeywordsUseImported.TabIndex = 112;
            this.rdoKeywordsUseImported.Text = "Use just the imported Keywords";
            this.visualStyleProvider1.SetVisualStyleSupport(this.rdoKeywordsUseImported, true);
            this.rdoKeywordsUseImported.CheckedChanged += new System.EventHandler(this.rdoKeywordsNone_CheckedChanged);
            // 
            // rdoKeywordsIfMissing
            // 
            this.rdoKeywordsIfMissing.BackColor = System.Drawing.Color.Transparent;
            this.rdoKeywordsIfMissing.Location = new System.Drawing.Point(8, 128);
            this.rdoKeywordsIfMissing.Name = "rdoKeywordsIfMissing";
            this.rdoKeywordsIfMissing.Size = new System.Drawing.Size(336, 24);
            this.rdoKeywordsIfMissing.TabIndex = 3;
            this.rdoKeywordsIfMissing.Text = "Use the keywords below if the imported page doesn\'t have any";
            this.visualStyleProvider1.SetVisualStyleSupport(this.rdoKeywordsIfMissing, true);
            this.rdoKeywordsIfMissing.CheckedChanged += new System.EventHandler(this.rdoKeywordsNone_CheckedChanged);
            // 
            // rdoKeywordsAppend
            // 
            this.rdoKeywordsAppend.BackColor = System.Drawing.Color.Transparent;
            this.rdoKeywordsAppend.Checked = true;
            this.rdoKeywordsAppend.Location = new System.Drawing.Point(8, 56);
            this.rdoKeywordsAppend.Name = "rdoKeywordsAppend";
            this.rdoKeywordsAppend.Size = new System.Drawing.Size(320, 24);
            this.rdoKeywordsAppend.TabIndex = 2;
            this.rdoKeywordsAppend.TabStop = true;
            this.rdoKeywordsAppend.Text = "Add the keywords below to the end of the imported ones";
            this.visualStyleProvider1.SetVisualStyleSupport(this.rdoKeywordsAppend, true);
            this.rdoKeywordsAppend.CheckedChanged += new System.EventHandler(this.rdoKeywordsNone_CheckedChanged);
            // 
            // rdoKeywordsReplace
            // 
            this.rdoKeywordsReplace.BackColor = System.Drawing.Color.Transparent;
            this.rdoKeywordsReplace.Location = new System.Drawing.Point(8, 104);
            this.rdoKeywordsReplace.Name = "rdoKeywordsReplace";
            this.rdoKeywordsReplace.Size = new System.Drawing.Size(320, 24);
            this.rdoKeywordsReplace.TabIndex = 1;
            this.rdoKeywordsReplace.Text = "Replace the imported keywords with the ones below";
            this.visualStyleProvider1.SetVisualStyleSupport(this.rdoKeywordsReplace, true);
            this.rdoKeywordsReplace.CheckedChanged += new System.EventHandler(this.rdoKeywordsNone_CheckedChanged);
            // 
            // rdoKeywordsNone
            // 
            this.rdoKeywordsNone.BackColor = System.Drawing.Color.Transparent;
            this.rdoKeywordsNone.Location = new System.Drawing.Point(8, 32);
            this.rdoKeywordsNone.Name = "rdoKeywordsNone";
            this.rdoKeywordsNone.Size = new System.Drawing.Size(160, 24);
            this.rdoKeywordsNone.TabIndex = 0;
            this.rdoKeywordsNone.Text = "Leave the keywords blank";
            this.visualStyleProvider1.SetVisualStyleSupport(this.rdoKeywordsNone, true);
            this.rdoKeywordsNone.CheckedChanged += new System.EventHandler(this.rdoKeywordsNone_CheckedChanged);
            // 
            // rdoDescriptionFirst200
            // 
            this.rdoDescriptionFirst200.BackColor = System.Drawing.Color.Transparent;
            this.rdoDescriptionFirst200.Location = new System.Drawing.Point(8, 32);
            this.rdoDescriptionFirst200.Name = "rdoDescriptionFirst200";
            this.rdoDescriptionFirst200.Size = new System.Drawing.Size(200, 24);
            this.rdoDescriptionFirst200.TabIndex = 118;
            this.rdoDescriptionFirst200.Text = "Always use the first 200 characters";
            this.visualStyleProvider1.SetVisualStyleSupport(this.rdoDescriptionFirst200, true);
            this.rdoDescriptionFirst200.CheckedChanged += new System.EventHandler(this.rdoKeywordsNone_CheckedChanged);
            // 
            // rdoDescriptionFirst200IfMissing
            // 
            this.rdoDescriptionFirst200IfMissing.BackColor = System.Drawing.Color.Transparent;
            this.rdoDescriptionFirst200IfMissing.Checked = true;
            this.rdoDescriptionFirst200IfMissing.Location = new System.Drawing.Point(8, 8);
            this.rdoDescriptionFirst200IfMissing.Name = "rdoDescriptionFirst200IfMissing";
            this.rdoDescriptionFirst200IfMissing.Size = new System.Drawing.Size(408, 24);
            this.rdoDescriptionFirst200IfMissing.TabIndex = 117;
            this.rdoDescriptionFirst200IfMissing.TabStop = true;
            this.rdoDescriptionFirst200IfMissing.Text = "Use the first 200 characters if the imported page doesn\'t have a description";
            this.visualStyleProvider1.SetVisualStyleSupport(this.rdoDescriptionFirst200IfMissing, true);
            this.rdoDescriptionFirst200IfMissing.CheckedChanged += new System.EventHandler(this.rdoKeywordsNone_CheckedChanged);
            // 
            // rdoDescriptionNone
            // 
            this.rdoDescriptionNone.BackColor = System.Drawing.Color.Transparent;
            this.rdoDescriptionNone.Location = new System.Drawing.Point(8, 56);
            this.rdoDescriptionNone.Name = "rdoDescriptionNone";
            this.rdoDescriptionNone.Size = new System.Drawing.Size(192, 24);
            this.rdoDescriptionNone.TabIndex = 116;
            this.rdoDescriptionNone.Text = "Leave the description blank";
            this.visualStyleProvider1.SetVisualStyleSupport(this.rdoDescriptionNone, true);
            this.rdoDescriptionNone.CheckedChanged += new System.EventHandler(this.rdoKeywordsNone_CheckedChanged);
            // 
            // rdoDescriptionReplace
            // 
            this.rdoDescriptionReplace.BackColor = System.Drawing.Color.Transparent;
            this.rdoDescriptionReplace.Location = new System.Drawing.Point(8, 104);
            this.rdoDescriptionReplace.Name = "rdoDescriptionReplace";
            this.rdoDescriptionReplace.Size = new System.Drawing.Size(216, 24);
            this.rdoDescriptionReplace.TabIndex = 115;
            this.rdoDescriptionReplace.Text = "Use the description below for all pages";
            this.visualStyleProvider1.SetVisualStyleSupport(this.rdoDescriptionReplace, true);
            this.rdoDescriptionReplace.CheckedChanged += new System.EventHandler(this.rdoKeywordsNone_CheckedChanged);
            // 
            // rdoDescriptionIfMissing
            // 
            this.rdoDescriptionIfMissing.BackColor = System.Drawing.Color.Transparent;
            this.rdoDescriptionIfMissing.Location = new System.Drawing.Point(8, 80);
            this.rdoDescriptionIfMissing.Name = "rdoDescriptionIfMissing";
            this.rdoDescriptionIfMissing.Size = new System.Drawing.Size(344, 24);
            this.rdoDescriptionIfMissing.TabIndex = 114;
            this.rdoDescriptionIfMissing.Text = "Use the description below if the imported page doesn\'t have one";
            this.visualStyleProvider1.SetVisualStyleSupport(this.rdoDescriptionIfMissing, true);
            this.rdoDescriptionIfMissing.CheckedChanged += new System.EventHandler(this.rdoKeywordsNone_CheckedChanged);
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabBasic);
            this.tabControl1.Controls.Add(this.tabKeywords);
            this.tabControl1.Controls.Add(this.tabDescription);
            this.tabControl1.Controls.Add(this.tabTop);
            this.tabControl1.Controls.Add(this.tabTail);
            this.tabControl1.Controls.Add(this.tabMiddle);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(714, 508);
            this.tabControl1.SizeMode = System.Windows.Forms.TabSizeMode.Fixed;
            this.tabControl1.TabIndex = 116;
            this.visualStyleProvider1.SetVisualStyleSupport(this.tabControl1, true);
            // 
            // tabBasic
            // 
            this.tabBasic.Controls.Add(this.txtParentPage);
            this.tabBasic.Controls.Add(this.cmdSetParentPage);
            this.tabBasic.Controls.Add(this.chkReadyToPublish);
            this.tabBasic.Controls.Add(this.chkIncludeOnBodyFooter);
            this.tabBasic.Controls.Add(this.chkIncludeOnLeftMenu);
            this.tabBasic.Controls.Add(this.chkIncludeOnPageFooter);
            this.tabBasic.Controls.Add(this.chkShowOnSiteMap);
            this.tabBasic.Controls.Add(this.chkDontUseTemplate);
            this.tabBasic.Controls.Add(this.label1);
            this.tabBasic.Controls.Add(this.txtDirectory);
            this.tabBasic.Controls.Add(this.label2);
            this.tabBasic.Controls.Add(this.cmdBrowse);
            this.tabBasic.Location = new System.Drawing.Point(4, 22);
            this.tabBasic.Name = "tabBasic";
            this.tabBasic.Size = new System.Drawing.Size(706, 482);
            this.tabBasic.TabIndex = 0;
            this.tabBasic.Text = "BASIC";
            this.visualStyleProvider1.SetVisualStyleSupport(this.tabBasic, true);
            // 
            // txtParentPage
            // 
            this.txtParentPage.Location = new System.Drawing.Point(112, 40);
            this.txtParentPage.Name = "txtParentPage";
            this.txtParentPage.ReadOnly = true;
            this.txtParentPage.Size = new System.Drawing.Size(168, 20);
            this.txtParentPage.TabIndex = 112;
            this.txtParentPage.Text = "";
            this.visualStyleProvider1.SetVisualStyleSupport(this.txtParentPage, true);
            // 
            // cmdSetParentPage
            // 
            this.cmdSetParentPage.Location = new System.Drawing.Point(280, 40);
            this.cmdSetParentPage.Name = "cmdSetParentPage";
            this.cmdSetParentPage.Size = new System.Drawing.Size(96, 20);
            this.cmdSetParentPage.TabIndex = 111;
            this.cmdSetParentPage.Text = "Set Parent...";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSetParentPage, true);
            this.cmdSetParentPage.Click += new System.EventHandler(this.cmdSetParentPage_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(40, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(72, 21);
            this.label1.TabIndex = 14;
            this.label1.Text = "Parent Page:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
            // 
            // tabKeywords
            // 
            this.tabKeywords.Controls.Add(this.rdoKeywordsUseImported);
            this.tabKeywords.Controls.Add(this.rdoKeywordsIfMissing);
            this.tabKeywords.Controls.Add(this.rdoKeywordsAppend);
            this.tabKeywords.Controls.Add(this.rdoKeywordsReplace);
            this.tabKeywords.Controls.Add(this.rdoKeywordsNone);
            this.tabKeywords.Controls.Add(this.txtKeywords);
            this.tabKeywords.Controls.Add(this.rdoKeywordsPrepend);
            this.tabKeywords.Location = new System.Drawing.Point(4, 22);
            this.tabKeywords.Name = "tabKeywords";
            this.tabKeywords.Size = new System.Drawing.Size(682, 432);
            this.tabKeywords.TabIndex = 1;
            this.tabKeywords.Text = "KEYWORDS";
            this.visualStyleProvider1.SetVisualStyleSupport(this.tabKeywords, true);
            // 
            // tabDescription
            // 
            this.tabDescription.Controls.Add(this.rdoDescriptionNone);
            this.tabDescription.Controls.Add(this.rdoDescriptionReplace);
            this.tabDescription.Controls.Add(this.rdoDescriptionIfMissing);
            this.tabDescription.Controls.Add(this.txtDescription);
            this.tabDescription.Controls.Add(this.rdoDescriptionFirst200);
            this.tabDescription.Controls.Add(this.rdoDescriptionFirst200IfMissing);
            this.tabDescription.Location = new System.Drawing.Point(4, 22);
            this.tabDescription.Name = "tabDescription";
            this.tabDescription.Size = new System.Drawing.Size(682, 432);
            this.tabDescription.TabIndex = 2;
            this.tabDescription.Text = "DESCRIPTION";
            this.visualStyleProvider1.SetVisualStyleSupport(this.tabDescription, true);
            // 
            // tabTop
            // 
            this.tabTop.Controls.Add(this.uc_pinEditTop);
            this.tabTop.Controls.Add(this.chkTop);
            this.tabTop.DockPadding.Top = 30;
            this.tabTop.Location = new System.Drawing.Point(4, 22);
            this.tabTop.Name = "tabTop";
            this.tabTop.Size = new System.Drawing.Size(682, 432);
            this.tabTop.TabIndex = 3;
            this.tabTop.Text = "TOP HTML";
            this.visualStyleProvider1.SetVisualStyleSupport(this.tabTop, true);
            // 
            // uc_pinEditTop
            // 
            this.uc_pinEditTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_pinEditTop.HtmlText = "";
            this.uc_pinEditTop.IncludeSiteMapOptions = false;
            this.uc_pinEditTop.Location = new System.Drawing.Point(0, 30);
            this.uc_pinEditTop.Name = "uc_pinEditTop";
            this.uc_pinEditTop.Size = new System.Drawing.Size(682, 402);
            this.uc_pinEditTop.TabIndex = 0;
            this.visualStyleProvider1.SetVisualStyleSupport(this.uc_pinEditTop, true);
            // 
            // chkTop
            // 
            this.chkTop.Location = new System.Drawing.Point(8, 8);
            this.chkTop.Name = "chkTop";
            this.chkTop.Size = new System.Drawing.Size(208, 24);
            this.chkTop.TabIndex = 1;
            this.chkTop.Text = "Add this html to the top of each page";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkTop, true);
            this.chkTop.CheckedChanged += new System.EventHandler(this.chkTop_CheckedChanged);
            // 
            // tabTail
            // 
            this.tabTail.Controls.Add(this.uc_pinEditTail);
            this.tabTail.Controls.Add(this.chkTail);
            this.tabTail.DockPadding.Top = 30;
            this.tabTail.Location = new System.Drawing.Point(4, 22);
            this.tabTail.Name = "tabTail";
            this.tabTail.Size = new System.Drawing.Size(682, 432);
            this.tabTail.TabIndex = 4;
            this.tabTail.Text = "TAIL HTML";
            this.visualStyleProvider1.SetVisualStyleSupport(this.tabTail, true);
            // 
            // uc_pinEditTail
            // 
            this.uc_pinEditTail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_pinEditTail.HtmlText = "";
            this.uc_pinEditTail.IncludeSiteMapOptions = false;
            this.uc_pinEditTail.Location = new System.Drawing.Point(0, 30);
            this.uc_pinEditTail.Name = "uc_pinEditTail";
            this.uc_pinEditTail.Size = new System.Drawing.Size(682, 402);
            this.uc_pinEditTail.TabIndex = 1;
            this.visualStyleProvider1.SetVisualStyleSupport(this.uc_pinEditTail, true);
            // 
            // chkTail
            // 
            this.chkTail.Location = new System.Drawing.Point(8, 8);
            this.chkTail.Name = "chkTail";
            this.chkTail.Size = new System.Drawing.Size(232, 24);
            this.chkTail.TabIndex = 0;
            this.chkTail.Text = "Add this html to the bottom of each page";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkTail, true);
            this.chkTail.CheckedChanged += new System.EventHandler(this.chkTail_CheckedChanged);
            // 
            // tabMiddle
            // 
            this.tabMiddle.Controls.Add(this.uc_pinEditMiddle);
            this.tabMiddle.Controls.Add(this.chkMiddle);
            this.tabMiddle.DockPadding.Top = 30;
            this.tabMiddle.Location = new System.Drawing.Point(4, 22);
            this.tabMiddle.Name = "tabMiddle";
            this.tabMiddle.Size = new System.Drawing.Size(682, 432);
            this.tabMiddle.TabIndex = 5;
            this.tabMiddle.Text = "MIDDLE HTML";
            this.visualStyleProvider1.SetVisualStyleSupport(this.tabMiddle, true);
            // 
            // uc_pinEditMiddle
            // 
            this.uc_pinEditMiddle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uc_pinEditMiddle.HtmlText = "";
            this.uc_pinEditMiddle.IncludeSiteMapOptions = false;
            this.uc_pinEditMiddle.Location = new System.Drawing.Point(0, 30);
            this.uc_pinEditMiddle.Name = "uc_pinEditMiddle";
            this.uc_pinEditMiddle.Size = new System.Drawing.Size(682, 402);
            this.uc_pinEditMiddle.TabIndex = 1;
            this.visualStyleProvider1.SetVisualStyleSupport(this.uc_pinEditMiddle, true);
            // 
            // chkMiddle
            // 
            this.chkMiddle.Location = new System.Drawing.Point(8, 8);
            this.chkMiddle.Name = "chkMiddle";
            this.chkMiddle.Size = new System.Drawing.Size(224, 24);
            this.chkMiddle.TabIndex = 0;
            this.chkMiddle.Text = "Add this html to the middle of each page";
            this.visualStyleProvider1.SetVisualStyleSupport(this.chkMiddle, true);
            this.chkMiddle.CheckedChanged += new System.EventHandler(this.chkMiddle_CheckedChanged);
            // 
            // cmdToken
            // 
            this.cmdToken.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdToken.ContextMenu = this.contextMenu1;
            this.cmdToken.Location = new System.Drawing.Point(104, 512);
            this.cmdToken.Name = "cmdToken";
            this.cmdToken.Size = new System.Drawing.Size(96, 24);
            this.cmdToken.TabIndex = 117;
            this.cmdToken.Text = "Insert Token...";
            this.visualStyleProvider1.SetVisualStyleSupport(this.cmdToken, true);
            this.cmdToken.Click += new System.EventHandler(this.cmdToken_Click);
            // 
            // frmImportPages
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cmdOk;
            this.ClientSize = new System.Drawing.Size(714, 543);
            this.Controls.Add(this.cmdToken);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.cmdImport);
            this.Controls.Add(this.helpButton1);
            this.Controls.Add(this.cmdOk);
            this.DockPadding.Bottom = 35;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmImportPages";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Import Pages";
            this.Load += new System.EventHandler(this.frmImportPages_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabBasic.ResumeLayout(false);
            this.tabKeywords.ResumeLayout(false);
            this.tabDescription.ResumeLayout(false);
            this.tabTop.ResumeLayout(false);
            this.tabTail.ResumeLayout(false);
            this.tabMiddle.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>
		/// The browser starts at the folder currently typed. Cancelling leaves the text box as it
		/// was.
		/// </summary>
		private void cmdBrowse_Click(object sender, System.EventArgs e)
		{
			FolderBrowserDialog fbd = new FolderBrowserDialog();
			fbd.SelectedPath = txtDirectory.Text;
			fbd.Description = "Please select the directory with the pages to import";
			fbd.ShowNewFolderButton = false;

			if (fbd.ShowDialog(this) == DialogResult.OK)
				txtDirectory.Text = fbd.SelectedPath;
		}

		/// <summary>
		/// Import does not close the form, so several folders can be imported one after another
		/// with the same settings.
		/// </summary>
		private void cmdImport_Click(object sender, System.EventArgs e)
		{
			saveChanges();
		}

		private void rdoKeywordsNone_CheckedChanged(object sender, System.EventArgs e)
		{
			// One handler serves every keyword and description radio button. Each text box is
			// enabled only for the options that read it. The description box is used by "if
			// missing" and "replace", and the keywords box by every option except "blank" and "use
			// imported".
			txtDescription.Enabled = rdoDescriptionIfMissing.Checked || rdoDescriptionReplace.Checked;
			// Example: with Append checked, the keywords box is enabled. With "Use just the
			// imported Keywords" checked, it is disabled. The description box is enabled for its
			// two options no matter which keyword option is chosen.
			txtKeywords.Enabled = !rdoKeywordsNone.Checked && !rdoKeywordsUseImported.Checked;
		}

		/// <summary>
		/// The three checkbox handlers each enable only their own editor. A disabled editor also
		/// refuses tokens in tm_TokenClicked.
		/// </summary>
		private void chkTop_CheckedChanged(object sender, System.EventArgs e)
		{
			uc_pinEditTop.Enabled = chkTop.Checked;
		}

		private void chkTail_CheckedChanged(object sender, System.EventArgs e)
		{
			uc_pinEditTail.Enabled = chkTail.Checked;
		}

		private void chkMiddle_CheckedChanged(object sender, System.EventArgs e)
		{
			uc_pinEditMiddle.Enabled = chkMiddle.Checked;
		}

		private void frmImportPages_Load(object sender, System.EventArgs e)
		{
			// Load fires just before the form first appears, and this closes the message that
			// ShowDialog opened.
			frmLoading.HideMessage();
		}

        private void cmdSetParentPage_Click(object sender, System.EventArgs e)
        {
            // Passing the current parent lets the selector start from it. A null result clears the
            // parent.
            parentPage = frmLinkSelector.getWebPageLink(ws, this.parentPage, "ImportingPages");
            // The title is shown when a page was picked. "~NONE~" is the same marker setData uses
            // for no parent.
            if (parentPage != null)
                txtParentPage.Text = parentPage.Title;
            else 
                txtParentPage.Text = "~NONE~";
        }

        private void cmdToken_Click(object sender, System.EventArgs e)
        {
            // The token menu is opened from the button's top-left corner instead of on a right
            // click.
            contextMenu1.Show(cmdToken, new Point(0, 0));
        }

        private void tm_TokenClicked(object sender, PrinevikTokenClickedEventArgs e)
        {
            // Tokens are wrapped as {%name%} before insertion. Only the tab that is showing gets
            // the token, and only if its editor is enabled, so a click on another tab, or on a
            // disabled editor, does nothing.
            string tok = "{%" + e.Token + "%}";
            // Only the description, top, tail and middle tabs have a branch, so a token chosen on
            // the basic or keywords tab is dropped.
            if (tabControl1.SelectedTab == tabDescription && txtDescription.Enabled)
            {
                // Example: with text "abc" and the caret at 1, a token T gives "a{%T%}bc". If the
                // caret is at 0, the result is "abc{%T%}".
                int insertAtPos = txtDescription.SelectionStart;
                // A caret at position 0 is treated as "no caret" and the token is appended at the
                // end instead. So a user can never insert a token at the very start of the
                // description.
                if (insertAtPos > 0)
                    txtDescription.Text = txtDescription.Text.Insert(insertAtPos, tok);
                else
                    txtDescription.Text = txtDescription.Text + tok;
            }
            else if (tabControl1.SelectedTab == tabTop && uc_pinEditTop.Enabled)
            {
                // Focus goes back to the editor after insertion, because opening the menu from the
                // button moved it away.
                uc_pinEditTop.InsertText(tok);
                uc_pinEditTop.Focus();
            }
            else if (tabControl1.SelectedTab == tabTail && uc_pinEditTail.Enabled)
            {
                uc_pinEditTail.InsertText(tok);
                uc_pinEditTail.Focus();
            }
            else if (tabControl1.SelectedTab == tabMiddle && uc_pinEditMiddle.Enabled)
            {
                uc_pinEditMiddle.InsertText(tok);
                uc_pinEditMiddle.Focus();
            }
        }

	}
}
