/*
 * Moves the selected page one place up or down among its siblings, wrapping around at either end.
 * Both public entry points share one routine. It takes an edit access ticket, swaps the page with
 * its neighbor in the parent's child collection, and renumbers and stores every sibling whose
 * order position no longer matches its index. It then queues an idle task that refreshes only the
 * changed pages in the tree, when a tree was given, and asks the command engine to show the moved
 * page in the preview.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Tools.Idle;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Pages.UI.Operations.Page.MoveUpDown;

internal sealed class MainTreeMovePageUpDownController
{
    private readonly MainFormContext owner;
    /// <summary>
    /// May be null; the tree update is then skipped but the preview command still runs.
    /// </summary>
    private readonly PageTree pageTree;

    public MainTreeMovePageUpDownController(MainFormContext owner, PageTree pageTree)
    {
        this.owner = owner;
        this.pageTree = pageTree;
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
        List<WebPage> pagesToUpdate;

        WebPage page = owner.PagesAndPreview.TreeSelectionInformation?.Page;
        WebProject project = MainHost.Instance.Project;
        using WebAccessControlTicket ticket = project.AccessControlCentral.Check(AccessOperation.Edit, page);

        if (page == null)
        {
            throw new Exception("A page must be selected.");
        }

        // A page with no parent page or project folder has no siblings to reorder, so nothing
        // happens.
        WebPage parent = page.ParentPageOrProjectFolder;
        if (parent == null)
        {
            return;
        }

        WebPageCollection pages = parent.ChildPages;
        // With zero or one child there is no neighbor to swap with.
        if (pages.Count <= 1)
        {
            return;
        }

        // Matched by ID, not by reference; if the page is not found in its parent's collection,
        // the move is silently dropped.
        int index = pages.FindIndex(p => p.ID == page.ID);
        if (index < 0)
        {
            return;
        }

        // Wraps around: in a list of 4, moving up from index 0 swaps with index 3 and moving down
        // from index 3 swaps with index 0; otherwise the neighbor is the adjacent index.
        int neighborIndex = moveUp ? (index == 0 ? pages.Count - 1 : index - 1) : (index == pages.Count - 1 ? 0 : index + 1);

        (pages[neighborIndex], pages[index]) = (pages[index], pages[neighborIndex]);

        // Collect the pages whose position changed.
        pagesToUpdate = new List<WebPage>();
        // Renumbering against list indices also closes gaps: positions 0, 2, 5 on three pages
        // become 0, 1, 2, and all three are stored and refreshed, not only the swapped pair.
        for (int i = 0; i < pages.Count; i++)
        {
            if (pages[i].OrderPosition != i)
            {
                pages[i].OrderPosition = i;
                pages[i].Store();
                pagesToUpdate.Add(pages[i]);
            }
        }

        IIdleQueueProcessor queuingProcessor = MainHost.Instance.IdleQueueProcessor;
        queuingProcessor.AddAsync("Seite #" + page.ID + " '" + page.TitleOrName + "' im Baum aktualisieren nach dem Verschieben " + (moveUp ? "nach oben" : "nach unten") + ".", async () =>
        {
            if (pageTree != null)
            {
                await pageTree.UpdateChildPages(pagesToUpdate.ToArray());
            }

            // When operating on selection in the Web Content tab, must always make sure that the currently selected page is also visible in the controls for Web Content Editing.
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.ShowPageInPreview, new UICommandArgs().SetValue("page", page));
        });
    }
}
