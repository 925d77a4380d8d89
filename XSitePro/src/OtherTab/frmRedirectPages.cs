/*
 * Modal dialog that lists a website's redirect pages in a four-column list and lets the user add,
 * edit or delete them. The static ShowDialog builds the form, hands it the website through
 * setWebSite, shows it owned by the given control and then disposes it. Each button handler writes
 * its change at once through the redirect's save or delete, updates ws's collection and rebuilds
 * the list, reselecting the affected redirect by reference. Rows must stay in ws.RedirectPages
 * order, because getSelectedRedirect maps the selected row index straight into that collection.
 */
#region

using System;
using System.Windows.Forms;
using Prinevik.XSPData;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;

#endregion

namespace Prinevik.XSitePro.OtherTab
{
	/// <summary>
	/// Summary description for frmRedirectPages.
	/// </summary>
	public class frmRedirectPages : Form
	{
		private HelpButton helpButton1;
		private Button cmdOk;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private Button cmdEditRedirect;
		private Button cmdDeleteRedirect;
		private Button cmdAddRedirect;
		private ListView lstRedirects;
		private ColumnHeader colRedirName;
		private ColumnHeader colRedirDelay;
		private ColumnHeader colRedirUrl;
		private ColumnHeader colRedirType;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Website whose RedirectPages collection backs the list; while null, setData and
		/// setRedirectPageList do nothing.
		/// </summary>
		private PrinevikDBWebSite ws = null;

		/// <summary>
		/// Owner of this dialog, also passed to frmRedirectPage.editRedirect.
		/// </summary>
		private uc_Website uc_Website1 = null;

		/// <summary>
		/// Constructor
		/// </summary>
		public frmRedirectPages()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			PrinevikTabOrder to = new PrinevikTabOrder(this);
			to.SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		public bool setWebSite(PrinevikDBWebSite site)
		{
			ws = site;
			setData();
			PrinevikGarbageCollect.FlushMemory();
			return true;
		}

		private void setData()
		{
			if (ws == null)
				return;
			// Preselects the first redirect so Edit and Delete open enabled whenever any redirect
			// exists.
			if (ws.RedirectPages.Count > 0)
			{
				PrinevikDBRedirectPage rp = (PrinevikDBRedirectPage) ws.RedirectPages[0];
				setRedirectPageList(rp);
			}
			else
			{
				setRedirectPageList(null);
			}
			// Run by hand so the Edit and Delete state matches the initial selection, e.g. both
			// disabled for a site with no redirects.
			lstRedirects_SelectedIndexChanged(null, null);
		}

		private void saveChanges()
		{
			if (ws == null)
				return;
		}

		internal static void ShowDialog(PrinevikDBWebSite ws, uc_Website uc_Website1)
		{
			// The loading message covers building and filling the form and is hidden before the
			// modal dialog appears.
			frmLoading.ShowMessage("Loading...", "Loading Redirect Pages...", true);
			frmRedirectPages frmRedirectPages1 = new frmRedirectPages();
			frmRedirectPages1.uc_Website1 = uc_Website1;
			frmRedirectPages1.setWebSite(ws);
			frmLoading.HideMessage();
			frmRedirectPages1.ShowDialog(uc_Website1);
			frmRedirectPages1.Dispose();
		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			saveChanges();
			this.Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmRedirectPages));
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.cmdEditRedirect = new System.Windows.Forms.Button();
			this.cmdDeleteRedirect = new System.Windows.Forms.Button();
			this.cmdAddRedirect = new System.Windows.Forms.Button();
			this.lstRedirects = new System.Windows.Forms.ListView();
			this.colRedirName = new System.Windows.Forms.ColumnHeader();
			this.colRedirDelay = new System.Windows.Forms.ColumnHeader();
			this.colRedirUrl = new System.Windows.Forms.ColumnHeader();
			this.colRedirType = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// helpButton1
			// 
			this.helpButton1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left);
			this.helpButton1.Location = new System.Drawing.Point(8, 408);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 23);
			this.helpButton1.TabIndex = 11;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "RedirectPages";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOk.Location = new System.Drawing.Point(520, 408);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 23);
			this.cmdOk.TabIndex = 9;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// cmdEditRedirect
			// 
			this.cmdEditRedirect.Image = ((System.Drawing.Image) (resources.GetObject("cmdEditRedirect.Image")));
			this.cmdEditRedirect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdEditRedirect.Location = new System.Drawing.Point(168, 8);
			this.cmdEditRedirect.Name = "cmdEditRedirect";
			this.cmdEditRedirect.Size = new System.Drawing.Size(75, 24);
			this.cmdEditRedirect.TabIndex = 14;
			this.cmdEditRedirect.Text = "Edit";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdEditRedirect, true);
			this.cmdEditRedirect.Click += new System.EventHandler(this.cmdEditRedirect_Click);
			// 
			// cmdDeleteRedirect
			// 
			this.cmdDeleteRedirect.Image = ((System.Drawing.Image) (resources.GetObject("cmdDeleteRedirect.Image")));
			this.cmdDeleteRedirect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdDeleteRedirect.Location = new System.Drawing.Point(88, 8);
			this.cmdDeleteRedirect.Name = "cmdDeleteRedirect";
			this.cmdDeleteRedirect.Size = new System.Drawing.Size(75, 24);
			this.cmdDeleteRedirect.TabIndex = 13;
			this.cmdDeleteRedirect.Text = "Delete";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdDeleteRedirect, true);
			this.cmdDeleteRedirect.Click += new System.EventHandler(this.cmdDeleteRedirect_Click);
			// 
			// cmdAddRedirect
			// 
			this.cmdAddRedirect.Image = ((System.Drawing.Image) (resources.GetObject("cmdAddRedirect.Image")));
			this.cmdAddRedirect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAddRedirect.Location = new System.Drawing.Point(8, 8);
			this.cmdAddRedirect.Name = "cmdAddRedirect";
			this.cmdAddRedirect.Size = new System.Drawing.Size(75, 24);
			this.cmdAddRedirect.TabIndex = 12;
			this.cmdAddRedirect.Text = "Add";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdAddRedirect, true);
			this.cmdAddRedirect.Click += new System.EventHandler(this.cmdAddRedirect_Click);
			// 
			// lstRedirects
			// 
			this.lstRedirects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							this.colRedirName,
																							this.colRedirDelay,
																							this.colRedirUrl,
																							this.colRedirType});
			this.lstRedirects.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstRedirects.FullRowSelect = true;
			this.lstRedirects.HideSelection = false;
			this.lstRedirects.Location = new System.Drawing.Point(0, 36);
			this.lstRedirects.MultiSelect = false;
			this.lstRedirects.Name = "lstRedirects";
			this.lstRedirects.Size = new System.Drawing.Size(600, 366);
			this.lstRedirects.TabIndex = 15;
			this.lstRedirects.View = System.Windows.Forms.View.Details;
			this.lstRedirects.SelectedIndexChanged += new System.EventHandler(this.lstRedirects_SelectedIndexChanged);
			// 
			// colRedirName
			// 
			this.colRedirName.Text = "Name";
			this.colRedirName.Width = 120;
			// 
			// colRedirDelay
			// 
			this.colRedirDelay.Text = "Delay";
			// 
			// colRedirUrl
			// 
			this.colRedirUrl.Text = "Redirect URL";
			this.colRedirUrl.Width = 200;
			// 
			// colRedirType
			// 
			this.colRedirType.Text = "Type";
			this.colRedirType.Width = 120;
			// 
			// frmRedirectPages
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOk;
			this.ClientSize = new System.Drawing.Size(600, 437);
			this.Controls.Add(this.lstRedirects);
			this.Controls.Add(this.cmdEditRedirect);
			this.Controls.Add(this.cmdDeleteRedirect);
			this.Controls.Add(this.cmdAddRedirect);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdOk);
			this.DockPadding.Bottom = 35;
			this.DockPadding.Top = 36;
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.Name = "frmRedirectPages";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Redirect Pages";
			this.ResumeLayout(false);
		}

		#endregion

		private void lstRedirects_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PrinevikDBRedirectPage rp = getSelectedRedirect();
			// Edit and Delete share one enabled state.
			cmdDeleteRedirect.Enabled = cmdEditRedirect.Enabled = (rp != null);
		}

		private void setRedirectPageList(PrinevikDBRedirectPage selectedRedirect)
		{
			lstRedirects.Items.Clear();
			if (ws == null)
				return;
			ws.sortPages();
			lstRedirects.SuspendLayout();
			// Rows are added in collection order, which keeps row indices equal to collection
			// indices for getSelectedRedirect.
			foreach (PrinevikDBRedirectPage rp in ws.RedirectPages)
			{
				ListViewItem item = rp.getListViewItem(PrinevikDBRedirectPage.LISTVIEWTYPE_NAME_DELAY_URL_TYPE);
				lstRedirects.Items.Add(item);
				// Matched by reference; passing null leaves no row selected.
				if (rp == selectedRedirect)
					item.Selected = true;
			}
			lstRedirects.ResumeLayout(false);
		}

		private void cmdAddRedirect_Click(object sender, EventArgs e)
		{
			PrinevikDBRedirectPage newRedirect = new PrinevikDBRedirectPage();
			newRedirect.WebSite = ws;
			if (frmRedirectPage.editRedirect(uc_Website1, newRedirect))
			{
				// The key is assigned and the record saved only after the user confirms; on cancel
				// the new redirect is dropped unsaved.
				newRedirect.assignKeyTable();
				newRedirect.save();
				ws.addRedirectpage(newRedirect);
				setRedirectPageList(newRedirect);
			}
		}

		private void cmdDeleteRedirect_Click(object sender, EventArgs e)
		{
			PrinevikDBRedirectPage rp = getSelectedRedirect();
			if (rp != null)
			{
				// After deletion the list is rebuilt with nothing selected.
				ws.removeRedirectpage(rp);
				rp.delete();
				setRedirectPageList(null);
			}
		}

		private void cmdEditRedirect_Click(object sender, EventArgs e)
		{
			PrinevikDBRedirectPage rp = getSelectedRedirect();
			if (rp != null)
			{
				if (frmRedirectPage.editRedirect(uc_Website1, rp))
				{
					rp.save();
					// Re-sorted before the rebuild so row indices keep matching the collection
					// order.
					ws.sortRedirectPages();
					setRedirectPageList(rp);
				}
			}
		}

		private PrinevikDBRedirectPage getSelectedRedirect()
		{
			if (lstRedirects.SelectedItems.Count == 0)
				return null;
			try
			{
				// Any failure mapping the index, such as an out-of-range index, yields null, which
				// callers treat as no selection.
				return (PrinevikDBRedirectPage)
					ws.RedirectPages[lstRedirects.SelectedIndices[0]];
			}
			catch (Exception)
			{
				return null;
			}
		}
	}
}
