/*
 * Keeps a ListView in step with the shared static collection PrinevikDBCodeLibrary.CodeLibraries.
 * Each add, edit or delete first changes the entity and the collection, then updateCodeLibraryList
 * rebuilds every row from that collection. Add and Edit pass the entity itself to frmCodeLibrary,
 * so its fields are already changed when ShowDialog returns OK and only saving and ordering
 * remain. getSelectedCodeLibrary maps a row back to the collection by position, which holds
 * because the rows are rebuilt after every change.
 */
using System;
using Prinevik.XSPData.Entity;
using Prinevik.XSPUtil;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Tools→Snippets Library: lists, adds, edits and deletes the code snippets
	/// (PrinevikDBCodeLibrary) that the page editor's "Insert From Library..." offers.
	/// </summary>
	internal class frmCodeLibraryList : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel pnlProjWebsitesCtrl;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.ColumnHeader colName;
		private System.Windows.Forms.Button cmdEdit;
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.Button cmdAdd;
		private System.Windows.Forms.ListView lstCodeLibraries;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private HelpButton helpButton1;

		public frmCodeLibraryList()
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
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (frmCodeLibraryList));
			this.pnlProjWebsitesCtrl = new System.Windows.Forms.Panel ();
			this.cmdEdit = new System.Windows.Forms.Button ();
			this.cmdDelete = new System.Windows.Forms.Button ();
			this.cmdAdd = new System.Windows.Forms.Button ();
			this.panel2 = new System.Windows.Forms.Panel ();
			this.helpButton1 = new HelpButton();
			this.cmdOk = new System.Windows.Forms.Button ();
			this.lstCodeLibraries = new System.Windows.Forms.ListView ();
			this.colName = new System.Windows.Forms.ColumnHeader ();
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
			this.helpButton1.TopicIDX = "SnippetsLibrary";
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
			// lstCodeLibraries
			// 
			this.lstCodeLibraries.Columns.AddRange (new System.Windows.Forms.ColumnHeader[] {
																								  this.colName});
			this.lstCodeLibraries.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lstCodeLibraries.FullRowSelect = true;
			this.lstCodeLibraries.HideSelection = false;
			this.lstCodeLibraries.Location = new System.Drawing.Point (0, 40);
			this.lstCodeLibraries.MultiSelect = false;
			this.lstCodeLibraries.Name = "lstCodeLibraries";
			this.lstCodeLibraries.Size = new System.Drawing.Size (440, 282);
			this.lstCodeLibraries.TabIndex = 4;
			this.lstCodeLibraries.View = System.Windows.Forms.View.Details;
			this.lstCodeLibraries.SelectedIndexChanged += new System.EventHandler (this.lstCodeLibraries_SelectedIndexChanged);
			this.lstCodeLibraries.DoubleClick += new System.EventHandler (this.cmdEdit_Click);
			// 
			// colName
			// 
			this.colName.Text = "Name";
			this.colName.Width = 400;
			// 
			// frmCodeLibraryList
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size (5, 13);
			this.CancelButton = this.cmdOk;
			this.ClientSize = new System.Drawing.Size (440, 357);
			this.Controls.AddRange (new System.Windows.Forms.Control[] {
																		   this.lstCodeLibraries,
																		   this.panel2,
																		   this.pnlProjWebsitesCtrl});
			this.Icon = ((System.Drawing.Icon) (resources.GetObject ("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmCodeLibraryList";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Snippets Library";
			this.Load += new System.EventHandler (this.frmCodeLibraryList_Load);
			this.pnlProjWebsitesCtrl.ResumeLayout (false);
			this.panel2.ResumeLayout (false);
			this.ResumeLayout (false);

		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			PrinevikDBCodeLibrary lib = this.getSelectedCodeLibrary ();
			if (lib == null) return;

			if (System.Windows.Forms.MessageBox.Show (this, "Are you sure you want to remove "+ lib.Name +"?", "Delete Snippet", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)
			{
				// The record is deleted, then taken out of the collection before the rebuild, so
				// its row disappears. Passing null leaves no row selected, which disables Edit and
				// Delete.
				lib.delete();
				PrinevikDBCodeLibrary.removeCodeLibrary(lib);
				this.updateCodeLibraryList (null);
			}
		}

		private void cmdAdd_Click(object sender, System.EventArgs e)
		{
			PrinevikDBCodeLibrary lib = new PrinevikDBCodeLibrary ();
			using (frmCodeLibrary f = new frmCodeLibrary ())
			{
				f.CodeLibrary = lib;
				if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					// A cancelled new snippet is never saved or listed.
					lib.assignKeyTable();
					lib.save();
					// The snippet joins the collection only after it is saved, and is passed on so
					// its new row comes back selected.
					PrinevikDBCodeLibrary.addCodeLibrary(lib);
					this.updateCodeLibraryList (lib);
				}
			}
		}

		private void cmdEdit_Click(object sender, System.EventArgs e)
		{
			PrinevikDBCodeLibrary lib = this.getSelectedCodeLibrary ();
			if (lib == null) return;

			using (frmCodeLibrary f = new frmCodeLibrary ())
			{
				f.CodeLibrary = lib;
				if (f.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					lib.save();
					// The name may have changed, so the collection is re-sorted before the rows
					// are rebuilt in its new order. The edited row is found again by reference,
					// not by its old position.
					PrinevikDBCodeLibrary.sortCodeLibraries();
					this.updateCodeLibraryList (lib);
				}
			}
		}

		/// <summary>
		/// Rows are built in the order of CodeLibraries, so a row index is the collection index.
		/// </summary>
		private PrinevikDBCodeLibrary getSelectedCodeLibrary ()
		{
			if (this.lstCodeLibraries.SelectedItems.Count == 0) return null;
			// MultiSelect is off, so SelectedIndices[0] is the only selected row.
			return (PrinevikDBCodeLibrary) PrinevikDBCodeLibrary.CodeLibraries[this.lstCodeLibraries.SelectedIndices[0]];
		}

		private void lstCodeLibraries_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Double-click also routes to cmdEdit_Click, which returns early when nothing is
			// selected.
			this.cmdEdit.Enabled = this.cmdDelete.Enabled = (this.getSelectedCodeLibrary () != null);
		}

		private void updateCodeLibraryList (PrinevikDBCodeLibrary selectedCodeLibrary)
		{
			this.lstCodeLibraries.Items.Clear();

			System.Windows.Forms.ListViewItem i;
			foreach (PrinevikDBCodeLibrary lib in PrinevikDBCodeLibrary.CodeLibraries)
			{
				this.lstCodeLibraries.Items.Add (i = lib.getListViewItem(PrinevikDBCodeLibrary.LISTVIEWTYPE_NAME));
				// Matched by reference, so only the very object passed in is selected; null
				// selects nothing.
				if (lib == selectedCodeLibrary) i.Selected = true;
			}
			// Called directly so the Edit and Delete states match the rebuilt list, including when
			// no row is selected.
			this.lstCodeLibraries_SelectedIndexChanged (null, null);
		}

		private void frmCodeLibraryList_Load(object sender, System.EventArgs e)
		{
			this.updateCodeLibraryList (null);
		}
	}
}
