/*
 * Hosts a web browser control that loads an HTML editor page and drives it through JScript, plus a
 * second browser used only for print preview. Commands go out through Execute and similar helpers,
 * which run script in the page window and do nothing until m_isLoaded is set. Events come back as
 * page title changes of the form ":COMMAND", which browser_TitleChange turns into host actions or
 * public events. Load sets m_bLoadDone, and the Resize pass that follows builds a query string
 * from the stored properties and navigates to editor/pinEdit.html. Values cross over through the
 * hidden page element __editData: the host writes it and calls a page function, or a script stores
 * a result there and the host reads it back.
 */
namespace Solberix.Components.Desktop.pinEdit
{
    public partial class pinEditWinFormControl: System.Windows.Forms.UserControl
	{
		[System.Runtime.CompilerServices.AccessedThroughProperty("BrowserPreview")]
		private AxSHDocVw.AxWebBrowser _BrowserPreview;
		/// <summary>
		/// Backing delegates for the public events below; each stays null until a handler is added,
		/// which is why every raise site checks for null first.
		/// </summary>
		private ListStylesEventHandler ListStylesEvent;
		private ReadyEventHandler ReadyEvent;
		private ToolbarUpdateEventHandler ToolbarUpdateEvent;
		
		private EditorChangedEventHandler EditorChangedEvent;
		
		private EditorMouseDownEventHandler EditorMouseDownEvent;
		
		private ButtonClickEventHandler ButtonClickEvent;
		
		public event ReadyEventHandler Ready
		{
			add
			{
				ReadyEvent += value;
			}
			remove
			{
				ReadyEvent -= value;
			}
		}
		
		public event ButtonClickEventHandler ButtonClick
		{
			add
			{
				ButtonClickEvent += value;
			}
			remove
			{
				ButtonClickEvent -= value;
			}
		}
		
		public event EditorMouseDownEventHandler EditorMouseDown
		{
			add
			{
				EditorMouseDownEvent += value;
			}
			remove
			{
				EditorMouseDownEvent -= value;
			}
		}
		
		public event EditorChangedEventHandler EditorChanged
		{
			add
			{
				EditorChangedEvent += value;
			}
			remove
			{
				EditorChangedEvent -= value;
			}
		}
		
		public event ToolbarUpdateEventHandler ToolbarUpdate
		{
			add
			{
				ToolbarUpdateEvent += value;
			}
			remove
			{
				ToolbarUpdateEvent -= value;
			}
		}
		
		public event ListStylesEventHandler ListStyles
		{
			add
			{
				ListStylesEvent += value;
			}
			remove
			{
				ListStylesEvent -= value;
			}
		}

		/// <summary>
		/// Resize and Load are hooked before anything else, and the fields are set directly rather
		/// than through the property setters. As a result no script is sent to the page during
		/// construction, and Execute would ignore it anyway because m_isLoaded starts false.
		/// </summary>
		public pinEditWinFormControl()
		{
			Resize += pinEditControl_Resize;
            Load += pinEditControl_Load;
			
			m_sText = "";
			m_sStyle = DEFAULT_STYLE;
			m_sLanguage = DEFAULT_LANGUAGE;
			m_isLoaded = false;
			m_sLastEvent = "";
			m_sLastEventDate = Microsoft.VisualBasic.DateAndTime.Now;
			m_textmode = enTextMode.HTML;
			m_sToolbar = "";
			m_bIsBR = DEFAULT_BR;
			m_sInstallPath = "";
			m_bLoadDone = false;
			m_bEditorFound = false;
			
			//Set defaults here. When added to the form, properties will be stored in the Designer inner code by CodeDom
			m_enHtmlMode = enHtmlMode.body;
			m_enReturnMode = enReturnMode.BR;
			m_sFile = "";
			m_bMenu = true;
			m_enToolbarConfig = enToolbarConfiguration.External;
			m_enStartMode = enMode.Edit;
			m_bAutofocus = false;
			m_bHierarchyBar = true;
			
			//This call is required by the Windows Form Designer.
			InitializeComponent();
			
			if (DesignMode)
			{
                browser.Enabled = false;
            }
		}
		
		//UserControl overrides dispose to clean up the component list.
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
        /// <summary>
        /// The setter moves the TitleChange handler from the old instance to the new one. Assigning
        /// the browser in InitializeComponent is what connects the page-to-host command channel.
        /// </summary>
        internal virtual AxSHDocVw.AxWebBrowser browser
		{
			get
			{
				return _browser;
			}
			set
			{
				if (_browser != null)
				{
					_browser.TitleChange -= browser_TitleChange;
				}
				_browser = value;
				if (_browser != null)
				{
					_browser.TitleChange += browser_TitleChange;
				}
			}
		}
		
		/// <summary>
		/// The NavigateComplete2 handler follows the instance in the same way, so each completed
		/// preview navigation triggers the print preview.
		/// </summary>
		internal virtual AxSHDocVw.AxWebBrowser BrowserPreview
		{
			get
			{
				return _BrowserPreview;
			}
			set
			{
				if (_BrowserPreview != null)
				{
					_BrowserPreview.NavigateComplete2 -= BrowserPreview_NavigateComplete2;
				}
				_BrowserPreview = value;
				if (_BrowserPreview != null)
				{
					_BrowserPreview.NavigateComplete2 += BrowserPreview_NavigateComplete2;
				}
			}
		}

		//NOTE: The following procedure is required by the Windows Form Designer
		//It can be modified using the Windows Form Designer.
		//Do not modify it using the code editor.
		[System.Diagnostics.DebuggerStepThrough()]private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(pinEditWinFormControl));
			browser = new AxSHDocVw.AxWebBrowser();
			BrowserPreview = new AxSHDocVw.AxWebBrowser();
			((System.ComponentModel.ISupportInitialize) browser).BeginInit();
			((System.ComponentModel.ISupportInitialize) BrowserPreview).BeginInit();
			SuspendLayout();
			//
			//browser
			//
			browser.Enabled = true;
			browser.Location = new System.Drawing.Point(24, 32);
			browser.OcxState = (System.Windows.Forms.AxHost.State) (resources.GetObject("browser.OcxState"));
			browser.Size = new System.Drawing.Size(456, 296);
			browser.TabIndex = 0;
			//
			//BrowserPreview
			//
			BrowserPreview.Enabled = true;
			BrowserPreview.Location = new System.Drawing.Point(256, 16);
			BrowserPreview.OcxState = (System.Windows.Forms.AxHost.State) (resources.GetObject("BrowserPreview.OcxState"));
			BrowserPreview.Size = new System.Drawing.Size(280, 112);
			BrowserPreview.TabIndex = 1;
			//
			//pinEditControl
			//
			Controls.Add(BrowserPreview);
			Controls.Add(browser);
			Name = "pinEditControl";
			Size = new System.Drawing.Size(528, 344);
			((System.ComponentModel.ISupportInitialize) browser).EndInit();
			((System.ComponentModel.ISupportInitialize) BrowserPreview).EndInit();
			ResumeLayout(false);
        }
        #region Delegate

        public delegate void ReadyEventHandler();
        /// <summary>
        /// Key receives the title command with its leading colon removed, for any command the title
        /// handler does not recognise itself.
        /// </summary>
        public delegate void ButtonClickEventHandler(string Key);
        public delegate void EditorMouseDownEventHandler();
        public delegate void EditorChangedEventHandler();
        /// <summary>
        /// data is the value of __editData that is read when the page reports TOOLBARUPDATE.
        /// </summary>
        public delegate void ToolbarUpdateEventHandler(string data);
        /// <summary>
        /// The two arguments are the first two pieces of __editData when it is split on "|".
        /// </summary>
        public delegate void ListStylesEventHandler(string Name, string html);

        #endregion
        [System.Runtime.CompilerServices.AccessedThroughProperty("browser")]
        private AxSHDocVw.AxWebBrowser _browser;

        /// <summary>
        /// The value is only stored here. Resize reads it once to add &amp;hb=1 or &amp;hb=0 to the
        /// editor URL, so setting it after that first navigation has no effect on the page.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Description("Specifies if the editor gets focus after load.")]
        [System.ComponentModel.Category("Appearance")]
        [System.ComponentModel.Bindable(false)]
        public bool HierarchyBar
        {
            get
            {
                return m_bHierarchyBar;
            }
            set
            {
                m_bHierarchyBar = value;
            }
        }
        /// <summary>
        /// Like HierarchyBar, this only feeds &amp;af= into the query string of the first
        /// navigation.
        /// </summary>
        [System.ComponentModel.DefaultValue(0)]
        [System.ComponentModel.Description("Specifies if the editor gets focus after load.")]
        [System.ComponentModel.Bindable(false)]
        [System.ComponentModel.Category("Appearance")]
        public bool AutoFocus
        {
            get
            {
                return m_bAutofocus;
            }
            set
            {
                m_bAutofocus = value;
            }
        }

        /// <summary>
        /// Resize uses this as the base of editor/pinEdit.html. When it is empty, the directory of
        /// the entry assembly is used instead, so it has to be set before the first Resize after
        /// Load.
        /// </summary>
        [System.ComponentModel.Description("Specifies the location of the editor directory.")]
		[System.ComponentModel.DefaultValue(0)]
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Appearance")]
		public string EditorDirectory
		{
			get
			{
				return m_sInstallPath;
			}
			set
			{
				m_sInstallPath = value;
			}
		}
		
		/// <summary>
		/// The getter asks the page through GetMode. The setter stores the value as the start mode
		/// and also sends it at once; before load that send is dropped, and EditorLoaded applies
		/// the stored mode later.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("Defines if the EDIT, HTML or PREVIEW area is active")]
		[System.ComponentModel.DefaultValue(0)]
		[System.ComponentModel.Bindable(false)]
		public enMode Mode
		{
			get
			{
				return GetMode();
			}
			set
			{
				m_enStartMode = value;
				SetMode(value);
			}
		}
		
		/// <summary>
		/// This choice decides whether the URL gets &amp;si=1 (External) or &amp;tb= (Internal,
		/// non-empty ConfigToolbar). It also decides whether ConfigToolbar pushes to the page and
		/// whether SetMode also calls editSetModeActive.
		/// </summary>
		[System.ComponentModel.DefaultValue(0)]
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Description("Use Toolbar Designer(Internal) or Script in editor/config/config_toolbar.js (Script) for toolbar configuration or external toolbar.")]
		public enToolbarConfiguration ModeToolbar
		{
			get
			{
				return m_enToolbarConfig;
			}
			set
			{
				m_enToolbarConfig = value;
			}
		}
		/// <summary>
		/// The setter sends externalSetMenu at once (ignored before load). The stored value also
		/// goes into the &amp;me= query parameter and into each toolbar push.
		/// </summary>
		[System.ComponentModel.Description("Turns menu on/off.")]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("Misc")]
		[System.ComponentModel.Bindable(false)]
		public bool Menu
		{
			get
			{
				return m_bMenu;
			}
			set
			{
				m_bMenu = value;
				SetMenu(m_bMenu);
			}
		}

        /// <summary>
        /// The setter sends 'ALL' for All and 'BODY' for any other value. This value is not part of
        /// the query string, so a value set before load reaches the page only if it is set again
        /// afterwards.
        /// </summary>
        [System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Description("Specifies if the body or the complete html document with header is displayed.")]
		[System.ComponentModel.Category("Misc")]
		[System.ComponentModel.DefaultValue("")]
		public enHtmlMode HtmlMode
		{
			get
			{
				return m_enHtmlMode;
			}
			set
			{
				m_enHtmlMode = value;
				SetHtmlMode(m_enHtmlMode);
			}
		}
		
		[System.ComponentModel.Description("Loads a local HTML file.")]
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Category("Misc")]
		public string File
		{
			get
			{
				return m_sFile;
			}
			set
			{
				m_sFile = Microsoft.VisualBasic.Strings.Trim(value);
				if (!string.IsNullOrEmpty(value))
				{
					m_sFile = Microsoft.VisualBasic.Strings.Replace(value, "\\", "/", 1, -1, Microsoft.VisualBasic.CompareMethod.Binary);
					Execute("editLoad('file://" + m_sFile.Replace("'", "\\'") + "')");
				}
			}
		}

        [System.ComponentModel.Category("Misc")]
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Description("Specifies if a <br> or a <p> tag is inserted after <RETURN>.")]
		[System.ComponentModel.DefaultValue(0)]
		public enReturnMode ReturnMode
		{
			get
			{
				return m_enReturnMode;
			}
			// BR sends externalSetBR(true) and P sends externalSetBR(false). The same choice sets
			// &rm= in the URL at first navigation.
			set
			{
				m_enReturnMode = value;
				if (m_enReturnMode == enReturnMode.BR)
				{
					EditSetBR(true);
				}
				else
				{
					EditSetBR(false);
				}
			}
		}

        [System.ComponentModel.Editor(typeof(ToolbarEditorControl), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.DefaultValue("")]
		[System.ComponentModel.Description("Toolbar configuration for internal toolbar.")]
		[System.ComponentModel.Category("Misc")]
		[System.ComponentModel.Bindable(false)]
		public string ConfigToolbar
		{
			get
			{
				return m_sToolbar;
			}
			// The value is trimmed and pushed only in Internal toolbar mode, with "0" as the style
			// argument and the current Menu flag. In other modes it is only stored for the &tb=
			// parameter.
			set
			{
				m_sToolbar = Microsoft.VisualBasic.Strings.Trim(value);
				if (ModeToolbar == enToolbarConfiguration.Internal)
				{
					SetToolbar(m_sToolbar, "0", m_bMenu);
				}
			}
		}
		
		/// <summary>
		/// This selects which page function EditGetText calls when Text is read: editGetHtml,
		/// editGetText, editGetXHtml or editGetBodyHtml.
		/// </summary>
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.DefaultValue(0)]
		[System.ComponentModel.Description("Determines what kind of text is read from text property.")]
		public enTextMode TextMode
		{
			get
			{
				return m_textmode;
			}
			set
			{
				m_textmode = value;
			}
		}
		
		[System.ComponentModel.Category("Appearance")]
		[System.ComponentModel.Description("Sets the language for tooltips, context menus and dialogs.")]
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.DefaultValue(0)]
		public string Language
		{
			get
			{
				return m_sLanguage;
			}
			// The value is trimmed, then sent through externalSetLanguage. It is also used as the
			// lng= query parameter.
			set
			{
				m_sLanguage = Microsoft.VisualBasic.Strings.Trim(value);
				SetLanguage(m_sLanguage);
			}
		}
		
		[System.ComponentModel.Description("Sets the toolbar style.")]
		[System.ComponentModel.DefaultValue(0)]
		[System.ComponentModel.Bindable(false)]
		[System.ComponentModel.Category("Appearance")]
		public enStyle Design
		{
			// The getter maps m_sStyle back to an enum: "Office" gives Style1, "" gives Style2 and
			// DEFAULT_STYLE gives Style3. Any other string falls through to new enStyle(), which
			// is Style1.
			get
			{
				if ((m_sStyle == "Office"))
				{
					return enStyle.Style1;
				}
				if ((m_sStyle == ""))
				{
					return enStyle.Style2;
				}
				if ((m_sStyle == DEFAULT_STYLE))
				{
					return enStyle.Style3;
				}
				
				return new enStyle();
			}
			// The three checks are independent. A value outside the enum leaves m_sStyle
			// unchanged, but the current style is still resent to the page.
			set
			{
				if (value == enStyle.Style1)
				{
					m_sStyle = "Office";
				}
				if (value == enStyle.Style2)
				{
					m_sStyle = "";
				}
				if (value == enStyle.Style3)
				{
					m_sStyle = DEFAULT_STYLE;
				}
				SetEditorStyle(m_sStyle);
			}
		}
		
		/// <summary>
		/// The getter queries the page each time and overwrites m_sText. Before the page reports
		/// LOADED, EditGetText returns "", so the getter reads "" even after a set, and the setter
		/// only stores the value.
		/// </summary>
		public override string Text
		{
			get
			{
				m_sText = EditGetText();
				return m_sText;
			}
			set
			{
				m_sText = value;
				EditSetText(value);
			}
		}

        /// <summary>
        /// The outer browser document holds the editor. Two late-bound reads, first pinEdit on the
        /// outer document and then document on that object, reach the inner document being edited.
        /// </summary>
        public mshtml.HTMLDocument Document
		{
			get
			{
				try
				{
					if (m_isLoaded)
					{
						mshtml.HTMLDocument xdoc = ((mshtml.HTMLDocument) browser.Document);

						return ((mshtml.HTMLDocument) Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(xdoc, null, "pinEdit", new System.Type[0], null, null, null), null, "document", new System.Type[0], null, null, null));
					}
					return null;
				}
				catch (System.Exception exc)
				{
					// SetProjectError followed at once by ClearProjectError records the exception
					// in the Visual Basic Err state and clears it. The exception is swallowed, and
					// the fallback value is returned.
					Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
					Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
					return null;
				}
			}
		}
		
		/// <summary>
		/// Each read creates a new clsFTP, so no instance is shared between reads.
		/// </summary>
		public clsFTP Ftp
		{
			get
			{
				return new clsFTP();
			}
		}

		/// <summary>
		/// Like every Edit* command below, this returns null. Because Execute drops the call before
		/// load or on a script error, the caller gets no sign of either.
		/// </summary>
		public object EditClear()
		{
			Execute("editNew()");
			return null;
		}
		
		public object EditSearch()
		{
			Execute("editSearch()");
			return null;
		}
		
		public object EditPrint()
		{
			Execute("editPrint()");
			return null;
		}
		
		public object EditCut()
		{
			Execute("editCut()");
			return null;
		}
		
		public object EditCopy()
		{
			Execute("editCopy()");
			return null;
		}
		
		public object EditPaste()
		{
			Execute("editPaste()");
			return null;
		}
		
		public object EditPasteFromWord()
		{
			Execute("editPasteWord()");
			return null;
		}
		
		public object EditUndo()
		{
			Execute("editUndo()");
			return null;
		}
		
		public object EditRedo()
		{
			Execute("editRedo()");
			return null;
		}
		
		public object EditInsertLink()
		{
			Execute("editLink()");
			return null;
		}
		
		public object EditInsertAnchor()
		{
			Execute("editInsertObject('ANCHOR')");
			return null;
		}
		
		public object EditInsertImage()
		{
			return null;
		}
		
		/// <summary>
		/// The counts are written as plain numbers, e.g. rows 3 and columns 4 give
		/// editCreateTable(3,4).
		/// </summary>
		public object EditInsertTable(int rows, int columns)
		{
			Execute("editCreateTable(" + (Microsoft.VisualBasic.CompilerServices.Conversions.ToString((rows)) + ("," + (Microsoft.VisualBasic.CompilerServices.Conversions.ToString((columns)) + ")"))));
			return null;
		}
		
		public object EditInsertRule()
		{
			Execute("editInsertObject('RULE')");
			return null;
		}
		
		public object EditInsertPageBreak()
		{
			Execute("editInsertObject('PAGEBREAK')");
			return null;
		}
		
		public object EditInsertParagraph()
		{
			Execute("editParagraph()");
			return null;
		}
		
		public object EditSetStyle(string Style)
		{
			// CompareString with false is a case-sensitive comparison, so only the exact text
			// "STANDARD" maps to the empty style. Any other name is placed between the quotes
			// without escaping.
			if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Style, "STANDARD", false) == 0)
			{
				Execute("editSetStyle('')");
			}
			else
			{
				Execute("editSetStyle('" + Style + "')");
			}
			return null;
		}
		
		public object EditSetFormat(string Format)
		{
			// An exact "NORMAL" runs two separate scripts, first setting the Normal format and
			// then removing inline formatting. Each one can fail independently inside Execute.
			if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(Format, "NORMAL", false) == 0)
			{
				Execute("editFormat('Normal')");
				Execute("editRemoveFormat()");
			}
			else
			{
				Execute("editFormat('" + Format + "')");
			}
			return null;
		}
		
		public object EditSetFont(string Font)
		{
			// The font name and the colour strings below are placed inside the quotes unchanged,
			// e.g. "Arial" gives editFont('Arial').
			Execute("editFont('" + Font + "')");
			return null;
		}
		
		public object EditSetFontSize(string FontSize)
		{
			Execute("editFontSize('" + FontSize + "')");
			return null;
		}

		
		public object EditBold()
		{
			Execute("editBold()");
			return null;
		}
		
		public object EditItalic()
		{
			Execute("editItalic()");
			return null;
		}
		
		public object EditUnderline()
		{
			Execute("editUnderline()");
			return null;
		}
		
		public object EditSuperscript()
		{
			Execute("editSuperscript()");
			return null;
		}
		
		public object EditSubscript()
		{
			Execute("editSubscript()");
			return null;
		}
		
		public object EditJustifyLeft()
		{
			Execute("editJustifyLeft()");
			return null;
		}
		
		public object EditJustifyCenter()
		{
			Execute("editJustifyCenter()");
			return null;
		}
		
		public object EditJustifyRight()
		{
			Execute("editJustifyRight()");
			return null;
		}
		
		public object EditJustifyFull()
		{
			Execute("editJustifyFull()");
			return null;
		}
		
		public object EditOrderedList()
		{
			Execute("editOrderedList()");
			return null;
		}
		
		public object EditUnOrderedList()
		{
			Execute("editUnorderedList()");
			return null;
		}
		
		public object EditIndent()
		{
			Execute("editIndent()");
			return null;
		}
		
		public object EditOutdent()
		{
			Execute("editOutdent()");
			return null;
		}
		
		/// <summary>
		/// For example, "#ff0000" gives editColor('#ff0000').
		/// </summary>
		public object EditFontColor(string Color)
		{
			Execute("editColor('" + Color + "')");
			return null;
		}
		
		public object EditBackgroundColor(string Color)
		{
			Execute("editBackColor('" + Color + "')");
			return null;
		}
		
		public object EditZoom()
		{
			Execute("editZoom()");
			return null;
		}
		
		public object EditInsertForm()
		{
			Execute("editInsertObject('FORM')");
			return null;
		}
		
		public object EditInsertLabel()
		{
			Execute("editInsertObject('LABEL')");
			return null;
		}
		
		public object EditInsertButton()
		{
			Execute("editInsertObject('BUTTON')");
			return null;
		}
		
		public object EditInsertInput()
		{
			Execute("editInsertObject('INPUT')");
			return null;
		}
		
		public object EditInsertCheckBox()
		{
			Execute("editInsertObject('CHECK')");
			return null;
		}
		
		public object EditInsertOption()
		{
			Execute("editInsertObject('OPTION')");
			return null;
		}
		
		public object EditInsertCombo()
		{
			Execute("editInsertObject('COMBO')");
			return null;
		}
		
		public object EditInsertListbox()
		{
			Execute("editInsertObject('LISTBOX')");
			return null;
		}
		
		public object EditInsertArea()
		{
			Execute("editInsertObject('AREA')");
			return null;
		}
		
		public object EditInsertHiddenField()
		{
			Execute("editInsertObject('HIDDEN')");
			return null;
		}
		
		public object EditInsertDiv()
		{
			Execute("editInsertObject('DIV')");
			return null;
		}
		
		public object EditInsertIframe()
		{
			Execute("editInsertObject('IFRAME')");
			return null;
		}
		
		public object EditSetAbsolutePosition()
		{
			Execute("editAbsolute()");
			return null;
		}
		
		public object EditSetTableHighlight()
		{
			Execute("editTableHighlight()");
			return null;
		}
		
		public object EditSelectAll()
		{
			Execute("editSelectAll()");
			return null;
		}
		
		/// <summary>
		/// Each enum value sends the matching integer 0 to 3, e.g. Word gives editClean(3). The
		/// checks are independent, so a value outside the four sends nothing.
		/// </summary>
		public object EditClean(enClean CleanMode)
		{
			if (CleanMode == enClean.Style)
			{
				Execute("editClean(0)");
			}
			if (CleanMode == enClean.Format)
			{
				Execute("editClean(1)");
			}
			if (CleanMode == enClean.EmptyTag)
			{
				Execute("editClean(2)");
			}
			if (CleanMode == enClean.Word)
			{
				Execute("editClean(3)");
			}
			return null;
		}
		
		/// <summary>
		/// Inserts HTML at the editor's caret (replacing the selection). The HTML goes to the page
		/// as a quoted script literal.
		/// </summary>
		public object InsertHtml(string Html)
		{
			// For example, Html it's becomes editInsertHtml('it\'s'). A null Html throws inside
			// ScriptString before Execute is reached, and that exception is not caught here.
			Execute("editInsertHtml('" + ScriptString(Html) + "')");
			return null;
		}
		
		/// <summary>
		/// Inserts plain text at the editor's caret; the page shows it as text, not markup.
		/// </summary>
		public object InsertText(string Text)
		{
			Execute("editInsertText('" + ScriptString(Text) + "')");
			return null;
		}
		
		/// <summary>
		/// The text of the editor's current selection: "" without one, null before load or on error.
		/// </summary>
		public string GetSelectedText()
		{
			try
			{
				mshtml.HTMLDocument xdoc = Document;
				if (xdoc != null)
				{
					// The range comes from the inner editor document's selection. If it cannot be
					// cast to a text range, the cast throws and the catch returns null.
					return ((mshtml.IHTMLTxtRange) ((mshtml.DispHTMLDocument) xdoc).selection.createRange()).text;
				}
			}
			catch (System.Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
			return null;
		}
		
		private void SetMenu(bool bMenu)
		{
			Execute("externalSetMenu(" + (bMenu ? "true" : "false") + ")");
		}
		
		private void SetHtmlMode(enHtmlMode value)
		{
			Execute("externalSetHtmlMode('" + (value == enHtmlMode.All ? "ALL" : "BODY") + "')");
		}
		
		/// <summary>
		/// The text as the inside of a single-quoted JScript string literal.
		/// </summary>
		private static string ScriptString(string sText)
		{
			// Backslashes must be doubled first; otherwise the backslashes added before quotes and
			// line breaks would be doubled again. For example, a'b\c followed by CR LF becomes
			// a\'b\\c\r\n.
			return sText.Replace("\\", "\\\\").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
		}
		
		/// <summary>
		/// The argument can be any JScript statement, not only a function name. It runs in the
		/// outer page window, and the result is true only when the page is loaded and execScript
		/// did not throw.
		/// </summary>
		public bool Execute(string FunctionName)
		{
			bool rValue = false;

			if (m_isLoaded)
			{
				try
				{
                    mshtml.HTMLDocument xdoc = ((mshtml.HTMLDocument) browser.Document);
                    ((mshtml.DispHTMLDocument)xdoc).parentWindow.execScript(FunctionName, "JScript");
                    rValue = true;
				}
				catch (System.Exception exc)
				{
					Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
					rValue = false;
					Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				}
			}
			return rValue;
		}
		
		
		public void PrintSetup()
		{
			object pvaIn = System.Reflection.Missing.Value;
			object pvaOut = System.Reflection.Missing.Value;
			// ExecWB runs on the editor browser without checking m_isLoaded and without its own
			// catch. When it is reached from a title command, the catch in browser_TitleChange
			// absorbs any failure.
			browser.ExecWB(SHDocVw.OLECMDID.OLECMDID_PAGESETUP, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref pvaIn, ref pvaOut);
		}
		
		
		public void Spell()
		{
			object pvaIn = System.Reflection.Missing.Value;
			object pvaOut = System.Reflection.Missing.Value;
			browser.ExecWB(SHDocVw.OLECMDID.OLECMDID_SPELL, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref pvaIn, ref pvaOut);
		}

		/// <summary>
		/// The current text, in the format chosen by TextMode, is written to prv.html next to the
		/// entry assembly. The preview browser then navigates there, and its NavigateComplete2
		/// handler opens the print preview.
		/// </summary>
		public void EditPreview()
		{
			string strText;
			mshtml.HTMLDocument xDocThis;
			mshtml.HTMLDocument xDocPreview;
			try
			{
				strText = EditGetText();
				xDocPreview = ((mshtml.HTMLDocument) BrowserPreview.Document);
				xDocThis = ((mshtml.HTMLDocument) Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(browser.Document, null, "pinEdit", new System.Type[0], null, null, null), null, "document", new System.Type[0], null, null, null));
				string strLocation = System.Reflection.Assembly.GetEntryAssembly().Location;
				// This cuts the path at the last separator to get the directory, e.g.
				// C:\app\host.exe gives C:\app.
				strLocation = strLocation.Substring(0, strLocation.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
				// StreamWriter with only a path overwrites any earlier prv.html and writes UTF-8.
				System.IO.StreamWriter swPrv = new System.IO.StreamWriter(strLocation + "\\prv.html");
				swPrv.Write(strText);
				swPrv.Close();
				//Navigate is not recommended after the initial page, so use Navigate2
				object url = strLocation + "\\prv.html";
				object missing = System.Reflection.Missing.Value;
				BrowserPreview.Navigate2(ref url, ref missing, ref missing, ref missing, ref missing);
			}
			catch (System.Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		private void pinEditControl_Resize(System.Object sender, System.EventArgs e)
		{
			string strUrl;
			string strStyle;
			strUrl = "";
			strStyle = "";
			
			browser.Width = Width;
			browser.Height = Height;
			
			// The preview browser is placed just below the control's visible height, so it stays
			// out of view. checked makes an overflowing Height throw instead of wrapping.
			BrowserPreview.Top = checked(Height + 4);
			
			// Navigation happens at Load or in the first Resize after it. m_bEditorFound then stops
			// later resizes from reloading the page and discarding its content.
			if (m_bLoadDone & !m_bEditorFound)
			{
				if (Design == enStyle.Style1)
				{
					strStyle = "Office";
				}
				if (Design == enStyle.Style2)
				{
					strStyle = "";
				}
				if (Design == enStyle.Style3)
				{
                        strStyle = DEFAULT_STYLE;
				}

				// For the defaults (EN, Style3, External toolbar, menu on, BR, no autofocus,
				// hierarchy bar on), the query becomes
				// ?lng=EN&style=Office2003&si=1&me=1&rm=1&af=0&hb=1.
				strUrl = "?lng=" + Language + "&style=" + strStyle;
					
                    if (ModeToolbar == enToolbarConfiguration.External)
                    {
                        strUrl += "&si=1";
                    }
						
                    // & evaluates both sides. &tb= is added only in Internal mode with a non-empty
                    // ConfigToolbar, and Script mode adds neither &si= nor &tb=.
                    if (ModeToolbar == enToolbarConfiguration.Internal & ConfigToolbar != "")
                    {
                        strUrl += ("&tb=" + ConfigToolbar);
                    }

                    strUrl += ("&me=" + (Microsoft.VisualBasic.Interaction.IIf(Menu, "1", "0")));
                    strUrl += ("&rm=" + (Microsoft.VisualBasic.Interaction.IIf(ReturnMode == enReturnMode.BR, "1", "0")));
                    strUrl += ("&af=" + ((Microsoft.VisualBasic.Interaction.IIf(AutoFocus, "1", "0"))));
                    strUrl += ("&hb=" + ((Microsoft.VisualBasic.Interaction.IIf(HierarchyBar, "1", "0"))));

				object missing = System.Reflection.Missing.Value;
				// An explicit EditorDirectory is used without an existence check, and
				// m_bEditorFound is set right away, so no later Resize navigates again.
				if (!string.IsNullOrEmpty(m_sInstallPath))
				{
					browser.Navigate(m_sInstallPath + "/editor/pinEdit.html" + strUrl, ref missing, ref missing, ref missing, ref missing);
					m_bEditorFound = true;
				}
				else if (string.IsNullOrEmpty(m_sInstallPath))
				{
					try
					{
						string strLocation = System.Reflection.Assembly.GetEntryAssembly().Location;

						strLocation = strLocation.Substring(0, strLocation.LastIndexOf(System.IO.Path.DirectorySeparatorChar));
						if (System.IO.File.Exists(strLocation + "\\editor\\pinEdit.html"))
						{
							strLocation = strLocation.Replace("\\", "/");
							browser.Navigate("file:///" + strLocation + "/editor/pinEdit.html" + strUrl, ref missing, ref missing, ref missing, ref missing);
							m_bEditorFound = true;
							return;
                        }
                        else
						{
							// m_bEditorFound stays false here, so every later Resize checks the
							// file again and shows this message again.
							Microsoft.VisualBasic.Interaction.MsgBox("Could not find pinEdit core file at: " + strLocation + "\\editor\\pinEdit.html", Microsoft.VisualBasic.MsgBoxStyle.OkOnly, null);
						}
					}
					catch (System.Exception exc)
					{
						Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
						Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
					}
				}
			}
		}
			

        		
		private void pinEditControl_Load(System.Object sender, System.EventArgs e)
		{
			browser.Left = 0;
			browser.Top = 0;

            // m_bLoadDone has to be set before the Resize handler runs, because the handler only
            // navigates once it is true.
            m_bLoadDone = true;
            // A control that already has its size (Mono raises no Resize after Load) navigates now.
            pinEditControl_Resize(this, System.EventArgs.Empty);
        }
		
		/// <summary>
		/// This is the same load gate and error swallowing as Execute, with the script built from
		/// the flag as true or false.
		/// </summary>
		private void EditSetBR(bool sValue)
		{
			if (m_isLoaded)
			{
				try
				{
					mshtml.HTMLDocument xdoc = ((mshtml.HTMLDocument) browser.Document);
					string strValue;
					
					if (sValue)
					{
						strValue = "true";
					}
					else
					{
						strValue = "false";
					}
					((mshtml.DispHTMLDocument) xdoc).parentWindow.execScript("externalSetBR(" + strValue + ")", "JScript");
				}
				catch (System.Exception exc)
				{
					Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
					Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				}
			}
		}
		
		/// <summary>
		/// Passing the text through the __editData element and having editWrite read it back avoids
		/// quoting the text into a script literal. Only CR LF pairs are removed, while lone CR or
		/// LF characters stay. A null sText throws inside the try and is swallowed.
		/// </summary>
		private void EditSetText(string sText)
		{
			if (m_isLoaded)
			{
				try
				{
					mshtml.HTMLDocument xdoc = ((mshtml.HTMLDocument) browser.Document);
					sText = sText.Replace("\r\n", "");
					Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateSetComplex(((mshtml.DispHTMLDocument) xdoc).getElementById("__editData"), null, "Value", new object[]{sText}, null, null, false, true);
					((mshtml.DispHTMLDocument) xdoc).parentWindow.execScript("editWrite(document.getElementById('__editData').value)", "JScript");
				}
				catch (System.Exception exc)
				{
					Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
					Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				}
			}
		}
		
		/// <summary>
		/// Each text mode has its own branch, and all of them follow the same round trip: a script
		/// stores the page result in __editData, and the host reads its Value back. The method
		/// returns "" before load, on a failure, or for a mode outside the four.
		/// </summary>
		private string EditGetText()
		{
			string rValue = "";
			
			if (m_isLoaded)
			{
				try
				{
					mshtml.HTMLDocument xdoc = ((mshtml.HTMLDocument) browser.Document);
					
					if (m_textmode == enTextMode.HTML)
					{
                        ((mshtml.DispHTMLDocument)xdoc).parentWindow.execScript("document.getElementById('__editData').value = editGetHtml()", "JScript");
						rValue = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(((mshtml.DispHTMLDocument) xdoc).getElementById("__editData"), null, "Value", new System.Type[0], null, null, null));
					}
					if (m_textmode == enTextMode.Text)
					{
						((mshtml.DispHTMLDocument) xdoc).parentWindow.execScript("document.getElementById('__editData').value = editGetText()", "JScript");
						rValue = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(((mshtml.DispHTMLDocument) xdoc).getElementById("__editData"), null, "Value", new System.Type[0], null, null, null));
					}

					if (m_textmode == enTextMode.XHTML)
					{
						((mshtml.DispHTMLDocument) xdoc).parentWindow.execScript("document.getElementById('__editData').value = editGetXHtml()", "JScript");
						rValue = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(((mshtml.DispHTMLDocument) xdoc).getElementById("__editData"), null, "Value", new System.Type[0], null, null, null));
					}
					if (m_textmode == enTextMode.HTMLBody)
					{
						((mshtml.DispHTMLDocument) xdoc).parentWindow.execScript("document.getElementById('__editData').value = editGetBodyHtml()", "JScript");
						rValue = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(((mshtml.DispHTMLDocument) xdoc).getElementById("__editData"), null, "Value", new System.Type[0], null, null, null));
					}
				}
				catch (System.Exception exc)
				{
					Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
					Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				}
			}
			return rValue;
		}

        /// <summary>
        /// The style string goes between quotes unchanged; an empty string sends
        /// externalSetStyle('').
        /// </summary>
        private void SetEditorStyle(string sStyle)
		{
			if (m_isLoaded)
			{
				try
				{
					mshtml.HTMLDocument xdoc = ((mshtml.HTMLDocument) browser.Document);
					
					((mshtml.DispHTMLDocument) xdoc).parentWindow.execScript("externalSetStyle('" + sStyle + "')", "JScript");
				}
				catch (System.Exception exc)
				{
					Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
					Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				}
			}
		}
		
		private void SetLanguage(string sLanguage)
		{
			if (m_isLoaded)
			{
				try
				{
					mshtml.HTMLDocument xdoc = ((mshtml.HTMLDocument) browser.Document);
						
					((mshtml.DispHTMLDocument) xdoc).parentWindow.execScript("externalSetLanguage('" + sLanguage + "')", "JScript");
				}
				catch (System.Exception exc)
				{
					Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
					Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				}
			}
		}
		
		/// <summary>
		/// With the defaults this sends a script of the form
		/// externalSetToolbar('&lt;toolbar&gt;','0',true). The menu flag is written as a bare
		/// JScript boolean.
		/// </summary>
		private void SetToolbar(string sToolbar, string sStyle, bool bMenu)
		{
			if (m_isLoaded)
			{
				try
				{
					mshtml.HTMLDocument xdoc = ((mshtml.HTMLDocument) browser.Document);
					string strMenu;
					
					strMenu = "";
					if (bMenu == true)
					{
						strMenu = "true";
					}
					else
					{
						strMenu = "false";
					}
					((mshtml.DispHTMLDocument) xdoc).parentWindow.execScript("externalSetToolbar('" + sToolbar + "','" + sStyle + "'," + strMenu + ")", "JScript");
				}
				catch (System.Exception exc)
				{
					Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
					Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				}
			}
		}
		
		/// <summary>
		/// The page stores its mode in __editData, and the host maps EDIT, HTML or PREVIEW
		/// case-sensitively. Before load, on a failure, or for any other string, the result is new
		/// enMode(), which is Edit.
		/// </summary>
		private enMode GetMode()
		{
			enMode rValue = new enMode();
			string strMode = "";
			
			if (m_isLoaded)
			{
				try
				{
					mshtml.HTMLDocument xdoc = ((mshtml.HTMLDocument) browser.Document);
					
					((mshtml.DispHTMLDocument) xdoc).parentWindow.execScript("document.getElementById('__editData').value = editGetMode()", "JScript");
					strMode = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(((mshtml.DispHTMLDocument) xdoc).getElementById("__editData"), null, "Value", new System.Type[0], null, null, null));
				}
				catch (System.Exception exc)
				{
					Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
					Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
				}
			}
			
			if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(strMode, "EDIT", false) == 0)
			{
				return enMode.Edit;
			}
			if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(strMode, "HTML", false) == 0)
			{
				return enMode.HTML;
			}
			if (Microsoft.VisualBasic.CompilerServices.Operators.CompareString(strMode, "PREVIEW", false) == 0)
			{
				return enMode.Preview;
			}

			
			return rValue;
		}
		
		/// <summary>
		/// editSetMode is always sent. editSetModeActive is sent as well in Internal and Script
		/// toolbar modes. A value outside the enum sends an empty mode string.
		/// </summary>
		private void SetMode(enMode value)
		{
			string strMode;
			strMode = "";
			if (value == enMode.Edit)
			{
				strMode = "EDIT";
			}
			if (value == enMode.HTML)
			{
				strMode = "HTML";
			}
			if (value == enMode.Preview)
			{
				strMode = "PREVIEW";
			}
			
			Execute("editSetMode('" + strMode + "')");
			if (ModeToolbar != enToolbarConfiguration.External)
			{
				Execute("editSetModeActive('" + strMode + "')");
			}
		}
		
		private void EditorLoaded()
		{
			// Called when the page reports LOADED; from then on every script call against the
			// editor document is allowed, and the mode set before it is applied.
			try
			{
				m_isLoaded = true;
				SetMode(m_enStartMode);
				
				// Ready is raised only after m_isLoaded is set and the start mode is applied, so
				// handlers can already run commands. An exception thrown by a handler is swallowed
				// by the catch below.
				if (ReadyEvent != null) ReadyEvent();
			}
			catch (System.Exception exc)
			{
				Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
				Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
			}
		}
		
		private void BrowserPreview_NavigateComplete2(object sender, AxSHDocVw.DWebBrowserEvents2_NavigateComplete2Event e)
		{
			object pvaIn = System.Reflection.Missing.Value;
			object pvaOut = System.Reflection.Missing.Value;
			// This opens the print preview dialog for whatever the preview browser has just
			// loaded.
			BrowserPreview.ExecWB(SHDocVw.OLECMDID.OLECMDID_PRINTPREVIEW, SHDocVw.OLECMDEXECOPT.OLECMDEXECOPT_DODEFAULT, ref pvaIn, ref pvaOut);
		}
		/// <summary>
		/// This is a re-entry guard for the title handler. While one command is being handled, for
		/// example inside a dialog or an event handler, any further title changes are dropped
		/// rather than queued.
		/// </summary>
		private bool m_bGate;
		private void browser_TitleChange(System.Object sender, AxSHDocVw.DWebBrowserEvents2_TitleChangeEvent e)
		{
			string strCommand;
			string strValue;
			string[] strValueArray;
			
			strCommand = "";
			strValue = "";
			if (m_bGate)
			{
				return;
			}
			m_bGate = true;
					try
					{
						mshtml.HTMLDocument xdoc = ((mshtml.HTMLDocument) browser.Document);

						// Titles without a leading colon are ignored.
						if (e.text.StartsWith(":"))
						{
							// The leading colon is removed, e.g. ":SPELL" gives "SPELL". A bare
							// ":" gives "", which ends up as a ButtonClick with an empty key.
							string s = (e.text.Substring(1, checked(Microsoft.VisualBasic.Strings.Len(e.text) - 1)));
									
							if ((s == "PREVIEW"))
							{
								EditPreview();
							}
							else if ((s == "SPELL"))
							{
								Spell();
							}
							else if ((s == "PRINTSETUP"))
							{
								PrintSetup();
							}
							else if ((s == "LOADED"))
							{
								// Commands sent through Execute and the setters are ignored until
								// this flag is set, so properties assigned earlier are stored and,
								// the mode aside, not pushed to the page.
								EditorLoaded();
							}
							else if ((s == "CHANGED"))
							{
								if (EditorChangedEvent != null) EditorChangedEvent();
							}
							else if ((s == "MOUSEDOWN"))
							{
								if (EditorMouseDownEvent != null) EditorMouseDownEvent();
							}
							else if ((s == "TOOLBARUPDATE"))
							{
								strValue = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(((mshtml.DispHTMLDocument) xdoc).getElementById("__editData"), null, "value", new System.Type[0], null, null, null));
								if (ToolbarUpdateEvent != null) ToolbarUpdateEvent(strValue);
							}
							else if ((s == "LISTSTYLES"))
							{
								strValue = Microsoft.VisualBasic.CompilerServices.Conversions.ToString(Microsoft.VisualBasic.CompilerServices.NewLateBinding.LateGet(((mshtml.DispHTMLDocument) xdoc).getElementById("__editData"), null, "value", new System.Type[0], null, null, null));
								// For example, "Heading|<h1>x</h1>" gives the name "Heading" and
								// the html "<h1>x</h1>". Pieces after the second are ignored, and
								// a value without "|" throws at index 1, which the catch turns
								// into no event.
								strValueArray = Microsoft.VisualBasic.Strings.Split(strValue, "|", -1, Microsoft.VisualBasic.CompareMethod.Binary);
								if (ListStylesEvent != null) ListStylesEvent(strValueArray[0], strValueArray[1]);
							}
							else
							{
                                // Any other command, e.g. ":BOLD", is raised as
                                // ButtonClick("BOLD").
                                if (ButtonClickEvent != null) ButtonClickEvent(s);
							}
						}
					}
					catch (System.Exception exc)
					{
						Microsoft.VisualBasic.CompilerServices.ProjectData.SetProjectError(exc);
						Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
					}
			// The guard is cleared after the catch, so an exception while handling a command does
			// not leave later title changes blocked.
			m_bGate = false;
		}
        /// <summary>
        /// Style1 is first, so it is the default that the Design getter returns for an unknown
        /// style string.
        /// </summary>
        public enum enStyle
        {
            Style1,
            Style2,
            Style3
        }

        public enum enTextMode
        {
            HTML,
            Text,
            XHTML,
            HTMLBody
        }

        /// <summary>
        /// Edit is first, so it is the default that GetMode returns when the page is not loaded or
        /// its answer is not recognised.
        /// </summary>
        public enum enMode
        {
            Edit,
            HTML,
            Preview
        }

        /// <summary>
        /// Script is not tested anywhere in this class on its own. It only differs from External in
        /// that SetMode also sends editSetModeActive.
        /// </summary>
        public enum enToolbarConfiguration
        {
            Internal,
            Script,
            External
        }
        public enum enReturnMode
        {
            BR,
            P
        }
        public enum enHtmlMode
        {
            All,
            body
        }
		
		private const string DEFAULT_LANGUAGE = "EN";
		/// <summary>
		/// This string is the style sent for Style3 and is also the initial style.
		/// </summary>
		private const string DEFAULT_STYLE = "Office2003";
		private const bool DEFAULT_BR = true;

		private string m_sText;
		private string m_sStyle;
		private string m_sLanguage;
		/// <summary>
		/// This flag is set to true only by EditorLoaded, and nothing in this class sets it back.
		/// Every script-sending path checks it first.
		/// </summary>
		private bool m_isLoaded;
		private string m_sLastEvent;
		private System.DateTime m_sLastEventDate;
		private enTextMode m_textmode;
		private string m_sToolbar;
		private bool m_bIsBR;
		private string m_sInstallPath;
		/// <summary>
		/// This is set by Load and lets Resize navigate.
		/// </summary>
		private bool m_bLoadDone;
		/// <summary>
		/// Once a navigation has been started, this stops later resizes from navigating again.
		/// </summary>
		private bool m_bEditorFound;
	
		private enHtmlMode m_enHtmlMode;
		private enReturnMode m_enReturnMode;
		private string m_sFile;
		private bool m_bMenu;
		private enToolbarConfiguration m_enToolbarConfig;
		/// <summary>
		/// This holds the mode last assigned through Mode, and EditorLoaded applies it when the
		/// page reports LOADED.
		/// </summary>
		private enMode m_enStartMode;
		private bool m_bAutofocus;
		private bool m_bHierarchyBar;
		/// <summary>
		/// The member values match the integers that EditClean passes to editClean.
		/// </summary>
		public enum enClean : int
		{
			Style = 0,
			Format = 1,
			EmptyTag = 2,
			Word = 3
		}

        private System.ComponentModel.IContainer components;
    }
}
