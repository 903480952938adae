/*
 * Works out where a new or pasted container goes, based on the area list's selection, and returns
 * it as a ContainerAddInformation. The branches follow the same order as the article version.
 * Here, though, a selected article or column is mapped to a paragraph context. A row of no known
 * kind falls back to the area context instead of throwing. AreaListPasteContainerController calls
 * this to get its paste target.
 */
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.Container.Paste;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Container;

internal static class AreaListAddContainerController {
    /// <summary>
    /// If the list has rows but none is selected, this first selects the first row, which changes
    /// the visible selection.
    /// </summary>
    internal static ContainerAddInformation CreateAddInformation(AreaArticleListUserControl list, WebPage page) {
        // AreaInfo is read with ?., so a list without area info gives a null AreaName instead of
        // throwing here.
        ContainerAddInformation addInfo = new ContainerAddInformation {
			AreaName = list.AreaInfo?.Name,
			Page = page,
			RawParameters = new()
        };
        if (list.ListViewControl.HasItems) {
            // select item
            if (list.ListViewControl.SelectedItemCount <= 0) {
                list.ListViewControl.SelectFirstItem();
            }

            // Each lookup uses ?. on SelectedItem. If SelectedItem is null, all four lookups yield
            // null and the area fallback below is used.
            WebArticle? webArticle = list.ListViewControl.SelectedItem?.AsArticle();
            if (webArticle is not null) {
                // An article row targets its paragraph: ContextID is the article's ParagraphID,
                // not the article's own ID. The article's container and column are still copied
                // in.
                addInfo.Context = ArticleAddContext.Paragraph;
                addInfo.Direction = ArticleAddDirection.Bottom;
                addInfo.ContextID = webArticle.ParagraphID;
                addInfo.Paragraph = webArticle.Paragraph;
                addInfo.Container = webArticle.Container;
                addInfo.Column = webArticle.ParagraphColumn;
            } else {
                WebContainer? webContainer = list.ListViewControl.SelectedItem?.AsContainer();
                if (webContainer is not null) {
                    // Only a container row keeps a Container context, with the container's own ID.
                    addInfo.Context = ArticleAddContext.Container;
                    addInfo.Direction = ArticleAddDirection.Bottom;
                    addInfo.ContextID = webContainer.ID;
                    addInfo.Container = webContainer;
                } else {
                    WebParagraph? webParagraph = list.ListViewControl.SelectedItem?.AsParagraph();
                    if (webParagraph is not null) {
                        addInfo.Context = ArticleAddContext.Paragraph;
                        addInfo.Direction = ArticleAddDirection.Bottom;
                        addInfo.ContextID = webParagraph.ID;
                        addInfo.Paragraph = webParagraph;
                        addInfo.Container = webParagraph.Container;
                    } else {
                        WebParagraphColumn? webColumn = list.ListViewControl.SelectedItem?.AsColumn();
                        if (webColumn is not null) {
                            // A column row also becomes a paragraph context. ContextID falls back
                            // to 0 when the column has no paragraph.
                            addInfo.Context = ArticleAddContext.Paragraph;
                            addInfo.Direction = ArticleAddDirection.Bottom;
                            addInfo.ContextID = webColumn.Paragraph?.ID ?? 0;
                            addInfo.Paragraph = webColumn.Paragraph;
                            addInfo.Container = webColumn.Container;
                            addInfo.Column = webColumn;
                        } else {
                            // most probably empty area due to to less rights - fall through
                            addInfo.Context = ArticleAddContext.Area;
                            addInfo.Direction = ArticleAddDirection.None;
                            addInfo.ContextID = 0;
                        }
                    }
                }
            }
        } else {
            // An empty list targets the whole area: direction None and ContextID 0, the same
            // values as the fallback above.
            addInfo.Context = ArticleAddContext.Area;
            addInfo.Direction = ArticleAddDirection.None;
            addInfo.ContextID = 0;
        }

        return addInfo;
    }
}
