/*
 * Holds the shared vocabulary of ProjectReadService: string constants for kind and action values,
 * small enums for list, write and build scopes, and two structs that carry values.
 * LinkedProjectUpgradeScope.PerformUpgrade passes its stored environment and progress context to
 * the service's static linked-project upgrade routine, so a caller supplies only the upgrade
 * information.
 */
using System.Runtime.InteropServices;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using ModelContextProtocol;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Bundles an optional progress sink with a cancellation token so both can be handed around as
    /// one value.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    private struct ProgressContext
    {
        /// <summary>
        /// May be null; it is passed on unchanged to the upgrade routine.
        /// </summary>
        public IProgress<ProgressNotificationValue>? progress;
        public CancellationToken cancellationToken;
    }
    private sealed partial class LinkedProjectUpgradeScope
    {
        internal WebProjectUpgradePerformResult PerformUpgrade(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create.UpgradeWithLinkedDllInformation information)
        {
            // Reads the progress and token that progressContext holds at call time; a default
            // context gives null progress and CancellationToken.None. The routine's result is
            // returned without change.
            return ProjectReadService.PerformLinkedProjectUpgrade(information, environment, progressContext.progress, progressContext.cancellationToken);
        }
    }
    private static class ArticleWidgetModelKinds
    {
        public const string SingleImage = "single_image";
        public const string ImageAlbum = "image_album";
        public const string SlidingPageHeader = "sliding_page_header";
        public const string Tabs = "tabs";
        public const string HtmlForm = "html_form";
        public const string FieldForm = "field_form";
        public const string RawUnsupported = "raw_unsupported";
    }

    private static class ArticleWidgetValueKinds
    {
        public const string String = "string";
        public const string Html = "html";
        public const string Bool = "bool";
        public const string BoolOneZero = "bool_1_0";
        public const string Int = "int";
        public const string Choice = "choice";
        public const string Url = "url";
        public const string Color = "color";
        public const string ImageOid = "image_oid";
        public const string AlbumOid = "album_oid";
    }

    private enum ArticleTextSemanticSlot
    {
        Headline,
        Body,
        Summary,
        ButtonText
    }
    private enum AutomationAttributeListScope
    {
        All,
        Global,
        Page
    }

    private enum AutomationAttributeWriteScope
    {
        Global,
        Page
    }

    private enum AutomationBuildMode
    {
        Modified,
        All
    }

    /// <summary>
    /// Strings naming the outcome for one attribute in a bulk operation: create, update, no change
    /// or error.
    /// </summary>
    private static class BulkAttributeAction
    {
        public const string Create = "create";
        public const string Update = "update";
        public const string NoChange = "no_change";
        public const string Error = "error";
    }

    private enum InternalListsScope
    {
        All,
        Publish,
        Render,
        Pages
    }

    private static class PublishDryRunJobCategory
    {
        public const string Page = "page";
        public const string NonPage = "non_page";
    }

    private static class PublishDryRunSourceState
    {
        public const string File = "file";
        public const string Directory = "directory";
        public const string Missing = "missing";
        public const string Unknown = "unknown";
    }

    [StructLayout(LayoutKind.Auto)]
    private struct HeaderCounts
    {
        /// <summary>
        /// Keyed by string; the field is null by default, so readers must check it before use.
        /// </summary>
        public Dictionary<string, int>? headers;
    }
}
