// Namespaces of the backend runtime that the main program (022) imports without using a type from them:
// each holds only an internal marker that makes the namespace exist (ArgumentFolders.Browsing also makes ArgumentFolders).
namespace NorvoFen.BackendRuntime.Code
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.BackendRuntime.BusinessLogic.Webbing.Assets
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.BackendRuntime.ArgumentFolders.Browsing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.BackendRuntime.Backup
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.BackendRuntime.Webbing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.BackendRuntime.Base
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.BackendRuntime.Communication
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.BackendRuntime.IO
{
    internal static class NamespaceMarker
    {
    }
}
