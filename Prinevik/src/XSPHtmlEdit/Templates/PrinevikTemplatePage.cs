/*
 * Contract for a page template dialog that takes an editor host, is shown modally with an owner,
 * and exposes Html and PageName.
 */
using System.Windows.Forms;

namespace Prinevik.XSPHtmlEdit.Templates {
    public interface PrinevikTemplatePage {
        string Html { get; }
        string PageName { get; set; }
        PrinevikPinEditContainer Uc_Ws { set; }
        DialogResult ShowDialog(IWin32Window owner);
        void Dispose();
    }
}
