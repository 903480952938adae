/*
 * Finds project records that match a search query and collects them as hits, covering pages,
 * articles, attributes and assets. Each Add*SearchHits method turns every record into a list of
 * named field values and passes it, together with the normalized query and its terms, to
 * AddSearchHitIfMatching. CreateSearchMatch does the per-field check. It strips HTML tags, decodes
 * entities and collapses whitespace. It then accepts the value if it contains the whole query or
 * every term, and builds a snippet around the first hit. The methods share only the hits
 * collection they append to, and the warnings list used by the attribute search.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing.Imaging;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text.Json;
using System.Text.RegularExpressions;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.RuntimeApp;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Returns null when the cleaned value is empty or does not match, so callers get a match only
    /// for fields with visible text. For example, "&lt;b&gt;Red&lt;/b&gt; Car" cleans to "Red Car"
    /// and matches the query "red car".
    /// </summary>
    private static ProjectSearchMatchInfo? CreateSearchMatch(
        string field,
        string value,
        string normalizedQuery,
        IReadOnlyList<string> terms)
    {
        string cleanValue = CleanSearchValue(value);
        // A null, blank or tag-only value cleans to an empty string and is rejected here before
        // any matching.
        if (cleanValue.Length <= 0 || !SearchTextMatches(cleanValue, normalizedQuery, terms))
        {
            return null;
        }

        return new ProjectSearchMatchInfo(field, CreateSearchSnippet(cleanValue, normalizedQuery, terms));
    }

    private static bool SearchTextMatches(
        string cleanValue,
        string normalizedQuery,
        IReadOnlyList<string> terms)
    {
        string lowerValue = cleanValue.ToLowerInvariant();
        string lowerNormalizedQuery = normalizedQuery.ToLowerInvariant();
        // Matching is ordinal on lowercased text, but the terms themselves are not lowercased
        // here, so terms only match if they arrive in lowercase. If the terms list is empty, All
        // returns true, so any non-empty value matches.
        return lowerValue.Contains(lowerNormalizedQuery, StringComparison.Ordinal)
            || terms.All(term => lowerValue.Contains(term, StringComparison.Ordinal));
    }

    private static string CleanSearchValue(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return string.Empty;
        }

        // Tags are replaced with a space rather than removed, so "a<br>b" becomes "a b" instead of
        // merging into "ab".
        string withoutTags = Regex.Replace(value, @"<[^>]+>", " ");
        // Decoding comes after tag removal, so an encoded "&lt;b&gt;" is kept as literal text
        // instead of being stripped as a tag.
        string decoded = WebUtility.HtmlDecode(withoutTags);
        // Collapses runs of whitespace, including the spaces left by removed tags, into single
        // spaces and trims the ends.
        return Regex.Replace(decoded, @"\s+", " ").Trim();
    }

    private static string CreateSearchSnippet(
        string cleanValue,
        string normalizedQuery,
        IReadOnlyList<string> terms)
    {
        // Values of up to 220 characters are returned whole. Longer values are cut to a
        // 220-character window that starts up to 80 characters before the first hit.
        const int snippetLength = 220;
        if (cleanValue.Length <= snippetLength)
        {
            return cleanValue;
        }

        string lowerValue = cleanValue.ToLowerInvariant();
        string lowerNormalizedQuery = normalizedQuery.ToLowerInvariant();
        // The whole query is located first. Only if it is absent does the snippet centre on the
        // earliest term that occurs.
        int index = lowerValue.IndexOf(lowerNormalizedQuery, StringComparison.Ordinal);
        if (index < 0)
        {
            // DefaultIfEmpty(0) keeps Min from throwing when no term is found, so the window then
            // starts at the beginning of the value.
            index = terms
                .Select(term => lowerValue.IndexOf(term, StringComparison.Ordinal))
                .Where(termIndex => termIndex >= 0)
                .DefaultIfEmpty(0)
                .Min();
        }

        // Worked example for a 500-character value. A hit at 300 gives start 220 and length 220,
        // with ellipses on both sides. A hit at 40 gives start 0 and no leading ellipsis. A hit at
        // 450 gives start 370 and length 130, with no trailing ellipsis.
        int start = Math.Max(0, index - 80);
        int length = Math.Min(snippetLength, cleanValue.Length - start);
        // Trim removes a space left at a cut edge before the ellipsis markers are added.
        string snippet = cleanValue.Substring(start, length).Trim();
        if (start > 0)
        {
            snippet = "..." + snippet;
        }
        if (start + length < cleanValue.Length)
        {
            snippet += "...";
        }

        return snippet;
    }

    /// <summary>
    /// Pages are searched in the order given, without filtering. The display title falls back from
    /// TitleOrName to Name.
    /// </summary>
    private static void AddPageSearchHits(
        ICollection<ProjectSearchHitInfo> hits,
        IEnumerable<WebPage> pages,
        string normalizedQuery,
        IReadOnlyList<string> terms)
    {
        foreach (WebPage page in pages)
        {
            // MetaKeywords is joined with spaces so the terms can match across keywords. A null
            // array becomes an empty string, which never matches.
            AddSearchHitIfMatching(
                hits,
                "pages",
                "page",
                page.ID,
                null,
                page.TitleOrName ?? page.Name,
                page.ObjectID,
                page.ID,
                page.TitleOrName ?? page.Name,
                null,
                null,
                null,
                null,
                null,
                null,
                "zp_page_seo_get",
                new (string Field, string Value)[]
                {
                    ("name", page.Name),
                    ("title", page.Title),
                    ("title_or_name", page.TitleOrName),
                    ("description", page.Description),
                    ("seo_keywords", page.SeoKeywords),
                    ("meta_keywords", string.Join(" ", page.MetaKeywords ?? Array.Empty<string>())),
                    ("file_name", page.FileName),
                    ("file_type", page.FileType),
                    ("folder_name", page.FolderName),
                    ("target_url", page.TargetUrl),
                    ("object_id", page.ObjectID),
                    ("language_code", page.Language2)
                },
                normalizedQuery,
                terms);
        }
    }

    private static void AddArticleSearchHits(
        ICollection<ProjectSearchHitInfo> hits,
        WebProject project,
        IEnumerable<WebPage> pages,
        string normalizedQuery,
        IReadOnlyList<string> terms)
    {
        // Project folders are skipped, so only ordinary pages contribute articles.
        foreach (WebPage page in pages.Where(page => !page.IsProjectFolder))
        {
            // Active and non-active articles are both searched. Ordering by position and then ID
            // keeps the hit order stable even when positions tie.
            IEnumerable<WebArticle> articles = project.PageManager
                .GetArticles(page, PageActiveMode.ActiveAndNonActive)
                .OrderBy(article => article.OrderPosition)
                .ThenBy(article => article.ID);

            foreach (WebArticle article in articles)
            {
                List<(string Field, string Value)> searchableValues =
                [
                    ("name", article.Name),
                    ("style_name", article.StyleName),
                    ("editor_type", article.EditorType.ToString()),
                    ("item_template_name", article.ItemTemplateName),
                    ("area_name", article.AreaName),
                    ("object_id", article.ObjectID)
                ];
                // Field values are prefixed so a match names its source, such as
                // "field_values.Headline", instead of clashing with the fixed fields above.
                searchableValues.AddRange(GetArticleFieldValues(article)
                    .Select(value => ("field_values." + value.Name, value.Value)));

                AddSearchHitIfMatching(
                    hits,
                    "articles",
                    "article",
                    article.ID,
                    null,
                    article.Name,
                    article.ObjectID,
                    page.ID,
                    page.TitleOrName ?? page.Name,
                    article.ID,
                    article.Name,
                    null,
                    null,
                    null,
                    null,
                    "zp_article_values_get",
                    searchableValues,
                    normalizedQuery,
                    terms);
            }
        }
    }

    private static void AddAttributeSearchHits(
        ICollection<ProjectSearchHitInfo> hits,
        WebProject project,
        IReadOnlyDictionary<int, WebPage> pagesById,
        string normalizedQuery,
        IReadOnlyList<string> terms,
        ICollection<string> warnings)
    {
        IReadOnlyList<WebAttribute> attributes;
        try
        {
            // The first attempt passes true as the last argument. If it throws, the exception
            // message is added to warnings and the list is loaded again with false. The warning
            // text says template attributes were skipped. The retry is not guarded, so a second
            // failure propagates to the caller.
            attributes = GetAttributesForList(project, AutomationAttributeListScope.All, null, true);
        }
        catch (Exception ex)
        {
            warnings.Add("Template-Attribute wurden bei der Suche übersprungen: " + ex.Message);
            attributes = GetAttributesForList(project, AutomationAttributeListScope.All, null, false);
        }

        // Attributes are ordered by page ID and then by name, ignoring case, to give a stable hit
        // order.
        foreach (WebAttribute attribute in attributes.OrderBy(attribute => attribute.PageID).ThenBy(attribute => attribute.Name, StringComparer.OrdinalIgnoreCase))
        {
            // When no page is found, page stays null, so the page title passed below is null. A
            // PageID of zero or less is passed as null.
            pagesById.TryGetValue(attribute.PageID, out WebPage? page);
            // The display name falls back from UINameIntelligent to UIName to Name. The operation
            // name string depends on whether the attribute is a template attribute.
            AddSearchHitIfMatching(
                hits,
                "attributes",
                "attribute",
                attribute.ID,
                attribute.Name,
                attribute.UINameIntelligent ?? attribute.UIName ?? attribute.Name,
                null,
                attribute.PageID <= 0 ? null : attribute.PageID,
                page?.TitleOrName ?? page?.Name,
                null,
                null,
                null,
                null,
                null,
                null,
                attribute.IsTemplateAttribute ? "zp_page_effective_attributes_get" : "zp_attributes_list",
                new (string Field, string Value)[]
                {
                    ("name", attribute.Name),
                    ("ui_name", attribute.UIName),
                    ("ui_name_intelligent", attribute.UINameIntelligent),
                    ("category_name", attribute.CategoryName),
                    ("value", attribute.Value),
                    ("source", GetAttributeListSource(attribute)),
                    ("mode", attribute.Mode.ToString())
                },
                normalizedQuery,
                terms);
        }
    }

    /// <summary>
    /// Image assets come first and file assets second, each ordered by ID, and both are mapped to
    /// AssetInfo. The sequence is lazy, so the asset manager is queried when the loop starts.
    /// </summary>
    private static void AddAssetSearchHits(
        ICollection<ProjectSearchHitInfo> hits,
        WebProject project,
        string normalizedQuery,
        IReadOnlyList<string> terms)
    {
        IEnumerable<AssetInfo> assetInfos = project.AssetManager.GetAllImageAssets()
            .OrderBy(asset => asset.ID)
            .Select(ToAssetInfo)
            .Concat(project.AssetManager.GetAllFileAssets()
                .OrderBy(asset => asset.ID)
                .Select(ToAssetInfo));

        foreach (AssetInfo asset in assetInfos)
        {
            // The display name falls back from Name to SourceFileName to VisualOutputFileName. The
            // asset's type and ID are also passed in their own argument slots.
            AddSearchHitIfMatching(
                hits,
                "assets",
                "asset",
                asset.Id,
                null,
                asset.Name ?? asset.SourceFileName ?? asset.VisualOutputFileName,
                asset.ObjectId,
                null,
                null,
                null,
                null,
                asset.Type,
                asset.Id,
                null,
                null,
                "zp_asset_usages_get",
                new (string Field, string Value)[]
                {
                    ("name", asset.Name),
                    ("category_name", asset.CategoryName),
                    ("source_file_name", asset.SourceFileName),
                    ("visual_output_file_name", asset.VisualOutputFileName),
                    ("object_id", asset.ObjectId),
                    ("type", asset.Type)
                },
                normalizedQuery,
                terms);
        }
    }
}
