using System;
using System.Threading;

namespace Prinevik.XSitePro.OtherTab
{
	public partial class frmNavigationBar
	{
		/// <summary>
		/// The preview worker started by setDemoColors: waits until nextUpdate has passed, so a
		/// burst of edits gives one update, then rewrites the site's preview page and shows it.
		/// </summary>
		private void DemoColorThread()
		{
			while (true)
			{
				lock (threadLockObj)
				{
					if (DateTime.Now >= nextUpdate)
					{
						thread = null;
						break;
					}
				}
				Thread.Sleep(50);
			}
			PrinevikStylePreview.show(ws, xPnlNavBarPreview);
		}
	}
}
