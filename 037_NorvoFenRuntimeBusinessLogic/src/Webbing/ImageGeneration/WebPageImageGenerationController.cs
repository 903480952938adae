using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.ScreenShotter.ClientLibrary;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.ImageGeneration;

/// <summary>
/// Takes a picture of one page of a project: builds it first when allowed, then has the screenshot
/// program (zpss.exe, through 027's client) show the page from the preview environment's address
/// of the preview (or of the built website) and keep the picture in a temporary file.
/// </summary>
public sealed class WebPageImageGenerationController
{
    private readonly RenderEngineContext _context;

    public WebPageImageGenerationController(RenderEngineContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
    }

    public Task<WebPageImageGenerationResult> PrintAsync(WebPageImageGenerationInformation information, CancellationToken cancellationToken = default) =>
        Task.Run(() => print(information, cancellationToken), cancellationToken);

    private WebPageImageGenerationResult print(WebPageImageGenerationInformation information, CancellationToken cancellationToken)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        var project = _context.WebProject ?? throw new InvalidOperationException("Es ist kein Webprojekt angegeben.");
        var page = project.PageManager.GetPageByID(information.PageIDToPrint) ??
                   throw new InvalidOperationException($"Die Seite mit ID {information.PageIDToPrint} wurde nicht gefunden.");
        void checkCancel()
        {
            cancellationToken.ThrowIfCancellationRequested();
            if (information.Cancelable?.WantCancel() == true) throw new OperationCanceledException();
        }

        var storeInformation = new StoreInformation(information.UsePreview ? OutputFlavor.Preview : OutputFlavor.Production);
        if (information.AllowBuild)
        {
            var parameters = new RenderEngineParameterInfo(project, storeInformation, false)
            {
                PageID = page.ID,
                WantProcessCopyJobs = true,
                WantProcessNonCopyJobs = true,
            };
            parameters.ForcedPageIDs.Add(page.ID);
            new RenderEngine(_context).Process(parameters, cancellationToken);
        }

        checkCancel();
        var path = new SiteOutputMap(project).GetRelativeOutputFilePath(page) ??
                   throw new InvalidOperationException($"Die Seite „{page.Name}“ wird nicht erzeugt (inaktiv oder ein Projektordner).");
        var environment = _context.PreviewOutputWebServerEnvironment;
        var baseUrl = information.UsePreview ? environment?.InternalPreviewBaseFullAbsoluteUrl : environment?.ExternalPreviewBaseFullAbsoluteUrl;
        if (string.IsNullOrWhiteSpace(baseUrl)) throw new InvalidOperationException("Der Vorschau-Webserver hat keine Adresse.");
        var url = baseUrl!.TrimEnd('/') + "/" + path;

        var engineFolder = information.ScreenshotEngineExeFolderPath ??
                           throw new InvalidOperationException("Der Ordner des Screenshot-Programms (zpss.exe) ist nicht bekannt.");
        var result = ScreenShotManager.GenerateScreenShot(new ScreenShotInformation
        {
            Url = url,
            Width = information.BrowserWindowSize.Width,
            Height = information.BrowserWindowSize.Height,
            SleepSeconds = information.SleepSeconds,
            ExecutableFolderPath = engineFolder.FullName,
            WebView2RuntimePath = information.WebView2RuntimeFolderPath,
            WantHideVerticalScrollbar = information.WantHideVerticalScrollbar,
            Stopwatch = information.Stopwatch,
        }, message => LogAndTraceHelper.LogInfo(message));
        checkCancel();

        return new WebPageImageGenerationResult
        {
            ImageFilePath = string.IsNullOrEmpty(result.TemporaryImageFilePath) ? null : new FileInfo(result.TemporaryImageFilePath),
        };
    }
}
