using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Prinevik.XSPUtil;

namespace Prinevik.ImageMenu
{
	/// <summary>
	/// Gives menu items an icon, from ImageList by index or as an image of its own. The drawing is
	/// done by PrinevikImageMenu: each change hands every item on to it again, so the items keep
	/// their order and an image set later (e.g. once ImageList is filled) is seen.
	/// </summary>
	public class MenuEx : Component
	{
		private ImageList imageList;
		private VisualStudioMenuPainter menuPainter;
		private ArrayList items = new ArrayList();
		// MenuItem -> int index into ImageList, or an Image
		private Hashtable images = new Hashtable();
		private PrinevikImageMenu imageMenu = new PrinevikImageMenu();

		public MenuEx(IContainer container)
		{
			container.Add(this);
		}

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; rebuildImageMenu(); }
		}

		public VisualStudioMenuPainter MenuPainter
		{
			get { return menuPainter; }
			set { menuPainter = value; }
		}

		public void SetImageIndex(MenuItem mi, int index)
		{
			set(mi, index);
		}

		public void SetImage(MenuItem mi, Image image)
		{
			set(mi, image);
		}

		private void set(MenuItem mi, object image)
		{
			if (!images.Contains(mi)) items.Add(mi);
			images[mi] = image;
			rebuildImageMenu();
		}

		private void rebuildImageMenu()
		{
			imageMenu.Clear();
			foreach (MenuItem mi in items)
				imageMenu.Add(mi, imageOf(mi), mi.Index, mi.Text == "-");
		}

		private Image imageOf(MenuItem mi)
		{
			object image = images[mi];
			if (image is int)
			{
				int index = (int)image;
				if (imageList == null || index < 0 || index >= imageList.Images.Count) return null;
				return imageList.Images[index];
			}
			return (Image)image;
		}
	}

	/// <summary>The look MenuEx gives the menus: PrinevikImageMenu's, which has one look only.</summary>
	public class VisualStudioMenuPainter : Component
	{
		public VisualStudioMenuPainter(IContainer container)
		{
			container.Add(this);
		}
	}
}
