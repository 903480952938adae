/*
 * Runs website builds, and builds followed by publishes, for the project that
 * SchedulerHost.Current holds, without any UI. Each public method creates a
 * SchedulerBuildParameterInfo, configures it and passes it to a RenderEngine built by
 * CreateContext. The publish variants then configure a PublishParameterInfo and run a
 * PublishEngineManager, which is disposed afterwards. The class passes itself in as the GUI, so
 * the engine's messages reach its interface members, which write text to LogAndTraceHelper and the
 * console and otherwise do nothing. SchedulerHost.Current is read again on every call, so each run
 * uses whatever project the host holds at that moment.
 */
#nullable disable

using System;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBase.Logging;
using NorvoFen.RuntimeBusinessLogic.BuildPublish;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.CommonInterfaces;
using NorvoFen.Scheduler.AppHost;

namespace NorvoFen.Scheduler.App
{
    /// <summary>
    /// Headless implementation of the IGui interfaces that works on the project of the current host.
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
        /// There is no state to set up, because every dependency is taken from
        /// SchedulerHost.Current when a method runs.
        /// </summary>
        public BuildController()
        {
        }

        // --- IGuiServices ---
        IExceptionHandler IGuiServices.ExceptionHandler => null;
        /// <summary>
        /// This method is empty, so a stop check made through this interface never interrupts work;
        /// the public methods take a CancellationToken instead.
        /// </summary>
        void IGuiServices.CheckAsyncStopProcessing() { }

        // --- IPublishEvents ---
        void IPublishEvents.OnPublishing(PublishingEventArgs args) { }
        /// <summary>
        /// Publish start, publish finish and upload notices are all ignored, and nothing is logged
        /// for them.
        /// </summary>
        void IPublishEvents.OnPublished(PublishedEventArgs args) { }
        void IPublishEvents.NotifyUploaded(long fileSize, TimeSpan duration) { }

        // --- ILogTarget (CommonInterfaces) ---
        void NorvoFen.CommonInterfaces.ILogTarget.Log(string text) { LogAndTraceHelper.LogInfo(text); Console.WriteLine(text); }
        /// <summary>
        /// Errors go to the error log and to the console with an "ERROR: " prefix, so "disk full"
        /// prints as "ERROR: disk full".
        /// </summary>
        void NorvoFen.CommonInterfaces.ILogTarget.LogError(string text) { LogAndTraceHelper.LogError(text); Console.WriteLine("ERROR: " + text); }
        /// <summary>
        /// This overload writes the warning to the info log, while its console line still carries
        /// the "WARN: " prefix.
        /// </summary>
        void NorvoFen.CommonInterfaces.ILogTarget.LogWarning(string text) { LogAndTraceHelper.LogInfo(text); Console.WriteLine("WARN: " + text); }
        /// <summary>
        /// Neither this overload nor the two below it reads the level argument; each one routes
        /// text by its method name only, just like the overloads without a level.
        /// </summary>
        void NorvoFen.CommonInterfaces.ILogTarget.Log(NorvoFen.CommonInterfaces.LogLevel level, string text) { LogAndTraceHelper.LogInfo(text); Console.WriteLine(text); }
        void NorvoFen.CommonInterfaces.ILogTarget.LogError(NorvoFen.CommonInterfaces.LogLevel level, string text) { LogAndTraceHelper.LogError(text); Console.WriteLine("ERROR: " + text); }
        void NorvoFen.CommonInterfaces.ILogTarget.LogWarning(NorvoFen.CommonInterfaces.LogLevel level, string text) { LogAndTraceHelper.LogWarn(text); Console.WriteLine("WARN: " + text); }
        /// <summary>
        /// WriteLogToFile does nothing and GetPrevLogMessage returns null, so no message history is
        /// kept.
        /// </summary>
        void NorvoFen.CommonInterfaces.ILogTarget.WriteLogToFile() { }
        string NorvoFen.CommonInterfaces.ILogTarget.GetPrevLogMessage(NorvoFen.CommonInterfaces.LogLevel level) { return null; }
        bool NorvoFen.CommonInterfaces.ILogTarget.AutoBreak { set { } }

        // --- IProgressLogTarget ---
        void IProgressLogTarget.CheckAsyncStopProcessing() { }
        /// <summary>
        /// Progress text is handled like an info message: it is logged and printed unchanged.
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
        /// A fresh context is built on each call. SchedulerHost.Current fills most of the
        /// environment roles, this instance is the Gui, and the project is read from the host at
        /// call time.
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
                WebProject = SchedulerHost.Current.Project,
                ShopValidation = null,
            };
        }

        /// <summary>
        /// This is an incremental build without publishing: it passes false as the third argument
        /// and configures with AutoConfigureForBuild. The Complete variants pass true and use
        /// AutoConfigureForRebuild instead.
        /// </summary>
        public async Task BuildWebsiteSimpleAsync(CancellationToken cancellationToken = default)
        {
            var bpi = new SchedulerBuildParameterInfo(
                SchedulerHost.Current.Project,
                new StoreInformation(OutputFlavor.Production),
                false,
                null);
            bpi.AutoConfigureForBuild(SchedulerHost.Current, ProgressGuiMode.ShowProgress);

            // The token is passed through to ProcessAsync, and ConfigureAwait(false) means the
            // method does not resume on the caller's synchronization context.
            await new RenderEngine(CreateContext()).ProcessAsync(bpi, cancellationToken).ConfigureAwait(false);
        }

        public async Task BuildWebsiteCompleteAsync(CancellationToken cancellationToken = default)
        {
            var bpi = new SchedulerBuildParameterInfo(
                SchedulerHost.Current.Project,
                new StoreInformation(OutputFlavor.Production),
                true,
                null);
            bpi.AutoConfigureForRebuild(SchedulerHost.Current, ProgressGuiMode.ShowProgress);

            await new RenderEngine(CreateContext()).ProcessAsync(bpi, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The build runs first and the publish step starts only after the render task completes.
        /// An exception or a cancellation during the build therefore skips publishing entirely.
        /// </summary>
        public async Task BuildAndPublishWebsiteSimpleAsync(CancellationToken cancellationToken = default)
        {
            var bpi = new SchedulerBuildParameterInfo(
                SchedulerHost.Current.Project,
                new StoreInformation(OutputFlavor.Production),
                false,
                null);
            bpi.AutoConfigureForBuild(SchedulerHost.Current, ProgressGuiMode.ShowProgress);

            await new RenderEngine(CreateContext()).ProcessAsync(bpi, cancellationToken).ConfigureAwait(false);

            var ppi = new PublishParameterInfo(
                SchedulerHost.Current.Project,
                new StoreInformation(OutputFlavor.Production));
            // The publish is configured with ListFillMode.ListOnly; the Complete variant uses
            // AutoConfigureForRepublish with the same mode.
            ppi.AutoConfigureForPublish(ListFillMode.ListOnly);

            // The manager is created only after the build has finished. The finally block disposes
            // it whether publishing succeeds, throws or is cancelled.
            var publishEngine = new PublishEngineManager(SchedulerHost.Current.Project, this, this, null);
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
        /// disposal as BuildAndPublishWebsiteSimpleAsync.
        /// </summary>
        public async Task BuildAndPublishWebsiteCompleteAsync(CancellationToken cancellationToken = default)
        {
            var bpi = new SchedulerBuildParameterInfo(
                SchedulerHost.Current.Project,
                new StoreInformation(OutputFlavor.Production),
                true,
                null);
            bpi.AutoConfigureForRebuild(SchedulerHost.Current, ProgressGuiMode.ShowProgress);

            await new RenderEngine(CreateContext()).ProcessAsync(bpi, cancellationToken).ConfigureAwait(false);

            var ppi = new PublishParameterInfo(
                SchedulerHost.Current.Project,
                new StoreInformation(OutputFlavor.Production));
            ppi.AutoConfigureForRepublish(ListFillMode.ListOnly);

            var publishEngine = new PublishEngineManager(SchedulerHost.Current.Project, this, this, null);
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
