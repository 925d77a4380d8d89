/*
 * Container control whose window is created with WS_VSCROLL added to the base creation parameters,
 * which gives it a vertical scroll bar.
 */
using System.Windows.Forms;

namespace Prinevik.XSitePro.Sylavel 
{
	public class PrinevikContainer : System.Windows.Forms.ContainerControl
	{
		private const int WS_VSCROLL = 0x200000;  

		public PrinevikContainer()
		{
		}

		protected override System.Windows.Forms.CreateParams CreateParams 
		{
			get
			{
				CreateParams p = base.CreateParams;
				p.Style |= WS_VSCROLL;
				return p;
			}
		}
	}
}
