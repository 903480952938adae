/*
 * Provides the helpers behind page preview smoke checks and screenshots, plus reading and updating
 * website branding and reading favicon data. The preview helpers locate a page and its output file
 * or URL for one concrete output flavor. They then scan the rendered HTML for the title, heading
 * structure and local references that do not exist on disk. Other helpers find the screenshot
 * engine and WebView2 folders and read PNG dimensions, recording problems as warnings instead of
 * throwing. The public branding and favicon methods run inside OpenProject, read-only or
 * read-write. The branding update writes a global attribute only when its value really differs,
 * and marks all pages dirty only if at least one attribute changed.
 */
using System.Collections;
using System.Globalization;
using System.Net;
using System.Text.RegularExpressions;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Serialization;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.BuildPublish;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Preview;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Supplemental.FreewareVersionNotices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Narrows ParseOutputFlavor's result to one concrete flavor. All is rejected with an
    /// ArgumentException that carries parameterName, so callers of this method never see
    /// OutputFlavor.All.
    /// </summary>
    private static OutputFlavor ParseConcreteOutputFlavor(string value, string parameterName)
    {
        var outputFlavor = ParseOutputFlavor(value, parameterName);
        if (outputFlavor == OutputFlavor.All)
        {
            throw new ArgumentException(
                "Für diese Operation ist outputFlavor=All nicht zulässig. Erlaubt: Output oder Preview.",
                parameterName);
        }

        return outputFlavor;
    }

    /// <summary>
    /// An explicit pageId is validated by GetNormalPage. Otherwise the page is the first visible
    /// global page, active or not, inside the first active and visible project folder.
    /// </summary>
    private static WebPage ResolveSmokePage(WebProject project, int? pageId)
    {
        if (pageId.HasValue)
        {
            return GetNormalPage(project, pageId.Value, "pageId");
        }

        var folder = project.PageManager.GetFirstProjectFolder(PageActiveMode.OnlyActive, PageVisibleMode.OnlyVisible);
        // When no active, visible folder exists, page stays null and the throw below fires, just
        // as when the folder has no visible global page.
        var page = folder == null
            ? null
            : project.PageManager.GetFirstGlobalPage(folder, PageActiveMode.All, PageVisibleMode.OnlyVisible);

        return page ?? throw new InvalidOperationException(
            "Im Projekt wurde keine normale Seite für Preview/Screenshot gefunden. Geben Sie pageId aus zp_pages_list an.");
    }

    /// <summary>
    /// Succeeds only when the project context's preview web server environment is an
    /// AutomationFolderEnvironment; a null Context or any other type throws.
    /// ConfigureLocalPreviewUrls changes that instance for this project, and the same instance is
    /// returned for reuse.
    /// </summary>
    private static AutomationFolderEnvironment ConfigureLocalPreviewUrlEnvironment(WebProject project)
    {
        if (project.Context?.PreviewOutputWebServerEnvironment is not AutomationFolderEnvironment environment)
        {
            throw new InvalidOperationException(
                "Der AutomationServer konnte die lokale Preview-URL-Umgebung nicht konfigurieren.");
        }

        environment.ConfigureLocalPreviewUrls(project);
        return environment;
    }

    /// <summary>
    /// The one environment object serves as global folder environment, preview web server
    /// environment and freeware notice fetcher, and the build log target serves as both Gui and
    /// GuiServices. Members taken from project.Context become null when Context is null.
    /// </summary>
    private static RenderEngineContext CreateAutomationRenderContext(
        WebProject project,
        AutomationFolderEnvironment environment,
        AutomationBuildLogTarget buildLog)
    {
        return new RenderEngineContext
        {
            WebProject = project,
            GlobalFolderEnvironment = environment,
            CachingEnvironment = project.Context?.CachingEnvironment,
            PersistanceEnvironment = project.Context?.PersistanceEnvironment,
            PreviewOutputWebServerEnvironment = environment,
            LayoutAndVariantLocator = project.Context?.LayoutAndVariantLocator,
            Gui = buildLog,
            GuiServices = buildLog,
            FreewareVersionNotifyFetcher = environment,
            ShopValidation = null,
        };
    }

    /// <summary>
    /// The callback reads the token each time it is polled, so a cancellation requested after
    /// creation is seen at the next check.
    /// </summary>
    private static Cancelable CreateCancelable(CancellationToken cancellationToken)
    {
        return new Cancelable(_ => cancellationToken.IsCancellationRequested ? CancelMode.Cancel : CancelMode.Continue);
    }

    private static FileInfo ResolvePageOutputFile(WebProject project, WebPage page, OutputFlavor outputFlavor)
    {
        // The path depends on the project's layout from GetLayout(false) and on the flavor wrapped
        // in StoreInformation, so Output and Preview give different files.
        return project.PageManager.GetAbsolutePageOutputFilePath(
            page,
            project.GetLayout(false),
            new StoreInformation(outputFlavor));
    }

    /// <summary>
    /// The files of the website's pages in the preview folder. The preview builds a page when it is asked for
    /// (the preview web server's on-demand build), so a link to another page counts as found there before that page was previewed.
    /// </summary>
    private static HashSet<string> GetPreviewPageFiles(WebProject project)
    {
        // Each page's relative output path, with nulls dropped by OfType, is joined to the preview
        // base folder and normalized by GetFullPath, the same form TryResolveLocalReferencePath
        // produces. Lookups ignore case, so "Index.html" matches "index.html".
        var map = new SiteOutputMap(project);
        var baseFolder = project.SettingsOutput.GetPreviewBaseFolder().FullName;
        return map.Pages.Select(map.GetRelativeOutputFilePath).OfType<string>()
            .Select(path => Path.GetFullPath(Path.Combine(baseFolder, path))).ToHashSet(StringComparer.OrdinalIgnoreCase);
    }

    private static DirectoryInfo GetBaseFolder(WebProject project, OutputFlavor outputFlavor)
    {
        // Any flavor other than Preview, All included, maps to the output base folder.
        return outputFlavor == OutputFlavor.Preview
            ? project.SettingsOutput.GetPreviewBaseFolder()
            : project.SettingsOutput.GetOutputBaseFolder();
    }

    private static string CreatePageSourceUrl(WebProject project, WebPage page, OutputFlavor outputFlavor)
    {
        // CompletePaths expands the default local preview or output URL template for this page and
        // flavor.
        var url = project.CompletePaths(
            outputFlavor == OutputFlavor.Preview
                ? GeneralPreviewHelper.DefaultLocalPreviewUrlUnexpanded
                : GeneralPreviewHelper.DefaultLocalOutputUrlUnexpanded,
            page,
            new StoreInformation(outputFlavor));

        // A blank expansion yields an empty string rather than a URL carrying only the marker
        // parameter.
        if (string.IsNullOrWhiteSpace(url))
        {
            return string.Empty;
        }

        // The marker is appended as a new query or as an extra parameter. For example, "page.html"
        // becomes "page.html?for-zp-screenshot=true", and "page.html?x=1" becomes
        // "page.html?x=1&for-zp-screenshot=true".
        var separator = url.Contains('?') ? '&' : '?';
        return $"{url}{separator}for-zp-screenshot=true";
    }

    /// <summary>
    /// Blank input or no HtmlTitleRegex match gives null; otherwise the named group "title" is
    /// normalized below.
    /// </summary>
    private static string? ExtractHtmlTitle(string? htmlText)
    {
        if (string.IsNullOrWhiteSpace(htmlText))
        {
            return null;
        }

        var match = HtmlTitleRegex.Match(htmlText);
        if (!match.Success)
        {
            return null;
        }

        // Whitespace runs are collapsed to one space before entity decoding. For example, "
        // Home\n  &amp; More " becomes "Home & More".
        return WebUtility.HtmlDecode(Regex.Replace(match.Groups["title"].Value, @"\s+", " ")).Trim();
    }

    /// <summary>
    /// Counts headings by level from HtmlHeadingRegex matches and returns at most
    /// maxReturnedHeadings of them with their text. Blank HTML gives all-zero counts, no
    /// truncation, no warnings and no headings.
    /// </summary>
    private static PreviewSmokeHeadingAnalysisInfo AnalyzePreviewSmokeHeadings(string? htmlText, int maxReturnedHeadings)
    {
        if (string.IsNullOrWhiteSpace(htmlText))
        {
            return new PreviewSmokeHeadingAnalysisInfo(
                0, 0, 0, 0, 0, 0, 0, 0,
                false,
                Array.Empty<string>(),
                Array.Empty<PreviewSmokeHeadingInfo>());
        }

        // Seven slots so counts[level] indexes levels 1 to 6 directly; slot 0 stays unused and is
        // skipped when summing.
        var counts = new int[7];
        var headings = new List<PreviewSmokeHeadingInfo>();
        var truncated = false;

        foreach (Match match in HtmlHeadingRegex.Matches(htmlText))
        {
            // Matches whose level group is not a number from 1 to 6 are ignored entirely and
            // appear in no count.
            if (!int.TryParse(match.Groups["level"].Value, out var level) || level < 1 || level > 6)
            {
                continue;
            }

            counts[level]++;
            // Every valid heading is counted, but only the returned list is capped. With a cap of
            // 2 and three headings, two are returned, truncated is true, and the total is still 3.
            if (headings.Count < maxReturnedHeadings)
            {
                headings.Add(new PreviewSmokeHeadingInfo(level, NormalizePreviewSmokeHeadingText(match.Groups["text"].Value)));
            }
            else
            {
                truncated = true;
            }
        }

        var warnings = new List<string>();
        // A warning is given only for zero or several H1 elements; exactly one H1 gives no
        // warning.
        if (counts[1] == 0)
        {
            warnings.Add("Die gerenderte HTML-Seite enthält kein H1-Element. Prüfen Sie, ob Seitentitel/Layout bewusst keine Hauptüberschrift ausgeben.");
        }
        else if (counts[1] > 1)
        {
            warnings.Add($"Die gerenderte HTML-Seite enthält {counts[1]} H1-Elemente. Prüfen Sie Seitentitel, Layout und Artikelüberschriften; normale Inhaltsabschnitte sollten meist mit H2 oder niedriger beginnen.");
        }

        // The first value is the total over levels 1 to 6, while headings.Count is only the number
        // returned, which can be smaller when truncated.
        return new PreviewSmokeHeadingAnalysisInfo(
            counts.Skip(1).Sum(),
            counts[1],
            counts[2],
            counts[3],
            counts[4],
            counts[5],
            counts[6],
            headings.Count,
            truncated,
            warnings,
            headings);
    }

    private static string NormalizePreviewSmokeHeadingText(string htmlText)
    {
        // Tags become spaces so adjoining words stay apart; "Foo<br>Bar" ends as "Foo Bar" after
        // whitespace is collapsed. Decoding runs after tag removal, so an escaped "&lt;b&gt;"
        // survives as the literal text "<b>".
        var withoutTags = HtmlTagRegex.Replace(htmlText, " ");
        var decoded = WebUtility.HtmlDecode(withoutTags);
        return Regex.Replace(decoded, @"\s+", " ").Trim();
    }

    private static IReadOnlyList<PreviewSmokeMissingReferenceInfo> FindMissingLocalReferences(
        FileInfo htmlFile,
        DirectoryInfo baseFolder,
        string? htmlText,
        int maxMissingReferences,
        out int localReferenceCount,
        out int totalMissingReferenceCount,
        out bool truncated,
        ISet<string>? filesMadeOnDemand = null)
    {
        // The out values are set before the blank-input return, so they are always zero or false
        // for empty HTML.
        localReferenceCount = 0;
        totalMissingReferenceCount = 0;
        truncated = false;

        var missingReferences = new List<PreviewSmokeMissingReferenceInfo>();
        if (string.IsNullOrWhiteSpace(htmlText))
        {
            return missingReferences;
        }

        foreach (Match match in HtmlReferenceRegex.Matches(htmlText))
        {
            // Entities are decoded before resolving, so "a.png?x=1&amp;y=2" is handled as
            // "a.png?x=1&y=2".
            var rawUrl = WebUtility.HtmlDecode(match.Groups["url"].Value).Trim();
            // References that TryResolveLocalReferencePath rejects, such as fragments,
            // protocol-relative URLs and non-file absolute URLs, are skipped and not counted as
            // local.
            if (!TryResolveLocalReferencePath(htmlFile, baseFolder, rawUrl, out var resolvedPath))
            {
                continue;
            }

            localReferenceCount++;
            // A reference counts as found if it names an existing file or directory, or if its
            // resolved path is in filesMadeOnDemand under that set's own comparer.
            if (File.Exists(resolvedPath) || Directory.Exists(resolvedPath) || filesMadeOnDemand?.Contains(resolvedPath) == true)
            {
                continue;
            }

            totalMissingReferenceCount++;
            // Every missing reference adds to the total, but only the first maxMissingReferences
            // are listed; any further ones set truncated.
            if (missingReferences.Count < maxMissingReferences)
            {
                missingReferences.Add(new PreviewSmokeMissingReferenceInfo(
                    match.Groups["attribute"].Value.ToLowerInvariant(),
                    rawUrl,
                    resolvedPath));
            }
            else
            {
                truncated = true;
            }
        }

        return missingReferences;
    }

    private static bool TryResolveLocalReferencePath(
        FileInfo htmlFile,
        DirectoryInfo baseFolder,
        string rawUrl,
        out string resolvedPath)
    {
        resolvedPath = string.Empty;
        // Blank URLs, "#fragment" links and protocol-relative "//host/path" URLs never resolve to
        // a local path.
        if (string.IsNullOrWhiteSpace(rawUrl) ||
            rawUrl.StartsWith("#", StringComparison.Ordinal) ||
            rawUrl.StartsWith("//", StringComparison.Ordinal))
        {
            return false;
        }

        // An absolute URI is accepted only with the file scheme, and its LocalPath is used; http,
        // https, mailto and similar schemes return false.
        if (Uri.TryCreate(rawUrl, UriKind.Absolute, out var absoluteUri))
        {
            if (!absoluteUri.IsFile)
            {
                return false;
            }

            resolvedPath = absoluteUri.LocalPath;
            return true;
        }

        // Fragment and query are cut before decoding. For example, "img/a%20b.png?v=2#x" becomes
        // "img/a%20b.png" and then "img/a b.png" after UrlDecode.
        var relativePath = rawUrl.Split('#')[0].Split('?')[0];
        if (string.IsNullOrWhiteSpace(relativePath))
        {
            return false;
        }

        relativePath = WebUtility.UrlDecode(relativePath).Replace('/', Path.DirectorySeparatorChar);
        var isRootRelative = rawUrl.StartsWith("/", StringComparison.Ordinal);
        // Text that is not root-relative but is still a rooted path after decoding is taken as a
        // full path on its own.
        if (!isRootRelative && Path.IsPathRooted(relativePath))
        {
            resolvedPath = Path.GetFullPath(relativePath);
            return true;
        }

        // Root-relative references resolve against the base folder; all others resolve against the
        // HTML file's own folder, or the base folder when that is unavailable.
        var basePath = isRootRelative
            ? baseFolder.FullName
            : htmlFile.DirectoryName ?? baseFolder.FullName;

        // Leading separators are trimmed because Path.Combine would otherwise drop basePath. For
        // example, "/css/s.css" becomes "css\s.css" under the base folder, and GetFullPath
        // collapses any ".." segments.
        resolvedPath = Path.GetFullPath(Path.Combine(
            basePath,
            relativePath.TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar)));
        return true;
    }

    private static DirectoryInfo? ResolveScreenshotEngineFolder(
        AutomationFolderEnvironment environment,
        ICollection<string> warnings)
    {
        // Candidates are tried in order: the configured screenshot module folder, then matches
        // found by walking up from the application folder for each of two relative paths.
        var candidates = new List<DirectoryInfo?>
        {
            environment.FolderStorageManager.ScreenshotModuleFolder,
        };
        candidates.AddRange(FindAncestorRelativeDirectories(@"NorvoFenScreenshotting\Source\ScreenShotterMainApp\Bin\Release\net10.0-windows"));
        candidates.AddRange(FindAncestorRelativeDirectories(@"NorvoFenPrinting\Source\ScreenShotterMainApp\Bin\Release\net10.0-windows"));

        foreach (var candidate in candidates.Where(candidate => candidate != null))
        {
            // The first candidate that actually contains zpss.exe wins.
            if (candidate!.CombineFile("zpss.exe")?.Exists ?? false)
            {
                return candidate;
            }
        }

        // With no zpss.exe anywhere, the first non-null candidate is still returned with a
        // warning, so callers may receive a folder without the executable, or null.
        var fallback = candidates.FirstOrDefault(candidate => candidate != null);
        warnings.Add(fallback == null
            ? "Es wurde kein Screenshot-Engine-Ordner gefunden."
            : "Im ermittelten Screenshot-Engine-Ordner wurde zpss.exe nicht gefunden: " + fallback.FullName);
        return fallback;
    }

    private static string? ResolveWebView2RuntimeFolder(
        string? explicitPath,
        DirectoryInfo? screenshotEngineFolder,
        ICollection<string> warnings)
    {
        // An explicit path is used only if it exists; otherwise a warning is recorded and the
        // search continues with the default candidates.
        if (!string.IsNullOrWhiteSpace(explicitPath))
        {
            var explicitFolder = new DirectoryInfo(explicitPath.Trim());
            if (explicitFolder.Exists)
            {
                return explicitFolder.FullName;
            }

            warnings.Add("Der angegebene WebView2-Runtime-Ordner wurde nicht gefunden: " + explicitFolder.FullName);
        }

        // Candidates in order: WebView2 under the screenshot engine folder, WebView2 under the
        // application folder, then ancestor matches. The first existing one wins.
        var candidates = new List<DirectoryInfo?>
        {
            screenshotEngineFolder?.CombineDirectory("WebView2"),
            new DirectoryInfo(AppContext.BaseDirectory).CombineDirectory("WebView2"),
        };
        candidates.AddRange(FindAncestorRelativeDirectories(@"NorvoFenMain\Source\Core\Main\bin\Release\net10.0-windows\WebView2"));

        foreach (var candidate in candidates.Where(candidate => candidate != null))
        {
            if (candidate!.Exists)
            {
                return candidate.FullName;
            }
        }

        // Returning null here is not an error; the warning tells the caller the system-wide
        // runtime may be used instead.
        warnings.Add("Es wurde kein WebView2-Runtime-Ordner gefunden; die Screenshot-Engine versucht ggf. die systemweit installierte Runtime zu verwenden.");
        return null;
    }

    private static IEnumerable<DirectoryInfo> FindAncestorRelativeDirectories(string relativePath)
    {
        // Lazily walks from the application folder up to the filesystem root and yields each
        // ancestor's existing combination with relativePath, nearest first; several matches can be
        // yielded.
        var current = new DirectoryInfo(AppContext.BaseDirectory);
        while (current != null)
        {
            var candidate = current.CombineDirectory(relativePath);
            if (candidate != null && candidate.Exists)
            {
                yield return candidate;
            }

            current = current.Parent;
        }
    }

    private static FileInfo ResolveScreenshotOutputFile(WebProject project, WebPage page, string? outputPngPath)
    {
        if (!string.IsNullOrWhiteSpace(outputPngPath))
        {
            // An explicit path is trimmed and made absolute; its folder is not created or checked
            // here.
            return new FileInfo(Path.GetFullPath(outputPngPath.Trim()));
        }

        // The default name holds the page ID and a UTC timestamp to the second, so two screenshots
        // of the same page within one second get the same name.
        var fileName = $"mcp-screenshot-page-{page.ID}-{DateTime.UtcNow:yyyyMMdd-HHmmss}.png";
        // The file goes into the project's temp folder, or into the project base folder when no
        // temp folder is set.
        return project.SettingsGeneral.TempFolder?.CombineFile(fileName)
               ?? project.BaseFolderPath.CombineFile(fileName);
    }

    private static (int? Width, int? Height) ReadImageDimensions(FileInfo file, ICollection<string> warnings)
    {
        // A missing file gives no dimensions and no warning; only a failed image load adds a
        // warning.
        if (!file.Exists)
        {
            return (null, null);
        }

        try
        {
            // Disposing the image releases the file, which Image.FromFile keeps open while the
            // image is alive.
            using var image = System.Drawing.Image.FromFile(file.FullName);
            return (image.Width, image.Height);
        }
        catch (Exception ex)
        {
            warnings.Add("PNG-Maße konnten nicht gelesen werden: " + ex.Message);
            return (null, null);
        }
    }

    public ProjectBrandingResult GetProjectBranding(string projectPath)
    {
        // Opens the project read-only and returns discovery metadata, project info and the current
        // branding values.
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) => new ProjectBrandingResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_project_branding_get",
                "Use this result to inspect website name, slogan, logo/name visibility, search field visibility, Auto-Dark-Mode, and copyright attributes without reading raw global attributes.",
                new[]
                {
                    "Call zp_project_branding_update to change supported branding values.",
                    "Call zp_project_logo_get or zp_project_logo_import when actual logo file metadata or file replacement is needed.",
                    "Call zp_project_favicons_get or zp_project_favicons_import when favicon source images are relevant.",
                    "Call zp_build_website afterwards when generated output should reflect changed branding.",
                },
                new[]
                {
                    "zp_project_logo_get",
                    "zp_project_logo_import",
                    "zp_project_favicons_get",
                    "zp_project_favicons_import",
                    "zp_project_branding_update",
                    "zp_attributes_list",
                    "zp_build_website",
                    "zp_project_settings_get",
                    "zp_usage_guide",
                },
                new[]
                {
                    "This tool reads global project attributes only; it does not read or edit actual logo image files.",
                    "The NorvoFen footer-link flag is exposed through zp_project_settings_get/update.",
                },
                true),
            BuildProjectInfo(project, resolvedProjectPath),
            ToProjectBrandingInfo(project)));
    }

    public ProjectBrandingMutationResult UpdateProjectBranding(
        string projectPath,
        string? websiteName = null,
        string? websiteSlogan = null,
        bool? showLogo = null,
        bool? showWebsiteName = null,
        bool? showSearchBox = null,
        bool? autoDarkMode = null,
        bool? showCopyright = null,
        string? copyrightNotice = null)
    {
        // Every parameter left null leaves its attribute untouched; text values are trimmed, and
        // the website name is also sanitized before it is compared and stored.
        return OpenProject(projectPath, ReadOnlyMode.ReadWrite, (project, resolvedProjectPath) =>
        {
            var changedFields = new List<string>();
            var humanReviewWarnings = new List<string>();

            if (websiteName is not null)
            {
                SetGlobalBrandingAttributeIfChanged(project, "web_name", SanitizeWebsiteName(websiteName), changedFields);
            }

            if (websiteSlogan is not null)
            {
                SetGlobalBrandingAttributeIfChanged(project, "web_name_slogan", websiteSlogan.Trim(), changedFields);
            }

            // Each supplied boolean is stored as the text "true" or "false".
            SetGlobalBooleanBrandingAttributeIfProvided(project, "show_web_logo", showLogo, changedFields);
            SetGlobalBooleanBrandingAttributeIfProvided(project, "show_web_name", showWebsiteName, changedFields);
            SetGlobalBooleanBrandingAttributeIfProvided(project, "search_field_visible", showSearchBox, changedFields);
            SetGlobalBooleanBrandingAttributeIfProvided(project, "autodarkmode", autoDarkMode, changedFields);
            SetGlobalBooleanBrandingAttributeIfProvided(project, "show_copyright", showCopyright, changedFields);

            if (copyrightNotice is not null)
            {
                SetGlobalBrandingAttributeIfChanged(project, "copyright_notice", copyrightNotice.Trim(), changedFields);
                // The guidance check sees the raw notice as passed in, before trimming.
                AddHtmlMutationGuidanceWarnings(humanReviewWarnings, new[] { copyrightNotice });
            }

            // Pages are marked dirty only when some attribute actually changed; otherwise
            // refreshInfo stays null.
            var refreshInfo = changedFields.Count > 0
                ? MarkAllPagesDirtyForAutomation(project, "Projekt-Branding wurde per AutomationServer geändert.", humanReviewWarnings, true, null, null)
                : null;

            var metadata = AutomationServerDiscovery.CreateMetadata(
                "zp_project_branding_update",
                "The supported website branding/global chrome attributes were updated through the runtime attribute manager.",
                new[]
                {
                    "Call zp_project_branding_get to re-read the final values.",
                    "Call zp_build_website afterwards when generated output should reflect changed branding.",
                },
                new[]
                {
                    "zp_project_branding_get",
                    "zp_project_logo_get",
                    "zp_project_logo_import",
                    "zp_project_favicons_get",
                    "zp_project_favicons_import",
                    "zp_attributes_list",
                    "zp_build_website",
                    "zp_project_settings_update",
                    "zp_usage_guide",
                },
                new[]
                {
                    "This tool changes only the supported global attributes. It does not import or crop logo image files, and it does not build or publish output.",
                    "websiteName is sanitized like the UI: script/style blocks and HTML tags are removed.",
                },
                false);

            // The branding info is read again after the writes, so it reflects the stored values
            // rather than the inputs.
            return new ProjectBrandingMutationResult(
                metadata,
                new AutomationMutationInfo(
                    "update_project_branding",
                    changedFields.Count > 0,
                    changedFields,
                    humanReviewWarnings,
                    refreshInfo),
                BuildProjectInfo(project, resolvedProjectPath),
                ToProjectBrandingInfo(project));
        });
    }

    private static ProjectBrandingInfo ToProjectBrandingInfo(WebProject project)
    {
        return new ProjectBrandingInfo(
            GetDirectGlobalAttribute(project, "web_name"),
            GetDirectGlobalAttribute(project, "web_name_slogan"),
            ToAutomationBoolean(GetDirectGlobalAttribute(project, "show_web_logo")),
            ToAutomationBoolean(GetDirectGlobalAttribute(project, "show_web_name")),
            ToAutomationBoolean(GetDirectGlobalAttribute(project, "search_field_visible")),
            ToAutomationBoolean(GetDirectGlobalAttribute(project, "autodarkmode")),
            ToAutomationBoolean(GetDirectGlobalAttribute(project, "show_copyright")),
            GetDirectGlobalAttribute(project, "copyright_notice", null));
    }

    private static void SetGlobalBooleanBrandingAttributeIfProvided(
        WebProject project,
        string attributeName,
        bool? value,
        ICollection<string> changedFields)
    {
        // Null means the caller did not supply the value, so nothing is written or recorded.
        if (value is null)
        {
            return;
        }

        // bool.ToString gives "True" or "False", and lowercasing turns that into "true" or
        // "false".
        SetGlobalBrandingAttributeIfChanged(
            project,
            attributeName,
            value.Value.ToString(CultureInfo.InvariantCulture).ToLowerInvariant(),
            changedFields);
    }

    private static void SetGlobalBrandingAttributeIfChanged(
        WebProject project,
        string attributeName,
        string value,
        ICollection<string> changedFields)
    {
        // A missing current value counts as empty, so writing an empty string to an absent
        // attribute is treated as no change.
        var normalized = value ?? string.Empty;
        var current = GetDirectGlobalAttribute(project, attributeName) ?? string.Empty;
        // The ordinal comparison makes a repeated update with the same value a no-op that leaves
        // changedFields unchanged; case changes do count.
        if (string.Equals(current, normalized, StringComparison.Ordinal))
        {
            return;
        }

        project.AttributeManager.SetGlobalAttribute(attributeName, normalized, null, CreateStoreInformation(), true);
        changedFields.Add(attributeName);
    }

    /// <summary>
    /// The fallback defaults to an empty string; passing null lets a missing attribute come back as
    /// null.
    /// </summary>
    private static string? GetDirectGlobalAttribute(WebProject project, string attributeName, string? fallback = "")
    {
        return project.AttributeManager.GetGlobalAttribute(attributeName, fallback, false, false, false);
    }

    private static string SanitizeWebsiteName(string? value)
    {
        // A null or empty value after trimming is returned as it is.
        value = ProducerStringHelper.Trim(value);
        if (string.IsNullOrEmpty(value))
        {
            return value;
        }

        // Whole script and style elements, content included, are removed case-insensitively across
        // lines before tags are stripped, so their code does not remain as text. For example,
        // "<script>x()</script>Shop" becomes "Shop".
        var value2 = Regex.Replace(
            value,
            @"<\s*(script|style)\b[^>]*>.*?<\s*/\s*\1\s*>",
            string.Empty,
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        return ProducerStringHelper.StripHtmlTagsIntelliNew(value2);
    }

    public ProjectFaviconsResult GetProjectFavicons(string projectPath)
    {
        // Opens the project read-only and returns discovery metadata, project info and the favicon
        // details.
        return OpenProject(projectPath, ReadOnlyMode.ReadOnly, (project, resolvedProjectPath) => new ProjectFaviconsResult(
            AutomationServerDiscovery.CreateMetadata(
                "zp_project_favicons_get",
                "Use this result to inspect the stored favicon source image, optional 32x32 PNG override, and whether generated favicon files are stale.",
                new[]
                {
                    "Call zp_project_favicons_import to replace the source images.",
                    "Call zp_build_website afterwards when generated output should contain the current favicon files.",
                },
                new[]
                {
                    "zp_project_favicons_import",
                    "zp_project_branding_get",
                    "zp_build_website",
                    "zp_usage_guide",
                },
                new[]
                {
                    "This tool reads stored source files and generation timestamps only; it does not generate favicon files, build output, or publish files.",
                },
                true),
            BuildProjectInfo(project, resolvedProjectPath),
            ToProjectFaviconsInfo(project)));
    }
}
