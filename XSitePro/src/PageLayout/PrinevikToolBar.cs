using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Prinevik.XSitePro.PageLayout
{
	/// <summary>
	/// A ToolBar whose disabled buttons show a pale grey copy of their image.
	/// </summary>
	public class PrinevikToolBar : ToolBar
	{
		// button -> the image index it had while enabled
		private Hashtable enabledImages = new Hashtable();

		public void setButtonEnabled(ToolBarButton button, bool enabled)
		{
			if (button.Enabled == enabled) return;
			if (ImageList != null && button.ImageIndex >= 0)
			{
				if (!enabled)
				{
					enabledImages[button] = button.ImageIndex;
					ImageList.Images.Add(GetDisabledImage(ImageList.Images[button.ImageIndex]));
					button.ImageIndex = ImageList.Images.Count - 1;
				}
				else if (enabledImages.Contains(button))
				{
					button.ImageIndex = (int)enabledImages[button];
					enabledImages.Remove(button);
				}
			}
			button.Enabled = enabled;
		}

		/// <summary>A grey, paler copy of the image, as a disabled button shows it.</summary>
		public static Image GetDisabledImage(Image image)
		{
			if (image == null) return null;
			Bitmap disabled = new Bitmap(image.Width, image.Height);
			ColorMatrix grey = new ColorMatrix(new float[][] {
				new float[] { .3f, .3f, .3f, 0, 0 },
				new float[] { .3f, .3f, .3f, 0, 0 },
				new float[] { .3f, .3f, .3f, 0, 0 },
				new float[] { 0, 0, 0, .5f, 0 },
				new float[] { .2f, .2f, .2f, 0, 1 } });
			ImageAttributes ia = new ImageAttributes();
			ia.SetColorMatrix(grey);
			using (Graphics g = Graphics.FromImage(disabled))
				g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
			return disabled;
		}
	}
}
