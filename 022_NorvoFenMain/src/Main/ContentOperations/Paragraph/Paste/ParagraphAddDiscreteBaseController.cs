/*
 * Places added or pasted paragraphs into a page area, into a container, or next to a given
 * paragraph, and then saves them. Insert gives every paragraph the target area and page and resets
 * its order position. It then picks one of three insert paths from the context. The container and
 * paragraph paths splice the new paragraphs into an ordered list, renumber that list and store
 * every paragraph in it. The area path creates a container when none exists. Each paragraph is
 * saved through doStore, which also pushes the paragraph's area, page and container down onto its
 * columns and their articles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MoreLinq;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.Main.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.Main.Main.ContentOperations.Article.Add;

namespace NorvoFen.Main.Main.ContentOperations.Paragraph.Paste
{
    internal abstract class ParagraphAddDiscreteBaseController
    {
        protected static WebEntityBase Insert(IList<WebParagraph> paragraphs, ParagraphAddInformation addInformation)
        {
            paragraphs.ForEach(p => {
                p.AreaName = addInformation.AreaName;
                p.Page = addInformation.Page;
                // Every paragraph starts at OrderPosition 0. The container and paragraph paths
                // renumber through EnsureParagraphsOrderPositionForNewParagraphs, while the area
                // path stores the 0 unchanged.
                p.OrderPosition = 0;
                // Container is filled in here only for paragraphs whose ContainerID is zero or
                // less, so a paragraph already bound to a container keeps it at this step. All
                // three insert paths assign Container again afterwards.
                if (p.ContainerID <= 0)
                {
                    if (addInformation.Container != null)
                        p.Container = addInformation.Container;
                }
            });

            switch (addInformation.Context)
            {
                case ArticleAddContext.Paragraph:
                    return insertToParagraph(paragraphs, addInformation);
                case ArticleAddContext.Container:
                    return insertToContainer(paragraphs, addInformation);
                case ArticleAddContext.Area:
                    return insertToArea(paragraphs, addInformation);
                default:
                    // Any context other than the three listed throws before anything is stored.
                    throw new ArgumentOutOfRangeException(nameof(addInformation.Context), addInformation.Context, null);
            }
        }

        /// <summary>
        /// Adds the paragraphs at the top or bottom of the context container. A missing container
        /// throws a ZpMainException whose Data carries the page, area, context and direction. An
        /// empty container simply receives the paragraphs in their given order, whatever the
        /// direction.
        /// </summary>
        private static WebContainer insertToContainer(IEnumerable<WebParagraph> paragraphsToInsert, ParagraphAddInformation addInformation)
        {
            var paragraphsToInsertList = paragraphsToInsert.ToList();
            paragraphsToInsertList.ForEach(p => {
                p.AreaName = addInformation.AreaName;
                p.Page = addInformation.Page;
                p.Container = addInformation.Container;
            });

            WebContainer container = addInformation.Container;
            if (container is null)
            {
                throw new ZpMainException($"Kein Container für Seite „{addInformation.Page.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.")
                {
                    Data = {
                                { "Page ID", addInformation.Page.ID },
                                { "Area name", addInformation.AreaName },
                                { "Context ID", addInformation.ContextID},
                                { "Context", addInformation.Context},
                                { "Direction", addInformation.Direction},
                            }
                };
            }

            var paragraphs = container.Paragraphs;
            if (paragraphs.None())
            {
                paragraphs.AddRange(paragraphsToInsertList);
            }
            else
            {
                switch (addInformation.Direction)
                {
                    case ArticleAddDirection.Top:
                        // Top anchors the insert on the current first paragraph, and Bottom
                        // anchors it on the current last one.
                        paragraphs.InsertBefore(paragraphs.First(), paragraphsToInsertList); 
                        break;
                    case ArticleAddDirection.Bottom:
                        paragraphs.InsertAfter(paragraphs.Last(), paragraphsToInsertList);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(addInformation.Direction), addInformation.Direction, null);
                }
            }

            // Renumbering and storing cover the whole container list, not only the new paragraphs,
            // so existing paragraphs are saved again with whatever positions the helper assigns.
            WebArticleParagraphHelper.EnsureParagraphsOrderPositionForNewParagraphs(StoreInformation.All, paragraphs);
            paragraphs.ForEach(doStore);
            return container;
        }

        /// <summary>
        /// Adds the paragraphs above or below the paragraph named by ContextID. The working list is
        /// a copy of the container's paragraphs that leaves out any paragraph whose ID matches one
        /// being inserted, so a paragraph moved within its own container is not counted twice.
        /// </summary>
        private static WebContainer insertToParagraph(IEnumerable<WebParagraph> paragraphsToInsert, ParagraphAddInformation addInformation)
        {
            var paragraphsToInsertList = paragraphsToInsert.ToList();
            paragraphsToInsertList.ForEach(p => {
                p.AreaName = addInformation.AreaName;
                p.Page = addInformation.Page;
                p.Container = addInformation.Container;
            });

            var paragraphs = addInformation.Container.Paragraphs
                .Where(p => paragraphsToInsertList.All(i => p.ID != i.ID)).ToList();
            // If nothing is left after that filter, a ZpMainException with the same diagnostic
            // Data is thrown.
            if (paragraphs.Count <= 0)
            {
                throw new ZpMainException($"Keine Reihen für Seite „{addInformation.Page.TitleOrName}“ und Bereich „{addInformation.AreaName}“ gefunden.")
                {
                    Data = {
                                { "Page ID", addInformation.Page.ID },
                                { "Area name", addInformation.AreaName },
                                { "Context ID", addInformation.ContextID},
                                { "Context", addInformation.Context},
                                { "Direction", addInformation.Direction},
                            }
                };
            }

            // Example: the container holds A, B, C and ContextID is B's ID. Pasting X with Top
            // gives A, X, B, C, and with Bottom gives A, B, X, C. If ContextID matches no
            // remaining paragraph, X is appended after C.
            var current = paragraphs.FirstOrDefault(x => x.ID == addInformation.ContextID);
            if (current == null)
            {
                paragraphs.AddRange(paragraphsToInsertList);
            }
            else
            {
                switch (addInformation.Direction)
                {
                    case ArticleAddDirection.Top:
                        paragraphs.InsertBefore(current, paragraphsToInsertList); 
                        break;
                    case ArticleAddDirection.Bottom:
                        paragraphs.InsertAfter(current, paragraphsToInsertList);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(addInformation.Direction), addInformation.Direction, null);
                }
            }

            // Only the list built above is renumbered and stored. It is not written back to
            // Container.Paragraphs here, so the new order lives in the stored positions.
            WebArticleParagraphHelper.EnsureParagraphsOrderPositionForNewParagraphs(StoreInformation.All, paragraphs);
            paragraphs.ForEach(doStore);
            return addInformation.Container;
        }

        /// <summary>
        /// When no container is given, a new one is created in the first paragraph's web project,
        /// stored, and written back to addInformation.Container so the caller can see it. That step
        /// needs at least one paragraph, because First() throws on an empty list. No ordering
        /// helper runs on this path.
        /// </summary>
        private static WebContainer insertToArea(IList<WebParagraph> paragraphs, ParagraphAddInformation addInformation)
        {
            if (addInformation.Container is null)
            {
                var container = new WebContainer(paragraphs.First().WebProject)
                {
                    AreaName = addInformation.AreaName,
                    Page = addInformation.Page
                };
                container.Store();
                addInformation.Container = container;
            }

            paragraphs.ForEach(p => {
                p.AreaName = addInformation.AreaName;
                p.Page = addInformation.Page;
                p.Container = addInformation.Container;
            });

            paragraphs.ForEach(doStore);
            return addInformation.Container;
        }

        /// <summary>
        /// Saves one paragraph and then aligns its columns and their articles with it. After that,
        /// WebArticleManager checks each article's page extension against its item template.
        /// </summary>
        private static void doStore(WebParagraph paragraph)
        {
            paragraph.Store();
            ensureAreasSet(paragraph);
            paragraph.GetArticles().ForEach(WebArticleManager.CheckChangePageExtensionToMatchItemTemplate);
        }

        /// <summary>
        /// Columns and articles are compared on area name, page ID and container ID. Each one is
        /// stored only when one of the three values differs, so unchanged children cause no extra
        /// writes.
        /// </summary>
        private static void ensureAreasSet(WebParagraph paragraph)
        {
            paragraph.Columns?.ForEach(col => {
                if (col.AreaName != paragraph.AreaName || col.PageID != paragraph.PageID || col.ContainerID != paragraph.ContainerID)
                {
                    col.AreaName = paragraph.AreaName;
                    col.PageID = paragraph.PageID;
                    col.ContainerID = paragraph.ContainerID;
                    col.Store();
                }

                // Articles are compared with the column after the column has been updated, so they
                // end up with the paragraph's values.
                col.GetArticles()?.ForEach(a => {
                    if (a.AreaName != col.AreaName || a.PageID != col.PageID || a.ContainerID != col.ContainerID)
                    {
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
