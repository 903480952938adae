/*
 * Adds a set of pasted or imported containers to a page area, either placed next to a reference
 * container or simply moved into an area. Insert first stamps each container with the target area,
 * page and order position 0, then branches on the add context. In the container context, the
 * area's other containers are loaded, the new ones are spliced in around the reference container,
 * order positions are recomputed over the whole list, and every container in the area is stored.
 * Storing a container also pushes its area, page and ID down to its paragraphs, columns and active
 * articles.
 */
using MoreLinq;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.Main.App;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.ContentOperations.Container.Paste;

#nullable enable

internal abstract class ContainerAddDiscreteBaseController
{
    /// <summary>
    /// Entry point for subclasses. The loop mutates the given containers in place, so callers see
    /// the new area and page even when insertToContainer returns early. Any context other than
    /// Container or Area throws.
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

        // Pasting a single container relative to itself has no position to change, so nothing is
        // stored here.
        if (containersToInsertList.Count == 1 &&
            addInformation.Context == ArticleAddContext.Container &&
            addInformation.ContextID == containersToInsertList.First().ID)
        {
            return;
        }

        // The area's existing containers, minus any being inserted. A container moved within its
        // own area is therefore listed once, at its new place, rather than twice.
        var containers = addInformation.WebProject.ContainerManager
            .GetContainersForPageAndArea(addInformation.Page.ID, addInformation.AreaName)
            .Where(p => containersToInsertList.All(i => p.ID != i.ID))
            .ToList();

        // With nothing left in the area, for example when it held only the container being moved,
        // there is no reference to place against, so this throws with the page, area, context and
        // direction attached as data.
        if (containers.Count <= 0)
        {
            var exception = new ZpMainException($"Keine Container für Seite „{addInformation.Page.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.")
            {
                Data = {
                    ["Page ID"] = addInformation.Page.ID,
                    ["Area name"] = addInformation.AreaName,
                    ["Context ID"] = addInformation.ContextID,
                    ["Context"] = addInformation.Context,
                    ["Direction"] = addInformation.Direction
                }
            };
            throw exception;
        }

        var entry = containers.FirstOrDefault(x => x.ID == addInformation.ContextID);

        // If the reference container is not among the others, the new containers are appended at
        // the end of the area.
        if (entry is null)
        {
            containers.AddRange(containersToInsertList);
        }
        else
        {
            switch (addInformation.Direction)
            {
                case ArticleAddDirection.Top:
                    containers.InsertBefore(entry, containersToInsertList);
                    break;
                case ArticleAddDirection.Bottom:
                    containers.InsertAfter(entry, containersToInsertList);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(addInformation.Direction), addInformation.Direction, null);
            }
        }
            
        // The helper receives the full merged list, not only the inserted containers, so positions
        // are derived from the final order.
        WebArticleContainerHelper.EnsureContainersOrderPositionForNewContainers(
            StoreInformation.All,
            containers,
            containers);

        // Every container in the area is stored, including the unchanged ones, because their order
        // positions may have been rewritten.
        containers.ForEach(doStore);
    }

    private static void insertToArea(IList<WebContainer> containers, ContainerAddInformation addInformation)
    {
        containers.ForEach(c => c.AreaName = addInformation.AreaName);
        containers.ForEach(doStore);
    }

    /// <summary>
    /// Stores the container first, then fixes up its children, then checks each active article's
    /// page extension against its item template.
    /// </summary>
    private static void doStore(WebContainer container)
    {
        container.Store();
        ensureAreasSet(container);
        container.GetArticles(ArticleActiveMode.WantResultActive).ForEach(WebArticleManager.CheckChangePageExtensionToMatchItemTemplate);
    }
        
    /// <summary>
    /// Paragraphs take their values from the container. Columns take them from the paragraph, but
    /// only when the paragraph itself had to change. Articles are checked for every paragraph. Only
    /// objects that differ are stored.
    /// </summary>
    private static void ensureAreasSet(WebContainer container)
    {
        container.Paragraphs?.ForEach(para =>
        {
            if (para.AreaName != container.AreaName ||
                para.PageID != container.PageID ||
                para.ContainerID != container.ID)
            {
                para.AreaName = container.AreaName;
                para.PageID = container.PageID;
                para.ContainerID = container.ID;
                para.Store();
                
                para.Columns?.ForEach(col =>
                {
                    if (col.AreaName != para.AreaName ||
                        col.PageID != para.PageID ||
                        col.ContainerID != para.ContainerID)
                    {
                        col.AreaName = para.AreaName;
                        col.PageID = para.PageID;
                        col.ContainerID = para.ContainerID;
                        col.Store();
                    }
                });
            }

            para.GetArticles(ArticleActiveMode.WantResultActive)?.ForEach(a =>
            {
                if (a.AreaName != para.AreaName ||
                    a.PageID != para.PageID ||
                    a.ContainerID != para.ContainerID)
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
