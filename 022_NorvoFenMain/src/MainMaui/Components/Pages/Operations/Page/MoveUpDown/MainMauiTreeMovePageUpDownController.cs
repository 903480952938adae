/*
 * Provides two tree commands for the selected page: moving it one place up or down among its
 * siblings, and opening the reorder form. A move swaps the page with its neighbour in the parent's
 * ChildPages list, wrapping round at either end. It then renumbers OrderPosition to match list
 * positions and stores only the pages whose position changed. A tree update and a preview for
 * those pages are queued on the idle queue. Reorder passes the selected page ID, or 0 when nothing
 * is selected, to the reorder form under an edit access check.
 */
#nullable disable

using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.MainMaui.Components.Pages.Operations.Page.MoveUpDown
{
    internal sealed class MainMauiTreeMovePageUpDownController
    {
        public MainMauiTreeMovePageUpDownController(MainFormContext owner, PageTree pageTree)
        {
            context = owner;
            tree = pageTree;
        }

        public void MovePageUp()
        {
            moveUpOrDown(true);
        }

        public void MovePageDown()
        {
            moveUpOrDown(false);
        }

        private void moveUpOrDown(bool moveUp)
        {
            var page = context.PagesAndPreview.TreeSelectionInformation?.Page;

            var project = MainHost.Instance.Project;

            using (project.AccessControlCentral.Check(
                AccessOperation.Edit, page))
            {
                if (page == null)
                {
                    throw new Exception("A page must be selected.");
                }

                var parentPage = page.ParentPageOrProjectFolder;

                // A page without a parent, or one that has no siblings, has nothing to swap with,
                // so the method returns without changes.
                if (parentPage == null)
                {
                    return;
                }

                var childPages = parentPage.ChildPages;

                if (childPages.Count <= 1)
                {
                    return;
                }

                // A page that is not found in its parent's child list is left where it is.
                int index = childPages.FindIndex(p => p.ID == page.ID);

                if (index < 0)
                {
                    return;
                }

                // Wraps around at the ends. With 4 siblings, moving index 0 up gives 3 and moving
                // index 3 down gives 0. Any other index moves to its direct neighbour.
                int indexAfterMove = moveUp
                    ? (index == 0 ? childPages.Count - 1 : index - 1)
                    : (index == childPages.Count - 1 ? 0 : index + 1);

                (childPages[indexAfterMove], childPages[index]) =
                    (childPages[index], childPages[indexAfterMove]);

                var pagesToUpdate = new List<WebPage>();

                // Renumbers positions 0 to Count-1 from list order. If the positions are already
                // 0,1,2,3 and indexes 1 and 2 are swapped, only those two pages get a new
                // OrderPosition, are stored and are collected for the tree update.
                for (int n = 0; n < childPages.Count; n++)
                {
                    if (childPages[n].OrderPosition != n)
                    {
                        childPages[n].OrderPosition = n;
                        childPages[n].Store();
                        pagesToUpdate.Add(childPages[n]);
                    }
                }

                // The positions are already stored at this point; only the tree and preview
                // updates wait for the idle queue.
                var queueProcessor = MainHost.Instance.IdleQueueProcessor;

                queueProcessor.AddAsync(
                    $"Seite #{page.ID} '{page.TitleOrName}' im Baum aktualisieren nach dem Verschieben {(moveUp ? "nach oben" : "nach unten")}.",
                    async () =>
                    {
                        if (tree != null)
                        {
                            await tree.UpdateChildPages(pagesToUpdate.ToArray());
                        }

                        UICommandRoutingEngine.Current
                            .ExecuteCommandIfEnabled(AppCommandTypes.ShowPageInPreview,
                                new UICommandArgs().SetValue("page", page));
                    });
            }
        }

        private NorvoFen.Main.MainMaui.MainWindow.Context.MainFormContext context;
        private PageTree tree;
    }

    internal sealed class MainMauiTreeReorderController
    {
        public MainMauiTreeReorderController(MainFormContext owner)
        {
            context = owner;
        }

        public bool Reorder()
        {
            var page = context.PagesAndPreview.TreeSelectionInformation?.Page;

            var project = MainHost.Instance.Project;

            using (project.AccessControlCentral.Check(AccessOperation.Edit, page))
            {
                return NorvoFen.Main.Pages.Reordering.PageTreeReorderShowHelper.ShowReorderForm(context.MainForm, page?.ID ?? 0);
            }
        }

        private MainFormContext context;
    }
}
