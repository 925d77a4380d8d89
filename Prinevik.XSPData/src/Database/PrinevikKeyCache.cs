/*
 * Declares an internal class holding a private integer array that starts empty.
 */
namespace Prinevik.XSPData.Database 
{
	internal sealed class PrinevikKeyCache
	{
		private int[] ourKeys = new int[0];

		public PrinevikKeyCache() {}
	} //end of PrinevikKeyCache
}
