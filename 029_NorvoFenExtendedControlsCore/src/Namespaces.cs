// Namespaces of this library that files import without using a type from them (their types
// went elsewhere or were never needed here): each holds only an internal marker that makes the
// namespace exist.
namespace NorvoFen.ExtendedControls.Core.Appearance
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.ExtendedControls.Core.Controls.Implementation.XtraScrollableControl
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.ExtendedControls.Core.DllHandling
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.ExtendedControls.Core.ExtendedDevExpress.Frontend
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.ExtendedControls.Core.Forms.Transitions
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.ExtendedControls.Core.General.CommonExtensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.ExtendedControls.Core.General.HighDpiHelper.Scaler
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.ExtendedControls.Core.Skinning.ComboBoxSimple
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomListView
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomSvgElements
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.ExtendedControls.Core.Skinning.Interfaces
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Backend
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.ExtendedControls.Core.Translation
{
    internal static class NamespaceMarker
    {
    }
}
