/*
 * Builds the ParagraphColumnAddInformation that AreaListPasteParagraphColumnController uses as its
 * paste target, from the owning area list's current selection. The area name comes from the list,
 * and the page comes from the main form's page tree. The selected item is classified as article,
 * container, paragraph or column, in that order, and the first match fills context, direction,
 * context ID and parent objects. An empty list targets the area. A selection that matches none of
 * the four types throws.
 */
using System;
using JetBrains.Annotations;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Main.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.ParagraphColumn
{
    internal static class AreaListAddParagraphColumnController
    {
        [NotNull]
        internal static ParagraphColumnAddInformation CreateAddInformation([NotNull] AreaArticleListUserControl list)
        {
            // The cast requires the application's main form to be a MainForm; any other form type
            // throws InvalidCastException.
            MainForm mainform = (MainForm)AppHost.MainHost.Instance.ApplicationContext.MainForm;
            ParagraphColumnAddInformation info = new()
                                          {
                                              AreaName = list.AreaInfo.Name,
                                              Page = mainform.PageTreeControl.TreeView.SelectedPage,
                                              RawParameters = new(),
                                          };
            if (list.ListViewControl.HasItems)
            {
                // With items present but nothing selected, the first item is selected so that
                // SelectedItem has something to classify; the user sees this selection change.
                if (list.ListViewControl.SelectedItemCount <= 0)
                {
                    list.ListViewControl.SelectFirstItem();
                }

                WebArticle? webArticle = list.ListViewControl.SelectedItem.AsArticle();
                if (webArticle != null)
                {
                    // An article anchors to its paragraph: the context is Paragraph with the
                    // article's ParagraphID, and the column goes to the bottom.
                    info.Context = ArticleAddContext.Paragraph;
                    info.Direction = ArticleAddDirection.Bottom;
                    info.ContextID = webArticle.ParagraphID;
                    info.Container = webArticle.Container;
                    info.Paragraph = webArticle.Paragraph;
                }
                else
                {
                    WebContainer? webContainer = list.ListViewControl.SelectedItem.AsContainer();
                    if (webContainer != null)
                    {
                        info.Context = ArticleAddContext.Container;
                        info.Direction = ArticleAddDirection.Bottom;
                        info.ContextID = webContainer.ID;
                        info.Container = webContainer;
                    }
                    else
                    {
                        WebParagraph? webParagraph = list.ListViewControl.SelectedItem.AsParagraph();
                        if (webParagraph != null)
                        {
                            info.Context = ArticleAddContext.Paragraph;
                            info.Direction = ArticleAddDirection.Bottom;
                            info.ContextID = webParagraph.ID;
                            info.Container = webParagraph.Container;
                            info.Paragraph = webParagraph;
                        }
                        else
                        {
                            WebParagraphColumn? webColumn = list.ListViewControl.SelectedItem.AsColumn();
                            if (webColumn != null)
                            {
                                // Only a selected column gives Column context, direction Right and
                                // the column's own ID. The container variant instead anchors a
                                // selected column to its paragraph at the bottom.
                                info.Context = ArticleAddContext.Column;
                                info.Direction = ArticleAddDirection.Right;
                                info.ContextID = webColumn.ID;
                                info.Container = webColumn.Container;
                                info.Paragraph = webColumn.Paragraph;
                                info.Column = webColumn;
                            }
                            else
                            {
                                // Reached when the selected item converts to none of the four
                                // types. Unlike the container variant, there is no area fallback
                                // here, so the paste caller receives this exception.
                                throw new ArgumentOutOfRangeException();
                            }
                        }
                    }
                }
            }
            else
            {
                // An empty list falls back to the area with direction None and ID 0.
                info.Context = ArticleAddContext.Area;
                info.Direction = ArticleAddDirection.None;
                info.ContextID = 0;
            }

            return info;
        }
    }
}
