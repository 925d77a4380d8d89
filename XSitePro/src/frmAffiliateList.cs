/*
 * Shows the affiliates held in the shared PrinevikDBAffiliate.Affiliates collection in a list,
 * with Add, Edit and Delete buttons. Each button works through frmAffiliate or a confirmation box,
 * saves or deletes the record, updates the collection and then rebuilds the list. Rows are rebuilt
 * in collection order, so a row's index maps straight back to its affiliate. Edit and Delete are
 * enabled only while a row is selected.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Prinevik.XSPUtil;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSitePro
{
	internal class frmAffiliateList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel pnlProjWebsitesCtrl;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.ColumnHeader colLink;
		private System.Windows.Forms.Button cmdEdit;
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.ListView lstAffiliates;
		private System.Windows.Forms.ImageList imageList1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private HelpButton helpButton1;

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Tab order is set only once the designer has created all controls, and the list is then
		/// filled with no row selected.
		/// </summary>
		public frmAffiliateList()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Set controls in the order of appearance.
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.Down);

			// Update affiliate list.
			updateAffiliateList(null);
		}

		/// <summary>
		/// Clears the list and rebuilds it from the collection, reselecting selectedAffiliate if it
		/// is still present. Passing null leaves no row selected.
		/// </summary>
		public void updateAffiliateList(PrinevikDBAffiliate selectedAffiliate)
		{
			// Clear all items.
			lstAffiliates.Items.Clear();

            // Add affiliates to the list view box.
            foreach (PrinevikDBAffiliate Affiliate in PrinevikDBAffiliate.Affiliates)
            {
                ListViewItem item = Affiliate.getListViewItem(PrinevikDBAffiliate.LISTVIEWTYPE_NAME_URL);
                
				// Add to list view.
				lstAffiliates.Items.Add(item);

                // This is a reference comparison, so only the same object is reselected, not an
                // equal copy.
                if (Affiliate == selectedAffiliate)
                    item.Selected = true;
                
                // Imported affiliates get the first imageList1 icon, and all other rows keep no
                // icon.
                if (Affiliate.Imported)
					item.ImageIndex = 0; 
            }

			// Called directly so the Edit and Delete buttons follow the rebuilt selection,
			// including the empty one at construction.
			lstAffiliates_SelectedIndexChanged(null, null);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(frmAffiliateList));
			this.pnlProjWebsitesCtrl = new System.Windows.Forms.Panel();
			this.cmdEdit = new System.Windows.Forms.Button();
			this.cmdDelete = new System.Windows.Forms.Button();
			this.cmdAdd = new System.Windows.Forms.Button();
			this.panel2 = new System.Windows.Forms.Panel();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.cmdOk = new System.Windows.Forms.Button();
			this.lstAffiliates = new System.Windows.Forms.ListView();
			this.colName = new System.Windows.Forms.ColumnHeader();
			this.colLink = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.pnlProjWebsitesCtrl.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlProjWebsitesCtrl
			// 
			this.pnlProjWebsitesCtrl.Controls.Add(this.cmdEdit);
			this.pnlProjWebsitesCtrl.Controls.Add(this.cmdDelete);
			this.pnlProjWebsitesCtrl.Controls.Add(this.cmdAdd);
			this.pnlProjWebsitesCtrl.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlProjWebsitesCtrl.Location = new System.Drawing.Point(0, 0);
			this.pnlProjWebsitesCtrl.Name = "pnlProjWebsitesCtrl";
			this.pnlProjWebsitesCtrl.Size = new System.Drawing.Size(472, 40);
			this.pnlProjWebsitesCtrl.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlProjWebsitesCtrl, true);
			// 
			// cmdEdit
			// 
			this.cmdEdit.Image = ((System.Drawing.Image)(resources.GetObject("cmdEdit.Image")));
			this.cmdEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdEdit.Location = new System.Drawing.Point(64, 8);
			this.cmdEdit.Name = "cmdEdit";
			this.cmdEdit.Size = new System.Drawing.Size(50, 23);
			this.cmdEdit.TabIndex = 1;
			this.cmdEdit.Text = "Edit";
			this.cmdEdit.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdEdit, true);
			this.cmdEdit.Click += new System.EventHandler(this.cmdEditSite_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Image = ((System.Drawing.Image)(resources.GetObject("cmdDelete.Image")));
			this.cmdDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdDelete.Location = new System.Drawing.Point(120, 8);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(62, 23);
			this.cmdDelete.TabIndex = 2;
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdDelete, true);
			this.cmdDelete.Click += new System.EventHandler(this.cmdDeleteSite_Click);
			// 
			// cmdAdd
			// 
			this.cmdAdd.Image = ((System.Drawing.Image)(resources.GetObject("cmdAdd.Image")));
			this.cmdAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdAdd.Location = new System.Drawing.Point(8, 8);
			this.cmdAdd.Name = "cmdAdd";
			this.cmdAdd.Size = new System.Drawing.Size(50, 23);
			this.cmdAdd.TabIndex = 0;
			this.cmdAdd.Text = "Add";
			this.cmdAdd.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdAdd, true);
			this.cmdAdd.Click += new System.EventHandler(this.cmdAddSite_Click);
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.helpButton1);
			this.panel2.Controls.Add(this.cmdOk);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.DockPadding.All = 5;
			this.panel2.Location = new System.Drawing.Point(0, 378);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(472, 35);
			this.panel2.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel2, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Dock = System.Windows.Forms.DockStyle.Left;
			this.helpButton1.Location = new System.Drawing.Point(5, 5);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(80, 25);
			this.helpButton1.TabIndex = 1;
			this.helpButton1.Text = "Help";
			this.helpButton1.TopicIDX = "AffiliateSchemes";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdOk.Dock = System.Windows.Forms.DockStyle.Right;
			this.cmdOk.Location = new System.Drawing.Point(387, 5);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(80, 25);
			this.cmdOk.TabIndex = 0;
			this.cmdOk.Text = "Close";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			this.cmdOk.Click += new System.EventHandler(this.cmdOk_Click);
			// 
			// lstAffiliates
			// 
			this.lstAffiliates.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colName,
            this.colLink});
			this.lstAffiliates.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstAffiliates.FullRowSelect = true;
			this.lstAffiliates.HideSelection = false;
			this.lstAffiliates.Location = new System.Drawing.Point(0, 40);
			this.lstAffiliates.MultiSelect = false;
			this.lstAffiliates.Name = "lstAffiliates";
			this.lstAffiliates.Size = new System.Drawing.Size(472, 338);
			this.lstAffiliates.SmallImageList = this.imageList1;
			this.lstAffiliates.TabIndex = 4;
			this.lstAffiliates.View = System.Windows.Forms.View.Details;
			this.lstAffiliates.DoubleClick += new System.EventHandler(this.cmdEditSite_Click);
			this.lstAffiliates.SelectedIndexChanged += new System.EventHandler(this.lstAffiliates_SelectedIndexChanged);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 122;
			// 
			// colLink
			// 
			this.colLink.Text = "Link";
			this.colLink.Width = 305;
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// frmAffiliateList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdOk;
			this.ClientSize = new System.Drawing.Size(472, 413);
			this.Controls.Add(this.lstAffiliates);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.pnlProjWebsitesCtrl);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAffiliateList";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Affiliate Wizard";
			this.Load += new System.EventHandler(this.frmAffiliateList_Load);
			this.pnlProjWebsitesCtrl.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		
		/// <summary>
		/// cmdOk is also the form's CancelButton with DialogResult Cancel, so Escape closes the
		/// form too.
		/// </summary>
		private void cmdOk_Click(object sender, System.EventArgs e)
		{
			// Close form.
			Close();
		}

		private void cmdDeleteSite_Click(object sender, System.EventArgs e)
		{
			// Get current affiliate.
			PrinevikDBAffiliate Affiliate = getSelectedAffiliate();
			if (Affiliate == null)
				return;

			// Ask.
			if (MessageBox.Show(this, "Are you sure you want to remove " + Affiliate.Name + "?", "Delete Affiliate", MessageBoxButtons.YesNo) == DialogResult.Yes)
			{
				// Update affiliate list.
				Affiliate.delete();
				// The affiliate leaves the collection before the rebuild, which keeps list indices
				// aligned with the collection.
				PrinevikDBAffiliate.removeAffiliate(Affiliate);
				updateAffiliateList(null);
			}
		}

		private void cmdAddSite_Click(object sender, System.EventArgs e)
		{
			// Create a new affiliate.
			PrinevikDBAffiliate Affiliate = new PrinevikDBAffiliate();
			
			// Show add affiliate form.
			frmAffiliate Form = new frmAffiliate();
			Form.Affiliate = Affiliate;
			// Only OK stores the new affiliate. On cancel the new object is simply dropped.
			if (Form.ShowDialog(this) == DialogResult.OK)
			{
				// Assign key table to the affiliate.
				Affiliate.assignKeyTable();
				Affiliate.save();

				// Update affiliate list.
				PrinevikDBAffiliate.addAffiliate(Affiliate);
				updateAffiliateList(Affiliate);
			}
            // Forms shown with ShowDialog are not disposed on close, so it is disposed here after
            // either result.
            Form.Dispose();
		}

		/// <summary>
		/// Also wired to the list's DoubleClick, and does nothing when no row is selected.
		/// </summary>
		private void cmdEditSite_Click(object sender, System.EventArgs e)
		{			
			// Get current affiliate.
			PrinevikDBAffiliate Affiliate = getSelectedAffiliate();
			if (Affiliate == null)
				return;

			// Show edit affiliate form.
			frmAffiliate Form = new frmAffiliate();
			Form.Affiliate = Affiliate;
			if (Form.ShowDialog(this) == DialogResult.OK)
			{
				// An edit can change an affiliate's place in the sort, so the collection is
				// re-sorted and the list rebuilt to keep indices matching.
				Affiliate.save();

				// Sort affiliates.
				PrinevikDBAffiliate.sortAffiliates();

				// Update affiliate list.
				updateAffiliateList(Affiliate);
			}
            Form.Dispose();
		}
		
		/// <summary>
		/// Rows are looked up in PrinevikDBAffiliate.Affiliates by their list position. This only works
		/// while updateAffiliateList has built the rows in the same order as the collection. Any
		/// change to the collection must be followed by a rebuild.
		/// </summary>
		private PrinevikDBAffiliate getSelectedAffiliate()
		{
			// No item is selected.
			if (lstAffiliates.SelectedItems.Count == 0)
				return null; 

			// Return selected affiliate.
            return (PrinevikDBAffiliate)PrinevikDBAffiliate.Affiliates[lstAffiliates.SelectedIndices[0]];
		}

		private void lstAffiliates_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Get current affiliate.
			PrinevikDBAffiliate Affiliate = getSelectedAffiliate();

			// For example, after a delete the rebuild selects nothing, so both buttons are turned
			// off.
			cmdEdit.Enabled = cmdDelete.Enabled = (Affiliate != null);
		}

		private void frmAffiliateList_Load(object sender, System.EventArgs e)
		{

		}
	}
}
