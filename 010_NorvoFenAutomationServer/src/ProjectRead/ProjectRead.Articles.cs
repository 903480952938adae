/*
 * Provides the article operations of the project service: copying an article into a paragraph
 * column, deleting an article, and listing article styles with their field definitions and editor
 * guidance. Each public method runs its work inside OpenProject, in write mode for the two
 * mutations and read mode for the listing, and builds its result from discovery metadata, project
 * info and page info. The copy and delete paths store their changes first and then mark the
 * affected page dirty, and the returned refresh info is placed in the mutation record. Style
 * listing maps each style through ToArticleStyleInfo, where the editor type drives three parallel
 * switches for model kind, guidance text and recommended tools.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.StyleCompatibilityAdapters;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>Copies one article/content block into a target paragraph column.</summary>
    public ArticleMutationResult CopyArticle(
        string projectPath,
        int articleId,
        int paragraphColumnId,
        int? position = null,
        bool asSymlink = false)
    {
        // All lookups and the style check run before CopyAndStoreDeepIncludingAssets, so an
        // unknown id, a non-normal page, a negative position or a disallowed style throws before
        // any clone is created.
        return OpenProject(projectPath, ReadOnlyMode.Write, (project, resolvedProjectPath) =>
        {
            // The pattern matches only a non-null negative value: -1 throws here, 0 is accepted,
            // and null falls through to GetNextArticlePosition below.
            if (position is < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(position), position, "Die Artikelposition darf nicht negativ sein.");
            }

            WebArticle sourceArticle = GetArticle(project, articleId, nameof(articleId));
            WebParagraphColumn targetParagraphColumn = GetParagraphColumn(project, paragraphColumnId, nameof(paragraphColumnId));
            // The page comes from the target column's PageID rather than from the source article,
            // so the copy is validated and refreshed against the destination page; the lookup is
            // labelled with paragraphColumnId because that argument led to it.
            WebPage page = GetNormalPage(project, targetParagraphColumn.PageID, nameof(paragraphColumnId));
            // The source style is checked against the target column's area, with a null area name
            // passed as an empty string.
            EnsureArticleStyleAllowed(project, page, targetParagraphColumn.AreaName ?? string.Empty, sourceArticle.StyleName);

            // This single store-information object is shared by the deep copy, the Store call and
            // KeepArticleOrder.
            var storeInfo = CreateStoreInformation();
            // An explicit position is used as given, with no upper bound; siblings at or after it
            // move down once the copy is stored.
            int targetPosition = position ?? GetNextArticlePosition(targetParagraphColumn);
            // The clone starts as an empty article bound to the same project, and the deep copy
            // fills it from the source, forwarding asSymlink unchanged.
            WebArticle clonedArticle = new WebArticle(project);
            ArticleCloneController.CopyAndStoreDeepIncludingAssets(clonedArticle, sourceArticle, page, targetParagraphColumn, storeInfo, asSymlink);
            // The placement fields are set after the deep copy, so the clone ends up in the target
            // column's page, container, paragraph, column and area whatever the copy assigned.
            clonedArticle.PageID = targetParagraphColumn.PageID;
            clonedArticle.ContainerID = targetParagraphColumn.ContainerID;
            clonedArticle.ParagraphID = targetParagraphColumn.ParagraphID;
            clonedArticle.ParagraphColumnID = targetParagraphColumn.ID;
            clonedArticle.AreaName = targetParagraphColumn.AreaName;
            clonedArticle.OrderPosition = targetPosition;
            // The clone is stored with its target position before KeepArticleOrder works on the
            // target column.
            clonedArticle.Store(storeInfo);
            KeepArticleOrder(targetParagraphColumn, clonedArticle, storeInfo);

            // The only warning produced is the symlink notice; a normal copy reports an empty
            // warning array.
            string[] warnings = asSymlink
                ? ["Der Artikel wurde als Symlink-Verknüpfung kopiert."]
                : [];

            // The page is marked dirty only after the clone and the reordering have been stored.
            AutomationMutationRefreshInfo refresh = MarkPageDirtyForAutomation(project, page, "Artikel wurde per AutomationServer kopiert.");

            // The result reports the newly created clone, not the source article, together with
            // the destination page.
            return new ArticleMutationResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_article_copy",
                    "The requested article was copied to the target paragraph column.",
                    new[]
                    {
                        "Call zp_page_content_structure_get to refresh the target page's layout structure.",
                        "Call zp_page_articles_list to refresh the flat target page article order.",
                        "Call zp_article_values_get when copied field values should be inspected."
                    },
                    new[] { "zp_page_content_structure_get", "zp_page_articles_list", "zp_article_values_get", "zp_article_move", "zp_article_delete", "zp_usage_guide" },
                    new[]
                    {
                        "The tool validates the source article style against the target page area.",
                        "Same-project copies keep shared asset references, following the existing runtime clone behavior.",
                        "Sibling articles at or after the position move down by one."
                    }),
                new AutomationMutationInfo(
                    "copy_article",
                    true,
                    new[] { "Article" },
                    warnings,
                    refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                ToArticleInfo(clonedArticle));
        });
    }

    /// <summary>Deletes one article/content block from its page.</summary>
    public ArticleMutationResult DeleteArticle(string projectPath, int articleId)
    {
        // Deletion needs write access, so the project is opened in write mode.
        return OpenProject(projectPath, ReadOnlyMode.Write, (project, resolvedProjectPath) =>
        {
            WebArticle article = GetArticle(project, articleId, nameof(articleId));
            // The page is resolved from the article before deletion, while its PageID can still be
            // read.
            WebPage page = GetNormalPage(project, article.PageID, nameof(articleId));
            // The article is converted to info before Delete so the result can still describe it;
            // the Article member is then returned as null.
            ArticleInfo deletedArticle = ToArticleInfo(article);

            // A fresh store-information object is created for the deletion.
            article.Delete(CreateStoreInformation());
            // The dirty mark targets the page resolved before deletion.
            AutomationMutationRefreshInfo refresh = MarkPageDirtyForAutomation(project, page, "Artikel wurde per AutomationServer gelöscht.");

            return new ArticleMutationResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_article_delete",
                    "The requested article was deleted. The deleted article is returned for audit context; article is null because the object no longer exists.",
                    new[]
                    {
                        "Call zp_page_articles_list to refresh the page's article list.",
                        "Call zp_project_info if you only need updated counts."
                    },
                    new[] { "zp_page_articles_list", "zp_project_info", "zp_usage_guide" },
                    new[]
                    {
                        "Deletion is permanent in this automation layer and does not move the article into the UI recycler.",
                    }),
                Mutation: new AutomationMutationInfo(
                    "delete_article",
                    true,
                    new[] { "Article" },
                    Array.Empty<string>(),
                    refresh),
                Project: BuildProjectInfo(project, resolvedProjectPath),
                Page: ToPageInfo(page),
                Article: null,
                DeletedArticle: deletedArticle);
        });
    }

    /// <summary>Lists article styles available for a page/area or across the whole project.</summary>
    public ArticleStylesListResult ListArticleStyles(
        string projectPath,
        int? pageId = null,
        string? areaName = null,
        bool includeDeprecated = false,
        bool includeGuiOnlyFields = false,
        bool includeFields = true)
    {
        // Listing only reads, so the project is opened in read mode.
        return OpenProject(projectPath, ReadOnlyMode.Read, (project, resolvedProjectPath) =>
        {
            WebPage? page = null;
            string? resolvedAreaName = null;
            IReadOnlySet<string>? validStyleNames = null;
            // Filtering happens only when both pageId and a non-blank areaName are given; pageId
            // alone only resolves the page for the result, and areaName without pageId is ignored.
            if (pageId is not null)
            {
                page = GetNormalPage(project, pageId.Value, nameof(pageId));
                if (!string.IsNullOrWhiteSpace(areaName))
                {
                    // The resolved name, not the caller's raw areaName, is what is filtered on and
                    // returned in the result.
                    resolvedAreaName = ResolveAreaName(page, areaName);
                    // When the area accepts all styles, validStyleNames stays null and no name
                    // filter is applied; otherwise blank names are dropped and the set compares
                    // names case-insensitively.
                    if (!AreaAcceptsAllArticleStyles(GetPageTemplateAreaInfosOrEmpty(page), resolvedAreaName))
                    {
                        validStyleNames = project.PageManager
                            .GetValidArticleStyleNames(page, resolvedAreaName, includeDeprecated)
                            .Where(name => !string.IsNullOrWhiteSpace(name))
                            .ToHashSet(StringComparer.OrdinalIgnoreCase);
                    }
                }
            }

            // Null styles are dropped, deprecated ones are kept only when includeDeprecated is
            // set, and when a name set exists a style with a null Name is excluded. Sorting is
            // case-insensitive on UINameIntelligent, so "absatz" comes before "Bild".
            var styles = project.StyleManager.GetAllArticleStyles(false, LegacyInMemoryAdapterBehavior.Skip)
                .Where(style => style is not null)
                .Where(style => includeDeprecated || !style.IsDeprecated)
                .Where(style => validStyleNames is null || (style.Name is not null && validStyleNames.Contains(style.Name)))
                .OrderBy(style => style.UINameIntelligent, StringComparer.OrdinalIgnoreCase)
                .Select(style => ToArticleStyleInfo(style, includeGuiOnlyFields, includeFields))
                .ToList();

            // The count is taken from the materialized list, so it always equals the number of
            // styles returned.
            return new ArticleStylesListResult(
                AutomationServerDiscovery.CreateMetadata(
                    "zp_article_styles_list",
                    "Use this result to discover article style names, editor types, item templates, and writable field definitions before creating or editing articles.",
                    new[]
                    {
                        "Use style.name as styleName for zp_article_create.",
                        "Use semantic_model_kind and semantic_guidance to decide whether zp_article_widget_model_get/update is preferred over raw FieldValues.",
                        "Use field_definitions names as field keys for zp_article_values_update only when no semantic widget model fits.",
                        "Pass pageId and areaName to filter to styles valid for one concrete article area."
                    },
                    new[]
                    {
                        "zp_page_areas_list",
                        "zp_article_create",
                        "zp_article_widget_model_get",
                        "zp_article_values_update",
                        "zp_project_content_quality_audit",
                        "zp_usage_guide"
                    },
                    new[]
                    {
                        "Legacy in-memory compatibility adapters are intentionally not run by this discovery tool, so it stays fast and side-effect free.",
                        "Specialized widget behavior is summarized for agent guidance, but zp_article_widget_model_get remains the authoritative semantic read for one concrete article."
                    },
                    true),
                BuildProjectInfo(project, resolvedProjectPath),
                page is null ? null : ToPageInfo(page),
                resolvedAreaName,
                styles.Count,
                styles);
        });
    }

    /// <summary>
    /// When the article has no style, the null-conditional chain yields null and an empty list is
    /// returned. Unnamed fields are skipped, but GUI-only fields are kept, unlike in
    /// ToArticleStyleInfo.
    /// </summary>
    private static IReadOnlyList<ArticleFieldDefinitionInfo> GetArticleFieldDefinitions(WebArticle article)
    {
        WebArticleStyle? style = article.GetStyle();
        return style?.GetFieldDefinitionsAllFlat()
            .Where(field => !string.IsNullOrEmpty(field.Name))
            .Select(ToArticleFieldDefinitionInfo)
            .ToList() ?? new List<ArticleFieldDefinitionInfo>();
    }

    /// <summary>
    /// List values are joined with newlines, so ["a", "b"] becomes "a\nb" and an empty list becomes
    /// an empty string.
    /// </summary>
    private static ArticleFieldDefinitionInfo ToArticleFieldDefinitionInfo(WebStyleFieldDefinitionBase field)
    {
        return new ArticleFieldDefinitionInfo(
            field.Name,
            field.Label,
            field.DisplayName,
            field.TypeAsString,
            field.TypeJsonNameAsString,
            field.IsRequired,
            field.IsHtmlFieldType,
            field.IsForGuiOnly,
            field.IncludeInSearchIndex,
            field.PlaceholderText,
            string.Join("\n", field.ListValues));
    }

    /// <summary>
    /// With includeFields false, no field definitions are read and the field count is 0; otherwise
    /// unnamed fields are dropped and GUI-only fields are kept only when includeGuiOnlyFields is
    /// set.
    /// </summary>
    private static ArticleStyleInfo ToArticleStyleInfo(WebArticleStyle style, bool includeGuiOnlyFields, bool includeFields)
    {
        var fields = includeFields
            ? style.GetFieldDefinitionsAllFlat()
                .Where(field => !string.IsNullOrEmpty(field.Name))
                .Where(field => includeGuiOnlyFields || !field.IsForGuiOnly)
                .Select(ToArticleFieldDefinitionInfo)
                .ToList()
            : new List<ArticleFieldDefinitionInfo>();

        // Item templates are projected to their UI name, file name without extension, required
        // page file type and read path, while editor type feeds the three semantic helpers below.
        return new ArticleStyleInfo(
            style.Name,
            style.UIName,
            style.UINameIntelligent,
            style.EditorType.ToString(),
            style.RootCategoryInternalName,
            style.ChildCategoryInternalName,
            style.IsDeprecated,
            style.IncludeInSearchIndex,
            style.IncludeArticleInRssFeed,
            style.AlwaysBuildPage,
            style.CanEntail,
            style.AllowedAreaNames,
            style.DefaultItemTemplateName,
            style.ItemTemplates.Select(itemTemplate => new ArticleStyleItemTemplateInfo(
                itemTemplate.UIName,
                itemTemplate.FileNameNoExt,
                itemTemplate.RequiredPageFileType,
                itemTemplate.ReadFromFilePath)).ToList(),
            GetArticleStyleSemanticModelKind(style.EditorType),
            GetArticleStyleSemanticGuidance(style.EditorType, style.AllowedAreaNames),
            GetArticleStyleRecommendedTools(style.EditorType),
            fields.Count,
            fields);
    }

    /// <summary>
    /// StandardDefinedFields and the grouped editor types all map to "field_form"; any editor type
    /// not listed falls back to "raw_unsupported".
    /// </summary>
    private static string GetArticleStyleSemanticModelKind(ArticleEditorType editorType)
    {
        return editorType switch
        {
            ArticleEditorType.SingleImage => "single_image",
            ArticleEditorType.MultipleImages => "image_album",
            ArticleEditorType.SlidingPageHeader => "sliding_page_header",
            ArticleEditorType.TabbedWidget => "tabs",
            ArticleEditorType.Form => "html_form",
            ArticleEditorType.StandardDefinedFields => "field_form",
            ArticleEditorType.ArticleHeadline or ArticleEditorType.StandardSummarizingDescription or ArticleEditorType.News or ArticleEditorType.NewsReference or ArticleEditorType.Empty or ArticleEditorType.WidgetForcedCenter or ArticleEditorType.Embed or ArticleEditorType.WidgetFixedWidth or ArticleEditorType.FloatingDiv => "field_form",
            _ => "raw_unsupported"
        };
    }

    /// <summary>
    /// The Header check compares case-insensitively, so an allowed area "header" also counts, and
    /// it affects only the first SlidingPageHeader line.
    /// </summary>
    private static IReadOnlyList<string> GetArticleStyleSemanticGuidance(ArticleEditorType editorType, IReadOnlyList<string> allowedAreaNames)
    {
        bool allowsHeader = allowedAreaNames.Any(area => string.Equals(area, "Header", StringComparison.OrdinalIgnoreCase));
        // The case groups match GetArticleStyleSemanticModelKind, so every type reported as
        // "field_form" gets the field_form guidance and every unlisted type gets the raw fallback
        // text.
        return editorType switch
        {
            ArticleEditorType.SingleImage => new[]
            {
                "Use this style for one normal content image instead of embedding img HTML in a text field.",
                "After creating or identifying an article, use zp_article_widget_model_get/update to set image_oid, lightbox, click URL, and target fields."
            },
            ArticleEditorType.MultipleImages => new[]
            {
                "Use this style for multiple related images instead of repeated img HTML fragments.",
                "After creating or identifying an article, use zp_article_widget_model_get/update to set album_oid and gallery/slideshow options."
            },
            ArticleEditorType.SlidingPageHeader => new[]
            {
                allowsHeader
                    ? "This is the preferred semantic style for Header-area image/text slides."
                    : "This is a semantic header/sliding widget; verify the target area with zp_page_areas_list before using it as page-header content.",
                "Use title_level carefully. Normal page content often should not add a second H1.",
                "Use zp_article_widget_model_get/update for slide images, titles, descriptions, and timing fields."
            },
            ArticleEditorType.TabbedWidget => new[]
            {
                "Use zp_article_widget_model_get/update for tab titles and tab content instead of editing compound raw fields manually."
            },
            ArticleEditorType.Form => new[]
            {
                "Use zp_article_widget_model_get/update for form action, success/error pages, and form elements instead of editing compound raw fields manually."
            },
            ArticleEditorType.ArticleHeadline or ArticleEditorType.StandardSummarizingDescription or ArticleEditorType.StandardDefinedFields or ArticleEditorType.News or ArticleEditorType.NewsReference or ArticleEditorType.Empty or ArticleEditorType.WidgetForcedCenter or ArticleEditorType.Embed or ArticleEditorType.WidgetFixedWidth or ArticleEditorType.FloatingDiv => new[]
            {
                "This style is modeled as field_form when field definitions are available. Prefer zp_article_widget_model_get/update for supported semantic fields, otherwise use raw article values deliberately.",
                "Avoid direct img HTML and unexpected H1 elements unless project-local instructions require them."
            },
            _ => new[]
            {
                "No semantic model is currently known for this editor type. Use zp_article_values_get/update as a raw fallback and validate generated output afterwards."
            }
        };
    }

    /// <summary>
    /// The five specialized widget types point to the widget model tools and preview, the
    /// field_form types point to widget reading, raw values and the quality audit, and every other
    /// type gets the raw value tools plus preview.
    /// </summary>
    private static IReadOnlyList<string> GetArticleStyleRecommendedTools(ArticleEditorType editorType)
    {
        return editorType switch
        {
            ArticleEditorType.SingleImage or ArticleEditorType.SlidingPageHeader or ArticleEditorType.MultipleImages or ArticleEditorType.TabbedWidget or ArticleEditorType.Form => new[]
            {
                "zp_article_widget_model_get",
                "zp_article_widget_model_update",
                "zp_preview_smoke"
            },
            ArticleEditorType.StandardDefinedFields or ArticleEditorType.ArticleHeadline or ArticleEditorType.StandardSummarizingDescription or ArticleEditorType.News or ArticleEditorType.NewsReference or ArticleEditorType.Empty or ArticleEditorType.WidgetForcedCenter or ArticleEditorType.Embed or ArticleEditorType.WidgetFixedWidth or ArticleEditorType.FloatingDiv => new[]
            {
                "zp_article_widget_model_get",
                "zp_article_values_get",
                "zp_article_values_update",
                "zp_project_content_quality_audit"
            },
            _ => new[]
            {
                "zp_article_values_get",
                "zp_article_values_update",
                "zp_preview_smoke"
            }
        };
    }
}
