/*
 * Runs website builds and publishes for one WebProject without interactive UI. The class
 * implements the render GUI, progress, log, GUI-service and publish-event interfaces itself, so
 * RenderEngine and PublishEngineManager report back to it. Log and progress text goes to
 * LogCentral and to the console, and most other callbacks do nothing. Each build method fills a
 * TaskBarBuddyBuildParameterInfo, configures it, and runs a fresh RenderEngine built by
 * CreateContext. The publish variants then run a PublishEngineManager over the same project.
 */
using System;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Logging;
using NorvoFen.RuntimeBusinessLogic.Base;
using NorvoFen.RuntimeBusinessLogic.BuildPublish;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Publish;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental;
using NorvoFen.RuntimeBusinessLogic.Webbing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeTaskBarBuddy;
using NorvoFen.TaskBarBuddy.App;
using NorvoFen.TaskBarBuddy.AppHost;

namespace NorvoFen.TaskBarBuddy.Build
{
    internal class BuildController : IRenderGui, IProgressLogTarget, ILogTarget, IGuiServices, IPublishEvents
    {
        private WebProject _project;

        public BuildController(WebProject project)
        {
            _project = project;
        }

        #region IGuiServices implementation

        IExceptionHandler IGuiServices.ExceptionHandler => null;

        void IGuiServices.CheckAsyncStopProcessing()
        {
        }

        #endregion

        #region IPublishEvents implementation

        void IPublishEvents.OnPublishing(PublishingEventArgs args)
        {
        }

        void IPublishEvents.OnPublished(PublishedEventArgs args)
        {
        }

        void IPublishEvents.NotifyUploaded(long fileSize, TimeSpan duration)
        {
        }

        #endregion

        #region ILogTarget

        void ILogTarget.Log(string text)
        {
            LogCentral.SafeLogInfo(text);
            Console.WriteLine(text);
        }

        void ILogTarget.LogError(string text)
        {
            LogCentral.SafeLogError(text);
            Console.WriteLine("ERROR: " + text);
        }

        /// <summary>
        /// Unlike the overload that takes a level, this one writes to LogCentral at info level;
        /// only the console line carries the WARN prefix.
        /// </summary>
        void ILogTarget.LogWarning(string text)
        {
            LogCentral.SafeLogInfo(text);
            Console.WriteLine("WARN: " + text);
        }

        /// <summary>
        /// Every level is handled alike: the text goes to LogCentral at info level and to the
        /// console without a prefix.
        /// </summary>
        void ILogTarget.Log(NorvoFen.CommonInterfaces.LogLevel level, string text)
        {
            LogCentral.SafeLogInfo(text);
            Console.WriteLine(text);
        }

        void ILogTarget.LogError(NorvoFen.CommonInterfaces.LogLevel level, string text)
        {
            LogCentral.SafeLogError(text);
            Console.WriteLine("ERROR: " + text);
        }

        void ILogTarget.LogWarning(NorvoFen.CommonInterfaces.LogLevel level, string text)
        {
            LogCentral.SafeLogWarn(text);
            Console.WriteLine("WARN: " + text);
        }

        void ILogTarget.WriteLogToFile()
        {
        }

        /// <summary>
        /// Returning null means no previous message is ever reported, whatever the level.
        /// </summary>
        string ILogTarget.GetPrevLogMessage(NorvoFen.CommonInterfaces.LogLevel level)
        {
            return null;
        }

        bool ILogTarget.AutoBreak { set { /* ignore */ } }

        #endregion

        #region IProgressLogTarget

        void IProgressLogTarget.CheckAsyncStopProcessing()
        {
            // ignore
        }

        void IProgressLogTarget.SetProgressText(string text)
        {
            LogCentral.SafeLogInfo(text);
            Console.WriteLine(text);
        }

        void IProgressLogTarget.SetCompleteProgressText(string text)
        {
            LogCentral.SafeLogInfo(text);
            Console.WriteLine(text);
        }

        /// <summary>
        /// Reads always return null and assignments are dropped, so no progress user is attached.
        /// </summary>
        IProgressLogTargetUser IProgressLogTarget.User { get => null; set { } }
        #endregion

        #region IRenderGui implementation

        void IRenderGui.NotifyUploaded(long fileSize, TimeSpan duration)
        {
        }

        int IRenderGui.PageCount
        {
            set { }
        }

        void IRenderGui.IncPage()
        {
        }

        #endregion

        #region IRenderEngineNotifyGui implementation

        /// <summary>
        /// Returns null, so this controller offers no Cancelable to the engines.
        /// </summary>
        public Cancelable Cancelable => null;

        #endregion

        /// <summary>
        /// Every host service is read from TaskBarBuddyHost.Current on each call, so a host must be
        /// current before any build method runs. Gui is this controller, and ShopValidation stays
        /// null.
        /// </summary>
        private RenderEngineContext CreateContext() => new()
        {
            GlobalFolderEnvironment = TaskBarBuddyHost.Current,
            CachingEnvironment = TaskBarBuddyHost.Current,
            PersistanceEnvironment = TaskBarBuddyHost.Current,
            Gui = this,
            GuiServices = TaskBarBuddyHost.Current,
            LayoutAndVariantLocator = TaskBarBuddyHost.Current.LayoutAndVariantLocator,
            PreviewOutputWebServerEnvironment = TaskBarBuddyHost.Current,
            FreewareVersionNotifyFetcher = TaskBarBuddyHost.Current,
            WebProject = _project,
            ShopValidation = null
        };

        /// <summary>
        /// Does the same as BuildWebsiteSimple, plus PageID. PageID is set after
        /// AutoConfigureForBuild, so the page passed here is the one in effect when Process runs.
        /// </summary>
        public void BuildWebsiteSinglePageSimple(int pageId)
        {
            TaskBarBuddyBuildParameterInfo info = new TaskBarBuddyBuildParameterInfo(_project, new StoreInformation(OutputFlavor.Level16), false);

            info.AutoConfigureForBuild(TaskBarBuddyHost.Current, ProgressGuiMode.ToStdoutOnly);

            info.PageID = pageId;

            RenderEngine engine = new(CreateContext());
            engine.Process(info);
        }

        public void BuildWebsiteSimple()
        {
            TaskBarBuddyBuildParameterInfo info = new TaskBarBuddyBuildParameterInfo(_project, new StoreInformation(OutputFlavor.Level16), false);

            info.AutoConfigureForBuild(TaskBarBuddyHost.Current, ProgressGuiMode.ToStdoutOnly);

            RenderEngine engine = new(CreateContext());
            engine.Process(info);
        }

        public void BuildWebsiteDeveloperMode(int? pageId = null)
        {
            // The returned flag becomes the third constructor argument, the slot that the complete
            // builds fill with true.
            bool rebuildAll = new RebuildCompanion(_project).GetAndResetNextBuildHasRebuildAllFlag();
            TaskBarBuddyBuildParameterInfo info = new TaskBarBuddyBuildParameterInfo(_project, new StoreInformation(OutputFlavor.Level16), rebuildAll);

            // Developer mode turns on both copy and non-copy jobs, then all template jobs are
            // added. The pageId argument narrows the build only when it is supplied.
            info.AutoConfigureForDeveloperModeBuild(TaskBarBuddyHost.Current, ProgressGuiMode.ToStdoutOnly);

            info.AddAllTemplateJobs(TaskBarBuddyHost.Current);

            if (pageId != null)
                info.PageID = pageId.Value;

            RenderEngine engine = new(CreateContext());
            engine.Process(info);
        }

        // delete everything and then re-build it
        public void BuildWebsiteComplete()
        {
            // Passing true, together with AutoConfigureForRebuild instead of
            // AutoConfigureForBuild, is what separates this method from BuildWebsiteSimple.
            TaskBarBuddyBuildParameterInfo info = new TaskBarBuddyBuildParameterInfo(_project, new StoreInformation(OutputFlavor.Level16), true);

            info.AutoConfigureForRebuild(TaskBarBuddyHost.Current, ProgressGuiMode.ToStdoutOnly);

            RenderEngine engine = new(CreateContext());
            engine.Process(info);
        }

        public void BuildAndPublishWebsiteSimple()
        {
            TaskBarBuddyBuildParameterInfo info = new TaskBarBuddyBuildParameterInfo(_project, new StoreInformation(OutputFlavor.Level16), false);

            info.AutoConfigureForBuild(TaskBarBuddyHost.Current, ProgressGuiMode.ToStdoutOnly);

            RenderEngine engine = new(CreateContext());
            engine.Process(info);

            // Publishing starts only after engine.Process returns. Its list fill mode names the
            // render stamp as the source of the list.
            PublishParameterInfo parameterInfo = new PublishParameterInfo(_project, new StoreInformation(OutputFlavor.Level8));
            parameterInfo.AutoConfigureForPublish(ListFillMode.ContentsOfRenderStamp);

            using PublishEngineManager publish = new(_project, this, this, null);
            // The using declaration disposes the manager when the method ends, whether Process
            // returns or throws. This controller is passed twice as a callback target.
            publish.Process(parameterInfo);
        }

        public void BuildAndPublishWebsiteComplete()
        {
            TaskBarBuddyBuildParameterInfo info = new TaskBarBuddyBuildParameterInfo(_project, new StoreInformation(OutputFlavor.Level16), true);

            info.AutoConfigureForRebuild(TaskBarBuddyHost.Current, ProgressGuiMode.ToStdoutOnly);

            RenderEngine engine = new(CreateContext());
            engine.Process(info);

            PublishParameterInfo parameterInfo = new PublishParameterInfo(_project, new StoreInformation(OutputFlavor.Level8));
            // The republish configuration pairs with the complete rebuild above, just as
            // BuildAndPublishWebsiteSimple pairs a publish with a normal build.
            parameterInfo.AutoConfigureForRepublish(ListFillMode.ContentsOfRenderStamp);

            using PublishEngineManager publish = new(_project, this, this, null);
            publish.Process(parameterInfo);
        }
    }
}
