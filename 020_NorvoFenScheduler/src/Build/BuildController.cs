/*
 * Runs headless builds and publishes for a WebProject given at construction, instead of reading
 * the host's project on each call. Each method creates and configures a parameter object per call
 * and hands it to a RenderEngine made by CreateContext; the publish methods then run a
 * PublishEngineManager and dispose it. The single-page and developer-mode methods call the
 * synchronous Process and block until rendering ends. The publish methods are asynchronous and
 * pass a CancellationToken through. The class passes itself in as the GUI, and its interface
 * members only write text to LogAndTraceHelper and the console.
 */
#nullable disable

using System;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.RuntimeBase.Logging;
using NorvoFen.RuntimeBusinessLogic.BuildPublish;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Persistance;
using NorvoFen.RuntimeBusinessLogic.Preview;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.CommonInterfaces;
using NorvoFen.Scheduler.App;
using NorvoFen.Scheduler.AppHost;

namespace NorvoFen.Scheduler.Build
{
    /// <summary>
    /// Headless implementation of the IGui interfaces for the build controller.
    /// No UI operations are performed; all messages are written to the log and the console.
    /// </summary>
    internal class BuildController :
        IRenderGui,
        IProgressLogTarget,
        NorvoFen.CommonInterfaces.ILogTarget,
        IGuiServices,
        IPublishEvents
    {
        /// <summary>
        /// This is the project that every build and publish here uses. The reference is set once in
        /// the constructor and cannot be replaced afterwards.
        /// </summary>
        private readonly WebProject cm;

        public BuildController(WebProject project)
        {
            // There is no null check here, so a null project is passed on to every parameter
            // object and to the render context.
            cm = project;
        }

        // --- IGuiServices ---
        IExceptionHandler IGuiServices.ExceptionHandler => null;
        /// <summary>
        /// This method is empty, so a stop check made here never interrupts work.
        /// </summary>
        void IGuiServices.CheckAsyncStopProcessing() { }

        // --- IPublishEvents ---
        void IPublishEvents.OnPublishing(PublishingEventArgs args) { }
        /// <summary>
        /// Publish start, publish finish and upload notices are ignored.
        /// </summary>
        void IPublishEvents.OnPublished(PublishedEventArgs args) { }
        void IPublishEvents.NotifyUploaded(long fileSize, TimeSpan duration) { }

        // --- ILogTarget (CommonInterfaces) ---
        void NorvoFen.CommonInterfaces.ILogTarget.Log(string text) { LogAndTraceHelper.LogInfo(text); Console.WriteLine(text); }
        /// <summary>
        /// Errors are logged as errors and printed with an "ERROR: " prefix, so "timeout" prints as
        /// "ERROR: timeout".
        /// </summary>
        void NorvoFen.CommonInterfaces.ILogTarget.LogError(string text) { LogAndTraceHelper.LogError(text); Console.WriteLine("ERROR: " + text); }
        /// <summary>
        /// This overload writes the warning to the info log, while the console line still gets the
        /// "WARN: " prefix.
        /// </summary>
        void NorvoFen.CommonInterfaces.ILogTarget.LogWarning(string text) { LogAndTraceHelper.LogInfo(text); Console.WriteLine("WARN: " + text); }
        /// <summary>
        /// The level argument is not read by this overload or the two below it; each one routes
        /// text by its method name alone.
        /// </summary>
        void NorvoFen.CommonInterfaces.ILogTarget.Log(LogLevel level, string text) { LogAndTraceHelper.LogInfo(text); Console.WriteLine(text); }
        void NorvoFen.CommonInterfaces.ILogTarget.LogError(LogLevel level, string text) { LogAndTraceHelper.LogError(text); Console.WriteLine("ERROR: " + text); }
        void NorvoFen.CommonInterfaces.ILogTarget.LogWarning(LogLevel level, string text) { LogAndTraceHelper.LogWarn(text); Console.WriteLine("WARN: " + text); }
        /// <summary>
        /// No log file is written and no previous message is kept; GetPrevLogMessage returns null.
        /// </summary>
        void NorvoFen.CommonInterfaces.ILogTarget.WriteLogToFile() { }
        string NorvoFen.CommonInterfaces.ILogTarget.GetPrevLogMessage(LogLevel level) { return null; }
        bool NorvoFen.CommonInterfaces.ILogTarget.AutoBreak { set { } }

        // --- IProgressLogTarget ---
        void IProgressLogTarget.CheckAsyncStopProcessing() { }
        /// <summary>
        /// Progress text is logged at info level and printed unchanged.
        /// </summary>
        void IProgressLogTarget.SetProgressText(string text) { LogAndTraceHelper.LogInfo(text); Console.WriteLine(text); }
        void IProgressLogTarget.SetCompleteProgressText(string text) { LogAndTraceHelper.LogInfo(text); Console.WriteLine(text); }
        IProgressLogTargetUser IProgressLogTarget.User { get => null; set { } }

        // --- IRenderGui ---
        void IRenderGui.NotifyUploaded(long fileSize, TimeSpan duration) { }
        int IRenderGui.PageCount { set { } }
        void IRenderGui.IncPage() { }

        /// <summary>
        /// This property returns null, so callers get no Cancelable object from this class.
        /// </summary>
        public Cancelable Cancelable => null;

        /// <summary>
        /// A new context is built on each call with this instance as the Gui. It uses the stored
        /// project, while the other environment roles come from SchedulerHost.Current.
        /// </summary>
        private RenderEngineContext CreateContext()
        {
            return new RenderEngineContext()
            {
                GlobalFolderEnvironment = SchedulerHost.Current,
                CachingEnvironment = SchedulerHost.Current,
                PersistanceEnvironment = SchedulerHost.Current,
                Gui = this,
                GuiServices = SchedulerHost.Current,
                LayoutAndVariantLocator = SchedulerHost.Current.LayoutAndVariantLocator,
                PreviewOutputWebServerEnvironment = SchedulerHost.Current,
                FreewareVersionNotifyFetcher = SchedulerHost.Current,
                WebProject = this.cm,
                ShopValidation = null,
            };
        }

        /// <summary>
        /// Builds with the incremental settings and then selects the given page. The synchronous
        /// Process call blocks the caller and takes no cancellation token, and pageId is not
        /// validated here.
        /// </summary>
        public void BuildWebsiteSinglePageSimple(int pageId)
        {
            var bpi = new SchedulerBuildParameterInfo(
                this.cm,
                new StoreInformation(OutputFlavor.Production),
                false,
                null);

            bpi.AutoConfigureForBuild(SchedulerHost.Current, ProgressGuiMode.ShowProgress);
            bpi.PageID = pageId;
            new RenderEngine(CreateContext()).Process(bpi);
        }

        /// <summary>
        /// This is a developer-mode build. The third argument comes from RebuildCompanion's flag
        /// for this project, read on every call, instead of a fixed false or true.
        /// </summary>
        public void BuildWebsiteDeveloperMode(int? pageId = null)
        {
            var bpi = new SchedulerBuildParameterInfo(
                this.cm,
                new StoreInformation(OutputFlavor.Production),
                new RebuildCompanion(this.cm).GetAndResetNextBuildHasRebuildAllFlag(),
                null);

            bpi.AutoConfigureForDeveloperModeBuild(SchedulerHost.Current, ProgressGuiMode.ShowProgress);
            // Template jobs are added after the developer-mode configuration has turned on both
            // copy and non-copy jobs.
            bpi.AddAllTemplateJobs(SchedulerHost.Current);
            // When pageId is null, PageID keeps whatever value configuration left; when pageId is
            // 7, PageID is set to 7.
            if (pageId != null)
            {
                bpi.PageID = pageId.Value;
            }
            new RenderEngine(CreateContext()).Process(bpi);
        }

        /// <summary>
        /// The build completes before the publish starts, so an exception or a cancellation during
        /// the build skips publishing.
        /// </summary>
        public async Task BuildAndPublishWebsiteSimpleAsync(CancellationToken cancellationToken = default)
        {
            var bpi = new SchedulerBuildParameterInfo(
                this.cm,
                new StoreInformation(OutputFlavor.Production),
                false,
                null);
            bpi.AutoConfigureForBuild(SchedulerHost.Current, ProgressGuiMode.ShowProgress);

            await new RenderEngine(CreateContext()).ProcessAsync(bpi, cancellationToken).ConfigureAwait(false);

            // The build and the publish both use a Production StoreInformation.
            var ppi = new PublishParameterInfo(
                this.cm,
                new StoreInformation(OutputFlavor.Production));
            ppi.AutoConfigureForPublish(ListFillMode.ListOnly);

            // The manager is created only after the build has finished. The finally block disposes
            // it whether publishing succeeds, throws or is cancelled.
            var publishEngine = new PublishEngineManager(this.cm, this, this, null);
            try
            {
                await publishEngine.ProcessAsync(ppi, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                if (publishEngine != null) await publishEngine.DisposeAsync();
            }
        }

        /// <summary>
        /// Runs a full rebuild followed by a republish, in the same order and with the same
        /// disposal as the simple variant.
        /// </summary>
        public async Task BuildAndPublishWebsiteCompleteAsync(CancellationToken cancellationToken = default)
        {
            var bpi = new SchedulerBuildParameterInfo(
                this.cm,
                new StoreInformation(OutputFlavor.Production),
                true,
                null);
            bpi.AutoConfigureForRebuild(SchedulerHost.Current, ProgressGuiMode.ShowProgress);

            await new RenderEngine(CreateContext()).ProcessAsync(bpi, cancellationToken).ConfigureAwait(false);

            var ppi = new PublishParameterInfo(
                this.cm,
                new StoreInformation(OutputFlavor.Production));
            // The republish is configured with ListFillMode.ListOnly and is paired with the
            // rebuild above.
            ppi.AutoConfigureForRepublish(ListFillMode.ListOnly);

            var publishEngine = new PublishEngineManager(this.cm, this, this, null);
            try
            {
                await publishEngine.ProcessAsync(ppi, cancellationToken).ConfigureAwait(false);
            }
            finally
            {
                if (publishEngine != null) await publishEngine.DisposeAsync();
            }
        }
    }
}
