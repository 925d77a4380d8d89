// Stand-in for the outside control System.Windows.Forms.TreeListView (a ListView showing its items
// as an expandable tree), with only the members the program calls. Compiled into XSitePro.
// The tree is kept in TreeListViewItem.Items; the ListView shows the items whose parents are all
// expanded as rows under its columns, indented by their depth. A double-click on an item with
// children expands or collapses it.
using System.Collections;

namespace System.Windows.Forms
{
	public class TreeListView : ListView
	{
		private TreeListViewItemCollection items;

		public TreeListView()
		{
			items = new TreeListViewItemCollection(this, null);
			View = View.Details;
		}

		public new TreeListViewItemCollection Items
		{
			get { return items; }
		}

		/// <summary>All the items of the tree, shown or not.</summary>
		public int ItemsCount
		{
			get { return items.CountAll(); }
		}

		protected override void OnDoubleClick(EventArgs e)
		{
			TreeListViewItem item = FocusedItem as TreeListViewItem;
			if (item != null && item.Items.Count > 0)
			{
				if (item.IsExpanded) item.Collapse();
				else item.Expand();
			}
			base.OnDoubleClick(e);
		}

		/// <summary>Shows again the items whose parents are all expanded, keeping the selection.</summary>
		internal void RefreshShown()
		{
			ArrayList shown = new ArrayList();
			items.AddShown(shown, 0);
			ArrayList selected = new ArrayList();
			foreach (TreeListViewItem tvli in shown)
				if (tvli.Selected) selected.Add(tvli);
			BeginUpdate();
			base.Items.Clear();
			foreach (TreeListViewItem tvli in shown)
			{
				base.Items.Add(tvli);
				if (selected.Contains(tvli)) tvli.Selected = true;
			}
			EndUpdate();
		}
	}

	public class TreeListViewItem : ListViewItem
	{
		private TreeListViewItemCollection items;
		internal TreeListViewItem parent;
		internal TreeListView owner;
		private bool expanded;

		public TreeListViewItem(string text) : base(text)
		{
			items = new TreeListViewItemCollection(null, this);
		}

		public TreeListViewItemCollection Items
		{
			get { return items; }
		}

		public bool IsExpanded
		{
			get { return expanded; }
		}

		/// <summary>The item's parents, nearest first.</summary>
		public TreeListViewItem[] ParentsInHierarch
		{
			get
			{
				ArrayList parents = new ArrayList();
				for (TreeListViewItem p = parent; p != null; p = p.parent)
					parents.Add(p);
				return (TreeListViewItem[])parents.ToArray(typeof(TreeListViewItem));
			}
		}

		public void Expand()
		{
			SetExpanded(true);
		}

		public void Collapse()
		{
			SetExpanded(false);
		}

		private void SetExpanded(bool value)
		{
			if (expanded == value) return;
			expanded = value;
			if (owner != null && IsShown) owner.RefreshShown();
		}

		internal bool IsShown
		{
			get
			{
				for (TreeListViewItem p = parent; p != null; p = p.parent)
					if (!p.expanded) return false;
				return true;
			}
		}

		internal void SetOwner(TreeListView tree)
		{
			owner = tree;
			foreach (TreeListViewItem child in items)
				child.SetOwner(tree);
		}
	}

	public class TreeListViewItemCollection : IEnumerable
	{
		private ArrayList list = new ArrayList();
		private TreeListView tree;
		private TreeListViewItem parent;

		internal TreeListViewItemCollection(TreeListView tree, TreeListViewItem parent)
		{
			this.tree = tree;
			this.parent = parent;
		}

		private TreeListView Tree
		{
			get { return tree != null ? tree : parent.owner; }
		}

		public int Count
		{
			get { return list.Count; }
		}

		public TreeListViewItem this[int index]
		{
			get { return (TreeListViewItem)list[index]; }
		}

		public int Add(TreeListViewItem item)
		{
			item.parent = parent;
			item.SetOwner(Tree);
			int index = list.Add(item);
			if (Tree != null && item.IsShown) Tree.RefreshShown();
			return index;
		}

		public void Clear()
		{
			list.Clear();
			if (Tree != null) Tree.RefreshShown();
		}

		public IEnumerator GetEnumerator()
		{
			return list.GetEnumerator();
		}

		internal int CountAll()
		{
			int count = list.Count;
			foreach (TreeListViewItem item in list)
				count += item.Items.CountAll();
			return count;
		}

		internal void AddShown(ArrayList shown, int depth)
		{
			foreach (TreeListViewItem item in list)
			{
				item.IndentCount = depth;
				shown.Add(item);
				if (item.IsExpanded)
					item.Items.AddShown(shown, depth + 1);
			}
		}
	}
}
