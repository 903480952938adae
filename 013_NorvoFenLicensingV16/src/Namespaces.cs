// Namespaces of the licensing that the main program (022) imports without using a type from them:
// each holds only an internal marker that makes the namespace exist.
namespace NorvoFen.LicensingV16.Definitions
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.LicensingV16.License
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.LicensingV16.LowLevelWin
{
    internal static class NamespaceMarker
    {
    }
}
