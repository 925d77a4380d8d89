using System;
using System.Windows.Forms;

using Prinevik.XSPData.Entity;

namespace Prinevik.XSitePro
{
	internal sealed partial class uc_WebPage
	{
		private delegate void RealDataChangedHandler(bool onUiThread, PrinevikDBWebPage wp);

		/// <summary>
		/// Writes the INFO tab's settings and the body being edited into the page. The data-change
		/// worker (onUiThread false) hands the work on to the UI thread without waiting, and lets the next change
		/// start a new worker. When a setting the page tree shows has changed, the tree is
		/// relabelled through UpdateWebPageList_Required.
		/// </summary>
		private void RealDataChanged(bool onUiThread, PrinevikDBWebPage wp)
		{
			if (!onUiThread)
			{
				lock (this.threadLockObj)
					this.threadX = null;
				try
				{
					if (this.IsHandleCreated && !this.IsDisposed)
						this.BeginInvoke(new RealDataChangedHandler(RealDataChanged), new object[] { true, wp });
				}
				catch (Exception) { }
				return;
			}
			// the controls show another item by now
			if (wp != this.wp)
				return;
			string shown = listText(wp);
			wp.ShowOnBodyFooter = this.chkIncludeOnBodyFooter.Checked;
			wp.ShowOnMenu = this.chkIncludeOnLeftMenu.Checked;
			wp.ShowOnPageFooter = this.chkIncludeOnPageFooter.Checked;
			wp.ShowOnSiteMap = this.chkShowOnSiteMap.Checked;
			wp.UseTemplate = !this.chkDontUseTemplate.Checked;
			wp.Finished = this.chkReadyToGoLive.Checked;
			wp.SitemapDescription = this.txtSiteMapDesc.Text;
			if (this.srcChanged)
				wp.BodyHtml = this.txtHtml.Text;
			else
				wp.BodyHtml = this.uc_PinEdit1.HtmlText;
			if (shown != listText(wp) && this.updateWebPageList != null)
				this.updateWebPageList(this, new UpdateWebPageListEventArgs(wp, false));
		}

		private static string listText(PrinevikDBWebPage wp)
		{
			string text = "";
			foreach (ListViewItem.ListViewSubItem si in wp.getListViewItem(PrinevikDBWebPage.LISTVIEWTYPE_NAME_STATUS_REDFORHOME).SubItems)
				text += si.Text + "|";
			return text;
		}
	}
}
