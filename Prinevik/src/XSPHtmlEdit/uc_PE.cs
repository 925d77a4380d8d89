/*
 * Editor contract: reload, an image-added notification, and access to its context handler and
 * pinEdit control.
 */
using Solberix.Components.Desktop.pinEdit;

namespace Prinevik.XSPHtmlEdit {
    public interface uc_PE {
        void reload();
        void ImageAddedX();
        PrinevikHtmlContextHandler ContextHandler { get; }
        pinEditWinFormControl PinEdit { get; }
    }
}
