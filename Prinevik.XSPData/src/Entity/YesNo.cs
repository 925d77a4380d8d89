/*
 * Turns a boolean into the display text "Yes" or "No".
 */
namespace Prinevik.XSPData.Entity
{
	public class YesNo
	{
		public static string Format(bool val)
		{
			if (val)
				return "Yes";
			else
				return "No";
		}
	}
}
