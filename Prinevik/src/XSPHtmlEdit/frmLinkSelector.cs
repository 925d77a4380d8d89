/*
 * Builds a tree of a site's pages, starting from each page with no parent and recursing through
 * SubPages, and stores each page in its node's Tag. SelectedPage is set from AfterSelect and from
 * the preselected page while the tree is built. It alone drives the OK button, the part spinner
 * and the page that the static getWebPageLink overloads return. The constructor is private, so the
 * dialog is reached only through those two calls, and each disposes the form before returning.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Prinevik.XSPUtil;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPHtmlEdit
{
	/// <summary>
	/// Lets the user pick a page of a website from its page tree (and, for a page split into
	/// parts, the part to link to).
	/// </summary>
	public sealed class frmLinkSelector : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TreeView tvPages;
		private System.Windows.Forms.Label lblPart;
		private System.Windows.Forms.NumericUpDown numPart;
		private System.Windows.Forms.Button cmdOk;
		private System.Windows.Forms.Button cmdCancel;
		private Prinevik.XSPUtil.HelpButton helpButton1;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Shows the pages of ws; gives the page chosen (null on Cancel) and in partNo the part
		/// chosen, or 0 for the page as a whole.
		/// </summary>
		public static PrinevikDBWebPage getWebPageLink(PrinevikDBWebSite ws, out int partNo, string helpTopicId)
		{
			// An out parameter must be assigned on every path, so Cancel also yields 0.
			partNo = 0;
			frmLinkSelector frm = new frmLinkSelector(ws, null, helpTopicId);
			PrinevikDBWebPage page = null;
			if (frm.ShowDialog() == DialogResult.OK)
			{
				page = frm.SelectedPage;
				// The part is read only for a page with more than one part; otherwise partNo stays
				// 0 whatever the spinner shows.
				if (page != null && page.NumberOfPages > 1)
					partNo = (int)frm.numPart.Value;
			}
			frm.Dispose();
			return page;
		}

		/// <summary>
		/// Shows the pages of ws with selected chosen; gives the page chosen, or selected on Cancel.
		/// </summary>
		public static PrinevikDBWebPage getWebPageLink(PrinevikDBWebSite ws, PrinevikDBWebPage selected, string helpTopicId)
		{
			frmLinkSelector frm = new frmLinkSelector(ws, selected, helpTopicId);
			// Hidden before ShowDialog, so this overload never offers a part choice.
			frm.lblPart.Visible = frm.numPart.Visible = false;
			// On Cancel the caller gets back the page it passed in unchanged, which may be null.
			PrinevikDBWebPage page = selected;
			if (frm.ShowDialog() == DialogResult.OK)
				page = frm.SelectedPage;
			frm.Dispose();
			return page;
		}

		private frmLinkSelector(PrinevikDBWebSite ws, PrinevikDBWebPage selected, string helpTopicId)
		{
			InitializeComponent();
			new PrinevikTabOrder(this).SetTabOrder(PrinevikTabOrder.TabScheme.TopDown);
			helpButton1.TopicIDX = helpTopicId;
			// With a null site the tree stays empty and OK stays disabled, so only Cancel can
			// close the dialog.
			if (ws != null)
			{
				this.Text = "Select a page of " + ws.Name;
				foreach (PrinevikDBWebPage p in ws.WebPages)
					if (p.WebPage_Parent == null)
						addPage(tvPages.Nodes, p, selected);
			}
			// Expanded after every node exists so that the whole hierarchy is visible.
			tvPages.ExpandAll();
			// Applies the state of the preselected page; with no page preselected, OK starts
			// disabled.
			updateButtons();
		}

		private void addPage(TreeNodeCollection nodes, PrinevikDBWebPage p, PrinevikDBWebPage selected)
		{
			TreeNode node = new TreeNode(p.getMenuText());
			node.Tag = p;
			nodes.Add(node);
			// SelectedPage is set here as well as in AfterSelect, so the preselection counts even
			// if the tree raises no event while the form is being built.
			if (p == selected)
			{
				tvPages.SelectedNode = node;
				SelectedPage = p;
			}
			// Only PrinevikDBWebPage items get nodes, so other SubPages entries and anything below
			// them are left out of the tree.
			foreach (PrinevikINavBarItem sp in p.SubPages)
				if (sp is PrinevikDBWebPage)
					addPage(node.Nodes, (PrinevikDBWebPage)sp, selected);
		}

		/// <summary>
		/// Kept as the selection changes: the tree may drop its selection when the dialog closes.
		/// </summary>
		private PrinevikDBWebPage SelectedPage = null;

		/// <summary>
		/// OK needs a page; the part number is offered only for a page split into parts.
		/// </summary>
		private void updateButtons()
		{
			PrinevikDBWebPage p = SelectedPage;
			cmdOk.Enabled = p != null;
			// A page needs at least two parts before a part can be chosen.
			numPart.Enabled = p != null && p.NumberOfPages > 1;
			if (numPart.Enabled)
			{
				// Maximum is set before Minimum. A three-part page therefore allows values from 0
				// to 3.
				numPart.Maximum = p.NumberOfPages;
				numPart.Minimum = 0;
			}
		}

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
		private void InitializeComponent()
		{
			this.tvPages = new System.Windows.Forms.TreeView();
			this.lblPart = new System.Windows.Forms.Label();
			this.numPart = new System.Windows.Forms.NumericUpDown();
			this.cmdOk = new System.Windows.Forms.Button();
			this.cmdCancel = new System.Windows.Forms.Button();
			this.helpButton1 = new Prinevik.XSPUtil.HelpButton();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			((System.ComponentModel.ISupportInitialize)(this.numPart)).BeginInit();
			this.SuspendLayout();
			// 
			// tvPages
			// 
			this.tvPages.HideSelection = false;
			this.tvPages.Location = new System.Drawing.Point(8, 8);
			this.tvPages.Name = "tvPages";
			this.tvPages.Size = new System.Drawing.Size(296, 248);
			this.tvPages.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.tvPages, true);
			this.tvPages.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvPages_AfterSelect);
			this.tvPages.DoubleClick += new System.EventHandler(this.tvPages_DoubleClick);
			// 
			// lblPart
			// 
			this.lblPart.Location = new System.Drawing.Point(8, 264);
			this.lblPart.Name = "lblPart";
			this.lblPart.Size = new System.Drawing.Size(224, 20);
			this.lblPart.TabIndex = 1;
			this.lblPart.Text = "Link to page part (0 = the first part):";
			this.lblPart.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.lblPart, true);
			// 
			// numPart
			// 
			this.numPart.Location = new System.Drawing.Point(240, 264);
			this.numPart.Name = "numPart";
			this.numPart.Size = new System.Drawing.Size(64, 20);
			this.numPart.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.numPart, true);
			// 
			// helpButton1
			// 
			this.helpButton1.Location = new System.Drawing.Point(8, 296);
			this.helpButton1.Name = "helpButton1";
			this.helpButton1.Size = new System.Drawing.Size(72, 22);
			this.helpButton1.TabIndex = 5;
			this.helpButton1.Text = "Help";
			this.visualStyleProvider1.SetVisualStyleSupport(this.helpButton1, true);
			// 
			// cmdOk
			// 
			this.cmdOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.cmdOk.Location = new System.Drawing.Point(152, 296);
			this.cmdOk.Name = "cmdOk";
			this.cmdOk.Size = new System.Drawing.Size(72, 22);
			this.cmdOk.TabIndex = 3;
			this.cmdOk.Text = "OK";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdOk, true);
			// 
			// cmdCancel
			// 
			this.cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cmdCancel.Location = new System.Drawing.Point(232, 296);
			this.cmdCancel.Name = "cmdCancel";
			this.cmdCancel.Size = new System.Drawing.Size(72, 22);
			this.cmdCancel.TabIndex = 4;
			this.cmdCancel.Text = "Cancel";
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCancel, true);
			// 
			// frmLinkSelector
			// 
			this.AcceptButton = this.cmdOk;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cmdCancel;
			this.ClientSize = new System.Drawing.Size(312, 326);
			this.Controls.Add(this.helpButton1);
			this.Controls.Add(this.cmdCancel);
			this.Controls.Add(this.cmdOk);
			this.Controls.Add(this.numPart);
			this.Controls.Add(this.lblPart);
			this.Controls.Add(this.tvPages);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmLinkSelector";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select a Page";
			((System.ComponentModel.ISupportInitialize)(this.numPart)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion

		private void tvPages_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Every node's Tag is set to a page in addPage, so the cast holds; a null node clears
			// the selection.
			SelectedPage = e.Node == null ? null : (PrinevikDBWebPage)e.Node.Tag;
			updateButtons();
		}

		private void tvPages_DoubleClick(object sender, System.EventArgs e)
		{
			// A double-click with no page selected leaves the dialog open.
			if (SelectedPage == null)
				return;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
