/*
 * Applies automation edits to articles and to the container, paragraph and paragraph-column layout
 * of a project. Each public method runs its work inside OpenProject in exclusive edit mode,
 * resolves the target entities, changes them, and persists them with a StoreInformation from
 * CreateStoreInformation. It then marks the affected pages dirty and returns a result bundling
 * tool metadata, an AutomationMutationInfo, project info, page info and element details. The
 * update and reorder methods collect change messages in a list, and only a non-empty list leads to
 * validation, storing or a page refresh. The create, delete and copy methods always report a
 * change. EnsureContainerChildrenHierarchy is a private helper that pulls every paragraph of a
 * container onto the container's page and area.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
    /// <summary>
    /// Walks the paragraphs the container manager lists for the container and copies the
    /// container's PageID and AreaName onto any paragraph that differs. It stores each such
    /// paragraph and then lets ParagraphSanityController.EnsureHierachy correct its hierarchy. The
    /// result is true if any paragraph was stored here or the sanity controller reported a change.
    /// For example, a container moved from page 7 to page 9 whose paragraph still says page 7 gets
    /// that paragraph rewritten to page 9 and stored, and the method returns true.
    /// </summary>
    private static bool EnsureContainerChildrenHierarchy(WebProject project, WebContainer container, StoreInformation storeInformation)
    {
        // Accumulates over all paragraphs, so one changed paragraph makes the whole call return
        // true; with no paragraphs the method returns false.
        var changed = false;
        foreach (var paragraph in project.ContainerManager.GetParagraphsForContainer(container.ID))
        {
            // A per-paragraph flag, so Store runs at most once per paragraph even when both PageID
            // and AreaName differ.
            var paragraphChanged = false;
            if (paragraph.PageID != container.PageID)
            {
                paragraph.PageID = container.PageID;
                paragraphChanged = true;
            }

            if (paragraph.AreaName != container.AreaName)
            {
                paragraph.AreaName = container.AreaName;
                paragraphChanged = true;
            }

            // Storing happens before the sanity check, so EnsureHierachy sees the corrected page
            // and area.
            if (paragraphChanged)
            {
                paragraph.Store(storeInformation);
                changed = true;
            }

            // Runs for every paragraph, including those whose page and area already matched, so
            // hierarchy corrections are not limited to paragraphs changed above.
            if (ParagraphSanityController.EnsureHierachy(storeInformation, paragraph))
            {
                changed = true;
            }
        }

        return changed;
    }

    /// <summary>
    /// Sets and removes raw article field values in one exclusive-edit session and returns the
    /// article's field definitions and values afterwards. A value is written only when the field is
    /// missing or differs under ordinal comparison. Repeating a call with identical values
    /// therefore records no change, skips validation and storing, and triggers no page refresh.
    /// </summary>
    public ArticleValuesMutationResult UpdateArticleValues(string projectPath, int articleId, Dictionary<string, string>? values = null, string[]? removeFieldNames = null, bool allowUnknownFields = true)
    {
        // All work happens in the callback, which receives the opened project and the resolved
        // project path; the callback's result object is what this method returns.
        return OpenProject(projectPath, ReadOnlyMode.ExclusiveEditMode, (WebProject project, string resolvedProjectPath) =>
        {
            // The article and its page are both looked up under the name articleId, so a failure
            // to resolve the article's page is reported against articleId.
            var article = GetArticle(project, articleId, nameof(articleId));
            var page = GetNormalPage(project, article.PageID, nameof(articleId));
            // Human-readable change messages; their count alone decides whether the article is
            // validated and stored and whether the page is marked dirty.
            var changes = new List<string>();

            if (values is not null)
            {
                foreach (var kvp in values)
                {
                    // Keys are normalized before lookup and writing, so two keys that normalize to
                    // the same name write in enumeration order and the later value remains; the
                    // duplicate message is collapsed later by Distinct.
                    var fieldName = NormalizeRequiredIdentifier(kvp.Key, nameof(values), "FieldName");
                    // With allowUnknownFields false, a field not already present aborts the call
                    // by throwing. Fields handled earlier in the loop have been changed in memory
                    // but not stored by this method, because Store only runs after both loops.
                    if (!allowUnknownFields && !article.RawFieldValues.ContainsKey(fieldName))
                    {
                        throw new InvalidOperationException($"Das Artikelfeld '{fieldName}' existiert nicht in diesem Artikel. Setzen Sie allowUnknownFields=true, wenn ein generisches Artikelfeld angelegt oder überschrieben werden soll.");
                    }

                    // Ordinal comparison is case-sensitive: with Title stored as "abc", a request
                    // of "ABC" counts as a change while "abc" adds nothing. An empty string is
                    // written as a real value.
                    if (!article.RawFieldValues.TryGetValue(fieldName, out var previousValue) || !string.Equals(previousValue, kvp.Value, StringComparison.Ordinal))
                    {
                        article.RawFieldValues[fieldName] = kvp.Value;
                        changes.Add($"Artikelfeld '{fieldName}' gesetzt.");
                    }
                }
            }

            if (removeFieldNames is not null)
            {
                // Null entries in removeFieldNames are skipped before normalization, so they
                // cannot make NormalizeRequiredIdentifier fail.
                foreach (var rawFieldName in removeFieldNames.Where(value => value is not null))
                {
                    var fieldName = NormalizeRequiredIdentifier(rawFieldName, nameof(removeFieldNames), "FieldName");
                    // Each of the three conditions is only true when the field is absent, so in
                    // effect any present field, primary or not, is removed. An absent field is
                    // skipped without an exception or a change message, whatever
                    // allowUnknownFields says.
                    if ((WebArticle.PrimaryFieldNames.Contains(fieldName) && !article.RawFieldValues.ContainsKey(fieldName))
                        || (!allowUnknownFields && !article.RawFieldValues.ContainsKey(fieldName))
                        || !article.RawFieldValues.Remove(fieldName))
                    {
                        continue;
                    }

                    changes.Add($"Artikelfeld '{fieldName}' entfernt.");
                }
            }

            // Validation with true runs before Store, so a validation failure prevents the changed
            // article from being stored here.
            if (changes.Count > 0)
            {
                article.Validate(true);
                article.Store(CreateStoreInformation());
            }

            // The refresh stays null when nothing changed; otherwise the article's page is marked
            // dirty with no extra change messages.
            var refresh = changes.Count > 0
                ? MarkPageDirtyForAutomation(project, page, "Artikelfelder wurden per AutomationServer geändert.", null, false)
                : null;

            // The change list is deduplicated for the report while the changed flag uses the raw
            // count. Counts and lists of field definitions and values come from separate calls to
            // the same helpers on the article as it stands after any store.
            return new ArticleValuesMutationResult(
                NorvoFen.AutomationServer.Mcp.AutomationServerDiscovery.CreateMetadata(
                    CreateArticleServiceUpdateToolName,
                    "The requested article fields were updated. Optional empty strings clear the corresponding article field while omitted fields and removeFieldNames are left unchanged.",
                    new[]
                    {
                        "Call zp_article_get to re-read all article fields.",
                        "Call zp_build_website afterwards when generated output should reflect changed article content."
                    },
                    new[] { CreateArticleServiceGetToolName, CreateArticleServiceListToolName, CreateArticleServiceUpdateToolName, CreateArticleServiceLayoutSettingsUpdateToolName, "zp_build_website", AutomationServerDiscovery.GuideToolName },
                    new[]
                    {
                        "This tool works on the selected article and its current layout context. It does not create, delete, copy, or move articles.",
                        "It does not validate content semantics, trigger builds, or publish."
                    }),
                new AutomationMutationInfo(
                    CreateArticleValuesUpdateOperation,
                    changes.Count > 0,
                    changes.Distinct().ToArray(),
                    Array.Empty<string>(),
                    refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                ToArticleInfo(article),
                GetArticleFieldDefinitions(article).Count,
                GetArticleFieldDefinitions(article),
                GetArticleFieldValues(article).Count,
                GetArticleFieldValues(article));
        });
    }

    /// <summary>
    /// Updates the raw Voyager CSS settings of one article.
    /// </summary>
    /// <param name="projectPath">The Voyager project root or a path below it.</param>
    /// <param name="articleId">Article database ID.</param>
    /// <param name="cssClass">Optional CSS class string. Empty string stores an empty value.</param>
    /// <param name="inlineCss">Optional inline CSS string. Empty string stores an empty value.</param>
    /// <returns>Updated article structure context.</returns>
    public ArticleLayoutSettingsMutationResult UpdateArticleLayoutSettings(string projectPath, int articleId, string? cssClass = null, string? inlineCss = null)
    {
        // Same flow as UpdateArticleValues but for the article's CssClass and InlineCss, with the
        // changes list again deciding whether to validate, store and refresh.
        return OpenProject(projectPath, ReadOnlyMode.ExclusiveEditMode, (WebProject project, string resolvedProjectPath) =>
        {
            var article = GetArticle(project, articleId, nameof(articleId));
            var page = GetNormalPage(project, article.PageID, nameof(articleId));
            var changes = new List<string>();

            // The getter and setter lambdas let the shared helper read and assign article.CssClass
            // under the label CssClass. It is given the changes list, whose count afterwards
            // drives validation, storing and the refresh.
            SetOptionalStringIfChanged(
                changes,
                "CssClass",
                () => article.CssClass,
                value => article.CssClass = value,
                cssClass);

            SetOptionalStringIfChanged(
                changes,
                "InlineCss",
                () => article.InlineCss,
                value => article.InlineCss = value,
                inlineCss);

            // Nothing is stored when neither CSS value was recorded as changed, which keeps calls
            // with both arguments null free of writes.
            if (changes.Count > 0)
            {
                article.Validate(true);
                article.Store(CreateStoreInformation());
            }

            // Refresh is computed after storing, so page dirtiness follows only from persisted CSS
            // changes.
            var refresh = changes.Count > 0
                ? MarkPageDirtyForAutomation(project, page, "Artikel-Layout-Einstellungen wurden per AutomationServer geändert.", null, false)
                : null;

            // The result carries the article's CSS info as read after the update rather than the
            // requested arguments.
            return new ArticleLayoutSettingsMutationResult(
                NorvoFen.AutomationServer.Mcp.AutomationServerDiscovery.CreateMetadata(
                    "zp_article_layout_settings_update",
                    "The requested article-level CSS settings were updated. Omitted optional fields were left unchanged.",
                    new[]
                    {
                        "Call zp_article_layout_settings_get to re-read stored CSS settings.",
                        "Call zp_build_website afterwards when generated output should reflect changed styling metadata."
                    },
                    new[] { "zp_article_layout_settings_get", "zp_page_articles_list", "zp_article_update", "zp_build_website", "zp_usage_guide" },
                    new[]
                    {
                        "Empty string values clear the corresponding DynamicSettings entry. This tool does not validate CSS syntax, build output, or publish."
                    }),
                new AutomationMutationInfo(
                    "update_article_layout_settings",
                    changes.Count > 0,
                    changes.Distinct().ToArray(),
                    Array.Empty<string>(),
                    refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                ToArticleInfo(article),
                GetArticleCssInfo(article));
        });
    }

    /// <summary>
    /// Updates the raw Voyager CSS settings of one container, paragraph, or paragraph column.
    /// </summary>
    /// <param name="projectPath">The Voyager project root or a path below it.</param>
    /// <param name="elementType">Supported values: container, paragraph, paragraph_column.</param>
    /// <param name="elementId">Database ID of the selected element.</param>
    /// <param name="cssClass">Optional CSS class string. Empty string stores an empty value.</param>
    /// <param name="inlineCss">Optional inline CSS string. Empty string stores an empty value.</param>
    /// <returns>Updated page context and current raw CSS settings.</returns>
    public ContentLayoutSettingsMutationResult UpdateContentLayoutSettings(string projectPath, string elementType, int elementId, string? cssClass = null, string? inlineCss = null)
    {
        // Delegates element resolution and CSS assignment to UpdateContentLayoutCss, passing
        // elementType unnormalized. The helper fills the changes list, returns the CSS info for
        // the result, and outputs through page the page that owns the element.
        return OpenProject(projectPath, ReadOnlyMode.ExclusiveEditMode, (WebProject project, string resolvedProjectPath) =>
        {
            var changes = new List<string>();
            // The page comes back through the out parameter and is used both for dirty marking and
            // for the page info in the result.
            var cssInfo = UpdateContentLayoutCss(project, elementType, elementId, cssClass, inlineCss, changes, out var page);

            // No refresh is requested when the helper recorded no change, for example when both
            // CSS arguments are null.
            var refresh = changes.Count > 0
                ? MarkPageDirtyForAutomation(project, page, "Content-Layout-Einstellungen wurden per AutomationServer geändert.", null, false)
                : null;

            return new ContentLayoutSettingsMutationResult(
                NorvoFen.AutomationServer.Mcp.AutomationServerDiscovery.CreateMetadata(
                    "zp_content_layout_settings_update",
                    "The requested content layout CSS settings were updated. Omitted optional fields were left unchanged.",
                    new[]
                    {
                        "Call zp_content_layout_settings_get to re-read stored CSS settings.",
                        "Call zp_page_content_structure_get to refresh the page structure.",
                        "Call zp_build_website afterwards when generated output should reflect changed styling metadata."
                    },
                    new[] { "zp_content_layout_settings_get", "zp_page_content_structure_get", "zp_build_website", "zp_usage_guide" },
                    new[]
                    {
                        "Supported elementType values are container, paragraph, and paragraph_column.",
                        "Empty string values clear the corresponding DynamicSettings entry. This tool does not validate CSS syntax, build output, or publish."
                    }),
                new AutomationMutationInfo(
                    "update_content_layout_settings",
                    changes.Count > 0,
                    changes.Distinct().ToArray(),
                    Array.Empty<string>(),
                    refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                cssInfo);
        });
    }

    /// <summary>
    /// Creates an empty container on a normal page in the resolved area and stores it once. Without
    /// a position it is appended using GetNextContainerPosition for that page and area. An explicit
    /// position is stored as given, and this method does not renumber other containers. The
    /// mutation is always reported as changed, with a fixed field list.
    /// </summary>
    public ContentLayoutElementMutationResult CreateContentContainer(string projectPath, int pageId, string areaName, int? position = null, string? cssClass = null, string? inlineCss = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ExclusiveEditMode, (WebProject project, string resolvedProjectPath) =>
        {
            var page = GetNormalPage(project, pageId, nameof(pageId));
            // The normalized area name is used both for the container and for the next-position
            // lookup, so the default position is counted within the same area the container is
            // stored in.
            var normalizedAreaName = ResolveAreaName(page, areaName);
            var storeInformation = CreateStoreInformation();
            // position ?? next-position only calls GetNextContainerPosition when no position was
            // passed; passing 0 keeps 0.
            var container = new WebContainer(project)
            {
                AreaName = normalizedAreaName,
                OrderPosition = position ?? GetNextContainerPosition(project, page.ID, normalizedAreaName),
                Page = page
            };

            // The container receives whatever NormalizeOptionalCssValue returns, null included,
            // whereas the paragraph creation below coerces null to an empty string.
            container.CssClass = NormalizeOptionalCssValue(cssClass);
            container.InlineCss = NormalizeOptionalCssValue(inlineCss);
            // Store runs after the CSS properties are set, so the container is persisted once with
            // its final values.
            container.Store(storeInformation);

            // The page is marked dirty unconditionally, because creating an element is always a
            // change.
            var refresh = MarkPageDirtyForAutomation(project, page, "Content-Container wurde per AutomationServer erstellt.", null, false);
            return new ContentLayoutElementMutationResult(
                NorvoFen.AutomationServer.Mcp.AutomationServerDiscovery.CreateMetadata(
                    "zp_content_container_create",
                    "A new content container was created on the requested page and area.",
                    new[]
                    {
                        "Call zp_content_paragraph_create to add a paragraph below the container.",
                        "Call zp_page_content_structure_get to refresh the page structure.",
                        "Call zp_build_website afterwards when generated output should include the new structure."
                    },
                    new[] { "zp_page_content_structure_get", "zp_content_paragraph_create", "zp_content_layout_settings_update", "zp_article_create", "zp_build_website", "zp_usage_guide" },
                    new[] { "The created container is empty until paragraphs, columns, and articles are added. CSS syntax is not validated." }),
                new AutomationMutationInfo("create_content_container", true, new[] { "PageID", "AreaName", "OrderPosition", "CssClass", "InlineCss" }, Array.Empty<string>(), refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                ToContentLayoutCssInfo(container));
        });
    }

    /// <summary>
    /// Creates an empty paragraph in an existing container. The paragraph inherits the container's
    /// AreaName and the page resolved from the container's PageID. Without a position it is
    /// appended via GetNextParagraphPosition for that container.
    /// </summary>
    public ContentLayoutElementMutationResult CreateContentParagraph(string projectPath, int containerId, int? position = null, string? cssClass = null, string? inlineCss = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ExclusiveEditMode, (WebProject project, string resolvedProjectPath) =>
        {
            var container = GetContainer(project, containerId, nameof(containerId));
            // The page lookup is reported under containerId, so a container whose page is not a
            // normal page fails as a containerId problem.
            var page = GetNormalPage(project, container.PageID, nameof(containerId));
            var storeInformation = CreateStoreInformation();
            var paragraph = new WebParagraph(project)
            {
                AreaName = container.AreaName,
                OrderPosition = position ?? GetNextParagraphPosition(project, container.ID),
                Page = page,
                Container = container
            };

            // The null coalescing ensures the paragraph's CssClass and InlineCss are never null,
            // even when the argument is omitted or normalizes to null.
            paragraph.CssClass = NormalizeOptionalCssValue(cssClass) ?? string.Empty;
            paragraph.InlineCss = NormalizeOptionalCssValue(inlineCss) ?? string.Empty;
            paragraph.Store(storeInformation);

            var refresh = MarkPageDirtyForAutomation(project, page, "Content-Absatz wurde per AutomationServer erstellt.", null, false);
            return new ContentLayoutElementMutationResult(
                NorvoFen.AutomationServer.Mcp.AutomationServerDiscovery.CreateMetadata(
                    "zp_content_paragraph_create",
                    "A new content paragraph was created inside the requested container.",
                    new[]
                    {
                        "Call zp_content_paragraph_column_create to add a paragraph column.",
                        "Call zp_page_content_structure_get to refresh the page structure.",
                        "Call zp_build_website afterwards when generated output should include the new structure."
                    },
                    new[] { "zp_page_content_structure_get", "zp_content_paragraph_column_create", "zp_content_layout_settings_update", "zp_article_create", "zp_build_website", "zp_usage_guide" },
                    new[] { "The created paragraph is empty until columns and articles are added. CSS syntax is not validated." }),
                new AutomationMutationInfo("create_content_paragraph", true, new[] { "PageID", "ContainerID", "AreaName", "OrderPosition", "CssClass", "InlineCss" }, Array.Empty<string>(), refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                ToContentLayoutCssInfo(paragraph));
        });
    }

    /// <summary>
    /// Creates an empty paragraph column under an existing paragraph, deriving page, container and
    /// area from that paragraph. Without a position it is appended via
    /// GetNextParagraphColumnPosition for the paragraph.
    /// </summary>
    public ContentLayoutElementMutationResult CreateContentParagraphColumn(string projectPath, int paragraphId, int? position = null, string? cssClass = null, string? inlineCss = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ExclusiveEditMode, (WebProject project, string resolvedProjectPath) =>
        {
            var paragraph = GetParagraph(project, paragraphId, nameof(paragraphId));
            var page = GetNormalPage(project, paragraph.PageID, nameof(paragraphId));
            // The container is looked up from the paragraph's ContainerID, and failures are
            // reported under paragraphId, so the column's page, container and paragraph all come
            // from the same parent chain.
            var container = GetContainer(project, paragraph.ContainerID, nameof(paragraphId));
            var storeInformation = CreateStoreInformation();
            // Unlike the container and paragraph creation, the CSS values are set in the
            // initializer, and null results from normalization are kept as null.
            var column = new WebParagraphColumn(project)
            {
                AreaName = paragraph.AreaName,
                OrderPosition = position ?? GetNextParagraphColumnPosition(project, paragraph.ID),
                Page = page,
                Container = container,
                Paragraph = paragraph,
                CssClass = NormalizeOptionalCssValue(cssClass),
                InlineCss = NormalizeOptionalCssValue(inlineCss)
            };

            // A single Store persists the column with all its parent references and CSS values
            // before the page is marked dirty.
            column.Store(storeInformation);
            var refresh = MarkPageDirtyForAutomation(project, page, "Content-Absatzspalte wurde per AutomationServer erstellt.", null, false);

            return new ContentLayoutElementMutationResult(
                NorvoFen.AutomationServer.Mcp.AutomationServerDiscovery.CreateMetadata(
                    "zp_content_paragraph_column_create",
                    "A new content paragraph column was created inside the requested paragraph.",
                    new[]
                    {
                        "Pass the returned paragraph_column_id as paragraphColumnId to zp_article_create.",
                        "Call zp_page_content_structure_get to refresh the page structure.",
                        "Call zp_build_website afterwards when generated output should include the new structure."
                    },
                    new[] { "zp_page_content_structure_get", "zp_article_create", "zp_content_layout_settings_update", "zp_build_website", "zp_usage_guide" },
                    new[] { "The created paragraph column is empty until articles are added. CSS syntax is not validated." }),
                new AutomationMutationInfo("create_content_paragraph_column", true, new[] { "PageID", "ContainerID", "ParagraphID", "AreaName", "OrderPosition", "CssClass", "InlineCss" }, Array.Empty<string>(), refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                ToContentLayoutCssInfo(column));
        });
    }

    /// <summary>
    /// Permanently deletes a container, paragraph or paragraph column after two guards: explicit
    /// confirmation, and permission to delete any contained articles. For paragraphs and columns,
    /// the former parent is then passed to the matching empty-parent check of the runtime deletion
    /// controllers. The CSS info and page are read before deletion, so the result can still
    /// describe the removed element.
    /// </summary>
    public ContentLayoutElementMutationResult DeleteContentLayoutElement(string projectPath, string elementType, int elementId, bool confirmPermanentDelete = false, bool deleteContainedArticles = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.ExclusiveEditMode, (WebProject project, string resolvedProjectPath) =>
        {
            // This guard runs before any lookup or normalization, so without confirmation even an
            // invalid elementType fails with the confirmation error.
            if (!confirmPermanentDelete)
            {
                throw new InvalidOperationException("Content-Layout-Elemente werden nur gelöscht, wenn confirmPermanentDelete=true gesetzt ist.");
            }

            // The normalized type drives the lookup, the article count and the switch. The default
            // branch only runs if normalization yields something else, and it reports the raw
            // elementType.
            var normalizedElementType = NormalizeContentLayoutElementType(elementType, nameof(elementType));
            // Captured before deleting, because afterwards the element can no longer be resolved
            // for its CSS info or owning page.
            var cssInfo = GetContentLayoutCssInfo(project, normalizedElementType, elementId, out var page);
            var articleCount = CountContentLayoutArticles(project, normalizedElementType, elementId);
            // This check throws before anything is deleted; for example, a paragraph holding 3
            // articles with deleteContainedArticles false fails with a message naming 3, and
            // nothing is removed.
            if (articleCount > 0 && !deleteContainedArticles)
            {
                throw new InvalidOperationException($"Das Content-Layout-Element enthält {articleCount} Artikel. Setzen Sie deleteContainedArticles=true, wenn diese Artikel mit gelöscht werden sollen.");
            }

            var changes = new List<string>();
            // The article count is recorded as a message that is passed both to dirty marking and
            // to the result.
            if (articleCount > 0)
            {
                changes.Add($"Es wurden {articleCount} enthaltene Artikel mit gelöscht.");
            }

            var storeInformation = CreateStoreInformation();
            switch (normalizedElementType)
            {
                case "container":
                {
                    GetContainer(project, elementId, nameof(elementId)).Delete(storeInformation);
                    break;
                }
                case "paragraph":
                {
                    var paragraph = GetParagraph(project, elementId, nameof(elementId));
                    // The parent container is read before the paragraph is deleted and then handed
                    // to CheckDeleteEmptyContainer with the same store information, so the parent
                    // is still in hand after Delete.
                    var container = paragraph.Container;
                    paragraph.Delete(storeInformation);
                    ContainerDeletionController.CheckDeleteEmptyContainer(container, storeInformation);
                    break;
                }
                case "paragraph_column":
                {
                    var column = GetParagraphColumn(project, elementId, nameof(elementId));
                    // Same order as for paragraphs: the parent paragraph is kept before the column
                    // is deleted and is then passed to CheckDeleteEmptyParagraph.
                    var paragraph = column.Paragraph;
                    column.Delete(storeInformation);
                    ParagraphDeletionController.CheckDeleteEmptyParagraph(paragraph, storeInformation);
                    break;
                }
                default:
                    throw new ArgumentOutOfRangeException(nameof(elementType), elementType, "elementType muss container, paragraph oder paragraph_column sein.");
            }

            // Unlike the other methods, the change messages are passed as extra messages, so the
            // refresh carries the contained-article note.
            var refresh = MarkPageDirtyForAutomation(project, page, "Content-Layout-Element wurde per AutomationServer gelöscht.", changes, false);
            // The result passes null where the other methods put current element details and
            // appends the pre-deletion cssInfo instead, since the element no longer exists.
            return new ContentLayoutElementMutationResult(
                NorvoFen.AutomationServer.Mcp.AutomationServerDiscovery.CreateMetadata(
                    "zp_content_layout_element_delete",
                    "The requested content layout element was permanently deleted.",
                    new[]
                    {
                        "Call zp_page_content_structure_get to refresh the page structure.",
                        "Call zp_build_website afterwards when generated output should reflect the deletion."
                    },
                    new[] { "zp_page_content_structure_get", "zp_build_website", "zp_usage_guide" },
                    new[]
                    {
                        "Deletion is permanent in this automation layer and does not move content into the UI recycler.",
                        "Elements with contained articles require deleteContainedArticles=true."
                    }),
                new AutomationMutationInfo(
                    "delete_content_layout_element",
                    true,
                    new[] { "ElementType", "ElementId" },
                    changes,
                    refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                null,
                cssInfo);
        });
    }

    /// <summary>
    /// Changes only the numeric OrderPosition of one element within its current parent through
    /// UpdateContentLayoutOrderPosition. The page is marked dirty only if that helper recorded a
    /// change, for example not when the position is already equal. Sibling positions are not
    /// renumbered here.
    /// </summary>
    public ContentLayoutElementMutationResult ReorderContentLayoutElement(string projectPath, string elementType, int elementId, int position)
    {
        return OpenProject(projectPath, ReadOnlyMode.ExclusiveEditMode, (WebProject project, string resolvedProjectPath) =>
        {
            var changes = new List<string>();
            // elementType is passed unnormalized, and the helper outputs the element's page, which
            // is used for both dirty marking and page info.
            var cssInfo = UpdateContentLayoutOrderPosition(project, elementType, elementId, position, changes, out var page);

            var refresh = changes.Count > 0
                ? MarkPageDirtyForAutomation(project, page, "Content-Layout-Element wurde per AutomationServer umsortiert.", null, false)
                : null;

            return new ContentLayoutElementMutationResult(
                NorvoFen.AutomationServer.Mcp.AutomationServerDiscovery.CreateMetadata(
                    "zp_content_layout_element_reorder",
                    "The requested content layout element was reordered inside its current parent.",
                    new[]
                    {
                        "Call zp_page_content_structure_get to refresh the page structure.",
                        "Call zp_build_website afterwards when generated output should reflect the new order."
                    },
                    new[] { "zp_page_content_structure_get", "zp_content_layout_settings_get", "zp_build_website", "zp_usage_guide" },
                    new[]
                    {
                        "This tool only changes the numeric OrderPosition on the selected element. It does not move the element to a different page, area, container, or paragraph.",
                        "Sibling elements are not renumbered automatically."
                    }),
                new AutomationMutationInfo(
                    "reorder_content_layout_element",
                    changes.Count > 0,
                    changes.Distinct().ToArray(),
                    Array.Empty<string>(),
                    refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(page),
                cssInfo);
        });
    }

    /// <summary>
    /// Moves a container, paragraph or paragraph column to a new parent or position through
    /// MoveContentLayout. Both the source page and the target page are marked dirty when anything
    /// changed. Back-link adjustments reported by the helper go into the refresh and the result.
    /// </summary>
    public ContentLayoutElementMutationResult MoveContentLayoutElement(string projectPath, string elementType, int elementId, int? position = null, int? targetPageId = null, string? targetAreaName = null, int? targetContainerId = null, int? targetParagraphId = null)
    {
        return OpenProject(projectPath, ReadOnlyMode.ExclusiveEditMode, (WebProject project, string resolvedProjectPath) =>
        {
            var changes = new List<string>();
            var backLinkChanges = new List<string>();
            var storeInformation = CreateStoreInformation();
            // Called only for its out parameter: the source page must be captured before the move,
            // because afterwards the element reports its target page. The returned CSS info is
            // discarded.
            GetContentLayoutCssInfo(project, elementType, elementId, out var sourcePage);
            // The helper receives the shared store information, fills changes and backLinkChanges,
            // and outputs the page the element ends up on.
            var cssInfo = MoveContentLayout(project, elementType, elementId, position, targetPageId, targetAreaName, targetContainerId, targetParagraphId, changes, backLinkChanges, storeInformation, out var targetPage);

            // Both pages are passed even when they are the same page, for example when a paragraph
            // is moved within one page.
            var refresh = changes.Count > 0
                ? MarkPagesDirtyForAutomation(project, new[] { sourcePage, targetPage }, "Content-Layout-Element wurde per AutomationServer verschoben.", backLinkChanges, false)
                : null;

            // The page info in the result describes the target page, not the source.
            return new ContentLayoutElementMutationResult(
                NorvoFen.AutomationServer.Mcp.AutomationServerDiscovery.CreateMetadata(
                    "zp_content_layout_element_move",
                    "The requested content layout element was moved to the requested parent or reordered inside its current parent.",
                    new[]
                    {
                        "Call zp_page_content_structure_get to refresh the affected page structure.",
                        "Call zp_page_articles_list for affected pages when article placement changed.",
                        "Call zp_build_website afterwards when generated output should reflect the new structure."
                    },
                    new[] { "zp_page_content_structure_get", "zp_page_articles_list", "zp_content_layout_element_reorder", "zp_content_layout_settings_get", "zp_build_website", "zp_usage_guide" },
                    new[]
                    {
                        "Container moves support targetPageId and targetAreaName.",
                        "Paragraph moves support targetContainerId.",
                        "Paragraph-column moves support targetParagraphId.",
                        "The tool validates contained article styles against the target page area, but it does not renumber sibling elements automatically."
                    }),
                new AutomationMutationInfo(
                    "move_content_layout_element",
                    changes.Count > 0,
                    changes.Distinct().ToArray(),
                    backLinkChanges,
                    refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(targetPage),
                cssInfo);
        });
    }

    /// <summary>
    /// Copies a container, paragraph or paragraph column to the requested target parent, optionally
    /// as a symlink, through CopyContentLayout. The mutation is always reported as changed. Only
    /// the target page is marked dirty; unlike the move, no source page is looked up.
    /// </summary>
    public ContentLayoutElementMutationResult CopyContentLayoutElement(string projectPath, string elementType, int elementId, int? position = null, int? targetPageId = null, string? targetAreaName = null, int? targetContainerId = null, int? targetParagraphId = null, bool asSymlink = false)
    {
        return OpenProject(projectPath, ReadOnlyMode.ExclusiveEditMode, (WebProject project, string resolvedProjectPath) =>
        {
            var storeInformation = CreateStoreInformation();
            // The helper outputs the page the copy was placed on, which drives both dirty marking
            // and the page info in the result.
            var cssInfo = CopyContentLayout(project, elementType, elementId, position, targetPageId, targetAreaName, targetContainerId, targetParagraphId, asSymlink, storeInformation, out var targetPage);
            var refresh = MarkPageDirtyForAutomation(project, targetPage, "Content-Layout-Element wurde per AutomationServer kopiert.", null, false);

            // When asSymlink is true, one extra message is added to the mutation info to state
            // that the copy is a symlink; otherwise that list is empty.
            return new ContentLayoutElementMutationResult(
                NorvoFen.AutomationServer.Mcp.AutomationServerDiscovery.CreateMetadata(
                    "zp_content_layout_element_copy",
                    "The requested content layout element was copied to the requested target parent.",
                    new[]
                    {
                        "Call zp_page_content_structure_get to refresh the affected page structure.",
                        "Call zp_page_articles_list for affected pages when copied articles should be inspected.",
                        "Call zp_build_website afterwards when generated output should include the copied content."
                    },
                    new[] { "zp_page_content_structure_get", "zp_page_articles_list", "zp_content_layout_element_move", "zp_content_layout_element_delete", "zp_build_website", "zp_usage_guide" },
                    new[]
                    {
                        "Container copies support targetPageId and targetAreaName.",
                        "Paragraph copies support targetContainerId.",
                        "Paragraph-column copies support targetParagraphId.",
                        "Contained article styles are validated against the target page area.",
                        "Image/file assets are copied only when runtime clone logic requires it; same-project copies keep shared asset references."
                    }),
                new AutomationMutationInfo(
                    "copy_content_layout_element",
                    true,
                    new[] { "ContentLayout" },
                    asSymlink
                        ? new[] { "Die Kopie wurde als Symlink-Verknüpfung angelegt." }
                        : Array.Empty<string>(),
                    refresh),
                BuildProjectInfo(project, resolvedProjectPath),
                ToPageInfo(targetPage),
                cssInfo);
        });
    }
}
