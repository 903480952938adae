/*
 * Defines private helper types for the read-only project service: an environment that the link
 * checker calls back into, which turns its callbacks into MCP progress notifications and
 * cancellation checks, plus records for bulk attribute input and for dependency-status and
 * internal-list results.
 */
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBusinessLogic.Webbing;

namespace NorvoFen.AutomationServer.ProjectRead;

/// <summary>
/// Read-only project inspection service for read-oriented MCP tools
/// </summary>
public sealed partial class ProjectReadService
{
    /// <summary>
    /// Both progress callbacks share one counter, so Progress rises across mixed calls; e.g. two
    /// ReportProgressSimple calls then one ReportProgress report 1, 2, 3, with one problem in the
    /// last message.
    /// </summary>
    private sealed class AutomationLinkCheckerEnvironment(
        IProgress<ModelContextProtocol.ProgressNotificationValue>? progress,
        CancellationToken cancellationToken) : NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.ILinkCheckerEnvironment
    {
        /// <summary>
        /// An expression-bodied property, so the token is converted again on every access rather
        /// than cached.
        /// </summary>
        public Cancelable Cancelable => NorvoFen.CommonInterfaces.CancelHelper.ToCancelable(cancellationToken);

        /// <summary>
        /// Always hands the callback a null proxy.
        /// </summary>
        public async Task DoProxyProtect(Func<System.Net.IWebProxy?, Task> methodToProtect)
        {
            // Checks cancellation before and after the awaited work, so a cancel that arrives
            // while it runs still surfaces once it returns.
            cancellationToken.ThrowIfCancellationRequested();
            await methodToProtect(null).ConfigureAwait(false);
            cancellationToken.ThrowIfCancellationRequested();
        }

        public void ReportProgressSimple(string text)
        {
            cancellationToken.ThrowIfCancellationRequested();
            // Interlocked gives concurrent calls distinct, increasing values; with no progress
            // sink the counter still advances.
            var current = Interlocked.Increment(ref this._progressCounter);
            // A blank or whitespace text is replaced by a fixed German default message.
            progress?.Report(new()
            {
                Progress = current,
                Message = string.IsNullOrWhiteSpace(text) ? "Linkprüfung läuft." : text,
            });
        }

        public void ReportProgress(NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.ProgressInfo progressInfo)
        {
            cancellationToken.ThrowIfCancellationRequested();
            var current = Interlocked.Increment(ref this._progressCounter);
            // Incremented on every ReportProgress call, whatever the ProgressInfo holds, so the
            // message counts these calls.
            var issueCurrent = Interlocked.Increment(ref this._issueCounter);
            progress?.Report(new()
            {
                Progress = current,
                Message = string.IsNullOrWhiteSpace(progressInfo?.Description)
                    ? $"Linkprüfung: {issueCurrent} Problem(e) gefunden."
                    : $"Linkprüfung: {issueCurrent} Problem(e), zuletzt {progressInfo.Description}",
            });
        }

        private int _progressCounter;
        private int _issueCounter;
    }

    /// <summary>
    /// Accepts snake_case and camelCase keys for page id, category name and UI name as separate
    /// properties; BulkAttributeInputRow holds one value for each.
    /// </summary>
    private sealed record BulkAttributeInputPayload(
        [property: System.Text.Json.Serialization.JsonPropertyName("scope")] string? Scope,
        [property: System.Text.Json.Serialization.JsonPropertyName("name")] string? Name,
        [property: System.Text.Json.Serialization.JsonPropertyName("value")] string? Value,
        [property: System.Text.Json.Serialization.JsonPropertyName("page_id")] int? PageId,
        [property: System.Text.Json.Serialization.JsonPropertyName("pageId")] int? PageIdCamel,
        [property: System.Text.Json.Serialization.JsonPropertyName("category_name")] string? CategoryName,
        [property: System.Text.Json.Serialization.JsonPropertyName("categoryName")] string? CategoryNameCamel,
        [property: System.Text.Json.Serialization.JsonPropertyName("ui_name")] string? UiName,
        [property: System.Text.Json.Serialization.JsonPropertyName("uiName")] string? UiNameCamel,
        [property: System.Text.Json.Serialization.JsonPropertyName("entail")] bool? Entail);

    private sealed partial record BulkAttributeInputRow(
        int RowNumber,
        string? Scope,
        string? Name,
        string? Value,
        int? PageId,
        string? CategoryName,
        string? UiName,
        bool? Entail,
        IReadOnlyList<string> Errors);

    private sealed partial record ProjectDependencyStatusInspection(
        ProjectDependencyStatusSummaryInfo Summary,
        ProjectDependencyLayoutInfo CurrentLayout,
        ProjectDependencyLayoutInfo SharedLayout,
        IReadOnlyList<ProjectDependencyWidgetInfo> ReturnedWidgets);

    /// <summary>
    /// Carries the summary info lists next to the runtime objects they describe.
    /// </summary>
    private sealed record InternalListsSnapshot(
        ProjectInfo Project,
        InternalListsSummaryInfo Summary,
        IReadOnlyList<PublishInternalJobInfo> PublishJobs,
        IReadOnlyList<RenderInternalJobInfo> RenderJobs,
        IReadOnlyList<DirtyPageInfo> DirtyPages,
        IReadOnlyList<NorvoFen.RuntimeBusinessLogic.Publishing.PublishFileOperationJobInfo> PublishJobObjects,
        IReadOnlyList<NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations.RenderFileOperationJobInfo> RenderJobObjects,
        IReadOnlyList<NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage> DirtyPageObjects);
}
