/*
 * Each member is a power of two, so members combine bitwise without FlagsAttribute.
 */
namespace Prinevik.XSPData.Entity
{
public enum EnumStartEndNone 
	{
		START = 1,
		END = 2,
		NONE = 4,
		NOT_ON_HOME_PAGE = 8
	}
}
