/*
 * Runs an SEO check on one project page and returns a results model that the owner can display.
 * Process rebuilds the page output, resolves the page's local and public URLs, and hands them to
 * doSeoReport. doSeoReport downloads the local HTML over HTTP, parses it once with AngleSharp, and
 * runs a fixed sequence of checks on that one parsed document: title, description and keywords;
 * content; sitemap; meta robots; Open Graph; canonical link. Each check writes its own properties
 * on the shared SeoCheckResultsModel. Progress text is pushed to the owner before each long step.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.Components.Pages.SeoCheck.BusinessLogic;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Pages.SeoCheck.Models;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Sitemaps;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using AngleSharp;
using AngleSharp.Dom;
using AngleSharp.Html.Dom;
using AngleSharp.Html.Parser;
using NorvoFen.Main.MainMaui.Components.Preview.InlineEditing;
using ZetaShortPaths;
using System.Xml;
using NorvoFen.RuntimeBusinessLogic.Rendering.SingleArticle;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;

namespace NorvoFen.Main.MainMaui.Components.Pages.SeoCheck.BusinessLogic
{
    /// <summary>
    /// Holds no per-run state besides the owner, so one instance can run Process repeatedly; each
    /// run builds a fresh results model.
    /// </summary>
    public sealed class SeoCheckProcessor
    {
        /// <summary>
        /// Passed to SitemapGenerator. The renderer and the local URL use the same enum value
        /// written out, so changing this constant alone leaves those two on the old flavor.
        /// </summary>
        private const OutputFlavor outputFlavor = OutputFlavor.MySimplyRenderingCentralDummyHtml;
        
        /// <summary>
        /// Receives the German progress texts through UpdateProgressText; every call is awaited, so
        /// a slow owner delays the check.
        /// </summary>
        private ISeoCheckProcessorOwner owner;

        /// <summary>
        /// The owner is stored without a null check; the first progress update in Process
        /// dereferences it.
        /// </summary>
        public SeoCheckProcessor(ISeoCheckProcessorOwner owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// Throws if the page ID is unknown or no local URL can be built; otherwise returns the
        /// filled model from doSeoReport.
        /// </summary>
        public async Task<SeoCheckResultsModel> Process(int pageId)
        {
            // The progress text is shown before the rebuild, because the rebuild can take time.
            await owner.UpdateProgressText("Erstelle Seite…");

            // The rebuild must finish before the download, or the check would read stale HTML for
            // the page.
            await MauiInternalPreviewGetSetScriptCommunicator.RebuildPageOutputIfNeededAsync(pageId);

            WebPage? page = MainHost.Instance.Project.PageManager.GetPageByID(pageId);

            if (page == null)
            {
                throw new Exception($"Seite mit ID '{pageId}' nicht gefunden.");
            }
                        
            // The local URL is the address the HTML is downloaded from. Keyword checks and image
            // URL resolution also work against it.
            string? url = WebPageFullUrlGenerator.GetFullLocalUrl(page, OutputFlavor.MySimplyRenderingCentralDummyHtml);
            
            // The public URL is only used to look the page up in the sitemap. A null value is
            // turned into an empty string before it reaches the sitemap check.
            string? finalUrl = WebPageFullUrlGenerator.GetFullFinalPublicUrl(page);
            
            // Only the local URL is required; a missing public URL does not stop the check.
            if (string.IsNullOrEmpty(url))
            {
                throw new Exception($"Vollständige URL für Seite mit ID '{pageId}' nicht gefunden.");
            }
                        
            LogAndTraceHelper.LogInfo("SEO-Check für Seite '" + url + "'.");
                        
            string? pageName = page.Name;
            
            
            // The page object is passed along so checks can read its ID, names and project.
            var results = await doSeoReport(url, finalUrl ?? string.Empty, pageName, page);

            return results;
        }

        /// <summary>
        /// Creates and disposes its own HttpClient for each call and returns the response body as a
        /// string.
        /// </summary>
        private async Task<string> downloadPage(string url)
        {
            await owner.UpdateProgressText("Überprüfe Seite…");

            LogAndTraceHelper.LogInfo("Downloading and parsing page '" + url + "'.");

            using HttpClient client = new HttpClient();

            using HttpResponseMessage response = await client.GetAsync(url);

            // The body is read before the status is checked, but on a failed status it is
            // discarded and only the status code goes into the exception.
            string content = await response.Content.ReadAsStringAsync();

            if (response.IsSuccessStatusCode)
            {
                return content;
            }

            // Any non-success status, such as 404, ends the whole report with this exception; no
            // partial results are returned.
            throw new Exception($"Fehler beim Download von URL '{url}': {response.StatusCode}.");
        }

        /// <summary>
        /// Parses the HTML string into an AngleSharp document with default parser settings.
        /// </summary>
        private IHtmlDocument parseDownloadedPage(string html)
        {
            var parser = new HtmlParser();
            var document = parser.ParseDocument(html);
            return document;
        }

        /// <summary>
        /// Every check runs against the same parsed document, and each one fills its own part of
        /// results.
        /// </summary>
        private async Task<SeoCheckResultsModel> doSeoReport(string url, string finalUrl, string? pageName, WebPage page)
        {
            var results = new SeoCheckResultsModel();

            // An exception from the download propagates out of Process unchanged.
            var html = await downloadPage(url);

            var document = this.parseDownloadedPage(html);

            // The same progress text as the download is posted again once parsing has finished.
            await owner.UpdateProgressText("Überprüfe Seite…");

            // Runs first because it also copies the page's ID, names, URL and extracted meta
            // values into results.
            this.doCheckTitleAndDescriptionAndKeywords(url, page, document, results);

            // Runs the H1 and image ALT checks on the same document.
            this.doCheckContent(url, page, document, results);

            // The sitemap check is the only awaited check and the only one that gets the public
            // URL instead of the local one.
            await this.doCheckSitemap(finalUrl, page, document, results);

            this.doCheckMetaRobots(url, page, document, results);

            this.doCheckOpenGraph(url, page, document, results);

            this.doCheckCanonicalHeader(url, page, document, results);

            return results;
        }

        

        /// <summary>
        /// Reads the sitemap from a local file, not over HTTP, and sets SitemapResults to error,
        /// warning or success.
        /// </summary>
        private async Task doCheckSitemap(string finalUrl, WebPage page, IHtmlDocument document,
            SeoCheckResultsModel results)
        {
            // Keeps the method async although all the work below is synchronous.
            await Task.CompletedTask;

            // A dummy single-article renderer is built only so that SitemapGenerator can be
            // constructed.
            var renderer = new MySimplySingleArticleDummyRenderingCentral(page.WebProject, OutputFlavor.MySimplyRenderingCentralDummyHtml);

            var sitemapGenerator = new SitemapGenerator(renderer, page, outputFlavor);
            
            // Computed outside the try, so an exception here escapes to the caller instead of
            // becoming a "not reachable" result.
            var sitemapInfo = sitemapGenerator.GetSitemapInfo(page);

            try
            {
                // A missing file gives null, so it is treated the same as an empty file.
                string? sitemapContent = sitemapInfo.SitemapFilePath is { Exists: true }
                    ? sitemapInfo.SitemapFilePath.ReadAllText()
                    : null;
                
                // An empty or missing sitemap is an error and stops the check before any XML
                // parsing.
                if (string.IsNullOrEmpty(sitemapContent))
                {
                    results.SitemapResults = new SeoCheckDetailsResultModel
                    {
                        Type = SeoCheckMessageType.Error,
                        Message = "Sitemap nicht erreichbar.",
                        FixAction = SeoCheckFixItAction.OpenSitemapDocumentationPage,
                    };

                    return;
                }

                // The parsed document is not used afterwards; LoadXml acts only as a
                // well-formedness test.
                var xmlDoc = new XmlDocument();

                // Malformed XML throws here and ends in the catch block, so it is reported like an
                // unreachable sitemap.
                xmlDoc.LoadXml(sitemapContent);

                // A plain case-insensitive text search over the raw XML, not a lookup in the loc
                // elements. So a URL that appears only as part of a longer URL also counts as
                // found.
                bool finalUrlIsInSitemap = sitemapContent.ContainsNoCase(finalUrl);

                if (finalUrlIsInSitemap)
                {
                    results.SitemapResults = new SeoCheckDetailsResultModel
                    {
                        Type = SeoCheckMessageType.Success,
                        Message = "OK",
                        FixAction = SeoCheckFixItAction.None,
                    };
                }
                else
                {
                    results.SitemapResults = new SeoCheckDetailsResultModel
                    {
                        Type = SeoCheckMessageType.Warning,
                        Message = "Seite nicht in Sitemap gefunden.",
                        FixAction = SeoCheckFixItAction.OpenSitemapDocumentationPage,
                    };
                }
            }
            catch (Exception exception)
            {
                // The log names the sitemap URL from sitemapInfo, although the content was read
                // from its file path.
                LogAndTraceHelper.LogError(exception, "Fehler beim Download oder Parsen der Sitemap '" + sitemapInfo.SitemapUrl +
                    "'.");

                results.SitemapResults = new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Error,
                    Message = "Sitemap nicht erreichbar.",
                    FixAction = SeoCheckFixItAction.OpenSitemapDocumentationPage,
                };

                return;
            }
        }

        /// <summary>
        /// Reads the content of the first meta robots tag. Each of the two directives adds its own
        /// warning; if neither is present, a single success is set.
        /// </summary>
        private void doCheckMetaRobots(string url, WebPage page, IHtmlDocument document, SeoCheckResultsModel results)
        {
            // Only the first matching tag is read; a second robots meta tag is ignored.
            string? robotsMetaTagValue = document.QuerySelector("meta[name=\"robots\"]")?.Attributes["content"]?.Value;

            var wosValues = new List<SeoCheckDetailsResultModel>();
            
            // Substring match, so content "noindex, nofollow" gives two warnings, nofollow first
            // and then noindex.
            if (robotsMetaTagValue.ContainsNoCase("nofollow"))
            {
                wosValues.Add(new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Warning,
                    Message = "Verbietet Links auf der Seite zu folgen.",
                    FixAction = SeoCheckFixItAction.OpenMetaRobotsDocumentationPage,
                });
            }
            
            if (robotsMetaTagValue.ContainsNoCase("noindex"))
            {
                wosValues.Add(new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Warning,
                    Message = "Verbietet Suchmaschinen, die Seite zu indexieren.",
                    FixAction = SeoCheckFixItAction.OpenMetaRobotsDocumentationPage,
                });
            }
            
            // MetaRobotsResults always ends up as an array with at least one entry: the warnings
            // or a single OK.
            if (wosValues.Any())
            {
                results.MetaRobotsResults = wosValues.ToArray();
            }
            else
            {
                results.MetaRobotsResults = new[]
                {
                    new SeoCheckDetailsResultModel
                    {
                        Type = SeoCheckMessageType.Success,
                        Message = "OK",
                        FixAction = SeoCheckFixItAction.None,
                    }
                };
            }
        }

        /// <summary>
        /// Checks that og:title and og:description meta tags exist and are not empty. A missing or
        /// empty tag adds a warning; otherwise the result is a single success.
        /// </summary>
        private void doCheckOpenGraph(string url, WebPage page, IHtmlDocument document, SeoCheckResultsModel results)
        {
            string? metaOgTitle = document.QuerySelector("meta[property=\"og:title\"]")?.Attributes["content"]?.Value;
            
            string? metaOgDescription = document.QuerySelector("meta[property=\"og:description\"]")?.Attributes["content"]?.Value;

            var sdrm = new List<SeoCheckDetailsResultModel>();
            
            // An empty content attribute counts the same as a missing tag.
            if (string.IsNullOrEmpty(metaOgTitle))
            {
                sdrm.Add(new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Warning,
                    Message = "Kein Social-Media-Titel gefunden.",
                    FixAction = SeoCheckFixItAction.OpenPageOpenGraphProperties,
                });
            }

            if (string.IsNullOrEmpty(metaOgDescription))
            {
                sdrm.Add(new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Warning,
                    Message = "Keine Social-Media-Beschreibung gefunden.",
                    FixAction = SeoCheckFixItAction.OpenPageOpenGraphProperties,
                });
            }
            
            // Same all-or-OK pattern as the meta robots check, so the array is never empty.
            if (sdrm.Any())
            {
                results.MetaOpenGraphResults = sdrm.ToArray();
            }
            else
            {
                results.MetaOpenGraphResults = new[]
                {
                    new SeoCheckDetailsResultModel
                    {
                        Type = SeoCheckMessageType.Success,
                        Message = "OK",
                        FixAction = SeoCheckFixItAction.None,
                    }
                };
            }
        }

        /// <summary>
        /// Checks only that a canonical link with a non-empty href exists. The href is not compared
        /// with the page URL.
        /// </summary>
        private void doCheckCanonicalHeader(string url, WebPage page, IHtmlDocument document,
            SeoCheckResultsModel results)
        {
            // Only the first link with rel="canonical" is read.
            string? canonicalLinkHref = document.QuerySelector("link[rel=\"canonical\"]")?.Attributes["href"]?.Value;

            if (string.IsNullOrEmpty(canonicalLinkHref))
            {
                results.CanonicalResults = new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Warning,
                    Message = "Kein Canonical-Link gefunden.",
                    FixAction = SeoCheckFixItAction.OpenCanonicalDocumentationPage,
                };
            }
            else
            {
                results.CanonicalResults = new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Success,
                    Message = "OK",
                    FixAction = SeoCheckFixItAction.None,
                };
            }
        }

        /// <summary>
        /// Checks the number of H1 headings and lists images without ALT text. When there is
        /// exactly one H1, ContentTitleResults is left unset here. When no image lacks ALT text,
        /// ContentImageResults is left unset.
        /// </summary>
        private void doCheckContent(string url, WebPage page, IHtmlDocument document, SeoCheckResultsModel results)
        {
            // ToArray counts all H1 elements in the whole document, not only in the content area.
            var h1Elements = document.QuerySelectorAll("h1").ToArray();

            // Unlike the other checks, these two results set no FixAction.
            if (h1Elements.Length == 0)
            {
                results.ContentTitleResults = new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Error,
                    Message = "Die Seite hat keine H1-Überschrift.",
                };
            }
            else if (h1Elements.Length > 1)
            {
                results.ContentTitleResults = new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Warning,
                    Message = "Die Seite hat mehr als eine H1-Überschrift.",
                };
            }

            
            
            // Only images matched by these two selectors are checked; other img elements in the
            // page are ignored.
            var selectors = new[]
            {
                "img.singleImage:not(.zpnol-icon)",
                ".zpImageGallery .gallery-item a > img",
            };

            // Union keeps an element matched by both selectors only once, so it cannot be reported
            // twice.
            IElement[]? allImgElements =
                document.QuerySelectorAll(selectors[0]).Union(document.QuerySelectorAll(selectors[1])).ToArray();

            // An empty alt attribute counts as missing, the same as no alt attribute at all.
            var imgElementsWithoutAlt = allImgElements.Where(x => string.IsNullOrEmpty(x.Attributes["alt"]?.Value)).ToArray();
                

            // For each image without ALT text, one entry is added holding its raw src, the
            // resolved absolute src and an error.
            if (imgElementsWithoutAlt.Any())
            {
                var irms = new List<SeoCheckImageResultModel>();

                foreach (var img in imgElementsWithoutAlt)
                {
                    var originalSrc = img.Attributes["src"]?.Value;

                    irms.Add(new SeoCheckImageResultModel
                    {
                        ImageSrc = originalSrc,
                        ImageAbsoluteSrc = this.makeAbsoluteImageUrl(url, originalSrc),
                        Result = new SeoCheckDetailsResultModel
                        {
                            Type = SeoCheckMessageType.Error,
                            Message = "Bild hat keinen ALT-Text.",
                            FixAction = SeoCheckFixItAction.OpenImageProperties,
                        }
                    });
                }
                
                if (irms.Any())
                {
                    results.ContentImageResults = irms.ToArray();
                }
            }
        }

        /// <summary>
        /// Returns null for an empty src, the src unchanged if it is already absolute, and
        /// otherwise the src resolved against the page URL.
        /// </summary>
        private string? makeAbsoluteImageUrl(string parentPageUrl, string? relativeImageUrl)
        {
            if (string.IsNullOrEmpty(relativeImageUrl))
            {
                return null;
            }
            
            // The parsed Uri is not used; only the test result matters here, and the original
            // string is returned unchanged.
            bool isImageAbsoluteUrl = Uri.TryCreate(relativeImageUrl, UriKind.Absolute, out _);

            if (isImageAbsoluteUrl)
            {
                return relativeImageUrl;
            }

            // If the page URL is itself not absolute, the relative src cannot be resolved and null
            // is returned.
            bool isParenetPageAbsoluteUrl = Uri.TryCreate(parentPageUrl, UriKind.Absolute, out var parenetPageAbsoluteUri);
            
            if (isParenetPageAbsoluteUrl)
            {
                // Uses standard relative resolution: a page URL ending in "/sub/page.html" with
                // src "img/a.png" gives ".../sub/img/a.png", and src "/img/a.png" resolves from
                // the host root.
                var imageAbsoluteUri = new Uri(parenetPageAbsoluteUri, relativeImageUrl);
                return imageAbsoluteUri.ToString();                
            }
            
            return null;
        }

        /// <summary>
        /// Extracts title, description, keywords, Open Graph values and content-area text, stores
        /// them in results, and grades title, description and each keyword. Returns early with a
        /// single error entry when no keywords are found.
        /// </summary>
        private void doCheckTitleAndDescriptionAndKeywords(string url, WebPage page, IHtmlDocument document,
            SeoCheckResultsModel results)
        {
            string? title = document.QuerySelector("title")?.TextContent;
            string? description = document.QuerySelector("meta[name=\"description\"]")?.Attributes["content"]?.Value;
            
            var keywords = document.QuerySelector("meta[name=\"keywords\"]")?.Attributes["content"]?.Value;

            string? ogTitle = document.QuerySelector("meta[property=\"og:title\"]")?.Attributes["content"]?.Value;
            string? ogDescription = document.QuerySelector("meta[property=\"og:description\"]")?.Attributes["content"]?.Value;

            // Only the first element with class zparea inside body supplies the body text used for
            // keyword checks; with no such element it stays null.
            string? bodyText = document.QuerySelector("body .zparea")?.TextContent;
            
            // Comma, space and semicolon all split, so "seo, web;design tools" becomes four
            // keywords, "seo", "web", "design" and "tools"; multi-word phrases are never kept
            // whole.
            string[]? keywordSplitted = keywords?.Split([',',' ', ';'], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            // Used later to skip the file-name keyword check for index pages.
            string? file = ZspPathHelper.GetFileNameWithoutExtension(url);


            // These values come from the page object, while Title and Description below come from
            // the downloaded HTML; they can differ.
            results.PageId = page.ID;
            results.PageName = page.Name;
            results.PageTitle = page.Title;
            results.PageTitleOrName = page.TitleOrName;


            results.Url = url;

            results.Title = title;
            results.Description = description;

            results.Keywords = keywordSplitted;
            results.BodyText = bodyText;

            results.MetaOgTitle = ogTitle;
            results.MetaOgDescription = ogDescription;                        

            
            // ----------------------

            var title_length_min = 30;
            // Title limits: a 25-character title warns as too short, a 45-character one is OK, and
            // a 65-character one warns as too long.
            var title_length_max = 60;

            // A missing title is an error. Length limits are only checked when a title is present,
            // so exactly one of the four results is set.
            if (string.IsNullOrEmpty(title))
            {
                results.TitleResults = new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Error,
                    Message = "Kein Titel gefunden.",
                    FixAction = SeoCheckFixItAction.OpenPageSeoProperties,
                };
            }
            else if (title.Length < title_length_min)
            {
                results.TitleResults = new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Warning,
                    Message = string.Format("Titel zu kurz (mindestens {0} Zeichen).",
                        title_length_min),
                    FixAction = SeoCheckFixItAction.OpenPageSeoProperties,
                };
            }
            else if (title.Length > title_length_max)
            {
                results.TitleResults = new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Warning,
                    Message = string.Format("Titel zu lang (maximal {0} Zeichen).",
                        title_length_max),
                    FixAction = SeoCheckFixItAction.OpenPageSeoProperties,
                };
            }
            else
            {
                results.TitleResults = new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Success,
                    Message = "OK",
                    FixAction = SeoCheckFixItAction.None,
                };
            }

            // ------

            
            
            var description_length_min = 70;
            // Description limits follow the same pattern: 50 characters warn as too short, 120 are
            // OK, 200 warn as too long.
            var description_length_max = 160;

            // A missing description or an empty content attribute is an error rather than a length
            // warning.
            if (string.IsNullOrEmpty(description))
            {
                results.DescriptionResults = new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Error,
                    Message = "Keine Beschreibung gefunden.",
                    FixAction = SeoCheckFixItAction.OpenPageSeoProperties,
                };
            }
            else if (description.Length < description_length_min)
            {
                results.DescriptionResults = new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Warning,
                    Message = string.Format("Beschreibung zu kurz (mindestens {0} Zeichen).",
                        description_length_min),
                    FixAction = SeoCheckFixItAction.OpenPageSeoProperties,
                };
            }
            else if (description.Length > description_length_max)
            {
                results.DescriptionResults = new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Warning,
                    Message = string.Format("Beschreibung zu lang (maximal {0} Zeichen).",
                        description_length_max),
                    FixAction = SeoCheckFixItAction.OpenPageSeoProperties,
                };
            }
            else
            {
                results.DescriptionResults = new SeoCheckDetailsResultModel
                {
                    Type = SeoCheckMessageType.Success,
                    Message = "OK",
                    FixAction = SeoCheckFixItAction.None,
                };
            }


            // ------
            
            if (keywordSplitted == null || keywordSplitted.None())
            {
                // With no keywords, a single entry with a null Keyword and one error stands for
                // the whole keyword check.
                results.KeywordsResults = new[]
                {
                    new SeoCheckKeywordResultModel
                    {
                        Keyword = null,
                        Results = new[]
                        {
                            new SeoCheckDetailsResultModel
                            {
                                Type = SeoCheckMessageType.Error,
                                Message = "Keine Keywords gefunden.",
                                FixAction = SeoCheckFixItAction.OpenPageSeoProperties,
                            }
                        }
                    }
                };

                return;
            }

            // Collects one entry per keyword that has at least one finding; keywords with no
            // findings are left out.
            var keywordResultModels = new List<SeoCheckKeywordResultModel>();
            // Heading texts are read once, before the loop, and are searched with case-insensitive
            // substring matching for each keyword.
            var h1Array = document.QuerySelectorAll("h1").Select(x => x.TextContent).ToArray();
            var h2Array = document.QuerySelectorAll("h2").Select(x => x.TextContent).ToArray();

            // Checks each keyword for length, presence in headings, body text, title, description,
            // Open Graph title and description, and the URL path.
            foreach (var keyword in keywordSplitted)
            {
                var keywordResults = new List<SeoCheckDetailsResultModel>();

                // The length results set neither Type nor FixAction. Length is checked on the
                // trimmed keyword: "ab" is too short, "abc" passes.
                if (keyword.Length < 3)
                {
                    keywordResults.Add(new SeoCheckDetailsResultModel
                    {
                        Message = "Keyword zu kurz (mindestens 3 Zeichen).",
                        FixAction = SeoCheckFixItAction.OpenPageSeoProperties,
                    });
                }
                else if (keyword.Length > 20)
                {
                    
                    keywordResults.Add(new SeoCheckDetailsResultModel
                    {
                        Message = "Keyword zu lang (maximal 20 Zeichen).",
                        FixAction = SeoCheckFixItAction.OpenPageSeoProperties,
                    });
                }





                //https://www.terotam.com/blog/html-headings-seo
                var keywordInHeadingsFound = h1Array.None(x => x.Contains(keyword, StringComparison.OrdinalIgnoreCase)) &&
                                             h2Array.None(x => x.Contains(keyword, StringComparison.OrdinalIgnoreCase));

                // The flag is true when no H1 and no H2 heading contains the keyword, so it
                // triggers the "not in a heading" result.
                if (keywordInHeadingsFound)
                {
                    keywordResults.Add(new SeoCheckDetailsResultModel
                    {
                        Message = "Keyword ist nicht in einer H1- oder H2-Überschrift vorhanden.",
                    });
                }



                // A null body text counts as "not found", because the null-conditional call does
                // not equal true.
                var keywordInBodyFound = bodyText?.Contains(keyword, StringComparison.OrdinalIgnoreCase) == true;

                if (keywordInBodyFound == false)
                {
                    keywordResults.Add(new SeoCheckDetailsResultModel
                    {
                        Message = "Keyword ist nicht im Seitentext vorhanden.",
                    });
                }

                // As with the body, a missing title makes this check report the keyword as
                // missing.
                var wasKeywordInTitleFound = title?.Contains(keyword, StringComparison.OrdinalIgnoreCase) == true;

                if (wasKeywordInTitleFound == false)
                {
                    keywordResults.Add(new SeoCheckDetailsResultModel
                    {
                        Message = "Keyword ist nicht im Seiten-Titel vorhanden.",
                        FixAction = SeoCheckFixItAction.OpenPageSeoProperties,
                    });
                }

                var wasKeywordInDescriptionFound = description?.Contains(keyword, StringComparison.OrdinalIgnoreCase) == true;

                if (wasKeywordInDescriptionFound == false)
                {
                    keywordResults.Add(new SeoCheckDetailsResultModel
                    {
                        Message = "Keyword ist nicht in der Seiten-Beschreibung vorhanden.",
                        FixAction = SeoCheckFixItAction.OpenPageSeoProperties,
                    });
                }

                var wasKeywordInOgTitleFound = ogTitle?.Contains(keyword, StringComparison.OrdinalIgnoreCase) == true;

                if (wasKeywordInOgTitleFound == false)
                {
                    keywordResults.Add(new SeoCheckDetailsResultModel
                    {
                        Message = "Keyword ist nicht im Social-Media-Titel vorhanden.",
                        FixAction = SeoCheckFixItAction.OpenPageOpenGraphProperties,
                    });
                }

                var wasKeywordInOgDescriptionFound =
                    ogDescription?.Contains(keyword, StringComparison.OrdinalIgnoreCase) == true;

                if (wasKeywordInOgDescriptionFound == false)
                {
                    keywordResults.Add(new SeoCheckDetailsResultModel
                    {
                        Message = "Keyword ist nicht in der Social-Media-Beschreibung vorhanden.",
                        FixAction = SeoCheckFixItAction.OpenPageOpenGraphProperties,
                    });
                }



                //https://www.tinyseotool.com/blog/google-rebuts-that-keyword-within-url-important-for-rankings
                if (file != null && file.EqualsNoCase("index") == false &&
                    url.Contains(keyword, StringComparison.OrdinalIgnoreCase) == false)
                {
                    // Added only when a file name was extracted, it is not "index" (ignoring
                    // case), and the whole local URL does not contain the keyword.
                    keywordResults.Add(new SeoCheckDetailsResultModel
                    {
                        Message = "Keyword ist nicht im Dateinamen bzw. Pfad enthalten.",
                        FixAction = SeoCheckFixItAction.OpenPageSeoProperties,
                    });
                }

                // A keyword with no findings adds nothing, so a fully matching keyword does not
                // appear in the list.
                if (keywordResults.Any())
                {
                    keywordResultModels.Add(new SeoCheckKeywordResultModel
                    {
                        Keyword = keyword,
                        Results = keywordResults.ToArray(),
                    });
                }

                // This runs on every pass of the loop and replaces KeywordsResults each time, so
                // the value left after the last keyword is the final one: a single OK entry if no
                // keyword had findings, otherwise the list of keywords that did.
                if (keywordResultModels.None())
                {
                    results.KeywordsResults = new[]
                    {
                        new SeoCheckKeywordResultModel
                        {
                            Keyword = null,
                            Results = new[]
                            {
                                new SeoCheckDetailsResultModel
                                {
                                    Type = SeoCheckMessageType.Success,
                                    Message = "OK",
                                    FixAction = SeoCheckFixItAction.None,
                                }
                            }
                        }
                    };
                }
                else
                {
                    results.KeywordsResults = keywordResultModels.ToArray();
                }
            }
        }
    }
}
