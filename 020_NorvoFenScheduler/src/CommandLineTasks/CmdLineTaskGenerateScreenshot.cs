/*
 * Command-line task that renders a screenshot of the project with fixed settings and logs the
 * value returned. It first initializes the host's preview web server for the project. It then
 * builds WantScreenshotOptions and copies their values into the information passed to
 * ProjectScreenshotter.CreateScreenshotAsync. The scheduler host fills the rendering environment
 * roles, while the GUI, GUI services and shop validation members are left null. The WebView2
 * runtime folder is resolved relative to the application's base directory.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;
using NorvoFen.Scheduler.AppHost;
using NorvoFen.Scheduler.CommandLineTasks.Base;

namespace NorvoFen.Scheduler.CommandLineTasks
{
    internal sealed class CmdLineTaskGenerateScreenshot : CmdLineTaskBase
    {
        public override string CmdName => "generate-screenshot";

        public override async Task PerformAsync(ProducerCommandLineInfo cmdLineInfo, WebProject project, CancellationToken cancellationToken = default)
        {
            cancellationToken.ThrowIfCancellationRequested();

            // Initialized for this project before rendering; the rendering context below names the
            // same host as its preview output environment.
            SchedulerHost.Current.PreviewWebServer.Initialize(project);

            // The capture settings are fixed at 1024×768 with scale 1.0. LoggingInfos is created
            // here so that the same instance is passed to the screenshotter.
            WantScreenshotOptions options = new()
            {
                Want = true,
                DpiScaleFactor = 1.0f,
                WebView2RuntimeFolderPath = getRuntimeFolderPath(),
                LayoutImageWidth = 1024,
                LayoutImageHeight = 768,
                LoggingInfos = new()
            };

            // Building is allowed, errors are ignored and generation is forced. DpiScaleFactor
            // passes through Math.Max, so any value below 1.0 would become 1.0, and the fixed 1.0
            // stays 1.0. The cancellation token is passed on to the screenshotter.
            string result = await ProjectScreenshotter.CreateScreenshotAsync(new ProjectScreenshotterInformation
            {
                Project = project,
                RenderingContext = new NorvoFen.RuntimeBusinessLogic.Rendering.Engine.RenderEngineContext
                {
                    WebProject = project,
                    GlobalFolderEnvironment = SchedulerHost.Current,
                    CachingEnvironment = SchedulerHost.Current,
                    PersistanceEnvironment = SchedulerHost.Current,
                    Gui = null,
                    GuiServices = null,
                    LayoutAndVariantLocator = SchedulerHost.Current.LayoutAndVariantLocator,
                    PreviewOutputWebServerEnvironment = SchedulerHost.Current,
                    FreewareVersionNotifyFetcher = SchedulerHost.Current,
                    ShopValidation = null
                },
                ImageGenerationImplementation = null!,
                LoggingInfos = options.LoggingInfos!,
                ScreenshotEngineExeFolderPath = ((IBackupEnvironment)SchedulerHost.Current).FolderStorageManager.ScreenshotModuleFolder,
                WebView2RuntimeFolderPath = options.WebView2RuntimeFolderPath,
                LayoutImageWidth = options.LayoutImageWidth,
                LayoutImageHeight = options.LayoutImageHeight,
                DpiScaleFactor = Math.Max(1.0f, options.DpiScaleFactor),
                AllowBuild = true,
                IgnoreErrors = true,
                ForceGeneration = true
            }, cancellationToken).ConfigureAwait(false);

            LogCentral.Current.Info($"Screenshot created: '{result}'.");
        }

        /// <summary>
        /// The path climbs four levels from the base directory, then descends into
        /// Main\bin\Release\net10.0-windows\WebView2. GetFullPath collapses the .. segments, so a
        /// base of C:\x\a\b\c\d\ yields C:\x\Main\bin\Release\net10.0-windows\WebView2.
        /// </summary>
        private static string getRuntimeFolderPath()
        {
            string executingAssemblyPath = AppDomain.CurrentDomain.BaseDirectory;

            string fullRuntimeFolderPath = Path.GetFullPath(Path.Combine(executingAssemblyPath, @"..\..\..\..\Main\bin\Release\net10.0-windows", "WebView2"));

            return fullRuntimeFolderPath;
        }
    }
}
