/*
 * Inserts an article group into a page and places the containers it creates.
 * InsertNewArticleGroupAsync rejects a null group, runs the download check (optionally through a
 * long-progress callback) and hands the group, with its placeholders replaced, to the private
 * core. The core lifts the add context to container level with TranslateAddInformation, imports
 * the group, and orders the new containers among the existing ones of the page and area. It
 * returns those containers together with their articles, images and files. The
 * TranslateAddInformation overloads are shared helpers that rewrite a request's context, context
 * ID and direction in place, for container, paragraph or column level.
 */
#region using

using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Collections.Generic;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Annotating;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Base;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.Main.Examples.Transacting.DownloadImporting;
using NorvoFen.Main.QuickPageOperations.Devices;
using NorvoFen.Main.QuickPageOperations.SpecialArea;
using NorvoFen.Main.Scanning.AnalysisHelping;
using NorvoFen.Main.Scanning.PostProcessing;
using NorvoFen.Main.Scanning.Utilizing;
using NorvoFen.Main.Security.Authors.PermissionInformationTasks;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic.ShellFlags;
using NorvoFen.Main.Updating.ArticleGroup;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.CommandLine;
using NorvoFen.RuntimeBase.Strings;
using NorvoFen.RuntimeBusinessLogic.BackEndRuntime.BackendOperations.GenerateOutput;
using NorvoFen.RuntimeBusinessLogic.BackendOperations.Logging;
using NorvoFen.RuntimeBusinessLogic.BackendOperations.UpdateOperations;
using NorvoFen.RuntimeBusinessLogic.PageData;
using NorvoFen.RuntimeBusinessLogic.PageData.Links;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Output.Helpers;
using NorvoFen.RuntimeBusinessLogic.Rendering.Output.Records;
using NorvoFen.RuntimeBusinessLogic.Rendering.Output.Static;
using NorvoFen.RuntimeBusinessLogic.Rendering.Output.Static.Records;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Bodies.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Bodies.Enclosures.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Isolation.Backends;
using NorvoFen.RuntimeBusinessLogic.Webbing.Languages.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.ContentAdapting;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Export;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Export.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.SortIndices;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.Parsing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.ParticipantSortings;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.SortIndices;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Lighting;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Sorting.SortIndices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Service.New;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Syntax.CodeAnalysing.Contents;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Actions;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Actions.AfterInsert;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Core.CursorPositions;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Assets.Installing.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Bodies.MainNext.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Bodies;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Containers;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Paragraphs;
using NorvoFen.Main.Shell;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic.ShellBindings.Environmental;
using NorvoFen.Main.Updating.ArticleGroups;
using NorvoFen.RuntimeBusinessLogic.PageData.Placeholders;
using NorvoFen.RuntimeBusinessLogic.Rendering.Output.Dynamic;
using NorvoFen.RuntimeBusinessLogic.Webbing.Backlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dictionaries;
using NorvoFen.RuntimeBusinessLogic.Webbing.Markings.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Marking;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Constants.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Canonical.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Contexts.Execution;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Contexts.Source.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Contexts.Tracing.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.EndPositions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.EndPositions.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Existences.Symbols;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Range;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Usage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings.ShortcodePlaceholders.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Synchronization.Intern.Notifications;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers.Processing.Details;
using NorvoFen.RuntimeBusinessLogic.Webbing.WholeBasicOperations.Input;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Graphical.Conversion;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Actions.DragDrop.Local;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Core.Information;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Assets.Installing.Details;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Bodies.StaticNext;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Paragraphs.ParagraphHandling.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Paragraphs.ParagraphInserting.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.InsertContainers.Management;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.References.Columns.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Move.Execution.WebArticles;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Undo.Execution.HistoryStacks.Core;
using NorvoFen.Main.AuditLog;
using NorvoFen.Main.App;

#endregion

namespace NorvoFen.Main.ContentOperations.ArticleGroup.Add;

/// <summary>
/// Stateless; every method works only on its arguments and the project they reference.
/// </summary>
internal static class ArticleGroupAddController
{
    /// <summary>
    /// The download check is awaited before any import begins. runLongProgressAsync is passed
    /// through unchanged, null included.
    /// </summary>
    public static async Task<ArticleAddResult> InsertNewArticleGroupAsync(
        ArticleAddInformation addInformation, RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroup articleGroupToInsert,
        Func<Func<CancellationToken, Task>, string, Task<ShellLongProgressResult>> runLongProgressAsync = null)
    {
        // A null group throws ZpMainException, with ArticleStyleName in the message, before any
        // download check or import starts.
        if (articleGroupToInsert == null)
        {
            throw new ZpMainException($"Artikelgruppe „{addInformation.ArticleStyleName}“ wurde nicht gefunden.");
        }

        await ArticleGroupDownloadUIController.CheckDownloadArticleGroupAsync(addInformation.WebProject, articleGroupToInsert,
            null, false, runLongProgressAsync);

        // Placeholders are replaced for addInformation.Page before the core runs, and the core
        // applies the same replacement to the object it receives.
        return insertNewArticleGroupCore(addInformation, articleGroupToInsert.ReplacePlaceholders(addInformation.Page));
    }

    /// <summary>
    /// Order matters: content is reloaded for the page with its placeholders filled, the context is
    /// lifted to container level, the group is imported, and only then are the new containers placed.
    /// </summary>
    private static ArticleAddResult insertNewArticleGroupCore(ArticleAddInformation addInformation,
        RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroup articleGroupToInsert)
    {
        articleGroupToInsert.ReplacePlaceholders(addInformation.Page);

        // Changes addInformation in place, so the caller sees the translated values afterwards.
        // Example: Context Article, with the ContextID of an article in container 42, and
        // Direction Left become Context Container, ContextID 42, Direction Top.
        // sortImportedContainers depends on this because it accepts only Container or Area.
        TranslateAddInformation(addInformation, TranslateForType.Container);

        // Only the group, page, project and area name go to the importer; context and direction
        // are applied later by sortImportedContainers.
        var information = new ArticleGroupImportInformation
        {
            ArticleGroup = articleGroupToInsert,
            Page = addInformation.Page,
            Project = addInformation.WebProject,
            AreaName = addInformation.AreaName,
        };

        // Imports into the target page and area; placing the new containers among the existing
        // ones happens in the next step.
        var result = ArticleGroupImporter.Import(information);

        // Must run after the import, because it needs the imported containers to take them out of
        // the fetched list and put them back at the requested spot.
        sortImportedContainers(result.ImportedContainers, addInformation);

        // Articles are gathered from every imported container through GetArticles, and null
        // entries are dropped, so Articles can be empty even when Containers is not.
        return new ArticleAddResult
        {
            Containers = result.ImportedContainers.ToArray(),
            Articles = result.ImportedContainers.SelectMany(p => p.GetArticles(), (_, article) => article)
                .Where(x => x != null).Select(x => x).ToArray(),
            Images = result.ImportedImages.ToArray(),
            Files = result.ImportedFiles.ToArray()
        };
    }

    #region sorting imported containers

    /// <summary>
    /// Accepts only the Container and Area contexts. TranslateAddInformation has already turned
    /// Article, Column and Paragraph into Container, so any other value here throws
    /// ArgumentOutOfRangeException. Area keeps the order the import produced.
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
    /// Reorders the page's containers in the target area so the imported ones sit next to the
    /// context container, then has their order positions set.
    /// </summary>
    private static void sortIntoContainer(WebContainerCollection importedContainers, ArticleAddInformation addInformation)
    {
        // A null Page is looked up as page ID 0, and a null project leaves containers null.
        var containers = addInformation.WebProject?.ContainerManager.GetContainersForPageAndArea(
            addInformation.Page?.ID ?? 0, addInformation.AreaName);

        // This is a lifted comparison. An empty list throws, but a null list compares as false, so
        // it passes and every later ?. call on it is skipped.
        if (containers?.Count <= 0)
        {
            // The Data entries record the request that found no containers, including
            // ContextArticleID, which translation does not rewrite.
            throw new ZpMainException($"Keine Container für Seite „{addInformation.Page?.TitleOrName}“ und " +
                                      $"Bereich „{addInformation.AreaName}“ gefunden.")
            {
                Data =
                {
                    ["Page ID"] = addInformation.Page?.ID, ["Area name"] = addInformation.AreaName,
                    ["Context article ID"] = addInformation.ContextArticleID, ["Context ID"] = addInformation.ContextID,
                    ["Context"] = addInformation.Context, ["Direction"] = addInformation.Direction
                }
            };
        }

        // Takes the imported containers out of the fetched list by ID, so they do not appear twice
        // once they are inserted again below.
        containers?.RemoveAll(p => importedContainers.Any(i => i.ID == p.ID));
        // FirstOrDefault yields null when no remaining container has ContextID, for instance when translation
        // left ContextID at 0 or the context container was itself imported and removed above.
        var reference = containers?.FirstOrDefault(x => x.ID == addInformation.ContextID);

        // Without a reference, the imported containers go to the end whatever the direction is,
        // None included.
        if (reference == null)
        {
            containers?.AddRange(importedContainers);
        }
        else
        {
            // Top goes through InsertBefore and Bottom through InsertAfter at the reference. None
            // or any other value throws here, even though TranslateAddInformation lets None
            // through.
            switch (addInformation.Direction)
            {
                case ArticleAddDirection.Top:
                    containers?.InsertBefore(reference, importedContainers);
                    break;

                case ArticleAddDirection.Bottom:
                    containers?.InsertAfter(reference, importedContainers);
                    break;

                default:
                    throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for " +
                                              "paragraph addition.");
            }
        }

        // Receives the whole reordered list and the imported containers, with
        // StoreInformation.All. It runs for the appended case and the inserted case alike.
        WebArticleContainerHelper.EnsureContainersOrderPositionForNewContainers(StoreInformation.All, containers, importedContainers);
    }

    #endregion


    #region anpassung der infos

    /// <summary>
    /// Selects the level TranslateAddInformation lifts a context to: Container turns ContextID into
    /// a container ID, and Paragraph turns it into a paragraph ID.
    /// </summary>
    public enum TranslateForType
    {
        Container,
        Paragraph
    }

    /// <summary>
    /// Rewrites Context, ContextID and Direction in place. An ID that does not resolve, or a null
    /// project, yields ContextID 0 while the new context is still set. Container and Area contexts
    /// stay as they are at either level, and any context or level outside the listed ones throws.
    /// </summary>
    internal static void TranslateAddInformation(AddInformationBase addInformation, TranslateForType translateFor)
    {
        switch (translateFor)
        {
            case TranslateForType.Container:
            {
                switch (addInformation.Context)
                {
                    case ArticleAddContext.Container:
                    case ArticleAddContext.Area:
                        break;

                    // Example: an article in container 42 gives Context Container and ContextID
                    // 42.
                    case ArticleAddContext.Article:
                    {
                        var article = addInformation.WebProject?.ArticleManager.GetArticleByID(addInformation.ContextID);
                        addInformation.Context = ArticleAddContext.Container;
                        addInformation.ContextID = article?.ContainerID ?? 0;
                        break;
                    }

                    case ArticleAddContext.Column:
                    {
                        var column = addInformation.WebProject?.ParagraphColumnManager.GetParagraphColumnByID(addInformation.ContextID);
                        addInformation.Context = ArticleAddContext.Container;
                        addInformation.ContextID = column?.ContainerID ?? 0;
                        break;
                    }

                    case ArticleAddContext.Paragraph:
                    {
                        var paragraph = addInformation.WebProject?.ParagraphManager.GetParagraphByID(addInformation.ContextID);
                        addInformation.Context = ArticleAddContext.Container;
                        addInformation.ContextID = paragraph?.ContainerID ?? 0;
                        break;
                    }

                    default:
                        throw new ArgumentOutOfRangeException();
                }

                break;
            }

            case TranslateForType.Paragraph:
            {
                switch (addInformation.Context)
                {
                    case ArticleAddContext.Container:
                    case ArticleAddContext.Area:
                        break;

                    case ArticleAddContext.Article:
                    {
                        var article = addInformation.WebProject?.ArticleManager.GetArticleByID(addInformation.ContextID);
                        addInformation.Context = ArticleAddContext.Paragraph;
                        addInformation.ContextID = article?.ParagraphID ?? 0;
                        break;
                    }

                    case ArticleAddContext.Column:
                    {
                        var column = addInformation.WebProject?.ParagraphColumnManager.GetParagraphColumnByID(addInformation.ContextID);
                        addInformation.Context = ArticleAddContext.Paragraph;
                        addInformation.ContextID = column?.ParagraphID ?? 0;
                        break;
                    }

                    // The Paragraph context is resolved again too, so a paragraph ID that no
                    // longer exists becomes 0 and an existing one keeps its value.
                    case ArticleAddContext.Paragraph:
                    {
                        var paragraph = addInformation.WebProject?.ParagraphManager.GetParagraphByID(addInformation.ContextID);
                        addInformation.Context = ArticleAddContext.Paragraph;
                        addInformation.ContextID = paragraph?.ID ?? 0;
                        break;
                    }

                    default:
                        throw new ArgumentOutOfRangeException();
                }

                break;
            }

            default:
                throw new ArgumentOutOfRangeException(nameof(translateFor), translateFor, null);
        }

        // Applied after the context change at both levels. Left becomes Top and Right becomes
        // Bottom, None, Top and Bottom stay, and any other value throws. Example: Column context
        // with Direction Right becomes Container or Paragraph context with Direction Bottom.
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
    /// Overload for adding a paragraph column. Article is lifted to the Column context through the
    /// article's ParagraphColumnID, Column keeps its ID, and both turn Top into Left and Bottom
    /// into Right. Paragraph and Area keep their context and instead turn Left into Top and Right
    /// into Bottom. A Container context is not handled and throws.
    /// </summary>
    internal static void TranslateAddInformation(ParagraphColumnAddInformation addInformation)
    {
        switch (addInformation.Context)
        {
            case ArticleAddContext.Article:
            {
                var article = addInformation.WebProject?.ArticleManager.GetArticleByID(addInformation.ContextID);
                addInformation.Context = ArticleAddContext.Column;
                // An unresolved article gives ContextID 0 while Context is already set to Column.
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
            }

            case ArticleAddContext.Column:
            {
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
            }

            // Here context and ID stay untouched and only the direction is mapped.
            case ArticleAddContext.Paragraph:
            case ArticleAddContext.Area:
            {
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
            }

            default:
                throw new ArgumentOutOfRangeException(nameof(addInformation.Context), addInformation.Context, null);
        }
    }

    #endregion
}
