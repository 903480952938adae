// The namespaces that the main program (022) imports with a `using` line and takes no type from (the
// decompiled files keep the imports of the whole product): declared here so that those lines compile.

namespace NorvoFen.RuntimeGui.CommonDialogs { internal static class NamespaceMarker { } }
namespace NorvoFen.RuntimeGui.EventHandlers { internal static class NamespaceMarker { } }
namespace NorvoFen.RuntimeGui.ExtendedGrid { internal static class NamespaceMarker { } }
namespace NorvoFen.RuntimeGui.Helpers { internal static class NamespaceMarker { } }
namespace NorvoFen.RuntimeGui.Media { internal static class NamespaceMarker { } }
namespace NorvoFen.RuntimeGui.MiscControls.DropdownsForColors.Combined2 { internal static class NamespaceMarker { } }
namespace NorvoFen.RuntimeGui.Threading { internal static class NamespaceMarker { } }
namespace NorvoFen.RuntimeGui.WinForms { internal static class NamespaceMarker { } }
namespace NorvoFen.RuntimeGui.Workers { internal static class NamespaceMarker { } }
