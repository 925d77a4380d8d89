// Stand-in for the outside ListViewSortManager (sorts a ListView by the clicked column, each column
// with its comparer type; a second click on the same column reverses the order), with the members
// the program calls. Compiled into XSitePro.
using System;
using System.Collections;
using System.Windows.Forms;

/// <summary>Compares two texts of a column, ignoring case.</summary>
public class ListViewTextSort : IComparer
{
	public int Compare(object x, object y)
	{
		return String.Compare((string)x, (string)y, true);
	}
}

/// <summary>Compares two texts of a column as whole numbers; a text that is no number comes first.</summary>
public class ListViewInt32Sort : IComparer
{
	public int Compare(object x, object y)
	{
		return Parse((string)x).CompareTo(Parse((string)y));
	}

	private static long Parse(string s)
	{
		int n;
		return Int32.TryParse(s.Trim(), out n) ? n : Int64.MinValue;
	}
}

public class ListViewSortManager : IComparer
{
	private ListView list;
	private Type[] comparers;
	private int column = -1;
	private bool descending;
	private IComparer comparer;

	public ListViewSortManager(ListView list, Type[] comparers)
	{
		this.list = list;
		this.comparers = comparers;
		list.ColumnClick += new ColumnClickEventHandler(list_ColumnClick);
	}

	private void list_ColumnClick(object sender, ColumnClickEventArgs e)
	{
		descending = (e.Column == column) ? !descending : false;
		column = e.Column;
		comparer = (IComparer)Activator.CreateInstance(comparers[column]);
		list.ListViewItemSorter = this;
		list.Sort();
	}

	public int Compare(object x, object y)
	{
		int result = comparer.Compare(Text((ListViewItem)x), Text((ListViewItem)y));
		return descending ? -result : result;
	}

	private string Text(ListViewItem item)
	{
		return column < item.SubItems.Count ? item.SubItems[column].Text : "";
	}
}
