/*
 * Kinds of page elements numbered by implicit ordinal from 0, so inserting a member shifts the
 * numbers of all later members.
 */
namespace Prinevik.XSPData.Entity
{
	public enum EnumHtmlElement
	{
		HIGHLIGHTED_TEXT,
		HEADLINE_BASIC,
		SUBHEADING_BASIC,
		HEADLINE_ADVANCED,
		BOX_BASIC,
		BOX_ADVANCED,
		BOX_GRAPHICAL,
		BOX_TESTIMONIAL,
		BULLET,
		BULLET_LIST,
		LINE_BREAK,
		CREDIT_CARD_LOGOS,
		GUARANTEE_LOGO,
		GUARANTEE_LOGO_WITH_TEXT,
		BUTTON,
		ARROW,
		BOX_TESTIMONIAL_AUDIO
	}  // end EnumHtmlElement
}
