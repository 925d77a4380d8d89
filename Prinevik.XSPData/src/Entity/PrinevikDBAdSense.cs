/*
 * Holds one stored ad placement. It links by key to an account, a web site and a channel, and adds
 * a size format, an image flag, five colours and a float style, all of which it turns into an HTML
 * and JavaScript snippet. Script reads the format through Height, Width, Format and
 * isNormalAdSense, converts colours with HexColor, and resolves the account and channel through
 * lazy-loading properties. Rows are filled either from a data reader by setWholeRow or from a
 * binary stream by readExternal, whose field order must match writeExternalForCrc. Every retrieve
 * method passes its results through one static cache keyed by KeyTable, so each key maps to one
 * shared instance.
 */
using System;
using System.Data;
using System.IO;
using System.Collections;
using Prinevik.XSPData.Database;
namespace Prinevik.XSPData.Entity
{
	/// <summary>
	/// Summary description for PrinevikDBAdSense.
	/// </summary>
	public sealed class PrinevikDBAdSense : PrinevikDBEntity
	{
        
		#region Constructors
		/// <summary>
		/// Leaves every field at its initializer value; factory uses this to create blank instances
		/// that setWholeRow or readExternal then fill.
		/// </summary>
		public PrinevikDBAdSense()
		{		
		}
		#endregion
		#region Private data
		/// <summary>
		/// Foreign key of the linked account; -1 marks no link and is also what the AdSenseAccount
		/// setter stores for null.
		/// </summary>
		private int keyAdSenseAccount = -1;
		private int keyWebSite = -1;
		/// <summary>
		/// Drives Height, Width, Format and isNormalAdSense; an integer outside the enum, cast in
		/// by readExternal or setWholeRow, falls to their default cases.
		/// </summary>
		private EnumAdSenseFormat adSenseFormat = EnumAdSenseFormat.Leaderboard_728_x_90;
        private bool includeImages = false;
		/// <summary>
		/// Colour fields hold either a '#'-prefixed hex value or a colour name; the property
		/// setters turn null into an empty string so HexColor can always call StartsWith.
		/// </summary>
		private string colorBorder = "";
		private string colorBackground = "";
		private string colorLink = "";
		private string colorURL = "";
		private string colorText = "";
		/// <summary>
		/// Stays LEFT when readExternal reads a stream older than version 11, because such a stream
		/// carries no span style; setDefaults replaces it with NONE.
		/// </summary>
		private EnumAdSenseSpanStyle adSenseSpanStyle = EnumAdSenseSpanStyle.LEFT;
		/// <summary>
		/// Stays -1 when readExternal reads a stream older than version 17, which ends before the
		/// channel key.
		/// </summary>
		private int keyAdSenseChannel = -1;
		#endregion

        #region Calculated fields
        public string Height
        {            
            get
            {
                // Returns the pixel height as text for direct insertion into the script and the
                // preview style; for example, Wide_Skyscraper_160_x_600 gives "600".
                switch(AdSenseFormat)
                {
                    case EnumAdSenseFormat.Leaderboard_728_x_90:return "90";
                    case EnumAdSenseFormat.Banner_468_x_60:return "60";
                    case EnumAdSenseFormat.Half_Banner_234_x_60:return "60";
                    case EnumAdSenseFormat.Button_125_x_125:return "125";
                    case EnumAdSenseFormat.Skyscraper_120_x_600:return "600";
                    case EnumAdSenseFormat.Wide_Skyscraper_160_x_600:return "600";
                    case EnumAdSenseFormat.Vertical_Banner_120_x_240:return "240";
                    case EnumAdSenseFormat.Medium_rectangle_300_x_250:return "250";
                    case EnumAdSenseFormat.Square_250_x_250:return "250";
                    case EnumAdSenseFormat.Large_Rectangle_336_x_280:return "280";
                    case EnumAdSenseFormat.Small_Rectangle_180_x_150:return "150";
                    case EnumAdSenseFormat.Link_Unit_4_ads_200x90:return "90";
                    case EnumAdSenseFormat.Link_Unit_4_ads_180x90:return "90";
                    case EnumAdSenseFormat.Link_Unit_4_ads_160x90:return "90";
                    case EnumAdSenseFormat.Link_Unit_4_ads_120x90:return "90";
                    case EnumAdSenseFormat.Link_Unit_5_ads_200x90:return "90";
                    case EnumAdSenseFormat.Link_Unit_5_ads_180x90:return "90";
                    case EnumAdSenseFormat.Link_Unit_5_ads_160x90:return "90";
                    case EnumAdSenseFormat.Link_Unit_5_ads_120x90:return "90";
                    case EnumAdSenseFormat.Link_Unit_4_ads_728x15:return "15";
                    case EnumAdSenseFormat.Link_Unit_4_ads_468x15:return "15";
                    case EnumAdSenseFormat.Link_Unit_5_ads_728x15:return "15";
                    case EnumAdSenseFormat.Link_Unit_5_ads_468x15:return "15";
                    // Unlisted values get the button size, which matches the default branches of
                    // Width and Format, so the three stay consistent as a 125 by 125 unit.
                    default:return "125";
                }
            }
        }

        public string Width
        {            
            get
            {
                // Mirrors Height case by case; for example, Large_Rectangle_336_x_280 gives "336",
                // and the two values become google_ad_width and google_ad_height in Script.
                switch(AdSenseFormat)
                {
                    case EnumAdSenseFormat.Leaderboard_728_x_90:return "728";
                    case EnumAdSenseFormat.Banner_468_x_60:return "468";
                    case EnumAdSenseFormat.Half_Banner_234_x_60:return "234";
                    case EnumAdSenseFormat.Button_125_x_125:return "125";
                    case EnumAdSenseFormat.Skyscraper_120_x_600:return "120";
                    case EnumAdSenseFormat.Wide_Skyscraper_160_x_600:return "160";
                    case EnumAdSenseFormat.Vertical_Banner_120_x_240:return "120";
                    case EnumAdSenseFormat.Medium_rectangle_300_x_250:return "300";
                    case EnumAdSenseFormat.Square_250_x_250:return "250";
                    case EnumAdSenseFormat.Large_Rectangle_336_x_280:return "336";
                    case EnumAdSenseFormat.Small_Rectangle_180_x_150:return "180";
                    case EnumAdSenseFormat.Link_Unit_4_ads_200x90:return "200";
                    case EnumAdSenseFormat.Link_Unit_4_ads_180x90:return "180";
                    case EnumAdSenseFormat.Link_Unit_4_ads_160x90:return "160";
                    case EnumAdSenseFormat.Link_Unit_4_ads_120x90:return "120";
                    case EnumAdSenseFormat.Link_Unit_5_ads_200x90:return "200";
                    case EnumAdSenseFormat.Link_Unit_5_ads_180x90:return "180";
                    case EnumAdSenseFormat.Link_Unit_5_ads_160x90:return "160";
                    case EnumAdSenseFormat.Link_Unit_5_ads_120x90:return "120";
                    case EnumAdSenseFormat.Link_Unit_4_ads_728x15:return "728";
                    case EnumAdSenseFormat.Link_Unit_4_ads_468x15:return "468";
                    case EnumAdSenseFormat.Link_Unit_5_ads_728x15:return "728";
                    case EnumAdSenseFormat.Link_Unit_5_ads_468x15:return "468";
                    default:return "125";
                }
            }
        }


        public string Format
        {            
            get
            {
                // Builds the string sent as google_ad_format: display units end in "_as", four-ad
                // link units end in "_0ads_al", and five-ad link units add "_s", so
                // Link_Unit_5_ads_160x90 yields "160x90_0ads_al_s".
                switch(AdSenseFormat)
                {
                    case EnumAdSenseFormat.Leaderboard_728_x_90:return "728x90_as";
                    case EnumAdSenseFormat.Banner_468_x_60:return "468x60_as";
                    case EnumAdSenseFormat.Half_Banner_234_x_60:return "234x60_as";
                    case EnumAdSenseFormat.Button_125_x_125:return "125x125_as";
                    case EnumAdSenseFormat.Skyscraper_120_x_600:return "120x600_as";
                    case EnumAdSenseFormat.Wide_Skyscraper_160_x_600:return "160x600_as";
                    case EnumAdSenseFormat.Vertical_Banner_120_x_240:return "120x240_as";
                    case EnumAdSenseFormat.Medium_rectangle_300_x_250:return "300x250_as";
                    case EnumAdSenseFormat.Square_250_x_250:return "250x250_as";
                    case EnumAdSenseFormat.Large_Rectangle_336_x_280:return "336x280_as";
                    case EnumAdSenseFormat.Small_Rectangle_180_x_150:return "180x150_as";
                    case EnumAdSenseFormat.Link_Unit_4_ads_200x90:return "200x90_0ads_al";
                    case EnumAdSenseFormat.Link_Unit_4_ads_180x90:return "180x90_0ads_al";
                    case EnumAdSenseFormat.Link_Unit_4_ads_160x90:return "160x90_0ads_al";
                    case EnumAdSenseFormat.Link_Unit_4_ads_120x90:return "120x90_0ads_al";
                    case EnumAdSenseFormat.Link_Unit_5_ads_200x90:return "200x90_0ads_al_s";
                    case EnumAdSenseFormat.Link_Unit_5_ads_180x90:return "180x90_0ads_al_s";
                    case EnumAdSenseFormat.Link_Unit_5_ads_160x90:return "160x90_0ads_al_s";
                    case EnumAdSenseFormat.Link_Unit_5_ads_120x90:return "120x90_0ads_al_s";
                    case EnumAdSenseFormat.Link_Unit_4_ads_728x15:return "728x15_0ads_al";
                    case EnumAdSenseFormat.Link_Unit_4_ads_468x15:return "468x15_0ads_al";
                    case EnumAdSenseFormat.Link_Unit_5_ads_728x15:return "728x15_0ads_al_s";
                    case EnumAdSenseFormat.Link_Unit_5_ads_468x15:return "468x15_0ads_al_s";
                    default:return "125x125_as";
                }
            }
        }
        /// <summary>
        /// Decides whether Script emits google_ad_type: it is true for the eleven sized display
        /// formats and for unlisted values, and false for the twelve link units. A new enum member
        /// must be added here as well as to Height, Width and Format, or it takes the default
        /// branch in each.
        /// </summary>
        private bool isNormalAdSense()
        {
            switch(AdSenseFormat)
            {
                case EnumAdSenseFormat.Leaderboard_728_x_90:return true;
                case EnumAdSenseFormat.Banner_468_x_60:return true;
                case EnumAdSenseFormat.Half_Banner_234_x_60:return true;
                case EnumAdSenseFormat.Button_125_x_125:return true;
                case EnumAdSenseFormat.Skyscraper_120_x_600:return true;
                case EnumAdSenseFormat.Wide_Skyscraper_160_x_600:return true;
                case EnumAdSenseFormat.Vertical_Banner_120_x_240:return true;
                case EnumAdSenseFormat.Medium_rectangle_300_x_250:return true;
                case EnumAdSenseFormat.Square_250_x_250:return true;
                case EnumAdSenseFormat.Large_Rectangle_336_x_280:return true;
                case EnumAdSenseFormat.Small_Rectangle_180_x_150:return true;
                case EnumAdSenseFormat.Link_Unit_4_ads_200x90:return false;
                case EnumAdSenseFormat.Link_Unit_4_ads_180x90:return false;
                case EnumAdSenseFormat.Link_Unit_4_ads_160x90:return false;
                case EnumAdSenseFormat.Link_Unit_4_ads_120x90:return false;
                case EnumAdSenseFormat.Link_Unit_5_ads_200x90:return false;
                case EnumAdSenseFormat.Link_Unit_5_ads_180x90:return false;
                case EnumAdSenseFormat.Link_Unit_5_ads_160x90:return false;
                case EnumAdSenseFormat.Link_Unit_5_ads_120x90:return false;
                case EnumAdSenseFormat.Link_Unit_4_ads_728x15:return false;
                case EnumAdSenseFormat.Link_Unit_4_ads_468x15:return false;
                case EnumAdSenseFormat.Link_Unit_5_ads_728x15:return false;
                case EnumAdSenseFormat.Link_Unit_5_ads_468x15:return false;
                default:return true;
            }
        }
        public string AdType
        {
            get
            {
                // Script reads this only when isNormalAdSense is true, so the image flag has no
                // effect on link units.
                if(includeImages) return "text_image";
                else return "text";
            }
        }
        /// <summary>
        /// Each of these converts the stored colour on every read and nothing is cached, so the
        /// next Script call sees any change to a colour property.
        /// </summary>
        public string ColorBorderHex       {get{return HexColor(colorBorder);}}
        public string ColorBackgroundHex   {get{return HexColor(colorBackground);}}
        public string ColorLinkHex         {get{return HexColor(colorLink);}}
        public string ColorURLHex          {get{return HexColor(colorURL);}}
        public string ColorTextHex         {get{return HexColor(colorText);}}

        private string HexColor(string color)
        {
            // A '#'-prefixed value is passed through without the prefix and without a length
            // check, so "#336699" gives "336699" and a short form such as "#fff" gives "fff".
            if(color.StartsWith("#"))
                return color.Substring(1);
            else
            {
                // Names go through System.Drawing.Color.FromName; an unrecognised name yields a
                // colour whose components are all zero, so it renders as "000000".
                System.Drawing.Color cr = System.Drawing.Color.FromName(color);
                // ToString("X") drops leading zeros, so each component is padded to two digits:
                // "blue" has R=0, G=0 and B=255, which become "00", "00" and "FF", giving
                // "0000FF".
                string r = cr.R.ToString("X");
                if(r.Length < 2)r = "0" + r;
                string g = cr.G.ToString("X");
                if(g.Length < 2)g = "0" + g;
                string b = cr.B.ToString("X");
                if(b.Length < 2)b = "0" + b;
                return r + g + b;
            }
        }
        /// <summary>
        /// Returns an inline CSS fragment with a trailing space so further declarations can follow
        /// it; the empty result for NONE or unknown values tells Script not to wrap the snippet in
        /// a span.
        /// </summary>
        public string getFloatStyle()
        {
            switch(AdSenseSpanStyle)
            {
                case EnumAdSenseSpanStyle.NONE: return "";
                case EnumAdSenseSpanStyle.RIGHT: return "float:right; ";
                case EnumAdSenseSpanStyle.LEFT: return "float:left; ";
                default: return "";
            }
        }
        public string Script(bool isPreview)
        {
            string spanStyleFloat = getFloatStyle();
            string a;
          
            // Preview is checked first, so a preview never loads the account; the placeholder uses
            // the raw colour strings rather than the hex forms, so names such as "white" work
            // directly as CSS.
            if(isPreview)
            {
                return "<DIV style=\"" + spanStyleFloat + "font-weight:bold; background-color:" + ColorBackground + "; color:" + ColorText + "; border: solid 1px " + ColorText + "; height:" +Height +"; width:" + Width + "; text-align:center;\">GOOGLE<BR>ADSENSE</DIV>";
            }
            // Reading AdSenseAccount may trigger a lookup by keyAdSenseAccount; when that finds
            // nothing, a placeholder box reporting the missing account is returned instead of a
            // script.
            if(this.AdSenseAccount == null)
            {
                return "<DIV style=\"" + spanStyleFloat + "font-weight:bold; background-color:" + ColorBackground + "; color:" + ColorText + "; border: solid 1px " + ColorText + "; height:" +Height +"; width:" + Width + "; text-align:center;\">NO ADSENSE ACCOUNT SELECTED FOR<BR>GOOGLE ADSENSE</DIV>";
            }
            else
            {
                // Builds the first script block line by line with Environment.NewLine; for
                // Leaderboard_728_x_90 it sets width 728, height 90 and format "728x90_as".
                a = "<script type=\"text/javascript\"><!--" + Environment.NewLine +
                    "google_ad_client = \"" + AdSenseAccount.GoogleAdClient + "\";" + Environment.NewLine +
                    "google_ad_width = " + Width + ";" + Environment.NewLine + 
                    "google_ad_height = " + Height + ";" + Environment.NewLine + 
                    "google_ad_format = \"" + Format + "\";" + Environment.NewLine;
                // The channel line is always written, with an empty value when no channel
                // resolves, so the block has the same shape with or without a channel.
                if (AdSenseChannel != null)
                    a = a + "google_ad_channel =\"" + AdSenseChannel.ChannelCode + "\";" + Environment.NewLine;
                else
                    a = a + "google_ad_channel =\"\";" + Environment.NewLine;
                // Link units get no ad type line, so isNormalAdSense gates it; display units get
                // "text" or "text_image" from AdType.
                if(isNormalAdSense())
                    a = a + "google_ad_type = \"" + AdType + "\";" + Environment.NewLine;
                // Colours are emitted as hex without '#'; the block is then closed and followed by
                // a second script tag that loads the external ad script.
                a = a + "google_color_border = \"" + ColorBorderHex + "\";" + Environment.NewLine + 
                    "google_color_bg = \"" + ColorBackgroundHex + "\";" + Environment.NewLine +
                    "google_color_link = \"" + ColorLinkHex + "\";" + Environment.NewLine +
                    "google_color_url = \"" + ColorURLHex + "\";" + Environment.NewLine +
                    "google_color_text = \"" + ColorTextHex + "\";" + Environment.NewLine +
                    "//--></script>" + Environment.NewLine +
                    "<script type=\"text/javascript\"" + Environment.NewLine +
                    "src=\"http://pagead2.googlesyndication.com/pagead/show_ads.js\">" + Environment.NewLine +
                    "</script>";
                // Only a real script is wrapped in a floating span; the placeholder boxes carry
                // the float inside their own DIV style instead.
                if(spanStyleFloat.Length > 0) a = "<span style=\"" + spanStyleFloat + "\">"+ a + "</span>";

                return a;
            }       
        }
        public string Tag{
            get{
                return createTag(KeyTable);
            }
        }
        /// <summary>
        /// Substitutes the key, zero-padded to ten digits, into the template, so key 42 gives
        /// "&lt;&lt;ADSENSE_0000000042&gt;&gt;". The fixed width keeps tokens the same length for
        /// positive keys; a negative key gains a leading minus sign.
        /// </summary>
        public static string createTag(int key){
            return "<<ADSENSE_<<ADSENSE_ID>>>>".Replace("<<ADSENSE_ID>>",key.ToString("D10"));
        }
        /// <summary>
        /// Fills a new placement with preset values for the given site: the first entry of the
        /// static account list, that account's default channel, a 125 by 125 button with images,
        /// fixed colours and no float.
        /// </summary>
        public void setDefaults(PrinevikDBWebSite ws)
        {
            //Default values
            WebSite = ws;
            // The list is checked for entries before indexing; when it is empty, the account is
            // left as it was.
            if(PrinevikDBAdSenseAccount.AdSenseAccounts.Count > 0)AdSenseAccount = (PrinevikDBAdSenseAccount)PrinevikDBAdSenseAccount.AdSenseAccounts[0];
            // If no account was assigned above, this read of AdSenseAccount may still load one by
            // the existing key; the channel is set only when an account resolves.
            if(AdSenseAccount != null)AdSenseChannel = AdSenseAccount.DefaultChannel;
            adSenseFormat = EnumAdSenseFormat.Button_125_x_125;
            includeImages = true;
            colorBorder = "#336699";
            colorBackground = "white";
            colorLink = "blue";
            colorURL = "#008000";
            colorText = "black";
            adSenseSpanStyle = EnumAdSenseSpanStyle.NONE;
        }
        #endregion

        #region Serialize/Deserialize
        /// <summary>
        /// Reads the fields in exactly the order writeExternalForCrc writes them, after the base
        /// fields, so both methods must change together. Strings are trimmed on the way in,
        /// although they are written untrimmed.
        /// </summary>
        public override void readExternal(BinaryReader reader)
        {
            base.readExternal (reader);
            keyAdSenseAccount = reader.ReadInt32();
            keyWebSite = reader.ReadInt32();
            adSenseFormat = (EnumAdSenseFormat)reader.ReadInt32();
            includeImages = reader.ReadBoolean();
            colorBorder = reader.ReadString().Trim();
            colorBackground = reader.ReadString().Trim();
            colorLink = reader.ReadString().Trim();
            colorURL = reader.ReadString().Trim();
            colorText = reader.ReadString().Trim();
            // Streams from database versions below 11 stop after the colours, and those below 17
            // stop after the span style. Returning early leaves the remaining fields at their
            // current values, so any new field must be appended behind a further version check.
            if(DatabaseVersion < 11)return;
            adSenseSpanStyle = (EnumAdSenseSpanStyle)reader.ReadInt32();
            if(DatabaseVersion < 17)return;
            keyAdSenseChannel = reader.ReadInt32();
        }
		#endregion Serialize/Deserialize
        #region Public properties

		/// <summary>
		/// Database column AdSenseAccount type Int32
		/// </summary>
		public int KeyAdSenseAccount
		{
			get{return keyAdSenseAccount;}
			// Changing the key drops a cached account whose key no longer matches, so the next
			// AdSenseAccount read reloads by the new key; a cached account with a matching key is
			// kept.
			set
			{
				keyAdSenseAccount = value;
				if(adSenseAccount != null &&
					adSenseAccount.KeyTable != keyAdSenseAccount)
					adSenseAccount = null;
			}
		
		}
		private PrinevikDBAdSenseAccount adSenseAccount = null;
		/// <summary>
		/// DB relation AdSenseAccount type Int32
		/// </summary>
		public PrinevikDBAdSenseAccount AdSenseAccount
		{
			// Loads lazily by key; a null result is not remembered, so each later read repeats the
			// lookup until one succeeds or an account is assigned.
			get
			{
				if(adSenseAccount == null)
					adSenseAccount = PrinevikDBAdSenseAccount.retrieveAForKey(keyAdSenseAccount);
				return adSenseAccount;
			}
			set
			{
				// Keeps the key in step with the object: null resets the key to -1, and otherwise
				// the key is copied from the account's KeyTable.
				adSenseAccount = value;
				if(value != null)
					keyAdSenseAccount = value.KeyTable;
				else
					keyAdSenseAccount = -1;
			}
		
		}
      
        /// <summary>
        /// Database column WebSite type Int32
        /// </summary>
        public int KeyWebSite
        {
            get {return keyWebSite;}
            set
            {
                // Follows the same rule as KeyAdSenseAccount: a new key discards a cached site
                // that has a different key.
                keyWebSite = value;
                if(webSite != null &&
                    webSite.KeyTable != keyWebSite)
                    webSite = null;
            }
		
        }
        private PrinevikDBWebSite webSite = null;
        /// <summary>
        /// DB relation WebSite type Int32
        /// </summary>
        public PrinevikDBWebSite WebSite
        {
            get
            {
                // Loads lazily by keyWebSite and repeats the lookup on each read while it returns
                // null.
                if(webSite == null)
                    webSite = PrinevikDBWebSite.retrieveAForKey(keyWebSite);
                return webSite;
            }
            set
            {
                // setDefaults relies on this setter to derive keyWebSite from the site it is
                // given; null resets the key to -1.
                webSite = value;
                if(value != null)
                    keyWebSite = value.KeyTable;
                else
                    keyWebSite = -1;
            }
		
        }
      
        /// <summary>
        /// Database column AdSenseFormat type Int32
        /// </summary>
        public EnumAdSenseFormat AdSenseFormat
        {
            get {return adSenseFormat;}
            set { adSenseFormat = value; }
        }
        /// <summary>
        /// Database column IncludeImages type Boolean
        /// </summary>
        public bool IncludeImages
        {
            get {return includeImages;}
            set { includeImages = value; }
        }
        /// <summary>
        /// Database column ColorBorder type String
        /// </summary>
        public string ColorBorder
        {
            get {return colorBorder;}
            set
            {
                // Null becomes an empty string, so the colour fields are never null when HexColor
                // and writeExternalForCrc use them; the other four colour setters follow the same
                // rule.
                if(value == null) colorBorder = ""; else colorBorder = value;
            }
        }
        /// <summary>
        /// Database column ColorBackground type String
        /// </summary>
        public string ColorBackground
        {
            get {return colorBackground;}
            set
            {
                if(value == null) colorBackground = ""; else colorBackground = value;
            }
        }
        /// <summary>
        /// Database column ColorLink type String
        /// </summary>
        public string ColorLink
        {
            get {return colorLink;}
            set
            {
                if(value == null) colorLink = ""; else colorLink = value;
            }
        }
        /// <summary>
        /// Database column ColorURL type String
        /// </summary>
        public string ColorURL
        {
            get {return colorURL;}
            set
            {
                if(value == null) colorURL = ""; else colorURL = value;
            }
        }
        /// <summary>
        /// Database column ColorText type String
        /// </summary>
        public string ColorText
        {
            get {return colorText;}
            set
            {
                if(value == null) colorText = ""; else colorText = value;
            }
        }
        /// <summary>
        /// Database column AdSenseSpanStyle type Int32
        /// </summary>
        public EnumAdSenseSpanStyle AdSenseSpanStyle
        {
            get {return adSenseSpanStyle;}
            set { adSenseSpanStyle = value; }
        }
        /// <summary>
        /// Database column AdSenseChannel type Int32
        /// </summary>
        public int KeyAdSenseChannel
        {
            get {return keyAdSenseChannel;}
            set
            {
                // A new key discards a cached channel whose key differs, so Script resolves the
                // channel afresh.
                keyAdSenseChannel = value;
                if(adSenseChannel != null &&
                    adSenseChannel.KeyTable != keyAdSenseChannel)
                    adSenseChannel = null;
            }
		
        }
        private PrinevikDBAdSenseChannel adSenseChannel = null;
        /// <summary>
        /// DB relation AdSenseChannel type Int32
        /// </summary>
        public PrinevikDBAdSenseChannel AdSenseChannel
        {
            get
            {
                // Loads lazily by keyAdSenseChannel; Script treats a null result as no channel and
                // writes an empty channel value.
                if(adSenseChannel == null)
                    adSenseChannel = PrinevikDBAdSenseChannel.retrieveAForKey(keyAdSenseChannel);
                return adSenseChannel;
            }
            set
            {
                adSenseChannel = value;
                if(value != null)
                    keyAdSenseChannel = value.KeyTable;
                else
                    keyAdSenseChannel = -1;
            }
		
        }
		#endregion Public properties

		#region Table Access data and functions
		/// <summary>
		/// Overrides base.
		/// </summary>
		public override PrinevikDBEntity factory()
		{
			// Returns a blank instance through the parameterless constructor, with all fields at
			// their initializer values.
			return new PrinevikDBAdSense();
		}

        /// <summary>
        /// Create a new object with the whole row
        /// This "cache-related" function must be overrides by the descendant
        /// </summary>
        /// <param name="reader">The Prinevik.XSPData.Database.PrinevikDataReader instance</param>
        internal override void setWholeRow(PrinevikDataReader reader)
        {
            // Column 0 is left to the base call, and ordinals 1 to 11 here must follow the column
            // order of the row being read. Unlike readExternal, there is no version check, so the
            // span style and channel key are always read.
            base.setWholeRow(reader);
            keyAdSenseAccount = reader.GetInt32(1);
            keyWebSite = reader.GetInt32(2);
            adSenseFormat = (EnumAdSenseFormat)reader.GetInt32(3);
            includeImages = reader.GetBoolean(4);
            colorBorder = reader.GetString(5).Trim();
            colorBackground = reader.GetString(6).Trim();
            colorLink = reader.GetString(7).Trim();
            colorURL = reader.GetString(8).Trim();
            colorText = reader.GetString(9).Trim();
            adSenseSpanStyle = (EnumAdSenseSpanStyle)reader.GetInt32(10);
            keyAdSenseChannel = reader.GetInt32(11);
        }

        /// <summary>
        /// Serialize the object
        /// The data written here should be enough to create an object
        /// with the same internal state when reading it with readExternal
        /// </summary>
        /// <param name="writer">The writer to use</param>
        public override void writeExternal(BinaryWriter writer)
        {
            // Base fields are written first so that readExternal can read them back with
            // base.readExternal before this type's fields.
            base.writeExternal (writer);
            writeExternalForCrc(writer);
        }

        /// <summary>
        /// writeExternalForCrc
        /// All values written, but no KeyTable
        /// </summary>
        /// <param name="writer"></param>
        protected override void writeExternalForCrc(BinaryWriter writer)
        {
            // This order is the contract with readExternal: account, site, format, images, five
            // colours, span style, channel.
            writer.Write(keyAdSenseAccount);
            writer.Write(keyWebSite);
            writer.Write((int)adSenseFormat);
            writer.Write(includeImages);
            writer.Write(colorBorder);
            writer.Write(colorBackground);
            writer.Write(colorLink);
            writer.Write(colorURL);
            writer.Write(colorText);
            writer.Write((int)adSenseSpanStyle);
            writer.Write(keyAdSenseChannel);
        }

        /// <summary>
        /// Exposes the static per-type cache to the base class.
        /// </summary>
        internal override Hashtable getCache() {return cache;}

        public static ArrayList retrieve(string where)
        {
            // An object already cached under the same KeyTable replaces the freshly loaded one in
            // the returned list. Callers therefore share one instance per key, and the cached copy
            // is not updated from the new row; new keys are added to the cache.
            ArrayList al = baseRetrieve(where,"AdSense");
            for(int i = 0;i<al.Count;i++)
            {
                PrinevikDBAdSense ob = (PrinevikDBAdSense)al[i];
                if(cache.ContainsKey(ob.KeyTable)) //cache contains already
                    al[i] = cache[ob.KeyTable];
                else
                    cache[ob.KeyTable] = al[i];
            }
            return al;
        }
        public static ArrayList retrieve(string where , string[] otherTables)
        {
            // Applies the same cache merge as the single-argument overload, for a query that also
            // names other tables.
            ArrayList al = baseRetrieve(where,"AdSense" , otherTables);
            for(int i = 0;i<al.Count;i++)
            {
                PrinevikDBAdSense ob = (PrinevikDBAdSense)al[i];
                if(cache.ContainsKey(ob.KeyTable)) //cache contains already
                    al[i] = cache[ob.KeyTable];
                else
                    cache[ob.KeyTable] = al[i];
            }
            return al;        
        }
        public static ArrayList retrieve(string where , string[] otherTables , string[] otherTableAlias)
        {
            // Applies the same cache merge again, here with aliases for the extra tables.
            ArrayList al = baseRetrieve(where,"AdSense" , otherTables , otherTableAlias);
            for(int i = 0;i<al.Count;i++)
            {
                PrinevikDBAdSense ob = (PrinevikDBAdSense)al[i];
                if(cache.ContainsKey(ob.KeyTable)) //cache contains already
                    al[i] = cache[ob.KeyTable];
                else
                    cache[ob.KeyTable] = al[i];
            }
            return al;        
        }
      
        public static PrinevikDBAdSense retrieveA(string where)
        {
            PrinevikDBAdSense ob = (PrinevikDBAdSense)baseRetrieveA(where ,"AdSense");
            // A missing row returns null and leaves the cache untouched; otherwise a cached
            // instance with the same key is returned in place of the new one.
            if(ob == null) return ob;
            if(cache.ContainsKey(ob.KeyTable)) //cache contains already
                ob = (PrinevikDBAdSense)cache[ob.KeyTable];
            else 
                cache[ob.KeyTable] = ob;
            return ob;
        }
        public static PrinevikDBAdSense retrieveAForKey(int keyTable)
        {
            // Keys below 1, including the -1 marker for no link, return null without a query or a
            // cache lookup.
            if(keyTable < 1) return null;
            if(cache.ContainsKey(keyTable)) return (PrinevikDBAdSense)cache[keyTable];
            // On a cache miss the key goes into the where clause, so key 42 queries with "KeyTable
            // = 42". A found row is cached but a missing one is not, so a miss is queried again on
            // each call.
            PrinevikDBAdSense ob = (PrinevikDBAdSense)baseRetrieveA("KeyTable = " + keyTable,"AdSense");
            if(ob == null) return null;
            cache[keyTable] = ob;
            return ob;
        }
        internal override string[] getFieldNames() { return dbAdapter.FieldNames; }
        internal override string getTableName(){return dbAdapter.TableName;}
        internal override PrinevikDataAdapter getDataAdapter(){return dbAdapter;}
		/// <summary>
		/// Shared by all instances; its table name matches the one the retrieve methods pass to the
		/// base queries.
		/// </summary>
		private static PrinevikDataAdapter dbAdapter = PrinevikDataAdapter.Get("AdSense");
        /// <summary>
        /// Static map from KeyTable to instance, shared by every retrieve method; nothing in this
        /// class removes entries from it.
        /// </summary>
        private static Hashtable cache = new Hashtable();

        #endregion Table Access data and functions
	}
}
