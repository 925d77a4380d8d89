/*
 * Shows each project as a top-level tree node with its websites as child nodes, and lets the user
 * add, rename, delete, move, copy, export and import them. The constructor fills only the project
 * nodes through setProjectList. Website nodes are built on first expand or lookup by
 * CreateChildren, guarded by the Initialised flag on EntityTreeNode. Selecting a node raises
 * AfterSelect, which fills the project or website detail panel and calls enableButtons, and the
 * detail text boxes write back to the entity when they lose focus. Commands change the entities
 * and the shared project list in PrinevikData.the, then patch the tree nodes directly, and
 * updateTree refreshes node text, re-sorts and reselects.
 */
namespace Prinevik.XSitePro
{
	using System;
	using System.ComponentModel;
	using System.Collections;
	using System.Drawing;
	using Microsoft.Win32;
	using System.Windows.Forms;
	using Prinevik.XSPData;
	using Prinevik.XSPData.Entity;
	using Prinevik.XSPUtil;
	using Skybound.VisualStyles;

	/// <summary>
	/// Embedded as a sub-form through PrinevikISubForm. Apart from Exit and the four edit commands,
	/// its interface members return fixed values or do nothing.
	/// </summary>
	internal sealed class uc_ProjectTree : System.Windows.Forms.UserControl, PrinevikISubForm
	{
		/// <summary>
		/// Owns imageList1 and is disposed with the control in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Top-level nodes are EntityTreeNode objects holding projects. Their children are
		/// EntityTreeNode websites or, before CreateChildren runs, a single plain "DUMMY" TreeNode.
		/// Several methods cast top-level nodes to EntityTreeNode without a type check, so they
		/// rely on every top-level node being one.
		/// </summary>
		private System.Windows.Forms.TreeView tvProjectTree;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel pnlLeft;
		private System.Windows.Forms.Panel pnlButtons;
		private System.Windows.Forms.Panel pnlWebsiteInfo;
		private System.Windows.Forms.Panel pnlProjectInfo;
		private System.Windows.Forms.Label label1;
		/// <summary>
		/// Shows and edits the website's LinkTitle, not its Name; the tree text comes from the
		/// entity's ToString.
		/// </summary>
		private System.Windows.Forms.TextBox txtWebSiteName;
		private System.Windows.Forms.TextBox txtWebSiteDescription;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TextBox txtWebSiteNotes;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox txtProjectNotes;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox txtProjectDescription;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtProjectKeywords;
		private System.Windows.Forms.Label label6;
		private Skybound.VisualStyles.VisualStyleProvider visualStyleProvider1;
		private System.Windows.Forms.Button cmdCopyWebsite;
		private System.Windows.Forms.Button cmdImport;
		private System.Windows.Forms.Button cmdExport;
		private System.Windows.Forms.Button cmdMoveWebsite;
		private System.Windows.Forms.Button cmdEditSite;
		private System.Windows.Forms.Button cmdAddProject;
		private System.Windows.Forms.Button cmdAddWebsite;
		private System.Windows.Forms.Button cmdDelete;
		private System.Windows.Forms.Button cmdRename;
		private System.Windows.Forms.MenuItem ctxCopyWebsite;
		private System.Windows.Forms.MenuItem ctxImport;
		private System.Windows.Forms.MenuItem ctxExport;
		private System.Windows.Forms.MenuItem ctxMoveWebsite;
		private System.Windows.Forms.MenuItem ctxEditSite;
		private System.Windows.Forms.MenuItem ctxAddProject;
		private System.Windows.Forms.MenuItem ctxAddWebsite;
		private System.Windows.Forms.MenuItem ctxDelete;
		private System.Windows.Forms.MenuItem ctxRename;
		/// <summary>
		/// Each menu item's Click is wired to the same handler as the matching toolbar button, and
		/// enableButtons sets the enabled state of both together.
		/// </summary>
		private System.Windows.Forms.ContextMenu ctxProjectTree;
		private System.Windows.Forms.ImageList imageList1;
		/// <summary>
		/// Used only by ImportWebSite; its filter offers .xse export files or any file.
		/// </summary>
		private System.Windows.Forms.OpenFileDialog openFileDialog1;

		public uc_ProjectTree()
		{
			// Must run first, since every following step uses the controls it creates.
			InitializeComponent();
			
			PrinevikTabOrder orderer = new PrinevikTabOrder(this);
			orderer.SetTabOrder(PrinevikTabOrder.TabScheme.FormHeadingBeforeFields);
			// Both detail panels fill the same area and start hidden; AfterSelect makes at most
			// one of them visible.
			pnlProjectInfo.Dock = DockStyle.Fill;
			pnlWebsiteInfo.Dock = DockStyle.Fill;
			pnlProjectInfo.Visible = false;
			pnlWebsiteInfo.Visible = false;
			this.setProjectList();
			// Sorted is set after setProjectList has filled the tree, so the tree is sorted once
			// with every project in place.
			tvProjectTree.Sorted = true;
			// The context menu items reuse the matching toolbar button images; separator items,
			// whose text is "-", are passed flagged as such.
			foreach(MenuItem mi in ctxProjectTree.MenuItems)
				contextMenuImages.Add(mi,imageForMenuItem(mi), mi.Index,(mi.Text=="-"));
			// Selecting the first project raises AfterSelect, which shows its details and sets the
			// button states.
			if(tvProjectTree.Nodes.Count>0)
				tvProjectTree.SelectedNode = tvProjectTree.Nodes[0];
		}

		/// <summary>
		/// Associates each context-menu item with an image; filled once in the constructor.
		/// </summary>
		private PrinevikImageMenu contextMenuImages = new PrinevikImageMenu();
			
		/// <summary>
		/// Maps a context-menu item to the image of the toolbar button for the same command; any
		/// item not listed returns null.
		/// </summary>
		private Image imageForMenuItem(MenuItem mi)
		{
			if(mi==ctxAddProject) return cmdAddProject.Image;
			else if(mi==ctxAddWebsite) return cmdAddWebsite.Image;
			else if(mi==ctxCopyWebsite) return cmdCopyWebsite.Image;
			else if(mi==ctxDelete) return cmdDelete.Image;
			else if(mi==ctxEditSite) return cmdEditSite.Image;
			else if(mi==ctxExport) return cmdExport.Image;
			else if(mi==ctxImport) return cmdImport.Image;
			else if(mi==ctxMoveWebsite) return cmdMoveWebsite.Image;
			else if(mi==ctxRename) return cmdRename.Image;
			return null;
		}


		#region PrinevikISubForm Members

		public void enableTab(PrinevikTabPageDefinition tabPageDefn) {}

		/// <summary>
		/// Returns null, so the host gets no tab page list from this panel.
		/// </summary>
		public ArrayList getTabPageList() { return null; }

		public bool tabMenuIsEnabled(PrinevikTabPageDefinition tabPageDefn) { return true; }

		public string SelectedTabName { get { return "PROJECT_LIST";} }

		public string GetHelpTopicID() { return "CreatingAProject2"; }

		/// <summary>
		/// Save and Cancel do nothing; the detail fields are written by the Leave handlers of their
		/// text boxes as soon as focus moves away.
		/// </summary>
		public void Save(bool forPreview) {}

		public void Cancel() {}

		/// <summary>
		/// Saves any website or project with pending changes before the panel closes. Websites of
		/// unexpanded projects are skipped because they have no nodes here. A failure in one
		/// project is swallowed, so the rest are still saved, and Exit always returns true.
		/// </summary>
		public bool Exit()
		{
			foreach(EntityTreeNode etn in tvProjectTree.Nodes) 
			{
				try
				{
					PrinevikDBProject p = (PrinevikDBProject)etn.Entity;
					// Only built projects are walked, because an unbuilt project's only child is
					// the plain "DUMMY" node, which the EntityTreeNode loop cast would reject.
					if (etn.Initialised)
						foreach(EntityTreeNode s in etn.Nodes) 
						{
							PrinevikDBWebSite ws = (PrinevikDBWebSite)s.Entity;
							if (ws.needsSaving()) ws.save();
						}
					// Websites are saved before their project. They share one try block, so an
					// exception on any website also skips that project's own save and its later
					// websites.
					if (p.needsSaving()) p.save();
				}
				catch(Exception ) {}
			}
			return true;
		}

		public void DoCut()
		{
			try
			{
				// Only works when a text box has focus; if another control is active the cast
				// throws and the command does nothing. The same holds for DoCopy, DoUndo and
				// DoPaste.
				TextBoxBase t =(TextBoxBase)this.ActiveControl;
				t.Cut();
			}	
			catch(Exception ) {}
		}

		public void DoCopy()
		{
			try
			{
				TextBoxBase t =(TextBoxBase)this.ActiveControl;
				t.Copy();
			}
			catch(Exception ) {}
		}

		public void DoUndo()
		{
			try
			{
				TextBoxBase t =(TextBoxBase)this.ActiveControl;
				t.Undo();
			}
			catch(Exception ) {}
		}

		public void DoPaste()
		{
			try
			{
				TextBoxBase t =(TextBoxBase)this.ActiveControl;
				t.Paste();
			}
			catch(Exception ) {}
		}

		public void DoOpenInBrowser()
		{
		}

		#endregion

		private void tvProjectTree_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Only non-left clicks are handled here; they select the node under the pointer so the
			// context menu applies to it.
			if (e.Button == System.Windows.Forms.MouseButtons.Left) return;
			TreeNode node=null;
			// GetNodeAt returns null over empty space, and assigning null clears the selection.
			node = tvProjectTree.GetNodeAt(e.X,e.Y);
			tvProjectTree.SelectedNode=node;
			// A click on empty space clears the selection without raising AfterSelect, so the
			// button states are refreshed here instead.
			if(node==null) enableButtons();
		}

		private void tvProjectTree_DoubleClick(object sender, System.EventArgs e)
		{
			TreeNode node = tvProjectTree.SelectedNode;
			// Ignores an empty selection and the plain placeholder nodes.
			if(node==null || !(node is EntityTreeNode)) return;
			EntityTreeNode en = (EntityTreeNode)node;
			// A website opens in the main form behind a loading message; a project only gets its
			// website nodes built.
			if(en.Entity is PrinevikDBWebSite)
			{
				PrinevikDBWebSite ws = (PrinevikDBWebSite)en.Entity;
				frmLoading.ShowMessage("Please Wait...","Loading Website...",true);
				PrinevikData.the.TheMainForm.showWebsite(ws);
				frmLoading.HideMessage();
			}
			else if(en.Entity is PrinevikDBProject)
				CreateChildren(en);
		}

		private void tvProjectTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			// Reached for a plain TreeNode such as the placeholder. Both panels are hidden and the
			// status bar is left as it was.
			if(!(e.Node is EntityTreeNode))
			{
				pnlProjectInfo.Visible=false;
				pnlWebsiteInfo.Visible=false;
				enableButtons();
			}
			else
			{
				EntityTreeNode etn=(EntityTreeNode)e.Node;
				
				if(etn.Entity is PrinevikDBWebSite)
				{
					PrinevikDBWebSite ws=(PrinevikDBWebSite)(etn.Entity);
					pnlProjectInfo.Visible=false;
					pnlWebsiteInfo.Visible=true;
					txtWebSiteDescription.Text=ws.Description;
					// The title box holds LinkTitle, which the website Leave handler writes back
					// trimmed.
					txtWebSiteName.Text=ws.LinkTitle;
					txtWebSiteNotes.Text=ws.Notes;
					PrinevikData.the.TheMainForm.setStatusBar(ws);
				}
				else if(etn.Entity is PrinevikDBProject)
				{
					PrinevikDBProject p=(PrinevikDBProject)(etn.Entity);
					pnlProjectInfo.Visible=true;
					pnlWebsiteInfo.Visible=false;
					txtProjectDescription.Text=p.Description;
					txtProjectKeywords.Text=p.MetaKeyWords;
					txtProjectNotes.Text=p.Notes;
					PrinevikData.the.TheMainForm.setStatusBar(p);
				}
				else
				{
					pnlProjectInfo.Visible=false;
					pnlWebsiteInfo.Visible=false;
					PrinevikData.the.TheMainForm.setStatusBarBlank();
				}
				enableButtons();
			}
		}

		/// <summary>
		/// Derives the enabled state of every command from the current selection. Example: with a
		/// project selected, SelectedWebSite is null and SelectedProject is set, so Copy, Export,
		/// Move and Edit are off and the other four are on. With a website selected, all nine are
		/// on. With nothing selected, only Add Project is on.
		/// </summary>
		private void enableButtons()
		{
			cmdAddProject.Enabled = ctxAddProject.Enabled = true;
			// Copy, export, move and edit need a website. Import, add website, delete and rename
			// accept a website or a project; cmdCopyWebsite.Enabled stands in for "a website is
			// selected".
			cmdCopyWebsite.Enabled = cmdExport.Enabled = cmdMoveWebsite.Enabled = cmdEditSite.Enabled
				= ctxCopyWebsite.Enabled = ctxExport.Enabled = ctxMoveWebsite.Enabled = ctxEditSite.Enabled = (SelectedWebSite!=null);
			cmdImport.Enabled = cmdAddWebsite.Enabled = cmdDelete.Enabled = cmdRename.Enabled 
				= ctxImport.Enabled = ctxAddWebsite.Enabled = ctxDelete.Enabled = ctxRename.Enabled 
				= (cmdCopyWebsite.Enabled||SelectedProject!=null);
		}

		private void tvProjectTree_BeforeExpand(object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			// A project node being expanded gets its website nodes before the tree draws them,
			// replacing the placeholder.
			if(!(e.Node is EntityTreeNode)) return;
			EntityTreeNode en = (EntityTreeNode)e.Node;
			CreateChildren(en);
		}

		private void CreateChildren(EntityTreeNode en)
		{
			// Children are built once per project node. Initialised stays false until then, so
			// Exit, updateTree and the getNodeFor lookups treat an unexpanded project as having no
			// website nodes.
			if(en.Initialised) return;
			// Clears the "DUMMY" placeholder added by setProjectList before the real website nodes
			// are added.
			en.Nodes.Clear();
			// Any other entity ends with no children but is still marked as built.
			if(en.Entity is PrinevikDBProject)
			{
				PrinevikDBProject proj = (PrinevikDBProject)en.Entity;
				foreach(PrinevikDBWebSite ws in proj.WebSites)
				{
					EntityTreeNode newNode = new EntityTreeNode(ws);
					// Website nodes never have children, so they are marked built at once to keep
					// CreateChildren from clearing them.
					newNode.Initialised = true;
					en.Nodes.Add(newNode);
				}
			}
			en.Initialised=true;
		}

		/// <summary>
		/// Linear search of the top-level nodes only. Returns null if the project has no node, and
		/// the catch turns any cast failure into null.
		/// </summary>
		private EntityTreeNode getNodeFor(PrinevikDBProject project)
		{
			try
			{
				foreach(EntityTreeNode en in tvProjectTree.Nodes) 
					if(en.Entity==project) return en;
			}
			catch(Exception ) {}
			return null;
		}

		/// <summary>
		/// Can add nodes as a side effect, since it builds the owning project's children. Returns
		/// null when the owning project has no node or the website is not among its children.
		/// </summary>
		private EntityTreeNode getNodeFor(PrinevikDBWebSite ws)
		{
			try
			{
				foreach(EntityTreeNode en in tvProjectTree.Nodes) 
				{
					// Builds the project's children if needed so a website under an unexpanded
					// project can still be found.
					if(en.Entity==ws.Project)
					{
						CreateChildren(en);
						foreach(EntityTreeNode en2 in en.Nodes) 
							if(en2.Entity==ws)
								return en2;
					}
				}
			}
			catch(Exception ) {}
			return null;
		}

		public PrinevikDBWebSite SelectedWebSite
		{
			get 
			{	
				try
				{
					// The cast throws when nothing is selected, and the catch turns that into
					// null. SelectedProject's getter relies on the same rule.
					EntityTreeNode en = (EntityTreeNode)tvProjectTree.SelectedNode;
					// A project node, or any node whose entity is not a website, gives null.
					if(en.Entity is PrinevikDBWebSite)
						return (PrinevikDBWebSite)en.Entity;
				}
				catch(Exception ) {}
				return null;
			}
			// A null value throws on value.Project, and the catch leaves the selection unchanged.
			// Each change of SelectedNode raises AfterSelect, so the panels end up showing the
			// last node selected.
			set 
			{
				try
				{
					foreach(EntityTreeNode en in tvProjectTree.Nodes) 
					{
						// Selects the project first and then the website, so if the website has no
						// node the project stays selected.
						if(en.Entity==value.Project) 
						{
							tvProjectTree.SelectedNode = en;
							CreateChildren(en);
							foreach(EntityTreeNode en2 in en.Nodes) 
								if(en2.Entity==value)
									tvProjectTree.SelectedNode = en2;
						}
					}
				}
				catch(Exception ) {}
			}
		}

		public PrinevikDBProject SelectedProject
		{
			get 
			{	
				try
				{
					EntityTreeNode en = (EntityTreeNode)tvProjectTree.SelectedNode;
					if(en.Entity is PrinevikDBProject)
						return (PrinevikDBProject)en.Entity;
				}
				catch(Exception ) {}
				return null;
			}
			// A value with no node leaves the selection unchanged; a null value matches no project
			// node.
			set 
			{
				try
				{
					foreach(EntityTreeNode en in tvProjectTree.Nodes) 
						if(en.Entity==value) 
						{
							tvProjectTree.SelectedNode = en;
							CreateChildren(en);
							// Expand raises BeforeExpand, whose CreateChildren call then returns
							// at once because the children are already built.
							en.Expand();
						}
				}
				catch(Exception ) {}
			}	
		}

		/// <summary>
		/// Tree node that carries a project or website entity. Its text and icon are set from the
		/// entity whenever Entity is assigned.
		/// </summary>
		private class EntityTreeNode : System.Windows.Forms.TreeNode
		{	
			/// <summary>
			/// The project or website shown by this node. It may be null, in which case the node
			/// shows the text "NULL".
			/// </summary>
			private PrinevikDBEntity entity=null;
			/// <summary>
			/// Whether website children have been built; set by CreateChildren, and set at creation
			/// for website nodes.
			/// </summary>
			private bool initialised = false;
			/// <summary>
			/// Assigning through the property sets the text and icon at once.
			/// </summary>
			public EntityTreeNode(PrinevikDBEntity entity):base()
			{
				Entity = entity;
			}
			public PrinevikDBEntity Entity
			{
				get { return entity; }
				set 
				{ 
					entity = value;
					if(entity==null)
					{
						this.ImageIndex = this.SelectedImageIndex = 0;
						this.Text = "NULL";
					}
					else
					{
						// Image index 1 is the website icon; projects, other entities and null all
						// use index 0.
						if(entity is PrinevikDBWebSite) this.ImageIndex = this.SelectedImageIndex = 1;
						else if(entity is PrinevikDBProject) this.ImageIndex = this.SelectedImageIndex = 0;
						else this.ImageIndex = this.SelectedImageIndex = 0;
						// The text is fixed here; after a rename, updateTree copies ToString into
						// Text again.
						this.Text = entity.ToString();
					}
				}
			}
			public bool Initialised
			{
				get { return initialised;	}
				set { initialised=value; }
			}
		}

		/// <summary>
		/// Builds one top-level node per project in the shared list, with no website nodes yet;
		/// called once from the constructor.
		/// </summary>
		private void setProjectList()
		{
			ArrayList projs =PrinevikData.the.getProjectList();
			// The sorted list is not used; the loop below fetches the list again, and the tree is
			// ordered by its own Sorted flag, set in the constructor.
			projs.Sort(new PrinevikComparer("Name"));
			foreach(PrinevikDBProject p in PrinevikData.the.getProjectList()) 
			{	
				EntityTreeNode node = new EntityTreeNode(p);
				// A placeholder child makes the tree draw an expand marker; BeforeExpand then
				// calls CreateChildren, which clears it and adds the real website nodes.
				if(p.NumberOfWebSites>0) node.Nodes.Add(new TreeNode("DUMMY"));
				tvProjectTree.Nodes.Add(node);
			}
			// No node is selected yet, so this leaves only Add Project enabled.
			enableButtons();
		}

		/// <summary>
		/// Refreshes the text of every project node and of website nodes under built projects,
		/// re-sorts, then selects ent when it is not null.
		/// </summary>
		public void updateTree(PrinevikDBEntity ent)
		{
			foreach(TreeNode node in tvProjectTree.Nodes) 
			{
				EntityTreeNode en = (EntityTreeNode)node;
				en.Text = en.Entity.ToString();
				if(en.Initialised) 
				{
					// Unbuilt projects are skipped because their placeholder child is not an
					// EntityTreeNode and would fail the loop's cast.
					foreach(EntityTreeNode en2 in en.Nodes) 
						en2.Text = en2.Entity.ToString();
				}
			}
			// Titles may have changed above, and sorting is only redone when Sorted goes from
			// false to true, so it is cleared first and set again.
			tvProjectTree.Sorted = false;
			tvProjectTree.Sorted = true;
			// Reselects the entity after the re-sort so the selection and detail panel follow it
			// to its new position.
			if(ent!=null)
				if(ent is PrinevikDBProject) SelectedProject = (PrinevikDBProject)ent;
				else if(ent is PrinevikDBWebSite) SelectedWebSite = (PrinevikDBWebSite)ent;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is released only when disposing is true; base.Dispose
			// always runs.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );

		}

		#region Component Designer generated code
		/// <summary>
		/// Creates and lays out the controls and wires the tree's MouseDown, DoubleClick,
		/// AfterSelect and BeforeExpand events. Each button and its context-menu item share one
		/// Click handler. The website Leave handler is attached to all three website boxes, and the
		/// project Leave handler to all three project boxes.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(uc_ProjectTree));
			this.tvProjectTree = new System.Windows.Forms.TreeView();
			this.ctxProjectTree = new System.Windows.Forms.ContextMenu();
			this.ctxAddProject = new System.Windows.Forms.MenuItem();
			this.ctxAddWebsite = new System.Windows.Forms.MenuItem();
			this.ctxRename = new System.Windows.Forms.MenuItem();
			this.ctxDelete = new System.Windows.Forms.MenuItem();
			this.ctxEditSite = new System.Windows.Forms.MenuItem();
			this.ctxMoveWebsite = new System.Windows.Forms.MenuItem();
			this.ctxCopyWebsite = new System.Windows.Forms.MenuItem();
			this.ctxExport = new System.Windows.Forms.MenuItem();
			this.ctxImport = new System.Windows.Forms.MenuItem();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.pnlWebsiteInfo = new System.Windows.Forms.Panel();
			this.txtWebSiteNotes = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.txtWebSiteDescription = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.txtWebSiteName = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pnlLeft = new System.Windows.Forms.Panel();
			this.pnlProjectInfo = new System.Windows.Forms.Panel();
			this.txtProjectNotes = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.txtProjectKeywords = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.txtProjectDescription = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.cmdAddWebsite = new System.Windows.Forms.Button();
			this.cmdCopyWebsite = new System.Windows.Forms.Button();
			this.cmdImport = new System.Windows.Forms.Button();
			this.cmdExport = new System.Windows.Forms.Button();
			this.cmdRename = new System.Windows.Forms.Button();
			this.cmdMoveWebsite = new System.Windows.Forms.Button();
			this.cmdEditSite = new System.Windows.Forms.Button();
			this.cmdDelete = new System.Windows.Forms.Button();
			this.cmdAddProject = new System.Windows.Forms.Button();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.visualStyleProvider1 = new Skybound.VisualStyles.VisualStyleProvider();
			this.pnlWebsiteInfo.SuspendLayout();
			this.panel1.SuspendLayout();
			this.pnlLeft.SuspendLayout();
			this.pnlProjectInfo.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// tvProjectTree
			// 
			this.tvProjectTree.ContextMenu = this.ctxProjectTree;
			this.tvProjectTree.Dock = System.Windows.Forms.DockStyle.Left;
			this.tvProjectTree.HideSelection = false;
			this.tvProjectTree.ImageList = this.imageList1;
			this.tvProjectTree.Location = new System.Drawing.Point(0, 0);
			this.tvProjectTree.Name = "tvProjectTree";
			this.tvProjectTree.Size = new System.Drawing.Size(352, 472);
			this.tvProjectTree.TabIndex = 1;
			this.tvProjectTree.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvProjectTree_MouseDown);
			this.tvProjectTree.DoubleClick += new System.EventHandler(this.tvProjectTree_DoubleClick);
			this.tvProjectTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvProjectTree_AfterSelect);
			this.tvProjectTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.tvProjectTree_BeforeExpand);
			// 
			// ctxProjectTree
			// 
			this.ctxProjectTree.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						   this.ctxAddProject,
																						   this.ctxAddWebsite,
																						   this.ctxRename,
																						   this.ctxDelete,
																						   this.ctxEditSite,
																						   this.ctxMoveWebsite,
																						   this.ctxCopyWebsite,
																						   this.ctxExport,
																						   this.ctxImport});
			// 
			// ctxAddProject
			// 
			this.ctxAddProject.Index = 0;
			this.ctxAddProject.Text = "Add Project";
			this.ctxAddProject.Click += new System.EventHandler(this.cmdAddProject_Click);
			// 
			// ctxAddWebsite
			// 
			this.ctxAddWebsite.Index = 1;
			this.ctxAddWebsite.Text = "Add Website";
			this.ctxAddWebsite.Click += new System.EventHandler(this.cmdAddWebsite_Click);
			// 
			// ctxRename
			// 
			this.ctxRename.Index = 2;
			this.ctxRename.Text = "Rename";
			this.ctxRename.Click += new System.EventHandler(this.cmdRename_Click);
			// 
			// ctxDelete
			// 
			this.ctxDelete.Index = 3;
			this.ctxDelete.Text = "Delete";
			this.ctxDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// ctxEditSite
			// 
			this.ctxEditSite.Index = 4;
			this.ctxEditSite.Text = "Edit";
			this.ctxEditSite.Click += new System.EventHandler(this.cmdEditSite_Click);
			// 
			// ctxMoveWebsite
			// 
			this.ctxMoveWebsite.Index = 5;
			this.ctxMoveWebsite.Text = "Move";
			this.ctxMoveWebsite.Click += new System.EventHandler(this.cmdMoveWebsite_Click);
			// 
			// ctxCopyWebsite
			// 
			this.ctxCopyWebsite.Index = 6;
			this.ctxCopyWebsite.Text = "Copy";
			this.ctxCopyWebsite.Click += new System.EventHandler(this.cmdCopyWebsite_Click);
			// 
			// ctxExport
			// 
			this.ctxExport.Index = 7;
			this.ctxExport.Text = "Export";
			this.ctxExport.Click += new System.EventHandler(this.cmdExport_Click);
			// 
			// ctxImport
			// 
			this.ctxImport.Index = 8;
			this.ctxImport.Text = "Import";
			this.ctxImport.Click += new System.EventHandler(this.cmdImport_Click);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.Location = new System.Drawing.Point(352, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 472);
			this.splitter1.TabIndex = 1;
			this.splitter1.TabStop = false;
			// 
			// pnlWebsiteInfo
			// 
			this.pnlWebsiteInfo.Controls.Add(this.txtWebSiteNotes);
			this.pnlWebsiteInfo.Controls.Add(this.label3);
			this.pnlWebsiteInfo.Controls.Add(this.txtWebSiteDescription);
			this.pnlWebsiteInfo.Controls.Add(this.label2);
			this.pnlWebsiteInfo.Controls.Add(this.panel1);
			this.pnlWebsiteInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlWebsiteInfo.DockPadding.Bottom = 4;
			this.pnlWebsiteInfo.DockPadding.Left = 4;
			this.pnlWebsiteInfo.DockPadding.Right = 4;
			this.pnlWebsiteInfo.DockPadding.Top = 8;
			this.pnlWebsiteInfo.Location = new System.Drawing.Point(355, 0);
			this.pnlWebsiteInfo.Name = "pnlWebsiteInfo";
			this.pnlWebsiteInfo.Size = new System.Drawing.Size(341, 184);
			this.pnlWebsiteInfo.TabIndex = 2;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlWebsiteInfo, true);
			// 
			// txtWebSiteNotes
			// 
			this.txtWebSiteNotes.AcceptsReturn = true;
			this.txtWebSiteNotes.AcceptsTab = true;
			this.txtWebSiteNotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtWebSiteNotes.Location = new System.Drawing.Point(4, 164);
			this.txtWebSiteNotes.Multiline = true;
			this.txtWebSiteNotes.Name = "txtWebSiteNotes";
			this.txtWebSiteNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtWebSiteNotes.Size = new System.Drawing.Size(333, 16);
			this.txtWebSiteNotes.TabIndex = 6;
			this.txtWebSiteNotes.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtWebSiteNotes, true);
			this.txtWebSiteNotes.Leave += new System.EventHandler(this.txtWebSiteNotes_Leave);
			// 
			// label3
			// 
			this.label3.Dock = System.Windows.Forms.DockStyle.Top;
			this.label3.Location = new System.Drawing.Point(4, 144);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(333, 20);
			this.label3.TabIndex = 5;
			this.label3.Text = "Notes:";
			this.label3.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label3, true);
			// 
			// txtWebSiteDescription
			// 
			this.txtWebSiteDescription.AcceptsReturn = true;
			this.txtWebSiteDescription.AcceptsTab = true;
			this.txtWebSiteDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtWebSiteDescription.Location = new System.Drawing.Point(4, 48);
			this.txtWebSiteDescription.Multiline = true;
			this.txtWebSiteDescription.Name = "txtWebSiteDescription";
			this.txtWebSiteDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtWebSiteDescription.Size = new System.Drawing.Size(333, 96);
			this.txtWebSiteDescription.TabIndex = 3;
			this.txtWebSiteDescription.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtWebSiteDescription, true);
			this.txtWebSiteDescription.Leave += new System.EventHandler(this.txtWebSiteNotes_Leave);
			// 
			// label2
			// 
			this.label2.Dock = System.Windows.Forms.DockStyle.Top;
			this.label2.Location = new System.Drawing.Point(4, 28);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(333, 20);
			this.label2.TabIndex = 2;
			this.label2.Text = "Website Description:";
			this.label2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label2, true);
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.txtWebSiteName);
			this.panel1.Controls.Add(this.label1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel1.Location = new System.Drawing.Point(4, 8);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(333, 20);
			this.panel1.TabIndex = 4;
			this.visualStyleProvider1.SetVisualStyleSupport(this.panel1, true);
			// 
			// txtWebSiteName
			// 
			this.txtWebSiteName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtWebSiteName.Location = new System.Drawing.Point(73, 0);
			this.txtWebSiteName.Name = "txtWebSiteName";
			this.txtWebSiteName.Size = new System.Drawing.Size(260, 20);
			this.txtWebSiteName.TabIndex = 1;
			this.txtWebSiteName.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtWebSiteName, true);
			this.txtWebSiteName.Leave += new System.EventHandler(this.txtWebSiteNotes_Leave);
			// 
			// label1
			// 
			this.label1.Dock = System.Windows.Forms.DockStyle.Left;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(73, 20);
			this.label1.TabIndex = 0;
			this.label1.Text = "Website Title:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label1, true);
			// 
			// pnlLeft
			// 
			this.pnlLeft.Controls.Add(this.pnlProjectInfo);
			this.pnlLeft.Controls.Add(this.pnlWebsiteInfo);
			this.pnlLeft.Controls.Add(this.splitter1);
			this.pnlLeft.Controls.Add(this.tvProjectTree);
			this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLeft.Location = new System.Drawing.Point(0, 40);
			this.pnlLeft.Name = "pnlLeft";
			this.pnlLeft.Size = new System.Drawing.Size(696, 472);
			this.pnlLeft.TabIndex = 1;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlLeft, true);
			// 
			// pnlProjectInfo
			// 
			this.pnlProjectInfo.Controls.Add(this.txtProjectNotes);
			this.pnlProjectInfo.Controls.Add(this.label4);
			this.pnlProjectInfo.Controls.Add(this.txtProjectKeywords);
			this.pnlProjectInfo.Controls.Add(this.label6);
			this.pnlProjectInfo.Controls.Add(this.txtProjectDescription);
			this.pnlProjectInfo.Controls.Add(this.label5);
			this.pnlProjectInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlProjectInfo.DockPadding.Bottom = 4;
			this.pnlProjectInfo.DockPadding.Left = 4;
			this.pnlProjectInfo.DockPadding.Right = 4;
			this.pnlProjectInfo.DockPadding.Top = 8;
			this.pnlProjectInfo.Location = new System.Drawing.Point(355, 184);
			this.pnlProjectInfo.Name = "pnlProjectInfo";
			this.pnlProjectInfo.Size = new System.Drawing.Size(341, 272);
			this.pnlProjectInfo.TabIndex = 3;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlProjectInfo, true);
			// 
			// txtProjectNotes
			// 
			this.txtProjectNotes.AcceptsReturn = true;
			this.txtProjectNotes.AcceptsTab = true;
			this.txtProjectNotes.Dock = System.Windows.Forms.DockStyle.Fill;
			this.txtProjectNotes.Location = new System.Drawing.Point(4, 252);
			this.txtProjectNotes.Multiline = true;
			this.txtProjectNotes.Name = "txtProjectNotes";
			this.txtProjectNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtProjectNotes.Size = new System.Drawing.Size(333, 16);
			this.txtProjectNotes.TabIndex = 11;
			this.txtProjectNotes.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtProjectNotes, true);
			this.txtProjectNotes.Leave += new System.EventHandler(this.txtProjectDescription_Leave);
			// 
			// label4
			// 
			this.label4.Dock = System.Windows.Forms.DockStyle.Top;
			this.label4.Location = new System.Drawing.Point(4, 232);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(333, 20);
			this.label4.TabIndex = 10;
			this.label4.Text = "Notes:";
			this.label4.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label4, true);
			// 
			// txtProjectKeywords
			// 
			this.txtProjectKeywords.AcceptsReturn = true;
			this.txtProjectKeywords.AcceptsTab = true;
			this.txtProjectKeywords.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtProjectKeywords.Location = new System.Drawing.Point(4, 136);
			this.txtProjectKeywords.Multiline = true;
			this.txtProjectKeywords.Name = "txtProjectKeywords";
			this.txtProjectKeywords.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtProjectKeywords.Size = new System.Drawing.Size(333, 96);
			this.txtProjectKeywords.TabIndex = 13;
			this.txtProjectKeywords.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtProjectKeywords, true);
			this.txtProjectKeywords.Leave += new System.EventHandler(this.txtProjectDescription_Leave);
			// 
			// label6
			// 
			this.label6.Dock = System.Windows.Forms.DockStyle.Top;
			this.label6.Location = new System.Drawing.Point(4, 116);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(333, 20);
			this.label6.TabIndex = 12;
			this.label6.Text = "Project Keywords:";
			this.label6.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label6, true);
			// 
			// txtProjectDescription
			// 
			this.txtProjectDescription.AcceptsReturn = true;
			this.txtProjectDescription.AcceptsTab = true;
			this.txtProjectDescription.Dock = System.Windows.Forms.DockStyle.Top;
			this.txtProjectDescription.Location = new System.Drawing.Point(4, 20);
			this.txtProjectDescription.Multiline = true;
			this.txtProjectDescription.Name = "txtProjectDescription";
			this.txtProjectDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.txtProjectDescription.Size = new System.Drawing.Size(333, 96);
			this.txtProjectDescription.TabIndex = 8;
			this.txtProjectDescription.Text = "";
			this.visualStyleProvider1.SetVisualStyleSupport(this.txtProjectDescription, true);
			this.txtProjectDescription.Leave += new System.EventHandler(this.txtProjectDescription_Leave);
			// 
			// label5
			// 
			this.label5.Dock = System.Windows.Forms.DockStyle.Top;
			this.label5.Location = new System.Drawing.Point(4, 8);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(333, 12);
			this.label5.TabIndex = 7;
			this.label5.Text = "Project Description:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.visualStyleProvider1.SetVisualStyleSupport(this.label5, true);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.cmdAddWebsite);
			this.pnlButtons.Controls.Add(this.cmdCopyWebsite);
			this.pnlButtons.Controls.Add(this.cmdImport);
			this.pnlButtons.Controls.Add(this.cmdExport);
			this.pnlButtons.Controls.Add(this.cmdRename);
			this.pnlButtons.Controls.Add(this.cmdMoveWebsite);
			this.pnlButtons.Controls.Add(this.cmdEditSite);
			this.pnlButtons.Controls.Add(this.cmdDelete);
			this.pnlButtons.Controls.Add(this.cmdAddProject);
			this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlButtons.DockPadding.Bottom = 4;
			this.pnlButtons.DockPadding.Right = 4;
			this.pnlButtons.DockPadding.Top = 4;
			this.pnlButtons.Location = new System.Drawing.Point(0, 0);
			this.pnlButtons.Name = "pnlButtons";
			this.pnlButtons.Size = new System.Drawing.Size(696, 40);
			this.pnlButtons.TabIndex = 0;
			this.visualStyleProvider1.SetVisualStyleSupport(this.pnlButtons, true);
			// 
			// cmdAddWebsite
			// 
			this.cmdAddWebsite.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddWebsite.Image")));
			this.cmdAddWebsite.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdAddWebsite.Location = new System.Drawing.Point(104, 8);
			this.cmdAddWebsite.Name = "cmdAddWebsite";
			this.cmdAddWebsite.Size = new System.Drawing.Size(96, 23);
			this.cmdAddWebsite.TabIndex = 16;
			this.cmdAddWebsite.Text = "Add Website";
			this.cmdAddWebsite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdAddWebsite, true);
			this.cmdAddWebsite.Click += new System.EventHandler(this.cmdAddWebsite_Click);
			// 
			// cmdCopyWebsite
			// 
			this.cmdCopyWebsite.Image = ((System.Drawing.Image)(resources.GetObject("cmdCopyWebsite.Image")));
			this.cmdCopyWebsite.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdCopyWebsite.Location = new System.Drawing.Point(480, 8);
			this.cmdCopyWebsite.Name = "cmdCopyWebsite";
			this.cmdCopyWebsite.Size = new System.Drawing.Size(56, 23);
			this.cmdCopyWebsite.TabIndex = 15;
			this.cmdCopyWebsite.Text = "Copy";
			this.cmdCopyWebsite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdCopyWebsite, true);
			this.cmdCopyWebsite.Click += new System.EventHandler(this.cmdCopyWebsite_Click);
			// 
			// cmdImport
			// 
			this.cmdImport.Image = ((System.Drawing.Image)(resources.GetObject("cmdImport.Image")));
			this.cmdImport.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdImport.Location = new System.Drawing.Point(616, 8);
			this.cmdImport.Name = "cmdImport";
			this.cmdImport.Size = new System.Drawing.Size(64, 23);
			this.cmdImport.TabIndex = 14;
			this.cmdImport.Text = "Import";
			this.cmdImport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdImport, true);
			this.cmdImport.Click += new System.EventHandler(this.cmdImport_Click);
			// 
			// cmdExport
			// 
			this.cmdExport.Image = ((System.Drawing.Image)(resources.GetObject("cmdExport.Image")));
			this.cmdExport.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdExport.Location = new System.Drawing.Point(544, 8);
			this.cmdExport.Name = "cmdExport";
			this.cmdExport.Size = new System.Drawing.Size(64, 23);
			this.cmdExport.TabIndex = 13;
			this.cmdExport.Text = "Export";
			this.cmdExport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdExport, true);
			this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
			// 
			// cmdRename
			// 
			this.cmdRename.Image = ((System.Drawing.Image)(resources.GetObject("cmdRename.Image")));
			this.cmdRename.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.cmdRename.Location = new System.Drawing.Point(208, 8);
			this.cmdRename.Name = "cmdRename";
			this.cmdRename.Size = new System.Drawing.Size(72, 23);
			this.cmdRename.TabIndex = 12;
			this.cmdRename.Text = "Rename";
			this.cmdRename.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdRename, true);
			this.cmdRename.Click += new System.EventHandler(this.cmdRename_Click);
			// 
			// cmdMoveWebsite
			// 
			this.cmdMoveWebsite.Image = ((System.Drawing.Image)(resources.GetObject("cmdMoveWebsite.Image")));
			this.cmdMoveWebsite.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdMoveWebsite.Location = new System.Drawing.Point(416, 8);
			this.cmdMoveWebsite.Name = "cmdMoveWebsite";
			this.cmdMoveWebsite.Size = new System.Drawing.Size(56, 23);
			this.cmdMoveWebsite.TabIndex = 11;
			this.cmdMoveWebsite.Text = "Move";
			this.cmdMoveWebsite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdMoveWebsite, true);
			this.cmdMoveWebsite.Click += new System.EventHandler(this.cmdMoveWebsite_Click);
			// 
			// cmdEditSite
			// 
			this.cmdEditSite.Image = ((System.Drawing.Image)(resources.GetObject("cmdEditSite.Image")));
			this.cmdEditSite.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdEditSite.Location = new System.Drawing.Point(360, 8);
			this.cmdEditSite.Name = "cmdEditSite";
			this.cmdEditSite.Size = new System.Drawing.Size(48, 23);
			this.cmdEditSite.TabIndex = 9;
			this.cmdEditSite.Text = "Edit";
			this.cmdEditSite.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdEditSite, true);
			this.cmdEditSite.Click += new System.EventHandler(this.cmdEditSite_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Image = ((System.Drawing.Image)(resources.GetObject("cmdDelete.Image")));
			this.cmdDelete.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdDelete.Location = new System.Drawing.Point(288, 8);
			this.cmdDelete.Name = "cmdDelete";
			this.cmdDelete.Size = new System.Drawing.Size(64, 23);
			this.cmdDelete.TabIndex = 10;
			this.cmdDelete.Text = "Delete";
			this.cmdDelete.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdDelete, true);
			this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
			// 
			// cmdAddProject
			// 
			this.cmdAddProject.Image = ((System.Drawing.Image)(resources.GetObject("cmdAddProject.Image")));
			this.cmdAddProject.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
			this.cmdAddProject.Location = new System.Drawing.Point(8, 8);
			this.cmdAddProject.Name = "cmdAddProject";
			this.cmdAddProject.Size = new System.Drawing.Size(88, 23);
			this.cmdAddProject.TabIndex = 8;
			this.cmdAddProject.Text = "Add Project";
			this.cmdAddProject.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.visualStyleProvider1.SetVisualStyleSupport(this.cmdAddProject, true);
			this.cmdAddProject.Click += new System.EventHandler(this.cmdAddProject_Click);
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "xse";
			this.openFileDialog1.Filter = "XSite Pro Exports|*.xse|All Files|*.*";
			this.openFileDialog1.Title = "Import from";
			// 
			// uc_ProjectTree
			// 
			this.Controls.Add(this.pnlLeft);
			this.Controls.Add(this.pnlButtons);
			this.Name = "uc_ProjectTree";
			this.Size = new System.Drawing.Size(696, 512);
			this.visualStyleProvider1.SetVisualStyleSupport(this, true);
			this.pnlWebsiteInfo.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.pnlLeft.ResumeLayout(false);
			this.pnlProjectInfo.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Shared Leave handler for the website title, description and notes boxes. All three
		/// fields are trimmed and saved together whichever box lost focus.
		/// </summary>
		private void txtWebSiteNotes_Leave(object sender, System.EventArgs e)
		{
			// Uses whatever entity is selected when focus leaves the box; if no website is
			// selected, this does nothing.
			PrinevikDBWebSite ws = SelectedWebSite;
			if(ws!=null) 
			{
				ws.LinkTitle = txtWebSiteName.Text.Trim();
				ws.Notes = txtWebSiteNotes.Text.Trim();
				ws.Description = txtWebSiteDescription.Text.Trim();
				// Saves on every Leave, even when no text changed; the tree text is not refreshed
				// here.
				ws.save();
			}
		}

		/// <summary>
		/// Shared Leave handler for the project description, keywords and notes boxes. All three
		/// are saved together.
		/// </summary>
		private void txtProjectDescription_Leave(object sender, System.EventArgs e)
		{
			PrinevikDBProject p = SelectedProject;
			if(p!=null) 
			{
				// Each value is trimmed before it is stored, the same as for websites.
				p.MetaKeyWords = txtProjectKeywords.Text.Trim();
				p.Notes = txtProjectNotes.Text.Trim();
				p.Description = txtProjectDescription.Text.Trim();
				p.save();
			}
		}

		private void cmdAddProject_Click(object sender, System.EventArgs e)
		{
			AddProject();
		}
		public void AddProject()
		{
			string proj = Prinevik.XSPHtmlEdit.PrinevikInputBox.Show(this,"Please enter a name for the new project", "New Project", "");
			// A null return means the input box was cancelled, which differs from an empty name.
			if(proj==null) return;
			// An empty name shows a message and adds nothing. Spaces are not trimmed, so " Shop"
			// and "Shop" count as different names.
			if(proj.Length==0) 
				MessageBox.Show(this, "Project names cannot be blank", "New Project");
			else
			{
				// The name check is exact and case-sensitive, so names that differ only in case
				// are accepted.
				foreach(PrinevikDBProject p in PrinevikData.the.getProjectList()) 
					if(p.Name==proj)
					{
						MessageBox.Show(this,"That name is already being used", "New Project");
						return;
					}
				PrinevikDBProject newP = new PrinevikDBProject();
				newP.setDefaults();
				newP.Name = proj;
				// A new project starts with zero pages and websites, so setProjectList gives it no
				// placeholder child.
				newP.NumberOfWebPagesDB=0;
				newP.NumberOfWebSitesDB=0;
				newP.assignKeyTable();
				newP.save();
				PrinevikData.the.addProject(newP);
				// The node is added first because updateTree only selects entities that already
				// have a node.
				tvProjectTree.Nodes.Add(new EntityTreeNode(newP));
				// updateTree re-sorts with the new node in place and selects it, which raises
				// AfterSelect and shows the project panel.
				updateTree(newP);
			}

		}

		private void cmdAddWebsite_Click(object sender, System.EventArgs e)
		{
			AddWebSite();

		}
		/// <summary>
		/// Targets the selected project, or else the project of the selected website; does nothing
		/// when neither resolves.
		/// </summary>
		public void AddWebSite()
		{
			PrinevikDBProject p = SelectedProject;
			// With a website selected, the new website goes into that website's project.
			if(p==null) 
			{
				PrinevikDBWebSite w = SelectedWebSite;
				if(w==null) return;
				p=w.Project;
			}
			// Guards against a selected website whose Project is null.
			if(p==null) return;
			// A null result from the dialog leaves the tree unchanged.
			PrinevikDBWebSite ws = frmNewWebSite.ShowDialog(this, p);
			if(ws!=null) 
			{
				EntityTreeNode eten = getNodeFor(p);
				CreateChildren(eten);
				// CreateChildren may already have loaded the new website from the project's list,
				// so a node is added only when none exists, which avoids a duplicate. Copy and
				// import follow the same rule.
				if(getNodeFor(ws)==null) eten.Nodes.Add(new EntityTreeNode(ws));
				// getNodeFor(ws) is searched again so the selection lands on whichever node
				// exists, the one loaded from the list or the one just added.
				tvProjectTree.SelectedNode=getNodeFor(ws);
				frmLoading.ShowMessage("Please Wait...","Loading Website...",true);
				// The new website is opened in the main form straight away, behind the same
				// loading message as Edit.
				PrinevikData.the.TheMainForm.showWebsite(ws);
				frmLoading.HideMessage();
			}
		}

		private void cmdEditSite_Click(object sender, System.EventArgs e)
		{
			// With no website selected, it returns without showing the loading message.
			PrinevikDBWebSite ws = SelectedWebSite;
			if(ws==null) return;
			frmLoading.ShowMessage("Please Wait...","Loading Website...",true);
			PrinevikData.the.TheMainForm.showWebsite(ws);
			frmLoading.HideMessage();
		}

		private void cmdMoveWebsite_Click(object sender, System.EventArgs e)
		{	
			PrinevikDBWebSite ws = SelectedWebSite;
			if(ws==null) return;
			MoveWebsite(ws);
		}
		/// <summary>
		/// Moves a website to a project chosen in a selector dialog; a null choice leaves
		/// everything unchanged.
		/// </summary>
		public void MoveWebsite(PrinevikDBWebSite ws)
		{
			ArrayList projs = PrinevikData.the.getProjectList();
			// Removing the current project from the choices keeps the website from being moved
			// onto its own project.
			projs.Remove(ws.Project);
			PrinevikDBProject newP = frmProjectSelector.selectProject(this,projs, "Which project would you like to move this website to?", "Howtomoveanexistingwebsit");
			if(newP!=null) 
			{
				// The nodes are looked up before ws.Project changes, because getNodeFor(ws)
				// searches under the website's current project.
				EntityTreeNode oldProjNode = getNodeFor(ws.Project);
				EntityTreeNode wsNode = getNodeFor(ws);
				EntityTreeNode newProjNode = getNodeFor(newP);
				// The website leaves its old project's list, takes the new project and joins the
				// new list, and then only the website is saved.
				ws.Project.removeWebsite(ws);
				ws.Project = newP;
				newP.addWebsite(ws);
				ws.save();
				// The same node object is moved between projects, so its text and icon carry over.
				oldProjNode.Nodes.Remove(wsNode);
				newProjNode.Nodes.Add(wsNode);
				// updateTree re-sorts and reselects ws, which SelectedWebSite now finds under the
				// new project.
				updateTree(ws);
			}
		}

		private void cmdCopyWebsite_Click(object sender, System.EventArgs e)
		{
			PrinevikDBWebSite ws = SelectedWebSite;
			if(ws==null) return;
			ArrayList projs = PrinevikData.the.getProjectList();
			string newWSName;
			// Every project is offered, including the website's own. The suggested name is "Copy
			// of " plus the current name, so "Shop" becomes "Copy of Shop", and the name chosen in
			// the dialog comes back through newWSName.
			PrinevikDBProject newP = frmProjectSelector.selectProjectWsCopy(this,projs, "Which project would you like to copy this website to?", "Copy of " + ws.Name, out newWSName, "Howtocopyanexistingwebsit");
			if(newP!=null) 
			{
				// A null result leaves the tree unchanged. Unlike AddWebSite, the copy is only
				// selected, not opened.
				PrinevikDBWebSite newws =PrinevikImportExport.CopyWebsite(ws, newP, newWSName);
				if(newws!=null) 
				{
					EntityTreeNode etn = getNodeFor(newP);
					CreateChildren(etn);
					if(getNodeFor(newws)==null) etn.Nodes.Add(new EntityTreeNode(newws));
					tvProjectTree.SelectedNode = getNodeFor(newws);

				}
			}
		}

		private void cmdExport_Click(object sender, System.EventArgs e)
		{
			PrinevikDBWebSite ws = SelectedWebSite;
			// enableButtons keeps Export disabled unless a website is selected, so ws is normally
			// set here.
			PrinevikData.the.TheMainForm.ExportWebSite(ws);
		}

		private void cmdImport_Click(object sender, System.EventArgs e)
		{
			ImportWebSite();
		}
		/// <summary>
		/// Resolves the target project the same way as AddWebSite; without one, no file dialog is
		/// shown.
		/// </summary>
		public void ImportWebSite()
		{
			PrinevikDBProject p = SelectedProject;
			if(p==null) 
			{
				PrinevikDBWebSite w = SelectedWebSite;
				if(w!=null) p=w.Project;
			}
			if(p!=null && openFileDialog1.ShowDialog(this)==DialogResult.OK) 
			{
				// A null result leaves the tree unchanged.
				PrinevikDBWebSite ws = PrinevikImportExport.ImportWebsite(openFileDialog1.FileName, p);
				if(ws!=null) 
				{
					EntityTreeNode eten = getNodeFor(p);
					CreateChildren(eten);
					if(getNodeFor(ws)==null) eten.Nodes.Add(new EntityTreeNode(ws));
					tvProjectTree.SelectedNode=getNodeFor(ws);
				}
			}
		}

		private void cmdDelete_Click(object sender, System.EventArgs e)
		{
			// A selected website takes precedence; the project branch runs only when no website is
			// selected.
			PrinevikDBWebSite ws = SelectedWebSite;
			PrinevikDBProject p;
			if(ws!=null) 
			{
				if(MessageBox.Show(this, "Are you sure you want to delete the website " + ws.Name + "?", "Delete Site?",MessageBoxButtons.YesNo)==DialogResult.Yes)
				{
					p = ws.Project;
					if(p!=null) 
					{
						EntityTreeNode en = getNodeFor(p);
						// The node is removed before the entity so getNodeFor can still find it
						// under ws.Project.
						en.Nodes.Remove(getNodeFor(ws));
						p.removeWebsite(ws);
					}
					// The website itself is deleted even when it has no owning project.
					ws.delete();
				}
			}
			else
			{
				p = SelectedProject;
				if(p!=null && MessageBox.Show(this, "Are you sure you want to delete the project " + p.Name + "?", "Delete Project?",MessageBoxButtons.YesNo)==DialogResult.Yes)
				{
					// Works on a copy because removeWebsite changes p.WebSites while the loop
					// runs.
					ArrayList wsList = (ArrayList)p.WebSites.Clone();
					foreach(PrinevikDBWebSite ws1 in wsList)
					{
						p.removeWebsite(ws1);
						ws1.delete();				
					}
					// Each website is deleted first, then the project is dropped from the shared
					// list, its tree node is removed and the project itself is deleted.
					PrinevikData.the.removeProject(p);
					// The node is still found after removeProject, since getNodeFor searches the
					// tree, not the shared list.
					EntityTreeNode en = getNodeFor(p);
					tvProjectTree.Nodes.Remove(en);
					p.delete();
				}

			}
			// Deleting a node may leave nothing selected, so the button states are refreshed here.
			enableButtons();
		}

		private void cmdRename_Click(object sender, System.EventArgs e)
		{
			// As in Delete, a selected website takes precedence over a project.
			PrinevikDBWebSite ws = SelectedWebSite;
			if(ws!=null) renameSite(ws); else
			{
				PrinevikDBProject p = SelectedProject;
				if(p!=null) renameProject(p);
			}
		}

		private void renameSite(PrinevikDBWebSite ws)
		{
			if(ws==null) return;
			string newName = Prinevik.XSPHtmlEdit.PrinevikInputBox.Show(this,"Please enter a new name for the website: " + ws.Name, "Rename Website", ws.Name);
			// Cancelling or entering the unchanged name does nothing. Only websites in the same
			// project are checked for duplicates.
			if(newName==null || ws.Name==newName) return;
			if(newName.Length==0) 
				MessageBox.Show(this, "Website names cannot be blank", "Rename Website");
			else
			{
				foreach(PrinevikDBWebSite ws2 in ws.Project.WebSites) 
					if(ws2!=ws && ws2.Name==newName)
					{
						MessageBox.Show(this,"That name is already being used", "Rename Website");
						return;
					}
				// After saving, updateTree refreshes the node text, re-sorts and reselects the
				// website.
				ws.Name = newName;
				ws.save();
				updateTree(ws);
			}
		}
		private void renameProject(PrinevikDBProject p)
		{
			if(p==null) return;
			string newName = Prinevik.XSPHtmlEdit.PrinevikInputBox.Show(this,"Please enter a new name for the project: " + p.Name, "Rename Project", p.Name);
			// Cancelling or entering the unchanged name does nothing. A duplicate check against
			// other projects follows.
			if(newName==null || p.Name==newName) return;
			if(newName.Length==0) 
				MessageBox.Show(this, "Project names cannot be blank", "Rename Project");
			else
			{
				// The comparison is exact, so a name that differs only in case is accepted.
				foreach(PrinevikDBProject p2 in PrinevikData.the.getProjectList()) 
					if(p!=p2 && p2.Name==newName)
					{
						MessageBox.Show(this,"That name is already being used", "Rename Project");
						return;
					}
				p.Name = newName;
				p.save();
				updateTree(p);
			}
		}

		/// <summary>
		/// Shows the overview report for the selected project, or with refreshOnly rebuilds it only
		/// when that report is already open; with no project selected it returns at once.
		/// </summary>
		public void ShowOverviewReport(bool refreshOnly)
		{
			PrinevikDBProject p = SelectedProject; if(p==null) return;
			// In refresh mode the report is rebuilt only when a project overview report is already
			// open.
			if(refreshOnly)
				if(!frmTodo.IsVisible() || frmTodo.openReportType()!=frmTodo.REPORT_TYPE.PROJ_OVERVIEW)
					return;
			// The report HTML is built from the selected project each time this runs.
			frmTodo.showTodoForm(PrinevikOverview.getOverviewHtml(p), frmTodo.REPORT_TYPE.PROJ_OVERVIEW, this, refreshOnly);
		}




	}
}
