/*
 * Places a new web article into a page's content tree, which runs from page area to container,
 * paragraph, paragraph column and article. The target in that tree is chosen by the add context
 * and direction. InsertArticle stamps the page and area on the article, then hands off to one
 * handler per context. The article and column Top/Bottom handlers insert the article among
 * existing siblings and renumber their OrderPosition values from 0. The other handlers first
 * create and store a new column, or a whole new paragraph and column, or a new container,
 * paragraph and column, to hold the article. Every path that doesn't throw ends in doStore with
 * symlink dependency checking turned on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ZetaAsync;
using NorvoFen.Main.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Areas.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.Main.ContentOperations.Article.Add
{
	/// <summary>
	/// Abstract base for article-adding controllers. Its only non-private member is the static
	/// InsertArticle; every other method here is a private step that it reaches.
	/// </summary>
	internal abstract class ArticleAddDiscreteBaseController
	{
		/// <exception cref="ArgumentOutOfRangeException"/>
		protected static void InsertArticle(WebArticle article, ArticleAddInformation addInformation)
		{
			// Every path sets the page and area here; the context handlers below only choose the
			// article's container, paragraph and column and its position.
			article.Page = addInformation.Page;
			article.AreaName = addInformation.AreaName;

			switch (addInformation.Context)
			{
				case ArticleAddContext.Article:
					insertArticleToArticle(article, addInformation);
					break;
				case ArticleAddContext.Column:
					insertArticleToColumn(article, addInformation);
					break;
				case ArticleAddContext.Paragraph:
					insertArticleToParagraph(article, addInformation);
					break;
				case ArticleAddContext.Container:
					insertArticleToContainer(article, addInformation);
					break;
				case ArticleAddContext.Area:
					insertArticleToArea(article, addInformation);
					break;
				// A context value outside the five handled ones lands here before anything has
				// been stored.
				default:
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Puts the new article directly above (Top) or below (Bottom) the article whose ID is
		/// ContextID, inside that article's paragraph column.
		/// </summary>
		private static void insertArticleToArticle(WebArticle article, ArticleAddInformation addInformation)
		{
			var contextArticle = addInformation.WebProject?.ArticleManager.GetArticleByID(addInformation.ContextID);

			// If the context article or its column isn't found, an empty list is used. The new
			// article is then just appended, and the container, paragraph and column IDs below
			// fall back to 0.
			List<WebArticle> articles = contextArticle?.ParagraphColumn?.GetArticles() ?? new List<WebArticle>();
			// The anchor is looked up again inside the list, so the insert uses the list's own
			// instance; if it is missing, the article goes to the end.
			WebArticle contextArticleCheck = articles.FirstOrDefault(x => x.ID == addInformation.ContextID);
			if (contextArticleCheck == null)
			{
				articles.Add(article);
			}
			else
			{
				switch (addInformation.Direction)
				{
					case ArticleAddDirection.Top:
						articles.InsertBefore(contextArticleCheck, article);
						break;
					case ArticleAddDirection.Bottom:
						articles.InsertAfter(contextArticleCheck, article);
						break;
					default:
						// Left, Right and None are not valid beside an article and fail here,
						// before any store.
						throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for article addition.");
				}
			}

			// Copying the context article's IDs puts the new article in the same container,
			// paragraph and column.
			article.ContainerID = contextArticle?.ContainerID ?? 0;
			article.ParagraphID = contextArticle?.ParagraphID ?? 0;
			article.ParagraphColumnID = contextArticle?.ParagraphColumnID ?? 0;

			// Renumbers the list 0, 1, 2 and so on, storing only items whose position changes.
			// Example: [A(0), B(1)] with Top on A gives [new, A, B]. A becomes 1 and B becomes 2,
			// and both store only their position. The new article is stored in the loop only if
			// its old value wasn't 0.
			int position = 0;

			articles.ForEach(x =>
			{
				if (x.OrderPosition != position)
				{
					x.OrderPosition = position;
					if (x.ID == article.ID)
					{
						// The new article is stored here in full, without the symlink flag; other
						// articles only persist their position, synchronously.
						doStore(article);
					}
					else
					{
						x.StoreOrderPosition(new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.Synchronous });
					}
				}
				position++;
			});

			// This final store always runs, so the article is saved even when the loop skipped it.
			doStore(article, true);
		}

		/// <summary>
		/// Top and Bottom insert the article into the existing column with ID ContextID. Right and
		/// Left create a new column beside it in the same paragraph.
		/// </summary>
		private static void insertArticleToColumn(WebArticle article, ArticleAddInformation addInformation)
		{
			switch (addInformation.Direction)
			{
				case ArticleAddDirection.Top:
				case ArticleAddDirection.Bottom:
					{
						var paragraphColumn = addInformation.WebProject?.ParagraphColumnManager.GetParagraphColumnByID(addInformation.ContextID);
						List<WebArticle> articles = paragraphColumn?.GetArticles();
						switch (addInformation.Direction)
						{
							case ArticleAddDirection.Top:
								// When ContextArticleID is 0 or less, every article matches, so
								// Top inserts before the first article. Otherwise it inserts
								// before the article with that ID.
								articles?.InsertBefore(articles?.FirstOrDefault(pi => addInformation.ContextArticleID <= 0 || addInformation.ContextArticleID == pi.ID),
									article);
								break;
							case ArticleAddDirection.Bottom:
								// Bottom is the mirror case: it inserts after the last article, or
								// after the one matching ContextArticleID.
								articles.InsertAfter(articles?.LastOrDefault(pi => addInformation.ContextArticleID <= 0 || addInformation.ContextArticleID == pi.ID),
									article);
								break;
							default:
								throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for column addition.");
						}

						// The article takes its IDs from the column itself, so it stays in that
						// column whichever neighbour was the anchor.
						article.ContainerID = paragraphColumn?.ContainerID ?? 0;
						article.ParagraphID = paragraphColumn?.ParagraphID ?? 0;
						article.ParagraphColumnID = paragraphColumn?.ID ?? 0;
						// Same renumbering and storing rule as in the article case above.
						int position = 0;
						articles?.ForEach(x =>
						{
							if (x.OrderPosition != position)
							{
								x.OrderPosition = position;
								if (x.ID == article.ID)
								{
									doStore(article);
								}
								else
								{
									x.StoreOrderPosition(new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.Synchronous });
								}
							}
							position++;
						});

						doStore(article, true);
					}
					break;

				case ArticleAddDirection.Right:
				case ArticleAddDirection.Left:
					{
						// The column's paragraph and its column list are passed on; without a
						// paragraph the list is empty.
						var paragraphColumn = addInformation.WebProject.ParagraphColumnManager.GetParagraphColumnByID(addInformation.ContextID);
						var paragraph = paragraphColumn?.Paragraph;
						var columns = paragraphColumn?.Paragraph?.Columns ?? new List<WebParagraphColumn>();
						doInsertToColumnLeftOrRight(article, addInformation, paragraph, columns);
					}
					break;
				default:
					throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for column addition.");
			}
		}

		/// <summary>
		/// Splits the articles around the context article (found by ContextArticleID) out of its
		/// column. The ones before it go into a new paragraph placed before the given paragraph,
		/// and the ones after it into a new paragraph placed after it.
		/// </summary>
		private static void doSplitOneColumnArticlesIntoParagraphs(ArticleAddInformation addInformation, WebParagraph paragraph)
		{
			WebArticle contextArticle = addInformation.WebProject?.ArticleManager.GetArticleByID(addInformation.ContextArticleID);
			var articlesBefore = new List<WebArticle>();
			var articlesAfter = new List<WebArticle>();
			// The helper fills both lists through the ref parameters; an empty list skips its
			// block below.
			WebArticleParagraphColumnHelper.GetArticlesBeforeAndAfterInColumn(contextArticle, ref articlesBefore, ref articlesAfter);
			if (articlesBefore.Count > 0)
			{
				var paragraphs = contextArticle?.Container?.Paragraphs;
				// The new paragraph takes ContainerID and EditingMode from the first article of
				// the group.
				var paragraphBefore = new WebParagraph(addInformation.WebProject)
				{
					AreaName = addInformation?.AreaName,
					OrderPosition = 0,
					Page = addInformation?.Page,
					ContainerID = articlesBefore.First().ContainerID,
					EditingMode = articlesBefore.First().EditingMode
				};
				paragraphs?.InsertBefore(paragraph, paragraphBefore);
				// The order helper runs with StoreInformation.All before the new column is built.
				// The paragraph's ID is read later, when the articles are moved.
				WebArticleParagraphHelper.EnsureParagraphsOrderPositionForNewParagraph(StoreInformation.All, paragraphs, paragraphBefore);
				var newColumn = new WebParagraphColumn(addInformation?.WebProject)
				{
					AreaName = addInformation?.AreaName,
					OrderPosition = 0,
					Page = addInformation?.Page,
					ContainerID = paragraphBefore.ContainerID,
					Paragraph = paragraphBefore,
					EditingMode = paragraphBefore.EditingMode
				};
				newColumn.Store();
				// Each moved article is re-pointed at the new paragraph and its single new column,
				// then stored on its own.
				foreach (WebArticle a in articlesBefore)
				{
					a.ContainerID = paragraphBefore.ContainerID;
					a.ParagraphID = paragraphBefore.ID;
					a.ParagraphColumnID = newColumn.ID;
					a.Store();
				}
			}

			// Mirror of the block above for the articles after the context article, inserted after
			// the given paragraph.
			if (articlesAfter.Count > 0)
			{
				var paragraphs = contextArticle?.Container?.Paragraphs;
				var paragraphAfter = new WebParagraph(addInformation?.WebProject)
				{
					AreaName = addInformation?.AreaName,
					OrderPosition = 0,
					Page = addInformation?.Page,
					ContainerID = articlesAfter.First().ContainerID,
					EditingMode = articlesAfter.First().EditingMode
				};
				paragraphs?.InsertAfter(paragraph, paragraphAfter);
				WebArticleParagraphHelper.EnsureParagraphsOrderPositionForNewParagraph(StoreInformation.All, paragraphs, paragraphAfter);
				var newColumn = new WebParagraphColumn(addInformation?.WebProject)
				{
					AreaName = addInformation?.AreaName,
					OrderPosition = 0,
					Page = addInformation?.Page,
					ContainerID = paragraphAfter.ContainerID,
					Paragraph = paragraphAfter,
					EditingMode = paragraphAfter.EditingMode
				};
				newColumn.Store();
				foreach (WebArticle a in articlesAfter)
				{
					a.ContainerID = paragraphAfter.ContainerID;
					a.ParagraphID = paragraphAfter.ID;
					a.ParagraphColumnID = newColumn.ID;
					a.Store();
				}
			}
		}

		/// <summary>
		/// Creates a new column to the Right or Left of the column with ID ContextID, and puts the
		/// article in it.
		/// </summary>
		private static void doInsertToColumnLeftOrRight(WebArticle article, ArticleAddInformation addInformation, WebParagraph paragraph, List<WebParagraphColumn> columns)
		{
			// First throws InvalidOperationException when no column in the list has ContextID.
			WebParagraphColumn contextParagraphColumn = columns.First(x => x.ID == addInformation.ContextID);
			var newColumn = new WebParagraphColumn(addInformation.WebProject)
			{
				AreaName = addInformation.AreaName,
				OrderPosition = 0,
				Page = addInformation.Page,
				ContainerID = paragraph.ContainerID,
				Paragraph = paragraph,
				EditingMode = article.EditingMode
			};
			// The column CSS values from the request override the new column's defaults only when
			// they are non-empty.
			if (!string.IsNullOrEmpty(addInformation.ColumnInlineCss))
			{
				newColumn.InlineCss = addInformation.ColumnInlineCss;
			}

			if (!string.IsNullOrEmpty(addInformation.ColumnCssClass))
			{
				newColumn.CssClass = addInformation.ColumnCssClass;
			}

			if (contextParagraphColumn == null)
			{
				columns.Add(newColumn);
			}
			else
			{
				switch (addInformation.Direction)
				{
					case ArticleAddDirection.Right:
						columns.InsertAfter(contextParagraphColumn, newColumn);
						break;

					case ArticleAddDirection.Left:
						columns.InsertBefore(contextParagraphColumn, newColumn);
						break;

					default:
						throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for column addition.");
				}
			}

			// Renumbers the columns from 0. Example: [C1(0), C2(1)] with Right on C1 gives [C1,
			// new, C2]. The new column goes from 0 to 1 and is stored in the loop, and C2 stores
			// 2. With Left on C1, the new column keeps 0, so the check after the loop stores it.
			bool selfStored = false;
			int position = 0;
			columns.ForEach(x =>
			{
				if (x.OrderPosition != position)
				{
					x.OrderPosition = position;
					if (x.ID == newColumn.ID)
					{
						selfStored = true;
						newColumn.Store();
					}
					else
					{
						x.StoreOrderPosition(new OrderPositionStoreInformation { AsynchronousMode = AsynchronousMode.Synchronous });
					}
				}
				position++;
			});

			// Makes sure the new column is stored exactly once, whether or not its position
			// changed in the loop.
			if (!selfStored)
			{
				newColumn.Store();
			}

			// The article joins the new column, in the paragraph's container.
			article.ContainerID = paragraph.ContainerID;
			article.Paragraph = paragraph;
			article.ParagraphColumn = newColumn;
			doStore(article, true);
		}

		/// <summary>
		/// Creates a new container above or below the container with ID ContextID in the page area.
		/// It then gives the container one paragraph and one column to hold the article.
		/// </summary>
		private static void insertArticleToContainer(WebArticle article, ArticleAddInformation addInformation)
		{
			WebContainerCollection containers = addInformation.WebProject.ContainerManager.GetContainersForPageAndArea(addInformation.Page.ID, addInformation.AreaName);
			// An area with no containers fails here with page, area and context values attached in
			// Data.
			if (containers.Count <= 0)
			{
				throw new ZpMainException($"Keine Container für Seite „{addInformation.Page.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.")
				{
					Data =
					{
						["Page ID"] = addInformation.Page.ID,
						["Area name"] = addInformation.AreaName,
						["Context article ID"] = addInformation.ContextArticleID,
						["Context ID"] = addInformation.ContextID,
						["Context"] = addInformation.Context
					}
				};
			}

			// First throws InvalidOperationException if no container in the area has ContextID.
			WebContainer contextContainer = containers.First(x => x.ID == addInformation.ContextID);
			var newContainer = new WebContainer(addInformation.WebProject)
			{
				AreaName = addInformation.AreaName,
				OrderPosition = 0,
				Page = addInformation.Page,
				EditingMode = article.EditingMode
			};

			if (contextContainer == null)
			{
				containers.Add(newContainer);
			}
			else
			{
				switch (addInformation.Direction)
				{
					case ArticleAddDirection.Top:
						containers.InsertBefore(contextContainer, newContainer);
						break;
					case ArticleAddDirection.Bottom:
						containers.InsertAfter(contextContainer, newContainer);
						break;
					default:
						throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for container addition.");
				}
			}

			// The ordering helper runs before newContainer.ID is read for the paragraph below.
			WebArticleContainerHelper.EnsureContainersOrderPositionForNewContainer(StoreInformation.All, containers, newContainer);
			var newParagraph = new WebParagraph(addInformation.WebProject)
			{
				AreaName = addInformation.AreaName,
				OrderPosition = 0,
				Page = addInformation.Page,
				ContainerID = newContainer.ID,
				EditingMode = article.EditingMode
			};

			// Here the column CSS values are also applied to the new paragraph, not only to the
			// column.
			if (!string.IsNullOrEmpty(addInformation.ColumnInlineCss))
			{
				newParagraph.InlineCss = addInformation.ColumnInlineCss;
			}

			if (!string.IsNullOrEmpty(addInformation.ColumnCssClass))
			{
				newParagraph.CssClass = addInformation.ColumnCssClass;
			}

			// The paragraph is stored before the column that points to it, and the column is
			// stored before the article.
			newParagraph.Store();
			var newColumn = new WebParagraphColumn(addInformation.WebProject)
			{
				AreaName = addInformation.AreaName,
				OrderPosition = 0,
				Page = addInformation.Page,
				Paragraph = newParagraph,
				ContainerID = newParagraph.ContainerID,
				EditingMode = article.EditingMode
			};

			if (!string.IsNullOrEmpty(addInformation.ColumnInlineCss))
			{
				newColumn.InlineCss = addInformation.ColumnInlineCss;
			}

			if (!string.IsNullOrEmpty(addInformation.ColumnCssClass))
			{
				newColumn.CssClass = addInformation.ColumnCssClass;
			}

			newColumn.Store();
			article.Container = newContainer;
			article.Paragraph = newParagraph;
			article.ParagraphColumn = newColumn;
			doStore(article, true);
		}

		/// <summary>
		/// Inserts a new paragraph above or below the paragraph with ID ContextID, within that
		/// paragraph's container. It gives the paragraph one column for the article.
		/// </summary>
		private static void insertArticleToParagraph(WebArticle article, ArticleAddInformation addInformation)
		{
			// Repeats the dispatch check so that a call with any other context fails even outside
			// InsertArticle.
			if (addInformation.Context != ArticleAddContext.Paragraph)
			{
				throw new ArgumentOutOfRangeException(nameof(addInformation.Context), addInformation.Context, null);
			}

			// The paragraph is looked up through the article's WebProject; the new objects below
			// use addInformation.WebProject.
			WebContainer paragraphContainer = article.WebProject.ParagraphManager.GetParagraphByID(addInformation.ContextID)?.Container;
			WebParagraphCollection paragraphs = paragraphContainer?.Paragraphs;
			// Fails when the paragraph or its container can't be found, or the container has no
			// paragraphs.
			if (paragraphs == null || paragraphs.Count <= 0)
			{
				throw new ZpMainException($"Keine Reihen für Seite „{addInformation.Page.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.")
				{
					Data =
					{
						["Page ID"] = addInformation.Page.ID,
						["Area name"] = addInformation.AreaName,
						["Context article ID"] = addInformation.ContextArticleID,
						["Context ID"] = addInformation.ContextID,
						["Context"] = addInformation.Context
					}
				};
			}

			WebParagraph contextParagraph = paragraphs.First(x => x.ID == addInformation.ContextID);
			var newParagraph = new WebParagraph(addInformation.WebProject)
			{
				AreaName = addInformation.AreaName,
				OrderPosition = 0,
				Page = addInformation.Page,
				Container = paragraphContainer,
				EditingMode = article.EditingMode
			};

			if (contextParagraph == null)
			{
				paragraphs.Add(newParagraph);
				// When there is no anchor, the new paragraph is appended and borrows the container
				// ID of the first paragraph.
				newParagraph.ContainerID = paragraphs.First().ContainerID;
			}
			else
			{
				newParagraph.ContainerID = contextParagraph.ContainerID;
				switch (addInformation.Direction)
				{
					case ArticleAddDirection.Top:
						paragraphs.InsertBefore(contextParagraph, newParagraph);
						break;
					case ArticleAddDirection.Bottom:
						paragraphs.InsertAfter(contextParagraph, newParagraph);
						break;
					default:
						throw new ZpMainException($"Unexpected add direction „{addInformation.Direction}“ for paragraph addition.");
				}
			}

			// The ordering helper stores the paragraph order with StoreInformation.All before the
			// new column is created and stored.
			WebArticleParagraphHelper.EnsureParagraphsOrderPositionForNewParagraph(StoreInformation.All, paragraphs, newParagraph);
			var newColumn = new WebParagraphColumn(addInformation.WebProject)
			{
				AreaName = addInformation.AreaName,
				OrderPosition = 0,
				Page = addInformation.Page,
				Paragraph = newParagraph,
				ContainerID = newParagraph.ContainerID,
				EditingMode = article.EditingMode
			};

			if (!string.IsNullOrEmpty(addInformation.ColumnInlineCss))
			{
				newColumn.InlineCss = addInformation.ColumnInlineCss;
			}

			if (!string.IsNullOrEmpty(addInformation.ColumnCssClass))
			{
				newColumn.CssClass = addInformation.ColumnCssClass;
			}

			newColumn.Store();
			// The article sits in the new paragraph's only column and takes its container ID.
			article.ContainerID = newParagraph.ContainerID;
			article.Paragraph = newParagraph;
			article.ParagraphColumn = newColumn;
			doStore(article, true);
		}

		/// <summary>
		/// Builds a new container, paragraph and column in the area for the article. Only Bottom
		/// places the container after the existing ones.
		/// </summary>
		private static void insertArticleToArea(WebArticle article, ArticleAddInformation addInformation)
		{
			int position;
			switch (addInformation.Direction)
			{
				case ArticleAddDirection.None:
					position = 0;
					break;
				case ArticleAddDirection.Top:
					position = 0;
					break;
				case ArticleAddDirection.Right:
					position = 0;
					break;
				case ArticleAddDirection.Bottom:
					// DefaultIfEmpty yields one null for an empty area, so Max gives 0 and the
					// position is 1. Containers at 0, 1 and 4 give 5.
					position = addInformation.Page.GetContainers(addInformation.AreaName).DefaultIfEmpty().Max(c => c?.OrderPosition ?? 0) + 1;
					break;
				case ArticleAddDirection.Left:
					position = 0;
					break;
				default:
					throw new ArgumentOutOfRangeException(nameof(addInformation.Direction), addInformation.Direction, null);
			}

			// Existing containers are not renumbered here; the new container simply takes the
			// computed position.
			var newContainer = new WebContainer(addInformation.WebProject)
			{
				AreaName = addInformation.AreaName,
				OrderPosition = position,
				Page = addInformation.Page,
				EditingMode = article.EditingMode
			};
			// The container, paragraph and column are each stored before the next object that
			// refers to them is created.
			newContainer.Store();
			var newParagraph = new WebParagraph(addInformation.WebProject)
			{
				AreaName = addInformation.AreaName,
				OrderPosition = 0,
				Page = addInformation.Page,
				Container = newContainer,
				EditingMode = article.EditingMode
			};
			newParagraph.Store();
			var newColumn = new WebParagraphColumn(addInformation.WebProject)
			{
				AreaName = addInformation.AreaName,
				OrderPosition = 0,
				Page = addInformation.Page,
				Container = newContainer,
				Paragraph = newParagraph,
				EditingMode = article.EditingMode
			};

			// Unlike in the container case, the column CSS values go only to the column here.
			if (!string.IsNullOrEmpty(addInformation.ColumnInlineCss))
			{
				newColumn.InlineCss = addInformation.ColumnInlineCss;
			}

			if (!string.IsNullOrEmpty(addInformation.ColumnCssClass))
			{
				newColumn.CssClass = addInformation.ColumnCssClass;
			}

			newColumn.Store();
			article.Container = newContainer;
			article.Paragraph = newParagraph;
			article.ParagraphColumn = newColumn;
			doStore(article, true);
		}

		/// <summary>
		/// Saves the article with all store options. A non-null flag also sets whether symlink
		/// dependency checking is triggered; null keeps what StoreInformation.All carries.
		/// </summary>
		private static void doStore(WebArticle article, bool? wantTriggerSymlinkDependencyChecking = default)
		{
			// The flag is set on the Clone() result, not on the shared StoreInformation.All
			// instance itself.
			var storeInformation = StoreInformation.All.Clone();
			if (wantTriggerSymlinkDependencyChecking != null)
			{
				storeInformation.SymlinkRelated.WantTriggerSymlinkDependencyChecking = wantTriggerSymlinkDependencyChecking.GetValueOrDefault();
			}

			article.Store(storeInformation);
			// Runs after every article store so the page extension is checked against the
			// article's item template.
			WebArticleManager.CheckChangePageExtensionToMatchItemTemplate(article);
		}
	}
}
