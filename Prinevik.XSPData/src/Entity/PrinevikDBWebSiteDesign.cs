/*
 * Stores one row of web site design settings: layout widths, colours, fonts, padding, header and
 * footer HTML, and the left and right navigation bar styles. The row links to a PrinevikDBWebSite
 * through keyWebSite. Values come in through setWholeRow from a PrinevikDataReader or through
 * readExternal from a BinaryReader, and go out through writeExternal, whose field order the stream
 * readers must mirror. String setters turn null into empty text, and the derived nav bar getters
 * fall back to the matching column value when a nav bar value is blank. The static retrieve
 * methods pass every loaded object through one shared per-process cache keyed by KeyTable, so
 * repeated lookups return the same instance.
 */
#region Using Directives

using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using Prinevik.XSPData.Database;

#endregion

#pragma warning disable 1591, 1572, 1573


namespace Prinevik.XSPData.Entity
{
	/// <summary>
	/// SQL Entity Class for the WebSiteDesign Table
	/// </summary>
	public sealed class PrinevikDBWebSiteDesign : PrinevikDBEntity
	{
		#region Private Fields

		#region Private Table Fields

		/// <summary>
		/// Integer settings start at -1, strings at empty text and flags at false. A new instance,
		/// including one from factory, keeps these values until setWholeRow, readExternal or
		/// setDefaults overwrites them. Because -1 is not positive, TotalWidth ignores an unset
		/// width. TotalColumns only tests for exactly 0, so an unset -1 width still counts as a
		/// present column.
		/// </summary>
		private int keyWebSite = -1;
		private string headerGraphic = "";
		private string headerImageAltText = "";
		private bool useCustomHeader = false;
		private string headerHtml = "";
		private string headerBgColor = "";
		private int leftWidth = -1;
		private string leftBgColor = "";
		private int bodyWidth = -1;
		private string bodyBgColor = "";
		private string bgColor = "";
		private int rightWidth = -1;
		private string rightBgColor = "";
		private bool leftJustified = false;
		private string imageAlign = "";
		private string rightFont = "";
		private int rightPadding = -1;
		private string leftFont = "";
		private int leftPadding = -1;
		private string mainFont = "";
		private int mainPadding = -1;
		private string rightFontSize = "";
		private string leftFontSize = "";
		private string mainFontSize = "";
		private string rightFontColor = "";
		private string leftFontColor = "";
		private string mainFontColor = "";
		private string rightHandHtml = "";
		private string headerFont = "";
		private int headerHeight = -1;
		private string headerFontSize = "";
		private string headerFontColor = "";
		private int headerPadding = -1;
		private string leftTopHtml = "";
		private bool includeLinksOnLeft = false;
		private string marginBgGraphic = "";
		private string leftBgGraphic = "";
		private string mainBgGraphic = "";
		private string rightBgGraphic = "";
		private string footerTopHtml = "";
		private string footerBgColor = "";
		private string footerBgImage = "";
		private string footerFont = "";
		private int footerHeight = -1;
		private string footerFontSize = "";
		private string footerFontColor = "";
		private int footerPadding = -1;
		private bool includeFooterSiteLinks = false;
		private bool includeFooterPageLinks = false;
		private string bodyFooterTopHtml = "";
		private string bodyFooterBgImage = "";
		private string bodyFooterFont = "";
		private int bodyFooterHeight = -1;
		private string bodyFooterFontSize = "";
		private string bodyFooterFontColor = "";
		private bool includeBodyFooterPageLinks = false;
		private string bodyFooterBgColor = "";
		private int bodyFooterPadding = -1;
		private bool includePageFooter = false;
		private bool includeBodyFooter = false;
		private string navBarFont = "";
		private string navBarFontColor = "";
		private string navBarFontColorHover = "";
		private string navBarFontColorVisited = "";
		private string navBarBullet = "";
		private string navBarSubBullet = "";
		private int navBarSpacing = -1;
		private string navBarFontSize = "";
		private bool navBarBold = false;
		private bool navBarUnderline = false;
		private int navBarSubSpacing = -1;
		private bool includeLinksOnRight = false;
		private string navBarFontRight = "";
		private string navBarFontColorRight = "";
		private string navBarFontColorHoverRight = "";
		private string navBarFontColorVisitedRight = "";
		private string navBarBulletRight = "";
		private string navBarSubBulletRight = "";
		private int navBarSpacingRight = -1;
		private string navBarFontSizeRight = "";
		private bool navBarBoldRight = false;
		private bool navBarUnderlineRight = false;
		private int navBarSubSpacingRight = -1;
		private int topMargin = -1;
		private int bottomMargin = -1;

		#endregion

		#region Private Foreign Key Entities

		/// <summary>
		/// Lazily loaded site entity for keyWebSite. Null means it has not been loaded yet, or it
		/// was dropped because keyWebSite changed; the WebSite getter fills it on demand.
		/// </summary>
		private PrinevikDBWebSite webSite = null;

		#endregion

		#endregion		

		#region Constructors
		/// <summary>
		/// Leaves every field at its initializer value. Real values come from setDefaults,
		/// setWholeRow or readExternal.
		/// </summary>
		public PrinevikDBWebSiteDesign()
		{

		}

		#endregion

		#region Public Properties

		#region Public Table Properties

		/// <summary>
		/// WebSite foriegn key property
		/// </summary>
		public int KeyWebSite
		{
			get { return keyWebSite; }
			set 
			{
				keyWebSite = value;
				// The cached site is dropped only when its KeyTable no longer matches, so setting
				// the same key keeps the loaded object. For example, a cached site with KeyTable 3
				// survives KeyWebSite = 3 but is cleared by KeyWebSite = 4, and the next WebSite
				// read then loads site 4.
				if (webSite != null && webSite.KeyTable != keyWebSite)
					webSite = null;
			}
		}

		/// <summary>
		/// Returns loaded WebSite foriegn key entity object
		/// </summary>
		public PrinevikDBWebSite WebSite
		{
			get
			{
				// Loads on first access through PrinevikDBWebSite.retrieveAForKey. If that lookup
				// returns null, the field stays null and every later read tries the lookup again.
				if (webSite == null)
					webSite = PrinevikDBWebSite.retrieveAForKey(keyWebSite);
				return webSite;
			}
			set
			{
				webSite = value;
				// Keeps keyWebSite in step with the assigned object, so writeExternalForCrc writes
				// the key of the site actually held. Assigning null resets the key to -1.
				if (value != null)
					keyWebSite = value.KeyTable;
				else
					keyWebSite = -1;
			}
		}

	    /// <summary>
	    /// HeaderGraphic property
	    /// </summary>
	    public string HeaderGraphic
	    {
	        get { return headerGraphic; }
	        set
	        {
	            // Null is stored as empty text, so HeaderGraphic.Length in IncludeHeader never
	            // meets a null through this setter. The string writes in writeExternalForCrc are
	            // protected the same way, which matters because BinaryWriter.Write(string) throws
	            // on null. Every string property in this class follows this rule.
	            if (value == null)
	                headerGraphic = "";
	            else
	                headerGraphic = value;
	        }
	    }

	    /// <summary>
	    /// HeaderImageAltText property
	    /// </summary>
	    public string HeaderImageAltText
	    {
	        get { return headerImageAltText; }
	        set
	        {
	            if (value == null)
	                headerImageAltText = "";
	            else
	                headerImageAltText = value;
	        }
	    }

	    /// <summary>
	    /// UseCustomHeader property
	    /// </summary>
	    public bool UseCustomHeader
	    {
	        // Selects which test IncludeHeader applies. When true, the header counts as present
	        // only if HeaderHeight is positive; when false, only if HeaderGraphic is non-empty.
	        get { return useCustomHeader; }
	        set { useCustomHeader = value; }
	    }

	    /// <summary>
	    /// HeaderHtml property
	    /// </summary>
	    public string HeaderHtml
	    {
	        get { return headerHtml; }
	        set
	        {
	            if (value == null)
	                headerHtml = "";
	            else
	                headerHtml = value;
	        }
	    }

	    /// <summary>
	    /// HeaderBgColor property
	    /// </summary>
	    public string HeaderBgColor
	    {
	        get { return headerBgColor; }
	        set
	        {
	            if (value == null)
	                headerBgColor = "";
	            else
	                headerBgColor = value;
	        }
	    }

	    /// <summary>
	    /// LeftWidth property
	    /// </summary>
	    public int LeftWidth
	    {
	        // Stored without any range check. TotalWidth adds it only when positive, while
	        // TotalColumns removes the left column only at exactly 0. A negative left width
	        // therefore still counts as a column but adds no pixels.
	        get { return leftWidth; }
	        set { leftWidth = value; }
	    }

	    /// <summary>
	    /// LeftBgColor property
	    /// </summary>
	    public string LeftBgColor
	    {
	        get { return leftBgColor; }
	        set
	        {
	            if (value == null)
	                leftBgColor = "";
	            else
	                leftBgColor = value;
	        }
	    }

	    /// <summary>
	    /// BodyWidth property
	    /// </summary>
	    public int BodyWidth
	    {
	        // Added to TotalWidth only when positive. Unlike the side widths, it plays no part in
	        // TotalColumns, which always counts the body as one column.
	        get { return bodyWidth; }
	        set { bodyWidth = value; }
	    }

	    /// <summary>
	    /// BodyBgColor property
	    /// </summary>
	    public string BodyBgColor
	    {
	        get { return bodyBgColor; }
	        set
	        {
	            if (value == null)
	                bodyBgColor = "";
	            else
	                bodyBgColor = value;
	        }
	    }

	    /// <summary>
	    /// BgColor property
	    /// </summary>
	    public string BgColor
	    {
	        get { return bgColor; }
	        set
	        {
	            if (value == null)
	                bgColor = "";
	            else
	                bgColor = value;
	        }
	    }

	    /// <summary>
	    /// RightWidth property
	    /// </summary>
	    public int RightWidth
	    {
	        // Exactly 0 removes the right column from TotalColumns, and a positive value is added
	        // to TotalWidth.
	        get { return rightWidth; }
	        set { rightWidth = value; }
	    }

	    /// <summary>
	    /// RightBgColor property
	    /// </summary>
	    public string RightBgColor
	    {
	        get { return rightBgColor; }
	        set
	        {
	            if (value == null)
	                rightBgColor = "";
	            else
	                rightBgColor = value;
	        }
	    }

	    /// <summary>
	    /// LeftJustified property
	    /// </summary>
	    public bool LeftJustified
	    {
	        get { return leftJustified; }
	        set { leftJustified = value; }
	    }

	    /// <summary>
	    /// ImageAlign property
	    /// </summary>
	    public string ImageAlign
	    {
	        get { return imageAlign; }
	        set
	        {
	            if (value == null)
	                imageAlign = "";
	            else
	                imageAlign = value;
	        }
	    }

	    /// <summary>
	    /// RightFont property
	    /// </summary>
	    public string RightFont
	    {
	        // Serves as the fallback that getNavBarFontRight returns when NavBarFontRight is
	        // blank.
	        get { return rightFont; }
	        set
	        {
	            if (value == null)
	                rightFont = "";
	            else
	                rightFont = value;
	        }
	    }

	    /// <summary>
	    /// RightPadding property
	    /// </summary>
	    public int RightPadding
	    {
	        get { return rightPadding; }
	        set { rightPadding = value; }
	    }

	    /// <summary>
	    /// LeftFont property
	    /// </summary>
	    public string LeftFont
	    {
	        // Serves as the fallback that getNavBarFontLeft returns when NavBarFont is blank.
	        get { return leftFont; }
	        set
	        {
	            if (value == null)
	                leftFont = "";
	            else
	                leftFont = value;
	        }
	    }

	    /// <summary>
	    /// LeftPadding property
	    /// </summary>
	    public int LeftPadding
	    {
	        get { return leftPadding; }
	        set { leftPadding = value; }
	    }

	    /// <summary>
	    /// MainFont property
	    /// </summary>
	    public string MainFont
	    {
	        get { return mainFont; }
	        set
	        {
	            if (value == null)
	                mainFont = "";
	            else
	                mainFont = value;
	        }
	    }

	    /// <summary>
	    /// MainPadding property
	    /// </summary>
	    public int MainPadding
	    {
	        get { return mainPadding; }
	        set { mainPadding = value; }
	    }

	    /// <summary>
	    /// RightFontSize property
	    /// </summary>
	    public string RightFontSize
	    {
	        // Serves as the fallback that getNavBarFontSizeRight returns when NavBarFontSizeRight
	        // is blank.
	        get { return rightFontSize; }
	        set
	        {
	            if (value == null)
	                rightFontSize = "";
	            else
	                rightFontSize = value;
	        }
	    }

	    /// <summary>
	    /// LeftFontSize property
	    /// </summary>
	    public string LeftFontSize
	    {
	        // Serves as the fallback that getNavBarFontSizeLeft returns when NavBarFontSize is
	        // blank.
	        get { return leftFontSize; }
	        set
	        {
	            if (value == null)
	                leftFontSize = "";
	            else
	                leftFontSize = value;
	        }
	    }

	    /// <summary>
	    /// MainFontSize property
	    /// </summary>
	    public string MainFontSize
	    {
	        get { return mainFontSize; }
	        set
	        {
	            if (value == null)
	                mainFontSize = "";
	            else
	                mainFontSize = value;
	        }
	    }

	    /// <summary>
	    /// RightFontColor property
	    /// </summary>
	    public string RightFontColor
	    {
	        // Shared fallback for the three right nav bar colours: the normal, hover and visited
	        // getters each return this value when their own right-side setting is blank.
	        get { return rightFontColor; }
	        set
	        {
	            if (value == null)
	                rightFontColor = "";
	            else
	                rightFontColor = value;
	        }
	    }

	    /// <summary>
	    /// LeftFontColor property
	    /// </summary>
	    public string LeftFontColor
	    {
	        // Shared fallback for the three left nav bar colours: the normal, hover and visited
	        // getters each return this value when their own setting is blank.
	        get { return leftFontColor; }
	        set
	        {
	            if (value == null)
	                leftFontColor = "";
	            else
	                leftFontColor = value;
	        }
	    }

	    /// <summary>
	    /// MainFontColor property
	    /// </summary>
	    public string MainFontColor
	    {
	        get { return mainFontColor; }
	        set
	        {
	            if (value == null)
	                mainFontColor = "";
	            else
	                mainFontColor = value;
	        }
	    }

	    /// <summary>
	    /// RightHandHtml property
	    /// </summary>
	    public string RightHandHtml
	    {
	        get { return rightHandHtml; }
	        set
	        {
	            if (value == null)
	                rightHandHtml = "";
	            else
	                rightHandHtml = value;
	        }
	    }

	    /// <summary>
	    /// HeaderFont property
	    /// </summary>
	    public string HeaderFont
	    {
	        get { return headerFont; }
	        set
	        {
	            if (value == null)
	                headerFont = "";
	            else
	                headerFont = value;
	        }
	    }

	    /// <summary>
	    /// HeaderHeight property
	    /// </summary>
	    public int HeaderHeight
	    {
	        // IncludeHeader reads this only when UseCustomHeader is true, and any value of 0 or
	        // below then reports no header. When UseCustomHeader is false, the height has no
	        // effect on IncludeHeader.
	        get { return headerHeight; }
	        set { headerHeight = value; }
	    }

	    /// <summary>
	    /// HeaderFontSize property
	    /// </summary>
	    public string HeaderFontSize
	    {
	        get { return headerFontSize; }
	        set
	        {
	            if (value == null)
	                headerFontSize = "";
	            else
	                headerFontSize = value;
	        }
	    }

	    /// <summary>
	    /// HeaderFontColor property
	    /// </summary>
	    public string HeaderFontColor
	    {
	        get { return headerFontColor; }
	        set
	        {
	            if (value == null)
	                headerFontColor = "";
	            else
	                headerFontColor = value;
	        }
	    }

	    /// <summary>
	    /// HeaderPadding property
	    /// </summary>
	    public int HeaderPadding
	    {
	        get { return headerPadding; }
	        set { headerPadding = value; }
	    }

	    /// <summary>
	    /// LeftTopHtml property
	    /// </summary>
	    public string LeftTopHtml
	    {
	        // setDefaults seeds this with a marker string in double angle brackets. This class
	        // stores, trims and writes it as ordinary text and never expands it.
	        get { return leftTopHtml; }
	        set
	        {
	            if (value == null)
	                leftTopHtml = "";
	            else
	                leftTopHtml = value;
	        }
	    }

	    /// <summary>
	    /// IncludeLinksOnLeft property
	    /// </summary>
	    public bool IncludeLinksOnLeft
	    {
	        get { return includeLinksOnLeft; }
	        set { includeLinksOnLeft = value; }
	    }

	    /// <summary>
	    /// MarginBgGraphic property
	    /// </summary>
	    public string MarginBgGraphic
	    {
	        get { return marginBgGraphic; }
	        set
	        {
	            if (value == null)
	                marginBgGraphic = "";
	            else
	                marginBgGraphic = value;
	        }
	    }

	    /// <summary>
	    /// LeftBgGraphic property
	    /// </summary>
	    public string LeftBgGraphic
	    {
	        get { return leftBgGraphic; }
	        set
	        {
	            if (value == null)
	                leftBgGraphic = "";
	            else
	                leftBgGraphic = value;
	        }
	    }

	    /// <summary>
	    /// MainBgGraphic property
	    /// </summary>
	    public string MainBgGraphic
	    {
	        get { return mainBgGraphic; }
	        set
	        {
	            if (value == null)
	                mainBgGraphic = "";
	            else
	                mainBgGraphic = value;
	        }
	    }

	    /// <summary>
	    /// RightBgGraphic property
	    /// </summary>
	    public string RightBgGraphic
	    {
	        get { return rightBgGraphic; }
	        set
	        {
	            if (value == null)
	                rightBgGraphic = "";
	            else
	                rightBgGraphic = value;
	        }
	    }

	    /// <summary>
	    /// FooterTopHtml property
	    /// </summary>
	    public string FooterTopHtml
	    {
	        get { return footerTopHtml; }
	        set
	        {
	            if (value == null)
	                footerTopHtml = "";
	            else
	                footerTopHtml = value;
	        }
	    }

	    /// <summary>
	    /// FooterBgColor property
	    /// </summary>
	    public string FooterBgColor
	    {
	        get { return footerBgColor; }
	        set
	        {
	            if (value == null)
	                footerBgColor = "";
	            else
	                footerBgColor = value;
	        }
	    }

	    /// <summary>
	    /// FooterBgImage property
	    /// </summary>
	    public string FooterBgImage
	    {
	        get { return footerBgImage; }
	        set
	        {
	            if (value == null)
	                footerBgImage = "";
	            else
	                footerBgImage = value;
	        }
	    }

	    /// <summary>
	    /// FooterFont property
	    /// </summary>
	    public string FooterFont
	    {
	        get { return footerFont; }
	        set
	        {
	            if (value == null)
	                footerFont = "";
	            else
	                footerFont = value;
	        }
	    }

	    /// <summary>
	    /// FooterHeight property
	    /// </summary>
	    public int FooterHeight
	    {
	        get { return footerHeight; }
	        set { footerHeight = value; }
	    }

	    /// <summary>
	    /// FooterFontSize property
	    /// </summary>
	    public string FooterFontSize
	    {
	        get { return footerFontSize; }
	        set
	        {
	            if (value == null)
	                footerFontSize = "";
	            else
	                footerFontSize = value;
	        }
	    }

	    /// <summary>
	    /// FooterFontColor property
	    /// </summary>
	    public string FooterFontColor
	    {
	        get { return footerFontColor; }
	        set
	        {
	            if (value == null)
	                footerFontColor = "";
	            else
	                footerFontColor = value;
	        }
	    }

	    /// <summary>
	    /// FooterPadding property
	    /// </summary>
	    public int FooterPadding
	    {
	        get { return footerPadding; }
	        set { footerPadding = value; }
	    }

	    /// <summary>
	    /// IncludeFooterSiteLinks property
	    /// </summary>
	    public bool IncludeFooterSiteLinks
	    {
	        get { return includeFooterSiteLinks; }
	        set { includeFooterSiteLinks = value; }
	    }

	    /// <summary>
	    /// IncludeFooterPageLinks property
	    /// </summary>
	    public bool IncludeFooterPageLinks
	    {
	        get { return includeFooterPageLinks; }
	        set { includeFooterPageLinks = value; }
	    }

	    /// <summary>
	    /// BodyFooterTopHtml property
	    /// </summary>
	    public string BodyFooterTopHtml
	    {
	        get { return bodyFooterTopHtml; }
	        set
	        {
	            if (value == null)
	                bodyFooterTopHtml = "";
	            else
	                bodyFooterTopHtml = value;
	        }
	    }

	    /// <summary>
	    /// BodyFooterBgImage property
	    /// </summary>
	    public string BodyFooterBgImage
	    {
	        get { return bodyFooterBgImage; }
	        set
	        {
	            if (value == null)
	                bodyFooterBgImage = "";
	            else
	                bodyFooterBgImage = value;
	        }
	    }

	    /// <summary>
	    /// BodyFooterFont property
	    /// </summary>
	    public string BodyFooterFont
	    {
	        get { return bodyFooterFont; }
	        set
	        {
	            if (value == null)
	                bodyFooterFont = "";
	            else
	                bodyFooterFont = value;
	        }
	    }

	    /// <summary>
	    /// BodyFooterHeight property
	    /// </summary>
	    public int BodyFooterHeight
	    {
	        get { return bodyFooterHeight; }
	        set { bodyFooterHeight = value; }
	    }

	    /// <summary>
	    /// BodyFooterFontSize property
	    /// </summary>
	    public string BodyFooterFontSize
	    {
	        get { return bodyFooterFontSize; }
	        set
	        {
	            if (value == null)
	                bodyFooterFontSize = "";
	            else
	                bodyFooterFontSize = value;
	        }
	    }

	    /// <summary>
	    /// BodyFooterFontColor property
	    /// </summary>
	    public string BodyFooterFontColor
	    {
	        get { return bodyFooterFontColor; }
	        set
	        {
	            if (value == null)
	                bodyFooterFontColor = "";
	            else
	                bodyFooterFontColor = value;
	        }
	    }

	    /// <summary>
	    /// IncludeBodyFooterPageLinks property
	    /// </summary>
	    public bool IncludeBodyFooterPageLinks
	    {
	        get { return includeBodyFooterPageLinks; }
	        set { includeBodyFooterPageLinks = value; }
	    }

	    /// <summary>
	    /// BodyFooterBgColor property
	    /// </summary>
	    public string BodyFooterBgColor
	    {
	        get { return bodyFooterBgColor; }
	        set
	        {
	            if (value == null)
	                bodyFooterBgColor = "";
	            else
	                bodyFooterBgColor = value;
	        }
	    }

	    /// <summary>
	    /// BodyFooterPadding property
	    /// </summary>
	    public int BodyFooterPadding
	    {
	        get { return bodyFooterPadding; }
	        set { bodyFooterPadding = value; }
	    }

	    /// <summary>
	    /// IncludePageFooter property
	    /// </summary>
	    public bool IncludePageFooter
	    {
	        get { return includePageFooter; }
	        set { includePageFooter = value; }
	    }

	    /// <summary>
	    /// IncludeBodyFooter property
	    /// </summary>
	    public bool IncludeBodyFooter
	    {
	        get { return includeBodyFooter; }
	        set { includeBodyFooter = value; }
	    }

	    /// <summary>
	    /// NavBarFont property
	    /// </summary>
	    public string NavBarFont
	    {
	        get { return navBarFont; }
	        set
	        {
	            if (value == null)
	                navBarFont = "";
	            else
	                navBarFont = value;
	        }
	    }

	    /// <summary>
	    /// NavBarFontColor property
	    /// </summary>
	    public string NavBarFontColor
	    {
	        get { return navBarFontColor; }
	        set
	        {
	            if (value == null)
	                navBarFontColor = "";
	            else
	                navBarFontColor = value;
	        }
	    }

	    /// <summary>
	    /// NavBarFontColorHover property
	    /// </summary>
	    public string NavBarFontColorHover
	    {
	        get { return navBarFontColorHover; }
	        set
	        {
	            if (value == null)
	                navBarFontColorHover = "";
	            else
	                navBarFontColorHover = value;
	        }
	    }

	    /// <summary>
	    /// NavBarFontColorVisited property
	    /// </summary>
	    public string NavBarFontColorVisited
	    {
	        get { return navBarFontColorVisited; }
	        set
	        {
	            if (value == null)
	                navBarFontColorVisited = "";
	            else
	                navBarFontColorVisited = value;
	        }
	    }

	    /// <summary>
	    /// NavBarBullet property
	    /// </summary>
	    public string NavBarBullet
	    {
	        // When readExternal reads a stream whose DatabaseVersion is below 7, it replaces a
	        // non-empty value here with a fixed bullet character. An empty value stays empty.
	        get { return navBarBullet; }
	        set
	        {
	            if (value == null)
	                navBarBullet = "";
	            else
	                navBarBullet = value;
	        }
	    }

	    /// <summary>
	    /// NavBarSubBullet property
	    /// </summary>
	    public string NavBarSubBullet
	    {
	        // The same rule as NavBarBullet applies, using a different fixed character.
	        // setDefaults seeds it with its own character, while NavBarBullet starts empty.
	        get { return navBarSubBullet; }
	        set
	        {
	            if (value == null)
	                navBarSubBullet = "";
	            else
	                navBarSubBullet = value;
	        }
	    }

	    /// <summary>
	    /// NavBarSpacing property
	    /// </summary>
	    public int NavBarSpacing
	    {
	        get { return navBarSpacing; }
	        set { navBarSpacing = value; }
	    }

	    /// <summary>
	    /// NavBarFontSize property
	    /// </summary>
	    public string NavBarFontSize
	    {
	        get { return navBarFontSize; }
	        set
	        {
	            if (value == null)
	                navBarFontSize = "";
	            else
	                navBarFontSize = value;
	        }
	    }

	    /// <summary>
	    /// NavBarBold property
	    /// </summary>
	    public bool NavBarBold
	    {
	        get { return navBarBold; }
	        set { navBarBold = value; }
	    }

	    /// <summary>
	    /// NavBarUnderline property
	    /// </summary>
	    public bool NavBarUnderline
	    {
	        get { return navBarUnderline; }
	        set { navBarUnderline = value; }
	    }

	    /// <summary>
	    /// NavBarSubSpacing property
	    /// </summary>
	    public int NavBarSubSpacing
	    {
	        // The version-2+ readExternal and setWholeRow read this value. The version-1
	        // readExternal does not, so after a version-1 read it keeps whatever value it held
	        // before.
	        get { return navBarSubSpacing; }
	        set { navBarSubSpacing = value; }
	    }

	    /// <summary>
	    /// IncludeLinksOnRight property
	    /// </summary>
	    public bool IncludeLinksOnRight
	    {
	        // Streams carry this flag only when DatabaseVersion is 3 or more. For older streams
	        // readExternal returns before reaching it, so the prior value stays.
	        get { return includeLinksOnRight; }
	        set { includeLinksOnRight = value; }
	    }

	    /// <summary>
	    /// NavBarFontRight property
	    /// </summary>
	    public string NavBarFontRight
	    {
	        // This and the other right-side nav bar settings are read from a stream only when
	        // DatabaseVersion is 14 or more. Otherwise they keep their prior values.
	        get { return navBarFontRight; }
	        set
	        {
	            if (value == null)
	                navBarFontRight = "";
	            else
	                navBarFontRight = value;
	        }
	    }

	    /// <summary>
	    /// NavBarFontColorRight property
	    /// </summary>
	    public string NavBarFontColorRight
	    {
	        get { return navBarFontColorRight; }
	        set
	        {
	            if (value == null)
	                navBarFontColorRight = "";
	            else
	                navBarFontColorRight = value;
	        }
	    }

	    /// <summary>
	    /// NavBarFontColorHoverRight property
	    /// </summary>
	    public string NavBarFontColorHoverRight
	    {
	        get { return navBarFontColorHoverRight; }
	        set
	        {
	            if (value == null)
	                navBarFontColorHoverRight = "";
	            else
	                navBarFontColorHoverRight = value;
	        }
	    }

	    /// <summary>
	    /// NavBarFontColorVisitedRight property
	    /// </summary>
	    public string NavBarFontColorVisitedRight
	    {
	        get { return navBarFontColorVisitedRight; }
	        set
	        {
	            if (value == null)
	                navBarFontColorVisitedRight = "";
	            else
	                navBarFontColorVisitedRight = value;
	        }
	    }

	    /// <summary>
	    /// NavBarBulletRight property
	    /// </summary>
	    public string NavBarBulletRight
	    {
	        get { return navBarBulletRight; }
	        set
	        {
	            if (value == null)
	                navBarBulletRight = "";
	            else
	                navBarBulletRight = value;
	        }
	    }

	    /// <summary>
	    /// NavBarSubBulletRight property
	    /// </summary>
	    public string NavBarSubBulletRight
	    {
	        get { return navBarSubBulletRight; }
	        set
	        {
	            if (value == null)
	                navBarSubBulletRight = "";
	            else
	                navBarSubBulletRight = value;
	        }
	    }

	    /// <summary>
	    /// NavBarSpacingRight property
	    /// </summary>
	    public int NavBarSpacingRight
	    {
	        get { return navBarSpacingRight; }
	        set { navBarSpacingRight = value; }
	    }

	    /// <summary>
	    /// NavBarFontSizeRight property
	    /// </summary>
	    public string NavBarFontSizeRight
	    {
	        get { return navBarFontSizeRight; }
	        set
	        {
	            if (value == null)
	                navBarFontSizeRight = "";
	            else
	                navBarFontSizeRight = value;
	        }
	    }

	    /// <summary>
	    /// NavBarBoldRight property
	    /// </summary>
	    public bool NavBarBoldRight
	    {
	        get { return navBarBoldRight; }
	        set { navBarBoldRight = value; }
	    }

	    /// <summary>
	    /// NavBarUnderlineRight property
	    /// </summary>
	    public bool NavBarUnderlineRight
	    {
	        get { return navBarUnderlineRight; }
	        set { navBarUnderlineRight = value; }
	    }

	    /// <summary>
	    /// NavBarSubSpacingRight property
	    /// </summary>
	    public int NavBarSubSpacingRight
	    {
	        get { return navBarSubSpacingRight; }
	        set { navBarSubSpacingRight = value; }
	    }

	    /// <summary>
	    /// TopMargin property
	    /// </summary>
	    public int TopMargin
	    {
	        // Streams with DatabaseVersion below 18 carry no margins, so readExternal sets this
	        // and BottomMargin to 0 instead of reading them.
	        get { return topMargin; }
	        set { topMargin = value; }
	    }

	    /// <summary>
	    /// BottomMargin property
	    /// </summary>
	    public int BottomMargin
	    {
		    get { return bottomMargin; }
		    set { bottomMargin = value; }
	    }
		#endregion

		#region Public Free Reference Properties
		/// <summary>
		/// Retrieves the total pixel width of the table across the entire design
		/// </summary>
		public int TotalWidth
		{
			get
			{
				// Sums only the positive widths, so an unset -1 or a 0 contributes nothing. With
				// the setDefaults widths of 300 body, 100 left and 100 right, the total is 500;
				// setting the left width to 0 makes it 400.
				int total = 0;
				if (BodyWidth > 0) total += BodyWidth; 
				if (LeftWidth > 0) total += LeftWidth;
				if (RightWidth > 0) total += RightWidth;
				return total;
			}
		}

		/// <summary>
		/// Gets the NavBarFontLeft or the leftFont (if the nav specific property is blank)
		/// </summary>
		public string getNavBarFontLeft
		{
			get
			{
				// In practice only empty text triggers the fallback, because the setter never
				// stores null and every reader assigns the result of Trim. After setDefaults,
				// NavBarFont is empty, so this returns Verdana from leftFont.
				if (navBarFont == null || navBarFont.Length == 0)
					return leftFont;
				else
					return navBarFont;
			}
		}

		/// <summary>
		/// Gets the NavBarFontColor or the leftFontColor (if the nav specific property is blank)
		/// </summary>
		public string getNavBarFontColorLeft
		{
			get
			{
				// A blank nav bar colour falls back to the left column colour. A non-empty value,
				// even a single character, is returned as it stands.
				if (navBarFontColor == null || navBarFontColor.Length == 0)
					return leftFontColor;
				else
					return navBarFontColor;
			}
		}

		/// <summary>
		/// Gets the NavBarFontColorHover or the leftFontColor (if the nav specific property is blank)
		/// </summary>
		public string getNavBarFontColorHoverLeft
		{
			get
			{
				// There is no separate column-level hover colour, so a blank hover setting falls
				// back to leftFontColor. When both the normal and hover nav settings are blank,
				// this getter and getNavBarFontColorLeft return the same value.
				if (navBarFontColorHover == null || navBarFontColorHover.Length == 0)
					return leftFontColor;
				else
					return navBarFontColorHover;
			}
		}

		/// <summary>
		/// Gets the NavBarFontColorVisited or the leftFontColor (if the nav specific property is blank)
		/// </summary>
		public string getNavBarFontColorVisitedLeft
		{
			get
			{
				// Works like the hover getter: a blank visited colour also falls back to the plain
				// leftFontColor.
				if (navBarFontColorVisited == null || navBarFontColorVisited.Length == 0)
					return leftFontColor;
				else
					return navBarFontColorVisited;
			}
		}

		/// <summary>
		/// Gets the NavBarFontSizeLeft or the leftFontSizeLeft (if the nav specific property is blank)
		/// </summary>
		public string getNavBarFontSizeLeft
		{
			get
			{
				// After setDefaults, NavBarFontSize is empty, so this returns 10pt from
				// leftFontSize.
				if (navBarFontSize == null || navBarFontSize.Length == 0)
					return leftFontSize;
				else
					return navBarFontSize;
			}
		}

		/// <summary>
		/// Gets the NavBarFontRight or the rightFont (if the nav specific property is blank)
		/// </summary>
		public string getNavBarFontRight
		{
			get
			{
				// Mirrors the left-side font getter, but reads the right-side nav bar field and
				// falls back to rightFont.
				if (navBarFontRight == null || navBarFontRight.Length == 0)
					return rightFont;
				else
					return navBarFontRight;
			}
		}

		/// <summary>
		/// Gets the NavBarFontColorRight or the rightFontColorRight (if the nav specific property is blank)
		/// </summary>
		public string getNavBarFontColorRight
		{
			get
			{
				// Falls back to rightFontColor, which setDefaults sets to black, while
				// NavBarFontColorRight is left empty.
				if (navBarFontColorRight == null || navBarFontColorRight.Length == 0)
					return rightFontColor;
				else
					return navBarFontColorRight;
			}
		}

		/// <summary>
		/// Gets the NavBarFontColorHoverRight or the rightFontColor (if the nav specific property is blank)
		/// </summary>
		public string getNavBarFontColorHoverRight
		{
			get
			{
				// A blank right hover colour falls back to the plain rightFontColor, as on the
				// left side.
				if (navBarFontColorHoverRight == null || navBarFontColorHoverRight.Length == 0)
					return rightFontColor;
				else
					return navBarFontColorHoverRight;
			}
		}

		/// <summary>
		/// Gets the NavBarFontColorVisitedRight or the rightFontColor (if the nav specific property is blank)
		/// </summary>
		public string getNavBarFontColorVisitedRight
		{
			get
			{
				// A blank right visited colour also falls back to rightFontColor.
				if (navBarFontColorVisitedRight == null || navBarFontColorVisitedRight.Length == 0)
					return rightFontColor;
				else
					return navBarFontColorVisitedRight;
			}
		}

		/// <summary>
		/// Gets the NavBarFontSizeRight or the rightFontSizeRight (if the nav specific property is blank)
		/// </summary>
		public string getNavBarFontSizeRight
		{
			get
			{
				// After setDefaults, NavBarFontSizeRight is empty, so this returns 10pt from
				// rightFontSize.
				if (navBarFontSizeRight == null || navBarFontSizeRight.Length == 0)
					return rightFontSize;
				else
					return navBarFontSizeRight;
			}
		}

		/// <summary>
		/// Sets the field to the default values
		/// </summary>
		/// <param name="ws"></param>
		public void setDefaults(PrinevikDBWebSite ws)
		{
			// Assigns through the WebSite property so keyWebSite follows ws, or becomes -1 when ws
			// is null. Fields not assigned below keep whatever values they already hold:
			// headerImageAltText, useCustomHeader, leftJustified, imageAlign, rightHandHtml,
			// includeFooterSiteLinks, includePageFooter and includeBodyFooter.
			WebSite = ws;
			bgColor = "white";
			marginBgGraphic = "";
			leftBgGraphic = "";
			rightBgGraphic = "";
			mainBgGraphic = "";
			headerBgColor = "white";
			// Goes through the property, unlike its neighbours, but the null guard has no effect
			// on a literal.
			HeaderGraphic = "";
			leftWidth=100;
			leftBgColor="white";
			leftFontSize="10pt";
			leftFontColor="black";
			leftFont="Verdana";
			leftPadding=5;
			// Together with the side widths, this gives TotalWidth 100 + 300 + 100 = 500. Because
			// neither side width is 0, TotalColumns is 3.
			bodyWidth=300;
			bodyBgColor="white";
			mainFontColor="black";
			mainFontSize="10pt";
			mainFont="Verdana";
			mainPadding=5;
			rightWidth=100;
			rightBgColor="white";
			rightFontColor="black";
			rightFontSize="10pt";
			rightFont="Verdana";
			rightPadding=5;
			// headerHeight affects IncludeHeader only when UseCustomHeader is true. With the
			// graphic cleared above and UseCustomHeader false, IncludeHeader returns false.
			headerHeight=80;
			headerFontColor="black";
			headerFontSize="10pt";
			headerFont="Verdana";
			headerPadding=5;
			headerHtml="";
			// The footer, body footer and left-top HTML defaults contain marker tokens in double
			// angle brackets. They are stored here as literal text.
			footerTopHtml="<p align=center><<PAGE_FOOTER_MENU>></p>";
			footerBgColor="white";
			footerBgImage="";
			footerFont="Verdana";
			footerHeight=20;
			footerFontSize="8pt";
			footerFontColor="black";
			footerPadding=5;
			bodyFooterTopHtml="<p align=center><<BODY_FOOTER_MENU>></p>";
			// Unlike footerBgColor, this stays empty rather than white.
			bodyFooterBgColor="";
			bodyFooterBgImage="";
			bodyFooterFont="Verdana";
			bodyFooterHeight=20;
			bodyFooterFontSize = "8pt";
			bodyFooterFontColor = "black";
			bodyFooterPadding=5;
			includeLinksOnLeft=true;
			includeLinksOnRight=false;
			leftTopHtml="<<LINKS_MENU>>";
			includeFooterPageLinks=true;
			includeBodyFooterPageLinks=true;
			// All left nav bar font, colour and size settings are blank. The getNavBar…Left
			// getters therefore return the column values set above: Verdana, black and 10pt.
			navBarFont="";
			navBarFontColor="";
			navBarFontColorHover="";
			navBarFontColorVisited="";
			navBarBullet="";
			// Only the sub bullet gets a character; the main bullet stays empty on both sides.
			navBarSubBullet="◦";
			navBarSpacing=10;
			navBarSubSpacing=2;
			navBarFontSize="";
			navBarBold=true;
			navBarUnderline=false;
			// The right-side nav bar values mirror the left-side ones, so their getters fall back
			// to the right column settings. includeLinksOnRight was set to false above.
			navBarFontRight="";
			navBarFontColorRight="";
			navBarFontColorHoverRight="";
			navBarFontColorVisitedRight="";
			navBarBulletRight="";
			navBarSubBulletRight="◦";
			navBarSpacingRight=10;
			navBarSubSpacingRight=2;
			navBarFontSizeRight="";
			navBarBoldRight=true;
			navBarUnderlineRight=false;
			// Zero margins match what readExternal assigns for streams older than DatabaseVersion
			// 18.
			topMargin = 0;
			bottomMargin = 0;
		}

		/// <summary>
		/// Retrieves the number of columns that we will have in the design
		/// </summary>
		public int TotalColumns
		{
			get
			{
				// Only an exact 0 removes a side column. Left 0 and right 0 give 1; left 100 and
				// right 0 give 2; left 100 and right 100 give 3. A left width of -1 with right 0
				// gives 2, because -1 counts as present.
				if (RightWidth == 0 && LeftWidth == 0)
					return 1;
				if (RightWidth == 0 || LeftWidth == 0)
					return 2;
				else
					return 3;
			}
		}

		/// <summary>
		/// See if either the graphic or custom header is included
		/// </summary>
		public bool IncludeHeader
		{
			get
			{
				// Example: with UseCustomHeader true and HeaderHeight 80, the header is included
				// even when HeaderGraphic is empty. With UseCustomHeader false and HeaderGraphic
				// empty, it is not included, whatever the height.
				if (UseCustomHeader)
					return HeaderHeight > 0;
				else
					return HeaderGraphic.Length > 0;
			}
		}

		#endregion

		#endregion

		#region Public ReadExternal Method for Database Version 1

        /// <summary>
        /// Used for the extra versions of the database
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="version"></param>
        public void readExternal(BinaryReader reader, Int32 version)
        {
	        // Any version other than 1 reads nothing from the stream and leaves the object
	        // unchanged. For version 1 the sequence matches the version-2+ reader up to
	        // navBarUnderline and then stops. navBarSubSpacing, includeLinksOnRight, the
	        // right-side nav bar settings and the margins keep their current values, and no bullet
	        // remapping happens.
	        if (version == 1)
	        {
		        // base.readExternal consumes the shared entity fields first, and the table values
		        // follow in a fixed order. Inserting, removing or reordering a read shifts every
		        // later value.
		        base.readExternal(reader);
		        keyWebSite = reader.ReadInt32();
		        // Strings are trimmed as they are read, so leading and trailing whitespace does
		        // not survive a write-then-read round trip.
		        headerGraphic = reader.ReadString().Trim();
		        headerImageAltText = reader.ReadString().Trim();
		        useCustomHeader = reader.ReadBoolean();
		        headerHtml = reader.ReadString().Trim();
		        headerBgColor = reader.ReadString().Trim();
		        leftWidth = reader.ReadInt32();
		        leftBgColor = reader.ReadString().Trim();
		        bodyWidth = reader.ReadInt32();
		        bodyBgColor = reader.ReadString().Trim();
		        bgColor = reader.ReadString().Trim();
		        rightWidth = reader.ReadInt32();
		        rightBgColor = reader.ReadString().Trim();
		        leftJustified = reader.ReadBoolean();
		        imageAlign = reader.ReadString().Trim();
		        rightFont = reader.ReadString().Trim();
		        rightPadding = reader.ReadInt32();
		        leftFont = reader.ReadString().Trim();
		        leftPadding = reader.ReadInt32();
		        mainFont = reader.ReadString().Trim();
		        mainPadding = reader.ReadInt32();
		        rightFontSize = reader.ReadString().Trim();
		        leftFontSize = reader.ReadString().Trim();
		        mainFontSize = reader.ReadString().Trim();
		        rightFontColor = reader.ReadString().Trim();
		        leftFontColor = reader.ReadString().Trim();
		        mainFontColor = reader.ReadString().Trim();
		        rightHandHtml = reader.ReadString().Trim();
		        headerFont = reader.ReadString().Trim();
		        headerHeight = reader.ReadInt32();
		        headerFontSize = reader.ReadString().Trim();
		        headerFontColor = reader.ReadString().Trim();
		        headerPadding = reader.ReadInt32();
		        leftTopHtml = reader.ReadString().Trim();
		        includeLinksOnLeft = reader.ReadBoolean();
		        marginBgGraphic = reader.ReadString().Trim();
		        leftBgGraphic = reader.ReadString().Trim();
		        mainBgGraphic = reader.ReadString().Trim();
		        rightBgGraphic = reader.ReadString().Trim();
		        footerTopHtml = reader.ReadString().Trim();
		        footerBgColor = reader.ReadString().Trim();
		        footerBgImage = reader.ReadString().Trim();
		        footerFont = reader.ReadString().Trim();
		        footerHeight = reader.ReadInt32();
		        footerFontSize = reader.ReadString().Trim();
		        footerFontColor = reader.ReadString().Trim();
		        footerPadding = reader.ReadInt32();
		        includeFooterSiteLinks = reader.ReadBoolean();
		        includeFooterPageLinks = reader.ReadBoolean();
		        bodyFooterTopHtml = reader.ReadString().Trim();
		        bodyFooterBgImage = reader.ReadString().Trim();
		        bodyFooterFont = reader.ReadString().Trim();
		        bodyFooterHeight = reader.ReadInt32();
		        bodyFooterFontSize = reader.ReadString().Trim();
		        bodyFooterFontColor = reader.ReadString().Trim();
		        includeBodyFooterPageLinks = reader.ReadBoolean();
		        bodyFooterBgColor = reader.ReadString().Trim();
		        bodyFooterPadding = reader.ReadInt32();
		        includePageFooter = reader.ReadBoolean();
		        includeBodyFooter = reader.ReadBoolean();
		        navBarFont = reader.ReadString().Trim();
		        navBarFontColor = reader.ReadString().Trim();
		        navBarFontColorHover = reader.ReadString().Trim();
		        navBarFontColorVisited = reader.ReadString().Trim();
		        navBarBullet = reader.ReadString().Trim();
		        navBarSubBullet = reader.ReadString().Trim();
		        navBarSpacing = reader.ReadInt32();
		        navBarFontSize = reader.ReadString().Trim();
		        navBarBold = reader.ReadBoolean();
		        navBarUnderline = reader.ReadBoolean();
	        }
        }

        #endregion

		#region Public ReadExternal and WriteExternal Methods for Database Version 2+

		/// <summary>
		/// Read the object from a stream
		/// </summary>
		/// <param name="reader"></param>
		public override void readExternal(BinaryReader reader)
		{
			// Reads the layout produced by writeExternal: base fields, then table fields in
			// writeExternalForCrc order. The tail of the stream is gated on DatabaseVersion, so
			// older streams supply fewer values.
			base.readExternal(reader);
			// The field is assigned directly, not through KeyWebSite, so a webSite object already
			// held by this instance is not cleared here.
			keyWebSite = reader.ReadInt32();
			headerGraphic = reader.ReadString().Trim();
			headerImageAltText = reader.ReadString().Trim();
			useCustomHeader = reader.ReadBoolean();
			headerHtml = reader.ReadString().Trim();
			headerBgColor = reader.ReadString().Trim();
			leftWidth = reader.ReadInt32();
			leftBgColor = reader.ReadString().Trim();
			bodyWidth = reader.ReadInt32();
			bodyBgColor = reader.ReadString().Trim();
			bgColor = reader.ReadString().Trim();
			rightWidth = reader.ReadInt32();
			rightBgColor = reader.ReadString().Trim();
			leftJustified = reader.ReadBoolean();
			imageAlign = reader.ReadString().Trim();
			rightFont = reader.ReadString().Trim();
			rightPadding = reader.ReadInt32();
			leftFont = reader.ReadString().Trim();
			leftPadding = reader.ReadInt32();
			mainFont = reader.ReadString().Trim();
			mainPadding = reader.ReadInt32();
			rightFontSize = reader.ReadString().Trim();
			leftFontSize = reader.ReadString().Trim();
			mainFontSize = reader.ReadString().Trim();
			rightFontColor = reader.ReadString().Trim();
			leftFontColor = reader.ReadString().Trim();
			mainFontColor = reader.ReadString().Trim();
			rightHandHtml = reader.ReadString().Trim();
			headerFont = reader.ReadString().Trim();
			headerHeight = reader.ReadInt32();
			headerFontSize = reader.ReadString().Trim();
			headerFontColor = reader.ReadString().Trim();
			headerPadding = reader.ReadInt32();
			leftTopHtml = reader.ReadString().Trim();
			includeLinksOnLeft = reader.ReadBoolean();
			marginBgGraphic = reader.ReadString().Trim();
			leftBgGraphic = reader.ReadString().Trim();
			mainBgGraphic = reader.ReadString().Trim();
			rightBgGraphic = reader.ReadString().Trim();
			footerTopHtml = reader.ReadString().Trim();
			footerBgColor = reader.ReadString().Trim();
			footerBgImage = reader.ReadString().Trim();
			footerFont = reader.ReadString().Trim();
			footerHeight = reader.ReadInt32();
			footerFontSize = reader.ReadString().Trim();
			footerFontColor = reader.ReadString().Trim();
			footerPadding = reader.ReadInt32();
			includeFooterSiteLinks = reader.ReadBoolean();
			includeFooterPageLinks = reader.ReadBoolean();
			bodyFooterTopHtml = reader.ReadString().Trim();
			bodyFooterBgImage = reader.ReadString().Trim();
			bodyFooterFont = reader.ReadString().Trim();
			bodyFooterHeight = reader.ReadInt32();
			bodyFooterFontSize = reader.ReadString().Trim();
			bodyFooterFontColor = reader.ReadString().Trim();
			includeBodyFooterPageLinks = reader.ReadBoolean();
			bodyFooterBgColor = reader.ReadString().Trim();
			bodyFooterPadding = reader.ReadInt32();
			includePageFooter = reader.ReadBoolean();
			includeBodyFooter = reader.ReadBoolean();
			navBarFont = reader.ReadString().Trim();
			navBarFontColor = reader.ReadString().Trim();
			navBarFontColorHover = reader.ReadString().Trim();
			navBarFontColorVisited = reader.ReadString().Trim();
			navBarBullet = reader.ReadString().Trim();
			navBarSubBullet = reader.ReadString().Trim();
            // For DatabaseVersion below 7, each non-empty bullet is replaced through its setter
            // with a fixed character, and empty bullets stay empty. This runs after both bullets
            // are read and before navBarSpacing, so the stream position is unaffected.
            if (DatabaseVersion < 7)
            {
				if (NavBarBullet.Length > 0)
					NavBarBullet = "●";
				if (NavBarSubBullet.Length > 0)
					NavBarSubBullet = "»";
			}
			// navBarSpacing through navBarSubSpacing are present in every version handled by this
			// reader.
			navBarSpacing = reader.ReadInt32();
			navBarFontSize = reader.ReadString().Trim();
			navBarBold = reader.ReadBoolean();
			navBarUnderline = reader.ReadBoolean();
			navBarSubSpacing = reader.ReadInt32();
			// Streams before DatabaseVersion 3 end after navBarSubSpacing. Returning here leaves
			// includeLinksOnRight, the right-side nav bar settings and the margins at their prior
			// values.
			if (DatabaseVersion < 3) return;
			includeLinksOnRight = reader.ReadBoolean();
			// From DatabaseVersion 3 through 13, the stream ends after includeLinksOnRight.
			if (DatabaseVersion < 14) return;
			navBarFontRight = reader.ReadString().Trim();
			navBarFontColorRight = reader.ReadString().Trim();
			navBarFontColorHoverRight = reader.ReadString().Trim();
			navBarFontColorVisitedRight = reader.ReadString().Trim();
			navBarBulletRight = reader.ReadString().Trim();
			navBarSubBulletRight = reader.ReadString().Trim();
			navBarSpacingRight = reader.ReadInt32();
			navBarFontSizeRight = reader.ReadString().Trim();
			navBarBoldRight = reader.ReadBoolean();
			navBarUnderlineRight = reader.ReadBoolean();
			navBarSubSpacingRight = reader.ReadInt32();
			// Margins exist only from DatabaseVersion 18. Older streams get explicit zeros here
			// rather than keeping prior values, unlike the fields skipped by the early returns
			// above.
			if (DatabaseVersion < 18)
			{
				topMargin = 0;
				bottomMargin = 0;
			}
			else
			{
				topMargin = reader.ReadInt32();
				bottomMargin = reader.ReadInt32();
			}
		}

		#region Write External

		/// <summary>
		/// Write the object to a stream
		/// </summary>
		/// <param name="writer"></param>
		public override void writeExternal(BinaryWriter writer)
		{
			// Writes the base fields first and the table fields after, matching the order
			// readExternal consumes them. The table part is shared with writeExternalForCrc, so
			// both outputs list the table fields identically.
			base.writeExternal(writer);
			writeExternalForCrc(writer);
		}

		/// <summary>
		/// Write the object to a stream in the same way that it would for the CRC version
		/// </summary>
		/// <param name="writer"></param>
		protected override void writeExternalForCrc(BinaryWriter writer)
		{
			// Always writes every field, including the margins. Only the version-2+ readExternal
			// with DatabaseVersion 18 or more reads the full output back; the version-1 reader and
			// the early-return paths expect fewer values.
			writer.Write(keyWebSite);
			writer.Write(headerGraphic);
			writer.Write(headerImageAltText);
			writer.Write(useCustomHeader);
			writer.Write(headerHtml);
			writer.Write(headerBgColor);
			writer.Write(leftWidth);
			writer.Write(leftBgColor);
			writer.Write(bodyWidth);
			writer.Write(bodyBgColor);
			writer.Write(bgColor);
			writer.Write(rightWidth);
			writer.Write(rightBgColor);
			writer.Write(leftJustified);
			writer.Write(imageAlign);
			writer.Write(rightFont);
			writer.Write(rightPadding);
			writer.Write(leftFont);
			writer.Write(leftPadding);
			writer.Write(mainFont);
			writer.Write(mainPadding);
			writer.Write(rightFontSize);
			writer.Write(leftFontSize);
			writer.Write(mainFontSize);
			writer.Write(rightFontColor);
			writer.Write(leftFontColor);
			writer.Write(mainFontColor);
			writer.Write(rightHandHtml);
			writer.Write(headerFont);
			writer.Write(headerHeight);
			writer.Write(headerFontSize);
			writer.Write(headerFontColor);
			writer.Write(headerPadding);
			writer.Write(leftTopHtml);
			writer.Write(includeLinksOnLeft);
			writer.Write(marginBgGraphic);
			writer.Write(leftBgGraphic);
			writer.Write(mainBgGraphic);
			writer.Write(rightBgGraphic);
			writer.Write(footerTopHtml);
			writer.Write(footerBgColor);
			writer.Write(footerBgImage);
			writer.Write(footerFont);
			writer.Write(footerHeight);
			writer.Write(footerFontSize);
			writer.Write(footerFontColor);
			writer.Write(footerPadding);
			writer.Write(includeFooterSiteLinks);
			writer.Write(includeFooterPageLinks);
			writer.Write(bodyFooterTopHtml);
			writer.Write(bodyFooterBgImage);
			writer.Write(bodyFooterFont);
			writer.Write(bodyFooterHeight);
			writer.Write(bodyFooterFontSize);
			writer.Write(bodyFooterFontColor);
			writer.Write(includeBodyFooterPageLinks);
			writer.Write(bodyFooterBgColor);
			writer.Write(bodyFooterPadding);
			writer.Write(includePageFooter);
			writer.Write(includeBodyFooter);
			writer.Write(navBarFont);
			writer.Write(navBarFontColor);
			writer.Write(navBarFontColorHover);
			writer.Write(navBarFontColorVisited);
			writer.Write(navBarBullet);
			writer.Write(navBarSubBullet);
			writer.Write(navBarSpacing);
			writer.Write(navBarFontSize);
			writer.Write(navBarBold);
			writer.Write(navBarUnderline);
			// Written directly after navBarUnderline, which is where the version-2+ reader expects
			// it.
			writer.Write(navBarSubSpacing);
			// From here on, each group lines up with a version gate in readExternal: this flag
			// first, then the right-side nav bar settings, then the two margins.
			writer.Write(includeLinksOnRight);
			writer.Write(navBarFontRight);
			writer.Write(navBarFontColorRight);
			writer.Write(navBarFontColorHoverRight);
			writer.Write(navBarFontColorVisitedRight);
			writer.Write(navBarBulletRight);
			writer.Write(navBarSubBulletRight);
			writer.Write(navBarSpacingRight);
			writer.Write(navBarFontSizeRight);
			writer.Write(navBarBoldRight);
			writer.Write(navBarUnderlineRight);
			writer.Write(navBarSubSpacingRight);
			writer.Write(topMargin);
			writer.Write(bottomMargin);
		}

		#endregion

		#endregion

		#region Public Factory Methods

		/// <summary>
		/// Creates a new, empty instance of this entity
		/// </summary>
		/// <returns></returns>
		public override PrinevikDBEntity factory()
		{
			// Returns a blank instance holding the field initializer values. It is not placed in
			// the cache.
			return new PrinevikDBWebSiteDesign();
		}

		#endregion

		#region Internal SetWholeRow

		/// <summary>
		/// Scans the next row for the table in order, using the specified reader
		/// as the data source.
		/// </summary>
		/// <param name="reader">Reader to use as the data source</param>
		internal override void setWholeRow(PrinevikDataReader reader)
		{
			// Column ordinals start at 1 after base.setWholeRow, and each ordinal maps to one
			// field, so the row must present its columns in this order. Unlike the stream readers,
			// this reads every field through bottomMargin with no version gating and no bullet
			// remapping.
			base.setWholeRow(reader);
			// As in readExternal, assigning the field directly leaves any webSite object already
			// held by this instance in place.
			keyWebSite = reader.GetInt32(1);
			headerGraphic = reader.GetString(2).Trim();
			headerImageAltText = reader.GetString(3).Trim();
			useCustomHeader = reader.GetBoolean(4);
			headerHtml = reader.GetString(5).Trim();
			headerBgColor = reader.GetString(6).Trim();
			leftWidth = reader.GetInt32(7);
			leftBgColor = reader.GetString(8).Trim();
			bodyWidth = reader.GetInt32(9);
			bodyBgColor = reader.GetString(10).Trim();
			bgColor = reader.GetString(11).Trim();
			rightWidth = reader.GetInt32(12);
			rightBgColor = reader.GetString(13).Trim();
			leftJustified = reader.GetBoolean(14);
			imageAlign = reader.GetString(15).Trim();
			rightFont = reader.GetString(16).Trim();
			rightPadding = reader.GetInt32(17);
			leftFont = reader.GetString(18).Trim();
			leftPadding = reader.GetInt32(19);
			mainFont = reader.GetString(20).Trim();
			mainPadding = reader.GetInt32(21);
			rightFontSize = reader.GetString(22).Trim();
			leftFontSize = reader.GetString(23).Trim();
			mainFontSize = reader.GetString(24).Trim();
			rightFontColor = reader.GetString(25).Trim();
			leftFontColor = reader.GetString(26).Trim();
			mainFontColor = reader.GetString(27).Trim();
			rightHandHtml = reader.GetString(28).Trim();
			headerFont = reader.GetString(29).Trim();
			headerHeight = reader.GetInt32(30);
			headerFontSize = reader.GetString(31).Trim();
			headerFontColor = reader.GetString(32).Trim();
			headerPadding = reader.GetInt32(33);
			leftTopHtml = reader.GetString(34).Trim();
			includeLinksOnLeft = reader.GetBoolean(35);
			marginBgGraphic = reader.GetString(36).Trim();
			leftBgGraphic = reader.GetString(37).Trim();
			mainBgGraphic = reader.GetString(38).Trim();
			rightBgGraphic = reader.GetString(39).Trim();
			footerTopHtml = reader.GetString(40).Trim();
			footerBgColor = reader.GetString(41).Trim();
			footerBgImage = reader.GetString(42).Trim();
			footerFont = reader.GetString(43).Trim();
			footerHeight = reader.GetInt32(44);
			footerFontSize = reader.GetString(45).Trim();
			footerFontColor = reader.GetString(46).Trim();
			footerPadding = reader.GetInt32(47);
			includeFooterSiteLinks = reader.GetBoolean(48);
			includeFooterPageLinks = reader.GetBoolean(49);
			bodyFooterTopHtml = reader.GetString(50).Trim();
			bodyFooterBgImage = reader.GetString(51).Trim();
			bodyFooterFont = reader.GetString(52).Trim();
			bodyFooterHeight = reader.GetInt32(53);
			bodyFooterFontSize = reader.GetString(54).Trim();
			bodyFooterFontColor = reader.GetString(55).Trim();
			includeBodyFooterPageLinks = reader.GetBoolean(56);
			bodyFooterBgColor = reader.GetString(57).Trim();
			bodyFooterPadding = reader.GetInt32(58);
			includePageFooter = reader.GetBoolean(59);
			includeBodyFooter = reader.GetBoolean(60);
			navBarFont = reader.GetString(61).Trim();
			navBarFontColor = reader.GetString(62).Trim();
			navBarFontColorHover = reader.GetString(63).Trim();
			navBarFontColorVisited = reader.GetString(64).Trim();
			navBarBullet = reader.GetString(65).Trim();
			navBarSubBullet = reader.GetString(66).Trim();
			navBarSpacing = reader.GetInt32(67);
			navBarFontSize = reader.GetString(68).Trim();
			navBarBold = reader.GetBoolean(69);
			navBarUnderline = reader.GetBoolean(70);
			navBarSubSpacing = reader.GetInt32(71);
			includeLinksOnRight = reader.GetBoolean(72);
			navBarFontRight = reader.GetString(73).Trim();
			navBarFontColorRight = reader.GetString(74).Trim();
			navBarFontColorHoverRight = reader.GetString(75).Trim();
			navBarFontColorVisitedRight = reader.GetString(76).Trim();
			navBarBulletRight = reader.GetString(77).Trim();
			navBarSubBulletRight = reader.GetString(78).Trim();
			navBarSpacingRight = reader.GetInt32(79);
			navBarFontSizeRight = reader.GetString(80).Trim();
			navBarBoldRight = reader.GetBoolean(81);
			navBarUnderlineRight = reader.GetBoolean(82);
			navBarSubSpacingRight = reader.GetInt32(83);
			// Ordinals 84 and 85 are the last columns read, so rows must contain at least 86
			// columns.
			topMargin = reader.GetInt32(84);
			bottomMargin = reader.GetInt32(85);
		}

		#endregion

		#region Internal Cache Methods

		/// <summary>
		/// Allows access to the static hash table of objects that we're currently using
		/// </summary>
		internal override Hashtable getCache()
		{
			// Returns the static cache itself, not a copy, so any change made through the returned
			// table affects every later lookup.
			return cache;
		}

		#endregion

		#region Retrieve Methods

		/// <summary>
		/// Retrieves all entities from the database using a custom where clause that theoretically
		/// includes a primary key filter, or some other key filter
		/// </summary>
		/// <param name="where">Custom where clause</param>
		/// <returns>ArrayList of PrinevikDBWebSiteDesign entities</returns>
		public static ArrayList retrieve(String where)
		{
			// After the query, each object already cached replaces the freshly read one in the
			// result, so callers share a single instance per KeyTable. The newly read values for
			// that key are discarded. Keys seen for the first time are added. Example: if key 7 is
			// cached, result[i] becomes the cached object even when the database row for 7 has
			// since changed.
			var result = baseRetrieve(where, "WebSiteDesign");
			lock (cache)
			{
				for (var i=0; i < result.Count; i++)
				{
					var item = (PrinevikDBWebSiteDesign) result[i];
					if (cache.ContainsKey(item.KeyTable))
						result[i] = cache[item.KeyTable];
					else
						cache[item.KeyTable] = result[i];
				}
			}
			return result;
		}

        /// <summary>
        /// Retrieves all entities from the database using a custom where clause that theoretically
        /// includes a primary key filter, or some other key filter.  Includes the specified tables
        /// in the where clause to allow searching and other referential integrity associative entity searches
        /// </summary>
        /// <param name="where">Custom where clause</param>
        /// <returns>ArrayList of PrinevikDBWebSiteDesign entities</returns>
        public static ArrayList retrieve(String where, String[] otherTables)
        {
	        // otherTables is passed to baseRetrieve with the table name, and the result is then
	        // reconciled with the cache in the same check-then-insert loop as retrieve(where).
	        var result = baseRetrieve(where, "WebSiteDesign", otherTables);
	        for (var i=0; i < result.Count; i++)
	        {
		        var item = (PrinevikDBWebSiteDesign) result[i];
		        if (cache.ContainsKey(item.KeyTable))
			        result[i] = cache[item.KeyTable];
		        else
			        cache[item.KeyTable] = result[i];
	        }
	        return result;
	    }

        /// <summary>
        /// Retrieves all entities from the database using a custom where clause that theoretically
        /// includes a primary key filter, or some other key filter.  Includes the specified tables
        /// in the where clause to allow searching and other referential integrity associative entity searches.
        /// Uses the specified aliases for each of the tables as well.
        /// </summary>
        /// <param name="where">Custom where clause</param>
        /// <returns>ArrayList of PrinevikDBWebSiteDesign entities</returns>
        public static ArrayList retrieve(String where, String[] otherTables, String[] otherTableAlias)
        {
	        // Passes both otherTables and otherTableAlias to baseRetrieve, then applies the same
	        // cache reconciliation.
	        var result = baseRetrieve(where, "WebSiteDesign", otherTables, otherTableAlias);
	        for (var i=0; i < result.Count; i++)
	        {
		        var item = (PrinevikDBWebSiteDesign) result[i];
		        if (cache.ContainsKey(item.KeyTable))
			        result[i] = cache[item.KeyTable];
		        else
			        cache[item.KeyTable] = result[i];
	        }
	        return result;
	    }

        /// <summary>
        /// Retrieves a single entity from the database using a custom where clause that theoretically
        /// includes a primary key filter, or some other key filter
        /// </summary>
        /// <param name="where">Custom where clause</param>
        /// <returns>PrinevikDBWebSiteDesign entity</returns>
        public static PrinevikDBWebSiteDesign retrieveA(String where)
        {
	        // baseRetrieveA yields null when nothing matches, and that case returns before the
	        // cache is touched.
	        var item = (PrinevikDBWebSiteDesign) baseRetrieveA(where, "WebSiteDesign");
	        if (item == null) return null;
	        lock (cache)
	        {
		        // A cached object for the same key wins over the one just loaded, so a single-row
		        // lookup returns the same instance as retrieve and retrieveAForKey.
		        if (cache.ContainsKey(item.KeyTable))
			        item = (PrinevikDBWebSiteDesign) cache[item.KeyTable];
		        else
			        cache[item.KeyTable] = item;
	        }
	        return item;
	    }

		/// <summary>
		/// Retrieve the lone object for a specific key.  Allow's for foriegn key
		/// lookups and the singleton pattern.
		/// </summary>
		/// <param name="keyTable">Unsigned Integer key</param>
		/// <returns>PrinevikDBWebSiteDesign entity</returns>
		public static PrinevikDBWebSiteDesign retrieveAForKey(int keyTable)
		{
			// Keys below 1 return null without a query, so the unset -1 and 0 never reach the
			// database. A cached key returns with no query. Otherwise the where clause is built by
			// concatenation; for example, 42 gives KeyTable = 42.
			if (keyTable < 1)
				return null;
			else if (cache.ContainsKey(keyTable))
				return (PrinevikDBWebSiteDesign) cache[keyTable];
			else
			{
				var result = (PrinevikDBWebSiteDesign) baseRetrieveA("KeyTable = " + keyTable, "WebSiteDesign");
				// A miss is not cached, so asking for the same missing key again repeats the
				// query.
				if (result == null)
					return null;
				// Stored under the requested key, which is the value the cache check above tests
				// on the next call.
				cache[keyTable] = result;
				return result;
			}
		}

		#endregion

		#region Public Static Implementation Details

		/// <summary>
		/// Initialized once per process by the static field initializer for the WebSiteDesign
		/// table. getFieldNames, getTableName and getDataAdapter all answer from this single
		/// adapter.
		/// </summary>
		private static PrinevikDataAdapter dbAdapter = PrinevikDataAdapter.Get("WebSiteDesign");
		/// <summary>
		/// There is one shared table per process for this entity type, keyed by KeyTable. Hashtable
		/// allows only one writer at a time; retrieve(String) and retrieveA lock it while they check
		/// and insert, and the other retrieve methods check and then insert without locking.
		/// </summary>
		private static Hashtable cache = new Hashtable();

		/// <summary>
		/// Returns the DataAdapter field names array from the constructor
		/// </summary>
		/// <returns>array of database column names</returns>
		internal override string[] getFieldNames()
		{
			// Returns the adapter's column names array, not a copy made here.
			return dbAdapter.FieldNames;
		}

		/// <summary>
		/// Returns the name of the table that we're representing
		/// </summary>
		/// <returns>name of the table as a string</returns>
		internal override string getTableName()
		{
			// Returns the table name as held by the adapter.
			return dbAdapter.TableName;
		}

		/// <summary>
		/// Returns the data adapter need for this entity to lookup to the database
		/// </summary>
		/// <returns>PrinevikDataAdapter associated with this entity</returns>
		internal override PrinevikDataAdapter getDataAdapter()
		{
			// Returns the one static adapter shared by every instance of this entity.
			return dbAdapter;
		}

		#endregion

	}
}
