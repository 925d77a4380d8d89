// A namespace that frmHtmlElementARROW imports and takes nothing from; declaring it lets the import
// resolve.

namespace Prinevik.XSitePro.Server
{
}
