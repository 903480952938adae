/*
 * Adds an article relative to whatever row is selected in an area list, then selects the new rows.
 * CreateAddInformation turns the list's current selection into an ArticleAddInformation. If the
 * list has rows but none is selected, it first selects the first row. The context is an article,
 * container, paragraph or column, or the whole area when the list is empty. AddArticle passes that
 * request to ArticleAddController and awaits it. When articles come back, it refills the list, and
 * inside the refill callback it selects the matching rows and focuses the first of them.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using DevExpress.XtraTreeList.Nodes;

using JetBrains.Annotations;

using NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Extended;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Article;

internal sealed class AreaListAddArticleController {
    private readonly AreaArticleListUserControl _owner;

    public AreaListAddArticleController([NotNull] AreaArticleListUserControl owner) {
        _owner = owner;
    }

    /// <summary>
    /// The add request is always built from the list's current selection, so calling this can
    /// change that selection before anything is added.
    /// </summary>
    public async Task AddArticle(WebPage page) {
        ArticleAddInformation articleAddInfo = CreateAddInformation(_owner, page);
        ArticleAddResult? addInfo = await new ArticleAddController(null).AddArticle(articleAddInfo);
        // A null result, or a result with no articles, leaves the list untouched with no refill at
        // all.
        if (addInfo?.Articles is not null && addInfo.Articles.Any()) {
            _owner.Refill(treeList => {
                // move to selected Items
                // remark: we cannot register ListViewControl_SelectedIndexChanged to Tracing and restore selected items
                //         since scrolling and focusing event are raised before selected items - and we cannot check for selection = 0!
                //         also selectedItems will not be updated with callback of refill
                System.Collections.Generic.List<TreeListNode> nodesToSelect = [];
                // newFoc ends up as the first matching node in traversal order; that node becomes
                // the focused row.
                TreeListNode? newFoc = null;
                int foundCount = 0;
                treeList.Traverse(traverseInfo => {
                    AreaSingleListItem? item = (AreaSingleListItem?)traverseInfo.Node?.Tag;
                    // A row matches only when both the runtime type of its entity and its ID equal
                    // those of an added article, so an entity of another type that shares the ID
                    // is not picked.
                    if (addInfo.Articles.Any(s => s.GetType() == item!.Entity.Entity.GetType() && s.ID == item.Entity.ID)) {
                        nodesToSelect.Add(traverseInfo.Node!);
                        if (foundCount == 0) {
                            newFoc = traverseInfo.Node;
                        }

                        foundCount++;
                    }

                    // The walk stops once as many matches as added articles have been found. For
                    // example, with two added articles it breaks right after the second match
                    // instead of visiting the rest of the tree.
                    if (foundCount >= addInfo.Articles.Length && newFoc is not null) {
                        traverseInfo.TreeTraversalContinueType = ExtendedTreeTraversalContinueType.Break;
                    }
                });

                // Clearing first makes the new rows replace the old selection rather than extend
                // it.
                treeList.Selection.Clear();
                treeList.Selection.Add(nodesToSelect);
                treeList.FocusedNode = newFoc;
                newFoc.EnsureVisible();
            });
        }
    }

    /// <summary>
    /// Builds the insert position from the selection of the given list. It works on the list passed
    /// in, not on an owner field, so paste code can call it too.
    /// </summary>
    internal static ArticleAddInformation CreateAddInformation(AreaArticleListUserControl list, WebPage? page) {
        ArticleAddInformation addInfo = new ArticleAddInformation {
                AreaName = list.AreaInfo.Name,
                Page = page,
                IgnoreMarked = false, // dont ignore marked articles
                RawParameters = new()
        };
        // An empty list yields an Area context with direction None and ContextID 0; see the else
        // branch.
        if (list.ListViewControl.HasItems) {
            // select item
            if (list.ListViewControl.SelectedItemCount <= 0) {
                // This changes the visible selection as a side effect, so SelectedItem below has a
                // row to read.
                list.ListViewControl.SelectFirstItem();
            }

            // The kinds are tried in a fixed order: article, then container, then paragraph, then
            // column. The first one that fits decides the context.
            WebArticle? webArticle = list.ListViewControl.SelectedItem.AsArticle();
            if (webArticle is not null) {
                // For an article row, ContextID is the article's own ID, and its paragraph,
                // container and column are all copied into the request.
                addInfo.Context = ArticleAddContext.Article;
                addInfo.Direction = ArticleAddDirection.Bottom;
                addInfo.ContextID = webArticle.ID;
                addInfo.Paragraph = webArticle.Paragraph;
                addInfo.Container = webArticle.Container;
                addInfo.Column = webArticle.ParagraphColumn;
            } else {
                WebContainer? webContainer = list.ListViewControl.SelectedItem.AsContainer();
                if (webContainer is not null) {
                    // For a container row, only Container is set; Paragraph and Column stay unset.
                    addInfo.Context = ArticleAddContext.Container;
                    addInfo.Direction = ArticleAddDirection.Bottom;
                    addInfo.ContextID = webContainer.ID;
                    addInfo.Container = webContainer;
                } else {
                    WebParagraph? webParagraph = list.ListViewControl.SelectedItem.AsParagraph();
                    if (webParagraph is not null) {
                        // For a paragraph row, the paragraph and its container are set, but no
                        // column.
                        addInfo.Context = ArticleAddContext.Paragraph;
                        addInfo.Direction = ArticleAddDirection.Bottom;
                        addInfo.ContextID = webParagraph.ID;
                        addInfo.Paragraph = webParagraph;
                        addInfo.Container = webParagraph.Container;
                    } else {
                        WebParagraphColumn? webColumn = list.ListViewControl.SelectedItem.AsColumn();
                        if (webColumn is not null) {
                            // For a column row, the column and its paragraph and container are all
                            // set, and ContextID is the column's ID.
                            addInfo.Context = ArticleAddContext.Column;
                            addInfo.Direction = ArticleAddDirection.Bottom;
                            addInfo.ContextID = webColumn.ID;
                            addInfo.Paragraph = webColumn.Paragraph;
                            addInfo.Container = webColumn.Container;
                            addInfo.Column = webColumn;
                        } else {
                            // A selected row that is none of the four kinds makes this method
                            // throw instead of returning a partial request.
                            throw new ArgumentOutOfRangeException();
                        }
                    }
                }
            }
        } else {
            addInfo.Context = ArticleAddContext.Area;
            addInfo.Direction = ArticleAddDirection.None;
            addInfo.ContextID = 0;
        }

        return addInfo;
    }
}
