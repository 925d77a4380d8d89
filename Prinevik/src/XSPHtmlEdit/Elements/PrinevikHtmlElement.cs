/*
 * Contract for an element dialog shown for an editor container with colour, font and size hints,
 * exposing ElementText.
 */
using System;
using System.Windows.Forms;

namespace Prinevik.XSPHtmlEdit.Elements {
    interface PrinevikHtmlElement {
        string ElementText { get; }
        DialogResult ShowDialog(PrinevikPinEditContainer uc_ws, String bgColor, String fontName, String fontSize, Object optionalParameters);
        void Dispose();
    }
}
