// Stand-in for Skybound.VisualStyles.VisualStyleProvider (an outside component that drew controls with the
// Windows XP visual styles). Only the members the project calls: the component constructor,
// SetVisualStyleSupport, which lets buttons without pictures and group boxes draw in the system
// (themed) style (a picture would not be drawn in that style), and
// EnableVisualStyles, which hands on to Application.EnableVisualStyles.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Skybound.VisualStyles
{
	public class VisualStyleProvider : Component
	{
		public VisualStyleProvider()
		{
		}

		public void SetVisualStyleSupport(Control control, bool value)
		{
			FlatStyle style = value ? FlatStyle.System : FlatStyle.Standard;
			ButtonBase button = control as ButtonBase;
			if (button != null && button.ImageList == null && button.Image == null)
				button.FlatStyle = style;
			else if (control is GroupBox)
				((GroupBox)control).FlatStyle = style;
		}

		public static void EnableVisualStyles()
		{
			Application.EnableVisualStyles();
		}
	}
}
