/*
 * Date format choices for template scripts, plus the contract for a script dialog that takes an
 * editor host and a script entity and exposes script text and data.
 */
using System.Windows.Forms;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPHtmlEdit.Templates {
    enum EnumDateScriptFormat {
        MM_dd_yyyy,
        MM__dd__yyyy,
        MMM_dd_yyyy,
        MMMM_dd_yyyy,
        dd_MMM_yyyy,
        dd__MM__yyyy,
        dd_MM_yyyy,
        dd_MMMM_yyyy,
        MM_dd_yy,
        MM__dd__yy,
        MMM_dd_yy,
        MMMM_dd_yy,
        dd_MMM_yy,
        dd__MM__yy,
        dd_MM_yy,
        dd_MMMM_yy,
        MM_yy,
        MMM_yy,
        MMMM_yy,
        MM_yyyy,
        MMM_yyyy,
        MMMM_yyyy
    }
    /// <summary>
    /// ScriptText and ScriptData are read-only, while Script can only be set, so the entity passed
    /// in cannot be read back through this contract.
    /// </summary>
    interface PrinevikTemplateScript {
        string ScriptText { get; }
        string ScriptData { get; }
        PrinevikDBScript Script { set; }
        DialogResult ShowDialog(PrinevikPinEditContainer uc_ws);
        void Dispose();
    }
}
