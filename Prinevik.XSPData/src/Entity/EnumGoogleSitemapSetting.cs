/*
 * Packs sitemap choices for priority, update frequency, index, follow and disallow as single bits
 * in one int, so a value can hold one choice from each group.
 */
namespace Prinevik.XSPData.Entity
{
	public enum EnumGoogleSitemapSetting : int
	{
		/// <summary>
		/// These three members share 0, so a group whose masked bits are 0 reads as any of them.
		/// </summary>
		NO_INDEX =			0x00000000,
		NO_FOLLOW =			0x00000000,
		ALLOW =				0x00000000,
		EXCLUDE =			0x00000001,
		LOW =				0x00000002,
		MEDIUM =			0x00000004,
		HIGH =				0x00000008,
		INDEX =				0x00000010,
		FOLLOW =			0x00000020,
		ALWAYS =			0x00000040,
		HOURLY =			0x00000080,
		DAILY =				0x00000100,
		WEEKLY =			0x00000200,
		MONTHLY =			0x00000400,
		YEARLY =			0x00000800,
		NEVER =				0x00001000,
		DEFAULT_PRIORITY =	0x00002000,
		DEFAULT_UPDATE =	0x00004000,
		DEFAULT_INDEX =		0x00008000,
		DEFAULT_FOLLOW =	0x00010000,
		DISALLOW =			0x00020000,
		DEFAULT_DISALLOW =	0x00040000,
		
		PRIORITY_MASK =		(EXCLUDE | LOW | MEDIUM | HIGH | DEFAULT_PRIORITY),
		UPDATE_MASK =		(ALWAYS | HOURLY | DAILY | WEEKLY | MONTHLY | YEARLY | NEVER | DEFAULT_UPDATE),
		/// <summary>
		/// NO_INDEX adds no bits, so this mask equals INDEX | DEFAULT_INDEX, which is 0x00008010.
		/// </summary>
		INDEX_MASK =		(NO_INDEX | INDEX | DEFAULT_INDEX),
		FOLLOW_MASK =		(NO_FOLLOW | FOLLOW | DEFAULT_FOLLOW),
		DISALLOW_MASK =		(DISALLOW | DEFAULT_DISALLOW)
	}
}
