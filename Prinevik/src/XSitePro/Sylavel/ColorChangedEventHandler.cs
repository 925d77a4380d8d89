/*
 * Handler signature taking the sender and a ColorChangedEventArgs.
 */
namespace Prinevik.XSitePro.Sylavel {
    public delegate void ColorChangedEventHandler(object sender, ColorChangedEventArgs e);
}
