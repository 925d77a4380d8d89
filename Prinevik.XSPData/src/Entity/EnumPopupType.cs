/*
 * Four popup kinds, numbered 0 to 3 in declaration order.
 */
namespace Prinevik.XSPData.Entity
{
	public enum EnumPopupType
	{
		Pop_In,
		Pop_Under,
		Pop_Over,
		Site_Exit
	}
}
