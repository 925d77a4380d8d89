/*
 * Manages the shared collection PrinevikDBAdSenseAccount.AdSenseAccounts through a list view whose
 * rows mirror that collection in order. Add and Edit open frmAdSenseAccount and save only on OK.
 * Delete removes the account's channels, its record and its entry in the collection. After each
 * change updateAdSenseAccountList rebuilds every row from the collection, so row indices keep
 * matching collection indices, which getSelectedAdSenseAccount relies on. Once the list is built,
 * Edit, Delete and Channels are enabled only while a row is selected.
 */
using System;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Tools→Google AdSense: lists, adds, edits and deletes the AdSense accounts
	/// (PrinevikDBAdSenseAccount) that the page editor's AdSense menu offers, and opens an
	/// account's channels.
	/// </summary>
	internal class frmAdSenseAccountList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel pnlProjWebsitesCtrl;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colClient;
		private System.Windows.Forms.Button cmdChannels;
		private System.Windows.Forms.Button cmdEdit;
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.ListView lstAdSenseAccounts;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private HelpButton helpButton1;

		public frmAdSenseAccountList()
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container ();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (frmAdSenseAccountList));
			this.pnlProjWebsitesCtrl = new System.Windows.Forms.Panel ();
			this.cmdEdit = new System.Windows.Forms.Button ();
			this.cmdDelete = new System.Windows.Forms.Button ();
			this.cmdAdd = new System.Windows.Forms.Button ();
			this.panel2 = new System.Windows.Forms.Panel ();
			this.helpButton1 = new HelpButton();
			this.cmdOk = new System.Windows.Forms.Button ();
			this.lstAdSenseAccounts = new System.Windows.Forms.ListView ();
			this.colName = new System.Windows.Forms.ColumnHeader ();
			this.colClient = new System.Windows.Forms.ColumnHeader ();
			this.cmdChannels = new System.Windows.Forms.Button ();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider ();
			this.pnlProjWebsitesCtrl.SuspendLayout ();
			this.panel2.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// pnlProjWebsitesCtrl
			// 
			this.pnlProjWebsitesCtrl.Controls.AddRange (new System.Windows.Forms.Control[] {
																							   this.cmdChannels,
																							   this.cmdEdit,
																							   this.cmdDelete,
																							   this.cmdAdd});
			this.pnlProjWebsitesCtrl.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlProjWebsitesCtrl.Location = new System.Drawing.Point (0, 0);
			this.pnlProjWebsitesCtrl.Name = "pnlProjWebsitesCtrl";
			this.pnlProjWebsitesCtrl.Size = new System.Drawing.Size (440, 40);
			this.pnlProjWebsitesCtrl.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport (this.pnlProjWebsitesCtrl, true);
			// 
			// cmdEdit
			// 
			this.cmdEdit.Image = ((System.Drawing.Image) (resources.GetObject ("cmdEdit.Image")));
			this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdEdit.Location = new System.Drawing.Point (64, 8);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Size = new System.Drawing.Size (50, 23);
			this.cmdEdit.TabIndex = 1;
			this.cmdEdit.Text = "Edit";
			this.cmdEdit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport (this.cmdEdit, true);
			this.cmdEdit.Click += new System.EventHandler (this.cmdEdit_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Image = ((System.Drawing.Image) (resources.GetObject ("cmdDelete.Image")));
			this.cmdDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdDelete.Location = new System.Drawing.Point (120, 8);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size (62, 23);
			this.cmdDelete.TabIndex = 2;
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport (this.cmdDelete, true);
			this.cmdDelete.Click += new System.EventHandler (this.cmdDelete_Click);
			// 
			// cmdChannels
			// 
			this.cmdChannels.Location = new System.Drawing.Point (188, 8);
			this.cmdChannels.Name = "cmdChannels";
			this.cmdChannels.Size = new System.Drawing.Size (75, 23);
			this.cmdChannels.TabIndex = 3;
			this.cmdChannels.Text = "Channels...";
			this.visualStyleProvider1.SetVisualStyleSupport (this.cmdChannels, true);
			this.cmdChannels.Click += new System.EventHandler (this.cmdChannels_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Image = ((System.Drawing.Image) (resources.GetObject ("cmdAdd.Image")));
			this.cmdAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAdd.Location = new System.Drawing.Point (8, 8);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size (50, 23);
			this.cmdAdd.TabIndex = 0;
			this.cmdAdd.Text = "Add";
			this.cmdAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport (this.cmdAdd, true);
			this.cmdAdd.Click += new System.EventHandler (this.cmdAdd_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.AddRange (new System.Windows.Forms.Control[] {
																				  this.helpButton1,
																				  this.cmdOk});
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.DockPadding.All = 5;
			this.panel2.Location = new System.Drawing.Point (0, 322);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size (440, 35);
			this.panel2.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport (this.panel2, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Dock = System.Windows.Forms.DockStyle.Left;
			this.helpButton1.Location = new System.Drawing.Point (5, 5);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size (80, 25);
			this.helpButton1.TabIndex = 1;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "GoogleAdwords";
			this.visualStyleProvider1.SetVisualStyleSupport (this.helpButton1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOk.Dock = System.Windows.Forms.DockStyle.Right;
			this.cmdOk.Location = new System.Drawing.Point (355, 5);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size (80, 25);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "Close";
			this.visualStyleProvider1.SetVisualStyleSupport (this.cmdOk, true);
			// 
			// lstAdSenseAccounts
			// 
			this.lstAdSenseAccounts.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
																								  this.colName,
																								  this.colClient});
			this.lstAdSenseAccounts.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstAdSenseAccounts.FullRowSelect = true;
			this.lstAdSenseAccounts.HideSelection = false;
			this.lstAdSenseAccounts.Location = new System.Drawing.Point (0, 40);
			this.lstAdSenseAccounts.MultiSelect = false;
			this.lstAdSenseAccounts.Name = "lstAdSenseAccounts";
			this.lstAdSenseAccounts.Size = new System.Drawing.Size (440, 282);
			this.lstAdSenseAccounts.TabIndex = 4;
			this.lstAdSenseAccounts.View = System.Windows.Forms.View.Details;
			this.lstAdSenseAccounts.SelectedIndexChanged += new System.EventHandler (this.lstAdSenseAccounts_SelectedIndexChanged);
			this.lstAdSenseAccounts.DoubleClick += new System.EventHandler (this.cmdEdit_Click);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 180;
			// 
			// colClient
			// 
			this.colClient.Text = "Publisher ID";
			this.colClient.Width = 180;
			// 
			// frmAdSenseAccountList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size (5, 13);
			this.CancelButton = this.cmdOk;
			this.ClientSize = new System.Drawing.Size (440, 357);
			this.Controls.AddRange (new System.Windows.Forms.Control[] {
																		   this.lstAdSenseAccounts,
																		   this.panel2,
																		   this.pnlProjWebsitesCtrl});
			this.Icon = ((System.Drawing.Icon) (resources.GetObject ("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAdSenseAccountList";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AdSense Accounts";
			this.Load += new System.EventHandler (this.frmAdSenseAccountList_Load);
			this.pnlProjWebsitesCtrl.ResumeLayout (false);
			this.panel2.ResumeLayout (false);
			this.ResumeLayout (false);

		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			PrinevikDBAdSenseAccount acc = this.getSelectedAdSenseAccount ();
			if (acc == null) return;

			if (System.Windows.Forms.MessageBox.Show (this, "Are you sure you want to remove "+ acc.AccountName +"?", "Delete AdSense Account", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
			{
				// The account's channels go with it; removeAdSenseChannel deletes each record.
				while (acc.AdSenseChannels.Count > 0)
					acc.removeAdSenseChannel((PrinevikDBAdSenseChannel) acc.AdSenseChannels[0]);
				acc.delete();
				// The deleted record is also taken out of the shared collection so the rebuilt
				// list no longer shows it. Passing null leaves nothing selected, which disables
				// the row buttons.
				PrinevikDBAdSenseAccount.removeAdSenseAccount(acc);
				this.updateAdSenseAccountList (null);
			}
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			PrinevikDBAdSenseAccount acc = new PrinevikDBAdSenseAccount ();
			using (frmAdSenseAccount f = new frmAdSenseAccount ())
			{
				f.AdSenseAccount = acc;
				if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					// A cancelled new account is never saved or listed.
					acc.assignKeyTable();
					acc.save();
					PrinevikDBAdSenseAccount.addAdSenseAccount(acc);
					this.updateAdSenseAccountList (acc);
				}
			}
		}

		/// <summary>
		/// Also handles a double-click on a row; with nothing selected it does nothing.
		/// </summary>
		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			PrinevikDBAdSenseAccount acc = this.getSelectedAdSenseAccount ();
			if (acc == null) return;

			using (frmAdSenseAccount f = new frmAdSenseAccount ())
			{
				f.AdSenseAccount = acc;
				if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					acc.save();
					// The edit may change the sort order, so the collection is re-sorted before
					// the rows are rebuilt; otherwise row indices would stop matching collection
					// indices.
					PrinevikDBAdSenseAccount.sortAdSenseAccounts();
					this.updateAdSenseAccountList (acc);
				}
			}
		}

		private void cmdChannels_Click(object sender, System.EventArgs e)
		{
			PrinevikDBAdSenseAccount acc = this.getSelectedAdSenseAccount ();
			if (acc != null)
				frmAdSenseChannelList.displayAdSenseChannels(this, acc);
		}

		/// <summary>
		/// Rows are built in the order of AdSenseAccounts, so a row index is the collection index.
		/// </summary>
		private PrinevikDBAdSenseAccount getSelectedAdSenseAccount ()
		{
			if (this.lstAdSenseAccounts.SelectedItems.Count == 0) return null;
			return (PrinevikDBAdSenseAccount) PrinevikDBAdSenseAccount.AdSenseAccounts[this.lstAdSenseAccounts.SelectedIndices[0]];
		}

		private void lstAdSenseAccounts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.cmdEdit.Enabled = this.cmdDelete.Enabled = this.cmdChannels.Enabled
				= (this.getSelectedAdSenseAccount () != null);
		}

		private void updateAdSenseAccountList (PrinevikDBAdSenseAccount selectedAccount)
		{
			this.lstAdSenseAccounts.Items.Clear();

			System.Windows.Forms.ListViewItem i;
			foreach (PrinevikDBAdSenseAccount acc in PrinevikDBAdSenseAccount.AdSenseAccounts)
			{
				this.lstAdSenseAccounts.Items.Add (i = acc.getListViewItem(PrinevikDBAdSenseAccount.LISTVIEWTYPE_NAME_ID));
				// Reselects the account just added or edited, matched by reference.
				if (acc == selectedAccount) i.Selected = true;
			}
			// Called directly because a rebuild can end with no selection, and then the list may
			// raise no SelectedIndexChanged. This keeps the buttons in step with the new rows.
			this.lstAdSenseAccounts_SelectedIndexChanged (null, null);
		}

		private void frmAdSenseAccountList_Load(object sender, System.EventArgs e)
		{
			// The rows are first built on Load, so the buttons start disabled with no row
			// selected.
			this.updateAdSenseAccountList (null);
		}
	}
}
