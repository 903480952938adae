using System.Net.Http;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using NorvoFen.HtmlImporter.ClientLibrary;
using NorvoFen.HtmlImporter.MainConsole.Shared;
using NorvoFen.HtmlSpider.ClientLibrary;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using Zeta.VoyagerLibrary.Core.Logging;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;

/// <summary>
/// Makes a website project from a website on the internet: the spider (023's client with its
/// program) downloads the site into the temporary folder, the importer (008's client with its
/// program) reads its pages, articles, files and menu, a new project is made from the project
/// template, and each page of the site becomes a page (in the tree of the site's menu; pages
/// outside the menu are hidden from it) with one text article holding its content. Links between
/// the pages lead to the new pages, images and other files become assets of the project.
/// </summary>
public sealed class WebsiteImportController
{
    private const int StageCount = 5;

    public WebProjectImportResult Import(StoreInformation storeInformation, WebProjectImportInformation information) =>
        import(storeInformation, information, CancellationToken.None);

    public Task<WebProjectImportResult> ImportAsync(StoreInformation storeInformation, WebProjectImportInformation information,
        CancellationToken cancellationToken = default) =>
        Task.Run(() => import(storeInformation, information, cancellationToken), cancellationToken);

    private static WebProjectImportResult import(StoreInformation storeInformation, WebProjectImportInformation information, CancellationToken cancellationToken)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        if (!Uri.TryCreate(information.SourceUrl?.Trim(), UriKind.Absolute, out var sourceUrl) ||
            (sourceUrl.Scheme != Uri.UriSchemeHttp && sourceUrl.Scheme != Uri.UriSchemeHttps))
        {
            throw new ArgumentException($"„{information.SourceUrl}“ ist keine gültige Web-Adresse.", nameof(information));
        }

        var temp = new DirectoryInfo(string.IsNullOrWhiteSpace(information.TempPath)
            ? Path.Combine(Path.GetTempPath(), "zp-import-" + Guid.NewGuid().ToString("N"))
            : information.TempPath!);
        temp.Create();
        string? folderToDelete = null;
        try
        {
            void checkCancel()
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (information.WantCancel?.WantCancel() == true) throw new OperationCanceledException("Der Website-Import wurde abgebrochen.");
            }

            void notify(int stage, string stageText, string? progressText = null)
            {
                checkCancel();
                information.Progress?.Invoke(new ImportNotifyInfo
                {
                    Stage = stage, OfStage = StageCount, StageText = stageText, ProgressText = progressText, FooterText = sourceUrl.AbsoluteUri,
                });
            }

            // 1: the download.
            notify(1, "Website wird heruntergeladen", sourceUrl.AbsoluteUri);
            var spiderProgram = information.HtmlSpiderModuleDownloader?.Invoke();
            if (string.IsNullOrWhiteSpace(spiderProgram)) throw new InvalidOperationException("Das Programm zum Herunterladen der Website ist nicht verfügbar.");
            var stopped = false;
            var download = HtmlSpiderManager.Process(new HtmlSpiderProcessInformation
            {
                ExecutableFolderPath = programFolder(spiderProgram!),
                DownloadUrl = sourceUrl.AbsoluteUri,
                DestinationFolderPath = Path.Combine(temp.FullName, @"download"),
                LogFolderLocation = temp.FullName,
                ProgressAction = values => notify(1, "Website wird heruntergeladen", progressText(values)),
                NotifyAboutCmsTypeDetected = type =>
                {
                    var go = information.CmsTypeDetected?.Invoke(new CmsTypeDetectedInfo { CmsType = type }) ?? true;
                    if (!go) stopped = true;
                    return Task.FromResult(go);
                },
                NotifyAboutException = x => LogCentral.SafeLogWarn($"Herunterladen: {x.Message}"),
            });
            if (download.Aborted || stopped) throw new OperationCanceledException("Der Website-Import wurde abgebrochen.");
            var siteFolder = string.IsNullOrEmpty(download.BaseFolderPath) ? Path.Combine(temp.FullName, @"download") : download.BaseFolderPath;
            if (information.DownloadOnlyNoImport)
            {
                return new WebProjectImportResult { DownloadedToFolderPath = siteFolder, DownloadOnlyNoImport = true };
            }

            // 2: reading the pages.
            notify(2, "Website wird eingelesen");
            var importerProgram = information.HtmlImportModuleDownloader?.Invoke();
            if (string.IsNullOrWhiteSpace(importerProgram)) throw new InvalidOperationException("Das Programm zum Einlesen der Website ist nicht verfügbar.");
            string? json = null;
            HtmlImporterManager.Process(new HtmlImporterProcessInformation
            {
                ExecutableFolderPath = programFolder(importerProgram!),
                SourceFolderPath = siteFolder,
                LogFolderLocation = temp.FullName,
                ProgressAction = values => notify(2, "Website wird eingelesen", progressText(values)),
                NeedDownload = downloadFile,
                FinishedImporting = text => json = text,
                NotifyAboutException = x => LogCentral.SafeLogWarn($"Einlesen: {x.Message}"),
            });
            var model = string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<ImportedModel>(json!);
            if (model == null || model.AllPages.Length == 0) throw new InvalidOperationException("Das Einlesen der Website lieferte keine Seite.");
            folderToDelete = string.IsNullOrEmpty(model.FolderPathToDeleteAtTheEnd) ? null : model.FolderPathToDeleteAtTheEnd;

            // 3: the project.
            notify(3, "Projekt wird angelegt");
            var context = information.Context ?? new WebProjectContext();
            var created = new WebProjectCreationController(new WebProjectCreateContext { Context = context, BackupEnvironment = information.BackupEnvironment })
                .CreateProject(new WebProjectCreateInformation2
                {
                    WebName = string.IsNullOrWhiteSpace(information.WebNameOverride) ? sourceUrl.Host : information.WebNameOverride!.Trim(),
                    ProjectTemplate = information.ProjectTemplate,
                    IsOnlineChecker = information.IsOnlineChecker,
                    UpgradeWithLinkedDll = information.UpgradeWithLinkedDll,
                    GetOnlineCommandUrl = information.GetOnlineCommandUrl,
                    LoggingInfos = information.LoggingInfos,
                });

            // 4: the content.
            using var project = new WebProject(context, ReadOnlyMode.Off);
            project.Load(created.ProjectFileOrFolderPath);
            new WebsiteImportContentWriter(project, model, storeInformation, (done, all) => notify(4, "Seiten werden angelegt", $"{done} von {all}")).Write();

            // 5: the build.
            if (information.RebuildAfterImport)
            {
                notify(5, "Website wird erzeugt");
                var parameters = new ImportBuildParameterInfo(project);
                parameters.AutoConfigureForRebuild(null!, ProgressGuiMode.ToStdoutOnly);
                new RenderEngine(new RenderEngineContext { WebProject = project, LayoutAndVariantLocator = context.LayoutAndVariantLocator }).Process(parameters);
            }

            information.FinishAction?.Invoke(project);
            return new WebProjectImportResult
            {
                ProjectFileOrFolderPath = created.ProjectFileOrFolderPath, DownloadedToFolderPath = siteFolder,
                SourceCmsType = string.IsNullOrEmpty(model.SourceCmsType) ? null : model.SourceCmsType,
            };
        }
        finally
        {
            if (folderToDelete != null && Directory.Exists(folderToDelete)) tryDelete(folderToDelete);
            if (information.Cleanup && !information.DownloadOnlyNoImport) tryDelete(temp.FullName);
        }
    }

    private static string programFolder(string programPath) =>
        Directory.Exists(programPath) ? programPath : Path.GetDirectoryName(Path.GetFullPath(programPath))!;

    private static string? progressText(Dictionary<string, string> values) =>
        values == null ? null : string.Join(", ", values.Where(v => !string.IsNullOrWhiteSpace(v.Value)).Select(v => v.Value));

    /// <summary>A file of another server that the importer asks for (an image the pages show) goes into its folder.</summary>
    private static void downloadFile(string url, string folder)
    {
        using var client = new HttpClient();
        var name = Path.GetFileName(new Uri(url).AbsolutePath);
        if (string.IsNullOrWhiteSpace(name)) name = @"download";
        File.WriteAllBytes(Path.Combine(folder, name), client.GetByteArrayAsync(url).GetAwaiter().GetResult());
    }

    private static void tryDelete(string folder)
    {
        try
        {
            Directory.Delete(folder, true);
        }
        catch (IOException x)
        {
            LogCentral.SafeLogWarn($"Der Ordner „{folder}“ konnte nicht gelöscht werden: {x.Message}");
        }
        catch (UnauthorizedAccessException x)
        {
            LogCentral.SafeLogWarn($"Der Ordner „{folder}“ konnte nicht gelöscht werden: {x.Message}");
        }
    }

    private sealed class ImportBuildParameterInfo : BuildParameterInfo
    {
        public ImportBuildParameterInfo(WebProject webProject) : base(webProject, new StoreInformation(OutputFlavor.Production), true)
        {
        }
    }
}
