/*
 * Edits one navigation item at a time, which is a web page, a nav-bar link or a nav-bar category,
 * in a tabbed panel. setWebpage saves the previous item, swaps the matching control set into the
 * Info tab and fills it through a setData overload while doEvents is false, so the change handlers
 * ignore the loading. Page HTML is kept in three places: the page object, the Source box and the
 * designer. The tab-change handler copies between them as srcChanged directs. Page field edits
 * reach the item through Leave handlers and a 100 ms debounce thread. The SEO tab rebuilds preview
 * files on disk, then analyses the current page's preview.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;

using Skybound.VisualStyles;

using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;
using Prinevik.XSPData;
using Prinevik.XSPHtmlEdit;
using Prinevik.XSitePro.Sylavel;

namespace Prinevik.XSitePro {
	internal sealed partial class uc_WebPage : UserControl, PrinevikPreviewBuilderX {
		/// <summary>
		/// Visible Info tab. Its children are replaced by setWebpage with the page, link or
		/// category control set, so its Controls collection changes at run time.
		/// </summary>
		private TabPage tabInfo;
		private TabPage tabHtml;
		private System.ComponentModel.IContainer components;
		private Label lblPageKeywords;
		private TextBox txtPageKeywords;
		private System.Windows.Forms.ComboBox cboParentPage;
		private System.Windows.Forms.CheckBox chkIsHomePage;
		private System.Windows.Forms.CheckBox chkReadyToGoLive;
		private Label label3;
		private System.Windows.Forms.TextBox txtPageTitle;
		private ImageList imageList1;
		private TabPage tabSEO;
		private Panel pnlSEO;
		private Panel pnlCounts;
		private ListView lstTop20;
		private Label label4;
		private Label lblTotalWords;
		private Panel panel3;
		private Label label7;
		private Label lblHeaderCount;
		private ListView lstHeaders;
		private Panel panel7;
		private Label lblImageCount;
		private Label label6;
		private Label label8;
		private Label lblAltCount;
		private ListView lstImages;
		private ColumnHeader colHeadImage;
		private ColumnHeader colHeadAltText;
		private Label lblPageSize;
		private Label label9;
		private Panel panel9;
		private Label label5;
		private Button cmdEditExclusions;
		private ColumnHeader columnHeader5;
		private Label label2;
		private Label lblPageSizeIncImages;
		private ListView lstLinks;
		private ColumnHeader colHeadLinksURL;
		private ColumnHeader colHeadLinksText;
		private Panel panel10;
		private Label lblLinksCount;
		private Label label13;
		private ColumnHeader colHeadHeaderSize;
		private ColumnHeader colHeadHeaderText;
		private ColumnHeader colHeadTop20Word;
		private ColumnHeader colHeadTop20Count;
		private Button cmdAnalyse;
		private Panel panel11;
		private Label label11;
		private Panel panel12;
		private ListView lstSEOData;
		private ColumnHeader colHeadSEOElement;
		private ColumnHeader colHeadSEODensity;
		private ColumnHeader colHeadSEOFrequency;
		private Panel panel14;
		private CheckBox chkSEOPhraseLocked;
		private ImageList imageList2;
		private ComboBox cboSEOPhrase;
		private ColumnHeader colHeadSEOTotalWords;
		private TextBox txtFilename;
		private Label label10;
		private TextBox txtMenuTextOverride;
		private Label label14;
		private CheckBox chkIncludeOnPageFooter;
		private TextBox txtSiteMapDesc;
		private Label label1;
		private CheckBox chkShowOnSiteMap;
		private GroupBox groupBox2;
		private Label label15;
		private CheckBox chkIncludeOnBodyFooter;
		private CheckBox chkIncludeOnLeftMenu;
		/// <summary>
		/// Holds txtHtml. Its text is the editable HTML source and wins over the designer whenever
		/// srcChanged is true.
		/// </summary>
		private TabPage tabSource;
		private RichTextBox txtHtml;
		private Label lblAltCount2;
		private Label label16;
		private Label lblImageCount2;
		private Label label18;
		private Label lblHeaderCount2;
		private Label label20;
		private Label lblLinksCount2;
		/// <summary>
		/// Built in the constructor, not in InitializeComponent, then added to tabHtml. Its
		/// HtmlText is one of the three copies of the page body.
		/// </summary>
		private Prinevik.XSPHtmlEdit.uc_PinEdit2 uc_PinEdit1;
		private Label label12;
		private Label label22;
		private Panel panel19;
		private Panel pnlSEOScroller;
		private Panel pnlSEOContainer;
		private Panel panel4;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem ctxCutSource;
		private System.Windows.Forms.MenuItem ctxCopySource;
		private System.Windows.Forms.MenuItem ctxPasteSource;
		private VisualStyleProvider visualStyleProvider1;
		/// <summary>
		/// Backing delegate for the UpdateWebPageList_Required event accessors below.
		/// </summary>
		private UpdateWebPageListEventHandler updateWebPageList = null;
		private ImageList imageList3;
		private ListBox lstBoxSEOSuggestions;
		private CheckBox chkDontUseTemplate;
		private Label lblNoPageSelected;
		/// <summary>
		/// Only a source of child controls. The constructor removes it from the strip, and
		/// setWebpage copies its children into categoryControls.
		/// </summary>
		private TabPage tabInfoCategory;
		private CheckBox chkCategoryShowOnPageFooter;
		private CheckBox chkCategoryShowOnBodyFooter;
		private CheckBox chkCategoryShowOnNavBar;
		private TextBox txtMenuTextCategory;
		private CheckBox chkCategoryShowOnSiteMap;
		private uc_ColorPicker colFontCategory;
		private PrinevikFontComboBox fntComboCategory;
		private ComboBox cboFontSizeCategory;
		private Label label17;
		private Label label19;
		private Label label21;
		private Label label23;
		private TabControl tabControl1;
		/// <summary>
		/// Same role as tabInfoCategory, for link items. Its children end up in linkControls.
		/// </summary>
		private TabPage tabInfoLink;
		private Label label24;
		private CheckBox chkLinkShowOnPageFooter;
		private CheckBox chkLinkShowOnBodyFooter;
		private CheckBox chkLinkShowOnNavBar;
		private CheckBox chkLinkShowOnSiteMap;
		private Label label25;
		private TextBox txtMenuTextLink;
		private Label label26;
		private ComboBox cboParentPageLink;
		private Button cmdSetLinkUrl;
		private TextBox txtLinkUrlText;
		private ContextMenu ctxSetUrl;
		private MenuItem ctxPages;
		private MenuItem ctxFreeText;
		/// <summary>
		/// Builds the target list under ctxPages. Picking a target raises AddLink_Clicked, which
		/// sets the link's target.
		/// </summary>
		private PrinevikHtmlContextHandler ctxLinkPageHandler;
		private TextBox txtLinkSitemapDescription;
		private Label label27;
		private Panel panel13;
		private Panel panel16;
		private CheckBox chkCategoryFontBold;
		private CheckBox chkCategoryFontItalic;
		private CheckBox chkCategoryFontUnderline;

		/// <summary>
		/// Site panel that this editor reports to. updateWebPageListX and setStatusMessage are
		/// called on it, and it is passed to the find/replace dialog.
		/// </summary>
		public uc_Website Uc_WebSite {
			get { return uc_Website1; }
			set { uc_Website1 = value; }
		}
		/// <summary>
		/// One sort manager per SEO list, each built in the constructor with one comparer type per
		/// column.
		/// </summary>
		private ListViewSortManager sortLstTop20 = null;
		private ListViewSortManager sortLstHeaders = null;
		private ListViewSortManager sortLstImages = null;
		private ListViewSortManager sortLstLinks = null;
		private uc_Website uc_Website1 = null;
		/// <summary>
		/// Item being edited, or null when nothing is selected. Its runtime type picks the Info
		/// layout, the setData overload and which change handlers act.
		/// </summary>
		private PrinevikINavBarItem wp = null;
		/// <summary>
		/// Kept as a field, separate from the local ResourceManager that InitializeComponent uses.
		/// </summary>
		private System.Resources.ResourceManager resources = null;
		/// <summary>
		/// Starts at 0 because the designer first loads the web page controls into tabInfo.
		/// </summary>
		private int pageType = 0;
		/// <summary>
		/// Tab index saved when the editor leaves page mode, restored on the way back.
		/// </summary>
		private int selTab = 0;
		// arrays to store controls
		private Control[] pageControls = null;
		private Control[] linkControls = null;
		private Control[] categoryControls = null;
		// semaphore - turn data change events on and off
		internal bool doEvents = true;
		// thread locking and management
		private object threadLockObj = new object();
		/// <summary>
		/// Debounce worker, or null when none runs. It is tested and assigned only under
		/// threadLockObj.
		/// </summary>
		private Thread threadX = null;
		/// <summary>
		/// Deadline for the debounce worker. It saves once DateTime.Now passes this value, and it
		/// treats 9999-12-31 as a request to stop.
		/// </summary>
		private DateTime nextUpdate = DateTime.Now;
		// for SEO analysis
		private PrinevikSEOAnalyse anal = null;
		// has the source changed
		private bool srcChanged = false;
		// for find replace
		private frmFind frm = null;

		/// <summary>
		/// Order matters: InitializeComponent must run first, since every later step uses controls
		/// it creates.
		/// </summary>
		public uc_WebPage() {
			InitializeComponent();
			// Windows version check: both Major > 4 and Minor > 0 must hold for the Window
			// background.
			if (Environment.OSVersion.Version.Major > 4 && Environment.OSVersion.Version.Minor > 0)
				this.lstBoxSEOSuggestions.BackColor = SystemColors.Window;
			else
				this.lstBoxSEOSuggestions.BackColor = SystemColors.Control;

			// The designer adds all six tab pages, but only these four stay in the tab strip. The
			// link and category pages never appear as tabs; setWebpage moves their child controls
			// into tabInfo instead.
			this.tabControl1.Controls.Clear();
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] { this.tabInfo, this.tabHtml, this.tabSource, this.tabSEO });

			// The field copy serves the rest of the class. The one inside InitializeComponent is a
			// local.
			this.resources = new System.Resources.ResourceManager(typeof(uc_WebPage));

			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);

			// ListViewInt32Sort sorts the Count column as numbers, so 9 comes before 10 rather
			// than after it as text.
			this.sortLstTop20 = new ListViewSortManager(this.lstTop20, new Type[] { typeof(ListViewTextSort), typeof(ListViewInt32Sort) });
			this.sortLstHeaders = new ListViewSortManager(this.lstHeaders, new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort) });
			this.sortLstImages = new ListViewSortManager(this.lstImages, new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort), typeof(ListViewTextSort) });
			this.sortLstLinks = new ListViewSortManager(this.lstLinks, new Type[] { typeof(ListViewTextSort), typeof(ListViewTextSort) });

			// setData for a category selects one of these entries through
			// PrinevikFontList.findForHtmlString, so the combo must hold the same shared items.
			this.cboFontSizeCategory.Items.AddRange(PrinevikFontList.Items);

			// The designer sits in tabHtml beside lblNoPageSelected, and uc_WebPage_EnabledChanged
			// shows one or the other.
			this.uc_PinEdit1 = new Prinevik.XSPHtmlEdit.uc_PinEdit2(false);
			this.uc_PinEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.uc_PinEdit1.HtmlTextWithReset = "";
			this.uc_PinEdit1.IncludeSubPageOptions = true;
			this.uc_PinEdit1.Name = "uc_PinEdit1";
			this.uc_PinEdit1.Size = new System.Drawing.Size(724, 621);
			this.uc_PinEdit1.TabIndex = 0;
			// The handler copies designer HTML into the page whenever the designer reports a
			// change in its number of pages.
			this.uc_PinEdit1.NumberOfPagesChanged += new EventHandler(uc_PinEdit1_NumberOfPagesChanged);

			this.lblNoPageSelected.Visible = false;
			this.tabHtml.Controls.AddRange(new System.Windows.Forms.Control[] { this.uc_PinEdit1 });

			// The handler fills ctxPages with targets. setData for a link later gives it the site
			// and calls rebuild.
			this.ctxLinkPageHandler = new PrinevikHtmlContextHandler(null, this.ctxPages, new MenuItem(), new MenuItem(), new MenuItem(), false, "InsertingLinksfromtheRight");
			this.ctxLinkPageHandler.AddLink_Clicked +=new PrinevikHtmlContextHandler.AddLinkEventHandler(ctxLinkPageHandler_AddLink_Clicked);
			// The Info tab is selected at start, which matches pageType 0 and selTab 0.
			this.tabControl1.SelectedTab = this.tabInfo;
		}

		#region public methods CUT COPY UNDO PASTE GET GetHelpTopicID
		/// <summary>
		/// Sends Cut to the designer when the Design tab is active, otherwise to the focused text
		/// box.
		/// </summary>
		public void DoCut() {
			try {
				// Any other active control is cast to a text box. If it is not one, the exception
				// is swallowed and nothing happens.
				if (this.ActiveControl == this.tabHtml) {
					this.uc_PinEdit1.DoCut();
				} else {
					TextBoxBase t = ((TextBoxBase)this.ActiveControl);
					t.Cut();
				}
			} catch (Exception) { }
		}
		public void DoCopy() {
			try {
				if (this.ActiveControl == this.tabHtml) {
					this.uc_PinEdit1.DoCopy();
				} else {
					TextBoxBase t = ((TextBoxBase)this.ActiveControl);
					t.Copy();
				}
			} catch (Exception) { }
		}
		public void DoUndo() {
			try {
				if (this.ActiveControl == this.tabHtml) {
					this.uc_PinEdit1.DoUndo();
				} else {
					TextBoxBase t = ((TextBoxBase)this.ActiveControl);
					t.Undo();
				}
			} catch (Exception) { }
		}
		public void DoPaste() {
			try {
				if (this.ActiveControl == this.tabHtml) {
					this.uc_PinEdit1.DoPaste();
				} else {
					TextBoxBase t = ((TextBoxBase)this.ActiveControl);
					t.Paste();
				}
			} catch (Exception) { }
		}
		/// <summary>
		/// Maps the current state to a help topic id. With no item selected, the page-adding topic
		/// wins over any tab.
		/// </summary>
		public string GetHelpTopicID() {
			if (this.wp == null)
				return "AddingaNewWebPage";
			else if (this.tabControl1.SelectedTab == this.tabInfo)
				return "Infotab";
			else if (this.tabControl1.SelectedTab == this.tabHtml)
				return "Designtab";
			else if (this.tabControl1.SelectedTab == this.tabSource)
				return "Sourcetab";
			else if (this.tabControl1.SelectedTab == this.tabSEO)
				return "SEOTab";
			else
				return "WebPagesTab";
		}
		/// <summary>
		/// Example: the four tabs get Ctrl+Shift+F1 to F4 in strip order, namely Info, Design,
		/// Source and SEO, since the Shortcut values run in sequence.
		/// </summary>
		public ArrayList getTabPageList() {
			ArrayList al = new ArrayList(3);
			// Each tab gets its own shortcut, counting up from Ctrl+Shift+F1.
			int i = (int)Shortcut.CtrlShiftF1;
			foreach (TabPage tp in this.tabControl1.TabPages)
				al.Add(new PrinevikTabPageDefinition(tp, this.tabControl1, (Shortcut)i++));
			return al;
		}
		#endregion

		#region public void setWebpage(PrinevikINavBarItem page)
		/// <summary>
		/// Switches the editor to another item. The order is save, mute events, swap controls,
		/// fill, then unmute.
		/// </summary>
		public void setWebpage(PrinevikINavBarItem page) {
			// Re-selecting the current item does not save or reload; it only turns events back on.
			if (this.wp == page) {
				this.doEvents = true;
				return;
			}
			// Save the previous item while doEvents still holds its earlier value. SaveChanges
			// does nothing when it is false.
			SaveChanges();
			// Events stay off while controls are filled, so handlers do not write half-loaded
			// values back to the new item.
			this.doEvents = false;
			this.wp = page;

			// Snapshot the three control sets once, before the first swap. After that
			// tabInfo.Controls is cleared and refilled, so this is the only point where each page
			// still holds its original children.
			if (this.pageControls == null) {
				ArrayList al = new ArrayList(tabInfo.Controls);
				this.pageControls = (Control[])al.ToArray(typeof(Control));

				al = new ArrayList(tabInfoLink.Controls);
				this.linkControls = (Control[])al.ToArray(typeof(Control));

				al = new ArrayList(tabInfoCategory.Controls);
				this.categoryControls = (Control[])al.ToArray(typeof(Control));
			}

			// pageType records which set is in tabInfo: 0 web page, 1 link, 2 category. A null
			// item counts as a web page, and setData(null) returns at once.
			if (this.wp == null || this.wp is PrinevikDBWebPage) {
				if (this.pageType != 0) {
					this.tabInfo.Controls.Clear();
					// Only the web page layout uses the 120 top padding; the link and category
					// sets use 8.
					this.tabInfo.DockPadding.Top = 120;
					this.tabInfo.Controls.AddRange(this.pageControls);
					// Restores the tab the user was on before a link or category was shown. selTab
					// is saved only when leaving page mode, so switching from link to category
					// keeps the earlier page tab.
					this.tabControl1.SelectedIndex = this.selTab;
					this.pageType = 0;
				}
				// For a null item the cast gives null, and setData returns without touching the
				// controls.
				this.setData((PrinevikDBWebPage)page);
			} else if (this.wp is PrinevikDBNavBarLink) {
				if (this.pageType != 1) {
					this.tabInfo.Controls.Clear();
					this.tabInfo.DockPadding.Top = 8;
					this.tabInfo.Controls.AddRange(this.linkControls);
					// Links and categories have only the Info tab, so remember the page tab and
					// jump to index 0.
					if (this.pageType == 0) this.selTab = this.tabControl1.SelectedIndex;
					this.tabControl1.SelectedIndex = 0;
					this.pageType = 1;
				}
				this.setData((PrinevikDBNavBarLink)page);
			} else if (this.wp is PrinevikDBNavBarCategory) {
				if (this.pageType != 2) {
					this.tabInfo.Controls.Clear();
					this.tabInfo.DockPadding.Top = 8;
					this.tabInfo.Controls.AddRange(this.categoryControls);
					if (this.pageType == 0) this.selTab = this.tabControl1.SelectedIndex;
					this.tabControl1.SelectedIndex = 0;
					this.pageType = 2;
				}
				this.setData((PrinevikDBNavBarCategory)page);
			}

			// Only the SEO tab needs refreshing here. setPreview already calls updateSEOBasics
			// when SEO is selected, so the analysis runs twice in that case.
			if (this.tabControl1.SelectedTab == this.tabSEO) {
				this.setPreview();
				this.updateSEOBasics();
			}
			this.doEvents = true;
			// Runs after events are back on, once all controls hold the new item.
			PrinevikGarbageCollect.FlushMemory();
		}
		/// <summary>
		/// Selecting the tab raises SelectedIndexChanged, so the usual HTML sync for a page runs
		/// too.
		/// </summary>
		public void changeToFirstTab() {
			this.tabControl1.SelectedTab = this.tabInfo;
		}

		/// <summary>
		/// Refills the controls from the current item without saving it first. Unlike setWebpage,
		/// it leaves doEvents as it is while the controls change.
		/// </summary>
		public void ReloadData() {
			if (this.wp == null) return;
			if (this.wp is PrinevikDBWebPage) this.setData((PrinevikDBWebPage)this.wp);
			else if (this.wp is PrinevikDBNavBarCategory) this.setData((PrinevikDBNavBarCategory)this.wp);
			else if (this.wp is PrinevikDBNavBarLink) this.setData((PrinevikDBNavBarLink)this.wp);
		}
		#endregion

		#region private void setSEOTabKeywordList()
		/// <summary>
		/// Fills the SEO phrase list from the page keywords. For a link or category the cast
		/// throws, the exception is swallowed, and the list stays empty.
		/// </summary>
		private void setSEOTabKeywordList() {
			this.cboSEOPhrase.Items.Clear();
			try {
				// Split on comma, CR and LF, so both the stored form and typed commas work. Empty
				// pieces from CRLF pairs are dropped below.
				string[] strarr = ((PrinevikDBWebPage)this.wp).MetaKeywords.Split(("," + Environment.NewLine).ToCharArray());
				if (strarr.Length > 0) {
					foreach (string e in strarr)
						if (e.Trim().Length > 0)
							this.cboSEOPhrase.Items.Add(e.Trim());
					// A locked phrase that is not empty is kept. Otherwise the first keyword
					// becomes the SEO phrase.
					if (this.cboSEOPhrase.Text.Length == 0 || !this.chkSEOPhraseLocked.Checked)
						if (this.cboSEOPhrase.Items.Count > 0) this.cboSEOPhrase.SelectedIndex = 0;
				}
			} catch (Exception) { }
		}
		#endregion

		#region private void setData(PrinevikDBWebPage wp)
		/// <summary>
		/// Page overload of setData. It only copies values into controls and relies on the caller
		/// for the doEvents state.
		/// </summary>
		private void setData(PrinevikDBWebPage wp) {
			if (wp == null) return;

			// The source box is always filled. The designer is loaded only when its tab is
			// showing. Otherwise srcChanged is set, so opening the design tab later loads it from
			// txtHtml.
			this.txtHtml.Text = wp.BodyHtml;
			if (this.tabControl1.SelectedTab == this.tabHtml) {
				this.srcChanged = false;
				this.uc_PinEdit1.UsePageLayout = wp.UseTemplate;
				this.uc_PinEdit1.HtmlText = wp.BodyHtml;
			} else {
				this.srcChanged = true;
			}
			// Stored keywords are newline separated; trim stray separators from the ends before
			// display.
			this.txtPageKeywords.Text = wp.MetaKeywords.Trim(new char[] { ' ', ',', '\n', '\r' });
			this.txtPageTitle.Text = wp.Title;
			// The box shows the effective name, which is either the override or the name derived
			// from the title.
			this.txtFilename.Text = wp.getHtmlFileName();
			// The home page keeps a fixed file name, so its box is disabled.
			this.txtFilename.Enabled = !wp.IsHomePage;
			this.txtMenuTextOverride.Text = wp.getMenuText();
			this.txtSiteMapDesc.Text = wp.SitemapDescription;
			this.chkIsHomePage.Checked = wp.IsHomePage;
			this.chkDontUseTemplate.Checked = !wp.UseTemplate;
			if (wp.IsHomePage) {
				// Disabling the parent combo must not be taken as a user change, so events are
				// muted and then restored to their previous state.
				bool e = this.doEvents;
				this.doEvents = false;
				this.cboParentPage.Enabled = false;
				this.doEvents = e;
			}
			else
				this.cboParentPage.Enabled = true;
			this.chkReadyToGoLive.Checked = wp.Finished;
			this.cboParentPage.Items.Clear();
			// The empty first entry means "no parent". The page itself is left out, so it cannot
			// become its own parent.
			this.cboParentPage.Items.Add("");
			// Every entry of WebPages is cast to PrinevikDBWebPage by the foreach.
			foreach (PrinevikDBWebPage navbaritem in wp.WebSite.WebPages) {
				if (navbaritem != wp) this.cboParentPage.Items.Add(navbaritem);
			}
			// Selection is set only after the items exist, since SelectedItem must match one of
			// them.
			this.updateCboParentPageValue();
			this.chkIncludeOnPageFooter.Checked = wp.ShowOnPageFooter;
			this.chkIncludeOnBodyFooter.Checked = wp.ShowOnBodyFooter;
			this.chkIncludeOnLeftMenu.Checked = wp.ShowOnMenu;
			this.chkShowOnSiteMap.Checked = wp.ShowOnSiteMap;
			// Gives the designer the site's current data after a page switch.
			this.uc_PinEdit1.UpdateContextData(this.uc_Website1);
		}
		#endregion
		#region private void txtPageKeywords_TextChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Has no doEvents check. The keyword assignment in setData also lands here, writes the
		/// trimmed text back and rebuilds the SEO phrase list.
		/// </summary>
		private void txtPageKeywords_TextChanged(object sender, System.EventArgs e) {
			try {
				((PrinevikDBWebPage)this.wp).MetaKeywords = this.txtPageKeywords.Text.Replace(", ", Environment.NewLine).Replace(",", Environment.NewLine);
				this.setSEOTabKeywordList();
			} catch (Exception) { }
		}
		#endregion

		#region public void updateCboParentPageValue()
		/// <summary>
		/// Selects the stored parent in whichever parent combo is active. Categories have no parent
		/// combo and return at once.
		/// </summary>
		public void updateCboParentPageValue() {
			if (this.wp == null || this.wp is PrinevikDBNavBarCategory) return;
			bool old = this.doEvents;
			this.doEvents = false;
			ComboBox c = this.cboParentPage;
			if (this.wp is PrinevikDBNavBarLink) c = this.cboParentPageLink;
			// The empty string item stands for "no parent", matching the first combo entry.
			if (this.wp.WebPage_Parent != null) c.SelectedItem = this.wp.WebPage_Parent;
			else c.SelectedItem = "";
			this.doEvents = old;
		}
		#endregion

		#region public void resetContextData(PrinevikDBWebSite ws)
		/// <summary>
		/// Refreshes the designer's site data from the site panel. The ws argument is not read.
		/// </summary>
		public void resetContextData(PrinevikDBWebSite ws) {
			this.uc_PinEdit1.UpdateContextData(this.uc_Website1);
		}
		#endregion

		#region protected Dispose(bool disposing)
		protected override void Dispose(bool disposing) {
			if( disposing ) {
				if (this.components != null)
					this.components.Dispose();
				// frm is created on demand by txtHtml_KeyDown and disposed here with the control.
				if (this.frm != null)
					this.frm.Dispose();
			}
			base.Dispose(disposing);
			// don't dispose this control it is a shared object
			this.Uc_WebSite = null;
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Designer layout and event wiring. Page check boxes feed dataChanged, most link controls
		/// feed dataChangedLink, and category controls feed categoryDataChanged.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_WebPage));
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabInfo = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.label15 = new System.Windows.Forms.Label();
			this.chkIncludeOnBodyFooter = new System.Windows.Forms.CheckBox();
			this.txtMenuTextOverride = new System.Windows.Forms.TextBox();
			this.chkIncludeOnLeftMenu = new System.Windows.Forms.CheckBox();
			this.chkIncludeOnPageFooter = new System.Windows.Forms.CheckBox();
			this.txtSiteMapDesc = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtPageKeywords = new System.Windows.Forms.TextBox();
			this.lblPageKeywords = new System.Windows.Forms.Label();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.txtPageTitle = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.chkIsHomePage = new System.Windows.Forms.CheckBox();
			this.chkDontUseTemplate = new System.Windows.Forms.CheckBox();
			this.label14 = new System.Windows.Forms.Label();
			this.cboParentPage = new System.Windows.Forms.ComboBox();
			this.chkReadyToGoLive = new System.Windows.Forms.CheckBox();
			this.chkShowOnSiteMap = new System.Windows.Forms.CheckBox();
			this.tabInfoCategory = new System.Windows.Forms.TabPage();
			this.panel16 = new System.Windows.Forms.Panel();
			this.chkCategoryFontUnderline = new System.Windows.Forms.CheckBox();
			this.chkCategoryFontItalic = new System.Windows.Forms.CheckBox();
			this.chkCategoryFontBold = new System.Windows.Forms.CheckBox();
			this.colFontCategory = new Prinevik.XSitePro.Sylavel.uc_ColorPicker();
			this.label21 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.chkCategoryShowOnNavBar = new System.Windows.Forms.CheckBox();
			this.chkCategoryShowOnSiteMap = new System.Windows.Forms.CheckBox();
			this.chkCategoryShowOnBodyFooter = new System.Windows.Forms.CheckBox();
			this.txtMenuTextCategory = new System.Windows.Forms.TextBox();
			this.chkCategoryShowOnPageFooter = new System.Windows.Forms.CheckBox();
			this.label17 = new System.Windows.Forms.Label();
			this.cboFontSizeCategory = new System.Windows.Forms.ComboBox();
			this.fntComboCategory = new Prinevik.XSitePro.Sylavel.PrinevikFontComboBox();
			this.label23 = new System.Windows.Forms.Label();
			this.tabSource = new System.Windows.Forms.TabPage();
			this.txtHtml = new System.Windows.Forms.RichTextBox();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.ctxCutSource = new System.Windows.Forms.MenuItem();
			this.ctxCopySource = new System.Windows.Forms.MenuItem();
			this.ctxPasteSource = new System.Windows.Forms.MenuItem();
			this.tabHtml = new System.Windows.Forms.TabPage();
			this.lblNoPageSelected = new System.Windows.Forms.Label();
			this.tabSEO = new System.Windows.Forms.TabPage();
			this.pnlSEOScroller = new System.Windows.Forms.Panel();
			this.pnlSEOContainer = new System.Windows.Forms.Panel();
			this.pnlCounts = new System.Windows.Forms.Panel();
			this.lstBoxSEOSuggestions = new System.Windows.Forms.ListBox();
			this.label12 = new System.Windows.Forms.Label();
			this.pnlSEO = new System.Windows.Forms.Panel();
			this.lstLinks = new System.Windows.Forms.ListView();
			this.colHeadLinksURL = new System.Windows.Forms.ColumnHeader();
			this.colHeadLinksText = new System.Windows.Forms.ColumnHeader();
			this.panel10 = new System.Windows.Forms.Panel();
			this.lblLinksCount = new System.Windows.Forms.Label();
			this.label13 = new System.Windows.Forms.Label();
			this.lstImages = new System.Windows.Forms.ListView();
			this.colHeadImage = new System.Windows.Forms.ColumnHeader();
			this.colHeadAltText = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.panel7 = new System.Windows.Forms.Panel();
			this.lblAltCount = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.lblImageCount = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.lstHeaders = new System.Windows.Forms.ListView();
			this.colHeadHeaderSize = new System.Windows.Forms.ColumnHeader();
			this.colHeadHeaderText = new System.Windows.Forms.ColumnHeader();
			this.panel3 = new System.Windows.Forms.Panel();
			this.lblHeaderCount = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.lstTop20 = new System.Windows.Forms.ListView();
			this.colHeadTop20Word = new System.Windows.Forms.ColumnHeader();
			this.colHeadTop20Count = new System.Windows.Forms.ColumnHeader();
			this.panel9 = new System.Windows.Forms.Panel();
			this.cmdEditExclusions = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.panel19 = new System.Windows.Forms.Panel();
			this.lblPageSizeIncImages = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblPageSize = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label20 = new System.Windows.Forms.Label();
			this.lblLinksCount2 = new System.Windows.Forms.Label();
			this.label22 = new System.Windows.Forms.Label();
			this.lblHeaderCount2 = new System.Windows.Forms.Label();
			this.lblAltCount2 = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.lblImageCount2 = new System.Windows.Forms.Label();
			this.label18 = new System.Windows.Forms.Label();
			this.lblTotalWords = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.lstSEOData = new System.Windows.Forms.ListView();
			this.colHeadSEOElement = new System.Windows.Forms.ColumnHeader();
			this.colHeadSEOTotalWords = new System.Windows.Forms.ColumnHeader();
			this.colHeadSEOFrequency = new System.Windows.Forms.ColumnHeader();
			this.colHeadSEODensity = new System.Windows.Forms.ColumnHeader();
			this.panel12 = new System.Windows.Forms.Panel();
			this.panel11 = new System.Windows.Forms.Panel();
			this.cboSEOPhrase = new System.Windows.Forms.ComboBox();
			this.chkSEOPhraseLocked = new System.Windows.Forms.CheckBox();
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.label11 = new System.Windows.Forms.Label();
			this.panel14 = new System.Windows.Forms.Panel();
			this.cmdAnalyse = new System.Windows.Forms.Button();
			this.panel4 = new System.Windows.Forms.Panel();
			this.tabInfoLink = new System.Windows.Forms.TabPage();
			this.txtLinkSitemapDescription = new System.Windows.Forms.TextBox();
			this.label27 = new System.Windows.Forms.Label();
			this.panel13 = new System.Windows.Forms.Panel();
			this.chkLinkShowOnSiteMap = new System.Windows.Forms.CheckBox();
			this.txtLinkUrlText = new System.Windows.Forms.TextBox();
			this.cmdSetLinkUrl = new System.Windows.Forms.Button();
			this.cboParentPageLink = new System.Windows.Forms.ComboBox();
			this.label26 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.label25 = new System.Windows.Forms.Label();
			this.txtMenuTextLink = new System.Windows.Forms.TextBox();
			this.chkLinkShowOnPageFooter = new System.Windows.Forms.CheckBox();
			this.chkLinkShowOnBodyFooter = new System.Windows.Forms.CheckBox();
			this.chkLinkShowOnNavBar = new System.Windows.Forms.CheckBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.imageList3 = new System.Windows.Forms.ImageList(this.components);
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.ctxSetUrl = new System.Windows.Forms.ContextMenu();
			this.ctxPages = new System.Windows.Forms.MenuItem();
			this.ctxFreeText = new System.Windows.Forms.MenuItem();
			this.tabControl1.SuspendLayout();
			this.tabInfo.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.tabInfoCategory.SuspendLayout();
			this.panel16.SuspendLayout();
			this.tabSource.SuspendLayout();
			this.tabHtml.SuspendLayout();
			this.tabSEO.SuspendLayout();
			this.pnlSEOScroller.SuspendLayout();
			this.pnlSEOContainer.SuspendLayout();
			this.pnlCounts.SuspendLayout();
			this.pnlSEO.SuspendLayout();
			this.panel10.SuspendLayout();
			this.panel7.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel9.SuspendLayout();
			this.panel19.SuspendLayout();
			this.panel11.SuspendLayout();
			this.tabInfoLink.SuspendLayout();
			this.panel13.SuspendLayout();
			this.SuspendLayout();
			//
			// tabControl1
			//
			this.tabControl1.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.tabInfo,
																					  this.tabInfoCategory,
																					  this.tabSource,
																					  this.tabHtml,
																					  this.tabSEO,
																					  this.tabInfoLink});
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.ImageList = this.imageList1;
			this.tabControl1.Location = new System.Drawing.Point(4, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(708, 496);
			this.tabControl1.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabControl1, true);
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChangedX);
			//
			// tabInfo
			//
			this.tabInfo.AutoScroll = true;
			this.tabInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.groupBox2,
																				  this.txtSiteMapDesc,
																				  this.label1,
																				  this.txtPageKeywords,
																				  this.lblPageKeywords,
																				  this.txtFilename,
																				  this.txtPageTitle,
																				  this.label3,
																				  this.label10,
																				  this.chkIsHomePage,
																				  this.chkDontUseTemplate,
																				  this.label14,
																				  this.cboParentPage,
																				  this.chkReadyToGoLive,
																				  this.chkShowOnSiteMap});
			this.tabInfo.DockPadding.Bottom = 5;
			this.tabInfo.DockPadding.Left = 5;
			this.tabInfo.DockPadding.Right = 5;
			this.tabInfo.DockPadding.Top = 120;
			this.tabInfo.ImageIndex = 0;
			this.tabInfo.Location = new System.Drawing.Point(4, 23);
			this.tabInfo.Name = "tabInfo";
			this.tabInfo.Size = new System.Drawing.Size(700, 469);
			this.tabInfo.TabIndex = 0;
			this.tabInfo.Text = "INFO";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabInfo, true);
			//
			// groupBox2
			//
			this.groupBox2.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.label15,
																					this.chkIncludeOnBodyFooter,
																					this.txtMenuTextOverride,
																					this.chkIncludeOnLeftMenu,
																					this.chkIncludeOnPageFooter});
			this.groupBox2.Location = new System.Drawing.Point(8, 304);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(336, 114);
			this.groupBox2.TabIndex = 107;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Menus";
			this.visualStyleProvider1.SetVisualStyleSupport(this.groupBox2, true);
			//
			// label15
			//
			this.label15.Location = new System.Drawing.Point(8, 16);
			this.label15.Name = "label15";
			this.label15.Size = new System.Drawing.Size(64, 20);
			this.label15.TabIndex = 1;
			this.label15.Text = "Menu Text:";
			this.label15.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label15, true);
			//
			// chkIncludeOnBodyFooter
			//
			this.chkIncludeOnBodyFooter.Location = new System.Drawing.Point(80, 64);
			this.chkIncludeOnBodyFooter.Name = "chkIncludeOnBodyFooter";
			this.chkIncludeOnBodyFooter.Size = new System.Drawing.Size(171, 19);
			this.chkIncludeOnBodyFooter.TabIndex = 8;
			this.chkIncludeOnBodyFooter.Text = "Show On Main Panel Footer";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeOnBodyFooter, true);
			this.chkIncludeOnBodyFooter.CheckedChanged += new System.EventHandler(this.dataChanged);
			//
			// txtMenuTextOverride
			//
			this.txtMenuTextOverride.Location = new System.Drawing.Point(80, 16);
			this.txtMenuTextOverride.MaxLength = 250;
			this.txtMenuTextOverride.Name = "txtMenuTextOverride";
			this.txtMenuTextOverride.Size = new System.Drawing.Size(248, 20);
			this.txtMenuTextOverride.TabIndex = 9;
			this.txtMenuTextOverride.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtMenuTextOverride, true);
			this.txtMenuTextOverride.Leave += new System.EventHandler(this.txtMenuTextOverride_Leave);
			//
			// chkIncludeOnLeftMenu
			//
			this.chkIncludeOnLeftMenu.Location = new System.Drawing.Point(80, 40);
			this.chkIncludeOnLeftMenu.Name = "chkIncludeOnLeftMenu";
			this.chkIncludeOnLeftMenu.Size = new System.Drawing.Size(171, 19);
			this.chkIncludeOnLeftMenu.TabIndex = 9;
			this.chkIncludeOnLeftMenu.Text = "Show on Navigation Menu";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeOnLeftMenu, true);
			this.chkIncludeOnLeftMenu.CheckedChanged += new System.EventHandler(this.dataChanged);
			//
			// chkIncludeOnPageFooter
			//
			this.chkIncludeOnPageFooter.Location = new System.Drawing.Point(80, 88);
			this.chkIncludeOnPageFooter.Name = "chkIncludeOnPageFooter";
			this.chkIncludeOnPageFooter.Size = new System.Drawing.Size(171, 19);
			this.chkIncludeOnPageFooter.TabIndex = 7;
			this.chkIncludeOnPageFooter.Text = "Show on Page Footer";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIncludeOnPageFooter, true);
			this.chkIncludeOnPageFooter.CheckedChanged += new System.EventHandler(this.dataChanged);
			//
			// txtSiteMapDesc
			//
			this.txtSiteMapDesc.AcceptsReturn = true;
			this.txtSiteMapDesc.Location = new System.Drawing.Point(352, 144);
			this.txtSiteMapDesc.Multiline = true;
			this.txtSiteMapDesc.Name = "txtSiteMapDesc";
			this.txtSiteMapDesc.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtSiteMapDesc.Size = new System.Drawing.Size(336, 152);
			this.txtSiteMapDesc.TabIndex = 6;
			this.txtSiteMapDesc.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtSiteMapDesc, true);
			this.txtSiteMapDesc.TextChanged += new System.EventHandler(this.dataChanged);
			//
			// label1
			//
			this.label1.Location = new System.Drawing.Point(352, 120);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(336, 24);
			this.label1.TabIndex = 5;
			this.label1.Text = "Description for sitemap and meta tags";
			this.label1.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			//
			// txtPageKeywords
			//
			this.txtPageKeywords.AcceptsReturn = true;
			this.txtPageKeywords.Location = new System.Drawing.Point(5, 144);
			this.txtPageKeywords.Multiline = true;
			this.txtPageKeywords.Name = "txtPageKeywords";
			this.txtPageKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtPageKeywords.Size = new System.Drawing.Size(339, 152);
			this.txtPageKeywords.TabIndex = 1;
			this.txtPageKeywords.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtPageKeywords, true);
			this.txtPageKeywords.TextChanged += new System.EventHandler(this.txtPageKeywords_TextChanged);
			//
			// lblPageKeywords
			//
			this.lblPageKeywords.Location = new System.Drawing.Point(5, 120);
			this.lblPageKeywords.Name = "lblPageKeywords";
			this.lblPageKeywords.Size = new System.Drawing.Size(339, 24);
			this.lblPageKeywords.TabIndex = 0;
			this.lblPageKeywords.Text = "Keywords for this Webpage";
			this.lblPageKeywords.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblPageKeywords, true);
			//
			// txtFilename
			//
			this.txtFilename.Location = new System.Drawing.Point(416, 8);
			this.txtFilename.MaxLength = 250;
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(272, 20);
			this.txtFilename.TabIndex = 1;
			this.txtFilename.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtFilename, true);
			this.txtFilename.Leave += new System.EventHandler(this.txtFilename_Leave);
			//
			// txtPageTitle
			//
			this.txtPageTitle.Location = new System.Drawing.Point(72, 8);
			this.txtPageTitle.MaxLength = 250;
			this.txtPageTitle.Name = "txtPageTitle";
			this.txtPageTitle.Size = new System.Drawing.Size(272, 20);
			this.txtPageTitle.TabIndex = 1;
			this.txtPageTitle.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtPageTitle, true);
			this.txtPageTitle.Leave += new System.EventHandler(this.txtPageTitle_Leave);
			//
			// label3
			//
			this.label3.Location = new System.Drawing.Point(8, 8);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(64, 20);
			this.label3.TabIndex = 0;
			this.label3.Text = "Page Title:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
			//
			// label10
			//
			this.label10.Location = new System.Drawing.Point(352, 8);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(64, 20);
			this.label10.TabIndex = 0;
			this.label10.Text = "File Name:";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label10, true);
			//
			// chkIsHomePage
			//
			this.chkIsHomePage.Location = new System.Drawing.Point(16, 40);
			this.chkIsHomePage.Name = "chkIsHomePage";
			this.chkIsHomePage.Size = new System.Drawing.Size(200, 24);
			this.chkIsHomePage.TabIndex = 101;
			this.chkIsHomePage.Text = "This is the Home Page for the site";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkIsHomePage, true);
			this.chkIsHomePage.CheckedChanged += new System.EventHandler(this.hpOrQbChanged);
			//
			// chkDontUseTemplate
			//
			this.chkDontUseTemplate.Location = new System.Drawing.Point(216, 64);
			this.chkDontUseTemplate.Name = "chkDontUseTemplate";
			this.chkDontUseTemplate.Size = new System.Drawing.Size(168, 20);
			this.chkDontUseTemplate.TabIndex = 107;
			this.chkDontUseTemplate.Text = "Ignore Page Layout Settings";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkDontUseTemplate, true);
			this.chkDontUseTemplate.CheckedChanged += new System.EventHandler(this.dataChanged);
			//
			// label14
			//
			this.label14.Location = new System.Drawing.Point(8, 88);
			this.label14.Name = "label14";
			this.label14.Size = new System.Drawing.Size(136, 20);
			this.label14.TabIndex = 106;
			this.label14.Text = "This page is a subpage of:";
			this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label14, true);
			//
			// cboParentPage
			//
			this.cboParentPage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboParentPage.Location = new System.Drawing.Point(144, 88);
			this.cboParentPage.Name = "cboParentPage";
			this.cboParentPage.Size = new System.Drawing.Size(200, 21);
			this.cboParentPage.TabIndex = 1;
			this.cboParentPage.SelectedIndexChanged += new System.EventHandler(this.cboParentPage_SelectedIndexChanged);
			//
			// chkReadyToGoLive
			//
			this.chkReadyToGoLive.Location = new System.Drawing.Point(16, 64);
			this.chkReadyToGoLive.Name = "chkReadyToGoLive";
			this.chkReadyToGoLive.Size = new System.Drawing.Size(112, 20);
			this.chkReadyToGoLive.TabIndex = 103;
			this.chkReadyToGoLive.Text = "Publish this page";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkReadyToGoLive, true);
			this.chkReadyToGoLive.CheckedChanged += new System.EventHandler(this.dataChanged);
			//
			// chkShowOnSiteMap
			//
			this.chkShowOnSiteMap.Location = new System.Drawing.Point(216, 40);
			this.chkShowOnSiteMap.Name = "chkShowOnSiteMap";
			this.chkShowOnSiteMap.Size = new System.Drawing.Size(120, 24);
			this.chkShowOnSiteMap.TabIndex = 4;
			this.chkShowOnSiteMap.Text = "Show on Site Map";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkShowOnSiteMap, true);
			this.chkShowOnSiteMap.CheckedChanged += new System.EventHandler(this.dataChanged);
			//
			// tabInfoCategory
			//
			this.tabInfoCategory.AutoScroll = true;
			this.tabInfoCategory.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.panel16});
			this.tabInfoCategory.DockPadding.All = 5;
			this.tabInfoCategory.ImageIndex = 0;
			this.tabInfoCategory.Location = new System.Drawing.Point(4, 23);
			this.tabInfoCategory.Name = "tabInfoCategory";
			this.tabInfoCategory.Size = new System.Drawing.Size(700, 469);
			this.tabInfoCategory.TabIndex = 5;
			this.tabInfoCategory.Text = "INFO";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabInfoCategory, true);
			//
			// panel16
			//
			this.panel16.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.chkCategoryFontUnderline,
																				  this.chkCategoryFontItalic,
																				  this.chkCategoryFontBold,
																				  this.colFontCategory,
																				  this.label21,
																				  this.label19,
																				  this.chkCategoryShowOnNavBar,
																				  this.chkCategoryShowOnSiteMap,
																				  this.chkCategoryShowOnBodyFooter,
																				  this.txtMenuTextCategory,
																				  this.chkCategoryShowOnPageFooter,
																				  this.label17,
																				  this.cboFontSizeCategory,
																				  this.fntComboCategory,
																				  this.label23});
			this.panel16.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel16.Location = new System.Drawing.Point(5, 5);
			this.panel16.Name = "panel16";
			this.panel16.Size = new System.Drawing.Size(690, 283);
			this.panel16.TabIndex = 20;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel16, true);
			//
			// chkCategoryFontUnderline
			//
			this.chkCategoryFontUnderline.Location = new System.Drawing.Point(64, 256);
			this.chkCategoryFontUnderline.Name = "chkCategoryFontUnderline";
			this.chkCategoryFontUnderline.Size = new System.Drawing.Size(80, 24);
			this.chkCategoryFontUnderline.TabIndex = 22;
			this.chkCategoryFontUnderline.Text = "Underlined";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkCategoryFontUnderline, true);
			this.chkCategoryFontUnderline.CheckedChanged += new System.EventHandler(this.categoryDataChanged);
			//
			// chkCategoryFontItalic
			//
			this.chkCategoryFontItalic.Location = new System.Drawing.Point(64, 232);
			this.chkCategoryFontItalic.Name = "chkCategoryFontItalic";
			this.chkCategoryFontItalic.Size = new System.Drawing.Size(51, 24);
			this.chkCategoryFontItalic.TabIndex = 21;
			this.chkCategoryFontItalic.Text = "Italic";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkCategoryFontItalic, true);
			this.chkCategoryFontItalic.CheckedChanged += new System.EventHandler(this.categoryDataChanged);
			//
			// chkCategoryFontBold
			//
			this.chkCategoryFontBold.Location = new System.Drawing.Point(64, 208);
			this.chkCategoryFontBold.Name = "chkCategoryFontBold";
			this.chkCategoryFontBold.Size = new System.Drawing.Size(51, 24);
			this.chkCategoryFontBold.TabIndex = 20;
			this.chkCategoryFontBold.Text = "Bold";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkCategoryFontBold, true);
			this.chkCategoryFontBold.CheckedChanged += new System.EventHandler(this.categoryDataChanged);
			//
			// colFontCategory
			//
			this.colFontCategory.ColorName = "Black";
			this.colFontCategory.DockPadding.Right = 23;
			this.colFontCategory.IncludeNone = false;
			this.colFontCategory.Location = new System.Drawing.Point(64, 136);
			this.colFontCategory.Name = "colFontCategory";
			this.colFontCategory.Size = new System.Drawing.Size(256, 21);
			this.colFontCategory.TabIndex = 14;
			this.visualStyleProvider1.SetVisualStyleSupport(this.colFontCategory, true);
			this.colFontCategory.ColorChanged += new Prinevik.XSitePro.Sylavel.ColorChangedEventHandler(this.colFontCategory_ColorChanged);
			//
			// label21
			//
			this.label21.Location = new System.Drawing.Point(0, 160);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(64, 20);
			this.label21.TabIndex = 16;
			this.label21.Text = "Font Name:";
			this.label21.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label21, true);
			//
			// label19
			//
			this.label19.Location = new System.Drawing.Point(0, 136);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(64, 20);
			this.label19.TabIndex = 15;
			this.label19.Text = "Font Color:";
			this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label19, true);
			//
			// chkCategoryShowOnNavBar
			//
			this.chkCategoryShowOnNavBar.Location = new System.Drawing.Point(64, 32);
			this.chkCategoryShowOnNavBar.Name = "chkCategoryShowOnNavBar";
			this.chkCategoryShowOnNavBar.Size = new System.Drawing.Size(176, 24);
			this.chkCategoryShowOnNavBar.TabIndex = 13;
			this.chkCategoryShowOnNavBar.Text = "Show on Navigation Menu";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkCategoryShowOnNavBar, true);
			this.chkCategoryShowOnNavBar.CheckedChanged += new System.EventHandler(this.categoryDataChanged);
			//
			// chkCategoryShowOnSiteMap
			//
			this.chkCategoryShowOnSiteMap.Location = new System.Drawing.Point(64, 56);
			this.chkCategoryShowOnSiteMap.Name = "chkCategoryShowOnSiteMap";
			this.chkCategoryShowOnSiteMap.Size = new System.Drawing.Size(176, 24);
			this.chkCategoryShowOnSiteMap.TabIndex = 4;
			this.chkCategoryShowOnSiteMap.Text = "Show on Site Map";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkCategoryShowOnSiteMap, true);
			this.chkCategoryShowOnSiteMap.CheckedChanged += new System.EventHandler(this.categoryDataChanged);
			//
			// chkCategoryShowOnBodyFooter
			//
			this.chkCategoryShowOnBodyFooter.Location = new System.Drawing.Point(64, 80);
			this.chkCategoryShowOnBodyFooter.Name = "chkCategoryShowOnBodyFooter";
			this.chkCategoryShowOnBodyFooter.Size = new System.Drawing.Size(176, 24);
			this.chkCategoryShowOnBodyFooter.TabIndex = 12;
			this.chkCategoryShowOnBodyFooter.Text = "Show On Main Panel Footer";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkCategoryShowOnBodyFooter, true);
			this.chkCategoryShowOnBodyFooter.CheckedChanged += new System.EventHandler(this.categoryDataChanged);
			//
			// txtMenuTextCategory
			//
			this.txtMenuTextCategory.Location = new System.Drawing.Point(64, 0);
			this.txtMenuTextCategory.MaxLength = 250;
			this.txtMenuTextCategory.Name = "txtMenuTextCategory";
			this.txtMenuTextCategory.Size = new System.Drawing.Size(256, 20);
			this.txtMenuTextCategory.TabIndex = 9;
			this.txtMenuTextCategory.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtMenuTextCategory, true);
			this.txtMenuTextCategory.Leave += new System.EventHandler(this.categoryDataChanged);
			//
			// chkCategoryShowOnPageFooter
			//
			this.chkCategoryShowOnPageFooter.Location = new System.Drawing.Point(64, 104);
			this.chkCategoryShowOnPageFooter.Name = "chkCategoryShowOnPageFooter";
			this.chkCategoryShowOnPageFooter.Size = new System.Drawing.Size(176, 24);
			this.chkCategoryShowOnPageFooter.TabIndex = 11;
			this.chkCategoryShowOnPageFooter.Text = "Show on Page Footer";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkCategoryShowOnPageFooter, true);
			this.chkCategoryShowOnPageFooter.CheckedChanged += new System.EventHandler(this.categoryDataChanged);
			//
			// label17
			//
			this.label17.Location = new System.Drawing.Point(0, 0);
			this.label17.Name = "label17";
			this.label17.Size = new System.Drawing.Size(64, 20);
			this.label17.TabIndex = 1;
			this.label17.Text = "Category:";
			this.label17.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label17, true);
			//
			// cboFontSizeCategory
			//
			this.cboFontSizeCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFontSizeCategory.Location = new System.Drawing.Point(64, 184);
			this.cboFontSizeCategory.Name = "cboFontSizeCategory";
			this.cboFontSizeCategory.Size = new System.Drawing.Size(232, 21);
			this.cboFontSizeCategory.TabIndex = 19;
			this.cboFontSizeCategory.SelectedIndexChanged += new System.EventHandler(this.categoryDataChanged);
			//
			// fntComboCategory
			//
			this.fntComboCategory.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.fntComboCategory.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.fntComboCategory.Location = new System.Drawing.Point(64, 160);
			this.fntComboCategory.MaxDropDownItems = 20;
			this.fntComboCategory.Name = "fntComboCategory";
			this.fntComboCategory.Size = new System.Drawing.Size(232, 21);
			this.fntComboCategory.TabIndex = 18;
			this.fntComboCategory.SelectedIndexChanged += new System.EventHandler(this.categoryDataChanged);
			//
			// label23
			//
			this.label23.Location = new System.Drawing.Point(0, 184);
			this.label23.Name = "label23";
			this.label23.Size = new System.Drawing.Size(64, 20);
			this.label23.TabIndex = 17;
			this.label23.Text = "Font Size:";
			this.label23.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label23, true);
			//
			// tabSource
			//
			this.tabSource.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.txtHtml});
			this.tabSource.ImageIndex = 4;
			this.tabSource.Location = new System.Drawing.Point(4, 23);
			this.tabSource.Name = "tabSource";
			this.tabSource.Size = new System.Drawing.Size(700, 469);
			this.tabSource.TabIndex = 4;
			this.tabSource.Text = "SOURCE";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabSource, true);
			//
			// txtHtml
			//
			this.txtHtml.AcceptsTab = true;
			this.txtHtml.ContextMenu = this.contextMenu1;
			this.txtHtml.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtHtml.Location = new System.Drawing.Point(0, 0);
			this.txtHtml.Name = "txtHtml";
			this.txtHtml.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.txtHtml.Size = new System.Drawing.Size(700, 469);
			this.txtHtml.TabIndex = 0;
			this.txtHtml.Text = "";
			this.txtHtml.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHtml_KeyDown);
			this.txtHtml.TextChanged += new System.EventHandler(this.txtHtml_TextChanged);
			//
			// contextMenu1
			//
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.ctxCutSource,
																						 this.ctxCopySource,
																						 this.ctxPasteSource});
			this.contextMenu1.Popup += new System.EventHandler(this.contextMenu1_Popup);
			//
			// ctxCutSource
			//
			this.ctxCutSource.Index = 0;
			this.ctxCutSource.Shortcut = System.Windows.Forms.Shortcut.CtrlX;
			this.ctxCutSource.Text = "Cut";
			this.ctxCutSource.Click += new System.EventHandler(this.ctxCutSource_Click);
			//
			// ctxCopySource
			//
			this.ctxCopySource.Index = 1;
			this.ctxCopySource.Shortcut = System.Windows.Forms.Shortcut.CtrlC;
			this.ctxCopySource.Text = "Copy";
			this.ctxCopySource.Click += new System.EventHandler(this.ctxCopySource_Click);
			//
			// ctxPasteSource
			//
			this.ctxPasteSource.Index = 2;
			this.ctxPasteSource.Shortcut = System.Windows.Forms.Shortcut.CtrlV;
			this.ctxPasteSource.Text = "Paste";
			this.ctxPasteSource.Click += new System.EventHandler(this.ctxPasteSource_Click);
			//
			// tabHtml
			//
			this.tabHtml.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.lblNoPageSelected});
			this.tabHtml.ImageIndex = 1;
			this.tabHtml.Location = new System.Drawing.Point(4, 23);
			this.tabHtml.Name = "tabHtml";
			this.tabHtml.Size = new System.Drawing.Size(700, 469);
			this.tabHtml.TabIndex = 1;
			this.tabHtml.Text = "DESIGN";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabHtml, true);
			//
			// lblNoPageSelected
			//
			this.lblNoPageSelected.AutoSize = true;
			this.lblNoPageSelected.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.lblNoPageSelected.Location = new System.Drawing.Point(0, 0);
			this.lblNoPageSelected.Name = "lblNoPageSelected";
			this.lblNoPageSelected.Size = new System.Drawing.Size(126, 16);
			this.lblNoPageSelected.TabIndex = 0;
			this.lblNoPageSelected.Text = "No Web Page Selected";
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblNoPageSelected, true);
			//
			// tabSEO
			//
			this.tabSEO.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.pnlSEOScroller,
																				 this.panel12,
																				 this.panel11,
																				 this.panel4});
			this.tabSEO.ImageIndex = 3;
			this.tabSEO.Location = new System.Drawing.Point(4, 23);
			this.tabSEO.Name = "tabSEO";
			this.tabSEO.Size = new System.Drawing.Size(700, 469);
			this.tabSEO.TabIndex = 3;
			this.tabSEO.Text = "SEO";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabSEO, true);
			//
			// pnlSEOScroller
			//
			this.pnlSEOScroller.AutoScroll = true;
			this.pnlSEOScroller.AutoScrollMargin = new System.Drawing.Size(20, 0);
			this.pnlSEOScroller.Controls.AddRange(new System.Windows.Forms.Control[] {
																						 this.pnlSEOContainer});
			this.pnlSEOScroller.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSEOScroller.Location = new System.Drawing.Point(0, 37);
			this.pnlSEOScroller.Name = "pnlSEOScroller";
			this.pnlSEOScroller.Size = new System.Drawing.Size(700, 432);
			this.pnlSEOScroller.TabIndex = 6;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlSEOScroller, true);
			//
			// pnlSEOContainer
			//
			this.pnlSEOContainer.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.pnlCounts,
																						  this.pnlSEO});
			this.pnlSEOContainer.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSEOContainer.Location = new System.Drawing.Point(0, 0);
			this.pnlSEOContainer.Name = "pnlSEOContainer";
			this.pnlSEOContainer.Size = new System.Drawing.Size(684, 440);
			this.pnlSEOContainer.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlSEOContainer, true);
			//
			// pnlCounts
			//
			this.pnlCounts.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.lstBoxSEOSuggestions,
																					this.label12});
			this.pnlCounts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlCounts.DockPadding.All = 5;
			this.pnlCounts.Location = new System.Drawing.Point(300, 0);
			this.pnlCounts.Name = "pnlCounts";
			this.pnlCounts.Size = new System.Drawing.Size(384, 440);
			this.pnlCounts.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlCounts, true);
			//
			// lstBoxSEOSuggestions
			//
			this.lstBoxSEOSuggestions.BackColor = System.Drawing.SystemColors.Control;
			this.lstBoxSEOSuggestions.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lstBoxSEOSuggestions.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstBoxSEOSuggestions.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
			this.lstBoxSEOSuggestions.IntegralHeight = false;
			this.lstBoxSEOSuggestions.Location = new System.Drawing.Point(5, 29);
			this.lstBoxSEOSuggestions.Name = "lstBoxSEOSuggestions";
			this.lstBoxSEOSuggestions.SelectionMode = System.Windows.Forms.SelectionMode.None;
			this.lstBoxSEOSuggestions.Size = new System.Drawing.Size(374, 406);
			this.lstBoxSEOSuggestions.TabIndex = 4;
			this.lstBoxSEOSuggestions.TabStop = false;
			this.lstBoxSEOSuggestions.Resize += new System.EventHandler(this.lstBoxSEOSuggestions_Resize);
			this.lstBoxSEOSuggestions.MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.lstBoxSEOSuggestions_MeasureItem);
			this.lstBoxSEOSuggestions.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.lstBoxSEOSuggestions_DrawItem);
			//
			// label12
			//
			this.label12.Dock = System.Windows.Forms.DockStyle.Top;
			this.label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label12.Location = new System.Drawing.Point(5, 5);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(374, 24);
			this.label12.TabIndex = 1;
			this.label12.Text = "Suggested Actions";
			this.visualStyleProvider1.SetVisualStyleSupport(this.label12, true);
			//
			// pnlSEO
			//
			this.pnlSEO.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lstLinks,
																				 this.panel10,
																				 this.lstImages,
																				 this.panel7,
																				 this.lstHeaders,
																				 this.panel3,
																				 this.lstTop20,
																				 this.panel9,
																				 this.panel19,
																				 this.lstSEOData});
			this.pnlSEO.Dock = System.Windows.Forms.DockStyle.Left;
			this.pnlSEO.DockPadding.All = 5;
			this.pnlSEO.Location = new System.Drawing.Point(0, 0);
			this.pnlSEO.Name = "pnlSEO";
			this.pnlSEO.Size = new System.Drawing.Size(300, 440);
			this.pnlSEO.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlSEO, true);
			//
			// lstLinks
			//
			this.lstLinks.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.colHeadLinksURL,
																						this.colHeadLinksText});
			this.lstLinks.Dock = System.Windows.Forms.DockStyle.Top;
			this.lstLinks.FullRowSelect = true;
			this.lstLinks.HideSelection = false;
			this.lstLinks.Location = new System.Drawing.Point(5, 374);
			this.lstLinks.Name = "lstLinks";
			this.lstLinks.Size = new System.Drawing.Size(290, 24);
			this.lstLinks.TabIndex = 12;
			this.lstLinks.View = System.Windows.Forms.View.Details;
			//
			// colHeadLinksURL
			//
			this.colHeadLinksURL.Text = "URL";
			this.colHeadLinksURL.Width = 120;
			//
			// colHeadLinksText
			//
			this.colHeadLinksText.Text = "Text";
			//
			// panel10
			//
			this.panel10.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.lblLinksCount,
																				  this.label13});
			this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel10.Location = new System.Drawing.Point(5, 342);
			this.panel10.Name = "panel10";
			this.panel10.Size = new System.Drawing.Size(290, 32);
			this.panel10.TabIndex = 11;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel10, true);
			//
			// lblLinksCount
			//
			this.lblLinksCount.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblLinksCount.Location = new System.Drawing.Point(48, 0);
			this.lblLinksCount.Name = "lblLinksCount";
			this.lblLinksCount.Size = new System.Drawing.Size(50, 32);
			this.lblLinksCount.TabIndex = 4;
			this.lblLinksCount.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblLinksCount, true);
			//
			// label13
			//
			this.label13.Dock = System.Windows.Forms.DockStyle.Left;
			this.label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label13.Location = new System.Drawing.Point(0, 0);
			this.label13.Name = "label13";
			this.label13.Size = new System.Drawing.Size(48, 32);
			this.label13.TabIndex = 3;
			this.label13.Text = "Links";
			this.label13.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label13, true);
			//
			// lstImages
			//
			this.lstImages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						this.colHeadImage,
																						this.colHeadAltText,
																						this.columnHeader5});
			this.lstImages.Dock = System.Windows.Forms.DockStyle.Top;
			this.lstImages.FullRowSelect = true;
			this.lstImages.HideSelection = false;
			this.lstImages.Location = new System.Drawing.Point(5, 318);
			this.lstImages.Name = "lstImages";
			this.lstImages.Size = new System.Drawing.Size(290, 24);
			this.lstImages.TabIndex = 8;
			this.lstImages.View = System.Windows.Forms.View.Details;
			//
			// colHeadImage
			//
			this.colHeadImage.Text = "Image";
			this.colHeadImage.Width = 120;
			//
			// colHeadAltText
			//
			this.colHeadAltText.Text = "Alt Text";
			//
			// columnHeader5
			//
			this.columnHeader5.Text = "Size";
			//
			// panel7
			//
			this.panel7.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lblAltCount,
																				 this.label8,
																				 this.lblImageCount,
																				 this.label6});
			this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel7.Location = new System.Drawing.Point(5, 286);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(290, 32);
			this.panel7.TabIndex = 7;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel7, true);
			//
			// lblAltCount
			//
			this.lblAltCount.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblAltCount.Location = new System.Drawing.Point(160, 0);
			this.lblAltCount.Name = "lblAltCount";
			this.lblAltCount.Size = new System.Drawing.Size(50, 32);
			this.lblAltCount.TabIndex = 6;
			this.lblAltCount.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblAltCount, true);
			//
			// label8
			//
			this.label8.Dock = System.Windows.Forms.DockStyle.Left;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label8.Location = new System.Drawing.Point(98, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(62, 32);
			this.label8.TabIndex = 5;
			this.label8.Text = "ALT Tags";
			this.label8.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label8, true);
			//
			// lblImageCount
			//
			this.lblImageCount.Dock = System.Windows.Forms.DockStyle.Left;
			this.lblImageCount.Location = new System.Drawing.Point(48, 0);
			this.lblImageCount.Name = "lblImageCount";
			this.lblImageCount.Size = new System.Drawing.Size(50, 32);
			this.lblImageCount.TabIndex = 4;
			this.lblImageCount.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblImageCount, true);
			//
			// label6
			//
			this.label6.Dock = System.Windows.Forms.DockStyle.Left;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label6.Location = new System.Drawing.Point(0, 0);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(48, 32);
			this.label6.TabIndex = 3;
			this.label6.Text = "Images";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label6, true);
			//
			// lstHeaders
			//
			this.lstHeaders.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colHeadHeaderSize,
																						 this.colHeadHeaderText});
			this.lstHeaders.Dock = System.Windows.Forms.DockStyle.Top;
			this.lstHeaders.FullRowSelect = true;
			this.lstHeaders.HideSelection = false;
			this.lstHeaders.Location = new System.Drawing.Point(5, 262);
			this.lstHeaders.Name = "lstHeaders";
			this.lstHeaders.Size = new System.Drawing.Size(290, 24);
			this.lstHeaders.TabIndex = 6;
			this.lstHeaders.View = System.Windows.Forms.View.Details;
			//
			// colHeadHeaderSize
			//
			this.colHeadHeaderSize.Text = "Size";
			this.colHeadHeaderSize.Width = 40;
			//
			// colHeadHeaderText
			//
			this.colHeadHeaderText.Text = "Text";
			//
			// panel3
			//
			this.panel3.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.lblHeaderCount,
																				 this.label7});
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(5, 230);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(290, 32);
			this.panel3.TabIndex = 5;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel3, true);
			//
			// lblHeaderCount
			//
			this.lblHeaderCount.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lblHeaderCount.Location = new System.Drawing.Point(80, 0);
			this.lblHeaderCount.Name = "lblHeaderCount";
			this.lblHeaderCount.Size = new System.Drawing.Size(210, 32);
			this.lblHeaderCount.TabIndex = 4;
			this.lblHeaderCount.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblHeaderCount, true);
			//
			// label7
			//
			this.label7.Dock = System.Windows.Forms.DockStyle.Left;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label7.Location = new System.Drawing.Point(0, 0);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(80, 32);
			this.label7.TabIndex = 3;
			this.label7.Text = "Headers";
			this.label7.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label7, true);
			//
			// lstTop20
			//
			this.lstTop20.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					   this.colHeadTop20Word,
																					   this.colHeadTop20Count});
			this.lstTop20.Dock = System.Windows.Forms.DockStyle.Top;
			this.lstTop20.FullRowSelect = true;
			this.lstTop20.HideSelection = false;
			this.lstTop20.Location = new System.Drawing.Point(5, 203);
			this.lstTop20.Name = "lstTop20";
			this.lstTop20.Size = new System.Drawing.Size(290, 27);
			this.lstTop20.TabIndex = 1;
			this.lstTop20.View = System.Windows.Forms.View.Details;
			//
			// colHeadTop20Word
			//
			this.colHeadTop20Word.Text = "Word";
			this.colHeadTop20Word.Width = 120;
			//
			// colHeadTop20Count
			//
			this.colHeadTop20Count.Text = "Count";
			//
			// panel9
			//
			this.panel9.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.cmdEditExclusions,
																				 this.label5});
			this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel9.DockPadding.Top = 15;
			this.panel9.Location = new System.Drawing.Point(5, 168);
			this.panel9.Name = "panel9";
			this.panel9.Size = new System.Drawing.Size(290, 35);
			this.panel9.TabIndex = 10;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel9, true);
			//
			// cmdEditExclusions
			//
			this.cmdEditExclusions.Dock = System.Windows.Forms.DockStyle.Left;
			this.cmdEditExclusions.Location = new System.Drawing.Point(120, 15);
			this.cmdEditExclusions.Name = "cmdEditExclusions";
			this.cmdEditExclusions.Size = new System.Drawing.Size(112, 20);
			this.cmdEditExclusions.TabIndex = 4;
			this.cmdEditExclusions.Text = "Edit Exclusion List";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdEditExclusions, true);
			this.cmdEditExclusions.Click += new System.EventHandler(this.cmdEditExclusions_Click);
			//
			// label5
			//
			this.label5.Dock = System.Windows.Forms.DockStyle.Left;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label5.Location = new System.Drawing.Point(0, 15);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(120, 20);
			this.label5.TabIndex = 3;
			this.label5.Text = "Word Counts";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
			//
			// panel19
			//
			this.panel19.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.lblPageSizeIncImages,
																				  this.label2,
																				  this.lblPageSize,
																				  this.label9,
																				  this.label20,
																				  this.lblLinksCount2,
																				  this.label22,
																				  this.lblHeaderCount2,
																				  this.lblAltCount2,
																				  this.label16,
																				  this.lblImageCount2,
																				  this.label18,
																				  this.lblTotalWords,
																				  this.label4});
			this.panel19.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel19.Location = new System.Drawing.Point(5, 93);
			this.panel19.Name = "panel19";
			this.panel19.Size = new System.Drawing.Size(290, 75);
			this.panel19.TabIndex = 15;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel19, true);
			//
			// lblPageSizeIncImages
			//
			this.lblPageSizeIncImages.Location = new System.Drawing.Point(224, 8);
			this.lblPageSizeIncImages.Name = "lblPageSizeIncImages";
			this.lblPageSizeIncImages.Size = new System.Drawing.Size(72, 16);
			this.lblPageSizeIncImages.TabIndex = 6;
			this.lblPageSizeIncImages.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblPageSizeIncImages, true);
			//
			// label2
			//
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label2.Location = new System.Drawing.Point(128, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(96, 16);
			this.label2.TabIndex = 5;
			this.label2.Text = "Including Images";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			//
			// lblPageSize
			//
			this.lblPageSize.Location = new System.Drawing.Point(80, 8);
			this.lblPageSize.Name = "lblPageSize";
			this.lblPageSize.Size = new System.Drawing.Size(48, 16);
			this.lblPageSize.TabIndex = 4;
			this.lblPageSize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblPageSize, true);
			//
			// label9
			//
			this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label9.Location = new System.Drawing.Point(0, 8);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(80, 16);
			this.label9.TabIndex = 3;
			this.label9.Text = "Page Size";
			this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label9, true);
			//
			// label20
			//
			this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label20.Location = new System.Drawing.Point(0, 24);
			this.label20.Name = "label20";
			this.label20.Size = new System.Drawing.Size(80, 16);
			this.label20.TabIndex = 3;
			this.label20.Text = "Headers";
			this.label20.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label20, true);
			//
			// lblLinksCount2
			//
			this.lblLinksCount2.Location = new System.Drawing.Point(224, 24);
			this.lblLinksCount2.Name = "lblLinksCount2";
			this.lblLinksCount2.Size = new System.Drawing.Size(56, 16);
			this.lblLinksCount2.TabIndex = 4;
			this.lblLinksCount2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblLinksCount2, true);
			//
			// label22
			//
			this.label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label22.Location = new System.Drawing.Point(128, 24);
			this.label22.Name = "label22";
			this.label22.Size = new System.Drawing.Size(96, 16);
			this.label22.TabIndex = 3;
			this.label22.Text = "Links";
			this.label22.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label22, true);
			//
			// lblHeaderCount2
			//
			this.lblHeaderCount2.Location = new System.Drawing.Point(80, 24);
			this.lblHeaderCount2.Name = "lblHeaderCount2";
			this.lblHeaderCount2.Size = new System.Drawing.Size(48, 16);
			this.lblHeaderCount2.TabIndex = 4;
			this.lblHeaderCount2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblHeaderCount2, true);
			//
			// lblAltCount2
			//
			this.lblAltCount2.Location = new System.Drawing.Point(224, 40);
			this.lblAltCount2.Name = "lblAltCount2";
			this.lblAltCount2.Size = new System.Drawing.Size(50, 16);
			this.lblAltCount2.TabIndex = 6;
			this.lblAltCount2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblAltCount2, true);
			//
			// label16
			//
			this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label16.Location = new System.Drawing.Point(128, 40);
			this.label16.Name = "label16";
			this.label16.Size = new System.Drawing.Size(96, 16);
			this.label16.TabIndex = 5;
			this.label16.Text = "ALT Tags";
			this.label16.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label16, true);
			//
			// lblImageCount2
			//
			this.lblImageCount2.Location = new System.Drawing.Point(80, 40);
			this.lblImageCount2.Name = "lblImageCount2";
			this.lblImageCount2.Size = new System.Drawing.Size(48, 16);
			this.lblImageCount2.TabIndex = 4;
			this.lblImageCount2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblImageCount2, true);
			//
			// label18
			//
			this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label18.Location = new System.Drawing.Point(0, 40);
			this.label18.Name = "label18";
			this.label18.Size = new System.Drawing.Size(80, 16);
			this.label18.TabIndex = 3;
			this.label18.Text = "Images";
			this.label18.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label18, true);
			//
			// lblTotalWords
			//
			this.lblTotalWords.Location = new System.Drawing.Point(80, 56);
			this.lblTotalWords.Name = "lblTotalWords";
			this.lblTotalWords.Size = new System.Drawing.Size(200, 16);
			this.lblTotalWords.TabIndex = 4;
			this.lblTotalWords.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblTotalWords, true);
			//
			// label4
			//
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label4.Location = new System.Drawing.Point(0, 56);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(80, 16);
			this.label4.TabIndex = 3;
			this.label4.Text = "Total Words";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			//
			// lstSEOData
			//
			this.lstSEOData.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.colHeadSEOElement,
																						 this.colHeadSEOTotalWords,
																						 this.colHeadSEOFrequency,
																						 this.colHeadSEODensity});
			this.lstSEOData.Dock = System.Windows.Forms.DockStyle.Top;
			this.lstSEOData.FullRowSelect = true;
			this.lstSEOData.HideSelection = false;
			this.lstSEOData.Location = new System.Drawing.Point(5, 5);
			this.lstSEOData.Name = "lstSEOData";
			this.lstSEOData.Size = new System.Drawing.Size(290, 88);
			this.lstSEOData.TabIndex = 8;
			this.lstSEOData.View = System.Windows.Forms.View.Details;
			this.lstSEOData.Resize += new System.EventHandler(this.lstSEOData_Resize);
			//
			// colHeadSEOElement
			//
			this.colHeadSEOElement.Text = "Element";
			this.colHeadSEOElement.Width = 90;
			//
			// colHeadSEOTotalWords
			//
			this.colHeadSEOTotalWords.Text = "Words";
			this.colHeadSEOTotalWords.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colHeadSEOTotalWords.Width = 75;
			//
			// colHeadSEOFrequency
			//
			this.colHeadSEOFrequency.Text = "Frequency";
			this.colHeadSEOFrequency.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.colHeadSEOFrequency.Width = 65;
			//
			// colHeadSEODensity
			//
			this.colHeadSEODensity.Text = "Density";
			this.colHeadSEODensity.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			//
			// panel12
			//
			this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel12.Location = new System.Drawing.Point(0, 29);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(700, 8);
			this.panel12.TabIndex = 5;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel12, true);
			//
			// panel11
			//
			this.panel11.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.cboSEOPhrase,
																				  this.chkSEOPhraseLocked,
																				  this.label11,
																				  this.panel14,
																				  this.cmdAnalyse});
			this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel11.Location = new System.Drawing.Point(0, 8);
			this.panel11.Name = "panel11";
			this.panel11.Size = new System.Drawing.Size(700, 21);
			this.panel11.TabIndex = 4;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel11, true);
			//
			// cboSEOPhrase
			//
			this.cboSEOPhrase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.cboSEOPhrase.Location = new System.Drawing.Point(80, 0);
			this.cboSEOPhrase.Name = "cboSEOPhrase";
			this.cboSEOPhrase.Size = new System.Drawing.Size(509, 21);
			this.cboSEOPhrase.TabIndex = 9;
			this.cboSEOPhrase.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtSEOPhrase_KeyDown);
			this.cboSEOPhrase.SelectedIndexChanged += new System.EventHandler(this.cboSEOPhrase_SelectedIndexChanged);
			//
			// chkSEOPhraseLocked
			//
			this.chkSEOPhraseLocked.Appearance = System.Windows.Forms.Appearance.Button;
			this.chkSEOPhraseLocked.Dock = System.Windows.Forms.DockStyle.Right;
			this.chkSEOPhraseLocked.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkSEOPhraseLocked.ImageIndex = 0;
			this.chkSEOPhraseLocked.ImageList = this.imageList2;
			this.chkSEOPhraseLocked.Location = new System.Drawing.Point(589, 0);
			this.chkSEOPhraseLocked.Name = "chkSEOPhraseLocked";
			this.chkSEOPhraseLocked.Size = new System.Drawing.Size(28, 21);
			this.chkSEOPhraseLocked.TabIndex = 9;
			this.chkSEOPhraseLocked.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkSEOPhraseLocked, true);
			this.chkSEOPhraseLocked.CheckedChanged += new System.EventHandler(this.chkSEOPhraseLocked_CheckedChanged);
			//
			// imageList2
			//
			this.imageList2.ImageSize = new System.Drawing.Size(24, 16);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			//
			// label11
			//
			this.label11.Dock = System.Windows.Forms.DockStyle.Left;
			this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
			this.label11.Location = new System.Drawing.Point(0, 0);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(80, 21);
			this.label11.TabIndex = 3;
			this.label11.Text = "SEO Phrase";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label11, true);
			//
			// panel14
			//
			this.panel14.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel14.Location = new System.Drawing.Point(617, 0);
			this.panel14.Name = "panel14";
			this.panel14.Size = new System.Drawing.Size(8, 21);
			this.panel14.TabIndex = 10;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel14, true);
			//
			// cmdAnalyse
			//
			this.cmdAnalyse.Dock = System.Windows.Forms.DockStyle.Right;
			this.cmdAnalyse.Location = new System.Drawing.Point(625, 0);
			this.cmdAnalyse.Name = "cmdAnalyse";
			this.cmdAnalyse.Size = new System.Drawing.Size(75, 21);
			this.cmdAnalyse.TabIndex = 0;
			this.cmdAnalyse.Text = "Analyze";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdAnalyse, true);
			this.cmdAnalyse.Click += new System.EventHandler(this.cmdAnalyse_Click);
			//
			// panel4
			//
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(0, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(700, 8);
			this.panel4.TabIndex = 7;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel4, true);
			//
			// tabInfoLink
			//
			this.tabInfoLink.AutoScroll = true;
			this.tabInfoLink.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.txtLinkSitemapDescription,
																					  this.label27,
																					  this.panel13});
			this.tabInfoLink.DockPadding.Bottom = 5;
			this.tabInfoLink.DockPadding.Left = 5;
			this.tabInfoLink.DockPadding.Right = 5;
			this.tabInfoLink.DockPadding.Top = 5;
			this.tabInfoLink.ImageIndex = 0;
			this.tabInfoLink.Location = new System.Drawing.Point(4, 23);
			this.tabInfoLink.Name = "tabInfoLink";
			this.tabInfoLink.Size = new System.Drawing.Size(700, 469);
			this.tabInfoLink.TabIndex = 6;
			this.tabInfoLink.Text = "INFO";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabInfoLink, true);
			//
			// txtLinkSitemapDescription
			//
			this.txtLinkSitemapDescription.AcceptsReturn = true;
			this.txtLinkSitemapDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtLinkSitemapDescription.Location = new System.Drawing.Point(5, 216);
			this.txtLinkSitemapDescription.Multiline = true;
			this.txtLinkSitemapDescription.Name = "txtLinkSitemapDescription";
			this.txtLinkSitemapDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtLinkSitemapDescription.Size = new System.Drawing.Size(690, 88);
			this.txtLinkSitemapDescription.TabIndex = 112;
			this.txtLinkSitemapDescription.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtLinkSitemapDescription, true);
			this.txtLinkSitemapDescription.Leave += new System.EventHandler(this.categoryDataChanged);
			//
			// label27
			//
			this.label27.Dock = System.Windows.Forms.DockStyle.Top;
			this.label27.Location = new System.Drawing.Point(5, 200);
			this.label27.Name = "label27";
			this.label27.Size = new System.Drawing.Size(690, 16);
			this.label27.TabIndex = 111;
			this.label27.Text = "Description for sitemap";
			this.label27.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label27, true);
			//
			// panel13
			//
			this.panel13.Controls.AddRange(new System.Windows.Forms.Control[] {
																				  this.chkLinkShowOnSiteMap,
																				  this.txtLinkUrlText,
																				  this.cmdSetLinkUrl,
																				  this.cboParentPageLink,
																				  this.label26,
																				  this.label24,
																				  this.label25,
																				  this.txtMenuTextLink,
																				  this.chkLinkShowOnPageFooter,
																				  this.chkLinkShowOnBodyFooter,
																				  this.chkLinkShowOnNavBar});
			this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel13.Location = new System.Drawing.Point(5, 5);
			this.panel13.Name = "panel13";
			this.panel13.Size = new System.Drawing.Size(690, 195);
			this.panel13.TabIndex = 113;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel13, true);
			//
			// chkLinkShowOnSiteMap
			//
			this.chkLinkShowOnSiteMap.Location = new System.Drawing.Point(64, 56);
			this.chkLinkShowOnSiteMap.Name = "chkLinkShowOnSiteMap";
			this.chkLinkShowOnSiteMap.Size = new System.Drawing.Size(176, 24);
			this.chkLinkShowOnSiteMap.TabIndex = 17;
			this.chkLinkShowOnSiteMap.Text = "Show on Site Map";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkLinkShowOnSiteMap, true);
			this.chkLinkShowOnSiteMap.CheckedChanged += new System.EventHandler(this.dataChangedLink);
			//
			// txtLinkUrlText
			//
			this.txtLinkUrlText.Location = new System.Drawing.Point(64, 136);
			this.txtLinkUrlText.MaxLength = 250;
			this.txtLinkUrlText.Name = "txtLinkUrlText";
			this.txtLinkUrlText.Size = new System.Drawing.Size(232, 20);
			this.txtLinkUrlText.TabIndex = 110;
			this.txtLinkUrlText.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtLinkUrlText, true);
			this.txtLinkUrlText.TextChanged += new System.EventHandler(this.dataChangedLink);
			//
			// cmdSetLinkUrl
			//
			this.cmdSetLinkUrl.Image = ((System.Drawing.Image)(resources.GetObject("cmdSetLinkUrl.Image")));
			this.cmdSetLinkUrl.Location = new System.Drawing.Point(296, 136);
			this.cmdSetLinkUrl.Name = "cmdSetLinkUrl";
			this.cmdSetLinkUrl.Size = new System.Drawing.Size(24, 20);
			this.cmdSetLinkUrl.TabIndex = 109;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSetLinkUrl, true);
			this.cmdSetLinkUrl.Click += new System.EventHandler(this.cmdSetLinkUrl_Click);
			//
			// cboParentPageLink
			//
			this.cboParentPageLink.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboParentPageLink.Location = new System.Drawing.Point(144, 168);
			this.cboParentPageLink.Name = "cboParentPageLink";
			this.cboParentPageLink.Size = new System.Drawing.Size(176, 21);
			this.cboParentPageLink.TabIndex = 108;
			this.cboParentPageLink.SelectedIndexChanged += new System.EventHandler(this.cboParentPage_SelectedIndexChanged);
			//
			// label26
			//
			this.label26.Location = new System.Drawing.Point(8, 168);
			this.label26.Name = "label26";
			this.label26.Size = new System.Drawing.Size(136, 20);
			this.label26.TabIndex = 107;
			this.label26.Text = "This page is a subpage of:";
			this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label26, true);
			//
			// label24
			//
			this.label24.Location = new System.Drawing.Point(0, 136);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(64, 20);
			this.label24.TabIndex = 23;
			this.label24.Text = "Link To:";
			this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label24, true);
			//
			// label25
			//
			this.label25.Location = new System.Drawing.Point(0, 0);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(64, 20);
			this.label25.TabIndex = 16;
			this.label25.Text = "Menu Text:";
			this.label25.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label25, true);
			//
			// txtMenuTextLink
			//
			this.txtMenuTextLink.Location = new System.Drawing.Point(64, 0);
			this.txtMenuTextLink.MaxLength = 250;
			this.txtMenuTextLink.Name = "txtMenuTextLink";
			this.txtMenuTextLink.Size = new System.Drawing.Size(256, 20);
			this.txtMenuTextLink.TabIndex = 18;
			this.txtMenuTextLink.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtMenuTextLink, true);
			this.txtMenuTextLink.Leave += new System.EventHandler(this.dataChangedLink);
			//
			// chkLinkShowOnPageFooter
			//
			this.chkLinkShowOnPageFooter.Location = new System.Drawing.Point(64, 104);
			this.chkLinkShowOnPageFooter.Name = "chkLinkShowOnPageFooter";
			this.chkLinkShowOnPageFooter.Size = new System.Drawing.Size(176, 24);
			this.chkLinkShowOnPageFooter.TabIndex = 19;
			this.chkLinkShowOnPageFooter.Text = "Show on Page Footer";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkLinkShowOnPageFooter, true);
			this.chkLinkShowOnPageFooter.CheckedChanged += new System.EventHandler(this.dataChangedLink);
			//
			// chkLinkShowOnBodyFooter
			//
			this.chkLinkShowOnBodyFooter.Location = new System.Drawing.Point(64, 80);
			this.chkLinkShowOnBodyFooter.Name = "chkLinkShowOnBodyFooter";
			this.chkLinkShowOnBodyFooter.Size = new System.Drawing.Size(176, 24);
			this.chkLinkShowOnBodyFooter.TabIndex = 20;
			this.chkLinkShowOnBodyFooter.Text = "Show On Main Panel Footer";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkLinkShowOnBodyFooter, true);
			this.chkLinkShowOnBodyFooter.CheckedChanged += new System.EventHandler(this.dataChangedLink);
			//
			// chkLinkShowOnNavBar
			//
			this.chkLinkShowOnNavBar.Location = new System.Drawing.Point(64, 32);
			this.chkLinkShowOnNavBar.Name = "chkLinkShowOnNavBar";
			this.chkLinkShowOnNavBar.Size = new System.Drawing.Size(176, 24);
			this.chkLinkShowOnNavBar.TabIndex = 21;
			this.chkLinkShowOnNavBar.Text = "Show on Navigation Menu";
			this.visualStyleProvider1.SetVisualStyleSupport(this.chkLinkShowOnNavBar, true);
			this.chkLinkShowOnNavBar.CheckedChanged += new System.EventHandler(this.dataChangedLink);
			//
			// imageList1
			//
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			//
			// imageList3
			//
			this.imageList3.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList3.ImageStream")));
			this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
			//
			// ctxSetUrl
			//
			this.ctxSetUrl.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.ctxPages,
																					  this.ctxFreeText});
			this.ctxSetUrl.Popup += new System.EventHandler(this.ctxSetUrl_Popup);
			//
			// ctxPages
			//
			this.ctxPages.Index = 0;
			this.ctxPages.Text = "Pages";
			//
			// ctxFreeText
			//
			this.ctxFreeText.Index = 1;
			this.ctxFreeText.Text = "Free Text";
			this.ctxFreeText.Click += new System.EventHandler(this.ctxFreeText_Click);
			//
			// uc_WebPage
			//
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabControl1});
			this.DockPadding.Left = 4;
			this.Name = "uc_WebPage";
			this.Size = new System.Drawing.Size(712, 496);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.EnabledChanged += new System.EventHandler(this.uc_WebPage_EnabledChanged);
			this.Resize += new System.EventHandler(this.uc_WebPage_Resize);
			this.Load += new System.EventHandler(this.uc_WebPage_Load);
			this.tabControl1.ResumeLayout(false);
			this.tabInfo.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.tabInfoCategory.ResumeLayout(false);
			this.panel16.ResumeLayout(false);
			this.tabSource.ResumeLayout(false);
			this.tabHtml.ResumeLayout(false);
			this.tabSEO.ResumeLayout(false);
			this.pnlSEOScroller.ResumeLayout(false);
			this.pnlSEOContainer.ResumeLayout(false);
			this.pnlCounts.ResumeLayout(false);
			this.pnlSEO.ResumeLayout(false);
			this.panel10.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel9.ResumeLayout(false);
			this.panel19.ResumeLayout(false);
			this.panel11.ResumeLayout(false);
			this.tabInfoLink.ResumeLayout(false);
			this.panel13.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region public void rebuildPreviews(PrinevikDBWebSite ws, bool onlyIfNecessary)
		/// <summary>
		/// Writes every page of ws and the site extras to the preview folder, then refreshes the
		/// SEO figures if that tab shows.
		/// </summary>
		public void rebuildPreviews(PrinevikDBWebSite ws, bool onlyIfNecessary) {
			// With onlyIfNecessary, previews are regenerated only while the SEO tab is showing,
			// since only that tab reads them.
			if (onlyIfNecessary && this.tabControl1.SelectedTab != this.tabSEO) {
				return;
			}
			staticRebuildPreviews(ws);
			// setPreview is a no-op unless the SEO tab is selected, which is always the case when
			// this line is reached with onlyIfNecessary set.
			this.setPreview();
		}
		#endregion
		/// <summary>
		/// Re-runs the tab sync for the current page. When Design shows, the designer is reloaded
		/// from txtHtml or from BodyHtml.
		/// </summary>
		public void ResetDesigner() {
			if (this.wp != null && this.wp is PrinevikDBWebPage)
				this.tabControl1_SelectedIndexChangedX((PrinevikDBWebPage)this.wp);
		}
		/// <summary>
		/// Rebuilds the previews with no tab check and no SEO refresh.
		/// </summary>
		public void callStaticRebuildPreviews(PrinevikDBWebSite ws) {
			staticRebuildPreviews(ws);
		}

		#region private static void staticRebuildPreviews(PrinevikDBWebSite ws)
		/// <summary>
		/// Static, so the whole site can be written without an editor instance. It does nothing
		/// when ws is null.
		/// </summary>
		private static void staticRebuildPreviews(PrinevikDBWebSite ws) {
			if (ws == null) return;
			string f;
			// Each page is written to the preview folder under its own file name. updateSEOBasics
			// opens that same path.
			foreach (PrinevikDBWebPage wp in ws.WebPages) {
				f = PrinevikData.the.PreviewFolder + wp.getHtmlFileName();
				PrinevikPageGeneration.generatePage(wp, f, true, false, false, true);
			}
			// Site-wide pages go into the same preview folder once every web page is written.
			PrinevikPageGeneration.generatePopupHtmlPages(ws, PrinevikData.the.PreviewFolder, true, "");
			PrinevikPageGeneration.generateRedirectPages (ws, PrinevikData.the.PreviewFolder, "");
			PrinevikPageGeneration.generateSiteMap	    (ws, PrinevikData.the.PreviewFolder, true, false, false, true, "");

			PrinevikPageGeneration.generateContactUs(ws, PrinevikData.the.PreviewFolder, true, false, false, true, "");
			PrinevikPageGeneration.generatePrivacy(ws, PrinevikData.the.PreviewFolder, true, false, false, true, "");
			// Unlike the other generators, the links page also receives the project list.
			PrinevikPageGeneration.generateLinksPage(ws, PrinevikData.the.getProjectList(), PrinevikData.the.PreviewFolder, true, false, false, true, "");
		}
		#endregion

		#region private void tabControl1_SelectedIndexChangedX(object sender, System.EventArgs e)
		/// <summary>
		/// The tab strip's event handler. The page overload does the real work.
		/// </summary>
		private void tabControl1_SelectedIndexChangedX(object sender, System.EventArgs e) {
			// Only web pages have Design, Source and SEO tabs. For links and categories, any tab
			// change snaps back to Info.
			if (this.doEvents && this.wp != null)
				if (this.wp is PrinevikDBWebPage)
					tabControl1_SelectedIndexChangedX((PrinevikDBWebPage)this.wp);
				else
					this.tabControl1.SelectedIndex = 0;
		}
		/// <summary>
		/// Keeps wp.BodyHtml, the source text box and the designer in step. srcChanged means
		/// txtHtml holds edits that the designer has not yet loaded.
		/// </summary>
		private void tabControl1_SelectedIndexChangedX(PrinevikDBWebPage wp) {
			// The tab change writes into controls, so events are off until the end.
			this.doEvents = false;
			// Each branch acts on the tab just entered, so the copy direction depends on the
			// destination, not on the tab the user left.
			if (this.tabControl1.SelectedTab == this.tabSource) {
				// Copy from the designer only when the source box has no edits of its own;
				// otherwise typed source would be overwritten.
				if (!this.srcChanged) {
					// Assigning Text here leaves srcChanged false, because doEvents is off and the
					// box has no focus.
					this.txtHtml.Text = this.uc_PinEdit1.HtmlText;
					wp.BodyHtml = this.txtHtml.Text;
				}
			} else if (this.tabControl1.SelectedTab == this.tabInfo) {
				// Entering Info commits the current HTML to the page, so Info edits and saves see
				// it.
				if (this.srcChanged)
					wp.BodyHtml = this.txtHtml.Text;
				else
					wp.BodyHtml = this.uc_PinEdit1.HtmlText;

			} else if (this.tabControl1.SelectedTab == this.tabHtml) {
				// always use the source tab when possible to ensure original source is preserved
				if (this.srcChanged) {
					// Set the layout before the HTML, so the designer loads the text with the
					// page's template setting.
					this.uc_PinEdit1.UsePageLayout = wp.UseTemplate;
					this.uc_PinEdit1.HtmlTextWithReset = this.txtHtml.Text;
					// The designer now holds the source text, so the two agree again.
					this.srcChanged = false;
				} else {
					this.uc_PinEdit1.UsePageLayout = wp.UseTemplate;
					// Without source edits, the designer reloads from BodyHtml, which still holds
					// what it last wrote.
					this.uc_PinEdit1.HtmlTextWithReset = wp.BodyHtml;
				}

			} else if (this.tabControl1.SelectedTab == this.tabSEO) {
				// always use the source tab when possible to ensure original source is preserved
				if (this.srcChanged)
					wp.BodyHtml = this.txtHtml.Text;
				else
					wp.BodyHtml = this.uc_PinEdit1.HtmlText;

				// The SEO figures read the generated preview file, so the previews are rebuilt
				// after BodyHtml is updated.
				this.rebuildPreviews(wp.WebSite, true);
				this.updateSEOBasics();
			}
			// Runs after every branch, including one that just rebuilt all the previews.
			PrinevikGarbageCollect.FlushMemory();
			this.doEvents = true;
		}
		#endregion

		#region private void setPreview()
		/// <summary>
		/// Refreshes the SEO figures only while the SEO tab shows.
		/// </summary>
		private void setPreview() {
			if (this.tabControl1.SelectedTab == this.tabSEO) {
				this.updateSEOBasics();
			}
		}
		#endregion
		#region private void dataChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Shared change handler for page check boxes and the sitemap text. Instead of writing at
		/// once, it starts or reschedules the debounce worker.
		/// </summary>
		private void dataChanged(object sender, System.EventArgs e) {
			if (this.doEvents && this.wp != null) {
				lock (this.threadLockObj) {
					// Example: edits at 0 ms and 80 ms give one save, shortly after 180 ms.
					this.nextUpdate = DateTime.Now.AddMilliseconds(100);
					// Only one worker runs at a time. Later changes just move the deadline.
					if (this.threadX == null) {
						this.threadX = new Thread(new ThreadStart(TheDataChangeThread));
						this.threadX.Name = "DATACHANGE THREAD";
						this.threadX.Start();
					}
				}
			}
		}
		/// <summary>
		/// Writes control values into the current item at once, on the calling thread. setWebpage
		/// calls it before a switch and DoOpenInBrowser before returning a path.
		/// </summary>
		public void SaveChanges() {
			if (this.doEvents && this.wp != null) {
				if (this.wp is PrinevikDBWebPage) {
					// RealDataChanged runs on the UI thread here, so the current values are saved
					// before the item changes.
					this.RealDataChanged(true, (PrinevikDBWebPage)this.wp);
					// Null arguments are enough; the handlers only read the text boxes.
					this.txtPageTitle_Leave(null, null);
					this.txtFilename_Leave(null, null);
				} else if (this.wp is PrinevikDBNavBarCategory) {
					// Null sender and args work here too, because these handlers read only the
					// controls and wp.
					this.categoryDataChanged(null, null);
				} else if (this.wp is PrinevikDBNavBarLink) {
					this.dataChangedLink(null, null);
				}
			}
		}
		/// <summary>
		/// Debounce worker. Each dataChanged call pushes nextUpdate 100 ms ahead, and this loop
		/// checks every 50 ms. It fires once the deadline has passed with no newer change. A
		/// nextUpdate of 9999-12-31 is a stop signal: the thread clears threadX and exits without
		/// saving.
		/// </summary>
		private void TheDataChangeThread() {
			// Polls every 50 ms. The lock is held only while nextUpdate is tested, never while
			// sleeping.
			while (true) {
				lock (this.threadLockObj) {
					if (this.nextUpdate == new DateTime(9999, 12, 31)) {
						// threadX is cleared under the lock so the next dataChanged starts a fresh
						// thread.
						this.threadX = null;
						return;
					} else if (this.nextUpdate < DateTime.Now) {
						break;
					}
				}
				// Sleeping outside the lock lets dataChanged push the deadline forward in the
				// meantime.
				Thread.Sleep(50);
			}
			// This runs outside the lock on the worker thread and reads wp as it stands at that
			// moment.
			if (this.wp is PrinevikDBWebPage)
				RealDataChanged(false, (PrinevikDBWebPage)this.wp);
		}
		#endregion

		#region public event UpdateWebPageListEventHandler UpdateWebPageList_Required
		/// <summary>
		/// Event payload: the page concerned and whether the page list needs a full rebuild.
		/// </summary>
		internal sealed class UpdateWebPageListEventArgs : EventArgs {
			public readonly PrinevikDBWebPage wp;
			public readonly bool rebuildNeeded;
			public UpdateWebPageListEventArgs(PrinevikDBWebPage wp, bool rebuildNeeded) {
				this.wp = wp;
				this.rebuildNeeded = rebuildNeeded;
			}
		}
		public delegate void UpdateWebPageListEventHandler(object sender, uc_WebPage.UpdateWebPageListEventArgs e);
		/// <summary>
		/// Subscriptions are stored in updateWebPageList.
		/// </summary>
		public event UpdateWebPageListEventHandler UpdateWebPageList_Required {
			add { this.updateWebPageList += value; }
			remove { this.updateWebPageList -= value; }
		}
		#endregion

		#region private void txtPageTitle_Leave(object sender, System.EventArgs e)
		/// <summary>
		/// Runs when the title box loses focus. SaveChanges also calls it directly.
		/// </summary>
		private void txtPageTitle_Leave(object sender, System.EventArgs e) {
			if (this.doEvents && this.wp != null)
				this.txtPageTitle_Leave((PrinevikDBWebPage)this.wp);
		}
		private void txtPageTitle_Leave(PrinevikDBWebPage wp) {
			if (wp.Title == this.txtPageTitle.Text) return;
			// Names are compared in quotes because doRenamesX replaces the quoted name inside
			// pages. A length of 2 means the old name was empty, and nothing is renamed.
			string old = "\"" + wp.getHtmlFileName() + "\"";
			// old is captured before Title changes, because getHtmlFileName can follow the title.
			wp.Title = this.txtPageTitle.Text;
			string fn = "\"" + wp.getHtmlFileName() + "\"";
			// The title can drive the file name, so a title change may rename the page and update
			// links to it.
			if (old != fn && old.Length > 2)
				wp.doRenamesX(new ArrayList(), wp.WebSite, old, fn);
			// Refreshes the boxes whose values derive from the title.
			this.txtFilename.Text = wp.getHtmlFileName();
			this.txtMenuTextOverride.Text = wp.getMenuText();

			// false asks the site panel to update the entry without rebuilding the tree.
			this.uc_Website1.updateWebPageListX(wp, false);
		}
		#endregion

		/// <summary>
		/// Returns the page's path under the site OutputDir, not the preview folder. This method
		/// writes no file itself.
		/// </summary>
		public bool DoOpenInBrowser(out string previewPath) {
			previewPath = null;
			if (this.wp == null) return false;
			// Flushes field values first, so the page object matches the screen.
			this.SaveChanges();
			if (this.wp is PrinevikDBWebPage) {
				// Put the latest editor text into the page before its output path is returned.
				if (this.srcChanged)
					((PrinevikDBWebPage)this.wp).BodyHtml = this.txtHtml.Text;
				else
					((PrinevikDBWebPage)this.wp).BodyHtml = this.uc_PinEdit1.HtmlText;
				previewPath = this.wp.WebSite.OutputDir + ((PrinevikDBWebPage)this.wp).getHtmlFileName();
				return true;
			} else
				return false;
		}

		private void hpOrQbChanged(object sender, System.EventArgs e) {
			if (!this.doEvents) return;
			if (this.wp is PrinevikDBWebPage) this.hpOrQbChanged((PrinevikDBWebPage)this.wp);
		}
		/// <summary>
		/// Example: if A is home and page B at position 3 is ticked as home, A clears its flag and
		/// moves to 3, and B moves to 0.
		/// </summary>
		private void hpOrQbChanged(PrinevikDBWebPage wp) {

			if (wp.IsHomePage != this.chkIsHomePage.Checked) {

				wp.IsHomePage = this.chkIsHomePage.Checked;
				this.txtFilename.Text = wp.getHtmlFileName();
				this.txtFilename.Enabled = !wp.IsHomePage;

				// Only one home page is allowed. The page that was home before takes this page's
				// menu position, and the new home page goes to position 0.
				if (wp.IsHomePage) {
					foreach (PrinevikDBWebPage webpage in wp.WebSite.WebPages)
						if (wp != webpage && webpage.IsHomePage) {
							webpage.IsHomePage = false;
							webpage.MenuPosition = wp.MenuPosition;
						}

					// Disabling the combo here must not fire a parent change.
					this.doEvents = false;
					wp.MenuPosition = 0;
					this.cboParentPage.Enabled = false;
					this.doEvents = true;
				}
				else
					this.cboParentPage.Enabled = true;

				this.Uc_WebSite.updateWebPageListX(wp, false);
			}
		}

		#region private void cboParentPage_SelectedIndexChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Shared by cboParentPage and cboParentPageLink. The runtime type of wp decides which
		/// combo is read.
		/// </summary>
		private void cboParentPage_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (this.doEvents && this.wp != null) {
				// Pages use cboParentPage and links use cboParentPageLink. SelectedItem is either
				// "" or a PrinevikDBWebPage.
				if (this.wp is PrinevikDBWebPage)
					if (!this.cboParentPage.SelectedItem.Equals(""))
						this.wp.WebPage_Parent = (PrinevikDBWebPage)this.cboParentPage.SelectedItem;
					else
						this.wp.WebPage_Parent = null;
				else
					if (!this.cboParentPageLink.SelectedItem.Equals(""))
						this.wp.WebPage_Parent = (PrinevikDBWebPage)this.cboParentPageLink.SelectedItem;
				else
						this.wp.WebPage_Parent = null;

				// A parent change moves the item in the tree, so a rebuild is requested.
				this.uc_Website1.updateWebPageListX(this.wp, true);
			}
		}
		#endregion

		#region uc_WebPage_Load(object sender, System.EventArgs e)
		/// <summary>
		/// Sizes the SEO columns once when the control first loads.
		/// </summary>
		private void uc_WebPage_Load(object sender, System.EventArgs e) {
			this.uc_WebPage_Resize(sender, e);
		}
		#endregion

		#region private void updateSEOBasics()
		/// <summary>
		/// Reads the current page's preview file and fills the SEO tab's counts, tables and phrase
		/// analysis.
		/// </summary>
		private void updateSEOBasics() {
			if (this.wp == null || !(this.wp is PrinevikDBWebPage)) return;

			this.tabSEO.SuspendLayout();
			try {
				// The analysis reads the preview file on disk, so the previews must be built
				// before this point. Any failure leaves the old figures and is ignored.
				this.anal = new PrinevikSEOAnalyse(PrinevikData.the.PreviewFolder + ((PrinevikDBWebPage)this.wp).getHtmlFileName());
				this.lblPageSize.Text = this.anal.FormattedPageSize();
				this.lblTotalWords.Text = (this.anal.WordCount).ToString() + " (including alt tags)";
				// The Graphics from the list handle is used only to measure text.
				Graphics g = Graphics.FromHwnd(this.lstTop20.Handle);
				int h;
				// One text line's height plus 1 px is used as the row height for every list.
				h = g.MeasureString("1", this.lstTop20.Font).ToSize().Height + 1;
				this.lstTop20.Items.Clear();
				// Each entry is a word and its count. Up to 1000 words are loaded into the list
				// named Top20.
				foreach (DictionaryEntry de in this.anal.getTopWords(1000))
					this.lstTop20.Items.Add(new ListViewItem(new string[] {de.Key.ToString(), de.Value.ToString()}));
				// The list shows 10 rows plus 40 px for the header and borders, even when it holds
				// up to 1000 entries.
				this.lstTop20.Height = h * 10 + 40;
				// Each table builder sets its own counts, column widths and height from the shared
				// row height.
				this.createHeadersTable(this.anal.find.Headers, h);
				this.createImagesTable(this.anal.find.Images, this.anal.PageSize, h);
				this.createLinksTable(this.anal.find.Links, h);
				// Re-run the phrase analysis against the new data.
				cmdAnalyse_Click(null, null);

				// The lists do not scroll inside pnlSEO. The container is sized to the sum of the
				// stacked children plus 10, and pnlSEOScroller provides the scrolling.
				int ht = 0;
				foreach(Control c in this.pnlSEO.Controls)
					ht += c.Height;
				ht += 10;
				this.pnlSEOContainer.Height = this.pnlCounts.Height = this.pnlSEO.Height = ht;
			} catch (Exception) {
			}
			// The layout resumes even when the analysis failed, because the catch block is empty.
			this.tabSEO.ResumeLayout(true);
		}
		#endregion

		#region private void createLinksTable(ArrayList links, int rowHeight)
		private void createLinksTable(ArrayList links, int rowHeight) {
			// Both count labels show the same value, one in the table header and one in the
			// summary panel.
			this.lblLinksCount.Text = this.lblLinksCount2.Text = links.Count.ToString();

			this.lstLinks.Items.Clear();
			// Used to measure the URL and text of each link for the column widths.
			Graphics g = Graphics.FromHwnd(this.lstLinks.Handle);
			// Columns reset to 120 and widen to the longest measured text.
			this.colHeadLinksURL.Width = 120;
			this.colHeadLinksText.Width = 120;
			int lblWidth;
			foreach (HtmlLinkSpec hls in links) {
				this.lstLinks.Items.Add(new ListViewItem(new string[] {hls.URL, hls.TEXT, }));
				lblWidth = g.MeasureString(hls.URL, this.lstLinks.Font).ToSize().Width;
				if (this.colHeadLinksURL.Width < lblWidth)
					this.colHeadLinksURL.Width = lblWidth;
				lblWidth = g.MeasureString(hls.TEXT, this.lstLinks.Font).ToSize().Width;
				if (this.colHeadLinksText.Width < lblWidth)
					this.colHeadLinksText.Width = lblWidth;
			}

			// The height is capped at 10 rows. Example: row height 14 and 3 links gives 14*3+40 =
			// 82 px; 25 links gives 180 px.
			if (links.Count > 10)
				this.lstLinks.Height = rowHeight * 10 + 40;
			else
				this.lstLinks.Height = rowHeight * links.Count + 40;
		}
		#endregion

		#region private void createImagesTable(ArrayList images, long pageSize, int rowHeight)
		/// <summary>
		/// Fills the image table, counts the images with ALT text, and adds the sizes of local
		/// image files to the page size.
		/// </summary>
		private void createImagesTable(ArrayList images, long pageSize, int rowHeight) {
			this.lblImageCount.Text = this.lblImageCount2.Text = images.Count.ToString();

			this.lstImages.Items.Clear();
			int images_with_alt_tags = 0;
			Graphics g = Graphics.FromHwnd(this.lstImages.Handle);
			this.colHeadImage.Width = 120;
			this.colHeadAltText.Width = 120;
			// The total starts from the HTML size, and each distinct local image file adds its
			// bytes to it.
			long temppageSize = pageSize;
			bool unknown = false;
			ArrayList foundfiles = new ArrayList();
			bool duplicate = false;
			long sizefound;
			string imgfile;
			System.IO.FileInfo fi;
			string sizetext;
			int lblWidth;
			foreach (HtmlImageSpec his in images) {
				duplicate = false;
				// -1 means the size was not found; it is passed on for formatting as it is.
				sizefound = -1;
				imgfile = his.SRC;
				// Only bare file names are looked up in the site DataDir. Any path with a slash
				// counts as unknown size and adds " + ?" to the total.
				if (imgfile.IndexOfAny(new char[] {'/', '\\'})<0) {
					imgfile = this.wp.WebSite.DataDir + imgfile;
					if (System.IO.File.Exists(imgfile)) {
						fi = new System.IO.FileInfo(imgfile);
						sizefound = fi.Length;
						// An image used twice adds its size once and is marked with " *".
						if (!foundfiles.Contains(imgfile)) {
							temppageSize += sizefound;
							foundfiles.Add(imgfile);
						} else
							duplicate = true;
					} else
						unknown = true;
				} else
					unknown = true;
				// Formats the size found for this image, which is -1 when none was found.
				sizetext = PrinevikSEOAnalyse.FormattedPageSize(sizefound);
				if (duplicate)
					sizetext += " *";
				// Only a non-empty ALT counts. A null or empty ALT makes the labels turn red
				// below.
				if (his.ALT != null && his.ALT.Length > 0)
					images_with_alt_tags++;
				this.lstImages.Items.Add(new ListViewItem(new string[] {his.SRC, his.ALT, sizetext }));
				lblWidth = g.MeasureString(his.SRC, this.lstImages.Font).ToSize().Width;
				if (this.colHeadImage.Width < lblWidth)
					this.colHeadImage.Width = lblWidth;
				lblWidth = g.MeasureString(his.ALT, this.lstImages.Font).ToSize().Width;
				if (this.colHeadAltText.Width < lblWidth)
					this.colHeadAltText.Width = lblWidth;
			}
			this.lblAltCount.Text = this.lblAltCount2.Text = images_with_alt_tags.ToString();
			// If any image has no ALT text, the ALT labels turn red and bold.
			if (images_with_alt_tags != images.Count) {
				this.label16.ForeColor = this.label8.ForeColor = this.lblAltCount.ForeColor = this.lblAltCount2.ForeColor = Color.Red;
				// New font objects are built on every analysis rather than shared.
				this.lblAltCount.Font = this.lblAltCount2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			} else {
				this.label16.ForeColor = this.label8.ForeColor = this.lblAltCount.ForeColor = this.lblAltCount2.ForeColor = SystemColors.ControlText;
				this.lblAltCount.Font = this.lblAltCount2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			}

			// Same 10-row cap and 40 px allowance as the other tables.
			if (images.Count > 10)
				this.lstImages.Height = rowHeight * 10 + 40;
			else
				this.lstImages.Height = rowHeight * images.Count + 40;

			// Example: a 10000 byte page, one 5000 byte local image used twice and one image given
			// with a path shows the size of 15000 bytes followed by " + ?".
			this.lblPageSizeIncImages.Text = PrinevikSEOAnalyse.FormattedPageSize(temppageSize);
			if (unknown)
				this.lblPageSizeIncImages.Text += " + ?";
		}
		#endregion

		#region private void createHeadersTable(ArrayList headers, int rowHeight)
		private void createHeadersTable(ArrayList headers, int rowHeight) {
			this.lblHeaderCount.Text = this.lblHeaderCount2.Text = headers.Count.ToString();
			this.lstHeaders.Items.Clear();
			Graphics g = Graphics.FromHwnd(this.lstHeaders.Handle);
			// Header text starts at 120 px and size at 60 px, replacing the 40 px that
			// InitializeComponent sets.
			this.colHeadHeaderText.Width = 120;
			this.colHeadHeaderSize.Width = 60;
			int lblWidth;
			foreach (HtmlHeaderSpec hhs in headers) {
				this.lstHeaders.Items.Add(new ListViewItem(new string[] {hhs.SIZE, hhs.TEXT, }));
				lblWidth = g.MeasureString(hhs.SIZE, this.lstHeaders.Font).ToSize().Width;
				if (this.colHeadHeaderSize.Width < lblWidth)
					this.colHeadHeaderSize.Width = lblWidth;
				lblWidth = g.MeasureString(hhs.TEXT, this.lstHeaders.Font).ToSize().Width;
				if (this.colHeadHeaderText.Width < lblWidth)
					this.colHeadHeaderText.Width = lblWidth;
			}
			// Example: row height 14 and 12 headers gives the capped 14*10+40 = 180 px.
			if (headers.Count > 10)
				this.lstHeaders.Height = rowHeight * 10 + 40;
			else
				this.lstHeaders.Height = rowHeight * headers.Count + 40;
		}
		#endregion

		#region private void cmdEditExclusions_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Lets the user edit the ignored-words file in its default program, then refreshes the
		/// word tables.
		/// </summary>
		private void cmdEditExclusions_Click(object sender, System.EventArgs e) {
			if(!System.IO.File.Exists(PrinevikData.the.IgnoredWordsFilePath)) {
				// Creates an empty file if none exists, so the shell has a file to open. Closing
				// the stream releases the handle before the editor opens it.
				System.IO.FileStream fs = System.IO.File.Create(PrinevikData.the.IgnoredWordsFilePath);
				fs.Close();
			}
			// Blocks until the program that opened the word list exits, when a new process was
			// started, then re-analyses with the new exclusions.
			using (Process p = Process.Start(PrinevikData.the.IgnoredWordsFilePath)) {
				if (p != null)
					p.WaitForExit();
			}
			this.updateSEOBasics();
		}
		#endregion

		#region private void uc_WebPage_Resize(object sender, System.EventArgs e)
		/// <summary>
		/// Also run from Load, so the SEO column width is right before the first resize.
		/// </summary>
		private void uc_WebPage_Resize(object sender, System.EventArgs e) {
			// The left column takes half the SEO tab, but never less than 300 px.
			this.pnlSEO.Width = this.tabSEO.ClientSize.Width/2;
			if (this.pnlSEO.Width < 300)
				this.pnlSEO.Width = 300;
		}
		#endregion

		#region private void cmdAnalyse_Click(object sender, System.EventArgs e)
		/// <summary>
		/// Checks the SEO phrase against each page element and adds one row per element to
		/// lstSEOData, plus a suggestion for each setting the element fails.
		/// </summary>
		private void cmdAnalyse_Click(object sender, System.EventArgs e) {
			this.lstSEOData.Items.Clear();
			// Sorting is off, so rows stay in the order added: title, description, keywords,
			// headers, links, images, top third and complete page.
			this.lstSEOData.Sorting = SortOrder.None;
			string seoPhrase = this.cboSEOPhrase.Text;
			// With no phrase nothing is analysed, and the previous suggestions stay.
			if (seoPhrase == null || seoPhrase.Length == 0) {
				return;
			}
			// Builds the analysis on demand; it stays null if the preview could not be read.
			if (this.anal == null) {
				this.updateSEOBasics();
				if (this.anal == null)
					return;
			}
			// The element texts below are lowercased as well, so the match ignores case.
			seoPhrase = seoPhrase.ToLower();
			this.clearSEOSuggestions();

			// incTitle only sets the row label, from the site's rule for adding the site title.
			string incTitle = "";
			PrinevikDBSEOSetting st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.TITLE_KEYWORD_COUNT);
			switch (this.wp.WebSite.StartEndNone_AddTitleToPages) {
				case EnumStartEndNone.NONE:
					incTitle = "Page Title";
					break;
				case EnumStartEndNone.START:
					incTitle = "Site + Page Title";
					break;
				case EnumStartEndNone.END:
					incTitle = "Page + Site Title";
					break;
				default:
					incTitle = "Page Title";
					break;
			}

			// The title is measured as "LinkTitle - Title", whatever incTitle says.
			SEOData sd = new SEOData((this.wp.WebSite.LinkTitle + " - " + ((PrinevikDBWebPage)this.wp).Title).ToLower(), seoPhrase, incTitle);
			// Each PrinevikDBSEOSetting gives a threshold (Value) and the message shown when the
			// threshold is missed.
			if (sd.Frequency < st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				sd.HighlightLVI = true;
			}
			// HighlightLVI is set before getLVI, so the row is built already highlighted.
			ListViewItem lli = sd.getLVI();
			this.lstSEOData.Items.Add(lli);

			sd = new SEOData(((PrinevikDBWebPage)this.wp).SitemapDescription.Trim().ToLower(), seoPhrase, "Description");
			st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.DESCRIPTION_KEYWORD_COUNT);
			if (sd.Frequency < st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				sd.HighlightLVI = true;
			}
			st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.DESCRIPTION_LENGTH_MIN);
			if (sd.WordCount < st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				sd.HighlightLVI = true;
			}
			st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.DESCRIPTION_LENGTH_MAX);
			if (sd.WordCount > st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				sd.HighlightLVI = true;
			}
			lli = sd.getLVI();
			this.lstSEOData.Items.Add(lli);

			// Stored keywords are newline separated. Newlines stay as they are, and only commas
			// become spaces.
			string kw = ((PrinevikDBWebPage)this.wp).MetaKeywords.ToLower();
			// Commas become spaces so the keywords count as plain words.
			kw = kw.Replace(", ", " ").Replace(",", " ");
			sd = new SEOData(kw.Trim(), seoPhrase, "Keywords");
			st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.KEYWORDS_KEYWORD_COUNT);
			if (sd.Frequency < st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				sd.HighlightLVI = true;
			}
			st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.KEYWORDS_LENGTH_MIN);
			if (sd.WordCount < st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				sd.HighlightLVI = true;
			}
			st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.KEYWORDS_LENGTH_MAX);
			if (sd.WordCount > st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				sd.HighlightLVI = true;
			}
			lli = sd.getLVI();
			this.lstSEOData.Items.Add(lli);

			int headers = this.anal.find.Headers.Count;
			st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.HEADER_COUNT);
			if (headers < st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				lli.ForeColor = Color.Red;
			}
			// Header texts are joined with spaces, so the phrase is also counted over all headers
			// together.
			string all_headers_as_one = "";
			for (int i=0; i<headers; i++) {
				HtmlHeaderSpec hhs = (HtmlHeaderSpec)this.anal.find.Headers[i];
				string haedertxt = hhs.TEXT.ToLower();
				all_headers_as_one += haedertxt + " ";
				sd = new SEOData(haedertxt, seoPhrase, "Header #" + (i + 1).ToString());
				// Single headers, links and alts are listed only if they contain the phrase. The
				// combined row is always listed.
				if (sd.Frequency > 0) {
					lli = sd.getLVI();
					this.lstSEOData.Items.Add(lli);
				}
			}
			sd = new SEOData(all_headers_as_one, seoPhrase, "All Headers");
			st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.HEADER_KEYWORD_COUNT);
			if (sd.Frequency < st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				sd.HighlightLVI = true;
			}
			lli = sd.getLVI();
			this.lstSEOData.Items.Add(lli);

			string all_links_as_one = "";
			HtmlLinkSpec hls;
			for (int i = 0; i < this.anal.find.Links.Count; i++) {
				hls = (HtmlLinkSpec)this.anal.find.Links[i];
				string LinkTXT = hls.TEXT.ToLower();
				all_links_as_one += LinkTXT + " ";
				sd = new SEOData(LinkTXT, seoPhrase, "Link Text #" + (i + 1).ToString());
				if (sd.Frequency > 0) {
					lli = sd.getLVI();
					this.lstSEOData.Items.Add(lli);
				}
			}
			// All Links has no setting to check, so it gets a row but never a suggestion.
			sd = new SEOData(all_links_as_one, seoPhrase, "All Links");
			lli = sd.getLVI();
			this.lstSEOData.Items.Add(lli);

			string all_images_as_one = "";
			int images = this.anal.find.Images.Count;
			HtmlImageSpec his;
			for (int i = 0; i < images; i++) {
				his = (HtmlImageSpec)this.anal.find.Images[i];
				// ALT texts are combined the same way as headers, and empty ones just add a space.
				string ALTTXT = his.ALT.ToLower();
				all_images_as_one += ALTTXT + " ";
				sd = new SEOData(ALTTXT, seoPhrase, "Image Alt #" + (i + 1).ToString());
				if (sd.Frequency > 0) {
					lli = sd.getLVI();
					this.lstSEOData.Items.Add(lli);
				}
			}
			sd = new SEOData(all_images_as_one, seoPhrase, "All Images");
			st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.ALT_TAG_KEYWORD_COUNT);
			if (sd.Frequency < st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				sd.HighlightLVI = true;
			}
			lli = sd.getLVI();
			this.lstSEOData.Items.Add(lli);

			// Plain page text from the analysed preview, used for the top-third and whole-page
			// rows.
			string ptxt = anal.PlainText;
			// Integer division: for 901 characters the first 300 are used.
			int third = ptxt.Length / 3;
			string sectxt = ptxt.Substring(0, third);
			sd = new SEOData(sectxt, seoPhrase, "Top Third");
			st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.TOP_THIRD_KEYWORD_DENSITY);
			// Density is a fraction, and the setting is a percentage. Example: 0.015*100 = 1.5
			// compared against the setting.
			if (sd.Density.Float *100 < st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				sd.HighlightLVI = true;
			}
			lli = sd.getLVI();
			this.lstSEOData.Items.Add(lli);

			// Density and length for the whole page are checked against three settings on the same
			// SEOData.
			sd = new SEOData(ptxt, seoPhrase, "Complete Page");
			st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.BODY_KEYWORD_DENSITY);
			if (sd.Density.Float *100 < st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				sd.HighlightLVI = true;
			}
			st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.BODY_LENGTH_MIN);
			if (sd.WordCount < st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				sd.HighlightLVI = true;
			}
			st = PrinevikDBSEOSetting.getValueFor(EnumSettingType.BODY_LENGTH_MAX);
			if (sd.WordCount > st.Value) {
				this.addSEOSuggestion(st.ErrorText.Trim());
				sd.HighlightLVI = true;
			}
			lli = sd.getLVI();
			this.lstSEOData.Items.Add(lli);
			Graphics g = Graphics.FromHwnd(this.lstSEOData.Handle);
			// Row height measured the same way as in updateSEOBasics.
			int h = g.MeasureString("1", this.lstSEOData.Font).ToSize().Height + 1;

			// This list shows up to 20 rows.
			if (this.lstSEOData.Items.Count > 20)
				this.lstSEOData.Height = h * 20 + 40;
			else
				this.lstSEOData.Height = h * this.lstSEOData.Items.Count + 40;
		}
		#endregion

		#region private void lstSEOData_Resize(object sender, System.EventArgs e)
		/// <summary>
		/// Example: a client width of 300 minus 90, 75 and 65 leaves 70 px for Density.
		/// </summary>
		private void lstSEOData_Resize(object sender, System.EventArgs e) {
			// The density column fills whatever width the other three leave.
			this.colHeadSEODensity.Width = this.lstSEOData.ClientSize.Width - this.colHeadSEOElement.Width - this.colHeadSEOTotalWords.Width - this.colHeadSEOFrequency.Width;
		}
		#endregion

		#region private void clearSEOSuggestions()
		private void clearSEOSuggestions() {
			this.lstBoxSEOSuggestions.Items.Clear();
		}
		#endregion
		#region private void addSEOSuggestion(string text)
		/// <summary>
		/// Each added item is measured by lstBoxSEOSuggestions_MeasureItem, so long messages wrap
		/// over several lines.
		/// </summary>
		private void addSEOSuggestion(string text) {
			this.lstBoxSEOSuggestions.Items.Add(text);
		}
		#endregion

		#region private void txtSEOPhrase_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		/// <summary>
		/// Enter in the phrase box runs the analysis on the typed text. Keys.Return has the same
		/// value as Keys.Enter.
		/// </summary>
		private void txtSEOPhrase_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			if (!this.doEvents) return;
			if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Return)
				cmdAnalyse_Click(sender, e);
		}
		#endregion
		#region private void chkSEOPhraseLocked_CheckedChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Swaps the button image, index 1 when checked and 0 when not. setSEOTabKeywordList reads
		/// Checked to keep a locked phrase.
		/// </summary>
		private void chkSEOPhraseLocked_CheckedChanged(object sender, System.EventArgs e) {
			if (!this.doEvents) return;
			if (this.chkSEOPhraseLocked.Checked)
				this.chkSEOPhraseLocked.ImageIndex = 1;
			else
				this.chkSEOPhraseLocked.ImageIndex = 0;
		}
		#endregion
		#region private void cboSEOPhrase_SelectedIndexChanged(object sender, System.EventArgs e)
		/// <summary>
		/// Picking a phrase re-analyses. So does the SelectedIndex change made by
		/// setSEOTabKeywordList while events are on.
		/// </summary>
		private void cboSEOPhrase_SelectedIndexChanged(object sender, System.EventArgs e) {
			if (this.doEvents)
				cmdAnalyse_Click(sender, e);
		}
		#endregion

		#region private void txtFilename_Leave(object sender, System.EventArgs e)
		private void txtFilename_Leave(object sender, System.EventArgs e) {
			if (!this.doEvents || this.wp == null || !(this.wp is PrinevikDBWebPage)) return;
			this.txtFilename_Leave((PrinevikDBWebPage)this.wp);
		}
		/// <summary>
		/// Applies the typed file name and updates references to the page when its effective name
		/// changes.
		/// </summary>
		private void txtFilename_Leave(PrinevikDBWebPage wp) {
			// The home page file name is not editable here. Its box is disabled too.
			if (wp.IsHomePage) return;
			string old = wp.getHtmlFileName().Trim();
			// Only rename references when there was a file name before.
			bool doRename = old.Length > 0;
			old = "\"" + old + "\"";
			string cur = this.txtFilename.Text;
			// An empty box clears the override and shows the default name again.
			if (cur.Length == 0) {
				wp.FileNameOverride = "";
				this.txtFilename.Text = wp.getHtmlFileName();
			} else {
				// Only the first character of FileNameSpaceCharacter is used as the space
				// replacement.
				cur = PrinevikDBWebPage.getValidFileName(cur, wp.WebSite.FileNameSpaceCharacter[0]);
				// Typing the default name stores no override, so later title changes still drive
				// the name.
				if (cur == wp.getDefaultHtmlFileName()) {
					wp.FileNameOverride = "";
					this.txtFilename.Text = wp.getHtmlFileName();
				} else
					this.txtFilename.Text = wp.FileNameOverride = cur;
			}
			// Compared in quotes, like old, so doRenamesX replaces only whole quoted names.
			string fn = "\"" + wp.getHtmlFileName() + "\"";
			if (doRename && old != fn)
				wp.doRenamesX(new ArrayList(), wp.WebSite, old, fn);
		}
		#endregion

		#region private void txtMenuTextOverride_Leave(object sender, System.EventArgs e)
		private void txtMenuTextOverride_Leave(object sender, System.EventArgs e) {
			if (!this.doEvents || this.wp == null || !(this.wp is PrinevikDBWebPage)) return;
			this.txtMenuTextOverride_Leave((PrinevikDBWebPage)this.wp);
		}
		/// <summary>
		/// Sets or clears the menu text override from the box.
		/// </summary>
		private void txtMenuTextOverride_Leave(PrinevikDBWebPage wp) {
			string cur = this.txtMenuTextOverride.Text;
			// An empty value, or one equal to the title, clears the override so the menu follows
			// the title.
			if (cur.Length == 0) {
				wp.LinkTextOverride = "";
				this.txtMenuTextOverride.Text = wp.Title;
			} else if (cur == wp.Title) {
				wp.LinkTextOverride = "";
				this.txtMenuTextOverride.Text = wp.Title;
			} else {
				wp.LinkTextOverride = cur;
				// Only a real override refreshes the page list entry here.
				this.Uc_WebSite.updateWebPageListX(wp, false);
			}
		}
		#endregion

		#region private void contextMenu1_Popup(object sender, System.EventArgs e)
		/// <summary>
		/// Paste is enabled from CanPaste, and Cut and Copy only while text is selected.
		/// </summary>
		private void contextMenu1_Popup(object sender, System.EventArgs e) {
			this.ctxPasteSource.Enabled = this.txtHtml.CanPaste(DataFormats.GetFormat(0));
			this.ctxCutSource.Enabled = this.ctxCopySource.Enabled = this.txtHtml.SelectionLength > 0;
		}
		private void ctxCutSource_Click(object sender, System.EventArgs e) {
			this.txtHtml.Cut();
		}

		private void ctxCopySource_Click(object sender, System.EventArgs e) {
			this.txtHtml.Copy();
		}

		private void ctxPasteSource_Click(object sender, System.EventArgs e) {
			this.txtHtml.Paste();
		}
		#endregion

		/// <summary>
		/// Only edits made while the box has focus count. Text set from code does not mark the
		/// source as changed.
		/// </summary>
		private void txtHtml_TextChanged(object sender, System.EventArgs e) {
			if (this.doEvents && this.txtHtml.Focused)
				this.srcChanged = true;
		}

		#region private void txtHtml_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		/// <summary>
		/// Keyboard handling for the source box: select all, global find/replace, find and
		/// find-next.
		/// </summary>
		private void txtHtml_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			// Ctrl+A is handled here and suppressed from further processing.
			if (e.Control && e.KeyCode == Keys.A) {
				this.txtHtml.SelectAll();
				e.Handled = true;
				return;
			} else if (e.Control && e.KeyCode == Keys.H) {
				// Ctrl+H opens a modal find/replace seeded with this box and the site panel. The
				// dialog is disposed once it closes.
				frmGlobalFindReplace ff = new frmGlobalFindReplace(false);
				ff.StartBox = this.txtHtml;
				ff.Uc_WebSite = this.uc_Website1;
				ff.ShowSearchAllPages = true;
				ff.DoSearchAllPages = false;
				ff.ShowDialog(this.uc_Website1);
				ff.Dispose();
			}
			// A single find window is created on the first key press and reused for F and F3.
			if (this.frm == null) {
				this.frm = new frmFind();
				this.frm.TheTextBox = this.txtHtml;
				this.frm.Owner = this.FindForm();
			}
			// Ctrl+F shows the reused find window, and F3 repeats its last search without showing
			// it.
			if (e.Control && e.KeyCode == Keys.F)
				this.frm.Show();
			else if (e.KeyCode == Keys.F3)
				this.frm.doF3Search();
		}
		#endregion

		#region properties SourceTextBox SelectedTab SelectedTabName
		/// <summary>
		/// Reading this property switches to the Source tab and focuses the box.
		/// </summary>
		public RichTextBox SourceTextBox {
			get {
				this.tabControl1.SelectedTab = this.tabSource;
				this.txtHtml.Focus();
				return this.txtHtml;
			}
		}
		/// <summary>
		/// Index into the four visible tabs: Info, Design, Source and SEO.
		/// </summary>
		public int SelectedTab {
			get { return this.tabControl1.SelectedIndex; }
			set { this.tabControl1.SelectedIndex = value; }
		}
		/// <summary>
		/// Example: with a page open on the Source tab this gives "WEBPAGE_tabSource".
		/// </summary>
		public string SelectedTabName {
			get {
				if (tabControl1.SelectedTab == null || this.wp == null) return "WEBPAGE";
				else return "WEBPAGE_" + tabControl1.SelectedTab.Name;
			}
		}
		#endregion

		private void this_Load(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Example: text 14 px tall gives a 32 px row, and text 40 px tall gives 16 + 40 = 56 px.
		/// </summary>
		private void lstBoxSEOSuggestions_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e) {
			try {
				string text = this.lstBoxSEOSuggestions.Items[e.Index].ToString();
				// The text wraps in the width left of the 32 px icon column. Rows are at least 32
				// px high; otherwise the text height plus 16.
				SizeF sz = e.Graphics.MeasureString(text, this.lstBoxSEOSuggestions.Font, this.lstBoxSEOSuggestions.ClientSize.Width - 32);
				if (sz.Height < 16)
					e.ItemHeight = 32;
				else
					e.ItemHeight = 16 + (int)sz.Height;
			} catch (Exception) { }
		}

		/// <summary>
		/// Draws each suggestion by hand: the background, the first imageList3 icon, then wrapped
		/// text.
		/// </summary>
		private void lstBoxSEOSuggestions_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e) {
			try {
				string text = this.lstBoxSEOSuggestions.Items[e.Index].ToString();

				System.Drawing.Color c = this.lstBoxSEOSuggestions.BackColor;
				System.Drawing.Color c2 = this.lstBoxSEOSuggestions.ForeColor;
				
				using (System.Drawing.Brush backgroundBrush = new System.Drawing.SolidBrush(c))
					e.Graphics.FillRectangle(backgroundBrush, e.Bounds);

				// The icon is drawn at x 8 and the text at x 32, both 8 px below the row top.
				e.Graphics.DrawImageUnscaled(this.imageList3.Images[0], 8, e.Bounds.Top+8);
				
				using (System.Drawing.Brush foregroundBrush = new System.Drawing.SolidBrush(c2))
					e.Graphics.DrawString(text, this.Font, foregroundBrush, new System.Drawing.RectangleF(e.Bounds.Left+32, e.Bounds.Top+8, e.Bounds.Width-32, e.Bounds.Height));
			} catch (Exception) { }
		}

		private void lstBoxSEOSuggestions_Resize(object sender, System.EventArgs e) {
			// Items are re-added so each one is measured again at the new width. The
			// variable-height owner draw measures an item when it is added.
			ArrayList temp = new ArrayList(this.lstBoxSEOSuggestions.Items.Count);
			foreach (object text in this.lstBoxSEOSuggestions.Items)
				temp.Add(text);
			this.lstBoxSEOSuggestions.Items.Clear();

			foreach (object text in temp)
				this.lstBoxSEOSuggestions.Items.Add(text);
		}

		private void uc_WebPage_EnabledChanged(object sender, System.EventArgs e) {
			// A disabled panel hides the designer and shows the "No Web Page Selected" label.
			this.uc_PinEdit1.Visible = this.Enabled;
			this.lblNoPageSelected.Visible = !this.Enabled;
			this.lblNoPageSelected.Refresh();
		}

		/// <summary>
		/// Opens the URL menu just below the button's lower edge.
		/// </summary>
		private void cmdSetLinkUrl_Click(object sender, System.EventArgs e) {
			this.ctxSetUrl.Show(this.cmdSetLinkUrl, new Point(0, this.cmdSetLinkUrl.Height));
		}

		private void ctxFreeText_Click(object sender, System.EventArgs e) {
			if (!this.doEvents || this.wp == null || !(this.wp is PrinevikDBNavBarLink)) return;
			PrinevikDBNavBarLink nbi = (PrinevikDBNavBarLink)this.wp;
			// Free text clears all targets so the typed URL is used.
			nbi.Affiliate_Target = null;
			nbi.RedirectPage_Target = null;
			nbi.WebPage_Target = null;
			this.txtLinkUrlText.ReadOnly = false;
			this.txtLinkUrlText.Focus();
		}

		private void ctxSetUrl_Popup(object sender, System.EventArgs e) {
		}

		/// <summary>
		/// Copies every link control into the link item. Only menu visibility and menu text changes
		/// trigger a tree update.
		/// </summary>
		private void dataChangedLink(object sender, System.EventArgs e) {
			if (!this.doEvents || this.wp == null || !(this.wp is PrinevikDBNavBarLink)) return;
			bool updTree = false;
			PrinevikDBNavBarLink nbi = (PrinevikDBNavBarLink)this.wp;

			nbi.ShowOnPageFooter = this.chkLinkShowOnPageFooter.Checked;
			nbi.ShowOnBodyFooter = this.chkLinkShowOnBodyFooter.Checked;
			nbi.ShowOnSiteMap = this.chkLinkShowOnSiteMap.Checked;
			// Only menu visibility or text changes need a tree rebuild.
			if (nbi.ShowOnMenu != this.chkLinkShowOnNavBar.Checked) {
				nbi.ShowOnMenu = this.chkLinkShowOnNavBar.Checked;
				updTree = true;
			}
			if (nbi.MenuText != this.txtMenuTextLink.Text) {
				nbi.MenuText = this.txtMenuTextLink.Text;
				updTree = true;
			}
			// Description and URL are copied on every call, whichever control raised the event.
			nbi.SiteMapDesc = this.txtLinkSitemapDescription.Text;
			nbi.URL = this.txtLinkUrlText.Text;

			if (updTree)
				this.Uc_WebSite.updateWebPageListX(this.wp, false);
		}

		/// <summary>
		/// Colour picker changes go through the common category handler.
		/// </summary>
		private void colFontCategory_ColorChanged(object sender, Prinevik.XSitePro.Sylavel.ColorChangedEventArgs e) {
			this.categoryDataChanged(sender, e);
		}

		/// <summary>
		/// Copies every category control into the category item, then refreshes the tree if menu
		/// visibility or text changed.
		/// </summary>
		private void categoryDataChanged(object sender, System.EventArgs e) {
			if (!this.doEvents || this.wp == null || !(this.wp is PrinevikDBNavBarCategory)) return;
			bool updTree = false;
			PrinevikDBNavBarCategory nbi = (PrinevikDBNavBarCategory)this.wp;

			nbi.ShowOnPageFooter =     this.chkCategoryShowOnPageFooter.Checked;
			nbi.ShowOnBodyFooter =     this.chkCategoryShowOnBodyFooter.Checked;
			nbi.ShowOnSiteMap =	  	   this.chkCategoryShowOnSiteMap.Checked;
			if (nbi.ShowOnMenu != this.chkCategoryShowOnNavBar.Checked) {
				updTree = true;
				nbi.ShowOnMenu =       this.chkCategoryShowOnNavBar.Checked;
			}

			if (nbi.MenuText != this.txtMenuTextCategory.Text) {
				updTree = true;
				nbi.MenuText = this.txtMenuTextCategory.Text;
			}
			// Font name and colour are copied as the controls' text values.
			nbi.FontName = this.fntComboCategory.Text;
			nbi.Color =	this.colFontCategory.ColorName;
			// With no size selected, "small" is stored.
			if (this.cboFontSizeCategory.SelectedItem != null)
				nbi.FontSize = ((PrinevikFontList.PrinevikFontDesc)this.cboFontSizeCategory.SelectedItem).HtmlString;
			else
				nbi.FontSize = "small";
			nbi.Bold =		this.chkCategoryFontBold.Checked;
			nbi.Underline = this.chkCategoryFontUnderline.Checked;
			nbi.Italic =	this.chkCategoryFontItalic.Checked;

			if (updTree)
				this.Uc_WebSite.updateWebPageListX(this.wp, false);
		}

		/// <summary>
		/// Sets the link's target from the chosen menu entry. At most one of the three targets is
		/// set at a time.
		/// </summary>
		private void ctxLinkPageHandler_AddLink_Clicked(object sender, PrinevikHtmlContextHandler.AddLinkEventArgs e) {
			if (!this.doEvents || this.wp == null || !(this.wp is PrinevikDBNavBarLink)) return;
			PrinevikDBNavBarLink nbi = (PrinevikDBNavBarLink)this.wp;
			// A chosen target makes the URL box read-only; its text comes from the target.
			this.txtLinkUrlText.ReadOnly = true;
			// A null Tag means a plain URL. It is stored in URL, and the box shows what
			// getMenuLinkUrl returns.
			if (e.Tag == null) {
				nbi.Affiliate_Target = null;
				nbi.RedirectPage_Target = null;
				nbi.WebPage_Target = null;
				nbi.URL = e.Url;
				this.txtLinkUrlText.Text = nbi.getMenuLinkUrl();
			} else if (e.Tag is PrinevikDBAffiliate) {
				nbi.Affiliate_Target = (PrinevikDBAffiliate)e.Tag;
				nbi.RedirectPage_Target = null;
				nbi.WebPage_Target = null;
				this.txtLinkUrlText.Text = nbi.getMenuLinkUrl();
			} else if (e.Tag is PrinevikDBRedirectPage) {
				nbi.Affiliate_Target = null;
				nbi.RedirectPage_Target = (PrinevikDBRedirectPage)e.Tag;
				nbi.WebPage_Target = null;
				this.txtLinkUrlText.Text = nbi.getMenuLinkUrl();
			} else if (e.Tag is PrinevikDBWebPage) {
				nbi.Affiliate_Target = null;
				nbi.RedirectPage_Target = null;
				nbi.WebPage_Target = (PrinevikDBWebPage)e.Tag;
				this.txtLinkUrlText.Text = nbi.getMenuLinkUrl();
			}
		}

		/// <summary>
		/// Called while doEvents is false, so these assignments do not fire categoryDataChanged.
		/// </summary>
		private void setData(PrinevikDBNavBarCategory wp) {
			if (wp == null) return;

			this.chkCategoryShowOnPageFooter.Checked =  wp.ShowOnPageFooter;
			this.chkCategoryShowOnBodyFooter.Checked =  wp.ShowOnBodyFooter;
			this.chkCategoryShowOnNavBar.Checked =	 wp.ShowOnMenu;
			this.chkCategoryShowOnSiteMap.Checked =	 wp.ShowOnSiteMap;
			this.txtMenuTextCategory.Text =			 wp.MenuText;

			this.chkCategoryFontBold.Checked =		 wp.Bold;
			this.chkCategoryFontUnderline.Checked =	 wp.Underline;
			this.chkCategoryFontItalic.Checked =	 wp.Italic;
			this.colFontCategory.ColorName =			 wp.Color;
			this.fntComboCategory.Text =				 wp.FontName;
			this.cboFontSizeCategory.SelectedItem =	 PrinevikFontList.findForHtmlString(wp.FontSize);
		}

		/// <summary>
		/// Link overload of setData. It also rebuilds the parent combo and the target menu for the
		/// link's site.
		/// </summary>
		private void setData(PrinevikDBNavBarLink wp) {
			if (wp == null) return;

			this.chkLinkShowOnPageFooter.Checked =		wp.ShowOnPageFooter;
			this.chkLinkShowOnBodyFooter.Checked =		wp.ShowOnBodyFooter;
			this.chkLinkShowOnNavBar.Checked =			wp.ShowOnMenu;
			this.chkLinkShowOnSiteMap.Checked =			wp.ShowOnSiteMap;
			this.txtMenuTextLink.Text =					wp.MenuText;
			this.txtLinkSitemapDescription.Text =		wp.SiteMapDesc;
			this.txtLinkUrlText.Text =					wp.getMenuLinkUrl();
			// The URL can be edited only when the link has no affiliate, page or redirect target.
			this.txtLinkUrlText.ReadOnly =				wp.Affiliate_Target != null || wp.WebPage_Target != null || wp.RedirectPage_Target != null;

			this.cboParentPageLink.Items.Clear();
			this.cboParentPageLink.Items.Add("");
			// Unlike the page combo, every page is listed, since a link cannot be one of them.
			foreach (PrinevikDBWebPage swp in wp.WebSite.WebPages)
				this.cboParentPageLink.Items.Add(swp);
			this.updateCboParentPageValue();

			// The handler needs the site before rebuild can list its targets.
			this.ctxLinkPageHandler.WebSite = wp.WebSite;
			this.ctxLinkPageHandler.rebuild();
		}

		private void uc_PinEdit1_NumberOfPagesChanged(object sender, EventArgs e) {
			// Applies only while the designer tab is showing a web page.
			if (this.wp != null && this.wp is PrinevikDBWebPage &&  this.tabControl1.SelectedTab == this.tabHtml) {
				try {
					((PrinevikDBWebPage)this.wp).BodyHtml = this.uc_PinEdit1.HtmlText;
				} catch(Exception ex)
				{
					// A failed copy is only written to the console, and the status update below
					// still runs.
					Console.WriteLine(ex.Message);
				}
				// Asks the site panel to refresh its status message after the page change.
				this.Uc_WebSite.setStatusMessage();
			}
		}
	}
}
