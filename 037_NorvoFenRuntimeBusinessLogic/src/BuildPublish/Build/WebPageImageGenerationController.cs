using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.ScreenShotter.ClientLibrary;

namespace NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;

/// <summary>
/// A picture of one page of the context's project: builds the page when allowed
/// (<see cref="SinglePageBuildController"/>), then has the screenshot program (zpss.exe, through its
/// client library) take it, from the preview web server or from the output folder.
/// </summary>
public sealed class WebPageImageGenerationController
{
    private readonly RenderEngineContext _context;

    public WebPageImageGenerationController(RenderEngineContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    public async Task<WebPageImageGenerationResult> PrintAsync(WebPageImageGenerationInformation information, CancellationToken cancellationToken = default)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        var project = _context.WebProject ?? throw new InvalidOperationException("Der Render-Kontext hat kein Projekt.");
        var flavor = information.UsePreview ? OutputFlavor.Preview : OutputFlavor.Production;

        if (information.AllowBuild)
        {
            await new SinglePageBuildController(_context, information.PageIDToPrint, flavor, false, null)
                .RunAsync(information.Cancelable, false, cancellationToken).ConfigureAwait(false);
        }

        cancellationToken.ThrowIfCancellationRequested();
        var page = project.PageManager.GetPageByID(information.PageIDToPrint) ??
                   throw new InvalidOperationException($"Die Seite {information.PageIDToPrint} wurde nicht gefunden.");
        var relativePath = new SiteOutputMap(project).GetRelativeOutputFilePath(page) ??
                           throw new InvalidOperationException($"Die Seite {page.ID} hat keine Ausgabedatei.");

        string url;
        if (information.UsePreview)
        {
            var baseUrl = _context.PreviewOutputWebServerEnvironment?.InternalPreviewBaseFullAbsoluteUrl;
            if (string.IsNullOrWhiteSpace(baseUrl)) throw new InvalidOperationException("Der Vorschau-Webserver hat keine Adresse.");
            url = baseUrl!.TrimEnd('/') + "/" + relativePath.Replace('\\', '/');
        }
        else
        {
            url = new Uri(Path.Combine(project.SettingsOutput.GetOutputBaseFolder().FullName, relativePath)).AbsoluteUri;
        }

        var engineFolder = information.ScreenshotEngineExeFolderPath ??
                           throw new InvalidOperationException("Der Ordner des Screenshot-Programms (zpss.exe) ist nicht bekannt.");
        var result = await Task.Run(() => ScreenShotManager.GenerateScreenShot(new ScreenShotInformation
        {
            Url = url,
            Width = information.BrowserWindowSize.Width,
            Height = information.BrowserWindowSize.Height,
            SleepSeconds = information.SleepSeconds,
            ExecutableFolderPath = engineFolder.FullName,
            WebView2RuntimePath = information.WebView2RuntimeFolderPath,
            WantHideVerticalScrollbar = information.WantHideVerticalScrollbar,
            Stopwatch = information.Stopwatch,
        }, message => LogAndTraceHelper.LogInfo(message)), cancellationToken).ConfigureAwait(false);

        return new WebPageImageGenerationResult
        {
            ImageFilePath = string.IsNullOrEmpty(result.TemporaryImageFilePath) ? null : new FileInfo(result.TemporaryImageFilePath),
        };
    }
}
