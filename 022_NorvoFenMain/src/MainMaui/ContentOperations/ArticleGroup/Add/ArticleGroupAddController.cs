/*
 * Inserts a saved article group into a page area and places the imported containers relative to a
 * target container. InsertNewArticleGroup checks the group, has it downloaded and its placeholders
 * replaced for the page, and rewrites the add information to container level. It then imports the
 * group and orders the new containers among the area's existing ones. The translation must come
 * before the sorting, because sorting accepts only the Container and Area contexts. The
 * TranslateAddInformation overloads rewrite Context, ContextID and Direction in place to move a
 * target to container, paragraph or column level.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.App;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.Base;
using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.Main.Updating.ArticleGroup;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.ArticleGroup.Add;

internal static class ArticleGroupAddController
{
    #region Открытые члены

    /// <summary>
    /// Changes addInformation in place, since its Context, ContextID and Direction are rewritten. A
    /// null group throws ZpMainException with ArticleStyleName in the message. WebProject, Page and
    /// AreaName are used with the null-forgiving operator, so they are expected to be set.
    /// </summary>
    public static ArticleAddResult InsertNewArticleGroup(
        ArticleAddInformation addInformation,
        NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroup? articleGroupToInsert
    )
    {
        if (articleGroupToInsert == null)
        {
            throw new ZpMainException($"Artikelgruppe „{addInformation.ArticleStyleName}“ wurde nicht gefunden.");
        }

        // The group content must be downloaded and reloaded for this page, with its placeholders
        // filled, before importing, or the import would read stale or missing content.
        ArticleGroupDownloadUIController.CheckDownloadArticleGroup(
            addInformation.WebProject!,
            articleGroupToInsert,
            null,
            false
        );
        articleGroupToInsert.ReplacePlaceholders(addInformation.Page!);

        // After this call, Context is Container or Area, and Direction is None, Top or Bottom,
        // because Left and Right are mapped to Top and Bottom.
        TranslateAddInformation(addInformation, TranslateForType.Container);

        // The importer gets only the group, page, project and area name; placement relative to the
        // target happens afterwards in sortImportedContainers.
        var result = ArticleGroupImporter.Import(
            new ArticleGroupImportInformation
            {
                ArticleGroup = articleGroupToInsert,
                Page = addInformation.Page!,
                Project = addInformation.WebProject!,
                AreaName = addInformation.AreaName!,
            }
        );

        sortImportedContainers(result.ImportedContainers, addInformation);

        // Articles are flattened from every imported container with null entries dropped; images
        // and files are converted to arrays of the asset types.
        return new ArticleAddResult
        {
            Containers = result.ImportedContainers.ToArray(),
            Articles = result
                .ImportedContainers.SelectMany(p => p.GetArticles(), (_, article) => article)
                .Where(x => x != null)
                .Select(x => x!)
                .ToArray(),
            Images = result.ImportedImages.ToArray<WebImageAsset>(),
            Files = result.ImportedFiles.ToArray<WebFileAsset>(),
        };
    }

    /// <summary>
    /// A Container context places the new containers next to the target, and Area keeps the order
    /// the import produced. Any other context throws, which is why translation to container level
    /// must come first.
    /// </summary>
    private static void sortImportedContainers(WebContainerCollection importedContainers, ArticleAddInformation addInformation)
    {
        switch (addInformation.Context)
        {
            case ArticleAddContext.Container:
                sortIntoContainer(importedContainers, addInformation);
                break;
            case ArticleAddContext.Area:
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(addInformation.Context), addInformation.Context, null);
        }
    }

    /// <summary>
    /// Reorders the area's containers so the imported ones sit before or after the target
    /// container, or at the end when the target is not in the list. For example, with existing [A,
    /// B], imported [I1, I2], the ContextID of B and Direction Top, the list becomes [A, I1, I2,
    /// B].
    /// </summary>
    private static void sortIntoContainer(WebContainerCollection importedContainers, ArticleAddInformation addInformation)
    {
        // A null Page queries page ID 0. Without a project the list is null, and the list
        // operations below are skipped by their null-conditional calls.
        var containersForPageAndArea = addInformation.WebProject?.ContainerManager.GetContainersForPageAndArea(
            addInformation.Page?.ID ?? 0,
            addInformation.AreaName!
        );
        // Only an empty list throws; a null list does not, because the lifted comparison with null
        // is false. The exception data records the page, area, context and direction for
        // diagnosis.
        if (containersForPageAndArea?.Count <= 0)
        {
            throw new ZpMainException(
                $"Keine Container für Seite „{addInformation.Page?.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.")
            {
                Data =
                {
                    ["Page ID"] = addInformation.Page?.ID,
                    ["Area name"] = addInformation.AreaName,
                    ["Context article ID"] = addInformation.ContextArticleID,
                    ["Context ID"] = addInformation.ContextID,
                    ["Context"] = addInformation.Context,
                    ["Direction"] = addInformation.Direction,
                },
            };
        }

        // Any imported container already in this list is removed by ID, so each appears only once
        // after being reinserted.
        containersForPageAndArea?.RemoveAll(p => importedContainers.Any(i => i.ID == p.ID));

        var firstOrDefault = containersForPageAndArea
            ?.FirstOrDefault(x => x.ID == addInformation.ContextID);
        // A target that is not found appends the new containers at the end. One such case is
        // ContextID 0, which translation sets when the source object could not be found.
        if (firstOrDefault == null)
        {
            containersForPageAndArea?.AddRange(importedContainers);
        }
        else
        {
            switch (addInformation.Direction)
            {
                case ArticleAddDirection.Top:
                    containersForPageAndArea?.InsertBefore(firstOrDefault, importedContainers);
                    break;
                case ArticleAddDirection.Bottom:
                    containersForPageAndArea?.InsertAfter(firstOrDefault, importedContainers);
                    break;
                // Left and Right were already mapped to Top and Bottom by the translation, so in
                // practice only None reaches this throw.
                case ArticleAddDirection.None:
                case ArticleAddDirection.Left:
                case ArticleAddDirection.Right:
                default:
                    throw new ZpMainException(
                        $"Unexpected add direction „{addInformation.Direction}“ for paragraph addition."
                    );
            }
        }

        // Settles the order positions of the new containers against the reordered list, using
        // StoreInformation.All.
        WebArticleContainerHelper.EnsureContainersOrderPositionForNewContainers(
            StoreInformation.All,
            containersForPageAndArea,
            importedContainers
        );
    }

    /// <summary>
    /// Moves an add target up to container or paragraph level, in place. Article, Column and
    /// Paragraph contexts are resolved to the ID of their container or paragraph, while Container
    /// and Area stay unchanged. A lookup that finds nothing still switches the context and sets
    /// ContextID to 0. For example, Column 7 in container 3 with Direction Right, translated for
    /// Container, becomes Container 3 with Direction Bottom.
    /// </summary>
    internal static void TranslateAddInformation(AddInformationBase addInformation, TranslateForType translateFor)
    {
        switch (translateFor)
        {
            case TranslateForType.Container:
                switch (addInformation.Context)
                {
                    case ArticleAddContext.Article:
                        var article = addInformation.WebProject?.ArticleManager.GetArticleByID(
                            addInformation.ContextID
                        );
                        addInformation.Context = ArticleAddContext.Container;
                        addInformation.ContextID = article?.ContainerID ?? 0;
                        break;
                    case ArticleAddContext.Container:
                    case ArticleAddContext.Area:
                        break;
                    case ArticleAddContext.Column:
                        var column = addInformation.WebProject?.ParagraphColumnManager.GetParagraphColumnByID(
                            addInformation.ContextID
                        );
                        addInformation.Context = ArticleAddContext.Container;
                        addInformation.ContextID = column?.ContainerID ?? 0;
                        break;
                    case ArticleAddContext.Paragraph:
                        var paragraph = addInformation.WebProject?.ParagraphManager.GetParagraphByID(
                            addInformation.ContextID
                        );
                        addInformation.Context = ArticleAddContext.Container;
                        addInformation.ContextID = paragraph?.ContainerID ?? 0;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }


                break;
            case TranslateForType.Paragraph:
                switch (addInformation.Context)
                {
                    case ArticleAddContext.Article:
                        var article = addInformation.WebProject?.ArticleManager.GetArticleByID(
                            addInformation.ContextID
                        );
                        addInformation.Context = ArticleAddContext.Paragraph;
                        addInformation.ContextID = article?.ParagraphID ?? 0;
                        break;
                    case ArticleAddContext.Column:
                        var column = addInformation.WebProject?.ParagraphColumnManager.GetParagraphColumnByID(
                            addInformation.ContextID
                        );
                        addInformation.Context = ArticleAddContext.Paragraph;
                        addInformation.ContextID = column?.ParagraphID ?? 0;
                        break;
                    case ArticleAddContext.Container:
                    case ArticleAddContext.Area:
                        break;
                    // A paragraph context is looked up again by its own ID, so an ID that no
                    // longer resolves becomes 0.
                    case ArticleAddContext.Paragraph:
                        var paragraph = addInformation.WebProject?.ParagraphManager.GetParagraphByID(
                            addInformation.ContextID
                        );
                        addInformation.Context = ArticleAddContext.Paragraph;
                        addInformation.ContextID = paragraph?.ID ?? 0;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(translateFor), translateFor, null);
        }

        // Horizontal directions are mapped to vertical ones for both target levels: Left becomes
        // Top and Right becomes Bottom. None, Top and Bottom stay as they are, and any other value
        // throws.
        switch (addInformation.Direction)
        {
            case ArticleAddDirection.Left:
                addInformation.Direction = ArticleAddDirection.Top;
                break;
            case ArticleAddDirection.Right:
                addInformation.Direction = ArticleAddDirection.Bottom;
                break;
            case ArticleAddDirection.None:
            case ArticleAddDirection.Top:
            case ArticleAddDirection.Bottom:
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
    }

    /// <summary>
    /// Prepares a column add. An Article context moves to its column via ParagraphColumnID, and for
    /// Article or Column targets Top becomes Left and Bottom becomes Right. For Paragraph or Area
    /// targets the mapping runs the other way, Left to Top and Right to Bottom. A Container context
    /// throws. For example, article 12 in column 4 with Direction Top becomes Column 4 with
    /// Direction Left.
    /// </summary>
    internal static void TranslateAddInformation(ParagraphColumnAddInformation addInformation)
    {
        switch (addInformation.Context)
        {
            case ArticleAddContext.Article:
                var article = addInformation.WebProject?.ArticleManager.GetArticleByID(addInformation.ContextID);
                addInformation.Context = ArticleAddContext.Column;
                addInformation.ContextID = article?.ParagraphColumnID ?? 0;
                switch (addInformation.Direction)
                {
                    case ArticleAddDirection.Top:
                        addInformation.Direction = ArticleAddDirection.Left;
                        break;
                    case ArticleAddDirection.Bottom:
                        addInformation.Direction = ArticleAddDirection.Right;
                        break;
                    case ArticleAddDirection.None:
                    case ArticleAddDirection.Right:
                    case ArticleAddDirection.Left:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                break;
            case ArticleAddContext.Column:
                switch (addInformation.Direction)
                {
                    case ArticleAddDirection.Top:
                        addInformation.Direction = ArticleAddDirection.Left;
                        break;
                    case ArticleAddDirection.Bottom:
                        addInformation.Direction = ArticleAddDirection.Right;
                        break;
                    case ArticleAddDirection.None:
                    case ArticleAddDirection.Right:
                    case ArticleAddDirection.Left:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                break;
            case ArticleAddContext.Paragraph:
            case ArticleAddContext.Area:
                switch (addInformation.Direction)
                {
                    case ArticleAddDirection.Left:
                        addInformation.Direction = ArticleAddDirection.Top;
                        break;
                    case ArticleAddDirection.Right:
                        addInformation.Direction = ArticleAddDirection.Bottom;
                        break;
                    case ArticleAddDirection.None:
                    case ArticleAddDirection.Top:
                    case ArticleAddDirection.Bottom:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }

                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(addInformation.Context), addInformation.Context, null);
        }
    }

    #endregion Открытые члены

    #region Приватные члены

    /// <summary>
    /// Selects the level that TranslateAddInformation moves an add target to.
    /// </summary>
    public enum TranslateForType
    {
        Container,
        Paragraph,
    }

    #endregion Приватные члены
}
