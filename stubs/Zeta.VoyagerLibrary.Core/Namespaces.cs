// Stand-in for namespaces of the maker's Zeta.VoyagerLibrary.Core that files in this tree import
// without using a type from them: each holds only an internal marker that makes the namespace exist.
namespace Zeta.VoyagerLibrary.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Base.Collections
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Base.Drawing
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Base.DynamicClassCreation
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Base.Jacobs
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Base.Logging
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Base.Logging.Exceptionss
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Base.Logging.MemoryLoggers
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Basic
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.Base
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.Collections
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.Data
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.DateAndTime
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.DevExpress
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.DevExpress.DevExpressSqLiteAdapter
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.ExtensionMethods
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.File
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.Formatters
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.Headings
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.IO.Compression.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.Misc
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.ObjectModel
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.Sys
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.Text
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.WebBrowser
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.Y2023
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Common.Y2024
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Components
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Contracts
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Controls
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.DataModel
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.DataModel.System.PredefinedValues
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.DebugTools
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Debugging
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Diagnostics
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Encodings
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Encryption
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Equitation.Inventory
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.EventsSupport.Miscellaneous
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Exceptions
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Globalization
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Gui
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.IO
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.IO.Archiving
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Interfaces
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Internationalization.AutoKeyTranslation
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Json
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Mapping
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.OperationSystem
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Queries
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Reflection
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Releasing
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Reporting
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Results
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.SQLite
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Sys
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Text
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Time
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Application
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Base
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Collections
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.DataDefintion
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Diagnostics
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Helpers
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.HierarchicalJsonPersistance
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.IO
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Jobs.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Miscellaneous
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Progress
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Security
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Serialization
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Settings
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Storage.Persistence
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Tools
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Tools.Zsp
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.TreeListExtended.Items.Tasks
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Types
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.Utils
{
    internal static class NamespaceMarker
    {
    }
}

namespace Zeta.VoyagerLibrary.Core.VariousTextFormatParser
{
    internal static class NamespaceMarker
    {
    }
}
