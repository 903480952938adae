// Namespaces of the shop that the main program (022) imports without using a type from them: each
// holds only an internal marker that makes the namespace exist.
namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Presentation
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shop.Controllers.ManyToMany
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shop.Elements.Articles
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shop.Operations
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shop.Constants
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shop.Services.Primary
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shop.BusinessLogic
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Projections
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shop.Models.Options
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shops.Access
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shops.Business.BusinessLogic
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shops.Business.Publishing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shops.Database.AttributeSets
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shops.Database.Business
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shop.Rendering.FileOperations
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Shop.SingleRendering
{
    internal static class NamespaceMarker
    {
    }
}
