/*
 * Editor host contract: acts as dialog owner through IWin32Window, adds images, refreshes the
 * header graphic and file lists, and exposes its website.
 */
using System.Windows.Forms;
using Prinevik.XSPData.Entity;

namespace Prinevik.XSPHtmlEdit {
    public interface PrinevikPinEditContainer : IWin32Window {
        void addImage(string filePath, bool overwrite);
        object addAnImage(object oldFilename);
        void updateCboHeaderGraphic();
        void updateFileList(string selectedPath);
        PrinevikDBWebSite WebSite { get; }
    }
}
