// The namespaces that the main program (022) imports with a `using` line and takes no type from (the
// decompiled files keep the imports of the whole product): declared here so that those lines compile.

namespace NorvoFen.CommonInterfaces.Architecture.ContextInterfaces { internal static class NamespaceMarker { } }
namespace NorvoFen.CommonInterfaces.Interface { internal static class NamespaceMarker { } }
namespace NorvoFen.CommonInterfaces.Interface.Frontend { internal static class NamespaceMarker { } }
namespace NorvoFen.CommonInterfaces.Licensing { internal static class NamespaceMarker { } }
namespace NorvoFen.CommonInterfaces.Logging { internal static class NamespaceMarker { } }
namespace NorvoFen.CommonInterfaces.Panels { internal static class NamespaceMarker { } }
namespace NorvoFen.CommonInterfaces.SubSystems { internal static class NamespaceMarker { } }
