/*
 * Runs the project screenshotter once for a loaded web project, with the TaskBarBuddy host serving
 * as its folder, caching, persistence, preview-server and layout environments. The constructor
 * stores the project and the screenshot options. GenerateAsync builds the screenshotter input from
 * both and awaits it, turning any exception into a logged error and a false result, so a caller
 * never receives the exception.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.RuntimeBusinessLogic.Webbing.ImageGeneration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;
using NorvoFen.TaskBarBuddy.AppHost;

namespace NorvoFen.TaskBarBuddy.Processing.ScreenshotGeneration
{
    sealed class CoreScreenshotGenerator
    {
        private readonly WebProject _project;
        private readonly WantScreenshotOptions _options;

        public CoreScreenshotGenerator(WebProject project, WantScreenshotOptions options)
        {
            _project = project;
            _options = options;
        }

        /// <summary>
        /// Returns true once the screenshotter completes and false on any exception. That includes
        /// cancellation through the token, which is caught and logged like any other error.
        /// </summary>
        public async Task<bool> GenerateAsync(CancellationToken cancellationToken = default)
        {
            try
            {
                // GUI, GUI services and shop validation are passed as null, and AllowBuild,
                // IgnoreErrors and ForceGeneration are all set. The DPI factor is clamped to at
                // least 1.0, so an option value of 0.75 or 0 becomes 1.0.
                await ProjectScreenshotter.CreateScreenshotAsync(new ProjectScreenshotterInformation()
                {
                    Project = _project,

                    RenderingContext = new RuntimeBusinessLogic.Rendering.Engine.RenderEngineContext()
                    {
                        WebProject = _project,
                        GlobalFolderEnvironment = TaskBarBuddyHost.Current,
                        CachingEnvironment = TaskBarBuddyHost.Current,
                        PersistanceEnvironment = TaskBarBuddyHost.Current,
                        Gui = null,
                        GuiServices = null,
                        LayoutAndVariantLocator = TaskBarBuddyHost.Current.LayoutAndVariantLocator,
                        PreviewOutputWebServerEnvironment = TaskBarBuddyHost.Current,
                        FreewareVersionNotifyFetcher = TaskBarBuddyHost.Current,
                        ShopValidation = null
                    },

                    ImageGenerationImplementation = new ImageGenerationImplementation(),

                    LoggingInfos = _options.LoggingInfos,

                    // attention! this is the folder path to the NorvoFen screenshot engine!
                    ScreenshotEngineExeFolderPath = ((IBackupEnvironment)TaskBarBuddyHost.Current).FolderStorageManager.ScreenshotModuleFolder,

                    WebView2RuntimeFolderPath = _options.WebView2RuntimeFolderPath,
                    LayoutImageWidth = _options.LayoutImageWidth,
                    LayoutImageHeight = _options.LayoutImageHeight,
                    DpiScaleFactor = Math.Max(1.0f, _options.DpiScaleFactor),

                    AllowBuild = true,
                    IgnoreErrors = true,
                    ForceGeneration = true
                }, cancellationToken).ConfigureAwait(false);

                return true;
            }
            catch (Exception ex)
            {
                LogAndTraceHelper.LogError(ex, $"Fehler beim Screenshot-Erstellen für Projekt '{_project.BaseFolderPath}'. Ignoriere.");
                return false;
            }
        }
    }
}
