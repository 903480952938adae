/*
 * Builds the ParagraphAddInformation that tells the add-article operation where new content should
 * go, based on what is selected in an area's list control. The single static method first fills
 * the area name, the page and an empty parameter dictionary. It then tries to read the selected
 * item as an article, a container, a paragraph and a column, in that order. Each recognised kind
 * sets an anchor ID and the Bottom direction. An empty list or an unrecognised item falls back to
 * the Area context with no direction and ID 0.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.ContentOperations.Paragraph.Paste;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.PageContent.ColumnView.Operations.Paragraph
{
    internal static class AreaListAddParagraphController
    {
        internal static ParagraphAddInformation CreateAddInformation(
            AreaArticleListUserControl list,
            WebPage page)
        {
            var info = new ParagraphAddInformation();
            info.AreaName = list.AreaInfo.Name;
            info.Page = page;
            info.RawParameters = new StringStringDictionary();

            // When the list has items but none is selected, the first item is selected so there is
            // an item to anchor to; this also changes the selection the user sees.
            if (list.ListViewControl.HasItems)
            {
                if (list.ListViewControl.SelectedItemCount == 0)
                {
                    list.ListViewControl.SelectFirstItem();
                }
                var paraItem = list.ListViewControl.SelectedItem;
                var article = paraItem?.AsArticle();
                // An article anchors in Paragraph context through its owning paragraph's ID, so
                // the new content goes below that paragraph and takes over its container and
                // column.
                if (article != null)
                {
                    info.Context = ArticleAddContext.Paragraph;
                    info.Direction = ArticleAddDirection.Bottom;
                    info.ContextID = article.ParagraphID;
                    info.Paragraph = article.Paragraph;
                    info.Container = article.Container;
                    info.Column = article.ParagraphColumn;
                }
                else
                {
                    var container = list.ListViewControl.SelectedItem?.AsContainer();
                    if (container != null)
                    {
                        info.Context = ArticleAddContext.Container;
                        info.Direction = ArticleAddDirection.Bottom;
                        info.ContextID = container.ID;
                        info.Container = container;
                    }
                    else
                    {
                        var paragraph = list.ListViewControl.SelectedItem.AsParagraph();
                        if (paragraph != null)
                        {
                            info.Context = ArticleAddContext.Paragraph;
                            info.Direction = ArticleAddDirection.Bottom;
                            info.ContextID = paragraph.ID;
                            info.Paragraph = paragraph;
                            info.Container = paragraph.Container;
                        }
                        else
                        {
                            var column = list.ListViewControl.SelectedItem.AsColumn();
                            if (column != null)
                            {
                                info.Context = ArticleAddContext.Paragraph;
                                info.Direction = ArticleAddDirection.Bottom;
                                // A column without a paragraph still reports Paragraph context but
                                // gets ContextID 0; for example, an empty column gives ContextID 0
                                // and a null Paragraph.
                                info.ContextID = column.Paragraph?.ID ?? 0;
                                info.Paragraph = column.Paragraph;
                                info.Container = column.Container;
                                info.Column = column;
                            }
                            else
                            {
                                // The item matched none of the four kinds, so it is handled like
                                // an empty list and content is added at area level.
                                info.Context = ArticleAddContext.Area;
                                info.Direction = ArticleAddDirection.None;
                                info.ContextID = 0;
                            }
                        }
                    }
                }
            }
            else
            {
                info.Context = ArticleAddContext.Area;
                info.Direction = ArticleAddDirection.None;
                info.ContextID = 0;
            }

            return info;
        }

    }
}
