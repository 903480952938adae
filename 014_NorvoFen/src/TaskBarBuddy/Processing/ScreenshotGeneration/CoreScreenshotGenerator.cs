/*
 * Builds the settings for one project's screenshot run and hands them to
 * ProjectScreenshotter.CreateScreenshotSynchron, and Generate waits until that call returns. The
 * project and the WantScreenshotOptions from the constructor supply the rendering context, image
 * size and scale. Folders and environment services come from TaskBarBuddyHost.Current. Generate
 * turns any exception into a logged error and a false result.
 */
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;
using NorvoFen.TaskBarBuddy.AppHost;

namespace NorvoFen.TaskBarBuddy.Processing.ScreenshotGeneration;

/// <summary>
/// The core class of screenshot generation.
/// </summary>
sealed class CoreScreenshotGenerator
{
    /// <summary>
    /// Both fields are set once by the constructor and read by Generate; _project also names the
    /// folder in the error log.
    /// </summary>
    WebProject _project;
    WantScreenshotOptions _options;

    /// <summary>
    /// Initializes a <see cref="CoreScreenshotGenerator"/>.
    /// </summary>
    public CoreScreenshotGenerator (WebProject project, WantScreenshotOptions options, Cancelable cancelable)
    {
        this._project = project;
        this._options = options;
    }

    /// <summary>
    /// Do generating.
    /// </summary>
    public bool Generate ()
    {
        try
        {
            // AllowBuild and IgnoreErrors are both true. The DPI factor passes through Math.Max(1,
            // …), so 0 or a negative factor becomes 1, while 2 stays 2.
            var info_ = new ProjectScreenshotterInformation
            {
                Project = _project,
                RenderingContext = new RuntimeBusinessLogic.Rendering.Engine.RenderEngineContext
                {
                    WebProject = _project,
                    GlobalFolderEnvironment = TaskBarBuddyHost.Current,
                    CachingEnvironment = TaskBarBuddyHost.Current,
                    PersistanceEnvironment = TaskBarBuddyHost.Current,
                    Gui = null!,
                    GuiServices = null!,
                    LayoutAndVariantLocator = TaskBarBuddyHost.Current.LayoutAndVariantLocator,
                    PreviewOutputWebServerEnvironment = TaskBarBuddyHost.Current,
                    FreewareVersionNotifyFetcher = TaskBarBuddyHost.Current,
                    ShopValidation = null!,
                },
                ImageGenerationImplementation = new ImageGenerationImplementation(),
                LoggingInfos = _options.LoggingInfos,
                ScreenshotEngineExeFolderPath = TaskBarBuddyHost.Current.FolderStorageManager.ScreenshotModuleFolder,
                WebView2RuntimeFolderPath = _options.WebView2RuntimeFolderPath,
                LayoutImageWidth = _options.LayoutImageWidth,
                LayoutImageHeight = _options.LayoutImageHeight,
                DpiScaleFactor = Math.Max (1, _options.DpiScaleFactor),
                AllowBuild = true,
                IgnoreErrors = true,
            };
            // Blocks until CreateScreenshotSynchron returns; true means only that it threw no
            // exception.
            ProjectScreenshotter.CreateScreenshotSynchron (info_);
            return true;
        }
        catch (Exception ex_)
        {
            // Every exception, cancellation included, is logged with the project's base folder and
            // swallowed, so the caller gets false instead of a throw.
            LogCentral.SafeLogError (ex_, $"Fehler beim Screenshot-Erstellen für Projekt '{_project.BaseFolderPath}'. Ignoriere.");
            return false;
        }
    }
}
