using System;
using System.Collections;

namespace Prinevik.XSitePro
{
	/// <summary>
	/// A view shown full-size inside frmMain (the project tree or the website designer). frmMain
	/// hands its menu, toolbar and button commands on to the view showing.
	/// </summary>
	internal interface PrinevikISubForm
	{
		void enableTab(PrinevikTabPageDefinition tabPageDefn);
		ArrayList getTabPageList();
		bool tabMenuIsEnabled(PrinevikTabPageDefinition tabPageDefn);
		string SelectedTabName { get; }
		string GetHelpTopicID();
		void Save(bool forPreview);
		void Cancel();
		/// <summary>False when the view may not close (e.g. the user cancelled a save prompt).</summary>
		bool Exit();
		void DoCut();
		void DoCopy();
		void DoUndo();
		void DoPaste();
		void DoOpenInBrowser();
	}
}
