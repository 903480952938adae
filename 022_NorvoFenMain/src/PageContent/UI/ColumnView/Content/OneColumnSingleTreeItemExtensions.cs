/*
 * Builds and keeps up to date a flat list of tree items for one page area, where each item stands
 * for a container, row, column or article. Parent links are strings: an item's ComplexParentId
 * holds its parent entity's CalcComplexId and is matched against the other items' ComplexId, and
 * an empty value marks a top-level item. BuildDataSource walks the page from its containers down
 * to its articles, runs the empty-structure cleanup, rebuilds if the cleanup changed anything, and
 * then sorts. AugmentDataSource merges a fresh build into an existing list. The FillMyself…
 * methods reload chosen items from the project through LoadEntityFromDb and FillFromOther, then
 * re-sort the whole list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools;
using ZetaShortPaths;


namespace NorvoFen.Main.PageContent.UI.ColumnView.Content;

internal static class OneColumnSingleTreeItemExtensions
{
	/// <summary>
	/// Sorts by OrderPosition and breaks ties by Id; a null list is left alone. For example,
	/// (position 2, Id 5), (1, 9), (1, 3) sorts to (1, 3), (1, 9), (2, 5).
	/// </summary>
	public static void SortIntelli(this List<OneColumnSingleTreeItem> list)
	{
		list?.Sort(delegate(OneColumnSingleTreeItem a, OneColumnSingleTreeItem b)
		{
			if (a.OrderPosition != b.OrderPosition)
				return a.OrderPosition.CompareTo(b.OrderPosition);
			return a.Id.CompareTo(b.Id);
		});
	}

	/// <summary>
	/// Fetches a fresh copy of the item's entity by ID from the project manager that matches its
	/// runtime type. An item without an entity gives null, and any other entity type throws.
	/// </summary>
	public static WebEntityBase LoadEntityFromDb(this OneColumnSingleTreeItem @this)
	{
		if (@this.Entity == null)
			return null;
		WebProject project = MainHost.Instance.Project;
		WebEntityBase result = @this.Entity switch
		{
			WebContainer webContainer => project.ContainerManager.GetContainerByID(webContainer.ID), 
			WebParagraph webParagraph => project.ParagraphManager.GetParagraphByID(webParagraph.ID), 
			WebParagraphColumn webParagraphColumn => project.ParagraphColumnManager.GetParagraphColumnByID(webParagraphColumn.ID), 
			WebArticle webArticle => project.ArticleManager.GetArticleByID(webArticle.ID), 
			_ => throw new ArgumentException("The type of the entity '" + @this.Entity.GetType().Name + "' is not supported."), 
		};
		return result;
	}

	/// <summary>
	/// Containers are roots, so their empty ComplexParentId makes GetParent return null and
	/// GetSiblings group them with the other top-level items.
	/// </summary>
	public static void FillFromContainer(this OneColumnSingleTreeItem @this, WebContainer container)
	{
		@this.Name = "Container";
		@this.Entity = container;
		@this.Id = container.ID;
		@this.NodeType = AreaNodeType.Container;
		@this.FirstChildArticle = container.GetFirstArticle();
		@this.ComplexParentId = string.Empty;
	}

	public static void FillFromParagraph(this OneColumnSingleTreeItem @this, WebParagraph paragraph)
	{
		@this.Name = "Reihe";
		@this.Entity = paragraph;
		@this.Id = paragraph.ID;
		@this.NodeType = AreaNodeType.Paragraph;
		@this.FirstChildArticle = paragraph.GetFirstArticle();
		OneColumnSingleTreeItem oneColumnSingleTreeItem = @this;
		WebContainer container = paragraph.Container;
		// A row without a container gets an empty parent id below, so it is handled as a top-level
		// item.
		string complexParentId = container?.CalcComplexId();

		oneColumnSingleTreeItem.ComplexParentId = complexParentId ?? string.Empty;
	}

	public static void FillFromColumn(this OneColumnSingleTreeItem @this, WebParagraphColumn column)
	{
		@this.Name = "Spalte";
		@this.Entity = column;
		@this.Id = column.ID;
		@this.NodeType = AreaNodeType.Column;
		@this.FirstChildArticle = column.GetFirstArticle();
		OneColumnSingleTreeItem oneColumnSingleTreeItem = @this;
		WebParagraph paragraph = column.Paragraph;
		string complexParentId = paragraph?.CalcComplexId();

		oneColumnSingleTreeItem.ComplexParentId = complexParentId ?? string.Empty;
	}

	/// <summary>
	/// Builds the validity text from ActiveBegin and ActiveEnd: both valid gives the from–to
	/// format, only begin gives "from", only end gives "until", and neither gives null. The RSS
	/// flag is set only when the area allows RSS and the page's inherited "rss_allow" attribute
	/// converts to true.
	/// </summary>
	public static void FillFromArticle(this OneColumnSingleTreeItem @this, WebArticle article, PageTemplateAreaInfo areaInfo)
	{
		string local;
		bool flag = DateTimeHelper.IsDateValid(article.ActiveBegin);
		bool flag2 = DateTimeHelper.IsDateValid(article.ActiveEnd);
		if (flag)
		{
			if (flag2)
			{
				local = string.Format(Resources.ValidFrom0To1, article.ActiveBegin.ToShortDateString(), article.ActiveEnd.ToShortDateString());
			}
			else
			{
				local = string.Format(Resources.ValidFrom0, article.ActiveBegin.ToShortDateString());
			}
		}
		else if (flag2)
		{
			local = string.Format(Resources.ValidUntil0, article.ActiveEnd.ToShortDateString());
		}
		else
		{
			local = null;
		}
		string text = local;
		bool hasRss = false;
		// Comparing with true makes a null areaInfo count as not allowed.
		if (areaInfo?.AllowRssFeedFromArticles == true)
		{
			string inheritedAttributeValue = article.Page?.GetInheritedAttributeValue("rss_allow");
			bool b = ConvertHelper.ToBoolean(inheritedAttributeValue);
			hasRss = b;
		}
		// The first tuple value is stored as the bitmap image and the second as the SVG image.
		var tuple = InfoTextHelper.GetStyleImage(article);
		string item = tuple.Item1;
		string item2 = tuple.Item2;
		@this.Name = article.Name;
		@this.Entity = article;
		@this.Id = article.ID;
		@this.NodeType = AreaNodeType.Article;
		// An article is its own first child article, so every node type fills this field.
		@this.FirstChildArticle = article;
		OneColumnSingleTreeItem oneColumnSingleTreeItem = @this;
		WebParagraphColumn paragraphColumn = article.ParagraphColumn;
		string complexParentId = paragraphColumn?.CalcComplexId();

		oneColumnSingleTreeItem.ComplexParentId = complexParentId ?? string.Empty;
		@this.ArticleValidFromToFormatted = text;
		@this.ArticleHasRss = hasRss;
		@this.ArticleFooterInfos = InfoTextHelper.MakeInfoText(article);
		@this.ArticleBitmapImageBase64 = item;
		@this.ArticleSvgImageBase64 = item2;
	}

	/// <summary>
	/// Reloads this item and then each ancestor in turn, following ComplexParentId through data.
	/// Afterwards the whole list is re-sorted, because reloaded items may carry new order
	/// positions.
	/// </summary>
	public static void FillMyselfAndParentFromDb(this OneColumnSingleTreeItem @this, PageTemplateAreaInfo areaInfo, List<OneColumnSingleTreeItem> data)
	{
		if (data == null)
			throw new ArgumentNullException("data");
		// The walk ends at a top-level item, where GetParent returns null. It throws if a parent
		// id is not present in data.
		for (OneColumnSingleTreeItem parent = @this; parent != null; parent = parent.GetParent(data))
		{
			parent.FillFromOther(parent.LoadEntityFromDb(), areaInfo);
		}
		data.SortIntelli();
	}

	/// <summary>
	/// Reloads every item that shares this item's parent, including the item itself, and then
	/// re-sorts the whole list.
	/// </summary>
	public static void FillMyselfAndSiblingsFromDb(this OneColumnSingleTreeItem @this, PageTemplateAreaInfo areaInfo, List<OneColumnSingleTreeItem> data)
	{
		if (data == null)
			throw new ArgumentNullException("data");
		foreach (OneColumnSingleTreeItem sibling2 in @this.GetSiblings(data))
		{
			sibling2.FillFromOther(sibling2.LoadEntityFromDb(), areaInfo);
		}
		data.SortIntelli();
	}

	/// <summary>
	/// For an item with a parent, this returns all items whose ComplexParentId equals that parent's
	/// ComplexId. For a top-level item it returns all items with an empty parent id. The result
	/// always includes the item itself.
	/// </summary>
	public static List<OneColumnSingleTreeItem> GetSiblings(this OneColumnSingleTreeItem item, List<OneColumnSingleTreeItem> data)
	{
		OneColumnSingleTreeItem parent = item.GetParent(data);
		if (parent != null)
		{
			return data.Where((OneColumnSingleTreeItem e) => e.ComplexParentId == parent.ComplexId).ToList();
		}
		return data.Where((OneColumnSingleTreeItem e) => e.ComplexParentId.IsNullOrEmpty()).ToList();
	}

	/// <summary>
	/// Returns null for a top-level item and throws when the named parent is missing from data, so
	/// callers never get null for a dangling link.
	/// </summary>
	private static OneColumnSingleTreeItem GetParent(this OneColumnSingleTreeItem item, List<OneColumnSingleTreeItem> data)
	{
		if (item.ComplexParentId.IsNullOrEmpty())
			return null;
		OneColumnSingleTreeItem oneColumnSingleTreeItem = data.FirstOrDefault((OneColumnSingleTreeItem e) => e.ComplexId == item.ComplexParentId);
		if (oneColumnSingleTreeItem != null)
			return oneColumnSingleTreeItem;
		throw new ArgumentException("The parent with complex ID '" + item.ComplexParentId + "' was not found in the data source.");
	}

	/// <summary>
	/// If the item already holds an entity, the new one must have the same runtime type. A null
	/// other throws in every case, either in this check or in the default branch.
	/// </summary>
	public static void FillFromOther(this OneColumnSingleTreeItem @this, WebEntityBase other, PageTemplateAreaInfo areaInfo)
	{
		if (@this.Entity != null && @this.Entity.GetType() != other?.GetType())
		{
			throw new ArgumentException($"The type of the entity '{@this.Entity.GetType().Name}' does not match the type of the other entity '{other?.GetType().Name}'.");
		}
		switch (other)
		{
		case WebContainer container:
			@this.FillFromContainer(container);
			break;
		case WebParagraph paragraph:
			@this.FillFromParagraph(paragraph);
			break;
		case WebParagraphColumn column:
			@this.FillFromColumn(column);
			break;
		case WebArticle article:
			@this.FillFromArticle(article, areaInfo);
			break;
		default:
			throw new ArgumentException("The type of the other entity '" + other?.GetType().Name + "' is not supported.");
		}
	}

	/// <summary>
	/// Gives "TypeName - ID". For example, a WebParagraph with ID 42 yields "WebParagraph - 42".
	/// The entity is cast to IArticleLike to read its ID.
	/// </summary>
	public static string CalcComplexId(this WebEntityBase entity)
	{
		return $"{entity?.GetType().Name} - {((IArticleLike)entity)?.ID}";
	}

	/// <summary>
	/// A page that is not found gives an empty list. Otherwise each container of the area named by
	/// areaInfo is added, followed by its rows, their columns and their articles, so the list is
	/// first in depth-first order and sorting comes only at the end.
	/// </summary>
	public static List<OneColumnSingleTreeItem> BuildDataSource(int pageId, PageTemplateAreaInfo areaInfo)
	{
		WebProject project = MainHost.Instance.Project;
		var page = project.PageManager.GetPageByID(pageId);
		if (page == null)
			return new List<OneColumnSingleTreeItem>();
		List<OneColumnSingleTreeItem> result = new List<OneColumnSingleTreeItem>();
		var containers = page.GetContainers(areaInfo?.Name);
		foreach (var container in containers)
		{
			OneColumnSingleTreeItem child1 = new OneColumnSingleTreeItem();
			child1.FillFromContainer(container);
			result.Add(child1);
			// Null collections are treated as empty so that the nested loops need no null checks.
			WebParagraphCollection paragraphs = container.Paragraphs ?? new WebParagraphCollection();
			foreach (var paragraph in paragraphs)
			{
				OneColumnSingleTreeItem child2 = new OneColumnSingleTreeItem();
				child2.FillFromParagraph(paragraph);
				result.Add(child2);
				var columns = paragraph.Columns ?? new WebParagraphColumnCollection();
				foreach (var column in columns)
				{
					OneColumnSingleTreeItem child3 = new OneColumnSingleTreeItem();
					child3.FillFromColumn(column);
					result.Add(child3);
					var articles = column.GetArticles(ArticleActiveMode.WithEmpty);
					foreach (var article in articles)
					{
						OneColumnSingleTreeItem child4 = new OneColumnSingleTreeItem();
						child4.FillFromArticle(article, areaInfo);
						result.Add(child4);
					}
				}
			}
		}
		// Cleanup runs on the freshly built items before sorting; if it changed anything, the
		// list is rebuilt so nodes for structures deleted here do not stay in it.
		if (checkDeleteEmptyContainersAndParagraphsAndColumns(result))
			return BuildDataSource(pageId, areaInfo);
		// Sorting happens only on the list that passed cleanup without changes.
		result.SortIntelli();
		return result;
	}

	/// <summary>
	/// Keeps the target's item objects, adds source items whose ComplexId is new, and then drops
	/// every item whose ComplexId is absent from source. For example, target {A, B} and source {B',
	/// C} give {B, C}, where B is the target's object. Unlike BuildDataSource, the cleanup result
	/// is ignored here.
	/// </summary>
	public static List<OneColumnSingleTreeItem> AugmentDataSource(List<OneColumnSingleTreeItem> target, List<OneColumnSingleTreeItem> source)
	{
		if (target == null)
			throw new ArgumentNullException("target");
		if (source == null)
			throw new ArgumentNullException("source");
		// Copies target so that the caller's list is not changed.
		List<OneColumnSingleTreeItem> result = new List<OneColumnSingleTreeItem>(target);
		HashSet<string> hashSet = target.Select((OneColumnSingleTreeItem e) => e.ComplexId).ToHashSet();
		HashSet<string> sourceComplexIds = source.Select((OneColumnSingleTreeItem e) => e.ComplexId).ToHashSet();
		foreach (OneColumnSingleTreeItem item2 in source)
		{
			if (!hashSet.Contains(item2.ComplexId))
			{
				result.Add(item2);
			}
		}
		result.RemoveAll((OneColumnSingleTreeItem item) => !sourceComplexIds.Contains(item.ComplexId));
		checkDeleteEmptyContainersAndParagraphsAndColumns(result);
		result.SortIntelli();
		return result;
	}

	/// <summary>
	/// Collects the entities by node type, then runs up to ten passes of empty-column, empty-row
	/// and empty-container checks plus hierarchy checks, stopping early after a pass that changes
	/// nothing. Returns true if any pass reported a change; null or empty data returns false at
	/// once.
	/// </summary>
	private static bool checkDeleteEmptyContainersAndParagraphsAndColumns(List<OneColumnSingleTreeItem> data)
	{
		if (data == null || data.Count == 0)
			return false;
		// A single clone is shared by every EnsureHierachy call across all passes.
		StoreInformation storeInformation = StoreInformation.All.Clone();
		bool anythingDeleted = false;
		List<WebArticle> articles = new List<WebArticle>();
		List<WebParagraph> paragraphs = new List<WebParagraph>();
		List<WebParagraphColumn> columns = new List<WebParagraphColumn>();
		List<WebContainer> containers = new List<WebContainer>();
		foreach (OneColumnSingleTreeItem item in data)
		{
			switch (item.NodeType)
			{
			case AreaNodeType.Article:
				// Because the entity is read with "as", an item whose entity has another type adds
				// null here.
				articles.Add(item.Entity as WebArticle);
				break;
			case AreaNodeType.Paragraph:
				paragraphs.Add(item.Entity as WebParagraph);
				break;
			case AreaNodeType.Container:
				containers.Add(item.Entity as WebContainer);
				break;
			case AreaNodeType.Column:
				columns.Add(item.Entity as WebParagraphColumn);
				break;
			}
		}
		int tries = 0;
		// The post-increment allows passes while tries is 0 to 9, so at most ten passes run.
		while (tries++ < 10)
		{
			bool anythingDeletedLocally = false;
			articles.ForEach(delegate(WebArticle a)
			{
				// Each article's column is checked here, in addition to the columns collected from
				// column items.
				WebParagraphColumn paragraphColumn = a?.ParagraphColumn;
				if (ParagraphColumnDeletionController.CheckDeleteEmptyColumn(paragraphColumn, null))
				{
					anythingDeletedLocally = true;
				}
			});
			columns.ForEach(delegate(WebParagraphColumn col)
			{
				// The row is read before the column check, so the hierarchy check below uses the
				// row the column had at the start of this step.
				WebParagraph paragraph = col?.Paragraph;
				if (ParagraphColumnDeletionController.CheckDeleteEmptyColumn(col, null))
				{
					anythingDeletedLocally = true;
				}
				// A column whose row was deleted in an earlier pass has no row any more.
				if (paragraph != null && ParagraphSanityController.EnsureHierachy(storeInformation, paragraph))
				{
					anythingDeletedLocally = true;
				}
			});
			paragraphs.ForEach(delegate(WebParagraph para)
			{
				if (ParagraphDeletionController.CheckDeleteEmptyParagraph(para, null))
				{
					anythingDeletedLocally = true;
				}
				if (ParagraphSanityController.EnsureHierachy(storeInformation, para))
				{
					anythingDeletedLocally = true;
				}
			});
			containers.ForEach(delegate(WebContainer container)
			{
				if (ContainerDeletionController.CheckDeleteEmptyContainer(container, null))
				{
					anythingDeletedLocally = true;
				}
				if (ParagraphSanityController.EnsureHierachy(storeInformation, container))
				{
					anythingDeletedLocally = true;
				}
			});
			// A pass with no change ends the loop. If that happens on the first pass,
			// anythingDeleted stays false.
			if (!anythingDeletedLocally)
				break;
			anythingDeleted = true;
		}
		return anythingDeleted;
	}

	/// <summary>
	/// Maps each node type to the add context of the same name. Any other node type throws.
	/// </summary>
	public static ArticleAddContext GetAddContext(this OneColumnSingleTreeItem item)
	{
		return item.NodeType switch
		{
			AreaNodeType.Article => ArticleAddContext.Article, 
			AreaNodeType.Column => ArticleAddContext.Column, 
			AreaNodeType.Paragraph => ArticleAddContext.Paragraph, 
			AreaNodeType.Container => ArticleAddContext.Container, 
			_ => throw new ArgumentException($"The node type '{item.NodeType}' is not supported for determining the add context."), 
		};
	}
}
