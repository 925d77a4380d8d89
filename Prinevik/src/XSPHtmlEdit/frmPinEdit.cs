/*
 * Edits an HTML fragment in a modal dialog with three tabs: a pinEdit design surface, a raw source
 * box and a rendered preview. The static editText overloads turn numeric sizes into strings, build
 * the form and return the edited HTML. HTML reaches the editor through a file written by
 * updateEditFile, which turns placeholder tokens for menus, scripts and AdSense blocks into marker
 * spans. convertHtmlText turns those spans back into tokens when HTML is read out. The srcChanged
 * flag says whether the source box or the editor holds the current text, and tab switches and
 * closing keep the two in step. Right-click menus are rebuilt from the element tag that the editor
 * reports, and spell checking runs on a hidden plain-text copy whose changes are mapped back onto
 * editor ranges.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Web;
using mshtml;
using Keyoti.RapidSpell;
using Keyoti.RapidSpell.Event;
using Prinevik.XSPUtil;
using Prinevik.XSPData.Entity;
using Prinevik.XSPData;
using Prinevik.XSPHtmlEdit.Templates;
using Prinevik.XSPHtmlEdit.Elements;
using Solberix.Components.Desktop.pinEdit;


namespace Prinevik.XSPHtmlEdit {
	/// <summary>
	/// Implements uc_PE, so the AdSense menu item and the element wizards can be handed this form
	/// and reach its ContextHandler.
	/// </summary>
	public sealed class frmPinEdit : System.Windows.Forms.Form, uc_PE {
		private System.Windows.Forms.Button cmdOK;
		private System.Windows.Forms.Panel panel1;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ContextMenu contextMenu1;


		/// <summary>
		/// These three items are created in InitializeComponent and then handed to contextHandler,
		/// which fills and handles them. setContextMenus adds them to contextMenu1 again on each
		/// popup.
		/// </summary>
		private MenuItem mnuInsertPage;
		private MenuItem mnuInsertImage;
		private MenuItem mnuInsertCode;
		/// <summary>
		/// Built in the field initializer rather than in InitializeComponent. It goes to the
		/// context handler in the constructor and is shown only when AdSense is allowed and at
		/// least one AdSense account exists.
		/// </summary>
		private MenuItem mnuAdSense2 = new MenuItem("Insert Google AdSense");
		private Solberix.Components.Desktop.pinEdit.pinEditWinFormControl pinEdit;
		private System.Windows.Forms.Button cmdCancel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabDesign;
		private System.Windows.Forms.TabPage tabSource;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.TabPage tabPreview;
		private System.Windows.Forms.RichTextBox txtHtml;
		private WebControl	xpnlPreview;
		private Keyoti.RapidSpell.RapidSpellDialog rapidSpellDialog1;
		/// <summary>
		/// Hidden text box that the spell dialog checks through TextBoxBaseToCheck; doSpellCheck
		/// fills it with the editor's plain text.
		/// </summary>
		private System.Windows.Forms.RichTextBox rtbSpell;
		private System.Windows.Forms.ContextMenu contextMenu2;
		private System.Windows.Forms.MenuItem ctxCutSource;
		private System.Windows.Forms.MenuItem ctxCopySource;
		private System.Windows.Forms.MenuItem ctxPasteSource;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private PrinevikHtmlContextHandler contextHandler;

		/// <summary>
		/// The int overloads treat a negative padding, height or width as "not set" and pass an
		/// empty string. For example, width -1 becomes "" and 600 becomes "600".
		/// </summary>
		public static string editText(IWin32Window owner, PrinevikPinEditContainer uc_ws, string html, string label, string description, string bgColor, string font, string fontColor, string fontSize, int padding, int height, int width, string bgImage, PINEDIT_INCLUDE_MENU includeLinksMenuOption, bool allowAdSense) {
			string sPad = "";
			string sHgt = "";
			string sWid = "";

			// Zero counts as set, so padding 0 becomes "0" and only negative values become "".
			if (padding >= 0) {
				sPad = padding.ToString();
			}

			if (width >= 0) {
				sWid = width.ToString();
			}

			if (height >= 0) {
				sHgt = height.ToString();
			}

			return editText(owner, uc_ws, html, label, description, bgColor, font, fontColor, fontSize, sPad, sHgt, sWid, bgImage, includeLinksMenuOption, allowAdSense);
		}
		/// <summary>
		/// Height is already a string and is passed on exactly as given; only padding and width are
		/// converted.
		/// </summary>
		public static string editText(IWin32Window owner, PrinevikPinEditContainer uc_ws, string html, string label, string description, string bgColor, string font, string fontColor, string fontSize, int padding, string height, int width, string bgImage, PINEDIT_INCLUDE_MENU includeLinksMenuOption, bool allowAdSense) {
			string sPad = "";
			string sWid = "";

			if (padding >= 0) {
				sPad = padding.ToString();
			}

			if (width >= 0) {
				sWid = width.ToString();
			}

			return editText(owner, uc_ws, html, label, description, bgColor, font, fontColor, fontSize, sPad, height, sWid, bgImage, includeLinksMenuOption, allowAdSense);

		}
		/// <summary>
		/// Width is already a string and is passed on exactly as given; only padding and height are
		/// converted.
		/// </summary>
		public static string editText(IWin32Window owner, PrinevikPinEditContainer uc_ws, string html, string label, string description, string bgColor, string font, string fontColor, string fontSize, int padding, int height, string width, string bgImage, PINEDIT_INCLUDE_MENU includeLinksMenuOption, bool allowAdSense) {
			string sPad = "";
			string sHgt = "";

			if (padding >= 0) {
				sPad = padding.ToString();
			}

			if (height >= 0) {
				sHgt = height.ToString();
			}

			return editText(owner, uc_ws, html, label, description, bgColor, font, fontColor, fontSize, sPad, sHgt, width, bgImage, includeLinksMenuOption, allowAdSense);
		}
		/// <summary>
		/// Shows the editor modally and returns the HTML. On cancel it returns the input unchanged,
		/// or "&lt;p&gt;&lt;/p&gt;" if the input was null or empty. The loading message is hidden
		/// again in the Load event.
		/// </summary>
		public static string editText(IWin32Window owner, PrinevikPinEditContainer uc_ws, string html, string label, string description, string bgColor, string font, string fontColor, string fontSize, string  padding, string height , string width , string bgImage, PINEDIT_INCLUDE_MENU includeLinksMenuOption, bool allowAdSense) {
			frmLoading.ShowMessage("Loading Designer...", "Loading Designer...", true);
			frmPinEdit frm = new frmPinEdit();

			if (html == null || html.Length == 0)
				html = "<p></p>";

			// Html and the defaults below are only stored here. They reach the editor later, when
			// pinEdit raises Ready during ShowDialog, so all of them must be set before the dialog
			// is shown.
			frm.Html = html;
			frm.includeLinksMenuOption = includeLinksMenuOption;
			frm.allowAdSense = allowAdSense;
			frm.Text = label;
			frm.setContextData(uc_ws);
			frm.setDefaults(bgColor, font, fontColor, fontSize, padding, height, width, bgImage);
			// The owner parameter is not used here; the dialog is always parented to the main
			// form.
			frm.ShowDialog(PrinevikData.the.TheMainForm);
			// Only the text is returned, not the DialogResult. A caller can tell a cancel only by
			// comparing the result with what it passed in.
			string result = frm.Html;
			frm.Dispose();
			return  result;
		}
		/// <summary>
		/// Stores the page styling that updateEditFile writes into the edit file's body tag and
		/// that the preview writes into its wrapping table. Nothing is reloaded here, so a change
		/// made after the editor is ready shows only at the next updateEditFile or preview.
		/// </summary>
		public void setDefaults(string bgColor, string font, string fontColor, string fontSize, string  padding, string height, string width, string bgImage) {
			this.bgColor = bgColor;
			this.font = font;
			this.fontColor = fontColor;
			this.fontSize = fontSize;
			this.padding = padding;
			this.height = height;
			this.width = width;
			this.bgImage = bgImage;
		}

		public PrinevikHtmlContextHandler ContextHandler {
			get {
				return contextHandler;
			}
		}

		/// <summary>
		/// Holds the text the dialog opened with until OK or a Yes in Closing replaces it with the
		/// result. Closing compares against it to decide whether to ask about saving.
		/// </summary>
		private string Html = "";
		/// <summary>
		/// Selects which menu placeholder, if any, this fragment may hold. NONE means no links
		/// marker is converted and no insert-links item is offered.
		/// </summary>
		private PINEDIT_INCLUDE_MENU includeLinksMenuOption = PINEDIT_INCLUDE_MENU.NONE;
		private bool allowAdSense = true;
		private string bgColor = "";
		private string font = "";
		private string fontColor = "";
		private string fontSize = "";
		private string padding = "";
		private string height = "";
		private string width = "";
		private string bgImage = "";
		private PrinevikDBWebSite ws = null;
		private PrinevikPinEditContainer uc_ws = null;
		/// <summary>
		/// Set by rtbSpell_SelectionChanged and read by rapidSpellDialog1_WordChanged. It stays
		/// null until a non-empty selection has been mirrored, and in that case the read in
		/// WordChanged throws and is caught there.
		/// </summary>
		private IHTMLTxtRange m_objCurrentRange = null;
		/// <summary>
		/// A single fixed file that every updateEditFile overwrites. Its path and file name are
		/// stripped from editor output in convertHtmlText.
		/// </summary>
		private string editFilePath = PrinevikData.the.PreviewFolder + "_edit.html";
		/// <summary>
		/// These stay null until the first right-click, when setContextMenus creates them all at
		/// once and then reuses them.
		/// </summary>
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
		private MenuItem ctxScriptTemplates = null;
		private MenuItem ctxHtmlElements = null;
		private MenuItem ctxDoCut = null;
		private MenuItem ctxDoCopy = null;
		private MenuItem ctxDoPaste = null;
		/// <summary>
		/// Becomes true when the user types in the source box or uses Ctrl+H there, and is cleared
		/// only by updateEditFile once that text is back in the editor.
		/// </summary>
		private bool srcChanged = false;
		/// <summary>
		/// Both find dialogs are created on demand in txtHtml_KeyDown and kept for the life of the
		/// form.
		/// </summary>
		private frmFind frm = null;
		private frmFindReplace gfrm = null;

		/// <summary>
		/// Non-editable spans that stand in for the menu placeholders inside the editor. Index 0 is
		/// used for the navigation menu and index 1 for both footer kinds. Their id "links" is what
		/// convertHtmlText detects to restore the placeholder.
		/// </summary>
		private static string[] LINKS_MENU = new string[] {
			"<SPAN id=links contentEditable=false><B>NAVIGATION<BR>MENU </B></SPAN>",
			"<SPAN id=links contentEditable=false><B>FOOTER MENU </B></SPAN>"
		};

		/// <summary>
		/// A context-menu item bound to one script key; clicking it opens that script's entry form
		/// for the container.
		/// </summary>
		private class ScriptMenuItem : MenuItem {
			private int keyScript = -1;
			private PrinevikPinEditContainer uc_ws = null;

			public ScriptMenuItem(int keyScript, PrinevikPinEditContainer uc_ws) {
				this.Text = "Script Properties...";
				this.keyScript = keyScript;
				this.uc_ws = uc_ws;

				this.Click += new System.EventHandler(ctxScriptMenuItem_Click);
			}


			public void ctxScriptMenuItem_Click (Object sender, System.EventArgs e) {
				PrinevikScriptEntryForms.showScriptFormFor(keyScript, uc_ws);
			}
		}
		/// <summary>
		/// A context-menu item bound to one AdSense key, which carries the container, the editor
		/// form and the page background colour into its click handler.
		/// </summary>
		private class AdSenseMenuItem : MenuItem {
			private int keyAdSense = -1;
			private PrinevikPinEditContainer uc_ws = null;
			private uc_PE uc_pe = null;
			/// <summary>
			/// Replaced by the constructor argument, so this value is never used by a constructed
			/// item.
			/// </summary>
			private string bgColor = "#ffffff";

			public AdSenseMenuItem(int keyAdSense, PrinevikPinEditContainer uc_ws, uc_PE uc_pe, string bgColor) {
				this.Text = "AdSense Properties...";
				this.keyAdSense = keyAdSense;
				this.uc_ws = uc_ws;
				this.uc_pe = uc_pe;
				this.bgColor = bgColor;

				this.Click += new System.EventHandler(ctxAdSenseMenuItem_Click);
			}


			/// <summary>
			/// Creates and saves a default AdSense record when none exists for the key, then flags
			/// the context menus to rebuild.
			/// </summary>
			public void ctxAdSenseMenuItem_Click (Object sender, System.EventArgs e) {
				if (uc_ws == null || uc_ws.WebSite == null)
					return;
				PrinevikDBAdSense ad = uc_ws.WebSite.getAdSense(keyAdSense);
				if (ad == null) {
					ad = new PrinevikDBAdSense();
					ad.setDefaults(uc_ws.WebSite);
					ad.assignKeyTable(keyAdSense);
					uc_ws.WebSite.AdSenses.Add(ad);
					ad.save();
				}
				frmAdSense.editAdSenseX(ad, uc_ws, uc_pe, bgColor);
				uc_pe.ContextHandler.AdsenseRebuildNeeded = true;
			}
		}

		/// <summary>
		/// The context handler must exist before setContextData calls updateMenus, which uses it.
		/// </summary>
		private frmPinEdit() {
			InitializeComponent();

			// Tab order is applied after InitializeComponent, because the controls must exist
			// first.
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.TabThenLeftRight);
			// The handler receives the three insert items and mnuAdSense2 and raises the events
			// wired below. Those events route insertions back into this editor. Its website is
			// assigned later, in updateMenus.
			contextHandler = new PrinevikHtmlContextHandler(null, mnuInsertPage, mnuInsertImage, mnuInsertCode, mnuAdSense2, "InsertingLinksfromtheRight");
			contextHandler.AddLink_Clicked += new PrinevikHtmlContextHandler.AddLinkEventHandler(ctxAddLink_Click);
			contextHandler.AddCode_Clicked += new PrinevikHtmlContextHandler.AddCodeEventHandler(ctxAddCode_Click);
			contextHandler.AddImage_Clicked += new PrinevikHtmlContextHandler.AddImageEventHandler(ctxAddImage_Click);
			contextHandler.ImageBrowse_Clicked2 += new System.EventHandler(ctxImageBrowse_Click);
			contextHandler.OtherLink_Clicked += new System.EventHandler(ctxOtherLink_Click);
			contextHandler.AddAdSense_Clicked += new PrinevikHtmlContextHandler.AddAdSenseEventHandler(contextHandler_AddAdSense_Clicked);
			
			// Words the user adds in the spell dialog go to user.dic in the application data
			// folder.
			rapidSpellDialog1.UserDictionaryFile = PrinevikData.the.DataFolder + "user.dic";
			rapidSpellDialog1.Location = this.PointToScreen(this.Location);
			tabControl1.SelectedTab = tabDesign;
			// Starts as None, which Closing reads as a close that came from neither OK nor Cancel.
			DialogResult = DialogResult.None;
		}

		public pinEditWinFormControl PinEdit {
			get { return pinEdit; }
		}

		/// <summary>
		/// The editor has finished loading; the initial HTML is pushed into it through the edit
		/// file.
		/// </summary>
		private void pinEdit_Ready() {
			// txtHtml is filled in code here, so srcChanged stays false unless the box has focus.
			// The editor is then loaded from the trimmed text.
			txtHtml.Text = Html.Trim();
			updateEditFile(txtHtml.Text);
		}

		/// <summary>
		/// Runs the current HTML through updateEditFile again. Placeholders for scripts or AdSense
		/// entries added since the last load are then shown as marker spans.
		/// </summary>
		public void reload() {
			updateEditFile(getHtmlText());
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmPinEdit));
			this.pinEdit = new Solberix.Components.Desktop.pinEdit.pinEditWinFormControl();
			this.cmdOK = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.mnuInsertPage = new System.Windows.Forms.MenuItem();
			this.mnuInsertImage = new System.Windows.Forms.MenuItem();
			this.mnuInsertCode = new System.Windows.Forms.MenuItem();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabDesign = new System.Windows.Forms.TabPage();
			this.rtbSpell = new System.Windows.Forms.RichTextBox();
			this.tabSource = new System.Windows.Forms.TabPage();
			this.txtHtml = new System.Windows.Forms.RichTextBox();
			this.contextMenu2 = new System.Windows.Forms.ContextMenu();
			this.ctxCutSource = new System.Windows.Forms.MenuItem();
			this.ctxCopySource = new System.Windows.Forms.MenuItem();
			this.ctxPasteSource = new System.Windows.Forms.MenuItem();
			this.tabPreview = new System.Windows.Forms.TabPage();
			this.xpnlPreview = new Prinevik.XSPHtmlEdit.WebControl();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.rapidSpellDialog1 = new Keyoti.RapidSpell.RapidSpellDialog();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.panel1.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.tabDesign.SuspendLayout();
			this.tabSource.SuspendLayout();
			this.tabPreview.SuspendLayout();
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
			this.pinEdit.Location = new System.Drawing.Point(0, 0);
			this.pinEdit.Menu = false;
			this.pinEdit.Mode = Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.enMode.Edit;
			this.pinEdit.ModeToolbar = Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.enToolbarConfiguration.Internal;
			this.pinEdit.Name = "pinEdit";
			this.pinEdit.ReturnMode = Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.enReturnMode.BR;
			this.pinEdit.Size = new System.Drawing.Size(688, 330);
			this.pinEdit.TabIndex = 0;
			this.pinEdit.TextMode = Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.enTextMode.HTMLBody;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pinEdit, false);
			this.pinEdit.ButtonClick += new Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.ButtonClickEventHandler(this.pinEdit_ButtonClick);
			this.pinEdit.Ready += new Solberix.Components.Desktop.pinEdit.pinEditWinFormControl.ReadyEventHandler(this.pinEdit_Ready);
			// 
			// cmdOK
			// 
			this.cmdOK.Dock = System.Windows.Forms.DockStyle.Right;
			this.cmdOK.Location = new System.Drawing.Point(613, 8);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new System.Drawing.Size(75, 24);
			this.cmdOK.TabIndex = 1;
			this.cmdOK.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOK, true);
			this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.helpButton1);
			this.panel1.Controls.Add(this.cmdCancel);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.cmdOK);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.DockPadding.All = 8;
			this.panel1.Location = new System.Drawing.Point(0, 357);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(696, 40);
			this.panel1.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel1, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.Dock = System.Windows.Forms.DockStyle.Right;
			this.cmdCancel.Location = new System.Drawing.Point(530, 8);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(75, 24);
			this.cmdCancel.TabIndex = 2;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
			// 
			// panel2
			// 
			this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel2.Location = new System.Drawing.Point(605, 8);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(8, 24);
			this.panel2.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel2, true);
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
			// tabControl1
			// 
			this.tabControl1.Controls.Add(this.tabDesign);
			this.tabControl1.Controls.Add(this.tabSource);
			this.tabControl1.Controls.Add(this.tabPreview);
			this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl1.ImageList = this.imageList1;
			this.tabControl1.Location = new System.Drawing.Point(0, 0);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(696, 357);
			this.tabControl1.TabIndex = 4;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabControl1, true);
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabDesign
			// 
			this.tabDesign.Controls.Add(this.rtbSpell);
			this.tabDesign.Controls.Add(this.pinEdit);
			this.tabDesign.ImageIndex = 0;
			this.tabDesign.Location = new System.Drawing.Point(4, 23);
			this.tabDesign.Name = "tabDesign";
			this.tabDesign.Size = new System.Drawing.Size(688, 330);
			this.tabDesign.TabIndex = 0;
			this.tabDesign.Text = "DESIGN";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabDesign, true);
			// 
			// rtbSpell
			// 
			this.rtbSpell.Location = new System.Drawing.Point(592, 8);
			this.rtbSpell.Name = "rtbSpell";
			this.rtbSpell.Size = new System.Drawing.Size(88, 96);
			this.rtbSpell.TabIndex = 3;
			this.rtbSpell.Text = "";
			this.rtbSpell.Visible = false;
			this.rtbSpell.SelectionChanged += new System.EventHandler(this.rtbSpell_SelectionChanged);
			// 
			// tabSource
			// 
			this.tabSource.Controls.Add(this.txtHtml);
			this.tabSource.ImageIndex = 1;
			this.tabSource.Location = new System.Drawing.Point(4, 23);
			this.tabSource.Name = "tabSource";
			this.tabSource.Size = new System.Drawing.Size(688, 330);
			this.tabSource.TabIndex = 1;
			this.tabSource.Text = "SOURCE";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabSource, true);
			// 
			// txtHtml
			// 
			this.txtHtml.AcceptsTab = true;
			this.txtHtml.ContextMenu = this.contextMenu2;
			this.txtHtml.DetectUrls = false;
			this.txtHtml.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtHtml.HideSelection = false;
			this.txtHtml.Location = new System.Drawing.Point(0, 0);
			this.txtHtml.Name = "txtHtml";
			this.txtHtml.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.Vertical;
			this.txtHtml.Size = new System.Drawing.Size(688, 330);
			this.txtHtml.TabIndex = 0;
			this.txtHtml.Text = "";
			this.txtHtml.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtHtml_KeyDown);
			this.txtHtml.TextChanged += new System.EventHandler(this.txtHtml_TextChanged);
			// 
			// contextMenu2
			// 
			this.contextMenu2.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.ctxCutSource,
																						 this.ctxCopySource,
																						 this.ctxPasteSource});
			this.contextMenu2.Popup += new System.EventHandler(this.contextMenu2_Popup);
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
			// tabPreview
			// 
			this.tabPreview.Controls.Add(this.xpnlPreview);
			this.tabPreview.ImageIndex = 2;
			this.tabPreview.Location = new System.Drawing.Point(4, 23);
			this.tabPreview.Name = "tabPreview";
			this.tabPreview.Size = new System.Drawing.Size(688, 330);
			this.tabPreview.TabIndex = 2;
			this.tabPreview.Text = "PREVIEW";
			this.visualStyleProvider1.SetVisualStyleSupport(this.tabPreview, true);
			// 
			// xpnlPreview
			// 
			this.xpnlPreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.xpnlPreview.FilePath = "about:blank";
			this.xpnlPreview.Location = new System.Drawing.Point(0, 0);
			this.xpnlPreview.Name = "xpnlPreview";
			this.xpnlPreview.Size = new System.Drawing.Size(688, 330);
			this.xpnlPreview.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.xpnlPreview, true);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// rapidSpellDialog1
			// 
			this.rapidSpellDialog1.AllowMixedCase = false;
			this.rapidSpellDialog1.AlwaysShowDialog = false;
			this.rapidSpellDialog1.CheckCompoundWords = false;
			this.rapidSpellDialog1.ConsiderationRange = 80;
			this.rapidSpellDialog1.DictFilePath = null;
			this.rapidSpellDialog1.GUILanguage = Keyoti.RapidSpell.LanguageType.English;
			this.rapidSpellDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("rapidSpellDialog1.Icon")));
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
			this.rapidSpellDialog1.SuggestionsMethod = Keyoti.RapidSpell.SuggestionsMethodType.HashingSuggestions;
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
			// helpButton1
			// 
			this.helpButton1.Dock = System.Windows.Forms.DockStyle.Left;
			this.helpButton1.Location = new System.Drawing.Point(8, 8);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(75, 24);
			this.helpButton1.TabIndex = 4;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "UsingDesigner";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// frmPinEdit
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(696, 397);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.panel1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "frmPinEdit";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "frmPinEdit";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmPinEdit_Closing);
			this.Load += new System.EventHandler(this.frmPinEdit_Load);
			this.panel1.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.tabDesign.ResumeLayout(false);
			this.tabSource.ResumeLayout(false);
			this.tabPreview.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Switching to the preview tab before closing runs the tab-change handler, so a pending
		/// source edit is written back first.
		/// </summary>
		private void cmdOK_Click(object sender, System.EventArgs e) {
			Html = getHtmlText();
			DialogResult = DialogResult.OK;
			// With DialogResult already OK, Closing skips the save prompt and only repeats the tab
			// switch.
			tabControl1.SelectedTab = tabPreview;
			Close();
		}

		/// <summary>
		/// Once the source tab has been edited, its text is the authority. Otherwise the editor's
		/// HTML is read back after local images have been copied into the site.
		/// </summary>
		private string getHtmlText() {
			// Source text is returned as typed. Image copying and marker-span conversion apply
			// only to editor output.
			if (srcChanged)
				return txtHtml.Text.Trim();
			ImageAddedX();
			// TextMode decides the form in which pinEdit.Text is returned; the spell check
			// switches it to Text, so it is reset here before each read.
			pinEdit.TextMode = pinEditWinFormControl.enTextMode.HTMLBody;
			// convertHtmlText turns marker spans back into placeholder tokens and strips the
			// edit-file paths, so the caller gets portable HTML.
			return convertHtmlText(pinEdit.Text).Trim();
		}

		private void cmdCancel_Click(object sender, System.EventArgs e) {
			DialogResult = DialogResult.Cancel;
			tabControl1.SelectedTab = tabPreview;
			Close();
		}

		/// <summary>
		/// Closing by the title bar reaches this with DialogResult None. The user is asked to save
		/// only when the HTML differs from the text the dialog opened with. Choosing Cancel keeps
		/// the form open; if the source was edited, that text is reloaded into the editor.
		/// </summary>
		private void frmPinEdit_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			// Both buttons set DialogResult before calling Close, so these results never reach the
			// prompt.
			if (DialogResult == DialogResult.Cancel || DialogResult == DialogResult.OK)
				tabControl1.SelectedTab = tabPreview;
			else {
				// Reading the HTML here may already copy local images and rewrite their src, even
				// if the user then answers No.
				string newHtml = getHtmlText();
				// getHtmlText trims but Html was stored untrimmed. An input such as " <p>x</p>"
				// with a leading space therefore counts as changed and triggers the prompt.
				if (Html.Equals(newHtml))
					tabControl1.SelectedTab = tabPreview;
				else {
					DialogResult dr = MessageBox.Show(this, "Do you want to save changes to the design", "Save Changes?", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
					if (dr == DialogResult.Cancel) {
						if (srcChanged)
							updateEditFile(txtHtml.Text);
						e.Cancel = true;
						return;
					}
					if (dr == DialogResult.Yes) {
						Html = newHtml;
						DialogResult = DialogResult.OK;
					}
					else
						DialogResult = DialogResult.Cancel;
					tabControl1.SelectedTab = tabPreview;
				}
			}
		}

		public void ImageAddedX() {
			if (uc_ws == null)
				return;
			PrinevikDBWebSite ws = uc_ws.WebSite;
			if (ws == null)
				return;
			foreach (HTMLImgClass imgTag in pinEdit.Document.images) {
				try {
					string src = imgTag.src;
					src = HttpUtility.UrlDecode(src);
					if (src.StartsWith(@"file:///")) {
						src = src.Substring(8);

						string fn = Path.GetFileName(src);
						string fileName =  PrinevikData.the.PreviewFolder + fn;
						try {
							// A failed copy is ignored; the src is still rewritten below.
							File.Copy(src, fileName, true);
						} 
						catch(Exception) {
						}

						fileName =  ws.DataDir + fn;
						try {
							File.Copy(src, fileName, true);
						} 
						catch(Exception) {
						}

						// Assigning src here changes the live document, so later reads of
						// pinEdit.Text carry the short name.
						imgTag.src = fn;
					}
				}
				catch(Exception ex) {
					Console.WriteLine(ex.Message);
				}


				try {
					string alt = imgTag.alt;
				    // When an image has no alt or title, the editor reports the text "undefined".
				    // That text is cleared, and then each attribute is filled from the other when
				    // it is empty.
				    if (alt == "undefined")
				    	imgTag.alt = alt = "";
				
					string ttl = imgTag.title;
				    if (ttl == "undefined")
				    	imgTag.title = ttl = "";
				
				    if (ttl == null || ttl.Length == 0)
				    	if (alt != null)
				        	imgTag.title = alt;
				    if (alt == null || alt.Length == 0)
				    	if (ttl != null)
					        imgTag.alt = ttl;
				}
				catch(Exception ex) {
			    	Console.WriteLine(ex.Message);
				}

		        // These lists are refreshed once per image, not once per call.
		        uc_ws.updateCboHeaderGraphic();
				uc_ws.updateFileList(null);
			}
		}

		/// <summary>
		/// Dispatches the string keys that the editor raises from its toolbar and events.
		/// HTML_CHANGED is ignored, and any key not handled here is shown in a message box.
		/// </summary>
		private void pinEdit_ButtonClick(string key) {
			if (key == "HTML_CHANGED")
				return;

			if (key == "IMAGE_CHANGED" || key == "IMAGE_ADDED")
				ImageAddedX();
			else if (key.StartsWith("CONTEXT_MENU_")) {
				// The text after the 13-character "CONTEXT_MENU_" prefix is the element tag, for
				// example "IMAGE:..." or "SPAN:script0000000042".
				setContextMenus(key.Substring(13) );
				// The cursor is converted to client coordinates because ContextMenu.Show places
				// the menu relative to the given control.
				Point p = this.PointToClient(System.Windows.Forms.Cursor.Position);
				contextMenu1.Show(this, p);
			}
			else if (key == "DO_SPELL_CHECK")
				doSpellCheck();
			else if (key == "HELP") {
				PrinevikData.the.TheMainForm.ShowHelp("TheButtonsintheDesignerWi");
			}
			else
				MessageBox.Show(key);
		}

		/// <summary>
		/// Caches the container's website in ws. A null container leaves ws null, and the preview
		/// with a menu option then fails on ws.
		/// </summary>
		public void setContextData(PrinevikPinEditContainer uc_ws) {
			this.uc_ws = uc_ws;
			if(uc_ws != null)
				this.ws = uc_ws.WebSite;

			updateMenus();
		}

		
		/// <summary>
		/// Pushes the website into the context handler and rebuilds its insert menus. The image
		/// browse handler calls this again so the new image shows up in the list.
		/// </summary>
		private void updateMenus() {
			contextHandler.WebSite = ws;
			contextHandler.rebuild();
		}

		/// <summary>
		/// With a selection, the MSHTML CreateLink command wraps the selected text. Otherwise a new
		/// anchor is inserted with the handler's default text. In both cases the URL is placed into
		/// the markup as given.
		/// </summary>
		private void ctxAddLink_Click(Object sender, PrinevikHtmlContextHandler.AddLinkEventArgs e) {
			string text = pinEdit.GetSelectedText();
			if (text != null && text.Length > 0) {
				pinEdit.Document.execCommand("CreateLink", false, e.Url);
			}
			else {
				string html = @"<a href=""" + e.Url + @""">" + e.DefaultText + @"</a>";
				
				pinEdit.InsertHtml(html);
			}
		}
		
		private void ctxAddCode_Click(Object sender, PrinevikHtmlContextHandler.AddCodeEventArgs e) {
			// Script tags in a snippet are turned into place marks before insertion, the same step
			// updateEditFile applies to loaded HTML. convertHtmlText can later find them by the
			// SCRIPT_PLACEMARK marker.
			string code = replaceScriptsWithPlaceMarks(e.Code);
			pinEdit.InsertHtml(code);
			return;
		}

	 
		private void ctxAddImage_Click(Object sender, PrinevikHtmlContextHandler.AddImageEventArgs2 e) {
			// The one alt text is written to both alt and title, matching what ImageAddedX
			// enforces when either is empty.
			string html = @"<img src=""" + e.Filename + 
				@""" border=""0"" alt=""" + e.AltText +	
				@""" title=""" + e.AltText + @""">";
			
			
			pinEdit.InsertHtml(html);
		}
		
		private void ctxImageBrowse_Click(Object sender, System.EventArgs e) {
			// addAnImage returns null when nothing was added. Otherwise the image is already in
			// the site before the alt prompt, so cancelling the prompt (null) skips only the
			// insertion.
			object f = uc_ws.addAnImage(null);
			if (f != null) {
				updateMenus();

				string altText = PrinevikInputBox.Show(
					this, 
					"Please enter the alt text for " + f,
					"Alt Text",
					"");
				if (altText == null)
					return;
				
				string html = @"<img src=""" + f + 
					@""" border=""0"" alt=""" + altText +	
					@""" title=""" + altText + @""">";
								
				pinEdit.InsertHtml(html);
			}
		}
		
		private void ctxOtherLink_Click(Object sender, System.EventArgs e) {
			// Hands the link dialog to the editor's own script function.
			pinEdit.Execute (@"editLink()");
		}
		
		/// <summary>
		/// Leaving design refreshes the source tab from the editor. The preview writes a separate
		/// file that wraps the HTML in a table carrying the page's size, padding and colours, and
		/// fills in the real navigation, footer and AdSense markup. Leaving the source tab after an
		/// edit reloads the editor.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e) {
			// Entering the source tab always reloads it from the editor. A pending source edit was
			// already pushed into the editor when the source tab was left.
			if (tabControl1.SelectedTab == tabSource) {
				pinEdit.TextMode = pinEditWinFormControl.enTextMode.HTMLBody;
				txtHtml.Text = convertHtmlText(pinEdit.Text);
			}
			else {
				if (tabControl1.SelectedTab == tabPreview) {
					// The preview uses its own file, so the edit file the design surface is loaded
					// from stays untouched.
					string fn = PrinevikData.the.PreviewFolder + "_editPreview.html";
					using (StreamWriter sw = new StreamWriter(fn, false, System.Text.Encoding.UTF8)) {
						sw.WriteLine(@"<body style='MARGIN: 10px'>");
						sw.WriteLine(@"<table height='");
						// Unset sizes arrive as empty strings and produce height='' and width='',
						// leaving the table unsized.
						sw.Write(height + @"' width='" + width + @"' cellpadding='0' cellspacing='0' border='0'>");
						sw.WriteLine(@"<tr>");
						sw.Write(@"<td background='" + bgImage + @"' bgcolor='" + 
							bgColor + @"' height='" + height +
							@"' width='" + width + @"' valign='top' style='FONT-SIZE: " + 
							fontSize + @"; PADDING: " + padding + @"; COLOR: " +
							fontColor + @"; FONT-FAMILY: " + font + @";'>");
						sw.WriteLine();

						string html = "";
						// When the source was edited, its raw text is previewed directly. It still
						// holds placeholder tokens, which the steps below replace.
						if (srcChanged)
							html = txtHtml.Text;
						else {
							pinEdit.TextMode = pinEditWinFormControl.enTextMode.HTMLBody;
							html = convertHtmlText(pinEdit.Text);
						}

						// Only the placeholder that matches the option is replaced, either with
						// the generated menu or with nothing, depending on the site design flag.
						// Other tokens pass through unchanged.
						switch (includeLinksMenuOption) {
							case PINEDIT_INCLUDE_MENU.LINKS:
								// ws is used without a null check, so the preview with a menu
								// option needs a website context.
								if (ws.SiteDesign.IncludeLinksOnLeft)
									html = html.Replace("<<LINKS_MENU>>", PrinevikPageGeneration.getNavBarHtml( ws, true, true, false, "NAVBAR_LEFT", ws.SiteDesign.NavBarSpacing, ws.SiteDesign.NavBarSubSpacing, ws.SiteDesign.NavBarBullet, ws.SiteDesign.NavBarSubBullet));
								else
									html = html.Replace("<<LINKS_MENU>>", "");
								break;
							case PINEDIT_INCLUDE_MENU.BODY_FOOTER:
								if (ws.SiteDesign.IncludeBodyFooterPageLinks)
									html = html.Replace("<<BODY_FOOTER_MENU>>", PrinevikPageGeneration.getBaseLinksHtml(ws, true, true, true, false));
								else
									html = html.Replace("<<BODY_FOOTER_MENU>>", "");
								break;
							case PINEDIT_INCLUDE_MENU.PAGE_FOOTER:
								if (ws.SiteDesign.IncludeFooterPageLinks)
									html = html.Replace("<<PAGE_FOOTER_MENU>>", PrinevikPageGeneration.getBaseLinksHtml(ws, true, true, false, false));
								else
									html = html.Replace("<<PAGE_FOOTER_MENU>>", "");
								break;
						}

						// Each AdSense tag is replaced by its live script, whereas the editor
						// shows a sized marker span for the same tag.
						if (allowAdSense && uc_ws != null && uc_ws.WebSite != null) {
							foreach (PrinevikDBAdSense adSense in uc_ws.WebSite.AdSenses) {
								string ph = adSense.Tag;
								string ss = adSense.Script(true);
								html = html.Replace(ph, ss);
							}
						}

						sw.WriteLine(html);
						sw.WriteLine(@"</td>");
						sw.WriteLine(@"</tr>");
						sw.WriteLine(@"</table>");
						sw.WriteLine(@"</body>");
					}
					xpnlPreview.FilePath = fn;
					xpnlPreview.refreshPage();
				}
				// Runs for every tab except source, including the design tab. Any pending source
				// edit is written back and srcChanged is cleared.
				if (srcChanged)
					updateEditFile(txtHtml.Text);
			}
		}

		/// <summary>
		/// Returns "" for null. Otherwise it strips editor paths and restores placeholders,
		/// reversing updateEditFile.
		/// </summary>
		private string convertHtmlText(string text) {
			if (text == null)
				return "";


			// Strips the edit file path, the preview folder URL and the edit file name that the
			// editor puts in front of relative links and images, so the returned HTML holds plain
			// relative names.
			text = text.Replace(editFilePath, "");
			text = text.Replace(PrinevikData.the.PreviewFolderUrl, "");
			text = text.Replace(Path.GetFileName(editFilePath), "");

			// Scans every "<SPAN " block and swaps the editor-only marker spans back into
			// placeholder tokens. Each test only counts a keyword that appears before the span's
			// first '>', so it must sit in the tag's attributes, not in its inner text.
			for(int i = text.IndexOf("<SPAN "); i > -1; i = text.IndexOf("<SPAN ", i+1)) {
				// ee is the absolute index of the next closing tag. jj is the distance from the
				// span start to the end of its opening tag, which bounds where each keyword may
				// appear.
				int ee = text.IndexOf("</SPAN>", i);
				int jj = text.IndexOf(">", i) - i;
				// If a span has no closing tag, the rest of the text is returned unscanned.
				if (ee == -1)
					return text.Trim();
				// The span runs from "<SPAN " through its "</SPAN>", so a nested span is cut at
				// the first closing tag.
				string span = text.Substring(i, (ee - i) + "</SPAN>".Length);
				string replace = null;
				
				if (span.IndexOf("SCRIPT_PLACEMARK") > -1 && span.IndexOf("SCRIPT_PLACEMARK") < jj ) {
					int j = span.IndexOf("SCRIPT_PLACEMARK");

					if (j > -1) {
						// Takes the 12 characters that follow "SCRIPT_PLACEMARK" (16 characters
						// long); the span must contain that many characters after the marker, or
						// Substring throws.
						string s2 = span.Substring(j+16,12);
						replace = uc_PinEdit2.getScriptForPlaceMark(s2);
					}
				}
				else if (span.IndexOf(@"links") > -1 && span.IndexOf(@"links") < jj )
					switch (includeLinksMenuOption) {
						case PINEDIT_INCLUDE_MENU.LINKS:
							replace = "<<LINKS_MENU>>";
							break;	
						case PINEDIT_INCLUDE_MENU.BODY_FOOTER:
							replace = "<<BODY_FOOTER_MENU>>";
							break;	
						case PINEDIT_INCLUDE_MENU.PAGE_FOOTER:
							replace = "<<PAGE_FOOTER_MENU>>";
							break;
					}
				else if (span.IndexOf(@"script") > -1 && span.IndexOf(@"script") < jj ) {
					int j = span.IndexOf(@"script");

					if (j > -1) {
						// Takes the 10 characters after "script", which match the D10 key written
						// by updateEditFile. For key 42 the id is "script0000000042" and the
						// result is "<<SCRIPT_0000000042>>".
						string s2 = span.Substring(j+6,10);
						replace = "<<" + "SCRIPT_" + @"<<SCRIPT_ID>>>>".Replace("<<SCRIPT_ID>>", s2);
					}
				}

				else if (span.IndexOf(@"adsense") > -1 && span.IndexOf(@"adsense") < jj ) {
					int j = span.IndexOf(@"adsense");

					if (j > -1) {
						// Same scheme for "adsense": 7 characters of prefix, then a 10-digit key,
						// giving "<<ADSENSE_0000000042>>" for key 42.
						string s2 = span.Substring(j+7,10);
						replace = "<<" + "ADSENSE_" + @"<<ADSENSE_ID>>>>".Replace("<<ADSENSE_ID>>", s2);
					}
				}

				if (replace != null) {
					// The span is swapped in place, and the next search starts from i+1 in the new
					// text, so a placeholder shorter than the span does not skip the next span.
					text = text.Remove(i, (ee - i) + "</SPAN>".Length);
					text = text.Insert(i, replace);
				}
			}

			return text.Trim();
		}

		/// <summary>
		/// The spell check runs against the hidden rtbSpell, which holds plain text from the
		/// editor. The replacements are carried back through the WordChanged event.
		/// </summary>
		private void doSpellCheck() {
			// Switching TextMode to Text makes pinEdit.Text return plain text. getHtmlText and the
			// tab handler set it back to HTMLBody before they read HTML.
			try {
				pinEdit.TextMode = pinEditWinFormControl.enTextMode.Text;
				rtbSpell.Text = pinEdit.Text;
				rtbSpell.Focus();
				// The caret goes to the start so the check begins at the first word.
				rtbSpell.Select(0, 0);


				// The dictionary path is set just before each check rather than at design time,
				// where it is null.
				rapidSpellDialog1.DictFilePath = PrinevikData.the.SpellCheckDictPath;
				rapidSpellDialog1.Check();
			}
			catch (Exception ex) {
				Console.WriteLine(ex.Message);
				Console.WriteLine(ex.Source);
				Console.WriteLine(ex.StackTrace);
			}
		}

		private void rapidSpellDialog1_SpellCheckFinished(object sender, Keyoti.RapidSpell.Event.SpellCheckEventArgs e) {
			try {
				// Clears the selection that rtbSpell_SelectionChanged left in the editor while
				// words were being shown.
				pinEdit.Document.selection.empty();
			}
			catch (Exception ex) {ex.ToString();}
		}

		/// <summary>
		/// Replaces the word in the editor range selected by the last rtbSpell selection. For
		/// "Change All", the range is moved back by the whole text length and every match is
		/// replaced; flag 2 is the MSHTML whole-word match.
		/// </summary>
		private void rapidSpellDialog1_WordChanged(object sender, Keyoti.RapidSpell.Event.WordChangedEventArgs e) {
			try {
				// The trimmed comparison stops a replacement from landing on a range that no
				// longer holds the flagged word.
				if (m_objCurrentRange.text.Trim() == e.BadWord.Word.Trim())
					m_objCurrentRange.text = e.Replacement;

				if (e.All) {
					IHTMLTxtRange range = (IHTMLTxtRange)pinEdit.Document.selection.createRange();
					// Moving the start back by the full plain-text length reaches the start of the
					// document from any caret position.
					range.moveStart("character", rtbSpell.TextLength * -1);
					while (range.findText(e.BadWord.Word, rtbSpell.TextLength, 2)) {
						range.text = e.Replacement;
					}
				}
			}
			catch (Exception ex) {ex.ToString();}
		}

		/// <summary>
		/// Mirrors the spell dialog's selection in the hidden text box onto the editor by character
		/// offset. If the offsets drift, for example because of markup, it falls back to a text
		/// search.
		/// </summary>
		private void rtbSpell_SelectionChanged(object sender, System.EventArgs e) {
			try {
				IHTMLTxtRange range = (IHTMLTxtRange)pinEdit.Document.selection.createRange();
				// An empty selection leaves m_objCurrentRange pointing at the last mirrored word.
				if (rtbSpell.SelectedText != "") {
					// move collapses the range and shifts it back to the document start. The start
					// and end are then pushed forward, so selection start 10 with length 5 covers
					// plain-text characters 10 to 14.
					range.move("character", rtbSpell.TextLength * -1);
					range.moveStart("character", rtbSpell.SelectionStart);
					range.moveEnd("character", rtbSpell.SelectionLength);
					range.select();

					if (range.text != rtbSpell.SelectedText)
						if (range.findText(rtbSpell.SelectedText, rtbSpell.TextLength, 2))
							range.select();

					m_objCurrentRange = range;
				}
			}
			catch (Exception ex) {ex.ToString();}
		}

		/// <summary>
		/// Writes the HTML to the edit file inside a body that carries the page's colours and font,
		/// turns placeholder tokens into the marker spans that convertHtmlText reverses, then loads
		/// the file into the editor. The two methods must stay symmetric, or placeholders will be
		/// lost on a round trip.
		/// </summary>
		private void updateEditFile(string html) {

			// The file is overwritten (append is false) and written as UTF-8, the same encoding
			// the preview file uses.
			using (StreamWriter sw = new StreamWriter(editFilePath, false, System.Text.Encoding.UTF8)) {
				sw.Write(@"<body bgcolor=");
				// Stored colours go through CssColorName before they become body attributes.
				sw.Write(PrinevikPageGeneration.CssColorName(bgColor));
				sw.Write(@" background=""" + bgImage + "\"" );
				sw.Write(@" text=");
				sw.Write(PrinevikPageGeneration.CssColorName(fontColor));
				sw.Write(@" style=""FONT-FAMILY: " + font + "; FONT-SIZE: " + fontSize + "; MARGIN: " + padding + ";\">");
				sw.WriteLine();
				if (html == null)
					html = "";
				else {
						// Only the token that matches the option becomes a links span. Both footer
						// kinds use the same span, which convertHtmlText maps back by the option
						// rather than by the span's text.
						switch (includeLinksMenuOption) {
						case PINEDIT_INCLUDE_MENU.LINKS:
							html = html.Replace("<<LINKS_MENU>>", LINKS_MENU[0]);
							break;	
						case PINEDIT_INCLUDE_MENU.BODY_FOOTER:
							html = html.Replace("<<BODY_FOOTER_MENU>>", LINKS_MENU[1]);
							break;	
						case PINEDIT_INCLUDE_MENU.PAGE_FOOTER:
							html = html.Replace("<<PAGE_FOOTER_MENU>>", LINKS_MENU[1]);
							break;
					}

					// Without a website context, script and AdSense tokens stay as literal text in
					// the editor.
					if (uc_ws != null && uc_ws.WebSite != null) {
						foreach (PrinevikDBScript script in uc_ws.WebSite.Scripts) {
							// The placeholder needs the same 10-digit zero-padded key ("D10") that
							// convertHtmlText reads back as exactly 10 characters.
							string ph = @"<<" + "SCRIPT_" + @"<<SCRIPT_ID>>>>".Replace("<<SCRIPT_ID>>", script.KeyTable.ToString("D10"));
							// The span template receives the same zero-padded key as the token,
							// plus the script's name for display.
							string ss = uc_PinEdit2.SCRIPT_SPAN.Replace("<<SCRIPT_ID>>", script.KeyTable.ToString("D10"));
							ss = ss.Replace("<<SCRIPT_NAME>>", script.ScriptName);
							html = html.Replace(ph, ss);
						}
						foreach (PrinevikDBAdSense adSense in uc_ws.WebSite.AdSenses) {
							// The AdSense token is the record's own Tag. Its marker span carries
							// the record's height, width and float style, so the design view
							// reserves the right space.
							string ph = adSense.Tag;
							string ss = uc_PinEdit2.ADSENSE_SPAN.Replace("<<ADSENSE_ID>>", adSense.KeyTable.ToString("D10"));
							ss = ss.Replace("<<ADSENSE_HEIGHT>>", adSense.Height);
							ss = ss.Replace("<<ADSENSE_WIDTH>>", adSense.Width);
							ss = ss.Replace("<<ADSENSE_FLOAT_STYLE>>", adSense.getFloatStyle());
							html = html.Replace(ph, ss);
						}
					}
				}
				// This runs even when html was null, so an empty document still reaches the editor
				// as an empty string.
				html = replaceScriptsWithPlaceMarks(html);

				sw.WriteLine(html);
				sw.WriteLine(@"</body>");
			}
			// The editor only reloads from the file after the file has been fully written and
			// closed by the using block.
			pinEdit.File = editFilePath;
			pinEdit.Execute("setRelPath('file:///" + PrinevikData.the.PreviewFolder.Replace(" ", "%20").Replace(@"\", @"/") + "')");
			// The editor now holds the source text, so later reads take it from the editor again.
			srcChanged = false;
		}

		/// <summary>
		/// Whitespace-only input also becomes "", so the shared helper only ever sees real content.
		/// </summary>
		private string replaceScriptsWithPlaceMarks(string html) {
			if (html == null || html.Trim().Length == 0)
				return "";

			return uc_PinEdit2.replaceScriptsWithPlaceMarks(html);
		}


		private void setContextMenus(string tag) {
			// The shared menu items are built on first use only, so the links item reflects
			// includeLinksMenuOption as it stood at that moment. When that option is NONE,
			// ctxInsertLinksTable stays null, and it is only added when the option is not NONE.
			if (ctxImageProperties == null) {
				ctxImageProperties = new MenuItem("Image Properties...", new EventHandler(ctx_Click));
				ctxDivProperties = new MenuItem("Div Properties...", new EventHandler(ctx_Click));
				ctxPProperties = new MenuItem("Paragraph Properties...", new EventHandler(ctx_Click));
				ctxAnchorProperties = new MenuItem("Anchor Properties...", new EventHandler(ctx_Click));
				ctxLinkProperties = new MenuItem("Link Properties...", new EventHandler(ctx_Click));
				ctxFormProperties = new MenuItem("Form Properties...", new EventHandler(ctx_Click));
				ctxTableProperties = new MenuItem("Table Properties...", new EventHandler(ctx_Click));
				ctxCellProperties = new MenuItem("Cell Properties...", new EventHandler(ctx_Click));
				ctxRemoveAnchor = new MenuItem("Remove Anchor", new EventHandler(ctx_Click));
				ctxRemoveForm = new MenuItem("Remove Form", new EventHandler(ctx_Click));
				ctxInputProperties = new MenuItem("Input Properties...", new EventHandler(ctx_Click));
				ctxTextAreaProperties = new MenuItem("TextArea Properties...", new EventHandler(ctx_Click));
				ctxSelectProperties = new MenuItem("Select Properties...", new EventHandler(ctx_Click));
				ctxINSERTROWB = new MenuItem("Insert row before", new EventHandler(ctx_Click));
				ctxINSERTROWA = new MenuItem("Insert row after", new EventHandler(ctx_Click));
				ctxDELETEROW = new MenuItem("Delete row", new EventHandler(ctx_Click));
				ctxINSERTCOLB = new MenuItem("Insert column before", new EventHandler(ctx_Click));
				ctxINSERTCOLA = new MenuItem("Insert column after", new EventHandler(ctx_Click));
				ctxDELETECOL = new MenuItem("Delete column", new EventHandler(ctx_Click));
				ctxMERGECELL = new MenuItem("Merge cell", new EventHandler(ctx_Click));
				ctxDIVIDECELL = new MenuItem("Divide cell", new EventHandler(ctx_Click));
				if (includeLinksMenuOption == PINEDIT_INCLUDE_MENU.LINKS)
					ctxInsertLinksTable = new MenuItem("Insert Navigation Links", new EventHandler(ctx_Click));
				else if (includeLinksMenuOption != PINEDIT_INCLUDE_MENU.NONE)
					ctxInsertLinksTable = new MenuItem("Insert Footer Links", new EventHandler(ctx_Click));
				ctxDoCut = new MenuItem("Cut", new EventHandler(ctx_Click));
				ctxDoCopy = new MenuItem("Copy", new EventHandler(ctx_Click));
				ctxDoPaste = new MenuItem("Paste", new EventHandler(ctx_Click));
				ctxScriptTemplates = new MenuItem("Script Wizard");
				// The script wizard submenu is filled once by the script forms helper, with the
				// container and this editor.
				PrinevikScriptEntryForms.getScriptMenu(ctxScriptTemplates, uc_ws, pinEdit);
				ctxHtmlElements = new MenuItem("Design Wizards");
				// The design wizard submenu captures bgColor, font and fontSize as they stand on
				// first use.
				PrinevikHtmlElementEntryForms.getHtmlElementMenu(ctxHtmlElements, uc_ws, this, bgColor, font, fontSize);
			}

			// The menu is rebuilt for each popup; the tag's prefix chooses the items.
			contextMenu1.MenuItems.Clear();

			if (tag.StartsWith("IMAGE:")) {
				contextMenu1.MenuItems.Add(ctxImageProperties);
				contextMenu1.MenuItems.Add("-");
			}
			else if (tag.StartsWith("BODY:")
				|| tag.StartsWith("FONT:")
				|| tag.StartsWith("B:")
				|| tag.StartsWith("I:")
				|| tag.StartsWith("STRONG:")
				|| tag.StartsWith("U:")
				|| tag.StartsWith("EM:")
				) {
				contextMenu1.MenuItems.Add(ctxHtmlElements);
				contextMenu1.MenuItems.Add(mnuInsertCode);
				contextMenu1.MenuItems.Add("-");

				if (includeLinksMenuOption != PINEDIT_INCLUDE_MENU.NONE) {
					contextMenu1.MenuItems.Add(ctxInsertLinksTable);
					contextMenu1.MenuItems.Add("-");
				}
				contextMenu1.MenuItems.Add(ctxScriptTemplates);
				// The AdSense insert item is shown only when this fragment allows it and at least
				// one AdSense account exists.
				if (allowAdSense && PrinevikDBAdSenseAccount.AdSenseAccounts.Count > 0)
					contextMenu1.MenuItems.Add(mnuAdSense2);
				contextMenu1.MenuItems.Add(mnuInsertImage);
			}
			else if (tag.StartsWith("DIV:")) {
				contextMenu1.MenuItems.Add(ctxDivProperties);
				contextMenu1.MenuItems.Add("-");
			
				contextMenu1.MenuItems.Add(ctxHtmlElements);
				contextMenu1.MenuItems.Add(mnuInsertCode);
				contextMenu1.MenuItems.Add("-");

				if (includeLinksMenuOption != PINEDIT_INCLUDE_MENU.NONE) {
					contextMenu1.MenuItems.Add(ctxInsertLinksTable);
					contextMenu1.MenuItems.Add("-");
				}
				contextMenu1.MenuItems.Add(ctxScriptTemplates);
				if (allowAdSense && PrinevikDBAdSenseAccount.AdSenseAccounts.Count > 0)
					contextMenu1.MenuItems.Add(mnuAdSense2);
				contextMenu1.MenuItems.Add(mnuInsertImage);
			}
			else if (tag.StartsWith("SPAN:")) {
				// For a marker span, the id follows "SPAN:". "script" takes 6 characters plus one
				// more and "adsense" takes 7 plus one more; the remainder must parse as an
				// integer, or int.Parse throws.
				string id = tag.Substring(5);
				if (id.StartsWith("script")) {
					id = id.Substring(7);
					int key = int.Parse(id);
					// A new item is built for each popup because it carries this span's key, and
					// the menu then holds only that item.
					ScriptMenuItem mi = new ScriptMenuItem(key, uc_ws);
					contextMenu1.MenuItems.Add(mi);
					return;
				}
				if (id.StartsWith("adsense")) {
					id = id.Substring(8);
					int key = int.Parse(id);
					AdSenseMenuItem mi = new AdSenseMenuItem(key, uc_ws, this, bgColor);
					contextMenu1.MenuItems.Add(mi);
					return;
				}
				// A span that is neither a script nor an AdSense marker gets the same insert items
				// as body text.
				contextMenu1.MenuItems.Add(ctxHtmlElements);
				contextMenu1.MenuItems.Add(mnuInsertCode);
				contextMenu1.MenuItems.Add("-");

				if (includeLinksMenuOption != PINEDIT_INCLUDE_MENU.NONE) {
					contextMenu1.MenuItems.Add(ctxInsertLinksTable);
					contextMenu1.MenuItems.Add("-");
				}
				contextMenu1.MenuItems.Add(ctxScriptTemplates);
				if (PrinevikDBAdSenseAccount.AdSenseAccounts.Count > 0 && allowAdSense)
					contextMenu1.MenuItems.Add(mnuAdSense2);
				contextMenu1.MenuItems.Add(mnuInsertImage);
			}
			else if (tag.StartsWith("P:")) {
				contextMenu1.MenuItems.Add(ctxPProperties);
				contextMenu1.MenuItems.Add("-");
			
				contextMenu1.MenuItems.Add(ctxHtmlElements);
				contextMenu1.MenuItems.Add(mnuInsertCode);
				contextMenu1.MenuItems.Add("-");

				if (includeLinksMenuOption != PINEDIT_INCLUDE_MENU.NONE) {
					contextMenu1.MenuItems.Add(ctxInsertLinksTable);
					contextMenu1.MenuItems.Add("-");
				}
				contextMenu1.MenuItems.Add(ctxScriptTemplates);
				if (allowAdSense && PrinevikDBAdSenseAccount.AdSenseAccounts.Count > 0)
					contextMenu1.MenuItems.Add(mnuAdSense2);
				contextMenu1.MenuItems.Add(mnuInsertImage);
			}
			else if (tag.StartsWith("ANCHOR:")) {
				contextMenu1.MenuItems.Add(ctxRemoveAnchor);
				contextMenu1.MenuItems.Add(ctxAnchorProperties);
				contextMenu1.MenuItems.Add("-");
			}
			else if (tag.StartsWith("FORM:")) {
				contextMenu1.MenuItems.Add(ctxRemoveForm);
				contextMenu1.MenuItems.Add(ctxFormProperties);
				contextMenu1.MenuItems.Add("-");
			}
			else if (tag.StartsWith("INPUT:")) {
				contextMenu1.MenuItems.Add(ctxInputProperties);
				contextMenu1.MenuItems.Add("-");
			}
			else if (tag.StartsWith("SELECT:")) {
				contextMenu1.MenuItems.Add(ctxSelectProperties);
				contextMenu1.MenuItems.Add("-");
			}
			else if (tag.StartsWith("TEXTAREA:")) {
				contextMenu1.MenuItems.Add(ctxTextAreaProperties);
				contextMenu1.MenuItems.Add("-");
			}
			else if (tag.StartsWith("TABLE:")) {
				contextMenu1.MenuItems.Add(ctxTableProperties);
				contextMenu1.MenuItems.Add("-");
			}
			else if (tag.StartsWith("TD:")) {
				contextMenu1.MenuItems.Add(ctxCellProperties);
				contextMenu1.MenuItems.Add("-");

				contextMenu1.MenuItems.Add(ctxHtmlElements);
				contextMenu1.MenuItems.Add(mnuInsertCode);
				contextMenu1.MenuItems.Add("-");

				contextMenu1.MenuItems.Add(ctxINSERTROWB);
				contextMenu1.MenuItems.Add(ctxINSERTROWA);
				contextMenu1.MenuItems.Add(ctxDELETEROW);
				contextMenu1.MenuItems.Add("-");
				contextMenu1.MenuItems.Add(ctxINSERTCOLB);
				contextMenu1.MenuItems.Add(ctxINSERTCOLA);
				contextMenu1.MenuItems.Add(ctxDELETECOL);
				contextMenu1.MenuItems.Add("-");
				contextMenu1.MenuItems.Add(ctxMERGECELL);
				contextMenu1.MenuItems.Add(ctxDIVIDECELL);
				contextMenu1.MenuItems.Add("-");

				if (includeLinksMenuOption != PINEDIT_INCLUDE_MENU.NONE) {
					contextMenu1.MenuItems.Add(ctxInsertLinksTable);
					contextMenu1.MenuItems.Add("-");
				}
				contextMenu1.MenuItems.Add(ctxScriptTemplates);
				if (allowAdSense && PrinevikDBAdSenseAccount.AdSenseAccounts.Count > 0)
					contextMenu1.MenuItems.Add(mnuAdSense2);
				contextMenu1.MenuItems.Add(mnuInsertImage);
			}
			else if (tag.StartsWith("A:")) {
				contextMenu1.MenuItems.Add(ctxLinkProperties);

				// Link menus return early, so they get no insert or clipboard items.
				return;
			}
			else
				Console.WriteLine(tag );

			// Every branch that does not return ends with Insert Link and the editor clipboard
			// commands.
			contextMenu1.MenuItems.Add(mnuInsertPage);

			contextMenu1.MenuItems.Add("-");

			contextMenu1.MenuItems.Add(ctxDoCut);
			contextMenu1.MenuItems.Add(ctxDoCopy);
			contextMenu1.MenuItems.Add(ctxDoPaste);
		}
		
		/// <summary>
		/// Dispatches on the clicked item by reference. The numbers passed to editProperties are
		/// pinEdit dialog selectors; the text-area item deliberately reuses the input selector.
		/// </summary>
		private void ctx_Click (Object sender, System.EventArgs e) {
			if (sender == ctxInsertLinksTable) {
				// LINKS_MENU[0] is only the starting value; the switch picks the span that matches
				// the option.
				string code = LINKS_MENU[0];
				switch (includeLinksMenuOption) {
						case PINEDIT_INCLUDE_MENU.NONE:
							return;
						case PINEDIT_INCLUDE_MENU.LINKS:
							code = LINKS_MENU[0];
							break;	
						case PINEDIT_INCLUDE_MENU.BODY_FOOTER:
							code = LINKS_MENU[1];
							break;	
						case PINEDIT_INCLUDE_MENU.PAGE_FOOTER:
							code = LINKS_MENU[1];
							break;	
				}

				pinEdit.InsertHtml(code);
			}
			else if (sender == ctxImageProperties) {
				pinEdit.Execute(@"editProperties(3)");
			}
			else if (sender == ctxDivProperties) {
				pinEdit.Execute(@"editProperties(5)");
			}
			else if (sender == ctxPProperties) {
				pinEdit.Execute(@"editProperties(7)");
			}
			else if (sender == ctxAnchorProperties) {
				pinEdit.Execute(@"editProperties(8)");
			}
			else if (sender == ctxLinkProperties) {
				pinEdit.Execute(@"editLink()");
			}
			else if (sender == ctxFormProperties) {
				pinEdit.Execute(@"editProperties(9)");
			}
			else if (sender == ctxRemoveAnchor) {
				pinEdit.Execute(@"__editRemoveAnchor()");
			}
			else if (sender == ctxRemoveForm) {
				pinEdit.Execute(@"__editRemoveForm()");
			}
			else if (sender == ctxTableProperties) {
				pinEdit.Execute(@"editProperties(0)");
			}
			else if (sender == ctxCellProperties) {
				pinEdit.Execute(@"editProperties(2)");
			}
			else if (sender == ctxInputProperties) {
				pinEdit.Execute(@"editProperties(10)");
			}
			else if (sender == ctxTextAreaProperties) {
				pinEdit.Execute(@"editProperties(10)");
			}
			else if (sender == ctxSelectProperties) {
				pinEdit.Execute(@"editProperties(11)");
			}
			else if (sender == ctxINSERTROWB) {
				pinEdit.Execute("__editInsertRow(0)");
			}
			else if (sender == ctxINSERTROWA) {
				pinEdit.Execute("__editInsertRow(1)");
			}
			else if (sender == ctxDELETEROW) {
				pinEdit.Execute("__editDeleteRow()");
			}
			else if (sender == ctxINSERTCOLB) {
				pinEdit.Execute("__editInsertColumn(0)");
			}
			else if (sender == ctxINSERTCOLA) {
				pinEdit.Execute("__editInsertColumn(1)");
			}
			else if (sender == ctxDELETECOL) {
				pinEdit.Execute("__editDeleteColumn()");
			}
			else if (sender == ctxMERGECELL) {
				pinEdit.Execute("__editMergeCell()");
			}
			else if (sender == ctxDIVIDECELL) {
				pinEdit.Execute("__editDivideCell()");
			}
			else if (sender == ctxDoCopy) {
				// Clipboard actions go through the editor control, not through a text box.
				pinEdit.EditCopy();
			}
			else if (sender == ctxDoCut) {
				pinEdit.EditCut();
			}
			else if (sender == ctxDoPaste) {
				pinEdit.EditPaste();
			}
			else {
				// Any other sender is only logged; this includes the menus passed in from the
				// handler, which it handles itself.
				Console.WriteLine(sender.ToString());
			}
		}

		/// <summary>
		/// Only typing while the box has focus marks the source as edited. Text set by code when
		/// the tab is switched does not.
		/// </summary>
		private void txtHtml_TextChanged(object sender, System.EventArgs e) {
			if (txtHtml.Focused)
				srcChanged = true;
		}

		/// <summary>
		/// The find dialog is created on the first key press that is not Ctrl+A and then reused.
		/// Ctrl+H always marks the source as edited, even when nothing is replaced.
		/// </summary>
		private void txtHtml_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e) {
			
			// Ctrl+A selects the whole source and is marked handled, so no other key logic runs
			// for it.
			if (e.Control && e.KeyCode == System.Windows.Forms.Keys.A) {
				txtHtml.SelectAll();
				e.Handled = true;
			}
			else {
				if (e.Control && e.KeyCode == System.Windows.Forms.Keys.H) {
					if (gfrm == null)
						gfrm = new frmFindReplace();
					gfrm.StartBox = txtHtml;
					gfrm.ShowDialog(this);
					srcChanged = true;
				}
				// The find dialog belongs to this form and searches txtHtml.
				if (frm == null) {
					frm = new frmFind();
					frm.TheTextBox = txtHtml;
					frm.Owner = this.FindForm();
				}
				if (e.Control && e.KeyCode == System.Windows.Forms.Keys.F) {
					frm.Show();
				}
				else if (e.KeyCode == System.Windows.Forms.Keys.F3) {
					frm.doF3Search( );
				}
			}
		}

		private void contextMenu2_Popup(object sender, System.EventArgs e) {
			// Paste is enabled only when the clipboard holds text, and Cut and Copy only when
			// something is selected.
			ctxPasteSource.Enabled = txtHtml.CanPaste(DataFormats.GetFormat(DataFormats.Text));
			ctxCutSource.Enabled = ctxCopySource.Enabled = txtHtml.SelectionLength > 0;
		}

		private void ctxCutSource_Click(object sender, System.EventArgs e) {
			txtHtml.Cut();
		}

		private void ctxCopySource_Click(object sender, System.EventArgs e) {
			txtHtml.Copy();
		}

		private void ctxPasteSource_Click(object sender, System.EventArgs e) {
			txtHtml.Paste();
		}

		private void frmPinEdit_Load(object sender, System.EventArgs e) {
			frmLoading.HideMessage();
		}

		void contextHandler_AddAdSense_Clicked(object sender, PrinevikHtmlContextHandler.AddAdSenseEventArgs e) {
			// The new AdSense block is inserted into the editor, and the handler is flagged to
			// rebuild so its AdSense menu lists the new entry.
			frmAdSense.createNewAdSenseX(uc_ws, pinEdit, e.AdSensePreset, bgColor);
			ContextHandler.AdsenseRebuildNeeded = true;
		}
	}
}
