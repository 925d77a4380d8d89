using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;

using Prinevik.XSPData.Entity;

namespace Prinevik.XSitePro
{
	internal sealed partial class uc_Website
	{
		/// <summary>
		/// The preview worker started by setDemoColors (and called directly by DoOpenInBrowser):
		/// waits until nextUpdate has passed, so a burst of edits gives one update, then rewrites
		/// the page-layout preview and shows it in xpnlPreview.
		/// </summary>
		private void DemoColorThread()
		{
			while (true)
			{
				lock (threadLockObj)
				{
					if (DateTime.Now >= nextUpdate)
					{
						if (thread == Thread.CurrentThread)
							thread = null;
						break;
					}
				}
				Thread.Sleep(50);
			}
			PrinevikStylePreview.show(ws, xpnlPreview);
		}

		/// <summary>
		/// Sub-Page Settings > Delete All Subpages: deletes every page below the selected one,
		/// after asking.
		/// </summary>
		private void ctxDeleteAllSubpages_Click(object sender, EventArgs e)
		{
			PrinevikINavBarItem item = getSelectedPage();
			if (item == null || item.SubPages.Count == 0)
				return;
			if (MessageBox.Show(this, "Delete all the sub-pages of '" + item.getMenuText() + "'?", "Delete All Subpages",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
				return;
			deleteSubpages(item);
			updateWebPageListX(item, true);
		}

		/// <summary>Removes the item's sub-pages, theirs first, as cmdDeletePage_Click removes one.</summary>
		private void deleteSubpages(PrinevikINavBarItem item)
		{
			foreach (PrinevikINavBarItem sub in new ArrayList(item.SubPages))
			{
				deleteSubpages(sub);
				if (sub is PrinevikDBNavBarCategory)
				{
					ws.removeNavBarCategory((PrinevikDBNavBarCategory)sub);
					ws.DeletedNavBarCategories.Add(sub);
				}
				else if (sub is PrinevikDBNavBarLink)
				{
					ws.removeNavBarLink((PrinevikDBNavBarLink)sub);
					ws.DeletedNavBarLinks.Add(sub);
				}
				else if (sub is PrinevikDBWebPage)
				{
					ws.removeWebpage((PrinevikDBWebPage)sub);
					ws.DeletedPages.Add(sub);
					foreach (PrinevikDBPopup popup in ws.Popups)
					{
						popup.WebPages.Remove((PrinevikDBWebPage)sub);
						popup.StopPages.Remove((PrinevikDBWebPage)sub);
					}
					// a redirect to a deleted page goes to the page whose sub-pages are deleted
					foreach (PrinevikDBRedirectPage rdpage in ws.RedirectPages)
						if (rdpage.WebPage_Target == sub)
							rdpage.WebPage_Target = item as PrinevikDBWebPage;
				}
			}
		}
	}
}
