/*
 * Places added or pasted paragraphs into an area, a container or beside another paragraph, and
 * stores them. Insert stamps area, page and a zero order position onto each paragraph, then
 * dispatches on the context to one of three insert methods. The container and paragraph paths
 * rebuild the ordered list, recompute order positions and store every paragraph in it. The area
 * path only assigns a container, creating one if needed. Every store goes through doStore, which
 * also aligns the paragraph's columns and articles with it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using NorvoFen.Main.App;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Base;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.ContentOperations.Paragraph.Paste {
	internal abstract class ParagraphAddDiscreteBaseController {

		/// <summary>
		/// Container is preset only for paragraphs whose container ID is zero or less; the
		/// container and paragraph paths overwrite it for all paragraphs anyway.
		/// </summary>
		protected static WebEntityBase Insert(IList<WebParagraph> paragraphs, ParagraphAddInformation addInformation) {
			paragraphs.ForEach(p => {
				p.AreaName = addInformation.AreaName;
				p.Page = addInformation.Page;
				p.OrderPosition = 0;
				if (p.ContainerID <= 0 && addInformation.Container != null) {
					p.Container = addInformation.Container;
				}
			});
			
			switch (addInformation.Context) {
				case ArticleAddContext.Paragraph:
					return insertToParagraph(paragraphs, addInformation);
				case ArticleAddContext.Container:
					return insertToContainer(paragraphs, addInformation);
				case ArticleAddContext.Area:
					return insertToArea(paragraphs, addInformation);
				default:
					throw new ArgumentOutOfRangeException(nameof(addInformation.Context), addInformation.Context, null);
			}
		}

		private static WebContainer insertToContainer(IEnumerable<WebParagraph> paragraphsToInsert, ParagraphAddInformation addInformation) {
			List<WebParagraph> paragraphsToInsertList = paragraphsToInsert.ToList();
			paragraphsToInsertList.ForEach(p => {
				p.AreaName = addInformation.AreaName;
				p.Page = addInformation.Page;
				p.Container = addInformation.Container;
			});
            // Unlike Insert, this path requires a container; a missing one throws with page, area,
            // context and direction in the exception data.
            WebContainer container = addInformation.Container ?? throw new ZpMainException(
                $"Kein Container für Seite „{addInformation.Page.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.") {
				Data = {
					["Page ID"] = addInformation.Page.ID,
					["Area name"] = addInformation.AreaName,
					["Context ID"] = addInformation.ContextID,
					["Context"] = addInformation.Context,
					["Direction"] = addInformation.Direction
				}
			};
			var paragraphsOfContainer = container.Paragraphs;
            // An empty container simply takes the new paragraphs; otherwise Top anchors them at
            // the first paragraph and Bottom at the last, and any other direction throws.
            if (paragraphsOfContainer.None()) {
				paragraphsOfContainer.AddRange(paragraphsToInsertList);
			} else {
				switch (addInformation.Direction) {
					case ArticleAddDirection.Top:
						paragraphsOfContainer.InsertBefore(paragraphsOfContainer.First(), paragraphsToInsertList);
						break;
					case ArticleAddDirection.Bottom:
						paragraphsOfContainer.InsertAfter(paragraphsOfContainer.Last(), paragraphsToInsertList);
						break;
					default:
						throw new ArgumentOutOfRangeException(nameof(addInformation.Direction), addInformation.Direction, null);
				}
			}

			// Order positions are recomputed over the whole container list, so every paragraph in
			// it is stored, not only the inserted ones.
			WebArticleParagraphHelper.EnsureParagraphsOrderPositionForNewParagraphs(StoreInformation.All, paragraphsOfContainer);
			paragraphsOfContainer.ForEach(doStore);
			return container;
		}

		private static WebContainer insertToParagraph(IEnumerable<WebParagraph> paragraphsToInsert, ParagraphAddInformation addInformation) {
			List<WebParagraph> paragraphsToInsertList = paragraphsToInsert.ToList();
			paragraphsToInsertList.ForEach(p => {
				p.AreaName = addInformation.AreaName;
				p.Page = addInformation.Page;
				p.Container = addInformation.Container;
			});
			// Container must be set on this path. Inserted paragraphs are filtered out by ID, so
			// moving a paragraph within its own container does not duplicate it: container 1, 2, 3
			// with paragraph 2 placed below context 3 gives 1, 3, 2.
			List<WebParagraph> templateParagraphs = addInformation.Container.Paragraphs
				.Where(p => paragraphsToInsertList.All(i => p.ID != i.ID))
				.ToList();

            // If only the inserted paragraphs were in the container, nothing is left to anchor on
            // and this throws.
            if (templateParagraphs.Count <= 0) {
				throw new ZpMainException(
                    $"Keine Reihen für Seite „{addInformation.Page.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.") {
					Data = {
						["Page ID"] = addInformation.Page.ID,
						["Area name"] = addInformation.AreaName,
						["Context ID"] = addInformation.ContextID,
						["Context"] = addInformation.Context,
						["Direction"] = addInformation.Direction
					}
				};
			}
			WebParagraph paragraphBeforeOrAfter = templateParagraphs.FirstOrDefault(x => x.ID == addInformation.ContextID);
			// A context ID that matches no remaining paragraph appends the new paragraphs at the
			// end instead of failing.
			if (paragraphBeforeOrAfter == null) {
				templateParagraphs.AddRange(paragraphsToInsertList);
			} else {
				switch (addInformation.Direction) {
					case ArticleAddDirection.Top:
						templateParagraphs.InsertBefore(paragraphBeforeOrAfter, paragraphsToInsertList);
						break;
					case ArticleAddDirection.Bottom:
						templateParagraphs.InsertAfter(paragraphBeforeOrAfter, paragraphsToInsertList);
						break;
					default:
						throw new ArgumentOutOfRangeException(nameof(addInformation.Direction), addInformation.Direction, null);
				}
			}

			WebArticleParagraphHelper.EnsureParagraphsOrderPositionForNewParagraphs(StoreInformation.All, templateParagraphs);
			
			templateParagraphs.ForEach(doStore);
			return addInformation.Container;
		}

		private static WebContainer insertToArea(IList<WebParagraph> paragraphs, ParagraphAddInformation addInformation) {
			// A missing container is created in the first paragraph's project and stored before
			// the paragraphs point at it; an empty list makes First throw.
			if (addInformation.Container == null) {
				WebContainer container = new(paragraphs.First().WebProject) {AreaName = addInformation.AreaName, Page = addInformation.Page};
				container.Store();
				addInformation.Container = container;
			}
			paragraphs.ForEach(p => {
				p.AreaName = addInformation.AreaName;
				p.Page = addInformation.Page;
				p.Container = addInformation.Container;
			});
			// No order positions are recomputed here, so the paragraphs keep the zero set in
			// Insert.
			paragraphs.ForEach(doStore);
			return addInformation.Container;
		}



		/// <summary>
		/// Stores the paragraph, pushes its area, page and container to its columns and articles,
		/// then hands each article to
		/// WebArticleManager.CheckChangePageExtensionToMatchItemTemplate.
		/// </summary>
		private static void doStore(WebParagraph paragraph) {
			paragraph.Store();
			ensureAreasSet(paragraph);
			paragraph.GetArticles()
				.ForEach(WebArticleManager.CheckChangePageExtensionToMatchItemTemplate);
		}

		private static void ensureAreasSet(WebParagraph paragraph) {
			// Columns and article lists may be null. A column or article is stored only when area
			// name, page ID or container ID differs; articles copy from their already aligned
			// column.
			paragraph.Columns?.ForEach(col => {
				if (col.AreaName != paragraph.AreaName || col.PageID != paragraph.PageID || col.ContainerID != paragraph.ContainerID) {
					col.AreaName = paragraph.AreaName;
					col.PageID = paragraph.PageID;
					col.ContainerID = paragraph.ContainerID;
					col.Store();
				}
				col.GetArticles()?.ForEach(a => {
					if (a.AreaName != col.AreaName || a.PageID != col.PageID || a.ContainerID != col.ContainerID) {
						a.AreaName = col.AreaName;
						a.PageID = col.PageID;
						a.ContainerID = col.ContainerID;
						a.Store();
					}
				});
			});
		}
    }
}
