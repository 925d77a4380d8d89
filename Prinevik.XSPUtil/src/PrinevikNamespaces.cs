// Namespaces that other parts import and take nothing from. A namespace is only seen by another
// assembly when a type is declared in it, hence one internal type each.

namespace Prinevik.XSPUtil.Data
{
	internal sealed class NamespaceMarker
	{
	}
}

namespace Prinevik.XSPUtil.Drawing
{
	internal sealed class NamespaceMarker
	{
	}
}
