/*
 * Dictionary choices numbered from 1, so the default value 0 names no member.
 */
namespace Prinevik.XSPData.Entity
{
	public enum EnumSpellCheckerDictionary
	{
		American = 1,
		International = 2,
		Combined = 3
	}
}
