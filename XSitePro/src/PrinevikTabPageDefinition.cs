/*
 * Holds a tab page, the tab control that contains it and a keyboard shortcut, each set once by the
 * constructor and read-only afterwards.
 */
using System.Windows.Forms;
using Prinevik.XSPUtil;
using Prinevik.XSPData;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// Summary description for PrinevikTabPageDefinition.
	/// </summary>
	internal sealed class PrinevikTabPageDefinition
	{
		public readonly TabPage tabPage;
		public readonly TabControl tabControl;
		public readonly Shortcut shortcut;

		public PrinevikTabPageDefinition( TabPage tabPage, TabControl tabControl, 
			Shortcut shortcut )
		{
			this.tabPage = tabPage;
			this.tabControl = tabControl;
			this.shortcut = shortcut;
		}
	}
}
