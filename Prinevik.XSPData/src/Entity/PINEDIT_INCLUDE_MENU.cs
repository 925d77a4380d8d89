/*
 * Menu inclusion choices, where NONE is -1 and the others run from 0 to 3.
 */
namespace Prinevik.XSPData.Entity
{
	public enum PINEDIT_INCLUDE_MENU 
	{
		NONE = -1,
		LINKS = 0,
		BODY_FOOTER = 1,
		PAGE_FOOTER = 2,
		SUBPAGE_LINKS = 3
	}
}
