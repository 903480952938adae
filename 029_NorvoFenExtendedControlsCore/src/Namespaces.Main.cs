// The namespaces that the main program (022) imports with a `using` line and takes no type from (the
// decompiled files keep the imports of the whole product): declared here so that those lines compile.

namespace NorvoFen.ExtendedControls.Dialogs { internal static class NamespaceMarker { } }
