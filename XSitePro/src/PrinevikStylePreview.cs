using System;
using System.Threading;
using System.Windows.Forms;

using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPHtmlEdit;
using Prinevik.XSPUtil;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Writes the page-layout preview of a website (Previews\&lt;siteKey&gt;_style.html: a sample
	/// page with the site's colours, fonts, navigation bar and breadcrumb trail) and shows it in a
	/// WebControl. The DemoColorThread of uc_Website, frmBreadcrumbTrail and frmNavigationBar call it
	/// once the user has paused editing.
	/// </summary>
	internal sealed class PrinevikStylePreview
	{
		private PrinevikStylePreview()
		{
		}

		public static string getPath(PrinevikDBWebSite ws)
		{
			return PrinevikData.the.PreviewFolder + ws.KeyTable + "_style.html";
		}

		/// <summary>Safe to call from a worker thread; errors only leave the old preview showing.</summary>
		public static void show(PrinevikDBWebSite ws, WebControl view)
		{
			if (ws == null)
				return;
			try
			{
				string path = getPath(ws);
				PrinevikPageGeneration.generatePreviewPage(ws, path);
				if (view == null || view.IsDisposed)
					return;
				if (view.InvokeRequired)
					view.BeginInvoke(new ShowFile(showFile), new object[] { view, path });
				else
					showFile(view, path);
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
			}
		}

		private delegate void ShowFile(WebControl view, string path);

		private static void showFile(WebControl view, string path)
		{
			view.FilePath = path;
			view.refreshPage();
		}
	}
}
