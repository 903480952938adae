// Stand-in for the namespace Zeta.VoyagerLibrary.Core.WinForms of the maker's library: files in
// this tree import it without using a type from it; the marker makes the namespace exist.
namespace Zeta.VoyagerLibrary.Core.WinForms
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.Base
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.ButtonTools
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.Common.Controls
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.ConstructCollections
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.Dialogs
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.Forms
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.GeneralWindowSupport
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.Legacy.Dialogs.Email
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.Legacy.Dialogs.Misc
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.Legacy.Dialogs.Progress
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.Legacy.Dialogs.SaveFile
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.Legacy.Dialogs.Selection
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.Legacy.Dialogs.TimeRecorder
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.MessageBoxExtensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.Printing
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.Scanner
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.UserControls
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.WinForms.Winforms.EditForms.PreviewerControls.MediaControls
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.WinForms.GuiHelper
{
    internal static class NamespaceMarker
    {
    }
}
