/*
 * Builds the ContainerAddInformation that says where new or pasted container content goes in an
 * area list, based on that list's current selection. The area name comes from the list, and the
 * page comes from the main form's page tree selection. The selected item is tried as an article,
 * then as a container, a paragraph and a paragraph column. The first match sets the context,
 * direction, context ID and parent objects. An empty list or an unmatched selection targets the
 * area itself. AreaListPasteContainerController calls the static method to get its paste target.
 */
using JetBrains.Annotations;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Main.ContentOperations.Container.Paste;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.Main.RightAreaSection.Operations.Container
{
    internal sealed class AreaListAddContainerController
    {
        [NotNull] private readonly AreaArticleListUserControl _owner;

        public AreaListAddContainerController([NotNull] AreaArticleListUserControl owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Returns a new object on each call and may change the list's selection as a side effect.
        /// RawParameters always starts as an empty instance.
        /// </summary>
        [NotNull]
        internal static ContainerAddInformation CreateAddInformation([NotNull] AreaArticleListUserControl list)
        {
            // The cast requires the application's main form to be a MainForm; any other form type
            // throws InvalidCastException here.
            MainForm mainform = (MainForm)AppHost.MainHost.Instance.ApplicationContext.MainForm;
            ContainerAddInformation info = new()
                                           {
                                               AreaName = list.AreaInfo.Name,
                                               Page = mainform.PageTreeControl.TreeView.SelectedPage,
                                               RawParameters = new(),
                                           };
            // An empty list has no item to anchor to, so the else branch targets the area with
            // direction None and ID 0.
            if (list.ListViewControl.HasItems)
            {
                // With items present but nothing selected, the first item is selected so that
                // SelectedItem below has something to classify; the user sees this selection
                // change.
                if (list.ListViewControl.SelectedItemCount <= 0)
                {
                    list.ListViewControl.SelectFirstItem();
                }

                WebArticle? webArticle = list.ListViewControl.SelectedItem.AsArticle();
                if (webArticle != null)
                {
                    // An article anchors to its paragraph, not to itself. The context is
                    // Paragraph, the ID is the article's ParagraphID, and new content goes to the
                    // bottom.
                    info.Context = ArticleAddContext.Paragraph;
                    info.Direction = ArticleAddDirection.Bottom;
                    info.ContextID = webArticle.ParagraphID;
                    info.Paragraph = webArticle.Paragraph;
                    info.Container = webArticle.Container;
                    info.Column = webArticle.ParagraphColumn;
                }
                else
                {
                    WebContainer? webContainer = list.ListViewControl.SelectedItem.AsContainer();
                    if (webContainer != null)
                    {
                        // A selected container is itself the anchor: its own ID becomes the
                        // context ID, and no paragraph or column is set.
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
                            info.Paragraph = webParagraph;
                            info.Container = webParagraph.Container;
                        }
                        else
                        {
                            WebParagraphColumn? webColumn = list.ListViewControl.SelectedItem.AsColumn();
                            if (webColumn != null)
                            {
                                info.Context = ArticleAddContext.Paragraph;
                                info.Direction = ArticleAddDirection.Bottom;
                                // A column whose Paragraph is null gives ContextID 0: ?.ID yields
                                // null and ?? 0 turns it into 0. Otherwise the column is anchored
                                // through its paragraph's ID.
                                info.ContextID = webColumn.Paragraph?.ID ?? 0;
                                info.Paragraph = webColumn.Paragraph;
                                info.Container = webColumn.Container;
                                info.Column = webColumn;
                            }
                            else
                            {
                                // The selected item matched none of the four types, so the target
                                // falls back to the whole area, as in the empty-list case.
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
