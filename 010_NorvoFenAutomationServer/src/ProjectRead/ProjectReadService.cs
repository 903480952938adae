/*
 * Turns article-group import results into ordered ID summaries and carries out three article
 * changes: create, update and move. Each change opens the project writable through OpenProject,
 * resolves the article's page, edits and stores the article, then marks the affected pages dirty.
 * Every change returns an ArticleMutationResult. It holds tool metadata with suggested follow-up
 * calls, a mutation record of changed property names and warnings, and project, page and article
 * info. Update and move store and mark pages dirty only when at least one property really changed,
 * while create always stores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.AutomationServer.ProjectRead;

public sealed partial class ProjectReadService
{
   /// <summary>
   /// Flattens the imported containers down through paragraphs and columns to articles, then
   /// reports a count and an ID list for each level. Each content level is sorted by parent ID,
   /// then OrderPosition, then ID, so the same import always yields the same lists. For example,
   /// two containers with OrderPosition 1 and ID 9 and 7 come out as 7, 9.
   /// </summary>
   private static ArticleGroupImportedContentInfo ToArticleGroupImportedContentInfo(ArticleGroupImportResult importResult)
   {
      WebContainer[] containers = importResult.ImportedContainers
         .OrderBy(container => container.OrderPosition)
         .ThenBy(container => container.ID)
         .ToArray();

      // A null Paragraphs collection counts as empty. The sort starts with ContainerID, so
      // paragraphs follow ascending container ID, not the OrderPosition order of the containers
      // array above.
      WebParagraph[] paragraphs = containers
         .SelectMany(container => container.Paragraphs ?? new WebParagraphCollection())
         .OrderBy(paragraph => paragraph.ContainerID)
         .ThenBy(paragraph => paragraph.OrderPosition)
         .ThenBy(paragraph => paragraph.ID)
         .ToArray();

      // Same pattern one level down: a null Columns collection counts as empty, and columns are
      // grouped by ParagraphID.
      WebParagraphColumn[] columns = paragraphs
         .SelectMany(paragraph => paragraph.Columns ?? new WebParagraphColumnCollection())
         .OrderBy(column => column.ParagraphID)
         .ThenBy(column => column.OrderPosition)
         .ThenBy(column => column.ID)
         .ToArray();

      // Null entries from GetArticles are dropped; the following Select only narrows the nullable
      // type for the sorts below.
      WebArticle[] articles = columns
         .SelectMany(column => column.GetArticles(ArticleActiveMode.All))
         .Where(article => article != null)
         .Select(article => article!)
         .OrderBy(article => article.ParagraphColumnID)
         .ThenBy(article => article.OrderPosition)
         .ThenBy(article => article.ID)
         .ToArray();

      // Images, files and asset categories come straight from the import result in their existing
      // order, without the sorting applied to the four content levels.
      return new ArticleGroupImportedContentInfo(
         containers.Length,
         containers.Select(container => container.ID).ToArray(),
         paragraphs.Length,
         paragraphs.Select(paragraph => paragraph.ID).ToArray(),
         columns.Length,
         columns.Select(column => column.ID).ToArray(),
         articles.Length,
         articles.Select(article => article.ID).ToArray(),
         importResult.ImportedImages.Count,
         importResult.ImportedImages.Select(image => image.ID).ToArray(),
         importResult.ImportedFiles.Count,
         importResult.ImportedFiles.Select(file => file.ID).ToArray(),
         importResult.ImportedAssetCategories.Count,
         importResult.ImportedAssetCategories.Select(category => category.ID).ToArray());
   }

   /// <summary>
   /// Creates one article in the given area of a normal page. When position is null it is appended
   /// through GetNextArticlePosition. When paragraphColumnId is null, ResolveArticleTargetColumn
   /// picks the column and may create structure, as the returned notes state. An unknown style name
   /// still creates the article, with a warning.
   /// </summary>
   public ArticleMutationResult CreateArticle(
      string projectPath,
      int pageId,
      string areaName,
      string styleName,
      string? name = null,
      int? position = null,
      bool isActive = true,
      bool alwaysBuild = false,
      int? paragraphColumnId = null)
   {
      // The article is stored, so the project is opened writable.
      return OpenProject(
         projectPath,
         ReadOnlyMode.ReadWrite,
         (project, resolvedProjectPath) =>
         {
            // Looking up the page and area before normalizing the style means an unknown page or
            // area is reported before the style argument is checked.
            var page = GetNormalPage(project, pageId, nameof(pageId));
            string resolvedArea = ResolveAreaName(page, areaName);
            string normalizedStyleName = NormalizeRequired(styleName, nameof(styleName));
            // A null result is not an error here: the article is then built from the requested
            // name alone, and the branch further down handles the missing style.
            WebArticleStyle? style = project.StyleManager.GetArticleStyleByName(normalizedStyleName);
            var warnings = new List<string>();
            StoreInformation storeInformation = CreateStoreInformation();

            // The style check runs before the target column is resolved, so a rejected style stops
            // before ResolveArticleTargetColumn can use storeInformation or add warnings.
            EnsureArticleStyleAllowed(project, page, resolvedArea, style?.Name ?? normalizedStyleName);
            // The same storeInformation and warnings list are shared with the later article Store
            // and MarkPageDirtyForAutomation calls.
            WebParagraphColumn targetColumn = ResolveArticleTargetColumn(project, page, resolvedArea, paragraphColumnId, storeInformation, warnings);

            // All location IDs are copied from the resolved column, so page, container, paragraph
            // and column always agree for a new article.
            WebArticle article = new(page)
            {
               PageID = page.ID,
               ContainerID = targetColumn.ContainerID,
               ParagraphID = targetColumn.ParagraphID,
               ParagraphColumnID = targetColumn.ID,
               AreaName = resolvedArea,
               StyleName = style?.Name ?? normalizedStyleName,
               EditorType = style?.EditorType ?? ArticleEditorType.Undefined,
               Name = name,
               IsActive = isActive,
               AlwaysBuild = alwaysBuild,
               OrderPosition = position ?? GetNextArticlePosition(targetColumn)
            };

            // Without a style, no style defaults can be applied: the item template is fixed to
            // "Standard" and EditorType was already left Undefined.
            if (style is null)
            {
               article.ItemTemplateName = "Standard";
               warnings.Add($"Der Artikelstil „{normalizedStyleName}“ wurde nicht gefunden; der Artikel wurde ohne Style-Defaults angelegt.");
            }
            else
            {
               // The default item template is set first, then style-specific things and default
               // field values are filled in from the style.
               article.SetDefaultItemTemplate();
               article.FillThingsFromStyle(style);
               WebArticleManager.FillDefaultValuesFromStyle(article, style);
            }

            // Validation runs before Store, so the stored article has passed Validate(true).
            article.Validate(true);
            article.Store(storeInformation);

            // Dirty marking happens after the store and may add entries to the same warnings list
            // returned below.
            AutomationMutationRefreshInfo refresh = MarkPageDirtyForAutomation(project, page, "Artikel wurde per AutomationServer erstellt.", warnings, requiresPreviewSmoke: false);
            // Location fields and OrderPosition are always reported for a new article. The
            // optional ones are added only when they differ from the parameter defaults (null
            // name, active, not always-build), and EditorType is never listed.
            var updatedProperties = new List<string>
            {
               nameof(WebArticle.PageID),
               nameof(WebArticle.ContainerID),
               nameof(WebArticle.ParagraphID),
               nameof(WebArticle.ParagraphColumnID),
               nameof(WebArticle.AreaName),
               nameof(WebArticle.StyleName),
               nameof(WebArticle.OrderPosition)
            };

            if (name is not null)
            {
               updatedProperties.Add(nameof(WebArticle.Name));
            }

            if (!isActive)
            {
               updatedProperties.Add(nameof(WebArticle.IsActive));
            }

            if (alwaysBuild)
            {
               updatedProperties.Add(nameof(WebArticle.AlwaysBuild));
            }

            // The mutation record always reports a change for create, unlike update and move.
            return new ArticleMutationResult(
               AutomationServerDiscovery.CreateMetadata(
                  "zp_article_create",
                  "A new article was created with the requested article style and default field values from that style.",
                  [
                     "Call zp_page_content_structure_get to refresh the page's layout structure.",
                     "Call zp_page_articles_list to refresh the page's flat page article list.",
                     "Use the returned article.id for zp_article_update, zp_article_move, zp_article_values_update, or zp_article_delete."
                  ],
                  [
                     "zp_page_areas_list",
                     "zp_page_content_structure_get",
                     "zp_page_articles_list",
                     "zp_article_update",
                     "zp_article_move",
                     "zp_article_values_update",
                     "zp_article_delete",
                     "zp_usage_guide"
                  ],
                  [
                     "This tool creates default article data only; use zp_article_values_update for raw field-value edits.",
                     "When paragraphColumnId is omitted, a suitable container/paragraph/column structure is created if needed."
                  ]),
               new AutomationMutationInfo(
                  "create_article",
                  true,
                  updatedProperties,
                  warnings,
                  refresh),
               BuildProjectInfo(project, resolvedProjectPath),
               ToPageInfo(page),
               ToArticleInfo(article),
               null);
         });
   }

   /// <summary>
   /// Changes article metadata only. A null argument leaves that property unchanged, and so does a
   /// value equal to the current one. For example, isActive = true on an already active article
   /// records nothing, skips the store, and returns a null refresh with the changed flag false.
   /// </summary>
   public ArticleMutationResult UpdateArticle(
      string projectPath,
      int articleId,
      string? name = null,
      bool? isActive = null,
      bool? alwaysBuild = null)
   {
      return OpenProject(
         projectPath,
         ReadOnlyMode.ReadWrite,
         (project, resolvedProjectPath) =>
         {
            WebArticle article = GetArticle(project, articleId, nameof(articleId));
            // Errors about the article's page are reported against articleId, since the page comes
            // from the article itself.
            var page = GetNormalPage(project, article.PageID, nameof(articleId));
            var updatedProperties = new List<string>();

            if (name is not null && article.Name != name)
            {
               article.Name = name;
               updatedProperties.Add(nameof(WebArticle.Name));
            }

            if (isActive is not null && article.IsActive != isActive.Value)
            {
               article.IsActive = isActive.Value;
               updatedProperties.Add(nameof(WebArticle.IsActive));
            }

            if (alwaysBuild is not null && article.AlwaysBuild != alwaysBuild.Value)
            {
               article.AlwaysBuild = alwaysBuild.Value;
               updatedProperties.Add(nameof(WebArticle.AlwaysBuild));
            }

            // Validation and storing happen only when at least one property changed, so a no-op
            // call writes nothing.
            if (updatedProperties.Count > 0)
            {
               article.Validate(true);
               article.Store(CreateStoreInformation());
            }

            // Refresh info stays null when nothing changed, which the mutation record passes on
            // as-is.
            AutomationMutationRefreshInfo? refresh = updatedProperties.Count > 0
               ? MarkPageDirtyForAutomation(project, page, "Artikel-Metadaten wurden per AutomationServer geändert.", null, requiresPreviewSmoke: false)
               : null;

            return new ArticleMutationResult(
               AutomationServerDiscovery.CreateMetadata(
                  "zp_article_update",
                  "The requested article metadata was updated. Omitted optional fields were left unchanged.",
                  [
                     "Call zp_page_articles_list to refresh the page's article list.",
                     "Use zp_article_values_update when raw article field values must be changed."
                  ],
                  ["zp_page_articles_list", "zp_article_move", "zp_article_delete", "zp_usage_guide"],
                  [
                     "This tool changes article metadata only; it does not edit article field values/body content."
                  ]),
               new AutomationMutationInfo(
                  "update_article",
                  updatedProperties.Count > 0,
                  updatedProperties,
                  [],
                  refresh),
               BuildProjectInfo(project, resolvedProjectPath),
               ToPageInfo(page),
               ToArticleInfo(article),
               null);
         });
   }

   /// <summary>
   /// Moves an article to a new OrderPosition and, when paragraphColumnId is given, into another
   /// paragraph column, possibly on another page. The style must be allowed in the target column's
   /// area, and a previous column left empty afterwards is handed to the empty-column check.
   /// </summary>
   public ArticleMutationResult MoveArticle(
      string projectPath,
      int articleId,
      int position,
      int? paragraphColumnId = null)
   {
      return OpenProject(
         projectPath,
         ReadOnlyMode.ReadWrite,
         (project, resolvedProjectPath) =>
         {
            // The negative-position check runs inside the callback, so the project is already open
            // when it throws.
            if (position < 0)
            {
               throw new ArgumentOutOfRangeException(nameof(position), position, "Die Artikelposition darf nicht negativ sein.");
            }

            WebArticle article = GetArticle(project, articleId, nameof(articleId));
            var originalPage = GetNormalPage(project, article.PageID, nameof(articleId));
            var page = originalPage;
            var updatedProperties = new List<string>();
            StoreInformation storeInformation = CreateStoreInformation();
            // The old column is captured only for a column move, and before any IDs change, since
            // afterwards article.ParagraphColumn would follow the new IDs.
            WebParagraphColumn? previousColumn = paragraphColumnId is null ? null : article.ParagraphColumn;

            if (paragraphColumnId is not null)
            {
               var targetColumn = GetParagraphColumn(project, paragraphColumnId.Value, nameof(paragraphColumnId));
               page = GetNormalPage(project, targetColumn.PageID, nameof(paragraphColumnId));
               // A column with no AreaName is checked against an empty area name.
               EnsureArticleStyleAllowed(project, page, targetColumn.AreaName ?? string.Empty, article.StyleName);

               // Each SetIfChanged records the property name only when the target value differs,
               // so moving within the same column lists none of these fields.
               SetIfChanged(updatedProperties, nameof(WebArticle.PageID), () => article.PageID, value => article.PageID = value, targetColumn.PageID);
               SetIfChanged(updatedProperties, nameof(WebArticle.ContainerID), () => article.ContainerID, value => article.ContainerID = value, targetColumn.ContainerID);
               SetIfChanged(updatedProperties, nameof(WebArticle.ParagraphID), () => article.ParagraphID, value => article.ParagraphID = value, targetColumn.ParagraphID);
               SetIfChanged(updatedProperties, nameof(WebArticle.ParagraphColumnID), () => article.ParagraphColumnID, value => article.ParagraphColumnID = value, targetColumn.ID);
               SetOptionalStringIfChanged(updatedProperties, nameof(WebArticle.AreaName), () => article.AreaName, value => article.AreaName = value, targetColumn.AreaName);
            }

            // Position is compared and set independently of the column change, so a move can
            // report only OrderPosition, only location fields, or both. Sibling articles at or
            // after the position move down once the article is stored.
            if (article.OrderPosition != position)
            {
               article.OrderPosition = position;
               updatedProperties.Add(nameof(WebArticle.OrderPosition));
            }

            // After storing, the new column's articles are re-ordered around this one. The old
            // column is checked for deletion only when the article really left it.
            if (updatedProperties.Count > 0)
            {
               article.Store(storeInformation);
               if (article.ParagraphColumn is { } column) KeepArticleOrder(column, article, storeInformation);
               if (previousColumn is not null && previousColumn.ID != article.ParagraphColumnID)
               {
                  ParagraphColumnDeletionController.CheckDeleteEmptyColumn(previousColumn, storeInformation);
               }
            }

            // Both the original and target pages are marked dirty, so the source page is refreshed
            // after a cross-page move; for a move within one page the same page is passed twice.
            AutomationMutationRefreshInfo? refresh = updatedProperties.Count > 0
               ? MarkPagesDirtyForAutomation(project, new[] { originalPage, page }, "Artikel wurde per AutomationServer verschoben.", null, requiresPreviewSmoke: false)
               : null;

            return new ArticleMutationResult(
               AutomationServerDiscovery.CreateMetadata(
                  "zp_article_move",
                  "The requested article position and optional target paragraph column were updated.",
                  [
                     "Call zp_page_content_structure_get to refresh the page's layout structure.",
                     "Call zp_page_articles_list to refresh the flat page article order.",
                     "Use zp_article_update if metadata changes are also needed."
                  ],
                  ["zp_page_content_structure_get", "zp_page_articles_list", "zp_article_update", "zp_usage_guide"],
                  [
                     "Sibling articles at or after the position move down by one."
                  ]),
               new AutomationMutationInfo(
                  "move_article",
                  updatedProperties.Count > 0,
                  updatedProperties,
                  [],
                  refresh),
               BuildProjectInfo(project, resolvedProjectPath),
               ToPageInfo(page),
               ToArticleInfo(article),
               null);
         });
   }
}
