/*
 * Moves the main window to a page element given by a SelectInfo. It first resolves the page, then
 * selects that page in the page tree. After that it either opens the article for editing or
 * selects the element in the preview or in the combined area lists. The page ID comes from
 * SelectInfo or, when it is 0, from the project manager that matches the element type. Article
 * editing is deferred to the idle queue. Preview selection runs on the UI thread inside a generic
 * build/publish operation whose worker steps do nothing.
 */
using System;

using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.Main.MainWindow.Core;
using NorvoFen.Main.Main.RightAreaSection.Combined;
using NorvoFen.Main.Main.RightPreviewing.Operations.Article;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Containers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ParagraphColumns;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Paragraphs;

namespace NorvoFen.Main.Main.LeftPageSection;

internal static class TreeGotoController
{
    public static void Goto(SelectInfo selectInfo)
    {
        // A null selectInfo yields 0 here and then fails the next check. A SelectInfo with PageID
        // 0 and ID 0 also throws, because there is nothing to resolve.
        int pageID = selectInfo?.PageID ?? 0;
        if (pageID == 0 && (selectInfo == null || selectInfo.ID == 0))
        {
            throw new ArgumentException();
        }

        MainForm mainForm = (MainForm)(System.Windows.Forms.Form)MainHost.Instance.ApplicationContext.MainForm;
        if (pageID == 0)
        {
            // Only reached with a non-null selectInfo and a non-zero ID. A lookup that finds no
            // element returns 0, which ends in the ArgumentException at the bottom.
            pageID = getPageId(selectInfo);
        }

        if (pageID != 0)
        {
            // Captured before SelectPage is called, so it reflects the selection as it was before
            // navigating. The preview later uses it to know whether the page was switched.
            bool pageChanged = mainForm.PageTreeControl.TreeView.SelectedPageID != pageID;
            mainForm.PageTreeControl.TreeView.SelectPage(new PageSelectInformation { PageID = pageID, Source = PageSelectSource.Dialog });
            if (selectInfo != null)
            {
                if (selectInfo.EditArticle)
                {
                    // Editing is only allowed for articles. Any other type with EditArticle set
                    // throws with a German message naming both types.
                    if (selectInfo.Type != AreaNodeType.Article)
                    {
                        throw new Exception($"Es wurde der Typ „{selectInfo.Type.GetEnumDescription(true)}“ übergeben, " +
                                            $"aber es wurde der Typ „{AreaNodeType.Article.GetEnumDescription(true)}“ erwartet.");
                    }

                    // Runs later from the idle queue; if the host or its queue is null, no editor
                    // is opened. The second argument is passed as 0.
                    MainHost.Instance?.IdleQueueProcessor?.Enqueue(() =>
                    {
                        new PreviewArticleEditController(mainForm).EditArticle(selectInfo.ID, 0);
                    });
                }
                else
                {
                    if (mainForm.AreaTabControl.IsPreviewVisible)
                    {
                        // InvokeMode.Wait blocks the caller until the UI thread has run this
                        // block.
                        mainForm.InvokeOnUiThread(InvokeMode.Wait, () =>
                        {
                            string description = $"Gehe zu Seite '{selectInfo.PageID}' im Seitenbaum, wähle Element '{selectInfo.ID}' aus..";
                            // Both worker steps are empty, so the operation's only effect is the
                            // completion callback that selects the element.
                            void action(Cancelable _)
                            {
                            }

                            void postWorkerAction()
                            {
                            }

                            BuildPublishCentralImplementation.PerformGenericOperation(
                                description,
                                action, postWorkerAction,
                                _ =>
                                {
                                    mainForm!.AreaTabControl.PreviewControl.SelectElementByID(selectInfo, pageChanged);
                                });
                        });
                    }
                    else
                    {
                        // Without a visible preview, the selection goes to the lists, and
                        // pageChanged is not used.
                        mainForm.AreaTabControl.CombinedAreaListsControl.SelectElementByID(selectInfo);
                    }
                }
            }
        }
        else
        {
            throw new ArgumentException();
        }
    }

    private static int getPageId(SelectInfo selectInfo)
    {
        WebProject project = MainHost.Instance.Project;
        // The cast turns the looked-up PageID into an int, and a missing element gives 0. Types
        // other than container, paragraph, column and article throw ArgumentOutOfRangeException.
        return selectInfo.Type switch
        {
            AreaNodeType.Container => (int)(project.ContainerManager.GetContainerByID(selectInfo.ID)
                ?.PageID ?? 0),
            AreaNodeType.Paragraph => (int)(project.ParagraphManager.GetParagraphByID(selectInfo.ID)
                ?.PageID ?? 0),
            AreaNodeType.Column => (int)(project.ParagraphColumnManager.GetParagraphColumnByID(selectInfo.ID)
                ?.PageID ?? 0),
            AreaNodeType.Article => (int)(project.ArticleManager.GetArticleByID(selectInfo
                    .ID)
                ?.PageID ?? 0),
            _ => throw new ArgumentOutOfRangeException()
        };
    }
}
