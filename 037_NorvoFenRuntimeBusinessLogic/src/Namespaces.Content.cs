// Namespaces of 037's content, asset and canvas areas that 022 Main imports without using a type from them
// (or only types not written yet): each holds only an internal marker that makes the namespace exist.

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Graphical.Conversion
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Graphical.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Actions.AfterInsert
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Actions.DragDrop.Local
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Core.CursorPositions
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Core.Information
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Assets.Installing.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Assets.Installing.Details
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Bodies.MainNext.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Bodies.StaticNext
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Paragraphs.ParagraphHandling.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Paragraphs.ParagraphInserting.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.InsertContainers.Management
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.CommonInterfaces
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.Done
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.Entities
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.HyperLinks
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.PlainText
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.References.Columns.Containers.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.References.Containers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.References.Paragraphs
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Move.Execution.WebArticles
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Paste.Execution.ContainerMode
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Paste.Execution.WebArticles
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.SelectionActions.Containers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.SelectionActions.Functionality
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.SelectionActions.Ranges
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.SelectionActions.WebArticles
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Undo.Execution.HistoryStacks.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.WholeMode
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Bodies
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.BodyIntern.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Constants
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Containers
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Lists.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Paragraphs
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Templates
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Units
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Articles
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Causes.Base
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Errors
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.FavoriteFiles
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.FavoriteIcons
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.FavoriteImages
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Folders
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Fonts
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.HavingParts
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Icons
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Base
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.ModelValues
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Maps.Base
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Media
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.NotFound
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.WebProjects
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.AssetsFileSystem
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Areas.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.ContentAdapting
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Contents
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.ContentParts
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Export.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.ExportImport
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Fonts
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Downloading
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.Tools
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Marking
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Others
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.SortIndices
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.MarginBorder
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Select
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TimePlan
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Standards.ImageSelect
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Utilities.Extensions
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Backlinks
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Columns.Operations.Splitting
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Constants.Constants.Primary
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Constants.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.ArticlePlacement
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Canonical.Attributes
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Canonical.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Symlinks
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Contexts.Execution
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Contexts.Positioning.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Contexts.Source.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Contexts.Sourcing.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Contexts.Tracing.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Copying.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.Constants
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.Parsing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.ParticipantDefinitions
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.ParticipantFilters
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.ParticipantList.Filters
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.ParticipantList.Sortings
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.ParticipantSortings
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.EndPositions.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Existences.Symbols
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Files.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Generic.Values
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Navigation
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Lighting
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.ParagraphColumnFilters.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Symlinks
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Usage
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Extern
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.ParagraphFilters.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Range
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.ReferencedParagraphs.Core
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.SortIndices
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Symlinks
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Shops
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Sorting.SortIndices
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Common
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.ParagraphColumnIdComputing
{
    internal static class NamespaceMarker
    {
    }
}

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Templates.Core
{
    internal static class NamespaceMarker
    {
    }
}
