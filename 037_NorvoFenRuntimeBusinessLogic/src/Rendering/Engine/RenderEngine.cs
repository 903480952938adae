using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Rendering.Engine;

/// <summary>
/// Builds a website project into its output folder: the copy jobs (the layout's files into
/// <c>layout/</c>, the images the pages show into <c>media/images/</c>, robots.txt) and the page jobs (each page
/// rendered by <see cref="PageHtmlRenderer"/>). Incremental: a page is rendered only when something
/// it is made from changed since the last build into that folder (<see cref="RenderState"/>), unless
/// the parameters ask for a rebuild or name it (time-dependent content).
/// </summary>
public sealed partial class RenderEngine
{
    private static readonly string[] LayoutFoldersNotCopied = { Layout.TemplatesFolderName, Layout.VariantsFolderName, Layout.ArticleStylesFolderName };

    public RenderEngineContext Context { get; }

    public RenderEngine(RenderEngineContext context)
    {
        Context = context ?? throw new ArgumentNullException(nameof(context));
    }

    public Task<RenderEngineResult> ProcessAsync(RenderEngineParameterInfo parameterInfo, CancellationToken cancellationToken = default) =>
        Task.Run(() => Process(parameterInfo, cancellationToken), cancellationToken);

    public RenderEngineResult Process(RenderEngineParameterInfo parameterInfo) => Process(parameterInfo, CancellationToken.None);

    public RenderEngineResult Process(RenderEngineParameterInfo parameterInfo, CancellationToken cancellationToken)
    {
        if (parameterInfo == null) throw new ArgumentNullException(nameof(parameterInfo));
        var project = parameterInfo.WebProject;
        if (!project.IsLoaded) throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
        project.CheckThrowTbbProjectMonitoringPaused();

        var gui = Context.Gui;
        var outputFolder = parameterInfo.GetOutputBaseFolder();
        outputFolder.Create();
        var result = new RenderEngineResult { OutputFolder = outputFolder };

        var preview = parameterInfo.StoreInformation.OutputFlavor.IsPreview();
        var stateFile = RenderState.GetFilePath(project, preview);
        var state = RenderState.Load(stateFile);
        var rebuild = parameterInfo.IsRebuild ||
                      !string.Equals(state.OutputFolder, outputFolder.FullName, StringComparison.OrdinalIgnoreCase);
        state.OutputFolder = outputFolder.FullName;

        var layout = project.GetLayout();
        var variant = layout == null ? null : project.GetVariant();
        var map = new SiteOutputMap(project);
        var renderer = new PageHtmlRenderer(project, map, layout, variant, fetchFreewareNotice());

        if (parameterInfo.WantProcessCopyJobs && layout != null)
        {
            copyLayoutFiles(layout, outputFolder, parameterInfo.WantAllTemplateJobs || rebuild, result, state.PendingCopies);
            state.PendingCopies.Clear();
        }

        if (parameterInfo.WantProcessCopyJobs && !preview && new RobotsTxt.RobotsTxtController(project).Process(outputFolder))
        {
            result.CopiedFiles.Add(RobotsTxt.RobotsTxtController.FileName);
        }

        if (parameterInfo.WantProcessCopyJobs && !preview && new Sitemaps.SitemapController(project).Process(outputFolder, map))
        {
            result.CopiedFiles.Add(Sitemaps.SitemapController.FileName);
        }

        if (parameterInfo.WantProcessCopyJobs && !preview && project.RssManager.Process(outputFolder, map))
        {
            result.CopiedFiles.Add(Rss.WebRssManager.FileName);
        }

        if ((parameterInfo.WantProcessCopyJobs || parameterInfo is BuildPublish.Build.BuildParameterInfo { GenerateFaviconsEtAlIfApplicable: true }) && !preview)
        {
            result.CopiedFiles.AddRange(new FaviconsEtAl.FaviconsEtAlController(project).Process(outputFolder));
        }

        if (parameterInfo.WantProcessNonCopyJobs)
        {
            var pages = parameterInfo.PageID > 0 ? map.Pages.Where(p => p.ID == parameterInfo.PageID).ToList()
                : parameterInfo.PageIDs != null ? map.Pages.Where(p => parameterInfo.PageIDs.Contains(p.ID)).ToList()
                : map.Pages;
            if (parameterInfo.PageID > 0 && pages.Count == 0)
            {
                throw new InvalidOperationException($"Die Seite mit der ID {parameterInfo.PageID} gibt es nicht oder sie ist nicht aktiv.");
            }

            if (gui != null) gui.PageCount = pages.Count;
            var siteDigest = makeSiteDigest(project, map, renderer, layout, variant);

            foreach (var page in pages)
            {
                cancellationToken.ThrowIfCancellationRequested();
                if (gui?.Cancelable?.WantCancel() == true) throw new OperationCanceledException();

                var relativePath = map.GetRelativeOutputFilePath(page)!;
                var digest = makePageDigest(project, page, relativePath, siteDigest);
                var target = new FileInfo(Path.Combine(outputFolder.FullName, relativePath));
                state.Pages.TryGetValue(page.ID, out var known);

                if (!rebuild && !parameterInfo.ForcedPageIDs.Contains(page.ID) && known != null &&
                    known.Digest == digest && known.RelativeFilePath == relativePath && target.Exists)
                {
                    result.UnchangedPageIDs.Add(page.ID);
                }
                else
                {
                    var html = renderer.Render(page);
                    Directory.CreateDirectory(target.DirectoryName!);
                    File.WriteAllText(target.FullName, html, new UTF8Encoding(false));
                    if (known?.RelativeFilePath != null && known.RelativeFilePath != relativePath) deleteOutputFile(outputFolder, known.RelativeFilePath, result);
                    state.Pages[page.ID] = new RenderStatePage { RelativeFilePath = relativePath, Digest = digest };
                    result.BuiltPageIDs.Add(page.ID);
                    gui?.Log(string.Format(CultureInfo.CurrentCulture, "Seite „{0}“ erstellt: {1}", page.Name, relativePath));
                }

                gui?.IncPage();
            }

            if (parameterInfo.PageID <= 0 && parameterInfo.PageIDs == null)
            {
                // Pages that are gone (deleted, switched off) leave the output as well.
                foreach (var gone in state.Pages.Keys.Where(id => map.Pages.All(p => p.ID != id)).ToList())
                {
                    if (state.Pages[gone].RelativeFilePath is { } file && map.Pages.All(p => map.GetRelativeOutputFilePath(p) != file))
                    {
                        deleteOutputFile(outputFolder, file, result);
                    }

                    state.Pages.Remove(gone);
                }
            }

            foreach (var file in renderer.FilesToCopy)
            {
                copyFile(new FileInfo(file.Key), outputFolder, file.Value, rebuild, result);
            }
        }

        state.Store(stateFile);
        if (!preview) raisePublishJobsAdded(project, result);
        return result;
    }

    private FetchedVersionNotice? fetchFreewareNotice()
    {
        try
        {
            return Context.FreewareVersionNotifyFetcher?.Fetch();
        }
        catch (Exception x) when (x is not OperationCanceledException)
        {
            Context.Gui?.LogWarning("Der Hinweis der kostenlosen Version konnte nicht geholt werden: " + x.Message);
            return null;
        }
    }

    private static void copyLayoutFiles(Layout layout, DirectoryInfo outputFolder, bool all, RenderEngineResult result, ISet<string> pendingCopies)
    {
        foreach (var (file, relativeTarget) in GetLayoutFilesToCopy(layout))
        {
            copyFile(file, outputFolder, relativeTarget, all || pendingCopies.Contains(relativeTarget), result);
        }
    }

    /// <summary>The layout's files that go into the output, with their paths there (below "layout/").</summary>
    internal static IEnumerable<(FileInfo File, string RelativeTarget)> GetLayoutFilesToCopy(Layout layout)
    {
        var baseFolder = layout.BaseFolderPath;
        foreach (var file in baseFolder.EnumerateFiles("*", SearchOption.AllDirectories))
        {
            var relative = file.FullName.Substring(baseFolder.FullName.Length).TrimStart(Path.DirectorySeparatorChar, '/').Replace('\\', '/');
            var first = relative.Split('/')[0];
            if (!relative.Contains('/') && string.Equals(relative, Layouts.Configuration.LayoutConfiguration.FileName, StringComparison.OrdinalIgnoreCase)) continue;
            if (relative.Contains('/') && LayoutFoldersNotCopied.Contains(first, StringComparer.OrdinalIgnoreCase)) continue;
            yield return (file, PageHtmlRenderer.LayoutOutputFolderName + "/" + relative);
        }
    }

    private static void copyFile(FileInfo source, DirectoryInfo outputFolder, string relativeTarget, bool always, RenderEngineResult result)
    {
        if (!source.Exists) return;
        var target = new FileInfo(Path.Combine(outputFolder.FullName, relativeTarget));
        if (!always && target.Exists && target.Length == source.Length && target.LastWriteTimeUtc >= source.LastWriteTimeUtc) return;

        Directory.CreateDirectory(target.DirectoryName!);
        source.CopyTo(target.FullName, true);
        result.CopiedFiles.Add(relativeTarget);
    }

    private static void deleteOutputFile(DirectoryInfo outputFolder, string relativePath, RenderEngineResult result)
    {
        var file = new FileInfo(Path.Combine(outputFolder.FullName, relativePath));
        if (!file.Exists) return;
        file.Delete();
        result.DeletedFiles.Add(relativePath);
    }

    /// <summary>What every page is made from: the menu, the website's name, the templates and the layout's values.</summary>
    internal static string makeSiteDigest(WebProject project, SiteOutputMap map, PageHtmlRenderer renderer, Layout? layout, LayoutVariant? variant)
    {
        var sb = new StringBuilder();
        sb.Append(project.SettingsGeneral.WebName).Append('\n');
        sb.Append(map.StartPage?.ID).Append('\n');
        foreach (var (page, level) in map.MenuEntries) sb.Append(page.ID).Append('|').Append(level).Append('|').Append(page.Name).Append('|').Append(map.GetRelativeOutputFilePath(page)).Append('\n');
        sb.Append(renderer.PageTemplateText).Append('\n');
        if (layout != null)
        {
            sb.Append(layout.BaseFolderPath.FullName).Append('\n');
            foreach (var item in layout.Configuration.Items)
            {
                var value = variant?.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = item.UniqueID, Layout = layout }).Value ?? item.DefaultValue;
                sb.Append(item.UniqueID).Append('=').Append(value).Append('\n');
            }

            var logoFolder = variant == null ? null : new DirectoryInfo(Path.Combine(variant.BaseFolderPath.FullName, Layouts.Logo.LayoutLogoController.ImagesFolderName));
            if (logoFolder?.Exists == true)
            {
                foreach (var f in logoFolder.EnumerateFiles()) sb.Append(f.Name).Append(f.LastWriteTimeUtc.Ticks).Append('\n');
            }
        }

        foreach (var style in project.StyleManager.GetAllArticleStyles())
        {
            sb.Append(style.Name).Append(':');
            foreach (var t in style.ItemTemplates) sb.Append(t.FileNameNoExt).Append('=').Append(t.TextCode).Append('\n');
        }

        return hash(sb.ToString());
    }

    /// <summary>What one page is made from: its own fields and settings, its containers, paragraphs and columns, and its articles with their values and images.</summary>
    internal static string makePageDigest(WebProject project, WebPage page, string relativePath, string siteDigest)
    {
        var sb = new StringBuilder(siteDigest).Append('\n');
        sb.Append(relativePath).Append('|').Append(page.Name).Append('|').Append(page.Title).Append('|').Append(page.Description)
            .Append('|').Append(page.Language2).Append('|').Append(page.CssClass).Append('|').Append(page.InlineCss).Append('\n');
        foreach (var setting in page.DynamicSettings.OrderBy(s => s.Key, StringComparer.OrdinalIgnoreCase)) sb.Append(setting.Key).Append('=').Append(setting.Value).Append('\n');
        foreach (var container in project.ContainerManager.GetContainersForPage(page))
        {
            sb.Append("c|").Append(container.ID).Append('|').Append(container.AreaName).Append('|').Append(container.CssClass).Append('|').Append(container.InlineCss).Append('\n');
            foreach (var paragraph in project.ContainerManager.GetParagraphsForContainer(container))
            {
                sb.Append("p|").Append(paragraph.ID).Append('|').Append(paragraph.CssClass).Append('|').Append(paragraph.InlineCss).Append('\n');
                foreach (var column in project.ParagraphColumnManager.GetParagraphColumns(paragraph.ID))
                {
                    sb.Append("k|").Append(column.ID).Append('|').Append(column.CssClass).Append('|').Append(column.InlineCss).Append('\n');
                }
            }
        }

        foreach (var article in project.PageManager.GetArticles(page, PageActiveMode.Active))
        {
            sb.Append(article.ID).Append('|').Append(article.ParagraphColumnID).Append('|').Append(article.ObjectID).Append('|').Append(article.StyleName).Append('|')
                .Append(article.ItemTemplateName).Append('|').Append(article.CssClass).Append('|').Append(article.InlineCss).Append('\n');
            foreach (var value in article.RawFieldValues.OrderBy(v => v.Key, StringComparer.OrdinalIgnoreCase))
            {
                sb.Append(value.Key).Append('=').Append(value.Value).Append('\n');
                var image = string.IsNullOrWhiteSpace(value.Value) || value.Value.Contains('<') ? null : project.AssetManager.GetImageAssetByObjectID(value.Value.Split(',', ';')[0].Trim());
                if (image?.GetFilePath(ImageFileVersion1.WorkingCopy) is { } path && File.Exists(path))
                {
                    sb.Append(image.GetVisualOutputFileName()).Append(File.GetLastWriteTimeUtc(path).Ticks).Append('\n');
                }

                PageHtmlRenderer.AppendObjectIdImagesDigest(project, value.Value, sb);
            }
        }

        return hash(sb.ToString());
    }

    private static string hash(string text)
    {
        using var sha = SHA256.Create();
        return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(text))).Replace("-", string.Empty);
    }
}
