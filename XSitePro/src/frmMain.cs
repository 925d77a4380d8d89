/*
 * Runs the application. Main checks that no other instance is running and that the database can be
 * read and brought up to date, then runs this form; the form's constructor can stop the start
 * through the registration dialog. The form holds two full-size views in pnlMain, a project tree
 * and a website editor. Each view is built lazily and only one is shown at a time. The SubForm
 * property records which view is current, and setting it realigns the caption, status bar, Go To
 * menu, menus and toolbar. Menu items, toolbar buttons and the bottom buttons go through handlers
 * that mostly forward to the current view via PrinevikISubForm. On closing, the window bounds,
 * selected tabs and open project or site are written to sb.ini, and frmMain_Load reads them back
 * in the same order to restore the last session behind a short splash delay.
 */
namespace Prinevik.XSitePro
{
	using System;
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;

	using Prinevik.XSPData;
	using Prinevik.XSPData.Entity;

	using Prinevik.XSPUtil;

	/// <summary>
	/// Implements PrinevikMainForm and registers itself in PrinevikData.the.TheMainForm from the
	/// constructor; frmMain_Closing clears that reference only once a close has actually gone
	/// through.
	/// </summary>
	internal sealed class frmMain : System.Windows.Forms.Form, PrinevikMainForm
	{
		/// <summary>
		/// Owns imageList1, imageList2, menuEx1 and VisualStudioMenuPainter1, which
		/// InitializeComponent creates with this container; Dispose releases them through it.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel pnlControlButtons;
		private System.Windows.Forms.Button cmdSave;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Panel pnlMain;
		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem mnuFileSpacer1;
		private System.Windows.Forms.MenuItem mnuFileSpacer2;
		private System.Windows.Forms.MenuItem mnuFile;
		private System.Windows.Forms.MenuItem mnuNew;
		private System.Windows.Forms.MenuItem mnuSave;
		private System.Windows.Forms.MenuItem mnuExit;
		private System.Windows.Forms.MenuItem mnuNewProject;
		private System.Windows.Forms.MenuItem mnuNewWebsite;
		private System.Windows.Forms.Panel statusBar1;
		private System.Windows.Forms.Label theStatusBar;
		private System.Windows.Forms.MenuItem mnuMoveWebsite;

		/// <summary>
		/// Backing field of SubForm. Most comparisons against it use the ucx_ fields rather than
		/// the creating properties, so testing which view is current does not build a view as a
		/// side effect.
		/// </summary>
		private PrinevikISubForm subFormXx = null;
		private System.Windows.Forms.MenuItem mnuTools;
		private System.Windows.Forms.MenuItem mnuToolsSpacer2;
		private System.Windows.Forms.Button cmdClose;
		private System.Windows.Forms.MenuItem mnuGoToTabList;
		private System.Windows.Forms.ImageList imageList1;
		private Prinevik.XSitePro.PageLayout.PrinevikToolBar toolBar2;
		private System.Windows.Forms.ImageList imageList2;
		private System.Windows.Forms.MenuItem mnuHelp;
		private System.Windows.Forms.MenuItem mnuHelpSpacer1;
		private System.Windows.Forms.MenuItem mnuAbout;
		private System.Windows.Forms.Panel splitter1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.MenuItem mnuRegister;
		private System.Windows.Forms.MenuItem mnuReports;
		private System.Windows.Forms.MenuItem mnuCloseWebSite;
		private System.Windows.Forms.MenuItem mnuPublish;
		private System.Windows.Forms.MenuItem mnuBackup;
		private System.Windows.Forms.MenuItem mnuProjectOverview;
		private System.Windows.Forms.MenuItem mnuSiteToDo;
		private System.Windows.Forms.MenuItem mnuSiteOverview;
		private System.Windows.Forms.ContextMenu ctxReports;
		private Prinevik.ImageMenu.MenuEx menuEx1;
		private Prinevik.ImageMenu.VisualStudioMenuPainter VisualStudioMenuPainter1;
		/// <summary>
		/// Snapshot of the five report items taken in the constructor; both popup handlers re-add
		/// this same array, so the Reports menu and ctxReports share one set of items.
		/// </summary>
		private MenuItem[] reportsSubMenus = null;
		private System.Windows.Forms.Button cmdHelp;
		/// <summary>
		/// Window state held back while the form sits minimised during load; showAfterSplash is the
		/// one place that applies it.
		/// </summary>
		private FormWindowState previousWindowState = FormWindowState.Normal;
		private System.Windows.Forms.MenuItem menuItem1;
		private System.Windows.Forms.MenuItem mnuShowHelp;
		private System.Windows.Forms.Button cmdOpenInBrowser;
		private System.Windows.Forms.MenuItem mnuSEOSettings;
		private System.Windows.Forms.MenuItem menuItem3;
		private System.Windows.Forms.MenuItem mnuSitePublishing;
		private System.Windows.Forms.MenuItem mnuTutorial;
		private System.Windows.Forms.MenuItem mnuSiteToDoByTask;
		private System.Windows.Forms.MenuItem mnuAffiliates;
		/// <summary>
		/// Website view, left null until Uc_Website1 is first read; code that only tests or hides
		/// the view reads this field so the control is not created on the way.
		/// </summary>
		private uc_Website ucx_Website1;
		/// <summary>
		/// The first read builds the website view, adds it to pnlMain and docks it to fill, so the
		/// fixed size given here is overridden by the panel's layout. Starting both tab selections
		/// at 0 gives a new view its first tabs until frmMain_Load restores a saved tab.
		/// </summary>
		internal uc_Website Uc_Website1
		{
			get
			{
				if (ucx_Website1 == null)
				{
					ucx_Website1 = new uc_Website();
					this.pnlMain.Controls.Add(ucx_Website1);
					ucx_Website1.Dock = System.Windows.Forms.DockStyle.Fill;
					ucx_Website1.Name = "ucx_Website1";
					ucx_Website1.SelectedTab = 0;
					ucx_Website1.Size = new System.Drawing.Size(720, 376);
					ucx_Website1.TabIndex = 2;
					ucx_Website1.UcWebPageSelectedTab = 0;
				}
				return ucx_Website1;
			}
		}

		/// <summary>
		/// Maps each MainToolBarButton value to its ToolBarButton; filled once by addToolbarButtons
		/// and read by setButtonEnabled.
		/// </summary>
		Hashtable toolBarButtons = new Hashtable();
		/// <summary>
		/// Project tree view, created by Uc_ProjectTree1 on first access; the field stays null
		/// until then.
		/// </summary>
		private uc_ProjectTree ucx_ProjectTree1 = null;
		private System.Windows.Forms.MenuItem mnuGoogleAdSense;
		private System.Windows.Forms.MenuItem mnuOnlineSupport;
		private System.Windows.Forms.MenuItem mnuCheckForUpdates;
		private System.Windows.Forms.MenuItem mnuPublishLocally;
		/// <summary>
		/// Same lazy pattern as Uc_Website1, for the tree view. At startup the first access comes
		/// from closeCurrent, called at the start of frmMain_Load, so the tree exists before any
		/// saved state is read.
		/// </summary>
		private uc_ProjectTree Uc_ProjectTree1
		{
			get
			{
				if (ucx_ProjectTree1 == null)
				{
					ucx_ProjectTree1 = new uc_ProjectTree();
					this.pnlMain.Controls.Add(ucx_ProjectTree1);
					ucx_ProjectTree1.Dock = System.Windows.Forms.DockStyle.Fill;
					ucx_ProjectTree1.Name = "ucx_ProjectTree1";
					ucx_ProjectTree1.Size = new System.Drawing.Size(720, 376);
					ucx_ProjectTree1.TabIndex = 3;
				}
				return ucx_ProjectTree1;
			}
		}

		private System.Windows.Forms.MenuItem mnuGlobalFindReplace;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.MenuItem mnuCopyWebsite;
		private System.Windows.Forms.MenuItem menuItem2;
		private System.Windows.Forms.MenuItem mnuExport;
		private System.Windows.Forms.MenuItem mnuImport;
		private System.Windows.Forms.MenuItem mnuBackupSettings;
		private System.Windows.Forms.MenuItem menuItem5;
		private System.Windows.Forms.MenuItem mnuSettings;
		private System.Windows.Forms.MenuItem mnuFrontPage;
		private System.Windows.Forms.MenuItem mnuCodeLibrary;
		private System.Windows.Forms.MenuItem mnuShowHelpPDF;
		private System.Windows.Forms.MenuItem mnuShowTutorialPDF;
		private System.Windows.Forms.MenuItem menuItem7;
		private System.Windows.Forms.MenuItem menuItem8;
		private System.Windows.Forms.MenuItem mnuStaffRegister;
		private Prinevik.XSPHtmlEdit.WebControl webControlPreview;
		private System.Windows.Forms.SaveFileDialog saveFileDialog1;
		private System.Windows.Forms.MenuItem mnuSpellcheckerSettings;

		/// <summary>
		/// The order matters here. The controls from InitializeComponent must exist before
		/// addToolbarButtons fills toolBar2, and the registration check must run before the tab
		/// order and status text. A declined registration throws out of the constructor, so
		/// Application.Run in Main never receives a form.
		/// </summary>
		public frmMain()
		{
			// Set before any control exists; from here until frmMain_Closing clears it,
			// PrinevikData.the.TheMainForm refers to this form.
			PrinevikData.the.TheMainForm = this;
			InitializeComponent();
			// Needs toolBar2 and ctxReports, so it has to follow InitializeComponent.
			addToolbarButtons();
			if (debug)
			{
				using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@"c:\XSPDEBUG.txt", true))
				{
					sw.WriteLine("Main form initialised");
				}
			}
			if (!PrinevikRegistrationCodes.isValidRegistration())
			{
				if (debug)
				{
					using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@"c:\XSPDEBUG.txt", true))
					{
						sw.WriteLine("invalid reg, adding licX to GAC");
					}
				}
				// The splash is hidden first so that only the modal registration dialog is on
				// screen while it waits for the user.
				frmSplash.HideSplash();
				frmRegistration frm = new frmRegistration();
				// This exact message is matched in Main to exit quietly without the error dialog,
				// so the two strings must stay identical.
				// Disposed before the throw: left to the finalizer at exit, the dialog crashes Mono.
				DialogResult registered = frm.ShowDialog();
				frm.Dispose();
				// Only OK lets construction continue. Any other result throws, and the exception
				// leaves the constructor for Main's catch.
				if (registered != DialogResult.OK)
					throw new Exception("INVALID LICENCE");
			}

			// do this after the registration checking - this may change the rego
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.Fancy);
			// An evaluation copy shows a fixed notice; a registered copy shows its registered
			// address through setStatusBarBlank.
			if (PrinevikData.the.IsEvaluation)
				setStatusBarXXX("Evaluation Version");
			else
				setStatusBarBlank();
			// The template and staff registration items are shown only for a staff copy.
			this.mnuSaveAsTemplate.Visible = this.mnuStaffRegister.Visible = PrinevikData.the.IsStaffCopy;

			// Snapshot of the report items. A MenuItem belongs to one parent menu at a time, so
			// the two popup handlers move these same items between the Reports menu and the
			// toolbar's report drop-down each time either opens.
			reportsSubMenus = new MenuItem[mnuReports.MenuItems.Count];
			// CopyTo keeps the designer order, so both menus list the reports in the same order.
			mnuReports.MenuItems.CopyTo(reportsSubMenus, 0);
			// Each owner-drawn menu item gets its icon from imageList2 through menuEx1; items not
			// listed in imageIndexForMenuItem get -1, which means no icon.
			foreach (MenuItem mi in mnuFile.MenuItems)
				this.menuEx1.SetImageIndex(mi, this.imageIndexForMenuItem(mi));
			foreach (MenuItem mi in mnuNew.MenuItems)
				this.menuEx1.SetImageIndex(mi, this.imageIndexForMenuItem(mi));
			foreach (MenuItem mi in mnuTools.MenuItems)
				this.menuEx1.SetImageIndex(mi, this.imageIndexForMenuItem(mi));
			// mnuSettings itself already got its icon in the mnuTools loop; this loop covers its
			// three children, including mnuSpellcheckerSettings at index 22.
			foreach (MenuItem mi in mnuSettings.MenuItems)
				this.menuEx1.SetImageIndex(mi, this.imageIndexForMenuItem(mi));
			foreach (MenuItem mi in this.mnuReports.MenuItems)
				this.menuEx1.SetImageIndex(mi, this.imageIndexForMenuItem(mi));
			foreach (MenuItem mi in this.mnuHelp.MenuItems)
				this.menuEx1.SetImageIndex(mi, this.imageIndexForMenuItem(mi));
		}
		private MenuItem mnuSaveAsTemplate;
		/// <summary>
		/// Returns the image itself rather than an index; null for items without one.
		/// </summary>
		private Image imageForMenuItem(MenuItem mi)
		{
			// Items are matched by reference from top to bottom and the first match wins; items
			// that match no branch get null.
			if (mi == this.mnuAbout)
				return imageList2.Images[0];
			else if (mi == this.mnuCloseWebSite)
				return imageList2.Images[1];
			else if (mi == this.mnuExit)
				return imageList2.Images[2];
			else if (mi == this.mnuMoveWebsite)
				return imageList2.Images[3];
			else if (mi == this.mnuNewProject)
				return imageList2.Images[4];
			else if (mi == this.mnuPublish)
				return imageList2.Images[5];
			else if (mi == this.mnuProjectOverview)
				return imageList2.Images[6];
			else if (mi == this.mnuSiteOverview)
				return imageList2.Images[6];
			else if (mi == this.mnuSiteToDo)
				return imageList2.Images[6];
			else if (mi == this.mnuSiteToDoByTask)
				return imageList2.Images[6];
			else if (mi == this.mnuSitePublishing)
				return imageList2.Images[6];
			else if (mi == this.mnuSave)
				return imageList2.Images[7];
			else if (mi == this.mnuNewWebsite)
				return imageList2.Images[8];
			else if (mi == this.mnuBackup)
				return imageList2.Images[9];
			else if (mi == this.mnuShowHelp)
				return imageList2.Images[10];
			else if (mi == this.mnuCheckForUpdates)
				return imageList2.Images[13];
			else if (mi == this.mnuAffiliates)
				return imageList1.Images[13];
			else if (mi == this.mnuGoogleAdSense)
				return imageList1.Images[14];
			else if (mi == this.mnuCodeLibrary)
				return imageList1.Images[16];
			else if (mi == this.mnuBackupSettings)
				return imageList2.Images[11];
			else if (mi == this.mnuSettings)
				return imageList2.Images[11];
			else if (mi == this.mnuSEOSettings)
				return imageList2.Images[11];
			else if (mi == this.mnuGlobalFindReplace)
				return imageList2.Images[14];
			else if (mi == this.mnuExport)
				return imageList2.Images[15];
			else if (mi == this.mnuImport)
				return imageList2.Images[16];
			else if (mi == this.mnuCopyWebsite)
				return imageList1.Images[11];
			else if (mi == this.mnuShowHelpPDF)
				return imageList2.Images[17];
			else if (mi == this.mnuShowTutorialPDF)
				return imageList2.Images[17];
			else
				return null;
		}
		/// <summary>
		/// Indexes here refer to imageList2, the list assigned to menuEx1. imageForMenuItem returns
		/// Image objects and draws some of them from imageList1 with different numbers, so the two
		/// methods do not have to agree.
		/// </summary>
		private int imageIndexForMenuItem(MenuItem mi)
		{
			// All five report items share index 6, the three settings entries share 11, and both
			// PDF items share 17. Separators, parent menus such as mnuNew, and items like
			// mnuRegister or mnuTutorial match no branch and fall through to -1.
			if (mi == this.mnuAbout)
				return 0;
			else if (mi == this.mnuCloseWebSite)
				return 1;
			else if (mi == this.mnuExit)
				return 2;
			else if (mi == this.mnuMoveWebsite)
				return 3;
			else if (mi == this.mnuNewProject)
				return 4;
			else if (mi == this.mnuPublish)
				return 5;
			else if (mi == this.mnuProjectOverview)
				return 6;
			else if (mi == this.mnuSiteOverview)
				return 6;
			else if (mi == this.mnuSiteToDo)
				return 6;
			else if (mi == this.mnuSiteToDoByTask)
				return 6;
			else if (mi == this.mnuSitePublishing)
				return 6;
			else if (mi == this.mnuSave)
				return 7;
			else if (mi == this.mnuNewWebsite)
				return 8;
			else if (mi == this.mnuBackup)
				return 9;
			else if (mi == this.mnuShowHelp)
				return 10;
			else if (mi == this.mnuCheckForUpdates)
				return 13;
			else if (mi == this.mnuAffiliates)
				return 18;
			else if (mi == this.mnuGoogleAdSense)
				return 19;
			else if (mi == this.mnuCodeLibrary)
				return 21;
			else if (mi == this.mnuBackupSettings)
				return 11;
			else if (mi == this.mnuSettings)
				return 11;
			else if (mi == this.mnuSEOSettings)
				return 11;
			else if (mi == this.mnuGlobalFindReplace)
				return 14;
			else if (mi == this.mnuExport)
				return 15;
			else if (mi == this.mnuImport)
				return 16;
			else if (mi == this.mnuCopyWebsite)
				return 20;
			else if (mi == this.mnuShowHelpPDF)
				return 17;
			else if (mi == this.mnuShowTutorialPDF)
				return 17;
			else if (mi == this.mnuSpellcheckerSettings)
				return 22;
			else
				return -1;
		}
		/// <summary>
		/// Each button's Tag holds its MainToolBarButton value, which toolBar1_ButtonClick switches
		/// on. The hashtable maps the same value back to the button for setButtonEnabled.
		/// Separators get neither a Tag nor a hashtable entry.
		/// </summary>
		private void addToolbarButtons()
		{
			// Builds twenty-two buttons. Seventeen of them carry a Tag and a hashtable entry; the
			// other five are separators.
			ToolBarButton tbbNewProject = new ToolBarButton();
			ToolBarButton tbbNewWebsite = new ToolBarButton();
			ToolBarButton tbbSave = new ToolBarButton();
			ToolBarButton tbbClose = new ToolBarButton();
			ToolBarButton sep1 = new ToolBarButton();
			ToolBarButton tbbPublish = new ToolBarButton();
			ToolBarButton tbbReports = new ToolBarButton();
			ToolBarButton tbbPrint = new ToolBarButton();
			ToolBarButton sep2 = new ToolBarButton();
			ToolBarButton tbbUndo = new ToolBarButton();
			ToolBarButton tbbCut = new ToolBarButton();
			ToolBarButton tbbCopy = new ToolBarButton();
			ToolBarButton tbbPaste = new ToolBarButton();
			ToolBarButton sep3 = new ToolBarButton();
			ToolBarButton tbbOpenInBrowser = new ToolBarButton();
			ToolBarButton sep5 = new ToolBarButton();
			ToolBarButton tbbHelp = new ToolBarButton();
			ToolBarButton tbbExit = new ToolBarButton();
			ToolBarButton tbbAffiliates = new ToolBarButton();
			ToolBarButton tbbGoogle = new ToolBarButton();
			ToolBarButton tbbCodeLibrary = new ToolBarButton();
			ToolBarButton sep4 = new ToolBarButton();
			// These ImageIndex values point into imageList1, the list toolBar2 uses, not
			// imageList2 used by the menus. Exit is 6 and Close is 8 here, the same numbers the
			// SubForm setter gives cmdClose.
			tbbNewProject.ImageIndex = 1;
			tbbNewProject.ToolTipText = "New Project";
			tbbNewWebsite.ImageIndex = 2;
			tbbNewWebsite.ToolTipText = "New Website";
			tbbSave.ImageIndex = 3;
			tbbSave.ToolTipText = "Save";
			tbbClose.ImageIndex = 8;
			tbbClose.ToolTipText = "Close";
			sep1.Style = ToolBarButtonStyle.Separator;
			tbbAffiliates.ImageIndex = 13;
			tbbAffiliates.ToolTipText = "Affiliate Wizard";
			tbbGoogle.ImageIndex = 14;
			tbbGoogle.ToolTipText = "Google AdSense";
			tbbCodeLibrary.ImageIndex = 16;
			tbbCodeLibrary.ToolTipText = "Snippet Library";
			sep4.Style = ToolBarButtonStyle.Separator;
			tbbPublish.ImageIndex = 4;
			tbbPublish.ToolTipText = "Publish";
			// Reports is the one button given a drop-down menu. ctxReports starts with no items
			// and is filled by ctxReports_Popup each time it opens.
			tbbReports.DropDownMenu = this.ctxReports;
			tbbReports.ImageIndex = 5;
			tbbReports.ToolTipText = "Report";
			tbbPrint.ImageIndex = 7;
			tbbPrint.ToolTipText = "Print";
			sep2.Style = ToolBarButtonStyle.Separator;
			tbbUndo.ImageIndex = 15;
			tbbUndo.ToolTipText = "Undo";
			tbbCut.ImageIndex = 10;
			tbbCut.ToolTipText = "Cut";
			tbbCopy.ImageIndex = 11;
			tbbCopy.ToolTipText = "Copy";
			tbbPaste.ImageIndex = 12;
			tbbPaste.ToolTipText = "Paste";
			sep3.Style = ToolBarButtonStyle.Separator;
			tbbOpenInBrowser.ImageIndex = 9;
			tbbOpenInBrowser.ToolTipText = "Open In Browser";
			sep5.Style = ToolBarButtonStyle.Separator;
			tbbHelp.ImageIndex = 0;
			tbbHelp.ToolTipText = "Help";
			tbbExit.ImageIndex = 6;
			tbbExit.ToolTipText = "Exit";
			tbbExit.Tag = MainToolBarButton.Exit;
			tbbClose.Tag = MainToolBarButton.Close;
			tbbSave.Tag = MainToolBarButton.Save;
			// The Publish button carries PartialPublish, which toolBar1_ButtonClick routes to
			// mnuPublishPart_Click, the same handler the Publish menu item uses.
			tbbPublish.Tag = MainToolBarButton.PartialPublish;
			tbbReports.Tag = MainToolBarButton.Report;
			tbbHelp.Tag = MainToolBarButton.Help;
			tbbNewProject.Tag = MainToolBarButton.AddProject;
			tbbNewWebsite.Tag = MainToolBarButton.AddWebsite;
			tbbPrint.Tag = MainToolBarButton.Print;
			tbbCopy.Tag = MainToolBarButton.Copy;
			tbbCut.Tag = MainToolBarButton.Cut;
			tbbPaste.Tag = MainToolBarButton.Paste;
			tbbOpenInBrowser.Tag = MainToolBarButton.OpenInBrowser;
			tbbAffiliates.Tag = MainToolBarButton.Affiliates;
			tbbGoogle.Tag = MainToolBarButton.Google;
			tbbCodeLibrary.Tag = MainToolBarButton.CodeLibrary;
			tbbUndo.Tag = MainToolBarButton.Undo;

			// Hashtable.Add throws on a repeated key, so each MainToolBarButton value may be
			// registered only once.
			toolBarButtons.Add(MainToolBarButton.Exit, tbbExit);
			toolBarButtons.Add(MainToolBarButton.Close, tbbClose);
			toolBarButtons.Add(MainToolBarButton.Save, tbbSave);
			toolBarButtons.Add(MainToolBarButton.PartialPublish, tbbPublish);
			toolBarButtons.Add(MainToolBarButton.Report, tbbReports);
			toolBarButtons.Add(MainToolBarButton.Help, tbbHelp);
			toolBarButtons.Add(MainToolBarButton.AddProject, tbbNewProject);
			toolBarButtons.Add(MainToolBarButton.AddWebsite, tbbNewWebsite);
			toolBarButtons.Add(MainToolBarButton.Print, tbbPrint);
			toolBarButtons.Add(MainToolBarButton.Copy, tbbCopy);
			toolBarButtons.Add(MainToolBarButton.Cut, tbbCut);
			toolBarButtons.Add(MainToolBarButton.Paste, tbbPaste);
			toolBarButtons.Add(MainToolBarButton.OpenInBrowser, tbbOpenInBrowser);
			toolBarButtons.Add(MainToolBarButton.Affiliates, tbbAffiliates);
			toolBarButtons.Add(MainToolBarButton.Google, tbbGoogle);
			toolBarButtons.Add(MainToolBarButton.CodeLibrary, tbbCodeLibrary);
			toolBarButtons.Add(MainToolBarButton.Undo, tbbUndo);
			// This array alone sets the on-screen order; the order of the Add calls above does not
			// matter.
			this.toolBar2.Buttons.AddRange(new ToolBarButton[] { tbbNewProject, tbbNewWebsite, tbbSave, tbbClose, sep1, tbbAffiliates, tbbGoogle, tbbCodeLibrary, sep4, tbbPublish, tbbReports, tbbPrint, sep2, tbbUndo, tbbCut, tbbCopy, tbbPaste, sep3, tbbOpenInBrowser, sep5, tbbHelp, tbbExit} );
		}

		/// <summary>
		/// Every status bar change in this form goes through this one setter.
		/// </summary>
		private void setStatusBarXXX(string message)
		{
			theStatusBar.Text = message;
		}
		/// <summary>
		/// An empty or null domain is shown as "Not Set".
		/// </summary>
		public void setStatusBar(PrinevikDBWebSite ws)
		{
			// ws is dereferenced straight away, so callers must pass a site whose PublishingDetail
			// is set.
			string domain = ws.PublishingDetail.DomainName;
			if (domain == null || domain.Length == 0)
				domain = "Not Set";
			// Fields are joined with six spaces. A site with no domain and 12 pages gives text
			// starting "Domain: Not Set      Pages: 12      Created: ".
			setStatusBarXXX("Domain: " + domain
				+ "      Pages: " + ws.PageCountTotal
				+ "      Created: " + ws.getDtCreationDesc(true)
				+ "      Modified: " + ws.getDtModifiedDesc(true)
				+ "      Published: " + ws.getDtLastPublishedDesc(true));
		}
		/// <summary>
		/// Project counterpart of the site status line. p must not be null; the counts and dates
		/// come straight from the project's own properties.
		/// </summary>
		public void setStatusBar(PrinevikDBProject p)
		{
			setStatusBarXXX("Project: " + p.Name
				+ "      Sites: " + p.NumberOfWebSites
				+ "      Pages: " + p.NumberOfWebPages
				+ "      Created: " + p.DtGeneratedDesc
				+ "      Modified: " + p.DtModifiedDesc);
		}
		/// <summary>
		/// Used whenever no single site is described: no view, the tree view, after registration,
		/// and at start for a registered copy. RegisteredEmail must not be null because it is
		/// lowercased before the comparison, which also makes the match ignore case.
		/// </summary>
		public void setStatusBarBlank()
		{
			// The staff-copy address gets no "Registered to" suffix.
			if ( PrinevikData.the.RegisteredEmail.ToLower().Equals("staff.copy@mail.example") )
				setStatusBarXXX("Full Version");
			else
				setStatusBarXXX("Full Version - Registered to " + PrinevikData.the.RegisteredEmail);
		}

		/// <summary>
		/// Setting this refreshes the caption, status bar, Go To menu, and every menu, button and
		/// toolbar enabled state to match the new view. The field is assigned first because
		/// resetGoToTabMenu and the comparisons below read it.
		/// </summary>
		private PrinevikISubForm SubForm
		{
			get
			{
				return subFormXx;
			}
			set
			{
				subFormXx = value;
				// Null is assigned only by frmMain_Closing, once the form is definitely closing.
				// In that case only the caption and status bar are reset, and the menus keep their
				// last state.
				if (subFormXx == null)
				{
					this.Text = "XSite Pro";
					this.setStatusBarBlank();
				}
				else
				{
					// The ucx_ fields are compared directly so a view that was never shown is not
					// created just to test against it.
					if (subFormXx == ucx_ProjectTree1)
					{
						this.Text = "XSite Pro - Project Selection Tree";
						setStatusBarBlank();
					}
					else if (subFormXx == ucx_Website1)
					{
						// Assumes the website control already holds a site; showWebsite sets it
						// before switching.
						PrinevikDBWebSite ws = this.ucx_Website1.WebSite;
						this.Text = "XSite Pro - " + ws.Name + " - Site Design";
						this.setStatusBar(ws);
					}
					else
					{
						setStatusBarBlank();
						this.Text = "XSite Pro";
					}
					// Rebuilt on every assignment, even when the same view is set again.
					resetGoToTabMenu();
					// These three are enabled in every view; their handlers check for a selected
					// website themselves.
					mnuSaveAsTemplate.Enabled = mnuExport.Enabled = mnuCopyWebsite.Enabled = true;
					// Project-level actions are live only while the tree is the current view.
					this.mnuProjectOverview.Enabled
						= mnuNewWebsite.Enabled = mnuImport.Enabled
						= subFormXx == this.ucx_ProjectTree1;
					// Site-level actions, and the Preview button, are live only while the website
					// view is current.
					this.cmdOpenInBrowser.Enabled
						= this.mnuSave.Enabled
						= this.mnuCloseWebSite.Enabled
						= mnuSiteOverview.Enabled
						= mnuSiteToDo.Enabled
						= mnuSiteToDoByTask.Enabled
						= mnuSitePublishing.Enabled
						= mnuGlobalFindReplace.Enabled
						= mnuMoveWebsite.Enabled
						= subFormXx == this.ucx_Website1;
					// Uses the creating property, so uc_Website is instantiated here if it does
					// not exist yet.
					mnuPublishLocally.Enabled
						= mnuFrontPage.Enabled
						= SubForm == Uc_Website1 && Uc_Website1.CanPublishLocally();
					// The toolbar mirrors the menu states just computed, so these calls have to
					// come after the assignments above.
					setButtonEnabled(MainToolBarButton.AddWebsite, mnuNewWebsite.Enabled);
					setButtonEnabled(MainToolBarButton.Close, mnuCloseWebSite.Enabled);
					setButtonEnabled(MainToolBarButton.OpenInBrowser, subFormXx == ucx_Website1);
					setButtonEnabled(MainToolBarButton.Save, mnuSave.Enabled);
					// Save and Cancel apply only to views other than the project tree.
					this.cmdCancel.Enabled = cmdSave.Enabled = !(subFormXx == this.ucx_ProjectTree1);
					// In the project tree view the Close button becomes Exit and closes the whole
					// application (see cmdClose_Click).
					if (subFormXx == ucx_ProjectTree1)
					{
						// Images 6 and 8 of imageList1 are the same Exit and Close pictures that
						// tbbExit and tbbClose use.
						cmdClose.Text = "Exit";
						cmdClose.ImageIndex = 6;
					}
					else
					{
						cmdClose.Text = "Close";
						cmdClose.ImageIndex = 8;
					}
				}
			}
		}

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			// Only the first argument is examined, and it must be exactly -debug. In debug mode
			// each later stage appends a line to the same log file.
			if (args.Length > 0 && args[0] == "-debug")
			{
				debug = true;
				System.Windows.Forms.MessageBox.Show("XSite Pro has started in debug mode", "XSite Pro");
				// Passing false truncates the debug log, so each debug run starts a fresh file;
				// all later writes append.
				using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@"c:\XSPDEBUG.txt", false))
				{
					sw.WriteLine(DateTime.Now.ToString("yyyy MM dd - HH:mm:ss"));
					sw.WriteLine("XSite Pro has started");
				}
			}
			// The try covers the construction of frmMain and the whole message loop, so an
			// exception escaping Application.Run also ends up in the catch below.
			try
			{
				// The splash goes up before the single-instance check, so a second instance has to
				// hide it again before showing its message.
				showSplash();
				if (debug)
				{
					using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@"c:\XSPDEBUG.txt", true))
						sw.WriteLine("Splash loaded");
				}
				// A second instance hides the splash and exits before the database is touched.
				if (!SingleApplication.Run())
				{
					frmSplash.HideSplash();
					System.Windows.Forms.MessageBox.Show("XSite Pro is already running", "XSite Pro");
					if (debug)
					{
						using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@"c:\XSPDEBUG.txt", true))
							sw.WriteLine("Already running");
					}
					return;
				}
				// An unreadable database stops the start here and the catch below shows frmError
				// with the reason; DoUpdates would take it for one of version 0 and say nothing.
				Prinevik.XSPData.Database.PrinevikServerSql.the.selectLong("SELECT COUNT(*) FROM WebSite");
				// False means the database could not be brought to this build's version; the
				// message assumes the data is newer than the program.
				if (! PrinevikUpDateDatabase.DoUpdates(Application.ExecutablePath) )
				{
					frmSplash.HideSplash();
					if (debug)
					{
						System.Windows.Forms.MessageBox.Show("DB Updates failed", "XSite Pro");
						using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@"c:\XSPDEBUG.txt", true))
							sw.WriteLine("DB Updates failed");
					}
					else
						System.Windows.Forms.MessageBox.Show(
							"Your XSite Pro Database seems to be in a later version" + Environment.NewLine
							+ "Please install the latest update",
							"XSite Pro");
					// Returning here ends startup without showing the main form.
					return;
				}
				if (debug)
				{
					using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@"c:\XSPDEBUG.txt", true))
						sw.WriteLine("DB Updates complete");
				}
				Skybound.VisualStyles.VisualStyleProvider.EnableVisualStyles();
				// Blocks until the main form closes. The form's constructor can throw the licence
				// exception, which the catch tells apart by its message.
				System.Windows.Forms.Application.Run(new frmMain());
			}
			catch (System.Exception ex)
			{
				// The failure can come at any stage, so the splash is hidden first in case it is
				// still showing.
				frmSplash.HideSplash();
				// A failed licence check exits silently; every other startup failure is reported
				// through frmError.
				if (ex.Message != "INVALID LICENCE")
				{
					System.Console.WriteLine(ex.Message);
					System.Console.WriteLine(ex.StackTrace);
					if (debug)
					{
						System.Windows.Forms.MessageBox.Show("Error", "XSite Pro");
						using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@"c:\XSPDEBUG.txt", true))
						{
							sw.WriteLine("Error");
							sw.WriteLine(ex.Message);
							sw.WriteLine(ex.StackTrace);
						}
					}
					frmError.ShowDialog(ex);
				}
				else if (debug)
				{
					using (System.IO.StreamWriter sw = new System.IO.StreamWriter(@"c:\XSPDEBUG.txt", true))
					{
						sw.WriteLine("BAD LICENSE EXIT POINT");
					}
				}
			}
		}

		/// <summary>
		/// Set only by Main from the -debug argument; it also gates the log writes in the
		/// constructor.
		/// </summary>
		private static bool debug = false;
		private static void showSplash()
		{
			frmSplash.ShowSplash(getVersionText());
		}
		/// <summary>
		/// The version and copyright lines shown by the splash and the About box.
		/// </summary>
		internal static string getVersionText()
		{
			System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			System.Reflection.AssemblyName a = myAssembly.GetName();
			object[] attributes = myAssembly.GetCustomAttributes(false);
			string title = "Unknown Application";
			string copyright = "Unknown Copyright";

			string applicationVersion = string.Format("{0:D}.{1:D2}", a.Version.Major, a.Version.Minor);
			foreach (object attribute in attributes)
			{
				if (attribute is System.Reflection.AssemblyTitleAttribute)
					title = ((System.Reflection.AssemblyTitleAttribute) attribute).Title;
				else if (attribute is System.Reflection.AssemblyCopyrightAttribute)
					copyright = ((System.Reflection.AssemblyCopyrightAttribute) attribute).Copyright;
			}
			System.Text.StringBuilder msg = new System.Text.StringBuilder("");
			msg.Append("Version ");
			msg.Append(PrinevikRegistrationCodes.getVersion());
			msg.Append("\n(");
			msg.Append(a.Version.ToString());
			msg.Append(")\n\n" );
			msg.Append(copyright);
			return msg.ToString();
		}
		/// <summary>
		/// Public entry asks the caller to confirm saving; startup passes false to skip that.
		/// </summary>
		public void showProject(PrinevikDBProject proj)
		{
			showProject(proj, true);
		}
		private void showProject(PrinevikDBProject proj, bool askToSavePrevious)
		{
			// A null project leaves the current view untouched.
			if (proj == null)
				return;
			// SubForm is switched before the tree is shown and filled, so the menus already
			// reflect the tree view while updateTree runs.
			SubForm = this.Uc_ProjectTree1;
			this.Uc_ProjectTree1.Visible = true;
			if (this.ucx_Website1 != null)
				this.ucx_Website1.Visible = false;

			// The tree is told which project to show only after the switch.
			this.Uc_ProjectTree1.updateTree(proj);

		}
		public void showWebsite(PrinevikDBWebSite ws)
		{
			// Passes false, so setWebSite in the private overload receives true.
			showWebsite(ws, false);
		}
		/// <summary>
		/// setWebSite receives the inverse flag; when it returns false, for example because the
		/// switch was declined, the current view is left as it is.
		/// </summary>
		private void showWebsite(PrinevikDBWebSite ws, bool askToSavePrevious)
		{
			if (ws == null)
				return;
			// Uc_Website1 builds the website view here if it does not exist, even when setWebSite
			// then refuses the site.
			if (! this.Uc_Website1.setWebSite(ws, !askToSavePrevious))
				return;

			// Layout is suspended so swapping the two full-size controls does not lay out twice.
			this.SuspendLayout();
			SubForm = this.Uc_Website1;
			this.Uc_Website1.Visible = true;
			if (ucx_ProjectTree1 != null)
			{
				// Keeps the tree's selection in step with the opened site, so returning to the
				// tree shows that site selected.
				ucx_ProjectTree1.SelectedWebSite = ws;
				ucx_ProjectTree1.Visible = false;
			}

			// ResumeLayout(false) lifts the suspension without forcing an immediate layout pass.
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds only the designer's non-visual parts. The controls, including both
			// views inside pnlMain, are disposed by base.Dispose along with the form's other
			// children.
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmMain));
			this.pnlControlButtons = new System.Windows.Forms.Panel();
			this.cmdOpenInBrowser = new System.Windows.Forms.Button();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.cmdHelp = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.cmdSave = new System.Windows.Forms.Button();
			this.cmdClose = new System.Windows.Forms.Button();
			this.webControlPreview = new Prinevik.XSPHtmlEdit.WebControl();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.mnuFile = new System.Windows.Forms.MenuItem();
			this.mnuNew = new System.Windows.Forms.MenuItem();
			this.mnuNewProject = new System.Windows.Forms.MenuItem();
			this.mnuNewWebsite = new System.Windows.Forms.MenuItem();
			this.mnuCloseWebSite = new System.Windows.Forms.MenuItem();
			this.mnuFileSpacer1 = new System.Windows.Forms.MenuItem();
			this.mnuSave = new System.Windows.Forms.MenuItem();
			this.mnuFileSpacer2 = new System.Windows.Forms.MenuItem();
			this.mnuExit = new System.Windows.Forms.MenuItem();
			this.mnuTools = new System.Windows.Forms.MenuItem();
			this.mnuPublish = new System.Windows.Forms.MenuItem();
			this.mnuPublishLocally = new System.Windows.Forms.MenuItem();
			this.mnuToolsSpacer2 = new System.Windows.Forms.MenuItem();
			this.mnuImport = new System.Windows.Forms.MenuItem();
			this.mnuExport = new System.Windows.Forms.MenuItem();
			this.mnuSaveAsTemplate = new System.Windows.Forms.MenuItem();
			this.mnuFrontPage = new System.Windows.Forms.MenuItem();
			this.mnuBackup = new System.Windows.Forms.MenuItem();
			this.menuItem5 = new System.Windows.Forms.MenuItem();
			this.mnuGlobalFindReplace = new System.Windows.Forms.MenuItem();
			this.mnuMoveWebsite = new System.Windows.Forms.MenuItem();
			this.mnuCopyWebsite = new System.Windows.Forms.MenuItem();
			this.menuItem3 = new System.Windows.Forms.MenuItem();
			this.mnuAffiliates = new System.Windows.Forms.MenuItem();
			this.mnuGoogleAdSense = new System.Windows.Forms.MenuItem();
			this.mnuCodeLibrary = new System.Windows.Forms.MenuItem();
			this.menuItem2 = new System.Windows.Forms.MenuItem();
			this.mnuSettings = new System.Windows.Forms.MenuItem();
			this.mnuBackupSettings = new System.Windows.Forms.MenuItem();
			this.mnuSEOSettings = new System.Windows.Forms.MenuItem();
			this.mnuReports = new System.Windows.Forms.MenuItem();
			this.mnuProjectOverview = new System.Windows.Forms.MenuItem();
			this.mnuSiteOverview = new System.Windows.Forms.MenuItem();
			this.mnuSiteToDo = new System.Windows.Forms.MenuItem();
			this.mnuSiteToDoByTask = new System.Windows.Forms.MenuItem();
			this.mnuSitePublishing = new System.Windows.Forms.MenuItem();
			this.mnuGoToTabList = new System.Windows.Forms.MenuItem();
			this.mnuHelp = new System.Windows.Forms.MenuItem();
			this.mnuShowHelp = new System.Windows.Forms.MenuItem();
			this.mnuTutorial = new System.Windows.Forms.MenuItem();
			this.menuItem7 = new System.Windows.Forms.MenuItem();
			this.mnuShowHelpPDF = new System.Windows.Forms.MenuItem();
			this.mnuShowTutorialPDF = new System.Windows.Forms.MenuItem();
			this.menuItem8 = new System.Windows.Forms.MenuItem();
			this.mnuOnlineSupport = new System.Windows.Forms.MenuItem();
			this.menuItem1 = new System.Windows.Forms.MenuItem();
			this.mnuRegister = new System.Windows.Forms.MenuItem();
			this.mnuCheckForUpdates = new System.Windows.Forms.MenuItem();
			this.mnuHelpSpacer1 = new System.Windows.Forms.MenuItem();
			this.mnuAbout = new System.Windows.Forms.MenuItem();
			this.mnuStaffRegister = new System.Windows.Forms.MenuItem();
			this.menuEx1 = new Prinevik.ImageMenu.MenuEx(this.components);
			this.imageList2 = new System.Windows.Forms.ImageList(this.components);
			this.VisualStudioMenuPainter1 = new Prinevik.ImageMenu.VisualStudioMenuPainter(this.components);
			this.statusBar1 = new System.Windows.Forms.Panel();
			this.theStatusBar = new System.Windows.Forms.Label();
			this.toolBar2 = new Prinevik.XSitePro.PageLayout.PrinevikToolBar();
			this.ctxReports = new System.Windows.Forms.ContextMenu();
			this.splitter1 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.mnuSpellcheckerSettings = new System.Windows.Forms.MenuItem();
			this.pnlControlButtons.SuspendLayout();
			this.statusBar1.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlControlButtons
			// 
			this.pnlControlButtons.Controls.Add(this.cmdOpenInBrowser);
			this.pnlControlButtons.Controls.Add(this.cmdHelp);
			this.pnlControlButtons.Controls.Add(this.cmdCancel);
			this.pnlControlButtons.Controls.Add(this.cmdSave);
			this.pnlControlButtons.Controls.Add(this.cmdClose);
			this.pnlControlButtons.Controls.Add(this.webControlPreview);
			this.pnlControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlControlButtons.DockPadding.All = 5;
			this.pnlControlButtons.Location = new System.Drawing.Point(0, 400);
			this.pnlControlButtons.Name = "pnlControlButtons";
			this.pnlControlButtons.Size = new System.Drawing.Size(720, 35);
			this.pnlControlButtons.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlControlButtons, true);
			// 
			// cmdOpenInBrowser
			// 
			this.cmdOpenInBrowser.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdOpenInBrowser.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdOpenInBrowser.ImageIndex = 9;
			this.cmdOpenInBrowser.ImageList = this.imageList1;
			this.cmdOpenInBrowser.Location = new System.Drawing.Point(101, 5);
			this.cmdOpenInBrowser.Name = "cmdOpenInBrowser";
			this.cmdOpenInBrowser.Size = new System.Drawing.Size(88, 25);
			this.cmdOpenInBrowser.TabIndex = 9;
			this.cmdOpenInBrowser.Text = "Preview";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOpenInBrowser, true);
			this.cmdOpenInBrowser.Click += new System.EventHandler(this.cmdOpenInBrowser_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Empty;
			// 
			// cmdHelp
			// 
			this.cmdHelp.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.cmdHelp.Image = ((System.Drawing.Image) (resources.GetObject("cmdHelp.Image")));
			this.cmdHelp.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdHelp.Location = new System.Drawing.Point(5, 5);
			this.cmdHelp.Name = "cmdHelp";
			this.cmdHelp.Size = new System.Drawing.Size(88, 25);
			this.cmdHelp.TabIndex = 7;
			this.cmdHelp.Text = "Help";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdHelp, true);
			this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdCancel.Image = ((System.Drawing.Image) (resources.GetObject("cmdCancel.Image")));
			this.cmdCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdCancel.Location = new System.Drawing.Point(435, 5);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(88, 25);
			this.cmdCancel.TabIndex = 1;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// cmdSave
			// 
			this.cmdSave.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdSave.Image = ((System.Drawing.Image) (resources.GetObject("cmdSave.Image")));
			this.cmdSave.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdSave.Location = new System.Drawing.Point(531, 5);
			this.cmdSave.Name = "cmdSave";
			this.cmdSave.Size = new System.Drawing.Size(88, 25);
			this.cmdSave.TabIndex = 0;
			this.cmdSave.Text = "Save";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdSave, true);
			this.cmdSave.Click += new System.EventHandler(this.cmdSave_Click);
			// 
			// cmdClose
			// 
			this.cmdClose.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.cmdClose.ForeColor = System.Drawing.SystemColors.ControlText;
			this.cmdClose.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdClose.ImageIndex = 8;
			this.cmdClose.ImageList = this.imageList1;
			this.cmdClose.Location = new System.Drawing.Point(627, 5);
			this.cmdClose.Name = "cmdClose";
			this.cmdClose.Size = new System.Drawing.Size(88, 25);
			this.cmdClose.TabIndex = 5;
			this.cmdClose.Text = "Close";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdClose, true);
			this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
			// 
			// webControlPreview
			// 
			this.webControlPreview.FilePath = "about:blank";
			this.webControlPreview.Location = new System.Drawing.Point(128, 8);
			this.webControlPreview.Name = "webControlPreview";
			this.webControlPreview.Size = new System.Drawing.Size(50, 20);
			this.webControlPreview.TabIndex = 10;
			this.webControlPreview.Visible = false;
			this.visualStyleProvider1.SetVisualStyleSupport(this.webControlPreview, true);
			// 
			// pnlMain
			// 
			this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlMain.Location = new System.Drawing.Point(0, 27);
			this.pnlMain.Name = "pnlMain";
			this.pnlMain.Size = new System.Drawing.Size(720, 373);
			this.pnlMain.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlMain, true);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.mnuFile,
																					  this.mnuTools,
																					  this.mnuReports,
																					  this.mnuGoToTabList,
																					  this.mnuHelp});
			this.menuEx1.SetImageIndex(this.mnuFile, -1);
			this.mnuFile.Index = 0;
			this.mnuFile.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuNew,
																					this.mnuCloseWebSite,
																					this.mnuFileSpacer1,
																					this.mnuSave,
																					this.mnuFileSpacer2,
																					this.mnuExit});
			this.mnuFile.OwnerDraw = true;
			this.mnuFile.Text = "&File";
			this.menuEx1.SetImageIndex(this.mnuNew, -1);
			this.mnuNew.Index = 0;
			this.mnuNew.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																				   this.mnuNewProject,
																				   this.mnuNewWebsite});
			this.mnuNew.OwnerDraw = true;
			this.mnuNew.Text = "&New";
			this.menuEx1.SetImageIndex(this.mnuNewProject, -1);
			this.mnuNewProject.Index = 0;
			this.mnuNewProject.OwnerDraw = true;
			this.mnuNewProject.Text = "&Project";
			this.mnuNewProject.Click += new System.EventHandler(this.mnuNewProject_Click);
			this.menuEx1.SetImageIndex(this.mnuNewWebsite, -1);
			this.mnuNewWebsite.Index = 1;
			this.mnuNewWebsite.OwnerDraw = true;
			this.mnuNewWebsite.Text = "&Site";
			this.mnuNewWebsite.Click += new System.EventHandler(this.mnuNewWebsite_Click);
			// 
			// mnuCloseWebSite
			// 
			this.menuEx1.SetImageIndex(this.mnuCloseWebSite, -1);
			this.mnuCloseWebSite.Index = 1;
			this.mnuCloseWebSite.OwnerDraw = true;
			this.mnuCloseWebSite.Text = "C&lose Website";
			this.mnuCloseWebSite.Click += new System.EventHandler(this.mnuCloseWebSite_Click);
			// 
			// mnuFileSpacer1
			// 
			this.menuEx1.SetImageIndex(this.mnuFileSpacer1, -1);
			this.mnuFileSpacer1.Index = 2;
			this.mnuFileSpacer1.OwnerDraw = true;
			this.mnuFileSpacer1.Text = "-";
			// 
			// mnuSave
			// 
			this.menuEx1.SetImageIndex(this.mnuSave, -1);
			this.mnuSave.Index = 3;
			this.mnuSave.OwnerDraw = true;
			this.mnuSave.Text = "&Save";
			this.mnuSave.Click += new System.EventHandler(this.mnuSave_Click);
			this.menuEx1.SetImageIndex(this.mnuFileSpacer2, -1);
			this.mnuFileSpacer2.Index = 4;
			this.mnuFileSpacer2.OwnerDraw = true;
			this.mnuFileSpacer2.Text = "-";
			this.menuEx1.SetImageIndex(this.mnuExit, -1);
			this.mnuExit.Index = 5;
			this.mnuExit.OwnerDraw = true;
			this.mnuExit.Text = "&Exit";
			this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
			this.menuEx1.SetImageIndex(this.mnuTools, -1);
			this.mnuTools.Index = 1;
			this.mnuTools.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					 this.mnuPublish,
																					 this.mnuPublishLocally,
																					 this.mnuToolsSpacer2,
																					 this.mnuImport,
																					 this.mnuExport,
																					 this.mnuSaveAsTemplate,
																					 this.mnuFrontPage,
																					 this.mnuBackup,
																					 this.menuItem5,
																					 this.mnuGlobalFindReplace,
																					 this.mnuMoveWebsite,
																					 this.mnuCopyWebsite,
																					 this.menuItem3,
																					 this.mnuAffiliates,
																					 this.mnuGoogleAdSense,
																					 this.mnuCodeLibrary,
																					 this.menuItem2,
																					 this.mnuSettings});
			this.mnuTools.OwnerDraw = true;
			this.mnuTools.Text = "&Tools";
			this.menuEx1.SetImageIndex(this.mnuPublish, -1);
			this.mnuPublish.Index = 0;
			this.mnuPublish.OwnerDraw = true;
			this.mnuPublish.Text = "&Publish...";
			this.mnuPublish.Click += new System.EventHandler(this.mnuPublishPart_Click);
			// 
			// mnuPublishLocally
			// 
			this.menuEx1.SetImageIndex(this.mnuPublishLocally, -1);
			this.mnuPublishLocally.Index = 1;
			this.mnuPublishLocally.OwnerDraw = true;
			this.mnuPublishLocally.Text = "Publish &Locally...";
			this.mnuPublishLocally.Click += new System.EventHandler(this.mnuPublishLocally_Click);
			// 
			// mnuToolsSpacer2
			// 
			this.menuEx1.SetImageIndex(this.mnuToolsSpacer2, -1);
			this.mnuToolsSpacer2.Index = 2;
			this.mnuToolsSpacer2.OwnerDraw = true;
			this.mnuToolsSpacer2.Text = "-";
			// 
			// mnuImport
			// 
			this.menuEx1.SetImageIndex(this.mnuImport, -1);
			this.mnuImport.Index = 3;
			this.mnuImport.OwnerDraw = true;
			this.mnuImport.Text = "&Import";
			this.mnuImport.Click += new System.EventHandler(this.mnuImport_Click);
			this.menuEx1.SetImageIndex(this.mnuExport, -1);
			this.mnuExport.Index = 4;
			this.mnuExport.OwnerDraw = true;
			this.mnuExport.Text = "&Export";
			this.mnuExport.Click += new System.EventHandler(this.mnuExport_Click);
			this.menuEx1.SetImageIndex(this.mnuSaveAsTemplate, -1);
			this.mnuSaveAsTemplate.Index = 5;
			this.mnuSaveAsTemplate.OwnerDraw = true;
			this.mnuSaveAsTemplate.Text = "Save as Template...";
			this.mnuSaveAsTemplate.Click += new System.EventHandler(this.mnuSaveAsTemplate_Click);
			this.menuEx1.SetImageIndex(this.mnuFrontPage, -1);
			this.mnuFrontPage.Index = 6;
			this.mnuFrontPage.OwnerDraw = true;
			this.mnuFrontPage.Text = "Export to &Frontpage/Dreamweaver...";
			this.mnuFrontPage.Click += new System.EventHandler(this.mnuFrontPage_Click);
			this.menuEx1.SetImageIndex(this.mnuBackup, -1);
			this.mnuBackup.Index = 7;
			this.mnuBackup.OwnerDraw = true;
			this.mnuBackup.Text = "&Backup / Restore...";
			this.mnuBackup.Click += new System.EventHandler(this.mnuBackup_Click);
			this.menuEx1.SetImageIndex(this.menuItem5, -1);
			this.menuItem5.Index = 8;
			this.menuItem5.OwnerDraw = true;
			this.menuItem5.Text = "-";
			this.menuEx1.SetImageIndex(this.mnuGlobalFindReplace, -1);
			this.mnuGlobalFindReplace.Index = 9;
			this.mnuGlobalFindReplace.OwnerDraw = true;
			this.mnuGlobalFindReplace.Text = "Find and Replace on All Pages...";
			this.mnuGlobalFindReplace.Click += new System.EventHandler(this.mnuGlobalFindReplace_Click);
			this.menuEx1.SetImageIndex(this.mnuMoveWebsite, -1);
			this.mnuMoveWebsite.Index = 10;
			this.mnuMoveWebsite.OwnerDraw = true;
			this.mnuMoveWebsite.Text = "&Move Website";
			this.mnuMoveWebsite.Click += new System.EventHandler(this.mnuMoveWebsite_Click);
			this.menuEx1.SetImageIndex(this.mnuCopyWebsite, -1);
			this.mnuCopyWebsite.Index = 11;
			this.mnuCopyWebsite.OwnerDraw = true;
			this.mnuCopyWebsite.Text = "&Copy Website";
			this.mnuCopyWebsite.Click += new System.EventHandler(this.mnuCopyWebsite_Click);
			this.menuEx1.SetImageIndex(this.menuItem3, -1);
			this.menuItem3.Index = 12;
			this.menuItem3.OwnerDraw = true;
			this.menuItem3.Text = "-";
			this.menuEx1.SetImageIndex(this.mnuAffiliates, -1);
			this.mnuAffiliates.Index = 13;
			this.mnuAffiliates.OwnerDraw = true;
			this.mnuAffiliates.Text = "&Affiliate Wizard...";
			this.mnuAffiliates.Click += new System.EventHandler(this.mnuAffiliates_Click);
			// 
			// mnuGoogleAdSense
			// 
			this.menuEx1.SetImageIndex(this.mnuGoogleAdSense, -1);
			this.mnuGoogleAdSense.Index = 14;
			this.mnuGoogleAdSense.OwnerDraw = true;
			this.mnuGoogleAdSense.Text = "&Google AdSense...";
			this.mnuGoogleAdSense.Click += new System.EventHandler(this.mnuGoogleAdSense_Click);
			// 
			// mnuCodeLibrary
			// 
			this.menuEx1.SetImageIndex(this.mnuCodeLibrary, -1);
			this.mnuCodeLibrary.Index = 15;
			this.mnuCodeLibrary.OwnerDraw = true;
			this.mnuCodeLibrary.Text = "Snippets &Library...";
			this.mnuCodeLibrary.Click += new System.EventHandler(this.mnuCodeLibrary_Click);
			// 
			// menuItem2
			// 
			this.menuEx1.SetImageIndex(this.menuItem2, -1);
			this.menuItem2.Index = 16;
			this.menuItem2.OwnerDraw = true;
			this.menuItem2.Text = "-";
			// 
			// mnuSettings
			// 
			this.menuEx1.SetImageIndex(this.mnuSettings, -1);
			this.mnuSettings.Index = 17;
			this.mnuSettings.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						this.mnuBackupSettings,
																						this.mnuSEOSettings,	  
																						this.mnuSpellcheckerSettings});
			this.mnuSettings.OwnerDraw = true;
			this.mnuSettings.Text = "&Settings";
			this.menuEx1.SetImageIndex(this.mnuBackupSettings, -1);
			this.mnuBackupSettings.Index = 0;
			this.mnuBackupSettings.OwnerDraw = true;
			this.mnuBackupSettings.Text = "&Backup Settings...";
			this.mnuBackupSettings.Click += new System.EventHandler(this.mnuBackupSettings_Click);
			this.menuEx1.SetImageIndex(this.mnuSEOSettings, -1);
			this.mnuSEOSettings.Index = 1;
			this.mnuSEOSettings.OwnerDraw = true;
			this.mnuSEOSettings.Text = "&SEO Settings...";
			this.mnuSEOSettings.Click += new System.EventHandler(this.mnuSEOSettings_Click);
			this.menuEx1.SetImageIndex(this.mnuReports, -1);
			this.mnuReports.Index = 2;
			this.mnuReports.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuProjectOverview,
																					   this.mnuSiteOverview,
																					   this.mnuSiteToDo,
																					   this.mnuSiteToDoByTask,
																					   this.mnuSitePublishing});
			this.mnuReports.OwnerDraw = true;
			this.mnuReports.Text = "&Reports";
			this.mnuReports.Popup += new System.EventHandler(this.mnuReports_Popup);
			this.menuEx1.SetImageIndex(this.mnuProjectOverview, -1);
			this.mnuProjectOverview.Index = 0;
			this.mnuProjectOverview.OwnerDraw = true;
			this.mnuProjectOverview.Text = "Project &Overview";
			this.mnuProjectOverview.Click += new System.EventHandler(this.mnuProjectOverview_Click);
			this.menuEx1.SetImageIndex(this.mnuSiteOverview, -1);
			this.mnuSiteOverview.Index = 1;
			this.mnuSiteOverview.OwnerDraw = true;
			this.mnuSiteOverview.Text = "&Site Overview";
			this.mnuSiteOverview.Click += new System.EventHandler(this.mnuSiteOverview_Click);
			this.menuEx1.SetImageIndex(this.mnuSiteToDo, -1);
			this.mnuSiteToDo.Index = 2;
			this.mnuSiteToDo.OwnerDraw = true;
			this.mnuSiteToDo.Text = "Site &To Do List";
			this.mnuSiteToDo.Click += new System.EventHandler(this.mnuSiteToDo_Click);
			this.menuEx1.SetImageIndex(this.mnuSiteToDoByTask, -1);
			this.mnuSiteToDoByTask.Index = 3;
			this.mnuSiteToDoByTask.OwnerDraw = true;
			this.mnuSiteToDoByTask.Text = "Site To Do List &By Task";
			this.mnuSiteToDoByTask.Click += new System.EventHandler(this.mnuSiteToDoByTask_Click);
			// 
			// mnuSitePublishing
			// 
			this.menuEx1.SetImageIndex(this.mnuSitePublishing, -1);
			this.mnuSitePublishing.Index = 4;
			this.mnuSitePublishing.OwnerDraw = true;
			this.mnuSitePublishing.Text = "Site &Publishing...";
			this.mnuSitePublishing.Click += new System.EventHandler(this.mnuSitePublishing_Click);
			this.menuEx1.SetImageIndex(this.mnuGoToTabList, -1);
			this.mnuGoToTabList.Index = 3;
			this.mnuGoToTabList.OwnerDraw = true;
			this.mnuGoToTabList.Text = "&Go To";
			this.mnuGoToTabList.Popup += new System.EventHandler(this.mnuGoToTabList_Popup);
			this.menuEx1.SetImageIndex(this.mnuHelp, -1);
			this.mnuHelp.Index = 4;
			this.mnuHelp.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					this.mnuShowHelp,
																					this.mnuTutorial,
																					this.menuItem7,
																					this.mnuShowHelpPDF,
																					this.mnuShowTutorialPDF,
																					this.menuItem8,
																					this.mnuOnlineSupport,
																					this.menuItem1,
																					this.mnuRegister,
																					this.mnuCheckForUpdates,
																					this.mnuHelpSpacer1,
																					this.mnuAbout,
																					this.mnuStaffRegister});
			this.mnuHelp.OwnerDraw = true;
			this.mnuHelp.Text = "&Help";
			this.menuEx1.SetImageIndex(this.mnuShowHelp, -1);
			this.mnuShowHelp.Index = 0;
			this.mnuShowHelp.OwnerDraw = true;
			this.mnuShowHelp.Shortcut = System.Windows.Forms.Shortcut.F1;
			this.mnuShowHelp.Text = "View &Help";
			this.mnuShowHelp.Click += new System.EventHandler(this.mnuShowHelp_Click);
			// 
			// mnuTutorial
			// 
			this.menuEx1.SetImageIndex(this.mnuTutorial, -1);
			this.mnuTutorial.Index = 1;
			this.mnuTutorial.OwnerDraw = true;
			this.mnuTutorial.Text = "View &Tutorial";
			this.mnuTutorial.Click += new System.EventHandler(this.mnuTutorial_Click);
			// 
			// menuItem7
			// 
			this.menuEx1.SetImageIndex(this.menuItem7, -1);
			this.menuItem7.Index = 2;
			this.menuItem7.OwnerDraw = true;
			this.menuItem7.Text = "-";
			this.menuEx1.SetImageIndex(this.mnuShowHelpPDF, -1);
			this.mnuShowHelpPDF.Index = 3;
			this.mnuShowHelpPDF.OwnerDraw = true;
			this.mnuShowHelpPDF.Text = "View Manual (pdf)";
			this.mnuShowHelpPDF.Click += new System.EventHandler(this.mnuShowHelpPDF_Click);
			this.menuEx1.SetImageIndex(this.mnuShowTutorialPDF, -1);
			this.mnuShowTutorialPDF.Index = 4;
			this.mnuShowTutorialPDF.OwnerDraw = true;
			this.mnuShowTutorialPDF.Text = "View Tutorial (pdf)";
			this.mnuShowTutorialPDF.Click += new System.EventHandler(this.mnuShowTutorialPDF_Click);
			this.menuEx1.SetImageIndex(this.menuItem8, -1);
			this.menuItem8.Index = 5;
			this.menuItem8.OwnerDraw = true;
			this.menuItem8.Text = "-";
			this.menuEx1.SetImageIndex(this.mnuOnlineSupport, -1);
			this.mnuOnlineSupport.Index = 6;
			this.mnuOnlineSupport.OwnerDraw = true;
			this.mnuOnlineSupport.Text = "Online &Support...";
			this.mnuOnlineSupport.Click += new System.EventHandler(this.mnuOnlineSupport_Click);
			this.menuEx1.SetImageIndex(this.menuItem1, -1);
			this.menuItem1.Index = 7;
			this.menuItem1.OwnerDraw = true;
			this.menuItem1.Text = "-";
			this.menuEx1.SetImageIndex(this.mnuRegister, -1);
			this.mnuRegister.Index = 8;
			this.mnuRegister.OwnerDraw = true;
			this.mnuRegister.Text = "&Registration...";
			this.mnuRegister.Click += new System.EventHandler(this.mnuRegister_Click);
			this.menuEx1.SetImageIndex(this.mnuCheckForUpdates, -1);
			this.mnuCheckForUpdates.Index = 9;
			this.mnuCheckForUpdates.OwnerDraw = true;
			this.mnuCheckForUpdates.Text = "Check For &Updates...";
			this.mnuCheckForUpdates.Click += new System.EventHandler(this.mnuCheckForUpdates_Click);
			this.menuEx1.SetImageIndex(this.mnuHelpSpacer1, -1);
			this.mnuHelpSpacer1.Index = 10;
			this.mnuHelpSpacer1.OwnerDraw = true;
			this.mnuHelpSpacer1.Text = "-";
			this.menuEx1.SetImageIndex(this.mnuAbout, -1);
			this.mnuAbout.Index = 11;
			this.mnuAbout.OwnerDraw = true;
			this.mnuAbout.Text = "&About...";
			this.mnuAbout.Click += new System.EventHandler(this.menuItem5_Click);
			this.menuEx1.SetImageIndex(this.mnuStaffRegister, -1);
			this.mnuStaffRegister.Index = 12;
			this.mnuStaffRegister.OwnerDraw = true;
			this.mnuStaffRegister.Text = "Staff Register";
			this.mnuStaffRegister.Click += new System.EventHandler(this.mnuStaffRegister_Click);
			// 
			// menuEx1
			// 
			this.menuEx1.ImageList = this.imageList2;
			this.menuEx1.MenuPainter = this.VisualStudioMenuPainter1;
			// 
			// imageList2
			// 
			this.imageList2.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer) (resources.GetObject("imageList2.ImageStream")));
			this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// statusBar1
			// 
			this.statusBar1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.statusBar1.Controls.Add(this.theStatusBar);
			this.statusBar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.statusBar1.DockPadding.All = 2;
			this.statusBar1.Location = new System.Drawing.Point(0, 435);
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Size = new System.Drawing.Size(720, 22);
			this.statusBar1.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.statusBar1, true);
			// 
			// theStatusBar
			// 
			this.theStatusBar.Location = new System.Drawing.Point(1, 1);
			this.theStatusBar.Name = "theStatusBar";
			this.theStatusBar.Size = new System.Drawing.Size(3716, 18);
			this.theStatusBar.TabIndex = 0;
			this.theStatusBar.Text = "fff";
			this.theStatusBar.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.theStatusBar, true);
			// 
			// toolBar2
			// 
			this.toolBar2.Appearance = System.Windows.Forms.ToolBarAppearance.Flat;
			this.toolBar2.BackColor = System.Drawing.SystemColors.Control;
			this.toolBar2.ButtonSize = new System.Drawing.Size(20, 20);
			this.toolBar2.Divider = false;
			this.toolBar2.Dock = System.Windows.Forms.DockStyle.Top;
			this.toolBar2.DropDownArrows = true;
			this.toolBar2.ImageList = this.imageList1;
			this.toolBar2.Location = new System.Drawing.Point(0, 1);
			this.toolBar2.Name = "toolBar2";
			this.toolBar2.ShowToolTips = true;
			this.toolBar2.Size = new System.Drawing.Size(720, 26);
			this.toolBar2.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.toolBar2, true);
			this.toolBar2.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar1_ButtonClick);
			// 
			// ctxReports
			// 
			this.ctxReports.Popup += new System.EventHandler(this.ctxReports_Popup);
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.splitter1.Cursor = System.Windows.Forms.Cursors.Default;
			this.splitter1.Dock = System.Windows.Forms.DockStyle.Top;
			this.splitter1.Location = new System.Drawing.Point(0, 27);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(720, 1);
			this.splitter1.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.splitter1, true);
			// 
			// panel2
			// 
			this.panel2.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panel2.Cursor = System.Windows.Forms.Cursors.Default;
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(720, 1);
			this.panel2.TabIndex = 4;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel2, true);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.DefaultExt = "xse";
			this.saveFileDialog1.Filter = "XSite Pro Exports|*.xse|All Files|*.*";
			this.saveFileDialog1.Title = "Export to";
			// 
			// mnuSpellcheckerSettings
			// 
			this.menuEx1.SetImageIndex(this.mnuSpellcheckerSettings, -1);
			this.mnuSpellcheckerSettings.Index = 2;
			this.mnuSpellcheckerSettings.Text = "Spell &Checker Settings...";
			this.mnuSpellcheckerSettings.Click += new System.EventHandler(this.mnuSpellcheckerSettings_Click);
			// 
			// frmMain
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(720, 457);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.pnlControlButtons);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.toolBar2);
			this.Controls.Add(this.panel2);
			this.HelpButton = true;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "XSite Pro";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.pnlControlButtons.ResumeLayout(false);
			this.statusBar1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Cancel goes to whichever view is current. The website view then gets refocusPinEdit, as
		/// after Save, Close and Help, because clicking a bottom button takes focus away from it.
		/// </summary>
		private void cmdCancel_Click(object sender, System.EventArgs e)
		{
			if (SubForm != null)
			{
				SubForm.Cancel();
				if (subFormXx == this.ucx_Website1)
					this.ucx_Website1.refocusPinEdit();
			}
		}

		private void cmdSave_Click(object sender, System.EventArgs e)
		{
			if (SubForm != null)
			{
				// The same Save(false) call that the Save menu item makes.
				SubForm.Save(false);
				if (subFormXx == this.ucx_Website1)
					this.ucx_Website1.refocusPinEdit();
			}
		}
		/// <summary>
		/// Writes sb.ini first and then decides whether the close may go ahead. The file is a plain
		/// list of twelve lines that frmMain_Load reads back.
		/// </summary>
		private void frmMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// The layout file is written before closeCurrent runs, so it is saved even when
				// the user then cancels the close. Any write failure is ignored so it can never
				// block closing.
				using (System.IO.StreamWriter sw = new System.IO.StreamWriter(PrinevikData.the.DataFolder + "sb.ini", false))
				{
					// While maximised, Width/Height/Left/Top describe the maximised window, so the
					// bounds loaded at startup (or from the last normal state) are written
					// instead. Restoring from maximised then returns to a sensible normal size.
					bool wasMaximised = (this.WindowState == FormWindowState.Maximized);
					if (! wasMaximised)
					{
						openingWidth = this.Width;
						openingHeight = this.Height;
						openingLeft = this.Left;
						openingTop = this.Top;
					}
					sw.WriteLine(openingWidth);
					sw.WriteLine(openingHeight);
					sw.WriteLine(openingLeft);
					sw.WriteLine(openingTop);
					// The flag is written as True or False, which bool.Parse accepts on load.
					sw.WriteLine(wasMaximised);
					// Reserved slot kept so the file layout stays stable; frmMain_Load reads and
					// discards it.
					sw.WriteLine(0);
					// Reading through Uc_Website1 builds the website view if it was never opened,
					// so its tab numbers are still written.
					sw.WriteLine(
						this.Uc_Website1.SelectedTab);
					sw.WriteLine(this.Uc_Website1.UcWebPageSelectedTab);
					sw.WriteLine(PrinevikData.the.ShowPopupsInPreview);
					// View type code: 1 means the project tree was showing, 3 means a website was
					// open, 0 means neither. Keys of -1 mean nothing was selected and will not
					// resolve on load.
					if (SubForm == ucx_ProjectTree1)
					{
						// In the tree view the project key goes in the project slot and -1 in the
						// site slot, so on load the tree is restored only if that project still
						// exists.
						if (Uc_ProjectTree1.SelectedProject != null)
							sw.WriteLine(Uc_ProjectTree1.SelectedProject.KeyTable);
						else
							sw.WriteLine(-1);
						sw.WriteLine(-1);
						sw.WriteLine(1);	
					}
					else if (SubForm == ucx_Website1)
					{
						if (ucx_Website1.WebSite != null)
						{
							// The site's own Project supplies the project key; frmMain_Load then
							// looks the site up inside that project by its key.
							sw.WriteLine(ucx_Website1.WebSite.Project.KeyTable);
							sw.WriteLine(ucx_Website1.WebSite.KeyTable);
						}
						else
						{
							sw.WriteLine(-1);
							sw.WriteLine(-1);
						}
						sw.WriteLine(3);
					}
					else
					{
						sw.WriteLine(-1);
						sw.WriteLine(-1);
						sw.WriteLine(0);
					}
				}
			}
			catch (System.Exception ) {}
			// The close is cancelled when the current view refuses to exit, for example when the
			// user cancels a save prompt.
			if (! this.closeCurrent() )
				e.Cancel = true;

			else
			{
				// The global reference is cleared only once the close is certain; a cancelled
				// close keeps this form registered.
				PrinevikData.the.TheMainForm = null;
				// Clearing SubForm resets the caption and status bar through the setter.
				SubForm = null;
			}
		}

		private void mnuClose_Click(object sender, System.EventArgs e)
		{
			this.closeCurrent();
		}

		private void mnuCloseWebSite_Click(object sender, System.EventArgs e)
		{
			// Only the website view can be closed here; in the tree view this item does nothing.
			if (SubForm == ucx_Website1)
				SubForm.Exit();
		}

		/// <summary>
		/// Prompts through the current view before switching to the tree, and returns false when
		/// that view refuses to exit.
		/// </summary>
		public bool closeCurrent()
		{
			return closeCurrent(true);
		}
		/// <summary>
		/// With askToSave false the current view's Exit prompt is skipped and any unsaved edits in
		/// it are dropped. It always ends in the project tree view.
		/// </summary>
		public bool closeCurrent(bool askToSave)
		{
			// When no view is current there is nothing to ask, so the method goes straight on to
			// the switch.
			if ( askToSave
				&& SubForm != null
				&& ! SubForm.Exit() )
			{
				return false;
			}
			// Layout is suspended while one full-size view is hidden and the other is shown.
			this.SuspendLayout();
			if (ucx_Website1 != null)
			{
				// The website control is emptied before being hidden, so a later showWebsite
				// always loads the site again.
				ucx_Website1.setWebSite(null, true);
				ucx_Website1.Visible = false;
			}
			Uc_ProjectTree1.Visible = true;
			SubForm = Uc_ProjectTree1;
			this.ResumeLayout(false);
			return true;
		}

		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			// There is no null check here; the Save item is enabled only while the website view is
			// current, as set in the SubForm setter.
			SubForm.Save(false);
		}

		private void mnuSaveAs_Click(object sender, System.EventArgs e)
		{

		}

		private void mnuExit_Click(object sender, System.EventArgs e)
		{
			// Close raises Closing, so frmMain_Closing still saves the layout and may cancel the
			// close.
			this.Close();
		}

		private void mnuNewProject_Click(object sender, System.EventArgs e)
		{
			// Both New items go to the tree view, which is created if needed; New Site is enabled
			// only in the tree view.
			Uc_ProjectTree1.AddProject();
		}
		private void mnuNewWebsite_Click(object sender, System.EventArgs e)
		{
			Uc_ProjectTree1.AddWebSite();
		}

		private void mnuMoveWebsite_Click(object sender, System.EventArgs e)
		{
			if (SubForm == ucx_Website1
				&& ucx_Website1.WebSite != null)
			{
				// Pending edits are saved first so the move works from the current data.
				ucx_Website1.SaveChanges();
				Uc_ProjectTree1.MoveWebsite(ucx_Website1.WebSite);
			}
		}

		/// <summary>
		/// Wired to mnuAbout in InitializeComponent; shows the About box owned by this form.
		/// </summary>
		private void menuItem5_Click(object sender, System.EventArgs e)
		{
			frmAbout.ShowAboutForm(this);
		}

		private void cmdClose_Click(object sender, System.EventArgs e)
		{
			// Exit on the tree is called without checking its result, and the form then closes,
			// which runs frmMain_Closing with its own save checks.
			if (SubForm == ucx_ProjectTree1)
			{
				ucx_ProjectTree1.Exit();
				this.Close();
			}
			else if (SubForm != null)
			{
				// For the website view this is the same Exit that Close Website calls; the main
				// form stays open either way.
				SubForm.Exit();
				if (subFormXx == this.ucx_Website1)
					this.ucx_Website1.refocusPinEdit();
			}
		}

		/// <summary>
		/// The publish dialog opens even without a site, for instance in the tree view with nothing
		/// selected; a site is handed over only when one is known.
		/// </summary>
		private void mnuPublishPart_Click(object sender, System.EventArgs e)
		{
			frmPartialPublish form = new frmPartialPublish();
			if (SubForm == ucx_ProjectTree1)
			{
				if (ucx_ProjectTree1.SelectedWebSite != null)
					form.setActiveWebsite(ucx_ProjectTree1.SelectedWebSite);
			}
			else if (SubForm == ucx_Website1)
				form.setActiveWebsite(ucx_Website1.WebSite);
			form.ShowDialog(this);
			// Each dialog this form creates with new is disposed right after its ShowDialog
			// returns.
			form.Dispose();
		}

		/// <summary>
		/// Menu item that remembers which tab definition it opens and the view that was current
		/// when it was made.
		/// </summary>
		internal sealed class GoToTabMenuItem : MenuItem
		{
			/// <summary>
			/// The definition handed to the current view by mnuGoToTab_Click and
			/// mnuGoToTabList_Popup.
			/// </summary>
			public readonly PrinevikTabPageDefinition	tabPageDefn;
			public readonly PrinevikISubForm				subform;
			public GoToTabMenuItem(PrinevikTabPageDefinition tabPageDefn, PrinevikISubForm subform)
			{
				this.tabPageDefn	= tabPageDefn;
				this.subform		= subform;
			}
		}
		/// <summary>
		/// Sends the chosen definition to the view that is current now, not to the subform stored
		/// in the item.
		/// </summary>
		private void mnuGoToTab_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The cast throws for any other sender; the exception is swallowed so a stray
				// click does nothing.
				GoToTabMenuItem menuItem = (GoToTabMenuItem) sender;
				if (SubForm != null)
					SubForm.enableTab(menuItem.tabPageDefn);
			}
			catch (System.Exception) {}
		}
		/// <summary>
		/// Cache of Go To items keyed by TabPage object, so definitions that share a tab page share
		/// one menu item.
		/// </summary>
		private Hashtable goToTabMenuItems = new Hashtable();
		/// <summary>
		/// Shared separator item for definitions without a tab page, built the first time one is
		/// needed.
		/// </summary>
		private GoToTabMenuItem nullGoToTabItem = null;
		/// <summary>
		/// Called from the SubForm setter on every change of view.
		/// </summary>
		private void resetGoToTabMenu()
		{
			try
			{
				// The Go To menu is rebuilt from the current view's tab list each time the view
				// changes; a null list disables the menu.
				mnuGoToTabList.MenuItems.Clear();
				if (SubForm != null)
				{
					System.Collections.ArrayList tabPageList = SubForm.getTabPageList();
					int menuIndex = 0;
					if (tabPageList == null)
						mnuGoToTabList.Enabled = false;
					else
					{
						mnuGoToTabList.Enabled = true;
						foreach (PrinevikTabPageDefinition tabdef in tabPageList)
						{
							// Returns a cached item where one exists, so the same MenuItem objects
							// move back into the cleared menu.
							GoToTabMenuItem mi = getGoToTabMenuItem(tabdef);
							// Index is assigned in list order so cached items, reused from an
							// earlier build, take their new positions.
							mi.Index = menuIndex++;
							mnuGoToTabList.MenuItems.Add(mi);
						}
					}
				}
				else
					mnuGoToTabList.Enabled = false;
			}
			catch (System.Exception) {}
		}
		private GoToTabMenuItem getGoToTabMenuItem(PrinevikTabPageDefinition defn)
		{
			// Definitions with no tab page act as separators; one shared "-" item is reused for
			// all of them.
			if (defn.tabPage == null)
			{
				if (nullGoToTabItem == null)
				{
					nullGoToTabItem = new GoToTabMenuItem(defn, SubForm);
					nullGoToTabItem.Shortcut = defn.shortcut;
					nullGoToTabItem.OwnerDraw = true;
					nullGoToTabItem.Text = "-";
					menuEx1.SetImageIndex(nullGoToTabItem, -1);
				}
				return nullGoToTabItem;
			}
			// Items are cached per tab page, so switching views repeatedly reuses them and never
			// attaches the click handler twice. The subform stored in an item is the one current
			// when it was first made.
			if (goToTabMenuItems.ContainsKey(defn.tabPage))
				return (GoToTabMenuItem) goToTabMenuItems[defn.tabPage];
			// add new menu item
			GoToTabMenuItem mi2 = new GoToTabMenuItem(defn, SubForm);
			mi2.Shortcut = defn.shortcut;
			mi2.OwnerDraw = true;
			string tabPageText = defn.tabPage.Text;
			// Only the first letter stays upper case, e.g. "PAGE SETTINGS" becomes "Page
			// settings"; a one-letter title is just upper-cased.
			if (tabPageText.Length > 1)
				tabPageText = tabPageText.Substring(0, 1).ToUpper()
					+ tabPageText.Substring(1).ToLower();
			else if (tabPageText.Length == 1)
				tabPageText = tabPageText.ToUpper();
			mi2.Text = tabPageText;
			// The click handler is attached only here, when the item is first created.
			mi2.Click += new EventHandler(mnuGoToTab_Click);
			Image image = null;
			// The icon is the picture the tab itself shows, looked up in its tab control's image
			// list by the tab's ImageIndex. With no image list the item gets a null image.
			ImageList imgList = defn.tabControl.ImageList;
			if (imgList != null)
			{
				int imgIndex = defn.tabPage.ImageIndex;
				image = imgList.Images[imgIndex];
			}
			menuEx1.SetImage(mi2, image);
			// Stored only after full setup, so later calls return the finished item.
			goToTabMenuItems[defn.tabPage] = mi2;
			return mi2;
		}

		/// <summary>
		/// Enabled states are worked out each time the menu opens by asking the current view about
		/// each tab. An item whose check throws is skipped by the inner catch, and the rest are
		/// still updated.
		/// </summary>
		private void mnuGoToTabList_Popup(object sender, System.EventArgs e)
		{
			try
			{
				foreach(GoToTabMenuItem menuItem in mnuGoToTabList.MenuItems)
				{
					try
					{
						if (SubForm == null)
							menuItem.Enabled = false;
						else if (menuItem.Text == "-")
							menuItem.Enabled = true;
						else
							menuItem.Enabled = SubForm.tabMenuIsEnabled(menuItem.tabPageDefn);
					}
					catch (System.Exception) {}
				}
			}
			catch (System.Exception) {}
		}

		/// <summary>
		/// Last known normal-size bounds, written to sb.ini on closing; they hold -1 until
		/// frmMain_Load first sets them.
		/// </summary>
		private int openingWidth = -1;
		private int openingHeight = -1;
		private int openingLeft = -1;
		private int openingTop = -1;
		private void frmMain_Load(object sender, System.EventArgs e)
		{
			// The form starts minimised so the layout can be restored out of sight;
			// hideSplashThread shows it and applies the saved window state once the splash is
			// hidden.
			this.WindowState = FormWindowState.Minimized;
			// Puts the tree up first without prompting, so a view is current even if sb.ini is
			// missing or unreadable.
			closeCurrent(false);

			// Captures the designer bounds as defaults. If the file is missing, frmMain_Closing
			// still has real values to write when the window is later closed while maximised.
			openingWidth = this.Width;
			openingHeight = this.Height;
			openingLeft = this.Left;
			openingTop = this.Top;
			// Any missing file or unparsable line lands in the catch. Values already applied
			// before the failing line stay in effect, and the form is made visible straight away
			// without the delayed splash thread.
			try
			{
				using (System.IO.StreamReader sr = new System.IO.StreamReader(PrinevikData.the.DataFolder + "sb.ini"))
				{
					// The read order here must match the write order in frmMain_Closing line for
					// line: width, height, left, top, maximised flag, a reserved integer, website
					// tab, web page tab, popups flag, project key, website key, view type. Adding
					// or moving a value on one side without the other shifts every later field.
					openingWidth = this.Width = int.Parse(sr.ReadLine());
					openingHeight = this.Height = int.Parse(sr.ReadLine());
					openingLeft = this.Left = int.Parse(sr.ReadLine());
					openingTop = this.Top = int.Parse(sr.ReadLine());
					// The maximised flag is only recorded here; the window stays minimised until
					// showAfterSplash applies it.
					if (bool.Parse(sr.ReadLine()) == true)
						this.previousWindowState = FormWindowState.Maximized;
					int.Parse(sr.ReadLine());
					this.Uc_Website1.SelectedTab = int.Parse(sr.ReadLine());
					int	t = int.Parse(sr.ReadLine());
					PrinevikData.the.ShowPopupsInPreview = bool.Parse(sr.ReadLine());
					// The keys are resolved against the current data, so a project or site deleted
					// since the last session simply comes back null.
					int projKey = int.Parse(sr.ReadLine());
					PrinevikDBProject proj = PrinevikData.the.getProject(projKey);
					int websiteKey = int.Parse(sr.ReadLine());
					PrinevikDBWebSite ws = null;
					if (proj != null)
						ws = proj.findWebsite(websiteKey);
					int prevtype = int.Parse(sr.ReadLine());
					// Both 1 and 2 are accepted as the project view; only 1 is ever written. A
					// website is reopened only if its project still exists and still contains that
					// website key.
					if ( ( prevtype == 1 || prevtype == 2 )
						&& proj != null)
					{
						showProject(proj, false);

					}
					else if (prevtype == 3 && ws != null)
						showWebsite(ws, false);
					else
						closeCurrent(false);
				}
				// The splash is dismissed from a low-priority background thread, so Load returns
				// at once.
				System.Threading.ThreadStart startup = new System.Threading.ThreadStart(hideSplashThread);
				System.Threading.Thread startupThread = new System.Threading.Thread(startup);
				startupThread.Priority = System.Threading.ThreadPriority.Lowest;
				startupThread.Start();
			}
			catch (System.Exception readerror)
			{
				System.Console.WriteLine(readerror.Message);
				System.Console.WriteLine(readerror.StackTrace);
				this.Visible = true;
				frmSplash.HideSplash();
			}
		}
		/// <summary>
		/// Runs on the worker thread, so the form is reached only through Invoke, which runs
		/// showAfterSplash on the UI thread that owns the controls.
		/// </summary>
		private void hideSplashThread()
		{
			// The half-second delay keeps the splash on screen briefly before the main window
			// appears.
			System.Threading.Thread.Sleep(500);

			this.Invoke(new MethodInvoker(showAfterSplash));
		}
		private void showAfterSplash()
		{
			// The form is made visible before the splash goes away, and only then is the saved
			// window state applied.
			this.Visible = true;
			frmSplash.HideSplash();
			// previousWindowState is Maximized only if the saved file said so; otherwise it stays
			// Normal.
			this.WindowState = this.previousWindowState;
		}

		/// <summary>
		/// Values with no registered button, such as separators, are ignored rather than throwing.
		/// </summary>
		public void setButtonEnabled(MainToolBarButton button, bool enabled)
		{
			ToolBarButton tbButton = (ToolBarButton) toolBarButtons[button];
			if (tbButton != null)
				toolBar2.setButtonEnabled(tbButton, enabled);
		}

		/// <summary>
		/// Routes by the Tag set in addToolbarButtons. Most cases reuse a menu or button handler,
		/// so Close behaves like cmdClose and becomes Exit in the tree view. Print has no case of
		/// its own, so, like any unlisted value, it shows its tooltip, here "Print", in a message
		/// box.
		/// </summary>
		private void toolBar1_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
		{
			switch ( (MainToolBarButton) e.Button.Tag )
			{
				case MainToolBarButton.Exit :
					mnuExit_Click(sender, e);
					break;
				case MainToolBarButton.AddProject :
					mnuNewProject_Click(sender, e);
					break;
				case MainToolBarButton.AddWebsite :
					mnuNewWebsite_Click(sender, e);
					break;
				case MainToolBarButton.Close :
					cmdClose_Click(sender, e);
					break;
				case MainToolBarButton.Save :
					cmdSave_Click(sender, e);
					break;
				case MainToolBarButton.PartialPublish :
					mnuPublishPart_Click(sender, e);
					break;
				case MainToolBarButton.Help :
					cmdHelp_Click(sender, e);
					break;
				case MainToolBarButton.Report :
					// ContextMenu.Show takes a position relative to the control passed in, so the
					// screen mouse position is converted to form coordinates first.
					System.Drawing.Point mousePos = this.PointToClient(Control.MousePosition);
					this.ctxReports.Show(this, mousePos);
					break;
				case MainToolBarButton.Undo :
					DoUndo();
					break;
				case MainToolBarButton.Cut :
					DoCut();
					break;
				case MainToolBarButton.Copy :
					DoCopy();
					break;
				case MainToolBarButton.Paste :
					DoPaste();
					break;
				case MainToolBarButton.OpenInBrowser :
					DoOpenInBrowser();
					break;
				case MainToolBarButton.Affiliates :
					mnuAffiliates_Click(sender, e);
					break;
				case MainToolBarButton.Google :
					mnuGoogleAdSense_Click(sender, e);
					break;
				case MainToolBarButton.CodeLibrary :
					mnuCodeLibrary_Click(sender, e);
					break;
				default :
					// Fallback for a Tag value with no case above: it just shows the button's
					// tooltip.
					System.Windows.Forms.MessageBox.Show(e.Button.ToolTipText);
					break;
			}
		}
		/// <summary>
		/// The toolbar version acts only in the website view, whereas the Preview button forwards
		/// to any current view.
		/// </summary>
		private void DoOpenInBrowser()
		{
			if (SubForm == ucx_Website1)
			{
				Uc_Website1.DoOpenInBrowser();
			}
		}
		/// <summary>
		/// Undo, cut, copy and paste are passed to the current view and do nothing when no view is
		/// current.
		/// </summary>
		private void DoUndo()
		{
			if (SubForm != null)
			{
				SubForm.DoUndo();
			}
		}

		private void DoCut()
		{
			if (SubForm != null)
			{
				SubForm.DoCut();
			}
		}
		private void DoCopy()
		{
			if (SubForm != null)
			{
				SubForm.DoCopy();
			}
		}
		private void DoPaste()
		{
			if (SubForm != null)
			{
				SubForm.DoPaste();
			}
		}
		/// <summary>
		/// The dialog is loaded with the current registration data so it opens showing what is
		/// already registered.
		/// </summary>
		private void mnuRegister_Click(object sender, System.EventArgs e)
		{
			frmRegistration form = new frmRegistration();
			form.RegData = PrinevikRegistrationCodes.getRegistrationData();
			form.ShowDialog(this);
			form.Dispose();
		}

		private void mnuBackup_Click(object sender, System.EventArgs e)
		{
			frmBackup backupForm = new frmBackup();
			if (backupForm.ShowDialog() == DialogResult.OK)
			{
			}
			backupForm.Dispose();
		}

		/// <summary>
		/// Each report handler acts only in the view whose data it reports on, whatever the item's
		/// enabled state.
		/// </summary>
		private void mnuProjectOverview_Click(object sender, System.EventArgs e)
		{
			if (SubForm == this.ucx_ProjectTree1)
				ucx_ProjectTree1.ShowOverviewReport(false);
		}

		private void mnuSiteOverview_Click(object sender, System.EventArgs e)
		{
			if (SubForm == ucx_Website1)
				ucx_Website1.ShowOverviewReport(false);
		}

		private void mnuSiteToDo_Click(object sender, System.EventArgs e)
		{
			if (SubForm == ucx_Website1)
				this.Uc_Website1.ShowTodoForm(false);
		}

		private void mnuSiteToDoByTask_Click(object sender, System.EventArgs e)
		{
			if (SubForm == ucx_Website1)
				Uc_Website1.ShowTodoByTaskForm(false);
		}

		private void ctxReports_Popup(object sender, System.EventArgs e)
		{
			// Re-adding the snapshot takes the items away from mnuReports; mnuReports_Popup takes
			// them back.
			ctxReports.MenuItems.Clear();
			ctxReports.MenuItems.AddRange(reportsSubMenus);
		}

		private void mnuReports_Popup(object sender, System.EventArgs e)
		{
			mnuReports.MenuItems.Clear();
			mnuReports.MenuItems.AddRange(reportsSubMenus);
		}

		/// <summary>
		/// "Introduction" is the topic used when no view is active; the help file is given the
		/// topic name plus ".htm".
		/// </summary>
		private void cmdHelp_Click(object sender, System.EventArgs e)
		{
			string topicID = "Introduction";
			if (SubForm != null)
				topicID = SubForm.GetHelpTopicID();
			// The help window opens first; focus then goes back to the website editor if that view
			// is current.
			ShowHelp(topicID);
			if (subFormXx == this.ucx_Website1)
				this.ucx_Website1.refocusPinEdit();
		}

		private void mnuShowHelp_Click(object sender, System.EventArgs e)
		{
			// The handler ignores its arguments, so passing null is fine.
			cmdHelp_Click(null, null);
		}

		/// <summary>
		/// Forwards to whatever view is current; the button itself is enabled only in the website
		/// view.
		/// </summary>
		private void cmdOpenInBrowser_Click(object sender, System.EventArgs e)
		{
			if (SubForm != null)
			{
				SubForm.DoOpenInBrowser();
			}
		}
		/// <summary>
		/// Builds a small launcher page instead of loading url directly; its script opens url in a
		/// separate browser window.
		/// </summary>
		public void ShowPreview(string url)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append(@"<html><head>");
			sb.Append(System.Environment.NewLine);
			// Marking the local file as coming from the internet zone lets the page run script
			// without the local-file warning; 0014 is the length of "about:internet".
			sb.Append(@"<!-- saved from url=(0014)about:internet -->");
			sb.Append(System.Environment.NewLine);
			sb.Append(@"<script language=""JavaScript"" type=""text/javascript"">");
			sb.Append(System.Environment.NewLine);
			sb.Append(@"<!-- //");
			sb.Append(System.Environment.NewLine);
			// Script errors in the launcher page are suppressed so they do not interrupt the
			// preview.
			sb.Append("function handleError() {");
			sb.Append(System.Environment.NewLine);
			sb.Append("return true;");
			sb.Append(System.Environment.NewLine);
			sb.Append("}");
			sb.Append(System.Environment.NewLine);
			sb.Append("window.onerror = handleError;");
			sb.Append(System.Environment.NewLine);
			sb.Append("//-->");
			sb.Append(System.Environment.NewLine);
			sb.Append("</script>");
			sb.Append(System.Environment.NewLine);
			sb.Append(System.Environment.NewLine);
			sb.Append(@"</head>");
			sb.Append(@"<body onLoad=""javascript:submitForm();"">");
			sb.Append(System.Environment.NewLine);
			sb.Append(@"<script language=""javascript"">");
			sb.Append(System.Environment.NewLine);
			sb.Append(@"<!--");
			sb.Append(System.Environment.NewLine);
			sb.Append(@"function submitForm()");
			sb.Append(System.Environment.NewLine);
			sb.Append(@"{");
			sb.Append(System.Environment.NewLine);
			sb.Append("winpops=window.open(\"");
			// Backslashes are turned into forward slashes so a Windows path cannot act as escapes
			// inside the JavaScript string literal.
			sb.Append(url.Replace(@"\", @"/"));
			sb.Append("\", \"XSP_Preview\", \"\", true);");
			sb.Append(System.Environment.NewLine);
			// The popup is brought to the front, so a reused preview window is not left behind
			// other windows; browsers reporting a version below 4 skip the call.
			sb.Append(@"if (parseInt(navigator.appVersion) >= 4) { winpops.window.focus(); }");
			sb.Append(System.Environment.NewLine);
			sb.Append(@"}");
			sb.Append(System.Environment.NewLine);
			sb.Append(@"//-->");
			sb.Append(System.Environment.NewLine);
			sb.Append(@"</script>");
			sb.Append(System.Environment.NewLine);
			sb.Append(@"</body></html>");
			// The launcher page is rewritten each time and loaded in the hidden preview control,
			// whose script opens the real preview in a window named XSP_Preview, reusing it on
			// later previews.
			string path = PrinevikData.the.PreviewFolder + "_ShowPreview.html";
			// Written as UTF-8 and overwritten on every call, so the preview folder holds one
			// launcher file under a fixed name.
			using (System.IO.StreamWriter sw = new System.IO.StreamWriter(path, false, System.Text.Encoding.UTF8))
				sw.WriteLine(sb.ToString());
			// The path is the same on every call, so the page is refreshed after it is assigned.
			webControlPreview.FilePath = path;
			webControlPreview.refreshPage();
		}

		private void mnuSEOSettings_Click(object sender, System.EventArgs e)
		{
			// frmSettings is the dialog the SEO Settings item opens.
			frmSettings fs = new frmSettings();
			fs.ShowDialog(this);
			fs.Dispose();
		}

		private void mnuSitePublishing_Click(object sender, System.EventArgs e)
		{
			if (SubForm == ucx_Website1)
				Uc_Website1.ShowPublishingReport();
		}

		private void mnuTutorial_Click(object sender, System.EventArgs e)
		{
			// Opens the tutorial help file by bare name; unlike ShowHelp, it selects no topic.
			Help.ShowHelp(this, "xsitepro-tutorial.chm");
		}

		private void mnuAffiliates_Click(object sender, System.EventArgs e)
		{
			frmAffiliateList form = new frmAffiliateList();
			form.ShowDialog(this);
			form.Dispose();
			// The list may have changed, so an open website reloads its context data.
			if (SubForm == ucx_Website1)
				Uc_Website1.resetContextData();
		}

		private void mnuShowHelpPDF_Click(object sender, System.EventArgs e)
		{
			// The PDF is looked up next to the executable and opened with its associated program;
			// a failure shows the error together with the path tried.
			string file = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
			file = System.IO.Path.Combine(file, "XSiteProManual.pdf");
			try
			{
				System.Diagnostics.Process.Start(file);
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(this, ex.Message + Environment.NewLine + file);
			}
		}

		/// <summary>
		/// The same lookup as the manual, for the tutorial PDF.
		/// </summary>
		private void mnuShowTutorialPDF_Click(object sender, System.EventArgs e)
		{
			string file = System.IO.Path.GetDirectoryName(Application.ExecutablePath);
			file = System.IO.Path.Combine(file, "xsitepro-tutorial.pdf");
			try
			{
				System.Diagnostics.Process.Start(file);
			}
			catch (System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show(this, ex.Message + Environment.NewLine + file);
			}
		}

		/// <summary>
		/// Unlike the affiliate and snippet dialogs, closing this one does not reset the website
		/// view's context data.
		/// </summary>
		private void mnuGoogleAdSense_Click(object sender, System.EventArgs e)
		{
			frmAdSenseAccountList form = new frmAdSenseAccountList();
			form.ShowDialog(this);
			form.Dispose();
		}

		/// <summary>
		/// Opens the online support page through PrinevikData's page opener.
		/// </summary>
		private void mnuOnlineSupport_Click(object sender, System.EventArgs e)
		{
			PrinevikData.the.OpenWebPage("http://www.product-support.example/support.html");
		}

		/// <summary>
		/// Starts the updater from the common program files folder and returns without waiting for
		/// it.
		/// </summary>
		private void mnuCheckForUpdates_Click(object sender, System.EventArgs e)
		{
			string progFilesFolder = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles);
			System.Diagnostics.Process.Start(System.IO.Path.Combine(progFilesFolder, @"Renrovio Software\AutoUpdator\AutoUpdator.exe"));
		}

		private void mnuPublishLocally_Click(object sender, System.EventArgs e)
		{
			// Uses Uc_Website1 in the test, so the website view is built here if it never existed.
			if (this.SubForm == this.Uc_Website1)
				Uc_Website1.PublishLocally();
		}

		private void mnuFrontPage_Click(object sender, System.EventArgs e)
		{
			if (this.SubForm == this.Uc_Website1)
				Uc_Website1.ExportToFrontPage();
		}

		private void mnuGlobalFindReplace_Click(object sender, System.EventArgs e)
		{
			// Applies only when the website view holds a site; the dialog is fixed to search all
			// pages without offering the choice.
			if (this.subFormXx != this.Uc_Website1)
				return;
			if (Uc_Website1.WebSite == null)
				return;
			frmGlobalFindReplace frm = new frmGlobalFindReplace(true);
			frm.Uc_WebSite = this.Uc_Website1;
			frm.ShowSearchAllPages = false;
			frm.DoSearchAllPages = true;
			frm.ShowDialog(this.Uc_Website1);
			frm.Dispose();
		}

		/// <summary>
		/// In the website view the open site is exported; in the tree view the selected site is
		/// exported, and nothing happens if none is selected.
		/// </summary>
		private void mnuExport_Click(object sender, System.EventArgs e)
		{
			PrinevikDBWebSite ws = null;
			if (subFormXx == ucx_Website1)
				ws = ucx_Website1.WebSite;
			else if (subFormXx == ucx_ProjectTree1)
				ws = this.ucx_ProjectTree1.SelectedWebSite;
			if (ws != null)
				ExportWebSite(ws);
		}
		/// <summary>
		/// A null site does nothing. Otherwise the user picks a file in saveFileDialog1, which
		/// defaults to the .xse extension.
		/// </summary>
		public void ExportWebSite(PrinevikDBWebSite ws)
		{
			if (ws != null)
			{
				// Nothing is exported if the save dialog is cancelled.
				if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
					PrinevikImportExport.ExportWebsite(saveFileDialog1.FileName, ws);
			}
		}

		private void mnuImport_Click(object sender, System.EventArgs e)
		{
			// Import works only from the tree view, which matches mnuImport being enabled only
			// there.
			if (subFormXx == this.ucx_ProjectTree1)
				Uc_ProjectTree1.ImportWebSite();
		}

		private void mnuCopyWebsite_Click(object sender, System.EventArgs e)
		{
			// Copy is enabled in every view, but only the website view acts on it.
			if (this.subFormXx == this.ucx_Website1)
				Uc_Website1.CopyWebsite();
		}

		private void mnuBackupSettings_Click(object sender, System.EventArgs e)
		{
			frmBackupSettings fs = new frmBackupSettings();
			fs.ShowDialog(this);
			fs.Dispose();
		}
		public void ShowHelp(string topicID)
		{
			// The topic is the view's id plus .htm inside the manual; an id of PageSettings opens
			// PageSettings.htm.
			Help.ShowHelp(this, "XSiteProManual.chm", HelpNavigator.Topic, topicID + ".htm");
		}

		private void mnuCodeLibrary_Click(object sender, System.EventArgs e)
		{
			frmCodeLibraryList form = new frmCodeLibraryList();
			form.ShowDialog(this);
			form.Dispose();
			// Snippets may have changed, so an open website reloads its context data, as it does
			// after the affiliate dialog.
			if (this.SubForm == ucx_Website1)
				Uc_Website1.resetContextData();
		}

		public void justPurchased()
		{
			// Rewrites the status bar from the current registration, replacing an earlier notice
			// such as "Evaluation Version".
			setStatusBarBlank();
		}

		private void mnuStaffRegister_Click(object sender, System.EventArgs e)
		{
			// The Staff Register item that leads here is visible only on a staff copy.
			frmStaffRegister form = new frmStaffRegister();
			form.ShowDialog(this);
			form.Dispose();
		}

		private void mnuSaveAsTemplate_Click(object sender, System.EventArgs e)
		{
			// Picks the site the same way as mnuExport: the open site in the website view, the
			// selected site in the tree, and nothing otherwise.
			PrinevikDBWebSite ws = null;
			if (this.subFormXx == this.ucx_Website1)
				ws = ucx_Website1.WebSite;
			else if (this.subFormXx == this.ucx_ProjectTree1)
				ws = this.ucx_ProjectTree1.SelectedWebSite;
			if (ws != null)
				frmTemplateCreation.ShowDialog(this, ws);
		}

		private void mnuSpellcheckerSettings_Click(object sender, System.EventArgs e)
		{
			// This settings dialog comes from the Prinevik.XSPData namespace rather than from this
			// project's forms.
			Prinevik.XSPData.frmSpellCheckerSettings frm
				= new Prinevik.XSPData.frmSpellCheckerSettings();
			frm.ShowDialog(this);
			frm.Dispose();
		}
	}
}
