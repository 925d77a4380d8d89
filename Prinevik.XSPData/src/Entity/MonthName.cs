/*
 * Each member's value is its calendar month number, from January 1 to December 12.
 */
namespace Prinevik.XSPData.Entity
{
	public enum MonthName
	{
		January = 1, February, March, April, May, June, July, August, September, October, November, December
	}
}
