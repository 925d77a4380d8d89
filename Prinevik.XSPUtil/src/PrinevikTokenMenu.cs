/*
 * Builds a two-level menu of insertable tokens under a context menu the caller supplies, and turns
 * each click into a TokenClicked event. The constructor adds five group items, each holding
 * TokenMenuItem entries that pair a visible caption with a token string, and wires every entry to
 * one shared handler. That handler reads the token from whichever entry was clicked and raises
 * TokenClicked with it, so subscribers receive only the token string and never the menu item.
 */
using System;
using System.Windows.Forms;

using Prinevik.XSPData;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Builds a token menu
	/// </summary>
	public sealed class PrinevikTokenMenu
	{
		/// <summary>
		/// Appends to topMenu and does not clear it, so running this twice against the same menu
		/// yields duplicate groups. Every entry holds a delegate to this instance, which keeps the
		/// instance reachable for as long as the menu is.
		/// </summary>
		public PrinevikTokenMenu(ContextMenu topMenu)
		{
			// One delegate serves every entry, so MenuItemClicked tells entries apart by their
			// sender, not by which handler ran.
			EventHandler click = new EventHandler(this.MenuItemClicked);
			// The variable top is reused for each group, and each group is added to topMenu before
			// its entries are filled in.
			MenuItem top = new MenuItem("This page");
			topMenu.MenuItems.Add(top);

			// Tokens are bare names without the "{%" and "%}" markers. For example,
			// PrinevikTokenReplacer reads KEYWORD1 through its KEYWORD prefix, with "1" as a
			// 1-based index into the page keywords.
			top.MenuItems.Add(new TokenMenuItem("Filename", "FILENAME", click));
			top.MenuItems.Add(new TokenMenuItem("Title", "TITLE", click));
			top.MenuItems.Add(new TokenMenuItem("Keyword 1", "KEYWORD1", click));
			top.MenuItems.Add(new TokenMenuItem("Keyword 2", "KEYWORD2", click));
			top.MenuItems.Add(new TokenMenuItem("Keyword 3", "KEYWORD3", click));
			top.MenuItems.Add(new TokenMenuItem("Random Keyword", "KEYWORDRANDOM", click));
			top.MenuItems.Add(new TokenMenuItem("Description", "DESCRIPTION", click));

			top = new MenuItem("General");
			topMenu.MenuItems.Add(top);

			top.MenuItems.Add(new TokenMenuItem("Date", "DATE", click));
			top.MenuItems.Add(new TokenMenuItem("Random Image Name", "RANDOMPICTURE", click));
			top.MenuItems.Add(new TokenMenuItem("Domain Name", "DOMAINNAME", click));
			top.MenuItems.Add(new TokenMenuItem("Upper Case", "UCASE", click));
			top.MenuItems.Add(new TokenMenuItem("Lower Case", "LCASE", click));
			top.MenuItems.Add(new TokenMenuItem("Title Case", "TCASE", click));
			top.MenuItems.Add(new TokenMenuItem("Sentence Case", "SCASE", click));

			top = new MenuItem("Parent Page");
			topMenu.MenuItems.Add(top);

			top.MenuItems.Add(new TokenMenuItem("Filename", "PARENTPAGEFILENAME", click));
			top.MenuItems.Add(new TokenMenuItem("Title", "PARENTPAGETITLE", click));
			top.MenuItems.Add(new TokenMenuItem("Keyword 1", "PARENTPAGEKEYWORD1", click));
			top.MenuItems.Add(new TokenMenuItem("Keyword 2", "PARENTPAGEKEYWORD2", click));
			top.MenuItems.Add(new TokenMenuItem("Keyword 3", "PARENTPAGEKEYWORD3", click));
			top.MenuItems.Add(new TokenMenuItem("Random Key", "PARENTPAGEKEYWORDRANDOM", click));
			top.MenuItems.Add(new TokenMenuItem("Description", "PARENTPAGEDESCRIPTION", click));

			top = new MenuItem("Website");
			topMenu.MenuItems.Add(top);

			top.MenuItems.Add(new TokenMenuItem("Title", "WEBSITETITLE", click));
			top.MenuItems.Add(new TokenMenuItem("Keyword 1", "WEBSITEKEYWORD1", click));
			top.MenuItems.Add(new TokenMenuItem("Keyword 2", "WEBSITEKEYWORD2", click));
			top.MenuItems.Add(new TokenMenuItem("Keyword 3", "WEBSITEKEYWORD3", click));
			top.MenuItems.Add(new TokenMenuItem("Description", "WEBSITEDESCRIPTION", click));
				
			top = new MenuItem("Project");
			topMenu.MenuItems.Add(top);

			top.MenuItems.Add(new TokenMenuItem("Name", "PROJECTNAME", click));
			top.MenuItems.Add(new TokenMenuItem("Keyword 1", "PROJECTKEYWORD1", click));
			top.MenuItems.Add(new TokenMenuItem("Keyword 2", "PROJECTKEYWORD2", click));
			top.MenuItems.Add(new TokenMenuItem("Keyword 3", "PROJECTKEYWORD3", click));
			top.MenuItems.Add(new TokenMenuItem("Description", "PROJECTDESCRIPTION", click));
		}

	    /// <summary>
        /// A menu item which displays a token
        /// </summary>
		private sealed class TokenMenuItem : MenuItem
		{
			/// <summary>
			/// The token string that is handed to subscribers unchanged when this entry is clicked.
			/// </summary>
			public readonly string Token;

			public TokenMenuItem(string caption, string token, EventHandler onClick)
			{
				this.Token = token;
				this.Text = caption;
				this.Click += onClick;
			}
		}

		private void MenuItemClicked(object sender, EventArgs e)
		{
			// The type test ignores any sender that is not a token entry.
			if (sender is TokenMenuItem)
			{
				try
				{
					// Any exception thrown while raising the event, including one thrown by a
					// subscriber, is discarded, so a failing subscriber never escapes the menu
					// click.
					TokenClicked(this,new PrinevikTokenClickedEventArgs(((TokenMenuItem)sender).Token));
				}
				catch(Exception)
				{}
			}
		}

		public delegate void PrinevikTokenClickedEventHandler(object sender, PrinevikTokenClickedEventArgs e);
		public event PrinevikTokenClickedEventHandler TokenClicked;
	}


	/// <summary>
	/// Arguments for token clicking
	/// </summary>
	public sealed class PrinevikTokenClickedEventArgs : EventArgs
	{
		public readonly string Token;

		public PrinevikTokenClickedEventArgs(string token)
		{
			this.Token = token;
		}
	}
}
