/*
 * Holds a fixed, ordered table of font sizes: point sizes, whose HTML value and menu text are the
 * same, then CSS size keywords shown as "n (Xpt)". Two hashtables map either string back to its
 * entry. An extra blank entry goes into both maps but not into the ordered list. Items exposes
 * that list, the find methods translate between HTML value and menu text, and Blank returns the
 * blank entry.
 */
using mshtml;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Summary description for PrinevikFontList.
	/// </summary>
	public sealed class PrinevikFontList
	{
		/// <summary>
		/// Keeps insertion order, which is the order Items returns.
		/// </summary>
		private static System.Collections.ArrayList items = null;
		private static System.Collections.Hashtable itemsByHtmlString = new System.Collections.Hashtable ();
		private static System.Collections.Hashtable itemsByMenuString = new System.Collections.Hashtable ();

		/// <summary>
		/// Pairs the value written to HTML with the text shown to the user, which ToString returns.
		/// The one-argument constructor uses the same string for both.
		/// </summary>
		public sealed class PrinevikFontDesc
		{
			string htmlString;
			string toString;

			public string HtmlString
			{
				get { return htmlString; }
			}

			public override string ToString ()
			{
				return toString;
			}

			public PrinevikFontDesc (string htmlString)
			{
				this.htmlString = htmlString;
				this.toString = htmlString;
			}

			public PrinevikFontDesc (string htmlString, string toString)
			{
				this.htmlString = htmlString;
				this.toString = toString;
			}
		}

		static PrinevikFontList ()
		{
			items = new System.Collections.ArrayList ();
			items.Add (new PrinevikFontDesc ("8pt"));
			items.Add (new PrinevikFontDesc ("9pt"));
			items.Add (new PrinevikFontDesc ("10pt"));
			items.Add (new PrinevikFontDesc ("11pt"));
			items.Add (new PrinevikFontDesc ("12pt"));
			items.Add (new PrinevikFontDesc ("14pt"));
			items.Add (new PrinevikFontDesc ("16pt"));
			items.Add (new PrinevikFontDesc ("18pt"));
			items.Add (new PrinevikFontDesc ("20pt"));
			items.Add (new PrinevikFontDesc ("22pt"));
			items.Add (new PrinevikFontDesc ("24pt"));
			items.Add (new PrinevikFontDesc ("26pt"));
			items.Add (new PrinevikFontDesc ("28pt"));
			items.Add (new PrinevikFontDesc ("36pt"));
			items.Add (new PrinevikFontDesc ("48pt"));
			items.Add (new PrinevikFontDesc ("72pt"));

			// For example, "large" is stored as the HTML value and "5 (18pt)" as the menu text, so
			// findForMenuString("5 (18pt)") gives back "large" through HtmlString.
			items.Add (new PrinevikFontDesc ("xx-small", "1 (8pt)"));
			items.Add (new PrinevikFontDesc ("x-small", "2 (10pt)"));
			items.Add (new PrinevikFontDesc ("small", "3 (12pt)"));
			items.Add (new PrinevikFontDesc ("medium", "4 (14pt)"));
			items.Add (new PrinevikFontDesc ("large", "5 (18pt)"));
			items.Add (new PrinevikFontDesc ("x-large", "6 (24pt)"));
			items.Add (new PrinevikFontDesc ("xx-large", "7 (36pt)"));

			// Hashtable.Add throws on a duplicate key, so every HTML value and every menu text
			// must be unique, or type initialization fails.
			foreach (PrinevikFontDesc desc in items)
			{
				itemsByHtmlString.Add (desc.HtmlString, desc);
				itemsByMenuString.Add (desc.ToString (), desc);
			}

			// This entry is registered in both maps after the loop and never added to items, so
			// Items does not offer it. Blank reads it back from the menu map.
			PrinevikFontDesc desc2 = new PrinevikFontDesc ("");
			itemsByHtmlString.Add (desc2.HtmlString, desc2);
			itemsByMenuString.Add (desc2.ToString (), desc2);
		}

		/// <summary>
		/// Returns null for any string not in the table, because the Hashtable indexer yields null
		/// for a missing key.
		/// </summary>
		public static PrinevikFontDesc findForHtmlString (string htmlstr)
		{
			return (PrinevikFontDesc) itemsByHtmlString[htmlstr];
		}

		public static PrinevikFontDesc findForMenuString (string menustr)
		{
			return (PrinevikFontDesc) itemsByMenuString[menustr];
		}

		public static PrinevikFontDesc Blank
		{
			get
			{
				return (PrinevikFontDesc) itemsByMenuString[""];
			}
		}

		public static object[] Items
		{
			get
			{
				// Builds a new array on each call, so callers cannot change the stored list
				// through it.
				return (object[]) items.ToArray (typeof (object));
			}
		}
	}
}
