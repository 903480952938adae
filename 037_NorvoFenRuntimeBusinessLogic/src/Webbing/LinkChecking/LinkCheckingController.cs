using System.Globalization;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;

/// <summary>
/// Checks the links in the HTML values of a project's articles: links to pages, images, files and
/// layout files of the project against the page tree (as the build writes it), the assets and the
/// output folder; http(s) links by a request (HEAD, then GET). Addresses matching an exclude wildcard
/// (dynamic setting <see cref="ExcludeWildcardsSettingName"/>, one per line, "*" and "?") are skipped.
/// </summary>
public sealed partial class LinkCheckingController
{
    public const string ExcludeWildcardsSettingName = @"linkChecking.excludeWildcards";

    /// <summary>Dynamic setting: seconds an external request may take (default <see cref="DefaultTimeoutSeconds"/>).</summary>
    public const string TimeoutSecondsSettingName = @"linkChecking.timeoutSeconds";

    public const int DefaultTimeoutSeconds = 15;

    private static readonly Regex LinkPattern = new(
        @"\b(?:href|src)\s*=\s*(?:""(?<u>[^""]*)""|'(?<u>[^']*)')", RegexOptions.IgnoreCase | RegexOptions.Compiled);

    private readonly ILinkCheckerEnvironment? _environment;
    private readonly WebProject _project;

    public LinkCheckingController(ILinkCheckerEnvironment? environment, WebProject project)
    {
        _environment = environment;
        _project = project ?? throw new ArgumentNullException(nameof(project));
    }

    public string[] ExcludeWildcards
    {
        get => normalize((Convert.ToString(_project.SettingsDynamic.RetrieveValue(ExcludeWildcardsSettingName, null), CultureInfo.InvariantCulture) ?? string.Empty)
            .Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries));
        set
        {
            _project.CheckThrowCanStoreSettings();
            _project.SettingsDynamic.PersistValue(ExcludeWildcardsSettingName, string.Join("\n", normalize(value ?? Array.Empty<string>())));
        }
    }

    public int ExcludeWildcardsCount => ExcludeWildcards.Length;

    public bool IsUrlExcluded(string? url)
    {
        if (string.IsNullOrWhiteSpace(url)) return false;
        return ExcludeWildcards.Any(w => Regex.IsMatch(url!.Trim(),
            @"^" + Regex.Escape(w).Replace(@"\*", @".*").Replace(@"\?", @".") + @"$", RegexOptions.IgnoreCase));
    }

    public async Task<LinkCheckingProcessResult> Process(LinkCheckingProcessInformation information)
    {
        if (information == null) throw new ArgumentNullException(nameof(information));
        var result = new LinkCheckingProcessResult();
        try
        {
            var found = collectLinks(information);
            var now = DateTime.Now;
            var broken = new List<(FoundLink Link, string Description, int Status)>();

            if (information.CheckInternalHyperLinks)
            {
                var targets = collectInternalTargets(out var outputFolder, out var layoutFolder);
                foreach (var link in found.Where(l => !l.IsExternal))
                {
                    checkCancel();
                    var path = link.ResolvedPath!;
                    if (targets.Contains(path) || File.Exists(Path.Combine(outputFolder.FullName, path)) ||
                        (layoutFolder != null && path.StartsWith(PageHtmlRenderer.LayoutOutputFolderName + "/", StringComparison.OrdinalIgnoreCase) &&
                         File.Exists(Path.Combine(layoutFolder.FullName, path.Substring(PageHtmlRenderer.LayoutOutputFolderName.Length + 1)))))
                    {
                        continue;
                    }

                    broken.Add((link, $@"Das Ziel ""{path}"" gibt es im Projekt nicht.", 0));
                }
            }

            if (information.CheckExternalHyperLinks)
            {
                var urls = found.Where(l => l.IsExternal).Select(l => l.Url).Distinct(StringComparer.Ordinal).ToList();
                var answers = new Dictionary<string, (bool Ok, int Status, string Description)>(StringComparer.Ordinal);
                async Task checkAll(IWebProxy? proxy)
                {
                    foreach (var url in urls)
                    {
                        checkCancel();
                        _environment?.ReportProgressSimple($@"Prüfe {url}");
                        answers[url] = await checkExternal(url, proxy).ConfigureAwait(false);
                    }
                }

                if (_environment != null) await _environment.DoProxyProtect(checkAll).ConfigureAwait(false);
                else await checkAll(null).ConfigureAwait(false);

                broken.AddRange(found.Where(l => l.IsExternal && answers.TryGetValue(l.Url, out var a) && !a.Ok)
                    .Select(l => (l, answers[l.Url].Description, answers[l.Url].Status)));
            }

            var cache = information.CacheForLastScanResults ?? new List<ProgressInfo>();
            foreach (var b in broken)
            {
                var count = broken.Count(o => string.Equals(o.Link.Url, b.Link.Url, StringComparison.Ordinal));
                var earlier = cache.FirstOrDefault(c => c.PageID == b.Link.PageID && c.ArticleID == b.Link.ArticleID &&
                                                        string.Equals(c.Url, b.Link.Url, StringComparison.Ordinal));
                var item = new ProgressInfo
                {
                    PageID = b.Link.PageID,
                    ArticleID = b.Link.ArticleID,
                    FieldName = b.Link.FieldName,
                    Url = b.Link.Url,
                    IsExternal = b.Link.IsExternal,
                    StatusCode = b.Status,
                    Description = b.Description,
                    CumulatedDescription = count > 1 ? $@"{b.Description} ({count} Stellen im Projekt)" : b.Description,
                    LastScanDate = now,
                    FirstFoundDate = earlier?.FirstFoundDate is { } d && d != default ? d : now,
                };
                result.ResultItems.Add(item);
                _environment?.ReportProgress(item);
            }
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception x)
        {
            result.Exception = x;
        }

        return result;
    }

    private void checkCancel() => _environment?.Cancelable?.CheckThrowCancel();

    private sealed class FoundLink
    {
        public int PageID;
        public int ArticleID;
        public string? FieldName;
        public string Url = string.Empty;
        public bool IsExternal;
        public string? ResolvedPath;
    }

    /// <summary>All links of all articles of all pages (active or not), excluded ones left out.</summary>
    private List<FoundLink> collectLinks(LinkCheckingProcessInformation information)
    {
        var map = new SiteOutputMap(_project);
        var result = new List<FoundLink>();
        foreach (var folder in _project.PageManager.GetAllProjectFolders())
        {
            foreach (var page in _project.PageManager.GetAllPagesDeep(folder, PageActiveMode.All, PageVisibleMode.All))
            {
                checkCancel();
                _environment?.ReportProgressSimple($@"Seite ""{page.Name}"" wird gelesen.");
                var pagePath = map.GetRelativeOutputFilePath(page) ??
                               (string.IsNullOrWhiteSpace(page.FolderName) ? string.Empty : page.FolderName!.Trim().Trim('/') + "/") + SiteOutputMap.MakeFileNameBase(page.Name) + ".html";

                foreach (WebArticle article in _project.PageManager.GetArticles(page, PageActiveMode.All))
                {
                    foreach (var field in article.RawFieldValues)
                    {
                        foreach (Match m in LinkPattern.Matches(field.Value ?? string.Empty))
                        {
                            var url = WebUtility.HtmlDecode(m.Groups["u"].Value).Trim();
                            var kind = classify(url);
                            if (kind == null || IsUrlExcluded(url)) continue;
                            var external = kind.Value;
                            if (external ? !information.CheckExternalHyperLinks : !information.CheckInternalHyperLinks) continue;

                            result.Add(new FoundLink
                            {
                                PageID = page.ID,
                                ArticleID = article.ID,
                                FieldName = field.Key,
                                Url = url,
                                IsExternal = external,
                                ResolvedPath = external ? null : resolve(pagePath, url),
                            });
                        }
                    }
                }
            }
        }

        return result;
    }

    /// <summary>true: external, false: internal, null: not checked (anchors, mail, scripts, placeholders).</summary>
    private static bool? classify(string url)
    {
        if (url.Length == 0 || url.StartsWith("#", StringComparison.Ordinal) || url.Contains("{{")) return null;
        if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) ||
            url.StartsWith("https://", StringComparison.OrdinalIgnoreCase) ||
            url.StartsWith("//", StringComparison.Ordinal))
        {
            return true;
        }

        // Any other scheme (mailto:, tel:, javascript:, data:, ftp: ...).
        return Regex.IsMatch(url, @"^[a-z][a-z0-9+.\-]*:", RegexOptions.IgnoreCase) ? null : false;
    }

    /// <summary>The output path (relative to the output folder, "/" separated) an internal address points to from a page's file.</summary>
    private static string resolve(string pagePath, string url)
    {
        var cut = url.IndexOfAny(new[] { '?', '#' });
        var path = Uri.UnescapeDataString(cut >= 0 ? url.Substring(0, cut) : url).Replace('\\', '/');

        var segments = new List<string>();
        if (!path.StartsWith("/", StringComparison.Ordinal))
        {
            segments.AddRange(pagePath.Split('/'));
            segments.RemoveAt(segments.Count - 1);
        }

        foreach (var s in path.Split('/'))
        {
            if (s.Length == 0 || s == ".") continue;
            if (s == "..")
            {
                if (segments.Count > 0) segments.RemoveAt(segments.Count - 1);
                continue;
            }

            segments.Add(s);
        }

        if (path.Length == 0 || path.EndsWith("/", StringComparison.Ordinal)) segments.Add("index.html");
        return string.Join("/", segments);
    }

    /// <summary>The output paths of the built pages and the assets.</summary>
    private HashSet<string> collectInternalTargets(out DirectoryInfo outputFolder, out DirectoryInfo? layoutFolder)
    {
        var map = new SiteOutputMap(_project);
        var targets = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var page in map.Pages)
        {
            var p = map.GetRelativeOutputFilePath(page);
            if (p != null) targets.Add(p);
        }

        foreach (var image in _project.AssetManager.GetAllImageAssets())
        {
            var name = image.GetVisualOutputFileName();
            if (!string.IsNullOrEmpty(name)) targets.Add(@"media/images/" + name);
        }

        foreach (var file in _project.AssetManager.GetAllFileAssets())
        {
            targets.Add(file.CalculateRelativeVirtualOutputFilePath().Replace('\\', '/').TrimStart('/'));
        }

        outputFolder = _project.SettingsOutput.GetOutputBaseFolder();
        layoutFolder = _project.GetLayout(false)?.BaseFolderPath;
        return targets;
    }

    private int timeoutSeconds
    {
        get
        {
            var raw = Convert.ToString(_project.SettingsDynamic.RetrieveValue(TimeoutSecondsSettingName, null), CultureInfo.InvariantCulture);
            return int.TryParse(raw, NumberStyles.Integer, CultureInfo.InvariantCulture, out var s) && s > 0 ? s : DefaultTimeoutSeconds;
        }
    }

    /// <summary>HEAD first; when that fails or is refused, GET.</summary>
    private async Task<(bool Ok, int Status, string Description)> checkExternal(string url, IWebProxy? proxy)
    {
        var address = url.StartsWith("//", StringComparison.Ordinal) ? "https:" + url : url;
        using var handler = new HttpClientHandler { Proxy = proxy, UseProxy = proxy != null, AllowAutoRedirect = true };
        using var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(timeoutSeconds) };

        var status = 0;
        string? error = null;
        foreach (var method in new[] { HttpMethod.Head, HttpMethod.Get })
        {
            try
            {
                using var request = new HttpRequestMessage(method, address);
                using var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead).ConfigureAwait(false);
                status = (int)response.StatusCode;
                if (status < 400) return (true, status, string.Empty);
                error = $@"Der Server antwortet mit {status} ({response.ReasonPhrase}).";
            }
            catch (HttpRequestException x)
            {
                error = $@"Keine Verbindung: {x.Message}";
            }
            catch (TaskCanceledException)
            {
                checkCancel();
                error = $@"Keine Antwort innerhalb von {timeoutSeconds} Sekunden.";
            }
            catch (UriFormatException x)
            {
                return (false, 0, $@"Ungültige Adresse: {x.Message}");
            }
        }

        return (false, status, error ?? string.Empty);
    }

    private static string[] normalize(IEnumerable<string> wildcards) =>
        wildcards.Where(w => !string.IsNullOrWhiteSpace(w)).Select(w => w.Trim()).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
}
