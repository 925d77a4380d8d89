/*
 * Three span placements, numbered 0 to 2, with NONE last.
 */
namespace Prinevik.XSPData.Entity
{
	public enum EnumAdSenseSpanStyle 
	{
		LEFT,
		RIGHT,
		NONE
	}
}
