/*
 * Script kinds with explicit int values from 1 to 17, with 3 unused. Because the values start at
 * 1, the default value 0 matches no member.
 */
namespace Prinevik.XSPData.Entity
{
	public enum EnumScriptType : int
	{
		STATUS_SCROLLER = 1,
		STATUS_SLIDE_IN = 2,
		JUMPING_TEXT = 4,
		ADD_TO_FAVORITES = 5,
		DATE = 6,
		TIME = 7,
		NUMBER_COUNTDOWN = 8,
		TITLE_SCROLLER = 9,
		DANCING_LINKS = 10,
		STATUS_LINK = 11,
		PRINT_PAGE = 12,
		SEND_TO_FRIEND = 13,
		POPUP_LINK = 14,
		FUTURE_DATE = 15,
		PLAY_MP3 = 16,
		CLOSE_WINDOW = 17
	}
}
