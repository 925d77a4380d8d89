/*
 * Display frequencies as ordinals 0 to 5, from every page load to once ever.
 */
namespace Prinevik.XSPData.Entity
{
	public enum EnumShowOnce
	{
		Every_time_the_page_loads,
		Once_per_session,
		Once_per_day,
		Once_per_week,
		Once_per_month,
		Only_once_ever
	}
}
