/*
 * Flag set of link locations that combine bitwise, so LEFT_MENU | SITE_MAP is 9.
 */
using System;

namespace Prinevik.XSPData.Entity
{
	[FlagsAttribute] public enum EnumPageLinkLocation : int
	{
		NOWHERE =		0,
		LEFT_MENU =		1,
		BODY_FOOTER =	2,
		PAGE_FOOTER =	4,
		SITE_MAP =		8,
		HOME_PAGE_ONLY = 16,
	}
}
