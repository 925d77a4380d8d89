/*
 * Nine positions on a three by three grid, numbered 0 to 8 row by row.
 */
namespace Prinevik.XSPData.Entity
{
	public enum EnumPopupPosition
	{
		Top_Left,
		Top_Center,
		Top_Right,
		Center_Left,
		Center,
		Center_Right, 
		Bottom_Left,
		Bottom_Center,
		Bottom_Right
	}
}
