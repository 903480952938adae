// Namespaces of 037 that the programs' files import (010 AutomationServer, 022 Main) without using a
// type from them: each holds only an internal marker that makes the namespace exist (Core.Helper also makes Core).
namespace NorvoFen.RuntimeBusinessLogic.Licensing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Logging
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Configuration
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Projects
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Core.Helper
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Localization
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Pages
{
    internal static class NamespaceMarker
    {
    }
}
