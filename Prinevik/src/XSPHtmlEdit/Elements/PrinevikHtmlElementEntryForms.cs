/*
 * Builds the insert-element menu and turns a clicked item into HTML for the editor.
 * getHtmlElementMenu fills a menu tree with HtmlElementMenuItem entries. Each entry carries its
 * element id, editor references, default colour and font, and an optional parameter, and all of
 * them are wired to the one static elementMenuClick handler. On a click, the handler passes the
 * item's stored values to showElementFormFor, which picks the dialog class for the id, shows it
 * and returns its ElementText only on OK. getMenuText supplies both the short menu labels and the
 * longer dialog titles, and uses lastDirectory to name folder-based items.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Prinevik.XSPHtmlEdit.Elements
{
	/// <summary>
	/// Core class for adding HTML elements to the page
	/// </summary>
	public sealed class PrinevikHtmlElementEntryForms
	{
		/// <summary>
		/// Get the Element Text
		/// </summary>
		public static string getMenuText(Prinevik.XSPData.Entity.EnumHtmlElement htmlElementId, object optionalParameters, bool forFormHeading)
		{
			// extraContext stays empty for menu labels, so folder-based items show only the folder
			// name; it becomes a prefix only for dialog titles.
			string extraContext="";

			// forFormHeading picks the dialog title when true and the shorter menu label when
			// false; the short labels rely on their parent submenu for context, so HEADLINE_BASIC
			// shows as just "Basic" under "Headline".
			switch(htmlElementId)
			{
				case Prinevik.XSPData.Entity.EnumHtmlElement.HIGHLIGHTED_TEXT:
					return "Highlighted Text";

				case Prinevik.XSPData.Entity.EnumHtmlElement.HEADLINE_BASIC:
					if(forFormHeading) 
						return "Basic Headline";
					return "Basic";

				case Prinevik.XSPData.Entity.EnumHtmlElement.SUBHEADING_BASIC:
					if(forFormHeading) 
						return "Basic Sub-Heading";
					return "Basic";

				// optionalParameters carries "Headline" or "Sub-Heading" from the menu builder, so
				// the title becomes "Advanced Headline" or "Advanced Sub-Heading", while the menu
				// label is "Advanced" in both submenus.
				case Prinevik.XSPData.Entity.EnumHtmlElement.HEADLINE_ADVANCED:
					if(forFormHeading) 
						return "Advanced " + optionalParameters;
					return "Advanced";

				case Prinevik.XSPData.Entity.EnumHtmlElement.BOX_BASIC:
					return "Basic Text Box";

				case Prinevik.XSPData.Entity.EnumHtmlElement.BOX_ADVANCED:
					return "Advanced Text Box";

				case Prinevik.XSPData.Entity.EnumHtmlElement.BOX_GRAPHICAL:
					return "Graphical Frame";

				case Prinevik.XSPData.Entity.EnumHtmlElement.BOX_TESTIMONIAL:
					return "Testimonial Box";
                
                case Prinevik.XSPData.Entity.EnumHtmlElement.BOX_TESTIMONIAL_AUDIO:
					return "Testimonial Box (Audio Generator)";
                
                case Prinevik.XSPData.Entity.EnumHtmlElement.BULLET:
					return "Single Bullet Point";

				case Prinevik.XSPData.Entity.EnumHtmlElement.BULLET_LIST:
					return "Bulleted List";

				case Prinevik.XSPData.Entity.EnumHtmlElement.LINE_BREAK:
					return "Horizontal Line";

				// optionalParameters must be a non-null string folder path here, because it is
				// cast and split; a path ending in "\Visa" gives the title "Payment Logo - Visa"
				// and the menu label "Visa".
				case Prinevik.XSPData.Entity.EnumHtmlElement.CREDIT_CARD_LOGOS:
					if(forFormHeading) extraContext="Payment Logo - ";
					return extraContext + lastDirectory((string)optionalParameters);

				case Prinevik.XSPData.Entity.EnumHtmlElement.GUARANTEE_LOGO:
					if(forFormHeading)
						return "Guarantee Logo";
					return "Logo Only";

				case Prinevik.XSPData.Entity.EnumHtmlElement.GUARANTEE_LOGO_WITH_TEXT:
					if(forFormHeading)
						return "Guarantee Logo With Text";
					return "Logo With Text";

				case Prinevik.XSPData.Entity.EnumHtmlElement.BUTTON:
					if(forFormHeading) extraContext="Button - ";
					return extraContext + lastDirectory((string)optionalParameters);

				case Prinevik.XSPData.Entity.EnumHtmlElement.ARROW:
					if(forFormHeading) extraContext="Arrow - ";
					return extraContext + lastDirectory((string)optionalParameters);
				
				// Any id without its own case falls back to the enum member's name.
				default:
					return htmlElementId.ToString();
			}
		}

		/// <summary>
		/// Get the last part of a directory path
		/// </summary>
		public static string lastDirectory(string path)
		{
			// Both separator characters are accepted, so a path that mixes '\' and '/' still
			// splits into folder names. A path ending in a separator leaves an empty last piece,
			// so the result is "" rather than the folder before it.
			string[] folders=path.Split(new char[]{Path.DirectorySeparatorChar,Path.AltDirectorySeparatorChar});
			if(folders.Length>0)
				return folders[folders.Length-1];
			return "";
		}

		/// <summary>
		/// Add the Html Element menu items to the Insert Menu X
		/// </summary>
		public static bool getHtmlElementMenu(
			MenuItem mi, 
			Prinevik.XSPHtmlEdit.PrinevikPinEditContainer uc_ws, 
			Prinevik.XSPHtmlEdit.uc_PE pinEdit,
			string bgColor,
			string fontName,
			string fontSize
			)
		{
			// One handler instance is shared by every item; the clicked item arrives as sender and
			// supplies the element details.
			EventHandler eh=new EventHandler(elementMenuClick);

			// build the category level
			MenuItem miCategory=new MenuItem("Headlines"); mi.MenuItems.Add(miCategory);

            // headline
			MenuItem miHeadlines=new MenuItem("Headline"); miCategory.MenuItems.Add(miHeadlines);
			// The basic headline carries no parameter; the advanced one passes "Headline", which
			// getMenuText appends to the dialog title and which is also handed on to the dialog.
			miHeadlines.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.HEADLINE_BASIC,uc_ws,pinEdit,bgColor,fontName,fontSize,null,eh));
			miHeadlines.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.HEADLINE_ADVANCED,uc_ws,pinEdit,bgColor,fontName,fontSize,"Headline",eh));
			
            // sub-heading.
			MenuItem miSubHeadings=new MenuItem("Sub-Heading"); miCategory.MenuItems.Add(miSubHeadings);
			miSubHeadings.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.SUBHEADING_BASIC,uc_ws,pinEdit,bgColor,fontName,fontSize,null,eh));
			// Sub-Heading reuses HEADLINE_ADVANCED rather than a separate id; only the
			// "Sub-Heading" parameter tells the two advanced entries apart.
			miSubHeadings.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.HEADLINE_ADVANCED,uc_ws,pinEdit,bgColor,fontName,fontSize,"Sub-Heading",eh));

			// build the category level
			miCategory=new MenuItem("Boxes and Frames"); mi.MenuItems.Add(miCategory);
			miCategory.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.BOX_BASIC,uc_ws,pinEdit,bgColor,fontName,fontSize,null,eh));
			miCategory.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.BOX_ADVANCED,uc_ws,pinEdit,bgColor,fontName,fontSize,null,eh));
			miCategory.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.BOX_GRAPHICAL,uc_ws,pinEdit,bgColor,fontName,fontSize,null,eh));
			miCategory.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.BOX_TESTIMONIAL,uc_ws,pinEdit,bgColor,fontName,fontSize,null,eh));
            miCategory.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.BOX_TESTIMONIAL_AUDIO,uc_ws,pinEdit,bgColor,fontName,fontSize,null,eh));

			// build the category level
			miCategory=new MenuItem("Bullet Points"); mi.MenuItems.Add(miCategory);
			miCategory.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.BULLET,uc_ws,pinEdit,bgColor,fontName,fontSize,null,eh));
			miCategory.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.BULLET_LIST,uc_ws,pinEdit,bgColor,fontName,fontSize,null,eh));

			// build the category level
			MenuItem miGraphicsCategory=new MenuItem("Graphics"); mi.MenuItems.Add(miGraphicsCategory);

			// Credit Card Logos
			miCategory=new MenuItem("Payment Logo");
			// Each subfolder of "Payment Logos" becomes one item whose parameter is that
			// subfolder's full path. The name is appended with no separator, so DataFolder must
			// already end in one, and Directory.GetDirectories throws out of this method if the
			// folder does not exist.
			foreach(string path in Directory.GetDirectories(Prinevik.XSPData.PrinevikData.the.DataFolder+@"Payment Logos"))
				miCategory.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.CREDIT_CARD_LOGOS,uc_ws,pinEdit,bgColor,fontName,fontSize,path,eh));
			// The submenu is attached only when at least one folder was found, so an empty folder
			// hides the category instead of showing an empty submenu; Buttons and Arrows below
			// follow the same pattern.
			if(miCategory.MenuItems.Count>0)
				miGraphicsCategory.MenuItems.Add(miCategory);

			// Guarantee Logo
			miCategory=new MenuItem("Guarantee"); miGraphicsCategory.MenuItems.Add(miCategory);
			miCategory.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.GUARANTEE_LOGO,uc_ws,pinEdit,bgColor,fontName,fontSize,null,eh));
			miCategory.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.GUARANTEE_LOGO_WITH_TEXT,uc_ws,pinEdit,bgColor,fontName,fontSize,null,eh));

			// Buttons
			miCategory=new MenuItem("Button");
			foreach(string path in Directory.GetDirectories(Prinevik.XSPData.PrinevikData.the.DataFolder+@"Buttons"))
				miCategory.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.BUTTON,uc_ws,pinEdit,bgColor,fontName,fontSize,path,eh));
			if(miCategory.MenuItems.Count>0)
				miGraphicsCategory.MenuItems.Add(miCategory);

			// Arrows
			miCategory=new MenuItem("Arrow");
			foreach(string path in Directory.GetDirectories(Prinevik.XSPData.PrinevikData.the.DataFolder+@"Arrows"))
				miCategory.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.ARROW,uc_ws,pinEdit,bgColor,fontName,fontSize,path,eh));
			if(miCategory.MenuItems.Count>0)
				miGraphicsCategory.MenuItems.Add(miCategory);

			// Horizontal Line sits directly in Graphics, after any folder-based submenus.
			miGraphicsCategory.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.LINE_BREAK,uc_ws,pinEdit,bgColor,fontName,fontSize,null,eh));

			// highlighted text at the top level
			mi.MenuItems.Add(new HtmlElementMenuItem(Prinevik.XSPData.Entity.EnumHtmlElement.HIGHLIGHTED_TEXT,uc_ws,pinEdit,bgColor,fontName,fontSize,null,eh));
			// Reports whether mi has any items at all, including any it already held before this
			// call.
			return mi.MenuItems.Count>0;
		}


		/// <summary>
		/// When MenuItem clicked, get the element and add it to web page
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public static void elementMenuClick(object sender, System.EventArgs e)
		{
			// Any exception from the cast, the dialog or the insert is caught and discarded here,
			// so it does not propagate out of the click handler.
			try
			{
				// The cast relies on this handler being attached only through the
				// HtmlElementMenuItem constructor.
				HtmlElementMenuItem mi=(HtmlElementMenuItem)sender;
				string html = PrinevikHtmlElementEntryForms.showElementFormFor(
					mi.htmlElementId,
					mi.uc_ws,
					mi.bgColor,
					mi.fontName,
					mi.fontSize,
					mi.optionalParameters);
				// A null result means the dialog was cancelled or no form exists for the id, and
				// only then is the insert skipped.
				if(html!=null)
				{
					mi.pinEdit.PinEdit.InsertHtml(html);
					// ImageAddedX runs after every insert, whatever element type was inserted.
					mi.pinEdit.ImageAddedX();
				}
			}
			catch(System.Exception)
			{
			}
		}

        /// <summary>
        /// Show the edit form for an html element
        /// </summary>
        public static string showElementFormFor(
            Prinevik.XSPData.Entity.EnumHtmlElement htmlElementId,
			PrinevikPinEditContainer uc_ws, 
			string bgColor,
			string fontName,
			string fontSize,
			object optionalParameters
			)
		{
			// frm is typed as the PrinevikHtmlElement interface so that the same ShowDialog
			// overload and ElementText work whichever form class is chosen.
			PrinevikHtmlElement frm=null;
			switch(htmlElementId)
			{
                case Prinevik.XSPData.Entity.EnumHtmlElement.HIGHLIGHTED_TEXT:
                    frm=new frmHtmlElementHIGHLIGHTED_TEXT();
                    break;

                // We need to create UI for each element type
                case Prinevik.XSPData.Entity.EnumHtmlElement.HEADLINE_BASIC:
                    frm = new frmHtmlElementHEADLINE_BASIC();
                    break;

                case Prinevik.XSPData.Entity.EnumHtmlElement.SUBHEADING_BASIC:
                    frm = new frmHtmlElementSUBHEADING_BASIC();
                    break;

                case Prinevik.XSPData.Entity.EnumHtmlElement.HEADLINE_ADVANCED:
                    frm = new frmHtmlElementHEADLINE_ADVANCED();
                    break;

                case Prinevik.XSPData.Entity.EnumHtmlElement.BOX_BASIC:
                    frm = new frmHtmlElementBOX_BASIC();
                    break;

                case Prinevik.XSPData.Entity.EnumHtmlElement.BOX_ADVANCED:
                    frm = new frmHtmlElementBOX_ADVANCED();
                    break;

                case Prinevik.XSPData.Entity.EnumHtmlElement.BOX_GRAPHICAL:
                    frm = new frmHtmlElementBOX_GRAPHICAL();
                    break;

                case Prinevik.XSPData.Entity.EnumHtmlElement.BOX_TESTIMONIAL:
                    frm = new frmHtmlElementBOX_TESTIMONIAL();
                    break;

                    // testimonial with text reader
                case Prinevik.XSPData.Entity.EnumHtmlElement.BOX_TESTIMONIAL_AUDIO:
                    frm = new frmHtmlElementBOX_TESTIMONIAL_AUDIO();
                    break;

                case Prinevik.XSPData.Entity.EnumHtmlElement.BULLET:
                    frm = new frmHtmlElementBULLET();
                    break;

                case Prinevik.XSPData.Entity.EnumHtmlElement.BULLET_LIST:
                    frm = new frmHtmlElementBULLET_LIST();
                    break;

                case Prinevik.XSPData.Entity.EnumHtmlElement.LINE_BREAK:
                    frm = new frmHtmlElementLINE_BREAK();
                    break;
				
                case Prinevik.XSPData.Entity.EnumHtmlElement.CREDIT_CARD_LOGOS:
                    frm = new frmHtmlElementCREDIT_CARD_LOGOS();
                    break;

				case Prinevik.XSPData.Entity.EnumHtmlElement.GUARANTEE_LOGO:
                    frm = new frmHtmlElementGUARANTEE_LOGO();
                    break;

				case Prinevik.XSPData.Entity.EnumHtmlElement.GUARANTEE_LOGO_WITH_TEXT:
                    frm = new frmHtmlElementGUARANTEE_LOGO_WITH_TEXT();
                    break;
				
                case Prinevik.XSPData.Entity.EnumHtmlElement.BUTTON:
                    frm = new frmHtmlElementBUTTON();
                    break;
				
                case Prinevik.XSPData.Entity.EnumHtmlElement.ARROW:
                    frm = new frmHtmlElementARROW();
                    break;
				
                // Ids with no dialog return null without showing anything, and the click handler
                // treats that like a cancel.
                default: return null;

			}
			if(frm==null) return null;

			string html=null;
			bool show=false;
			// This is the interface's five-argument ShowDialog, not Form's own; it hands the form
			// its editor context, colour, font and parameter, and only an OK result counts.
			show=DialogResult.OK==frm.ShowDialog(uc_ws,bgColor,fontName,fontSize,optionalParameters);
			if(show)
				html=frm.ElementText;
			frm.Dispose();
			return html;
		}


		/// <summary> 
		/// Handle a menu item click event by getting the menu button's parameters and 
		/// showing the approprate form
		/// </summary>
		private class HtmlElementMenuItem : MenuItem
		{
			// Fields
			internal Prinevik.XSPData.Entity.EnumHtmlElement htmlElementId=Prinevik.XSPData.Entity.EnumHtmlElement.HIGHLIGHTED_TEXT;
			internal Prinevik.XSPHtmlEdit.PrinevikPinEditContainer uc_ws=null;
			internal Prinevik.XSPHtmlEdit.uc_PE pinEdit=null;
			internal string bgColor="White";
			internal string fontName="Verdana";
			internal string fontSize= "x-small";
			internal object optionalParameters=null;

			/// <summary>
			/// Default constructor for our class
			/// </summary>
			public HtmlElementMenuItem(
                Prinevik.XSPData.Entity.EnumHtmlElement htmlElementId,
				Prinevik.XSPHtmlEdit.PrinevikPinEditContainer uc_ws, 
				Prinevik.XSPHtmlEdit.uc_PE pinEdit,
				string bgColor,
				string fontName,
				string fontSize,
				object optionalParameters,
				EventHandler eh)
			{
				// Every field default is overwritten here, so each item holds exactly what
				// getHtmlElementMenu passed.
				this.htmlElementId=htmlElementId;
				this.uc_ws=uc_ws;
				this.pinEdit=pinEdit;
				this.bgColor=bgColor;
				this.fontName=fontName;
				this.fontSize=fontSize;
				this.optionalParameters=optionalParameters;

				// The item shows the short menu label (forFormHeading false); the dialog later
				// asks for the longer title with the same id and parameter.
				this.Text=getMenuText(htmlElementId,optionalParameters,false);
				// Subscribing the passed handler here is what lets elementMenuClick receive this
				// item as sender.
				this.Click+=eh;
			}
		}
	}
}
