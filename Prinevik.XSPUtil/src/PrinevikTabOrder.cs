using System;
using System.Collections;
using System.Windows.Forms;

namespace Prinevik.XSPUtil
{
	/// <summary>
	/// Sets the TabIndex of every control inside a container (and inside its child containers)
	/// by the position of the controls on screen, following one of the schemes below.
	/// </summary>
	public sealed class PrinevikTabOrder
	{
		/// <summary>
		/// Across schemes go left to right along a row, then down to the next row; down schemes go
		/// top to bottom along a column, then right to the next column; the rest keep the order the
		/// designer gave (TabIndex, then the order the controls were created in).
		/// </summary>
		public enum TabScheme
		{
			AcrossFirst,
			AcrossThenDown,
			LeftToRight,
			LeftRightTopBottom,
			RightDown,
			Fancy,
			FormHeadingBeforeFields,
			NavigationBar,
			WebDesigner,
			Down,
			DownAndAcross,
			TopDown,
			TopBottom,
			leftTopBottomRight,
			InTabOrder,
			Normal,
			Sequential,
			DragOrCreat,
			TabThenLeftRight
		}

		private Control container;

		public PrinevikTabOrder(Control container)
		{
			this.container = container;
		}

		public void SetTabOrder(TabScheme scheme)
		{
			setTabOrder(container, scheme);
		}

		private static void setTabOrder(Control parent, TabScheme scheme)
		{
			ArrayList controls = new ArrayList(parent.Controls);
			controls.Sort(new TabComparer(scheme));
			for (int i = 0; i < controls.Count; i++)
			{
				Control c = (Control)controls[i];
				c.TabIndex = i;
				if (c.Controls.Count > 0)
					setTabOrder(c, scheme);
			}
		}

		private sealed class TabComparer : IComparer
		{
			private TabScheme scheme;

			public TabComparer(TabScheme scheme)
			{
				this.scheme = scheme;
			}

			public int Compare(object x, object y)
			{
				Control a = (Control)x;
				Control b = (Control)y;
				int result;
				switch (scheme)
				{
					case TabScheme.Down:
					case TabScheme.DownAndAcross:
					case TabScheme.TopDown:
					case TabScheme.TopBottom:
					case TabScheme.leftTopBottomRight:
						result = a.Left != b.Left ? a.Left.CompareTo(b.Left) : a.Top.CompareTo(b.Top);
						break;
					case TabScheme.InTabOrder:
					case TabScheme.Normal:
					case TabScheme.Sequential:
					case TabScheme.DragOrCreat:
					case TabScheme.TabThenLeftRight:
						result = a.TabIndex.CompareTo(b.TabIndex);
						if (result == 0 && scheme == TabScheme.TabThenLeftRight)
							result = a.Left.CompareTo(b.Left);
						break;
					default:
						// Controls whose middles are within half a height of each other share a row,
						// so a label a few pixels lower than its text box still comes first.
						int middleA = a.Top + a.Height / 2;
						int middleB = b.Top + b.Height / 2;
						if (Math.Abs(middleA - middleB) * 2 < Math.Min(a.Height, b.Height))
							result = a.Left.CompareTo(b.Left);
						else
							result = middleA.CompareTo(middleB);
						break;
				}
				// Equal places keep the order of the Controls collection (the sort is not stable).
				if (result == 0)
					result = a.Parent.Controls.GetChildIndex(a).CompareTo(b.Parent.Controls.GetChildIndex(b));
				return result;
			}
		}
	}
}
