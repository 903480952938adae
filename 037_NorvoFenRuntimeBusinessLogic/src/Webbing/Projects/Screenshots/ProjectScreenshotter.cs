using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.ScreenShotter.ClientLibrary;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Screenshots;

/// <summary>
/// A picture of a project's website: builds the preview (when allowed), has the screenshot program
/// (zpss.exe, through its client library) take the start page from the host's preview web server,
/// and keeps the picture as "content/screenshot.png" in the project folder.
/// </summary>
public static partial class ProjectScreenshotter
{
    public const string ScreenshotFileName = @"screenshot.png";

    /// <summary>Where a project's picture is kept.</summary>
    public static string GetScreenshotFilePath(WebProject project) =>
        Path.Combine(project.BaseFolderPath!.FullName, Database.ProjectDatabaseInformationSqlCe.DatabaseFolderName, ScreenshotFileName);

    public static Task<string?> CreateScreenshotAsync(ProjectScreenshotterInformation information, CancellationToken cancellationToken = default) =>
        Task.Run(() => CreateScreenshotSynchron(information, cancellationToken), cancellationToken);

    /// <summary>The path of the picture; null when it failed and <see cref="ProjectScreenshotterInformation.IgnoreErrors"/> is set.</summary>
    public static string? CreateScreenshotSynchron(ProjectScreenshotterInformation information, CancellationToken cancellationToken = default)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        try
        {
            return create(information, cancellationToken);
        }
        catch (Exception exception) when (information.IgnoreErrors && exception is not OperationCanceledException)
        {
            LogAndTraceHelper.LogError(exception, $"Screenshot von Projekt '{information.Project?.BaseFolderPath}' konnte nicht erstellt werden.");
            return null;
        }
    }

    private static string create(ProjectScreenshotterInformation information, CancellationToken cancellationToken)
    {
        var project = information.Project ?? throw new ArgumentException("Kein Projekt angegeben.", nameof(information));
        var destination = GetScreenshotFilePath(project);

        var previewFolder = project.SettingsOutput.GetPreviewBaseFolder();
        if (!information.ForceGeneration && File.Exists(destination) && previewFolder.Exists &&
            File.GetLastWriteTimeUtc(destination) >= previewFolder.EnumerateFiles("*", SearchOption.AllDirectories).Select(f => f.LastWriteTimeUtc).DefaultIfEmpty().Max())
        {
            return destination;
        }

        if (information.AllowBuild)
        {
            var parameters = new RenderEngineParameterInfo(project, new StoreInformation(OutputFlavor.Preview), false)
            {
                WantProcessCopyJobs = true,
                WantProcessNonCopyJobs = true,
            };
            new RenderEngine(information.RenderingContext).Process(parameters, cancellationToken);
        }

        cancellationToken.ThrowIfCancellationRequested();

        var map = new SiteOutputMap(project);
        var startPage = map.StartPage ?? throw new InvalidOperationException("Das Projekt hat keine Seite für den Screenshot.");
        var baseUrl = information.RenderingContext?.PreviewOutputWebServerEnvironment?.InternalPreviewBaseFullAbsoluteUrl;
        if (string.IsNullOrWhiteSpace(baseUrl)) throw new InvalidOperationException("Der Vorschau-Webserver hat keine Adresse.");
        var url = baseUrl!.TrimEnd('/') + "/" + map.GetRelativeOutputFilePath(startPage)!.Replace('\\', '/');

        var engineFolder = information.ScreenshotEngineExeFolderPath ??
                           throw new InvalidOperationException("Der Ordner des Screenshot-Programms (zpss.exe) ist nicht bekannt.");
        var result = ScreenShotManager.GenerateScreenShot(new ScreenShotInformation
        {
            Url = url,
            Width = information.LayoutImageWidth,
            Height = information.LayoutImageHeight,
            ExecutableFolderPath = engineFolder.FullName,
            WebView2RuntimePath = information.WebView2RuntimeFolderPath,
            LogFolderLocation = information.LoggingInfos?.IsActive == true ? information.LoggingInfos.LogFolderBasePath : null,
        }, message => LogAndTraceHelper.LogInfo(message));

        if (string.IsNullOrEmpty(result.TemporaryImageFilePath) || !File.Exists(result.TemporaryImageFilePath))
        {
            throw new InvalidOperationException($"Das Screenshot-Programm hat kein Bild von '{url}' geliefert.");
        }

        Directory.CreateDirectory(Path.GetDirectoryName(destination)!);
        File.Copy(result.TemporaryImageFilePath, destination, true);
        File.Delete(result.TemporaryImageFilePath);
        return destination;
    }
}
