// Namespaces of the hosting client that the main program (022) imports without using a type from them:
// each holds only an internal marker that makes the namespace exist.
namespace TordaLor.ClientRuntime.IO.Accessing
{
    internal static class NamespaceMarker
    {
    }
}

namespace TordaLor.Interface
{
    internal static class NamespaceMarker
    {
    }
}
