/*
 * Lists ad unit formats whose member names carry each unit's size. The values are implicit
 * ordinals from 0 in declaration order, so inserting a member renumbers every member after it.
 */
namespace Prinevik.XSPData.Entity
{
	public enum EnumAdSenseFormat 
	{
		Leaderboard_728_x_90,
		Banner_468_x_60,
		Half_Banner_234_x_60,
		Button_125_x_125,
		Skyscraper_120_x_600,
		Wide_Skyscraper_160_x_600,
		Vertical_Banner_120_x_240,
		Medium_rectangle_300_x_250,
		Square_250_x_250,
		Large_Rectangle_336_x_280,
		Small_Rectangle_180_x_150,
		Link_Unit_4_ads_200x90,
		Link_Unit_4_ads_180x90,
		Link_Unit_4_ads_160x90,
		Link_Unit_4_ads_120x90,
		Link_Unit_5_ads_200x90,
		Link_Unit_5_ads_180x90,
		Link_Unit_5_ads_160x90,
		Link_Unit_5_ads_120x90,
		Link_Unit_4_ads_728x15,
		Link_Unit_4_ads_468x15,
		Link_Unit_5_ads_728x15,
		Link_Unit_5_ads_468x15
	}
}
