namespace Prinevik.XSitePro
{
	/// <summary>
	/// What a main toolbar button does; frmMain keeps it in each button's Tag and switches on it.
	/// </summary>
	internal enum MainToolBarButton
	{
		Exit,
		Close,
		Save,
		PartialPublish,
		Report,
		Help,
		AddProject,
		AddWebsite,
		Print,
		Copy,
		Cut,
		Paste,
		OpenInBrowser,
		Affiliates,
		Google,
		CodeLibrary,
		Undo
	}
}
