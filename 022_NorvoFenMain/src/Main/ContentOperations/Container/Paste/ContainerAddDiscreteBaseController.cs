/*
 * Inserts pasted or moved containers into a page area and then stores them along with their
 * paragraphs, columns and articles. Insert first copies the target AreaName and Page onto each
 * incoming container and sets its OrderPosition to 0. It then picks a path from
 * addInformation.Context. The Container path merges the incoming containers into the area's
 * existing list next to a context container. The Area path stores them without reordering. Both
 * paths end in doStore, which also realigns the area, page and container references of each
 * paragraph, column and article to match its container.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using MoreLinq;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.Main.Main.ContentOperations.Article.Add;

namespace NorvoFen.Main.Main.ContentOperations.Container.Paste;

internal abstract class ContainerAddDiscreteBaseController
{
	protected static void Insert(
		[NotNull] IList<WebContainer> containers,
		[NotNull] ContainerAddInformation addInformation)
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
				// Only the Container and Area contexts are handled; any other value fails here
				// before anything is stored.
				throw new ArgumentOutOfRangeException(nameof(addInformation.Context), addInformation.Context, null);
		}
	} // Insert 

	private static void insertToContainer(
		[NotNull] IEnumerable<WebContainer> containersToInsert,
		ContainerAddInformation addInformation)
	{
		var containersToInsertList = containersToInsert.ToList();

		// Dropping a single container onto itself ends the method without storing anything, even
		// though Insert has already changed its AreaName, Page and OrderPosition in memory.
		if (containersToInsertList.Count == 1
			&& addInformation.Context == ArticleAddContext.Container
			&& addInformation.ContextID == containersToInsertList.First().ID)
		{
			return;
		}

		// Containers being inserted are removed from the area's current list, so a container moved
		// within the same area is not listed twice. For example, moving container 7 in an area
		// holding 5, 7 and 9 leaves 5 and 9 here.
		var containers = addInformation.WebProject.ContainerManager
			.GetContainersForPageAndArea(addInformation.Page.ID, addInformation.AreaName)
			.Where(p => containersToInsertList.All(i => p.ID != i.ID))
			.ToList();

		// If no other container remains in the area, the method throws instead of inserting, so
		// this path cannot fill an empty area.
		if (containers.Count <= 0)
		{
			throw new ZpMainException($"Keine Container für Seite „{addInformation.Page.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.")
			{
				Data =
				{
					["Page ID"] = addInformation.Page.ID,
					["Area name"] = addInformation.AreaName,
					["Context ID"] = addInformation.ContextID,
					["Context"] = addInformation.Context,
					["Direction"] = addInformation.Direction,
				}
			};
		}

		var context = containers.FirstOrDefault(x => x.ID == addInformation.ContextID);

		// If the context container is not in the remaining list, the incoming containers are
		// appended at the end. Otherwise Direction places them directly before (Top) or after
		// (Bottom) the context container.
		if (context == null)
		{
			containers.AddRange(containersToInsertList);
		}
		else
		{
			switch (addInformation.Direction)
			{
				case ArticleAddDirection.Top:
					containers.InsertBefore(context, containersToInsertList);
					break;

				case ArticleAddDirection.Bottom:
					containers.InsertAfter(context, containersToInsertList);
					break;

				default:
					throw new ArgumentOutOfRangeException(nameof(addInformation.Direction), addInformation.Direction, null);
			}
		}

		// The merged list, in its final order, is passed as both arguments to the order-position
		// helper. Every container in the area is then stored, not just the inserted ones.
		WebArticleContainerHelper.EnsureContainersOrderPositionForNewContainers(
			StoreInformation.All,
			containers,
			containers);

		containers.ForEach(doStore);
	} // insertToContainer 

	private static void insertToArea(
		[NotNull] IList<WebContainer> containers,
		ContainerAddInformation addInformation)
	{
		// AreaName is assigned again here; Insert has already set it, and this path stores the
		// containers without touching their order.
		containers.ForEach(c =>
		{
			c.AreaName = addInformation.AreaName;
		});

		containers.ForEach(doStore);
	} // insertToArea 

	private static void doStore(WebContainer container)
	{
		// The container is stored before its paragraphs and articles are compared against its
		// AreaName, PageID and ID.
		container.Store();

		ensureAreasSet(container);

		container.GetArticles(ArticleActiveMode.OnlyActive)
			.ForEach(NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core.WebArticleManager.CheckChangePageExtensionToMatchItemTemplate);
	} // doStore 

	/// <summary>
	/// Paragraphs, and then their columns and active articles, are only written back when one of
	/// the three values differs from the parent, so unchanged items are not stored again. Columns
	/// are only checked when their paragraph itself had to change. Articles are checked for every
	/// paragraph. A null Paragraphs, Columns or article list is skipped.
	/// </summary>
	private static void ensureAreasSet(WebContainer container)
	{
		container.Paragraphs?.ForEach(para =>
		{
			if (para.AreaName != container.AreaName
			    || para.PageID != container.PageID
			    || para.ContainerID != container.ID)
			{
				para.AreaName = container.AreaName;
				para.PageID = container.PageID;
				para.ContainerID = container.ID;
				para.Store();

				para.Columns?.ForEach(col =>
				{
					if (col.AreaName != para.AreaName
					    || col.PageID != para.PageID
					    || col.ContainerID != para.ContainerID)
					{
						col.AreaName = para.AreaName;
						col.PageID = para.PageID;
						col.ContainerID = para.ContainerID;
						col.Store();
					}
				});
			}

			para.GetArticles(ArticleActiveMode.OnlyActive)?.ForEach(a =>
			{
				if (a.AreaName != para.AreaName
				    || a.PageID != para.PageID
				    || a.ContainerID != para.ContainerID)
				{
					a.AreaName = para.AreaName;
					a.PageID = para.PageID;
					a.ContainerID = para.ContainerID;
					a.Store();
				}
			});
		});
	} // ensureAreasSet 

} // class ContainerAddDiscreteBaseController
