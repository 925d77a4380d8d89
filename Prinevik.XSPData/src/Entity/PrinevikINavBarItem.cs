/*
 * Declares what a navigation item exposes: its menu text and link URL, its parent page and site,
 * and its child pages. It also has a menu position with up and down moves, and flags for the menu,
 * site map and footers.
 */
using System.Collections;
using System.Windows.Forms;

namespace Prinevik.XSPData.Entity 
{
	public interface PrinevikINavBarItem
	{
		string HP_MenuPos_Sort 
		{ 
			get; 
		}

		string getMenuText();
		string getMenuLinkUrl();
		int KeyWebPage_Parent { get; set; }
		int MenuPosition { get; set; }
		PrinevikDBWebPage WebPage_Parent { get; set; }
		PrinevikDBWebSite WebSite { get; set; }
		ArrayList SubPages { get; }
		bool canMoveUp();
		bool canMoveDown();
		ListViewItem getListViewItem(int type);
		bool IsHomePage { get; set; }
		bool Finished { get; set; }
		bool ShowOnMenu { get; set; }
		bool ShowOnSiteMap { get; set; }
		bool ShowOnPageFooter { get; set; }
		bool ShowOnBodyFooter { get; set; }
		void moveUp();
		void moveDown();
	}
}
