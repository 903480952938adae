/*
 * Runs an SEO check for a single page and returns one SeoCheckResultsModel that every check fills
 * in. Process rebuilds the page's preview output when needed and resolves both its local preview
 * URL and its final public URL. doSeoReport then downloads the preview HTML over HTTP, parses it
 * with AngleSharp, and runs a fixed series of checks against the parsed document. Each check
 * writes its own properties of the shared results object, so no check reads another's output. The
 * owner gets progress text at each stage, and missing pages, missing URLs and failed downloads end
 * the run with an exception.
 */
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;

using NorvoFen.CommonInterfaces;
using ZetaShortPaths;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Pages.UI.SeoCheck.Models;
using NorvoFen.Main.Preview.UI.InlineEditing;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.UI.SeoCheck.BusinessLogic;

/// <summary>
/// Keeps no state between runs except the owner, so one instance can run Process for several pages
/// one after another.
/// </summary>
public sealed class SeoCheckProcessor
{
    /// <summary>
    /// The preview flavor is used in three places: building the local URL that is downloaded, the
    /// rendering central and the sitemap generator, so all three look at the same output.
    /// </summary>
    private const OutputFlavor outputFlavor = OutputFlavor.Preview;

    /// <summary>
    /// Title bounds count characters of the title element's text and are inclusive: a 30-character
    /// title passes, a 29-character one gets "too short".
    /// </summary>
    private const int titleMinLength = 30;
    private const int titleMaxLength = 60;
    /// <summary>
    /// Description bounds apply to the meta description content and are inclusive, so 70 through
    /// 160 characters is Success.
    /// </summary>
    private const int descriptionMinLength = 70;
    private const int descriptionMaxLength = 160;
    /// <summary>
    /// Keyword bounds apply to each single keyword after splitting and trimming, so "seo" (3)
    /// passes and "ab" (2) is too short.
    /// </summary>
    private const int keywordMinLength = 3;
    private const int keywordMaxLength = 20;

    /// <summary>
    /// Only used to push progress text to whoever started the check.
    /// </summary>
    private ISeoCheckProcessorOwner owner;

    public SeoCheckProcessor(ISeoCheckProcessorOwner owner)
    {
        this.owner = owner;
    }

    /// <summary>
    /// Runs in this order: report progress, rebuild the output, look up the page, resolve URLs,
    /// then download and check; any failure before the report throws instead of returning partial
    /// results.
    /// </summary>
    public async Task<SeoCheckResultsModel> Process(int pageId)
    {
        await this.owner.UpdateProgressText("Erstelle Seite…");

        // The rebuild has to come first so the later download sees the page's current output and
        // not a stale one.
        await InternalPreviewGetSetScriptCommunicator.RebuildPageOutputIfNeededAsync(pageId);

        var page = MainHost.Instance.Project.PageManager.GetPageByID(pageId);
        // A page ID that does not resolve stops the run here, before any URL or HTTP work is done.
        if (page == null)
        {
            throw new Exception($"Seite mit ID '{pageId}' nicht gefunden.");
        }

        // The local URL is the one downloaded and checked; the final public URL is only used to
        // look the page up in the sitemap.
        var url = WebPageFullUrlGenerator.GetFullLocalUrl(page, SeoCheckProcessor.outputFlavor);
        var urlFinal = WebPageFullUrlGenerator.GetFullFinalPublicUrl(page);

        // Only the local URL is required; a missing public URL is tolerated and replaced with an
        // empty string below.
        if (string.IsNullOrEmpty(url))
        {
            throw new Exception($"Vollständige URL für Seite mit ID '{pageId}' nicht gefunden.");
        }

        LogAndTraceHelper.LogInfo($"SEO-Check für Seite '{url}'.");
        var pageName = page.Name;

        // The null-to-empty substitution means doCheckSitemap always gets a non-null string to
        // search for.
        var results = await doSeoReport(url, urlFinal ?? string.Empty, pageName, page);

        return results;
    }

    /// <summary>
    /// Fetches the page's HTML as text and throws when the server answers with a non-success status
    /// code.
    /// </summary>
    private async Task<string> downloadPage(string url)
    {
        await this.owner.UpdateProgressText("Überprüfe Seite…");

        LogAndTraceHelper.LogInfo($"Downloading and parsing page '{url}'.");

        // A new client is made and disposed for every download.
        using var client = new HttpClient();

        using var response = await client.GetAsync(url);
        // The body is read before the status is checked, but on failure only the status code goes
        // into the exception message.
        var html = await response.Content.ReadAsStringAsync();

        if (!response.IsSuccessStatusCode)
        {
            throw new Exception($"Fehler beim Download von URL '{url}': {response.StatusCode}.");
        }

        return html;
    }

    /// <summary>
    /// Turns the HTML text into an AngleSharp document that all the checks query with CSS
    /// selectors.
    /// </summary>
    private IHtmlDocument parseDownloadedPage(string html)
    {
        var parser = new HtmlParser();
        var document = parser.ParseDocument(html);
        return document;
    }

    /// <summary>
    /// Downloads and parses once, then hands the same document and results object to each check in
    /// turn; only the sitemap check is awaited, the others run synchronously.
    /// </summary>
    private async Task<SeoCheckResultsModel> doSeoReport(string url, string finalUrl, string pageName, WebPage page)
    {
        var results = new SeoCheckResultsModel();

        var html = await this.downloadPage(url);

        var document = this.parseDownloadedPage(html);
        await this.owner.UpdateProgressText("Überprüfe Seite…");

        // Runs first and also copies the page identity and the raw title, description, keywords
        // and body text into the results, besides rating them.
        this.doCheckTitleAndDescriptionAndKeywords(url, page, document, results);
        this.doCheckContent(url, page, document, results);
        // Reads the generated sitemap instead of the downloaded HTML, so it needs the final URL
        // rather than the local one.
        await this.doCheckSitemap(finalUrl, page, document, results);
        this.doCheckMetaRobots(url, page, document, results);
        this.doCheckOpenGraph(url, page, document, results);
        this.doCheckCanonicalHeader(url, page, document, results);

        return results;
    }

    /// <summary>
    /// Builds the sitemap info for the page, reads the sitemap file from disk, and rates the
    /// result: Error if the file is missing, empty or not valid XML; Success if it contains the
    /// final URL; Warning otherwise.
    /// </summary>
    private async Task doCheckSitemap(string finalUrl, WebPage page, IHtmlDocument document, SeoCheckResultsModel results)
    {
        await Task.CompletedTask;

        // The sitemap generator needs a rendering central, so one is made here for the page's
        // project using the preview flavor.
        var renderingCentral = new MySimplySingleArticleDummyRenderingCentral(page.WebProject, SeoCheckProcessor.outputFlavor);
        var sitemapGenerator = new SitemapGenerator(renderingCentral, page, SeoCheckProcessor.outputFlavor);
        var sitemapInfo = sitemapGenerator.GetSitemapInfo(page);

        try
        {
            // A missing file path or a file that does not exist gives null, which the next check
            // treats the same as an empty file.
            var sitemapContent = sitemapInfo.SitemapFilePath is { Exists: true }
                                     ? sitemapInfo.SitemapFilePath.ReadAllText()
                                     : null;

            if (string.IsNullOrEmpty(sitemapContent))
            {
                results.SitemapResults = new SeoCheckDetailsResultModel()
                {
                    Type = SeoCheckMessageType.Error,
                    Message = "Sitemap nicht erreichbar.",
                    FixAction = SeoCheckFixItAction.OpenSitemapDocumentationPage
                };

                return;
            }

            var sitemapDocument = new System.Xml.XmlDocument();
            // LoadXml throws on malformed XML, which lands in the catch below and gives the same
            // Error as a missing sitemap.
            sitemapDocument.LoadXml(sitemapContent);

            // The match is a case-insensitive substring search on the raw sitemap text, not a
            // lookup among the parsed XML nodes.
            bool hasLinkInSitemap = sitemapContent.ContainsNoCase(finalUrl);
            if (hasLinkInSitemap)
            {
                results.SitemapResults = new SeoCheckDetailsResultModel()
                {
                    Type = SeoCheckMessageType.Success,
                    Message = "OK",
                    FixAction = SeoCheckFixItAction.None
                };
            }
            else
            {
                results.SitemapResults = new SeoCheckDetailsResultModel()
                {
                    Type = SeoCheckMessageType.Warning,
                    Message = "Seite nicht in Sitemap gefunden.",
                    FixAction = SeoCheckFixItAction.OpenSitemapDocumentationPage
                };
            }
        }
        catch (Exception ex)
        {
            // The error is logged with the sitemap URL, while the user only sees the generic "not
            // reachable" message.
            LogAndTraceHelper.LogError(ex, $"Fehler beim Download oder Parsen der Sitemap '{sitemapInfo.SitemapUrl}'.");

            results.SitemapResults = new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Error,
                Message = "Sitemap nicht erreichbar.",
                FixAction = SeoCheckFixItAction.OpenSitemapDocumentationPage
            };
        }
    }

    /// <summary>
    /// Reads the content of the first robots meta tag and adds one Warning for "nofollow" and one
    /// for "noindex"; each is tested on its own, so a value like "noindex, nofollow" gives two
    /// warnings.
    /// </summary>
    private void doCheckMetaRobots(string url, WebPage page, IHtmlDocument document, SeoCheckResultsModel results)
    {
        var metaRobotsValue = document.QuerySelector("meta[name=\"robots\"]")?.Attributes["content"]?.Value;

        var resultsList = new List<SeoCheckDetailsResultModel>();

        if (metaRobotsValue.ContainsNoCase("nofollow"))
        {
            resultsList.Add(new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Warning,
                Message = "Verbietet Links auf der Seite zu folgen.",
                FixAction = SeoCheckFixItAction.OpenMetaRobotsDocumentationPage
            });
        }

        if (metaRobotsValue.ContainsNoCase("noindex"))
        {
            resultsList.Add(new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Warning,
                Message = "Verbietet Suchmaschinen, die Seite zu indexieren.",
                FixAction = SeoCheckFixItAction.OpenMetaRobotsDocumentationPage
            });
        }

        // When neither directive is found, including when the tag is missing entirely, the result
        // is a one-element array holding Success.
        if (resultsList.Any())
        {
            results.MetaRobotsResults = resultsList.ToArray();
        }
        else
        {
            results.MetaRobotsResults = new []
            {
                new SeoCheckDetailsResultModel()
                {
                    Type = SeoCheckMessageType.Success,
                    Message = "OK",
                    FixAction = SeoCheckFixItAction.None
                }
            };
        }
    }

    /// <summary>
    /// Checks only that og:title and og:description are present and not empty; their length and
    /// wording are rated elsewhere, in the keyword check.
    /// </summary>
    private void doCheckOpenGraph(string url, WebPage page, IHtmlDocument document, SeoCheckResultsModel results)
    {
        var ogTitle = document.QuerySelector("meta[property=\"og:title\"]")?.Attributes["content"]?.Value;
        var ogDescription = document.QuerySelector("meta[property=\"og:description\"]")?.Attributes["content"]?.Value;

        var resultsList = new List<SeoCheckDetailsResultModel>();
        if (string.IsNullOrEmpty(ogTitle))
        {
            resultsList.Add(new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Warning,
                Message = "Kein Social-Media-Titel gefunden.",
                FixAction = SeoCheckFixItAction.OpenPageOpenGraphProperties
            });
        }

        if (string.IsNullOrEmpty(ogDescription))
        {
            resultsList.Add(new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Warning,
                Message = "Keine Social-Media-Beschreibung gefunden.",
                FixAction = SeoCheckFixItAction.OpenPageOpenGraphProperties
            });
        }

        // Up to two warnings, one for each missing property; with both present a single Success
        // entry is stored instead.
        if (resultsList.Any())
        {
            results.MetaOpenGraphResults = resultsList.ToArray();
        }
        else
        {
            results.MetaOpenGraphResults = new []
            {
                new SeoCheckDetailsResultModel()
                {
                    Type = SeoCheckMessageType.Success,
                    Message = "OK",
                    FixAction = SeoCheckFixItAction.None
                }
            };
        }
    }

    /// <summary>
    /// Checks only that a canonical link with a non-empty href exists; the href is not compared
    /// with the page URL.
    /// </summary>
    private void doCheckCanonicalHeader(string url, WebPage page, IHtmlDocument document, SeoCheckResultsModel results)
    {
        var canonical = document.QuerySelector("link[rel=\"canonical\"]")?.Attributes["href"]?.Value;

        if (string.IsNullOrEmpty(canonical))
        {
            results.CanonicalResults = new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Warning,
                Message = "Kein Canonical-Link gefunden.",
                FixAction = SeoCheckFixItAction.OpenCanonicalDocumentationPage
            };
        }
        else
        {
            results.CanonicalResults = new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Success,
                Message = "OK",
                FixAction = SeoCheckFixItAction.None
            };
        }
    }

    /// <summary>
    /// Rates the H1 count and lists images without alt text; exactly one H1 leaves
    /// ContentTitleResults unset, and ContentImageResults stays unset when every checked image has
    /// alt text.
    /// </summary>
    private void doCheckContent(string url, WebPage page, IHtmlDocument document, SeoCheckResultsModel results)
    {
        var h1Elements = document.QuerySelectorAll("h1").ToArray();
        // Zero H1 headings is an Error, more than one is a Warning; neither result carries a
        // FixAction.
        if (h1Elements.Length == 0)
        {
            results.ContentTitleResults = new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Error,
                Message = "Die Seite hat keine H1-Überschrift."
            };
        }
        else if (h1Elements.Length > 1)
        {
            results.ContentTitleResults = new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Warning,
                Message = "Die Seite hat mehr als eine H1-Überschrift."
            };
        }

        // Only single images that are not icons and gallery images inside links are checked; Union
        // drops elements matched by both selectors, so no image is listed twice.
        var imageElements = document
                            .QuerySelectorAll("img.singleImage:not(.zpnol-icon)")
                            .Union(document.QuerySelectorAll(".zpImageGallery .gallery-item a > img"));

        // An alt attribute that is present but empty counts the same as a missing one.
        var imagesWithoutAlt = imageElements.Where(x => string.IsNullOrEmpty(x.Attributes["alt"]?.Value))
                                            .ToArray();
        if (imagesWithoutAlt.Any())
        {
            var altResults = new List<SeoCheckImageResultModel>();

            foreach (var imgElement in imagesWithoutAlt)
            {
                // A missing src stays null and makeAbsoluteImageUrl then returns null, so the
                // entry keeps both URLs empty.
                var imgSrc = imgElement.Attributes["src"]?.Value;
                altResults.Add(new SeoCheckImageResultModel()
                {
                    ImageSrc = imgSrc,
                    ImageAbsoluteSrc = makeAbsoluteImageUrl(url, imgSrc),
                    Result = new SeoCheckDetailsResultModel()
                    {
                        Type = SeoCheckMessageType.Error,
                        Message = "Bild hat keinen ALT-Text.",
                        FixAction = SeoCheckFixItAction.OpenImageProperties
                    }
                });
            }

            if (altResults.Any())
            {
                results.ContentImageResults = altResults.ToArray();
            }
        }
    }

    /// <summary>
    /// Turns an image src into an absolute URL for display; returns null when the src is empty or
    /// the page URL cannot be parsed as absolute.
    /// </summary>
    private string makeAbsoluteImageUrl(string parentPageUrl, string relativeImageUrl)
    {
        if (string.IsNullOrEmpty(relativeImageUrl))
        {
            return null;
        }

        // A src that is already absolute is returned as it is, without being combined with the
        // page URL.
        if (Uri.TryCreate(relativeImageUrl, UriKind.Absolute, out _))
        {
            return relativeImageUrl;
        }

        if (Uri.TryCreate(parentPageUrl, UriKind.Absolute, out var parentUri))
        {
            // Kombiniere die relative Bild-URL mit der URL der Seite.
            var absoluteImageUri = new Uri(parentUri, relativeImageUrl);
            return absoluteImageUri.ToString();
        }

        return null;
    }

    /// <summary>
    /// Fills the page identity and raw meta values into the results, rates title and description
    /// against the length bounds, then checks each keyword against headings, body text, title,
    /// description, Open Graph values and URL.
    /// </summary>
    private void doCheckTitleAndDescriptionAndKeywords(string url, WebPage page, IHtmlDocument document, SeoCheckResultsModel results)
    {
        var title = document.QuerySelector("title")?.TextContent;
        var description = document.QuerySelector("meta[name=\"description\"]")?.Attributes["content"]?.Value;
        var keywords = document.QuerySelector("meta[name=\"keywords\"]")?.Attributes["content"]?.Value;
        var ogTitle = document.QuerySelector("meta[property=\"og:title\"]")?.Attributes["content"]?.Value;
        var ogDescription = document.QuerySelector("meta[property=\"og:description\"]")?.Attributes["content"]?.Value;
        // Only the text of the first ".zparea" element inside body is used as the page text for
        // keyword matching.
        var bodyText = document.QuerySelector("body .zparea")?.TextContent;
        // Comma, space and semicolon all separate keywords, so "seo tools; web" becomes three
        // keywords "seo", "tools" and "web"; multi-word phrases are split into single words.
        var keywordList = keywords?.Split(
            new[]
            {
                ',',
                ' ',
                ';'
            },
            System.StringSplitOptions.RemoveEmptyEntries | System.StringSplitOptions.TrimEntries);

        // The file name is taken from the local preview URL; it decides below whether the URL
        // keyword check applies.
        var fileName = ZspPathHelper.GetFileNameWithoutExtension(url);

        results.PageId = page.ID;
        results.PageName = page.Name;
        results.PageTitle = page.Title;
        results.PageTitleOrName = page.TitleOrName;
        results.Url = url;
        results.Title = title;
        results.Description = description;
        results.Keywords = keywordList;
        results.BodyText = bodyText;

        results.MetaOgTitle = ogTitle;
        results.MetaOgDescription = ogDescription;

        // The title is rated in four cases: missing or empty is an Error, shorter than 30 or
        // longer than 60 characters is a Warning, anything else is Success.
        if (string.IsNullOrEmpty(title))
        {
            results.TitleResults = new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Error,
                Message = "Kein Titel gefunden.",
                FixAction = SeoCheckFixItAction.OpenPageSeoProperties
            };
        }
        else if (title.Length < SeoCheckProcessor.titleMinLength)
        {
            results.TitleResults = new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Warning,
                Message = $"Titel zu kurz (mindestens {SeoCheckProcessor.titleMinLength} Zeichen).",
                FixAction = SeoCheckFixItAction.OpenPageSeoProperties
            };
        }
        else if (title.Length > SeoCheckProcessor.titleMaxLength)
        {
            results.TitleResults = new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Warning,
                Message = $"Titel zu lang (maximal {SeoCheckProcessor.titleMaxLength} Zeichen).",
                FixAction = SeoCheckFixItAction.OpenPageSeoProperties
            };
        }
        else
        {
            results.TitleResults = new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Success,
                Message = "OK",
                FixAction = SeoCheckFixItAction.None
            };
        }

        // Same four-way rating as the title, using the description bounds of 70 to 160 characters.
        if (string.IsNullOrEmpty(description))
        {
            results.DescriptionResults = new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Error,
                Message = "Keine Beschreibung gefunden.",
                FixAction = SeoCheckFixItAction.OpenPageSeoProperties
            };
        }
        else if (description.Length < SeoCheckProcessor.descriptionMinLength)
        {
            results.DescriptionResults = new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Warning,
                Message = $"Beschreibung zu kurz (mindestens {SeoCheckProcessor.descriptionMinLength} Zeichen).",
                FixAction = SeoCheckFixItAction.OpenPageSeoProperties
            };
        }
        else if (description.Length > SeoCheckProcessor.descriptionMaxLength)
        {
            results.DescriptionResults = new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Warning,
                Message = $"Beschreibung zu lang (maximal {SeoCheckProcessor.descriptionMaxLength} Zeichen).",
                FixAction = SeoCheckFixItAction.OpenPageSeoProperties
            };
        }
        else
        {
            results.DescriptionResults = new SeoCheckDetailsResultModel()
            {
                Type = SeoCheckMessageType.Success,
                Message = "OK",
                FixAction = SeoCheckFixItAction.None
            };
        }

        // A missing keywords tag gives null and an empty or separator-only value gives an empty
        // array; both end the method with a single Error entry whose Keyword is null.
        if (keywordList == null || keywordList.None())
        {
            results.KeywordsResults = new SeoCheckKeywordResultModel[]
            {
                new SeoCheckKeywordResultModel()
                {
                    Keyword = null,
                    Results = new SeoCheckDetailsResultModel[]
                    {
                        new SeoCheckDetailsResultModel()
                        {
                            Type = SeoCheckMessageType.Error,
                            Message = "Keine Keywords gefunden.",
                            FixAction = SeoCheckFixItAction.OpenPageSeoProperties
                        }
                    }
                }
            };

            return;
        }

        var keywordResults = new List<SeoCheckKeywordResultModel>();

        // The heading texts are collected once, before the loop, and reused for every keyword.
        var h1Headings = document.QuerySelectorAll("h1").Select(x => x.TextContent).ToArray();
        var h2Headings = document.QuerySelectorAll("h2").Select(x => x.TextContent).ToArray();

        foreach (var keyword in keywordList)
        {
            // Collects all findings for one keyword; a keyword is only added to the results if at
            // least one finding applies.
            var keywordExceptions = new List<SeoCheckDetailsResultModel>();

            // Length findings are either too short or too long, never both, and they do not stop
            // the remaining checks for the keyword.
            if (keyword.Length < keywordMinLength)
            {
                keywordExceptions.Add(new SeoCheckDetailsResultModel()
                {
                    Message = $"Keyword zu kurz (mindestens {keywordMinLength} Zeichen).",
                    FixAction = SeoCheckFixItAction.OpenPageSeoProperties
                });
            }
            else if (keyword.Length > keywordMaxLength)
            {
                keywordExceptions.Add(new SeoCheckDetailsResultModel()
                {
                    Message = $"Keyword zu lang (maximal {keywordMaxLength} Zeichen).",
                    FixAction = SeoCheckFixItAction.OpenPageSeoProperties
                });
            }

            // All these matches are case-insensitive substring tests, so the keyword "web" is
            // found in a heading "Webdesign im Überblick".
            if (h1Headings.None(x => x.Contains(keyword, System.StringComparison.OrdinalIgnoreCase)) &&
                h2Headings.None(x => x.Contains(keyword, System.StringComparison.OrdinalIgnoreCase)))
            {
                keywordExceptions.Add(new SeoCheckDetailsResultModel()
                {
                    Message = "Keyword ist nicht in einer H1- oder H2-Überschrift vorhanden."
                });
            }

            // A null body text, title, description or Open Graph value counts as not containing
            // the keyword.
            if (bodyText == null || !bodyText.Contains(keyword, System.StringComparison.OrdinalIgnoreCase))
            {
                keywordExceptions.Add(new SeoCheckDetailsResultModel()
                {
                    Message = "Keyword ist nicht im Seitentext vorhanden."
                });
            }

            if (title == null || !title.Contains(keyword, System.StringComparison.OrdinalIgnoreCase))
            {
                keywordExceptions.Add(new SeoCheckDetailsResultModel()
                {
                    Message = "Keyword ist nicht im Seiten-Titel vorhanden.",
                    FixAction = SeoCheckFixItAction.OpenPageSeoProperties
                });
            }

            if (description == null || !description.Contains(keyword, System.StringComparison.OrdinalIgnoreCase))
            {
                keywordExceptions.Add(new SeoCheckDetailsResultModel()
                {
                    Message = "Keyword ist nicht in der Seiten-Beschreibung vorhanden.",
                    FixAction = SeoCheckFixItAction.OpenPageSeoProperties
                });
            }

            if (ogTitle == null || !ogTitle.Contains(keyword, System.StringComparison.OrdinalIgnoreCase))
            {
                keywordExceptions.Add(new SeoCheckDetailsResultModel()
                {
                    Message = "Keyword ist nicht im Social-Media-Titel vorhanden.",
                    FixAction = SeoCheckFixItAction.OpenPageOpenGraphProperties
                });
            }

            if (ogDescription == null || !ogDescription.Contains(keyword, System.StringComparison.OrdinalIgnoreCase))
            {
                keywordExceptions.Add(new SeoCheckDetailsResultModel()
                {
                    Message = "Keyword ist nicht in der Social-Media-Beschreibung vorhanden.",
                    FixAction = SeoCheckFixItAction.OpenPageOpenGraphProperties
                });
            }

            // The URL check is skipped when the file name is null or is "index", so a keyword
            // missing from an index page's URL is not reported; the test looks at the whole local
            // URL, not just the file name.
            if (fileName != null && !fileName.EqualsNoCase("index") && !url.Contains(keyword, System.StringComparison.OrdinalIgnoreCase))
            {
                keywordExceptions.Add(new SeoCheckDetailsResultModel()
                {
                    Message = "Keyword ist nicht im Dateinamen bzw. Pfad enthalten.",
                    FixAction = SeoCheckFixItAction.OpenPageSeoProperties
                });
            }

            if (keywordExceptions.Any())
            {
                keywordResults.Add(new SeoCheckKeywordResultModel()
                {
                    Keyword = keyword,
                    Results = keywordExceptions.ToArray()
                });
            }

            // KeywordsResults is reassigned on every pass through the loop, so the value left
            // after the last keyword lists every keyword with findings, or a single Success entry
            // if none had any.
            if (keywordResults.None())
            {
                results.KeywordsResults = new SeoCheckKeywordResultModel[]
                {
                    new SeoCheckKeywordResultModel()
                    {
                        Keyword = null,
                        Results = new SeoCheckDetailsResultModel[]
                        {
                            new SeoCheckDetailsResultModel()
                            {
                                Type = SeoCheckMessageType.Success,
                                Message = "OK",
                                FixAction = SeoCheckFixItAction.None
                            }
                        }
                    }
                };
            }
            else
            {
                results.KeywordsResults = keywordResults.ToArray();
            }
        }
    }
}
