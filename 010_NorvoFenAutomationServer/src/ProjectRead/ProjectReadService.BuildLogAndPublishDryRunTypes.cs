/*
 * Nested helper types used while building or dry-running a publish of a project for an automation
 * request. AutomationBuildLogTarget is the hub: it receives the render, log and exception
 * callbacks, keeps up to 200 deduplicated log entries, counts warnings and errors, and forwards
 * throttled progress notifications to the request's IProgress. Each of its callbacks checks the
 * request's cancellation token, so cancelling the request raises OperationCanceledException inside
 * the build. The remaining types supply build parameters, run web requests without a proxy, and
 * carry publish dry-run and dependency-status data.
 */
using System.Text.Json;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Threading;
using ModelContextProtocol;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.BackendRuntime;
using NorvoFen.CommonInterfaces;
using LogLevel = NorvoFen.CommonInterfaces.LogLevel;
using NorvoFen.RuntimeBase.Logging;
using SyvaZa;
using CommonTools = Zeta.VoyagerLibrary.Core.Tools.Tools;
using NorvoFen.Data;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Rendering;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.InputOutputContexts;
using NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    private sealed class AutomationBuildParameterInfo(
        WebProject webProject,
        StoreInformation storeInformation,
        bool isRebuild)
        : BuildParameterInfo(
            webProject,
            storeInformation,
            isRebuild,
            new NormalRenderingInputOutputContexts(webProject))
    {
        /// <summary>
        /// Forwards the overridden asynchronous visibility hook to the static
        /// BuildParameterInfo.DoCheckAndSetVisibilities with the same manager and mode.
        /// </summary>
        protected override void DoAsyncCheckAndSetVisibilities(
            WebDependencyManager mgr,
            CheckAndSetVisibilityMode visibilityMode)
            => BuildParameterInfo.DoCheckAndSetVisibilities(mgr, visibilityMode);
    }

    private sealed class AutomationBuildLogTarget(
        IProgress<ProgressNotificationValue>? modelContextProgress = null,
        CancellationToken requestCancellationToken = default,
        string? operationName = null)
        : IRenderGui, IProgressLogTarget, IExceptionHandler
    {
        /// <summary>
        /// Caps _entries; once it is reached, Add drops the oldest entry before appending, so a
        /// long build keeps only its latest 200 lines.
        /// </summary>
        private const int MaximumLogEntryCount = 200;

        /// <summary>
        /// Non-forced progress reports that arrive within this interval of the last sent report are
        /// dropped; forced reports ignore it.
        /// </summary>
        private static readonly TimeSpan MinimumProgressReportInterval = TimeSpan.FromMilliseconds(750);
        private readonly List<BuildLogEntryInfo> _entries = [];
        private readonly IProgress<ProgressNotificationValue>? _progress = modelContextProgress;
        private readonly CancellationToken _cancellationToken = requestCancellationToken;
        private readonly string? _operationName = operationName;
        private string? _lastProgressMessage;
        /// <summary>
        /// Starting at MinValue makes the first report always pass the interval check.
        /// </summary>
        private DateTime _lastProgressReportUtc = DateTime.MinValue;
        /// <summary>
        /// Stays null until the renderer sets PageCount, so progress notifications carry no Total
        /// before then.
        /// </summary>
        private int? _pageCount;

        public int ProcessedPageCount { get; private set; }

        public int WarningCount { get; private set; }

        public int ErrorCount { get; private set; }

        public string? ProgressText { get; private set; }

        IExceptionHandler IGuiServices.ExceptionHandler => this;

        Cancelable IRenderGui.Cancelable => null!;

        int IRenderGui.PageCount
        {
            set
            {
                // The stored total is clamped to zero or more, while the logged message shows the
                // raw value.
                _pageCount = Math.Max(0, value);
                string message = $"Seiten gesamt: {value}";
                Add("progress", message);
                ReportProgress(message, force: true);
            }
        }

        IProgressLogTargetUser IProgressLogTarget.User
        {
            get => null!;
            set => _ = value;
        }

        bool ILogTarget.AutoBreak
        {
            set => _ = value;
        }

        void IGuiServices.CheckAsyncStopProcessing()
        {
            _cancellationToken.ThrowIfCancellationRequested();
        }

        /// <summary>
        /// Counts and logs the failure, then throws the same exception again so the caller's build
        /// stops; a null exception is only logged with a default text.
        /// </summary>
        void IExceptionHandler.ShowException(Exception exception)
        {
            ErrorCount++;
            Add("error", exception?.Message ?? "Unbekannter Fehler.");

            if (exception is not null)
                throw exception;
        }

        /// <summary>
        /// With a known positive total the message reads as page x of y, for example page 3 of 10;
        /// otherwise it reports only the running count.
        /// </summary>
        void IRenderGui.IncPage()
        {
            ProcessedPageCount++;
            string message = _pageCount is > 0
                ? $"Seite {ProcessedPageCount} von {_pageCount.Value} verarbeitet."
                : $"{ProcessedPageCount} Elemente verarbeitet.";
            ReportProgress(message, force: true);
        }

        void IRenderGui.NotifyUploaded(long fileSize, TimeSpan duration)
        {
            string message = $"{fileSize} Bytes verarbeitet in {duration.TotalMilliseconds:0} ms.";
            Add("progress", message);
            ReportProgress(message, force: false);
        }

        void IProgressLogTarget.CheckAsyncStopProcessing()
        {
            _cancellationToken.ThrowIfCancellationRequested();
        }

        void IProgressLogTarget.SetProgressText(string text)
        {
            SetProgress(text);
        }

        void IProgressLogTarget.SetCompleteProgressText(string text)
        {
            SetProgress(text);
        }

        void ILogTarget.Log(string text)
        {
            Add("info", text);
        }

        /// <summary>
        /// The level is ignored, so every message from this overload is stored at info level.
        /// </summary>
        void ILogTarget.Log(LogLevel level, string text)
        {
            Add("info", text);
        }

        void ILogTarget.LogError(string text)
        {
            ErrorCount++;
            Add("error", text);
        }

        void ILogTarget.LogError(LogLevel level, string text)
        {
            ErrorCount++;
            Add("error", text);
        }

        void ILogTarget.LogWarning(string text)
        {
            WarningCount++;
            Add("warning", text);
        }

        void ILogTarget.LogWarning(LogLevel level, string text)
        {
            WarningCount++;
            Add("warning", text);
        }

        void ILogTarget.WriteLogToFile()
        {
        }

        /// <summary>
        /// Ignores the requested level and returns the message of the newest entry of any level, or
        /// null when nothing has been logged.
        /// </summary>
        string? ILogTarget.GetPrevLogMessage(LogLevel level)
        {
            return _entries.LastOrDefault()?.Message;
        }

        /// <summary>
        /// Returns an array copy, so callers get a snapshot that later log calls do not change.
        /// </summary>
        public IReadOnlyList<BuildLogEntryInfo> GetExcerpt()
        {
            return _entries.ToArray();
        }

        public void AddException(Exception exception)
        {
            ErrorCount++;
            Add("error", FormatExceptionForAutomationLog(exception));
        }

        /// <summary>
        /// Without an interpreter exception the plain ToString text is used; otherwise script file,
        /// line and source line are appended. The parts are separated by blank lines.
        /// </summary>
        private static string FormatExceptionForAutomationLog(Exception exception)
        {
            InterpreterException? interpreterException = GetInnermostInterpreterException(exception);
            if (interpreterException is null)
                return exception.ToString();

            List<string> parts = [exception.ToString()];
            if (!string.IsNullOrWhiteSpace(interpreterException.SourceFilePath))
                parts.Add($"Script-Datei: {interpreterException.SourceFilePath}");

            if (interpreterException.LineNumber >= 0)
                parts.Add($"Script-Zeile: {interpreterException.LineNumber + 1}, Spalte: {interpreterException.ColumnNumber + 1}");

            if (!string.IsNullOrWhiteSpace(interpreterException.SourceLine))
                parts.Add($"Quellzeile: {interpreterException.SourceLine}");

            return string.Join(Environment.NewLine + Environment.NewLine, parts);
        }

        /// <summary>
        /// Walks the whole InnerException chain and overwrites the match each time, so the deepest
        /// InterpreterException is returned, or null if none occurs.
        /// </summary>
        private static InterpreterException? GetInnermostInterpreterException(Exception exception)
        {
            InterpreterException? interpreterException = null;
            Exception? current = exception;

            while (current is not null)
            {
                if (current is InterpreterException typedInterpreterException)
                    interpreterException = typedInterpreterException;

                current = current.InnerException;
            }

            return interpreterException;
        }

        /// <summary>
        /// Null or blank text is ignored and leaves the current ProgressText unchanged; otherwise
        /// the trimmed text becomes ProgressText, is logged and reported without forcing.
        /// </summary>
        private void SetProgress(string text)
        {
            string progressText = text?.Trim() ?? string.Empty;
            if (string.IsNullOrWhiteSpace(progressText))
                return;

            ProgressText = progressText;
            Add("progress", progressText);
            ReportProgress(progressText, force: false);
        }

        private void Add(string level, string message)
        {
            // The cancellation check comes before the blank check, so even an ignored message
            // aborts a cancelled request.
            _cancellationToken.ThrowIfCancellationRequested();
            if (string.IsNullOrWhiteSpace(message))
                return;

            string normalizedMessage = message.Trim();
            var previous = _entries.LastOrDefault();
            // Skips an entry identical to the previous one; the level is compared ignoring case,
            // the trimmed message exactly. Repeats separated by another entry are still kept.
            if (previous is not null &&
                previous.Level.Equals(level, StringComparison.OrdinalIgnoreCase) &&
                previous.Message.Equals(normalizedMessage, StringComparison.Ordinal))
            {
                return;
            }

            if (_entries.Count >= MaximumLogEntryCount)
                _entries.RemoveAt(0);

            _entries.Add(new BuildLogEntryInfo(level, normalizedMessage));
        }

        private void ReportProgress(string? message, bool force = false)
        {
            // Without a progress sink nothing is reported and no cancellation check happens here.
            if (_progress is null)
                return;

            _cancellationToken.ThrowIfCancellationRequested();
            string? normalized = message?.Trim();
            // A blank message falls back to the last stored ProgressText, which may itself be
            // null.
            if (string.IsNullOrWhiteSpace(normalized))
                normalized = ProgressText;

            // Prefixes the operation name unless the text already starts with it, so with the name
            // Build the text Done becomes Build: Done, and Build: Done stays unchanged.
            if (!string.IsNullOrWhiteSpace(_operationName)
                && !string.IsNullOrWhiteSpace(normalized)
                && !normalized.StartsWith(_operationName + ":", StringComparison.Ordinal))
            {
                normalized = _operationName + ": " + normalized;
            }

            DateTime utcNow = DateTime.UtcNow;
            // Suppresses a repeat of the last message inside the interval when the report is not
            // forced.
            if (!force
                && string.Equals(_lastProgressMessage, normalized, StringComparison.Ordinal)
                && utcNow - _lastProgressReportUtc < MinimumProgressReportInterval)
            {
                return;
            }

            // Also suppresses any other non-forced report inside the interval; for example, after
            // a report at 0 ms a non-forced one at 500 ms is dropped and one at 800 ms is sent.
            if (!force && utcNow - _lastProgressReportUtc < MinimumProgressReportInterval)
                return;

            _lastProgressMessage = normalized;
            _lastProgressReportUtc = utcNow;
            // Progress is the processed page count and Total the page count set by the renderer,
            // so clients can show page-based progress.
            _progress.Report(new ProgressNotificationValue
            {
                Progress = ProcessedPageCount,
                Total = _pageCount,
                Message = normalized,
            });
        }
    }
    /// <summary>
    /// Supplies no proxy and runs each protected web request directly on the calling thread.
    /// </summary>
    private sealed class AutomationPublishingWebRequestAbstractor : IWebRequestAbstractor
    {
        public IWebProxy WebProxy => null!;

        public void DoProxyProtect(ProxyProtecteeDelegate protectee)
        {
            protectee();
        }
    }

    private sealed record PublishDryRunSourceInfo(string State, long? SizeBytes);

    private sealed partial record PublishDryRunJobEnvelope(
        string Category,
        long Id,
        string OperationType,
        string? RelativePath,
        string? AbsolutePath,
        DateTime? DateUtc,
        string OriginalType,
        int OriginalId,
        int OriginalSubType,
        int ProjectFolderId,
        string? UserReadableName,
        string? ImageCompressionType,
        bool IsPublishingAsset,
        bool IsShopJob,
        bool IsServerBackendJob,
        bool IsWebFontJob);

    private sealed partial record ProjectDependencyStatusInspection
    {
        public ProjectDependencyLayoutInfo SharedLayout { get; init; }

        public IReadOnlyList<ProjectDependencyWidgetInfo> ReturnedWidgets { get; init; }

        /// <summary>
        /// Allows positional deconstruction in this order: summary, current layout, shared layout,
        /// returned widgets, for example var (summary, current, shared, widgets) = inspection.
        /// </summary>
        public void Deconstruct(
            out ProjectDependencyStatusSummaryInfo Summary,
            out ProjectDependencyLayoutInfo CurrentLayout,
            out ProjectDependencyLayoutInfo SharedLayout,
            out IReadOnlyList<ProjectDependencyWidgetInfo> ReturnedWidgets)
        {
            Summary = this.Summary;
            CurrentLayout = this.CurrentLayout;
            SharedLayout = this.SharedLayout;
            ReturnedWidgets = this.ReturnedWidgets;
        }
    }
}
