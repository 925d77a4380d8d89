using Prinevik.XSPData.Entity;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Something that can rebuild a website's preview files (pages, pop-ups, site map...) in the
	/// preview folder; the to-do reports call it before they analyse the pages there.
	/// </summary>
	public interface PrinevikPreviewBuilderX
	{
		void callStaticRebuildPreviews(PrinevikDBWebSite ws);
	}
}
