/*
 * Keyword import choices valued 0 to 6, so the enum's default value 0 is NOT_SET.
 */
namespace Prinevik.XSPData.Entity
{
	public enum EnumImportKeywordOptions : int
	{
		NOT_SET = 			0,
		IF_MISSING =		1,
		REPLACE =			2,
		NONE =				3,
		APPEND =			4,
		PREPEND =			5,
		USE_IMPORTED =		6,
	}
}
