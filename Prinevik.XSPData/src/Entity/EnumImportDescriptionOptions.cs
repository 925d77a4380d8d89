/*
 * Description import choices with explicit values 0 to 5, where NOT_SET is 0.
 */
namespace Prinevik.XSPData.Entity
{
	public enum EnumImportDescriptionOptions : int
	{
		NOT_SET =					0,
		IF_MISSING =				1,
		REPLACE =					2,
		NONE =						3,
		USE_FIRST_200 =				4,
		USE_FIRST_200_IF_MISSING =	5,
	}
}
