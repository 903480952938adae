// Stands in for the product maker's backend server, which can't be had. It answers the REST
// requests of NorvoFen.BackendRuntime's managers (below /api/v1.0/) from a data folder, serves
// that folder's files below /files/, and refuses every licence and activation request.
using System.Text.Json;
using Microsoft.Extensions.FileProviders;
using NorvoFen.BackendRuntime.WebApiAccessor;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.AI;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.ArticleGroups;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.CumulatedComponents;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.DynamicModules;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Helper;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Layouts;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Misc;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.ProjectTemplates;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.TaskBarBuddy;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.WebFonts;
using NorvoFen.BackendRuntime.WebApiAccessor.Models.Widgets;

namespace NorvoFenBackend;

public static class BackendStandIn
{
    public const string DefaultUrl = "http://127.0.0.1:5080";

    public const string RefusalMessage = "This backend stand-in refuses every licence and activation request.";

    private const string Api = "/api/v1.0/";
    private const int StockImagesPageSize = 30;
    private static readonly string[] ImageExtensions = [".jpg", ".jpeg", ".png", ".gif", ".webp", ".svg"];

    /// <summary>
    /// Builds the server on the given address (port 0 picks a free one; read it from
    /// <c>app.Urls</c> after the start). <paramref name="log"/> gets one line per request.
    /// </summary>
    public static WebApplication Build(string dataFolder, string url, TextWriter? log = null)
    {
        var data = Path.GetFullPath(dataFolder);
        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
        builder.Logging.ClearProviders();
        builder.WebHost.UseUrls(url);
        builder.Services.ConfigureHttpJsonOptions(o => o.SerializerOptions.MaxDepth = 64);

        var app = builder.Build();

        app.Use(async (context, next) =>
        {
            var path = context.Request.Path.Value ?? string.Empty;
            if (path.Contains("licens", StringComparison.OrdinalIgnoreCase) || path.Contains("activat", StringComparison.OrdinalIgnoreCase))
            {
                context.Response.StatusCode = StatusCodes.Status403Forbidden;
                await context.Response.WriteAsJsonAsync(new { message = RefusalMessage });
            }
            else
            {
                await next();
            }

            log?.WriteLine($"{context.Request.Method} {path} -> {context.Response.StatusCode}");
        });

        app.UseStaticFiles(new StaticFileOptions { FileProvider = new PhysicalFileProvider(data), RequestPath = "/files", ServeUnknownFileTypes = true });

        var layouts = new ElementStore(data, "layouts");
        var widgets = new ElementStore(data, "widgets");
        var articleGroups = new ElementStore(data, "article-groups");
        var projectTemplates = new ElementStore(data, "project-templates");
        var modules = new ElementStore(data, "dynamic-modules");
        var packaging = new ElementStore(data, "packaging");

        app.MapShopApi(data);

        // The sign-in the clients send before proxy-protected calls: any user is let in (with a session token).
        app.MapPost(Api + "user/authenticate", () => Results.Json(new { succeeded = true, token = Guid.NewGuid().ToString("N") }));

        // The connection check: the ping comes back as "<ping>-<guid>".
        app.MapPost(Api + "misc/ping", (MiscPingRequest r) => Results.Json(new { pong = r.Ping + "-" + Guid.NewGuid().ToString("D") }));

        app.MapPost(Api + "layouts/check-download", (LayoutDownloadRequestApiModel r) => new LayoutDownloadResponseApiModel
        {
            LayoutResults = ElementCheck.Check(layouts, r.LayoutInfos?.Select(i => new ElementRequest(i.LayoutID, i.LayoutFolderName, i.HaveLayoutVersionNumber, i.IsIncomplete, i.UseOnlyWhileCheckingForNewLayouts)), !r.DownloadOnlyRequestedLayouts)
                .Select(a => new LayoutResultApiModel { LayoutID = a.Id, ContentFolderName = a.FolderName, IsVersionNumber = a.Version, ContentBytes = a.Content, YourVersionIsUpToDate = a.UpToDate })
                .ToArray()
        });

        app.MapPost(Api + "widgets/check-download", (WidgetDownloadRequestApiModel r) => new WidgetDownloadResponseApiModel
        {
            WidgetResults = ElementCheck.Check(widgets, r.WidgetInfos?.Select(i => new ElementRequest(i.WidgetID, i.WidgetFolderName, i.HaveWidgetVersionNumber, i.IsIncomplete, false)), false)
                .Select(a => new WidgetResultApiModel { WidgetID = a.Id, ContentFolderName = a.FolderName, IsVersionNumber = a.Version, ContentBytes = a.Content, YourVersionIsUpToDate = a.UpToDate })
                .ToArray()
        });

        app.MapPost(Api + "article-groups/check-download", (ArticleGroupDownloadRequestApiModel r) => new ArticleGroupDownloadResponseApiModel
        {
            ArticleGroupResults = ElementCheck.Check(articleGroups, r.ArticleGroupInfos?.Select(i => new ElementRequest(i.ArticleGroupID, i.ArticleGroupFolderName, i.HaveArticleGroupVersionNumber, i.IsIncomplete, i.UseOnlyWhileCheckingForNewArticleGroups)), !r.DoNotAddOthers)
                .Select(a => new ArticleGroupResultApiModel { ArticleGroupID = a.Id, ContentFolderName = a.FolderName, IsVersionNumber = a.Version, ContentBytes = a.Content, YourVersionIsUpToDate = a.UpToDate })
                .ToArray()
        });

        app.MapPost(Api + "project-templates/check-download", (ProjectTemplateDownloadRequestApiModel r) => new ProjectTemplateDownloadResponseApiModel
        {
            ProjectTemplateResults = ElementCheck.Check(projectTemplates, r.ProjectTemplateInfos?.Select(i => new ElementRequest(i.ProjectTemplateID, i.ProjectTemplateFolderName, i.HaveProjectTemplateVersionNumber, i.IsIncomplete, i.UseOnlyWhileCheckingForNewProjectTemplates)), !r.DontAddNewElements, r.OnlyCheckForExistNoDownload, r.WantSingleElementOnly)
                .Select(a => new ProjectTemplateResultApiModel { ProjectTemplateID = a.Id, ContentFolderName = a.FolderName, IsVersionNumber = a.Version, ContentBytes = a.Content, YourVersionIsUpToDate = a.UpToDate })
                .ToArray()
        });

        app.MapPost(Api + "dynamic-modules/check-download", (DynamicModuleDownloadRequestApiModel r) =>
        {
            var newest = modules.Newest(r.ModuleName);
            if (newest == null) return Results.Json(new { message = $"No add-on module '{r.ModuleName}'." }, statusCode: StatusCodes.Status404NotFound);

            var upToDate = VersionComparer.Instance.Compare(r.HaveVersionNumber, newest.Version) >= 0;
            var content = upToDate ? null : newest.ReadContent();
            return Results.Json(new DynamicModuleDownloadResponseApiModel
            {
                ModuleName = newest.Id,
                IsVersionNumber = newest.Version,
                IsVersionDate = newest.LastWriteTimeUtc,
                YourVersionIsUpToDate = upToDate,
                ContentBytes = content,
                ContentFileName = content == null ? null : newest.Id + ".zip",
                ContentFileSize = content?.Length ?? 0
            });
        });

        app.MapPost(Api + "cumulated-components/check-updates", (CumulatedComponentsUpdateCheckRequestApiModel r) => checkCumulated(r, layouts, widgets, projectTemplates, articleGroups, packaging));

        app.MapPost(Api + "task-bar-buddy/call-function", (TaskBarBuddyFunctionCallRequestApiModel r) =>
        {
            var function = r.Data?.FirstOrDefault(p => string.Equals(p.Name, "Function", StringComparison.OrdinalIgnoreCase))?.Value;
            var answerFile = string.IsNullOrWhiteSpace(function) || function.IndexOfAny(['/', '\\', '.']) >= 0
                ? null
                : Path.Combine(data, "task-bar-buddy", function + ".json");
            if (answerFile != null && File.Exists(answerFile))
            {
                var pairs = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(answerFile)) ?? [];
                return Results.Json(new TaskBarBuddyFunctionCallResponseApiModel { Data = pairs.Select(p => new TaskBarBuddyPairApiModel { Name = p.Key, Value = p.Value }).ToArray() });
            }

            return string.Equals(function, "Ping", StringComparison.OrdinalIgnoreCase)
                ? Results.Json(new TaskBarBuddyFunctionCallResponseApiModel { Data = [new TaskBarBuddyPairApiModel { Name = "Pong", Value = "true" }] })
                : Results.Json(new { message = $"Unknown function '{function}'." }, statusCode: StatusCodes.Status404NotFound);
        });

        app.MapPost(Api + "misc/freeware-version-notify", (MiscFreewareVersionNotifyRequestApiModel _) =>
            readJson<MiscFreewareVersionNotifyResponseApiModel>(Path.Combine(data, "misc", "freeware-version-notify.json")));

        app.MapGet(Api + "web-fonts/json", () =>
        {
            var file = Path.Combine(data, "web-fonts", "webfonts.json");
            return File.Exists(file)
                ? Results.Json(new WebFontsJsonResponseApiModel { Content = File.ReadAllText(file) })
                : notFound("No web font catalogue.");
        });

        // The real server fetches the font from its source; this one has the files in its folder.
        app.MapPost(Api + "web-fonts/download", (WebFontsDownloadRequestApiModel r) =>
        {
            var name = Uri.TryCreate(r.Url, UriKind.Absolute, out var uri) ? Path.GetFileName(uri.LocalPath) : null;
            var file = string.IsNullOrEmpty(name) ? null : Path.Combine(data, "web-fonts", "files", name);
            return file != null && File.Exists(file)
                ? Results.Json(new WebFontsDownloadResponseApiModel { Content = File.ReadAllBytes(file) })
                : notFound($"No web font file for '{r.Url}'.");
        });

        // AI tokens are bought with a licence: the stand-in has none to give.
        app.MapPost(Api + "ai/token-status", (AiTokenStatusRequestApiModel _) => new AiTokenStatusResponseApiModel { Message = RefusalMessage });
        app.MapPost(Api + "ai/test-prompt", (AiRunTestPromptRequestApiModel _) => new AiRunTestPromptResponseApiModel { Message = RefusalMessage });
        app.MapPost(Api + "ai/feature-preflight", (AiFeaturePreflightRequestApiModel r) => new AiFeaturePreflightResponseApiModel { Message = RefusalMessage, FeatureKey = r.FeatureKey });
        app.MapPost(Api + "ai/image-alt-text", (AiGenerateImageAltTextRequestApiModel _) => new AiGenerateImageAltTextResponseApiModel { Message = RefusalMessage });

        // What the image library allows depends on the licence: nothing here.
        app.MapPost(Api + "images/ping", (OnlineImagePingRequestApiModel _) => new OnlineImagePingResponseApiModel());

        app.MapPost(Api + "stock-images/categories", () => new StockImagesCategoriesResult
        {
            Categories = stockCategories(data).Select((folder, index) => new StockImagesCategory
            {
                ID = index + 1,
                Name = Path.GetFileName(folder),
                ImageCount = imageFiles(folder).Count()
            }).ToArray()
        });

        app.MapPost(Api + "stock-images/photos", (StockImagesPhotosInformation r, HttpContext c) =>
        {
            var folder = stockCategories(data).ElementAtOrDefault(r.CategoryId - 1);
            return folder == null
                ? notFound($"No stock image category {r.CategoryId}.")
                : Results.Json(stockPage(c, data, imageFiles(folder), r.Page));
        });

        app.MapPost(Api + "stock-images/search", (StockImagesSearchInformation r, HttpContext c) =>
            stockPage(c, data, stockCategories(data).SelectMany(imageFiles).Where(f => matches(f, r.Query)), r.Page));

        app.MapPost(Api + "unsplash/photos", (UnsplashSearchInformation r, HttpContext c) =>
        {
            var perPage = r.PerPage > 0 ? r.PerPage : 10;
            var folder = Path.Combine(data, "unsplash");
            var files = imageFiles(folder).Where(f => matches(f, r.Query)).ToList();
            return new UnsplashPhotosResult
            {
                Total = files.Count,
                TotalPages = (files.Count + perPage - 1) / perPage,
                Photos = files.Skip((Math.Max(r.Page, 1) - 1) * perPage).Take(perPage).Select(f =>
                {
                    var fileUrl = fileUrlOf(c, data, f);
                    return new UnsplashPhoto
                    {
                        Id = Path.GetFileName(f),
                        Description = Path.GetFileNameWithoutExtension(f),
                        User = new UnsplashUser { Name = "Backend stand-in" },
                        Urls = new UnsplashUrls { Raw = fileUrl + "?raw=1", Full = fileUrl },
                        Links = new UnsplashLinks { DownloadLocation = fileUrl }
                    };
                }).ToArray()
            };
        });

        return app;
    }

    private static CumulatedComponentsUpdateCheckResponseApiModel checkCumulated(
        CumulatedComponentsUpdateCheckRequestApiModel r,
        ElementStore layouts,
        ElementStore widgets,
        ElementStore projectTemplates,
        ElementStore articleGroups,
        ElementStore packaging)
    {
        List<ElementAnswer>? check(ElementStore store, bool? ignore, bool dontAddNew, bool onlyExist, bool single, IEnumerable<ElementRequest>? requests) =>
            ignore is null or true
                ? null
                : ElementCheck.Check(store, requests, !(r.DontAddNewElements || dontAddNew), r.OnlyCheckForExistNoDownload || onlyExist, r.WantSingleElementOnly || single);

        var l = r.LayoutInfo;
        var w = r.WidgetInfo;
        var p = r.ProjectTemplateInfo;
        var a = r.ArticleGroupInfo;
        var g = r.PackagingGenericFolderInfo;
        var layoutAnswers = check(layouts, l?.Ignore, l?.DontAddNewElements ?? false, l?.OnlyCheckForExistNoDownload ?? false, l?.WantSingleElementOnly ?? false,
            l?.LayoutInfos?.Select(i => new ElementRequest(i.LayoutID, i.LayoutFolderName, i.HaveLayoutVersionNumber, i.IsIncomplete, i.UseOnlyWhileCheckingForNewLayouts)));
        var widgetAnswers = check(widgets, w?.Ignore, w?.DontAddNewElements ?? false, w?.OnlyCheckForExistNoDownload ?? false, w?.WantSingleElementOnly ?? false,
            w?.WidgetInfos?.Select(i => new ElementRequest(i.WidgetID, i.WidgetFolderName, i.HaveWidgetVersionNumber, i.IsIncomplete, false)));
        var templateAnswers = check(projectTemplates, p?.Ignore, p?.DontAddNewElements ?? false, p?.OnlyCheckForExistNoDownload ?? false, p?.WantSingleElementOnly ?? false,
            p?.ProjectTemplateInfos?.Select(i => new ElementRequest(i.ProjectTemplateID, i.ProjectTemplateFolderName, i.HaveProjectTemplateVersionNumber, i.IsIncomplete, i.UseOnlyWhileCheckingForNewProjectTemplates)));
        var groupAnswers = check(articleGroups, a?.Ignore, a?.DontAddNewElements ?? false, a?.OnlyCheckForExistNoDownload ?? false, a?.WantSingleElementOnly ?? false,
            a?.ArticleGroupInfos?.Select(i => new ElementRequest(i.ArticleGroupID, i.ArticleGroupFolderName, i.HaveArticleGroupVersionNumber, i.IsIncomplete, false)));
        // A packaging folder is only ever updated, never handed out as a new one.
        var packagingAnswers = g is null || g.Ignore
            ? null
            : ElementCheck.Check(packaging, g.PackagingGenericFolderInfos?.Select(i => new ElementRequest(i.PackagingGenericFolderID, i.RelativeContentFolderName, i.HaveVersionNumber, false, false)),
                false, r.OnlyCheckForExistNoDownload || g.OnlyCheckForExistNoDownload, r.WantSingleElementOnly || g.WantSingleElementOnly);

        bool anyContent(List<ElementAnswer>? answers) => answers?.Any(x => x.Content != null) == true;

        return new CumulatedComponentsUpdateCheckResponseApiModel
        {
            OnlyCheckForExistNoDownload = r.OnlyCheckForExistNoDownload,
            LayoutResults = layoutAnswers?.Select(x => new CumulatedLayoutResultApiModel { LayoutID = x.Id, ContentFolderName = x.FolderName, IsVersionNumber = x.Version, ContentBytes = x.Content, YourVersionIsUpToDate = x.UpToDate }).ToArray(),
            WidgetResults = widgetAnswers?.Select(x => new CumulatedWidgetResultApiModel { WidgetID = x.Id, ContentFolderName = x.FolderName, IsVersionNumber = x.Version, ContentBytes = x.Content, YourVersionIsUpToDate = x.UpToDate }).ToArray(),
            ProjectTemplateResults = templateAnswers?.Select(x => new CumulatedProjectTemplateResultApiModel { ProjectTemplateID = x.Id, ContentFolderName = x.FolderName, IsVersionNumber = x.Version, ContentBytes = x.Content, YourVersionIsUpToDate = x.UpToDate }).ToArray(),
            ArticleGroupResults = groupAnswers?.Select(x => new CumulatedArticleGroupResultApiModel { ArticleGroupID = x.Id, ContentFolderName = x.FolderName, IsVersionNumber = x.Version, ContentBytes = x.Content, YourVersionIsUpToDate = x.UpToDate }).ToArray(),
            PackagingGenericFolderResults = packagingAnswers?.Select(x => new CumulatedPackagingGenericFolderResultApiModel { PackagingGenericFolderID = x.Id, RelativeContentFolderName = x.FolderName, IsVersionNumber = x.Version, ContentBytes = x.Content, YourVersionIsUpToDate = x.UpToDate, DeleteDestinationContentBeforeCopyingNew = x.Content != null }).ToArray(),
            // A new layout is to be applied to the website, and any new content means a rebuild.
            NeedApplyLayout = anyContent(layoutAnswers),
            MustRebuild = anyContent(layoutAnswers) || anyContent(widgetAnswers) || anyContent(groupAnswers) || anyContent(packagingAnswers)
        };
    }

    private static IResult readJson<T>(string file) =>
        File.Exists(file)
            ? Results.Json(JsonSerializer.Deserialize<T>(File.ReadAllText(file), JsonSerializerOptions.Web))
            : notFound($"No '{Path.GetFileName(file)}' in the data folder.");

    private static IResult notFound(string message) => Results.Json(new { message }, statusCode: StatusCodes.Status404NotFound);

    private static IEnumerable<string> stockCategories(string data)
    {
        var folder = Path.Combine(data, "stock-images");
        return Directory.Exists(folder) ? Directory.GetDirectories(folder).OrderBy(d => d, StringComparer.OrdinalIgnoreCase) : [];
    }

    private static IEnumerable<string> imageFiles(string folder) =>
        Directory.Exists(folder)
            ? Directory.GetFiles(folder).Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f, StringComparer.OrdinalIgnoreCase)
            : [];

    private static bool matches(string file, string? query) =>
        string.IsNullOrWhiteSpace(query) || Path.GetFileNameWithoutExtension(file).Contains(query.Trim(), StringComparison.OrdinalIgnoreCase);

    private static StockImagesPhotosResult stockPage(HttpContext context, string data, IEnumerable<string> files, int page)
    {
        var all = files.ToList();
        return new StockImagesPhotosResult
        {
            TotalPages = (all.Count + StockImagesPageSize - 1) / StockImagesPageSize,
            // The photos are numbered by their place in the whole list.
            Photos = all.Select((f, index) => (f, index)).Skip((Math.Max(page, 1) - 1) * StockImagesPageSize).Take(StockImagesPageSize).Select(x => (f: x.f, id: x.index + 1)).Select(x => new StockImagesPhoto
            {
                ID = x.id,
                Name = Path.GetFileNameWithoutExtension(x.f),
                ImageThumbnailUrl = fileUrlOf(context, data, x.f),
                ImageDownloadUrl = fileUrlOf(context, data, x.f)
            }).ToArray()
        };
    }

    private static string fileUrlOf(HttpContext context, string data, string file) =>
        $"{context.Request.Scheme}://{context.Request.Host}/files/" + string.Join("/", Path.GetRelativePath(data, file).Split(Path.DirectorySeparatorChar).Select(Uri.EscapeDataString));
}

/// <summary>The body of the connection check's ping.</summary>
internal sealed record MiscPingRequest(string? Username, string? Ping);
