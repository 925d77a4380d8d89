/*
 * Interface for the main window, which other code can pass as an owner window through IWin32Window
 * and use to open projects and sites, set the status bar, preview, and export.
 */
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPData 
{
	public interface PrinevikMainForm : System.Windows.Forms.IWin32Window
	{
		bool closeCurrent();
		bool closeCurrent(bool askToSave);
		void showProject(PrinevikDBProject proj);
		void showWebsite(PrinevikDBWebSite ws);
		void justPurchased();
		void ShowHelp(string topicID);
		void setStatusBar(PrinevikDBProject p);
		void setStatusBar(PrinevikDBWebSite ws);
		void setStatusBarBlank();
		void ShowPreview(string url);
		void ExportWebSite(PrinevikDBWebSite ws);
	}
}
