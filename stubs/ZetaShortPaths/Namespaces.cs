// Stand-in for the sub-namespaces ZetaShortPaths.Extensions and ZetaShortPaths.Encoding of the
// maker's path library: files in this tree import them without using a type from them, so each
// holds only an internal marker that makes the namespace exist.
namespace ZetaShortPaths.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace ZetaShortPaths.Encoding
{
    internal static class NamespaceMarker
    {
    }
}
