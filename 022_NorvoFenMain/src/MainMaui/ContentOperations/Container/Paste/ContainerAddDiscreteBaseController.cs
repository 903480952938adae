/*
 * Places containers into a page area by first setting each one's area, page and OrderPosition 0,
 * then either merging them into the area's existing containers around a reference container or
 * only tagging them with the area. On the container path the merged list is renumbered by
 * WebArticleContainerHelper and every container in it is stored. Each stored container then pushes
 * its area, page and ID down to its paragraphs, their columns and their active articles. Those
 * articles are then passed to the page-extension check. Subclasses call Insert once they have
 * built or fetched the containers to add.
 */
using MoreLinq;
using NorvoFen.Main.App;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.Container.Paste;

/// <summary>
/// Base class for discrete container add operations (new, paste, clone).
/// Inserts containers into project at determined position.
/// </summary>
internal abstract class ContainerAddDiscreteBaseController
{
    /// <summary>
    /// The stamping loop runs before the Context switch. An unsupported Context therefore still
    /// leaves the containers changed in memory before the ArgumentOutOfRangeException is thrown.
    /// </summary>
    protected static void Insert(IList<WebContainer> containers, ContainerAddInformation addInformation)
    {
        containers.ForEach(p =>
        {
            p.AreaName = addInformation.AreaName;
            p.Page = addInformation.Page;
            p.OrderPosition = 0;
        });
        switch (addInformation.Context)
        {
            case ArticleAddContext.Container:
                insertToContainer(containers, addInformation);
                break;
            case ArticleAddContext.Area:
                insertToArea(containers, addInformation);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(addInformation.Context), addInformation.Context, null);
        }
    }

    private static void insertToContainer(IEnumerable<WebContainer> containersToInsert, ContainerAddInformation addInformation)
    {
        var containersToInsertList = containersToInsert.ToList();
        // A single container whose ID equals ContextID is being placed relative to itself. In that
        // case nothing is reordered or stored.
        if (containersToInsertList.Count == 1)
        {
            if (addInformation.Context == ArticleAddContext.Container && addInformation.ContextID == containersToInsertList.First().ID)
            {
                return;
            }
        }
        // The inserted containers are removed from the existing list so that a moved container is
        // not listed twice. Example: the area holds A, B and C, and B is inserted at the bottom of
        // C; the list becomes A, C and then B after C, giving A, C, B.
        var containers = addInformation.WebProject.ContainerManager.GetContainersForPageAndArea(addInformation.Page.ID, addInformation.AreaName).Where
            (p => containersToInsertList.All(i => p.ID != i.ID)).ToList();
        // An area with no other containers throws here, so this path cannot fill an empty area.
        // The exception carries page ID, area name, context ID, context and direction in Data.
        if (containers.Count <= 0)
        {
            throw new ZpMainException($"Keine Container für Seite „{addInformation.Page.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.")
            {
                Data = { ["Page ID"] = addInformation.Page.ID, ["Area name"] = addInformation.AreaName, ["Context ID"] = addInformation.ContextID, ["Context"] = addInformation.Context, ["Direction"] = addInformation.Direction }
            };
        }
        // If ContextID is not among the remaining containers, including when it names one of the
        // containers being inserted, they are appended at the end.
        var targetRelativeTo = containers.FirstOrDefault(x => x.ID == addInformation.ContextID);
        if (targetRelativeTo is null)
        {
            containers.AddRange(containersToInsertList);
        }
        else
        {
            switch (addInformation.Direction)
            {
                case ArticleAddDirection.Top:
                    containers.InsertBefore(targetRelativeTo, containersToInsertList);
                    break;
                case ArticleAddDirection.Bottom:
                    containers.InsertAfter(targetRelativeTo, containersToInsertList);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(addInformation.Direction), addInformation.Direction, null);
            }
        }

        // Every container in the merged list is stored, not just the new ones, so siblings whose
        // positions shifted are persisted too.
        WebArticleContainerHelper.EnsureContainersOrderPositionForNewContainers(StoreInformation.All, containers, containers);
        containers.ForEach(doStore);
    }

    /// <summary>
    /// No positions are computed here, so each container is stored with the OrderPosition of 0 set
    /// in Insert.
    /// </summary>
    private static void insertToArea(IList<WebContainer> containers, ContainerAddInformation addInformation)
    {
        MoreEnumerable.ForEach(containers, c =>
        {
            c.AreaName = addInformation.AreaName;
        });
        MoreEnumerable.ForEach(containers, doStore);
    }

    /// <summary>
    /// The container is stored before its paragraphs and articles are aligned to it and before its
    /// active articles are checked.
    /// </summary>
    private static void doStore(WebContainer container)
    {
        container.Store();
        ensureAreasSet(container);
        container.GetArticles(ArticleActiveMode.Active).ForEach(WebArticleManager.CheckChangePageExtensionToMatchItemTemplate);
    }

    /// <summary>
    /// Only items whose area, page or container ID differ are changed and stored. Columns are only
    /// revisited when their paragraph changed. Null paragraph, column or article collections are
    /// skipped.
    /// </summary>
    private static void ensureAreasSet(WebContainer container)
    {
        container.Paragraphs?.ForEach(para =>
        {
            if (para.AreaName != container.AreaName || para.PageID != container.PageID || para.ContainerID != container.ID)
            {
                para.AreaName = container.AreaName;
                para.PageID = container.PageID;
                para.ContainerID = container.ID;
                para.Store();
                para.Columns?.ForEach(col =>
                {
                    if (col.AreaName != para.AreaName || col.PageID != para.PageID || col.ContainerID != para.ContainerID)
                    {
                        col.AreaName = para.AreaName;
                        col.PageID = para.PageID;
                        col.ContainerID = para.ContainerID;
                        col.Store();
                    }
                });
            }
            // Articles are checked for every paragraph, changed or not, against the paragraph's
            // values, which by now match the container.
            para.GetArticles(ArticleActiveMode.Active)?.ForEach(a =>
            {
                if (a.AreaName != para.AreaName || a.PageID != para.PageID || a.ContainerID != para.ContainerID)
                {
                    a.AreaName = para.AreaName;
                    a.PageID = para.PageID;
                    a.ContainerID = para.ContainerID;
                    a.Store();
                }
            });
        });

    }
}
