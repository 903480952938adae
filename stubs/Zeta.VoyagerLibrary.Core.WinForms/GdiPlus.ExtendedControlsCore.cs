// Stand-in for the namespace Zeta.VoyagerLibrary.Core.WinForms.GdiPlus of the maker's library (GDI+
// helpers): 029's layout selection hit testing imports it (as Ralvenor.Latest...GdiPlus) without
// using a type from it, so it holds only an internal marker that makes the namespace exist.
namespace Zeta.VoyagerLibrary.Core.WinForms.GdiPlus
{
    internal static class NamespaceMarker
    {
    }
}
