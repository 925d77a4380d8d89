/*
 * Shows a modal dialog listing one AdSense account's channels by name and channel code, where the
 * user can add, edit or delete them. displayAdSenseChannels sets the account before the dialog
 * opens. Load then builds the list with updateAdSenseChannelList. Add and edit open
 * frmAdSenseChannel, save the channel on OK and rebuild the list with that channel selected. The
 * account field is the shared state, and list rows must stay in the same order as the account's
 * channel collection.
 */
using System;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;

namespace Prinevik.XSitePro
{
	internal class frmAdSenseChannelList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel pnlProjWebsitesCtrl;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colLink;
		private System.Windows.Forms.Button cmdEdit;
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.ListView lstAdSenseChannels;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		/// <summary>
		/// Stays null unless displayAdSenseChannels sets it. Load and the add, edit and delete
		/// handlers all dereference it.
		/// </summary>
		private PrinevikDBAdSenseAccount AdSenseAccount = null;
		private HelpButton helpButton1;

		public static void displayAdSenseChannels(System.Windows.Forms.IWin32Window owner, PrinevikDBAdSenseAccount account)
		{
			using (frmAdSenseChannelList f = new frmAdSenseChannelList())
			{
				// Must be set before ShowDialog, because Load fills the list from this account.
				f.AdSenseAccount = account;
				f.ShowDialog(owner);
			}
		}

		public frmAdSenseChannelList()
		{
			InitializeComponent();
			// Runs after InitializeComponent because the tab order is computed from controls that
			// must already exist.
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.AcrossFirst);
		}

		private System.ComponentModel.IContainer components;

		protected override void Dispose( bool disposing )
		{
			// Child components are disposed only on an explicit Dispose, not during finalization.
			if( disposing )
				if (components != null) 
					components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container ();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (frmAdSenseChannelList));
			this.pnlProjWebsitesCtrl = new System.Windows.Forms.Panel ();
			this.cmdEdit = new System.Windows.Forms.Button ();
			this.cmdDelete = new System.Windows.Forms.Button ();
			this.cmdAdd = new System.Windows.Forms.Button ();
			this.panel2 = new System.Windows.Forms.Panel ();
			this.helpButton1 = new HelpButton();
			this.cmdOk = new System.Windows.Forms.Button ();
			this.lstAdSenseChannels = new System.Windows.Forms.ListView ();
			this.colName = new System.Windows.Forms.ColumnHeader ();
			this.colLink = new System.Windows.Forms.ColumnHeader ();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider ();
			this.pnlProjWebsitesCtrl.SuspendLayout ();
			this.panel2.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// pnlProjWebsitesCtrl
			// 
			this.pnlProjWebsitesCtrl.Controls.AddRange (new System.Windows.Forms.Control[] {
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
			this.cmdEdit.Click += new System.EventHandler (this.cmdEditSite_Click);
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
			this.cmdDelete.Click += new System.EventHandler (this.cmdDeleteSite_Click);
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
			this.cmdAdd.Click += new System.EventHandler (this.cmdAddSite_Click);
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
			this.cmdOk.Click += new System.EventHandler (this.cmdOk_Click);
			// 
			// lstAdSenseChannels
			// 
			this.lstAdSenseChannels.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
																								  this.colName,
																								  this.colLink});
			this.lstAdSenseChannels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstAdSenseChannels.FullRowSelect = true;
			this.lstAdSenseChannels.HideSelection = false;
			this.lstAdSenseChannels.Location = new System.Drawing.Point (0, 40);
			this.lstAdSenseChannels.MultiSelect = false;
			this.lstAdSenseChannels.Name = "lstAdSenseChannels";
			this.lstAdSenseChannels.Size = new System.Drawing.Size (440, 282);
			this.lstAdSenseChannels.TabIndex = 4;
			this.lstAdSenseChannels.View = System.Windows.Forms.View.Details;
			this.lstAdSenseChannels.SelectedIndexChanged += new System.EventHandler (this.lstAdSenseChannels_SelectedIndexChanged);
			this.lstAdSenseChannels.DoubleClick += new System.EventHandler (this.cmdEditSite_Click);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 180;
			// 
			// colLink
			// 
			this.colLink.Text = "Channel Code";
			this.colLink.Width = 180;
			// 
			// frmAdSenseChannelList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size (5, 13);
			this.CancelButton = this.cmdOk;
			this.ClientSize = new System.Drawing.Size (440, 357);
			this.Controls.AddRange (new System.Windows.Forms.Control[] {
																		   this.lstAdSenseChannels,
																		   this.panel2,
																		   this.pnlProjWebsitesCtrl});
			this.Icon = ((System.Drawing.Icon) (resources.GetObject ("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAdSenseChannelList";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "AdSense Channels";
			this.Load += new System.EventHandler (this.frmAdSenseChannelList_Load);
			this.pnlProjWebsitesCtrl.ResumeLayout (false);
			this.panel2.ResumeLayout (false);
			this.ResumeLayout (false);

		}

		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Close is the dialog's CancelButton and has DialogResult Cancel, so Escape closes the
			// form as well.
			this.Close();
		}

		private void cmdDeleteSite_Click(object sender, System.EventArgs e)
		{
			PrinevikDBAdSenseChannel g = this.getSelectedAdSenseChannel ();
			if (g == null) return;

			// If the user answers No, neither the store nor the list changes.
			if (System.Windows.Forms.MessageBox.Show (this, "Are you sure you want to remove "+ g.ChannelName +"?", "Delete AdSenseChannel", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
			{
				// Removed from the store and from the account's collection before the rebuild, so
				// the stale row is gone.
				g.delete();
				this.AdSenseAccount.removeAdSenseChannel(g);
				// Passing null leaves no row selected, so the rebuild disables Edit and Delete
				// after a delete.
				this.updateAdSenseChannelList (null);
			}
		}

		private void cmdAddSite_Click(object sender, System.EventArgs e)
		{
			PrinevikDBAdSenseChannel g = new PrinevikDBAdSenseChannel ();
			// The account is linked before the dialog opens, but the channel joins the account's
			// collection only after OK.
			g.AdSenseAccount = this.AdSenseAccount;

			using (frmAdSenseChannel f = new frmAdSenseChannel ())
			{
				f.AdSenseChannel = g;
				if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					// Runs only for a new channel and only after OK; a cancelled new channel is
					// never saved or added to the account.
					g.assignKeyTable(); 
					g.save();
					this.AdSenseAccount.addAdSenseChannel(g);
					// Passing the new channel makes its row the selected one after the rebuild.
					this.updateAdSenseChannelList (g);
				}
			}
		}

		/// <summary>
		/// Also handles double-click on the list.
		/// </summary>
		private void cmdEditSite_Click(object sender, System.EventArgs e)
		{
			PrinevikDBAdSenseChannel g = this.getSelectedAdSenseChannel ();
			if (g == null) return;

			using (frmAdSenseChannel f = new frmAdSenseChannel ())
			{
				f.AdSenseChannel = g;
				if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					g.save();
					// Re-sort before rebuilding so list order matches the collection order again
					// after a rename.
					this.AdSenseAccount.sortAdSenseChannels();
					this.updateAdSenseChannelList (g);
				}
			}
		}

		private PrinevikDBAdSenseChannel getSelectedAdSenseChannel ()
		{
			if (this.lstAdSenseChannels.SelectedItems.Count == 0) return null;
			// List rows are added in the same order as AdSenseChannels, so a row index is also the
			// collection index; anything that reorders one without rebuilding the other breaks
			// this lookup.
			return (PrinevikDBAdSenseChannel) this.AdSenseAccount.AdSenseChannels[this.lstAdSenseChannels.SelectedIndices[0]];
		}

		private void lstAdSenseChannels_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			PrinevikDBAdSenseChannel g = this.getSelectedAdSenseChannel ();
			// Both buttons are enabled together, and only while a row is selected.
			this.cmdEdit.Enabled = this.cmdDelete.Enabled = (g != null);
		}

		public void updateAdSenseChannelList (PrinevikDBAdSenseChannel selectedAdSenseChannel)
		{
			this.lstAdSenseChannels.Items.Clear();

			System.Windows.Forms.ListViewItem i;
			foreach (PrinevikDBAdSenseChannel g in this.AdSenseAccount.AdSenseChannels)
			{
				// Each row's text comes from the channel itself, using the listview layout named
				// by this constant.
				this.lstAdSenseChannels.Items.Add (i = g.getListViewItem(PrinevikDBAdSenseChannel.LISTVIEWTYPE_NAME_CODE_DEFAULT));
				// The match is by object reference, so a null argument selects no row.
				if (g == selectedAdSenseChannel) i.Selected = true;
			}
			// Called directly so Edit and Delete are enabled exactly when the rebuilt list has a
			// selection.
			this.lstAdSenseChannels_SelectedIndexChanged (null, null);
		}

		private void frmAdSenseChannelList_Load(object sender, System.EventArgs e)
		{
			// The list starts with no selection, so Edit and Delete are disabled when the dialog
			// opens.
			this.updateAdSenseChannelList (null);
		}
	}
}
