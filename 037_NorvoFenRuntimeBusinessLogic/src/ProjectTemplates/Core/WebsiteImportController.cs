using Newtonsoft.Json;
using NorvoFen.HtmlImporter.ClientLibrary;
using NorvoFen.HtmlImporter.MainConsole.Shared;
using NorvoFen.HtmlSpider.ClientLibrary;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Import;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

/// <summary>
/// Imports a website from its address into a new project, in four stages: the HTML spider module (obrizo.exe,
/// through 023's client) downloads the website into the working folder; the HTML import module
/// (zetahtmlimporter.exe, through 008's client) reads its pages, texts and menu; a new project is made from
/// the import project template (named after the website); each imported page becomes a page of the project's
/// first project folder (the start page fills the template's first page) with its text as a "text" article
/// in the area "content" (fields title, text), its links to the other imported pages pointed at their files and its
/// downloaded pictures imported as image assets (named by their internal address). The CMS the source was made with is kept in the dynamic setting
/// "ImportedFromCmsType". With <see cref="WebProjectImportInformation.RebuildAfterImport"/> the website is built.
/// </summary>
public sealed class WebsiteImportController
{
    public const string ImportedFromCmsTypeSettingName = @"ImportedFromCmsType";
    public const string ImportArticleStyleName = @"text";
    public const string ImportAreaName = @"content";

    private const int StageCount = 4;

    public Task<WebProjectImportResult> ImportAsync(StoreInformation storeInformation, WebProjectImportInformation information,
        CancellationToken cancellationToken = default) =>
        Task.Run(() => Import(storeInformation, information, cancellationToken), cancellationToken);

    public WebProjectImportResult Import(StoreInformation storeInformation, WebProjectImportInformation information) =>
        Import(storeInformation, information, CancellationToken.None);

    private WebProjectImportResult Import(StoreInformation storeInformation, WebProjectImportInformation information, CancellationToken cancellationToken)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        if (!Uri.TryCreate(information.SourceUrl?.Trim(), UriKind.Absolute, out var sourceUrl) ||
            (sourceUrl.Scheme != Uri.UriSchemeHttp && sourceUrl.Scheme != Uri.UriSchemeHttps))
        {
            throw new ArgumentException($"„{information.SourceUrl}“ ist keine gültige Web-Adresse (http oder https).", nameof(information));
        }

        if (!information.DownloadOnlyNoImport && information.ProjectTemplate == null)
        {
            throw new ArgumentException("Es ist keine Import-Projektvorlage angegeben.", nameof(information));
        }

        var workFolder = new DirectoryInfo(string.IsNullOrWhiteSpace(information.TempPath)
            ? Path.Combine(Path.GetTempPath(), @"zp-import-" + Guid.NewGuid().ToString("N"))
            : information.TempPath!);
        var result = new WebProjectImportResult { DownloadOnlyNoImport = information.DownloadOnlyNoImport };
        try
        {
            // 1: download.
            checkCancel(information, cancellationToken);
            notify(information, 1, "Die Website wird heruntergeladen …", sourceUrl.ToString());
            var spiderExe = information.HtmlSpiderModuleDownloader?.Invoke()
                            ?? throw new InvalidOperationException("Das Modul zum Herunterladen von Websites ist nicht verfügbar.");
            var cmsTypeRefused = false;
            var spiderResult = HtmlSpiderManager.Process(new HtmlSpiderProcessInformation
            {
                ExecutableFolderPath = moduleFolder(spiderExe),
                DownloadUrl = sourceUrl.ToString(),
                DestinationFolderPath = Path.Combine(workFolder.FullName, @"download"),
                LogFolderLocation = Path.Combine(workFolder.FullName, @"logs"),
                ProgressAction = values =>
                {
                    checkCancel(information, cancellationToken);
                    notify(information, 1, null, logText(values));
                },
                NotifyAboutCmsTypeDetected = async cmsType =>
                {
                    result.SourceCmsType = cmsType;
                    var go = information.CmsTypeDetected == null || await information.CmsTypeDetected(new CmsTypeDetectedInformation(cmsType));
                    cmsTypeRefused |= !go;
                    return go;
                },
            });
            if (spiderResult.Aborted || cmsTypeRefused)
            {
                checkCancel(information, cancellationToken);
                result.Aborted = true;
                return result;
            }

            var downloadFolder = new DirectoryInfo(string.IsNullOrEmpty(spiderResult.BaseFolderPath)
                ? Path.Combine(workFolder.FullName, @"download")
                : spiderResult.BaseFolderPath);
            result.DownloadedToFolderPath = downloadFolder.FullName;
            if (information.DownloadOnlyNoImport) return result;

            // 2: read the pages.
            checkCancel(information, cancellationToken);
            notify(information, 2, "Die Inhalte der Website werden gelesen …");
            var importerExe = information.HtmlImportModuleDownloader?.Invoke()
                              ?? throw new InvalidOperationException("Das Modul zum Einlesen von Websites ist nicht verfügbar.");
            string? json = null;
            Exception? importerFailure = null;
            var downloads = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            HtmlImporterManager.Process(new HtmlImporterProcessInformation
            {
                ExecutableFolderPath = moduleFolder(importerExe),
                SourceFolderPath = downloadFolder.FullName,
                LogFolderLocation = Path.Combine(workFolder.FullName, @"logs"),
                ProgressAction = values => notify(information, 2, null, logText(values)),
                NeedDownload = (url, folder) => download(information, url, folder, downloads),
                FinishedImporting = text => json = text,
                NotifyAboutException = x => importerFailure = x,
            });
            if (importerFailure != null) throw new InvalidOperationException($"Die Website ließ sich nicht einlesen: {importerFailure.Message}", importerFailure);
            var model = JsonConvert.DeserializeObject<ImportedModel>(json ?? string.Empty)
                        ?? throw new InvalidOperationException("Das Einlesen der Website gab kein Ergebnis.");
            if (string.IsNullOrEmpty(result.SourceCmsType)) result.SourceCmsType = model.SourceCmsType;

            // 3: the project from the template.
            checkCancel(information, cancellationToken);
            var webName = string.IsNullOrWhiteSpace(information.WebNameOverride) ? MakeWebName(sourceUrl) : information.WebNameOverride!.Trim();
            notify(information, 3, $"Das Webprojekt „{webName}“ wird angelegt …");
            var created = new WebProjectCreationController(new WebProjectCreateContext
            {
                Context = information.Context,
                BackupEnvironment = information.BackupEnvironment,
                ProgressAction = i => notify(information, 3, null, i.ProgressText, i.FooterText),
            }).CreateProject(new WebProjectCreateInformation2
            {
                WebName = webName,
                GlobalFolderEnvironment = information.Context?.GlobalFolderEnvironment,
                ProjectTemplate = information.ProjectTemplate,
                IsOnlineChecker = information.IsOnlineChecker,
                UpgradeWithLinkedDll = information.UpgradeWithLinkedDll,
                GetOnlineCommandUrl = information.GetOnlineCommandUrl,
                LoggingInfos = information.LoggingInfos,
            });
            result.ProjectFileOrFolderPath = created.ProjectFileOrFolderPath;

            // 4: the pages and texts.
            notify(information, 4, "Die Seiten werden übernommen …");
            var context = information.Context ?? new WebProjectContext();
            using var project = new WebProject(context, ReadOnlyMode.Off);
            project.Events.CheckOpen.Add((_, e) => e.Success = true, true);
            project.QuickLoad(created.ProjectFileOrFolderPath);
            fill(project, model, downloadFolder, downloads, storeInformation ?? StoreInformation.All, result, information, cancellationToken);
            // The importer's downloads are in the project now.
            if (!string.IsNullOrEmpty(model.FolderPathToDeleteAtTheEnd) && Directory.Exists(model.FolderPathToDeleteAtTheEnd)) Directory.Delete(model.FolderPathToDeleteAtTheEnd, true);
            project.SettingsDynamic.PersistValue(ImportedFromCmsTypeSettingName, result.SourceCmsType ?? string.Empty);
            project.SettingsDynamic.Flush();

            if (information.RebuildAfterImport)
            {
                notify(information, 4, "Die Website wird erzeugt …");
                var parameters = new ImportBuildParameterInfo(project);
                parameters.AutoConfigureForRebuild(null!, ProgressGuiMode.ToStdoutOnly);
                new RenderEngine(new RenderEngineContext { WebProject = project }).Process(parameters);
            }

            information.FinishAction?.Invoke(project);
            project.Close(RuntimeBase.ThreadPooling.WaitFinishedInfo.None, true);
            notify(information, 4, "Die Website wurde übernommen.", $"{result.ImportedPageCount} Seiten, {result.ImportedArticleCount} Artikel.");
            return result;
        }
        finally
        {
            if (information.Cleanup && workFolder.Exists)
            {
                try
                {
                    workFolder.Delete(true);
                    result.DownloadedToFolderPath = null;
                }
                catch (IOException)
                {
                }
            }
        }
    }

    /// <summary>"https://www.example.com/x" -> "example.com".</summary>
    public static string MakeWebName(Uri sourceUrl)
    {
        var host = sourceUrl.Host;
        return host.StartsWith(@"www.", StringComparison.OrdinalIgnoreCase) && host.Length > 4 ? host.Substring(4) : host;
    }

    private static void fill(WebProject project, ImportedModel model, DirectoryInfo downloadFolder, IReadOnlyDictionary<string, string> downloads, StoreInformation storeInformation,
        WebProjectImportResult result, WebProjectImportInformation information, CancellationToken cancellationToken)
    {
        var pages = new Dictionary<string, WebPage>(StringComparer.OrdinalIgnoreCase);
        var images = new Dictionary<string, WebImageAsset?>(StringComparer.OrdinalIgnoreCase);
        var articles = new List<(WebArticle Article, string SourcePage, WebPage Page)>();
        var folder = project.PageManager.RootProjectFolder ?? throw new InvalidOperationException("Die Import-Projektvorlage hat keinen Projektordner.");
        var startPageID = model.RootPageUniqueImportIDs.FirstOrDefault();
        var order = Enumerable.Range(0, model.AllPages.Length)
            .OrderBy(i => model.AllPages[i].UniqueImportID == startPageID ? 0 : 1).ThenBy(i => i).ToList();
        var existing = project.PageManager.GetPageChildPages(folder).FirstOrDefault();
        var position = project.PageManager.GetMaxChildPosition(folder);
        foreach (var index in order)
        {
            checkCancel(information, cancellationToken);
            var imported = model.AllPages[index];
            var title = index < model.PageTitles.Length && !string.IsNullOrWhiteSpace(model.PageTitles[index])
                ? model.PageTitles[index].Trim()
                : Path.GetFileNameWithoutExtension(imported.UniqueImportID);

            WebPage page;
            if (imported.UniqueImportID == startPageID && existing != null) page = existing;
            else
            {
                page = WebPageManager.FactorNewPage(folder);
                page.OrderPosition = ++position;
            }

            page.Name = title;
            page.Title = title;
            page.Store(storeInformation);
            pages[Path.GetFullPath(imported.UniqueImportID)] = page;
            result.ImportedPageCount++;
            notify(information, 4, null, title);

            foreach (var article in model.AllArticles.Where(a => a.UniqueImportID.StartsWith(imported.UniqueImportID + "#", StringComparison.Ordinal)))
            {
                articles.Add((addArticle(project, page, article, imported.UniqueImportID, images, downloads, storeInformation, result), imported.UniqueImportID, page));
                result.ImportedArticleCount++;
            }
        }

        // The links between the imported pages lead to the pages' files in the new website.
        var map = new SiteOutputMap(project);
        foreach (var (article, sourcePage, page) in articles)
        {
            var from = map.GetRelativeOutputFilePath(page);
            var text = article.Values[@"text"] as string;
            if (from == null || string.IsNullOrEmpty(text)) continue;
            var changed = HrefRegex.Replace(text, m =>
            {
                var target = resolvePage(m.Groups[@"url"].Value, sourcePage, downloadFolder, pages, out var fragment);
                var to = target == null ? null : map.GetRelativeOutputFilePath(target);
                return to == null ? m.Value : m.Groups[@"before"].Value + SiteOutputMap.MakeRelativeUrl(from, to) + fragment + m.Groups[@"after"].Value;
            });
            if (changed == text) continue;
            article.Values[@"text"] = changed;
            article.Store();
        }
    }

    private static readonly System.Text.RegularExpressions.Regex HrefRegex = new(
        @"(?<before>\bhref\s*=\s*"")(?<url>[^""]*)(?<after>"")", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

    /// <summary>The imported page a link of the source page leads to (relative, or from the website's root); null for any other address.</summary>
    private static WebPage? resolvePage(string url, string sourcePage, DirectoryInfo downloadFolder, Dictionary<string, WebPage> pages, out string fragment)
    {
        fragment = string.Empty;
        var hash = url.IndexOf('#');
        if (hash >= 0)
        {
            fragment = url.Substring(hash);
            url = url.Substring(0, hash);
        }

        if (url.Length == 0 || url.Contains(':') || url.StartsWith(@"//", StringComparison.Ordinal)) return null;
        var query = url.IndexOf('?');
        if (query >= 0) url = url.Substring(0, query);
        var relative = Uri.UnescapeDataString(url).Replace('/', Path.DirectorySeparatorChar);
        var path = url.StartsWith(@"/", StringComparison.Ordinal)
            ? Path.Combine(downloadFolder.FullName, relative.TrimStart(Path.DirectorySeparatorChar))
            : Path.Combine(Path.GetDirectoryName(sourcePage) ?? downloadFolder.FullName, relative);
        return pages.TryGetValue(Path.GetFullPath(path), out var page) ? page : null;
    }

    private static WebArticle addArticle(WebProject project, WebPage page, ImportedArticleModel imported, string sourcePage,
        Dictionary<string, WebImageAsset?> images, IReadOnlyDictionary<string, string> downloads, StoreInformation storeInformation, WebProjectImportResult result)
    {
        var container = new WebContainer(project) { Page = page, AreaName = ImportAreaName };
        container.Store();
        var paragraph = new WebParagraph(project) { Container = container };
        paragraph.Store();
        var column = new WebParagraphColumn(project) { Paragraph = paragraph };
        column.Store();
        var article = new WebArticle(project) { ParagraphColumn = column, Name = imported.Heading, StyleName = ImportArticleStyleName };
        article.Values[@"title"] = imported.Heading;
        article.Values[@"text"] = importImages(project, imported, sourcePage, images, downloads, storeInformation, result);
        article.Store();
        return article;
    }

    private static readonly System.Text.RegularExpressions.Regex SrcRegex = new(
        @"(?<before>\bsrc\s*=\s*"")(?<url>[^""]*)(?<after>"")", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

    private static readonly string[] ImageExtensions = { @".png", @".jpg", @".jpeg", @".gif", @".bmp", @".webp" };

    /// <summary>
    /// The downloaded pictures of the text become image assets (each once); the text names them by their internal
    /// address (<c>oid://image/&lt;ObjectID&gt;</c>), which the build turns into the picture's copy in the output.
    /// </summary>
    private static string importImages(WebProject project, ImportedArticleModel imported, string sourcePage,
        Dictionary<string, WebImageAsset?> images, IReadOnlyDictionary<string, string> downloads, StoreInformation storeInformation, WebProjectImportResult result)
    {
        var resources = new HashSet<string>(imported.LinkedResourceUniqueImportIDs.Select(Path.GetFullPath), StringComparer.OrdinalIgnoreCase);
        return SrcRegex.Replace(imported.HtmlContent ?? string.Empty, m =>
        {
            var url = m.Groups[@"url"].Value.Trim();
            // A picture of another server is the file the importer had downloaded for it.
            if (!(Uri.TryCreate(url.StartsWith(@"//", StringComparison.Ordinal) ? @"http:" + url : url, UriKind.Absolute, out var absolute) &&
                  downloads.TryGetValue(absolute.AbsoluteUri, out var path)))
            {
                if (url.Length == 0 || url.Contains(':') || url.StartsWith(@"//", StringComparison.Ordinal)) return m.Value;
                var query = url.IndexOfAny(new[] { '?', '#' });
                var relative = Uri.UnescapeDataString(query >= 0 ? url.Substring(0, query) : url).Replace('/', Path.DirectorySeparatorChar);
                path = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(sourcePage) ?? string.Empty, relative.TrimStart(Path.DirectorySeparatorChar)));
            }

            if (!resources.Contains(path) || !ImageExtensions.Contains(Path.GetExtension(path).ToLowerInvariant()) || !File.Exists(path)) return m.Value;

            if (!images.TryGetValue(path, out var image))
            {
                image = new WebImageAsset(project) { Name = Path.GetFileNameWithoutExtension(path), CategoryID = project.AssetManager.GetRootAssetCategories(AssetType.Image).FirstOrDefault()?.ID ?? 0 };
                try
                {
                    WebImageAssetImportController.SafeImport(storeInformation, image, path, Path.GetFileName(path), null);
                    result.ImportedImageCount++;
                }
                catch (InvalidOperationException)
                {
                    // Not a picture that can be read: the text keeps its address.
                    image = null;
                }

                images[path] = image;
            }

            return image?.ObjectID is { Length: > 0 } objectID ? m.Groups[@"before"].Value + @"oid://image/" + objectID + m.Groups[@"after"].Value : m.Value;
        });
    }

    private static string moduleFolder(string exeOrFolder) =>
        Directory.Exists(exeOrFolder) ? exeOrFolder : Path.GetDirectoryName(Path.GetFullPath(exeOrFolder))!;

    private static string? logText(Dictionary<string, string> values) =>
        values.TryGetValue(@"logtext", out var text) ? text : null;

    private static void notify(WebProjectImportInformation information, int stage, string? stageText, string? progressText = null, string? footerText = null) =>
        information.Progress?.Invoke(new ImportNotifyInfo(stage, StageCount, stageText, progressText, footerText));

    /// <summary>
    /// A file of another server that the importer asks for (a picture the site takes from there), put into the
    /// folder it names and noted by its address; one that can't be had leaves the folder empty, and the importer
    /// leaves it out.
    /// </summary>
    private static void download(WebProjectImportInformation information, string url, string folder, Dictionary<string, string> downloads)
    {
        try
        {
            var name = Path.GetFileName(new Uri(url).AbsolutePath);
            var path = Path.GetFullPath(Path.Combine(folder, string.IsNullOrEmpty(name) ? @"download" : name));
            using var client = new System.Net.WebClient();
            client.DownloadFile(url, path);
            lock (downloads) downloads[new Uri(url).AbsoluteUri] = path;
        }
        catch (Exception x) when (x is System.Net.WebException or IOException or UriFormatException or ArgumentException)
        {
            notify(information, 2, null, $"„{url}“ ließ sich nicht herunterladen: {x.Message}");
        }
    }

    private static void checkCancel(WebProjectImportInformation information, CancellationToken cancellationToken)
    {
        cancellationToken.ThrowIfCancellationRequested();
        information.WantCancel?.CheckThrowCancel();
    }

    private sealed class ImportBuildParameterInfo : BuildParameterInfo
    {
        public ImportBuildParameterInfo(WebProject webProject)
            : base(webProject, new StoreInformation(OutputFlavor.Production), true)
        {
        }
    }
}
