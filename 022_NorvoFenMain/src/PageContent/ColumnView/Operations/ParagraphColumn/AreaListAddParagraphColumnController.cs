/*
 * Works out where a new or pasted paragraph column goes, based on the area list's selection, and
 * returns it as a ParagraphColumnAddInformation. The branches follow the article version's order.
 * A selected article is mapped to its paragraph. A selected column is the one case that uses
 * direction Right. An empty list targets the whole area, and a row of no known kind throws.
 */
using System;

using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.ParagraphColumn;

internal static class AreaListAddParagraphColumnController {
    /// <summary>
    /// If the list has rows but none is selected, this first selects the first row, which changes
    /// the visible selection.
    /// </summary>
    internal static ParagraphColumnAddInformation CreateAddInformation(AreaArticleListUserControl list, WebPage page) {
        // AreaInfo is read without ?., unlike the container version, so this expects the list to
        // have area info.
        ParagraphColumnAddInformation addInfo = new ParagraphColumnAddInformation {
                AreaName = list.AreaInfo.Name,
                Page = page,
                RawParameters = new()
        };
        if (list.ListViewControl.HasItems) {
            // select item
            if (list.ListViewControl.SelectedItemCount <= 0) {
                list.ListViewControl.SelectFirstItem();
            }

            WebArticle? webArticle = list.ListViewControl.SelectedItem.AsArticle();
            if (webArticle is not null) {
                // An article row targets its paragraph through the article's ParagraphID. Its
                // column is not copied into the request.
                addInfo.Context = ArticleAddContext.Paragraph;
                addInfo.Direction = ArticleAddDirection.Bottom;
                addInfo.ContextID = webArticle.ParagraphID;
                addInfo.Container = webArticle.Container;
                addInfo.Paragraph = webArticle.Paragraph;
            } else {
                WebContainer? webContainer = list.ListViewControl.SelectedItem.AsContainer();
                if (webContainer is not null) {
                    // A container row sets only Container, with the container's own ID as
                    // ContextID.
                    addInfo.Context = ArticleAddContext.Container;
                    addInfo.Direction = ArticleAddDirection.Bottom;
                    addInfo.ContextID = webContainer.ID;
                    addInfo.Container = webContainer;
                } else {
                    WebParagraph? webParagraph = list.ListViewControl.SelectedItem.AsParagraph();
                    if (webParagraph is not null) {
                        addInfo.Context = ArticleAddContext.Paragraph;
                        addInfo.Direction = ArticleAddDirection.Bottom;
                        addInfo.ContextID = webParagraph.ID;
                        addInfo.Container = webParagraph.Container;
                        addInfo.Paragraph = webParagraph;
                    } else {
                        WebParagraphColumn? webColumn = list.ListViewControl.SelectedItem.AsColumn();
                        if (webColumn is not null) {
                            // A column row keeps a Column context with direction Right, the only
                            // branch here that is not Bottom. The column, its paragraph and its
                            // container are all set.
                            addInfo.Context = ArticleAddContext.Column;
                            addInfo.Direction = ArticleAddDirection.Right;
                            addInfo.ContextID = webColumn.ID;
                            addInfo.Container = webColumn.Container;
                            addInfo.Paragraph = webColumn.Paragraph;
                            addInfo.Column = webColumn;
                        } else {
                            // A selected row that is none of the four kinds throws instead of
                            // returning a partial request.
                            throw new ArgumentOutOfRangeException();
                        }
                    }
                }
            }
        } else {
            // An empty list gives an Area context with direction None and ContextID 0.
            addInfo.Context = ArticleAddContext.Area;
            addInfo.Direction = ArticleAddDirection.None;
            addInfo.ContextID = 0;
        }

        return addInfo;
    }
}
