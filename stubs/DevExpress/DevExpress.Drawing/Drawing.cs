// Stand-in for DevExpress.Drawing: the callers only import the namespace, so it holds one internal marker.
namespace DevExpress.Drawing
{
    internal static class NamespaceMarker { }
}
