using System;
using System.Windows.Forms;
using Prinevik.XSPData.Entity;
using Prinevik.XSPHtmlEdit.Templates;
using Solberix.Components.Desktop.pinEdit;

namespace Prinevik.XSPHtmlEdit
{
	/// <summary>
	/// The editor's "Script Wizard" menu: one entry for each script type that has a wizard. A
	/// script made by a wizard is saved with the site and stands in the page as its place mark.
	/// </summary>
	public sealed class PrinevikScriptEntryForms
	{
		/// <summary>
		/// The script types that have a wizard, in menu order.
		/// </summary>
		private static EnumScriptType[] SCRIPT_TYPES = new EnumScriptType[] {
			EnumScriptType.DATE,
			EnumScriptType.FUTURE_DATE,
			EnumScriptType.POPUP_LINK
		};

		/// <summary>
		/// Adds the script wizard entries to parent; false if it stays empty.
		/// </summary>
		public static bool getScriptMenu(MenuItem parent, PrinevikPinEditContainer uc_ws, pinEditWinFormControl pinEdit)
		{
			foreach (EnumScriptType scriptType in SCRIPT_TYPES)
				parent.MenuItems.Add(new ScriptTypeMenuItem(scriptType, uc_ws, pinEdit));
			return parent.MenuItems.Count > 0;
		}

		/// <summary>
		/// The wizard of a script type, or null for a type without one.
		/// </summary>
		private static PrinevikTemplateScript getScriptForm(EnumScriptType scriptType)
		{
			switch (scriptType)
			{
				case EnumScriptType.DATE:
					return new frmScriptDate();
				case EnumScriptType.FUTURE_DATE:
					return new frmScriptFutureDate();
				case EnumScriptType.POPUP_LINK:
					return new frmScriptPopupLink();
				default:
					return null;
			}
		}

		/// <summary>
		/// Opens the wizard of a new script of scriptType; on OK the script is saved with the site
		/// and its place mark inserted into the editor. Gives the script, or null when cancelled.
		/// </summary>
		private static PrinevikDBScript createScript(EnumScriptType scriptType, PrinevikPinEditContainer uc_ws, pinEditWinFormControl pinEdit)
		{
			if (uc_ws == null || uc_ws.WebSite == null)
				return null;
			PrinevikDBScript script = new PrinevikDBScript();
			script.ScriptType = scriptType;
			script.WebSite = uc_ws.WebSite;
			// The wizards build element ids from the key, so it is given before they are shown.
			script.assignKeyTable();
			// The site's scripts are read before the wizard saves the new one, so it is listed once.
			System.Collections.ArrayList scripts = uc_ws.WebSite.Scripts;
			if (!showScriptForm(script, uc_ws))
				return null;
			scripts.Add(script);
			string t = uc_PinEdit2.SCRIPT_SPAN.Replace("<<SCRIPT_ID>>", script.KeyTable.ToString("D10"));
			pinEdit.InsertHtml(t.Replace("<<SCRIPT_NAME>>", script.ScriptName));
			return script;
		}

		/// <summary>
		/// Reopens the wizard of a script already on the page with the choices kept in its
		/// ScriptData; on OK the script is saved. False when cancelled or not found.
		/// </summary>
		public static bool showScriptFormFor(int keyScript, PrinevikPinEditContainer uc_ws)
		{
			PrinevikDBScript script = null;
			if (uc_ws != null && uc_ws.WebSite != null)
				foreach (PrinevikDBScript s in uc_ws.WebSite.Scripts)
					if (s.KeyTable == keyScript)
						script = s;
			if (script == null)
				script = PrinevikDBScript.retrieveAForKey(keyScript);
			if (script == null)
				return false;
			return showScriptForm(script, uc_ws);
		}

		private static bool showScriptForm(PrinevikDBScript script, PrinevikPinEditContainer uc_ws)
		{
			PrinevikTemplateScript frm = getScriptForm(script.ScriptType);
			if (frm == null)
				return false;
			frm.Script = script;
			bool ok = frm.ShowDialog(uc_ws) == DialogResult.OK;
			if (ok)
			{
				script.ScriptText = frm.ScriptText;
				script.ScriptData = frm.ScriptData;
				script.save();
			}
			frm.Dispose();
			return ok;
		}

		private sealed class ScriptTypeMenuItem : MenuItem
		{
			private EnumScriptType scriptType;
			private PrinevikPinEditContainer uc_ws;
			private pinEditWinFormControl pinEdit;

			public ScriptTypeMenuItem(EnumScriptType scriptType, PrinevikPinEditContainer uc_ws, pinEditWinFormControl pinEdit)
			{
				this.scriptType = scriptType;
				this.uc_ws = uc_ws;
				this.pinEdit = pinEdit;
				this.Text = PrinevikDBScript.MenuText(scriptType);
				this.Click += new EventHandler(scriptMenu_Click);
			}

			private void scriptMenu_Click(object sender, EventArgs e)
			{
				try
				{
					createScript(scriptType, uc_ws, pinEdit);
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex.Message);
				}
			}
		}
	}
}
