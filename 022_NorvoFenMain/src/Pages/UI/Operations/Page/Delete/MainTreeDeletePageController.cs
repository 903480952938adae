/*
 * Deletes a page, or a project folder passed in as a page, by handing it to PageDeleteController
 * and then acting on the reported outcome. A completed deletion queues removal of the node from
 * the page tree, a goto request navigates to an article, and a cancel does nothing. The outcome
 * can arrive through the callback given to the delete controller, through its return value, or
 * both. A local flag lets the returned result be handled only when the callback did not run. The
 * project-folder controller has no logic of its own and forwards to a new page controller built
 * from its own dependencies.
 */
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;
using System;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Page.Delete;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.UI.Operations.Page.Delete
{
    internal sealed class MainTreeDeletePageController
    {
        private readonly MainFormContext _owner;
        private readonly PageTree? _pageTree;
        private readonly IModalService _modal;
        private readonly IAsyncSweetAlertService _swal;

        public MainTreeDeletePageController(
            MainFormContext owner,
            PageTree? pageTree,
            IModalService modal,
            IAsyncSweetAlertService swal)
        {
            _owner = owner;
            _pageTree = pageTree;
            _modal = modal;
            _swal = swal;
        }

        public async Task DeletePage(
            WebPage? page = null,
            PageDeleteInformation? info = null)
        {
            // With no explicit page, the current tree selection is used. If nothing is selected,
            // the null is passed on and rejected in coreDeletePage.
            if (page == null)
            {
                page = _owner.PagesAndPreview.TreeSelectionInformation?.Page;
            }

            await coreDeletePage(page!, info);
        }

        private async Task coreDeletePage(WebPage page, PageDeleteInformation? info)
        {
            await Task.CompletedTask;
            if (page == null)
            {
                LogAndTraceHelper.LogWarn("Zu löschende Seite ist NULL.");
                throw new Exception("Die zu löschende Seite wurde nicht gefunden. Möglicherweise wurde sie bereits gelöscht.");
            }

            // Set once the callback has handled a result. It decides whether the value returned by
            // DeletePage still needs handling below.
            var did = false;

            var pageDeleteController = new PageDeleteController(_owner, _modal, _swal);

            // Turns one delete outcome into its effect on the tree or the navigation. Any value
            // other than the three handled cases throws ArgumentOutOfRangeException.
            async Task doSomethingNew(PageDeleteResultInformation result)
            {
                switch (result.DeleteResult)
                {
                    case PageDeleteResult.WasDeleted:
                        // Queued, not awaited. The work item reads the ID and title from the
                        // captured page object, and a missing tree only logs a warning.
                        MainHost.Instance.IdleQueueProcessor.AddAsync(
                            $"Seite #{page.ID} '{page.TitleOrName}' im Baum löschen.",
                            async () =>
                            {
                                if(_pageTree == null)
                                {
                                    LogAndTraceHelper.LogWarn($"Seitenbaum ist NULL. Kann Seite #{page.ID} '{page.TitleOrName}' deshalb NICHT löschen.");
                                    return;
                                }
                                await _pageTree.RemoveChildPage(page);
                            });
                        break;
                    case PageDeleteResult.WantGoto:
                        var goToArgs = new GotoSelectInfo()
                        {
                            PageID = result.PageID,
                            ID = result.ArticleID, // Artikel-ID
                            Type = AreaNodeType.Article
                        };
                        MainTreeGotoController.Goto(goToArgs); // Bereich-Baum geht nach Bereich-Löschung auf Artikel
                        break;
                    case PageDeleteResult.WasCanceled:
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(result.DeleteResult), result.DeleteResult, null);
                }

                await Task.CompletedTask;
            }

            var result = await pageDeleteController.DeletePage(
                page,
                async r =>
                {
                    await doSomethingNew(r);
                    did = true;
                },
                info);
            // For example, if the delete controller reports WasDeleted through the callback and
            // also returns it, did is true and the removal is queued once. If it only returns the
            // result, the result is handled here instead.
            if (!did)
            {
                await doSomethingNew(result);
            }
        }
    }

    internal sealed class MainTreeDeleteProjectFolderController
    {
        private readonly MainFormContext _owner;
        private readonly PageTree? _pageTree;
        private readonly IModalService _modal;
        private readonly IAsyncSweetAlertService _swal;

        public MainTreeDeleteProjectFolderController(
            MainFormContext owner,
            PageTree? pageTree,
            IModalService modal,
            IAsyncSweetAlertService swal)
        {
            _owner = owner;
            _pageTree = pageTree;
            _modal = modal;
            _swal = swal;
        }

        public Task DeleteProjectFolder(
            RuntimeBusinessLogic.Webbing.Pages.WebProjectFolder? pf = null,
            PageDeleteInformation? info = null)
        {
            // A new page controller is created for each call, with this controller's owner, tree,
            // modal service and alert service.
            var pageController = new MainTreeDeletePageController(
            _owner,
            _pageTree,
            _modal,
            _swal);

            // The folder is passed as the page argument. A null folder makes DeletePage fall back
            // to the tree selection.
            return pageController.DeletePage(pf, info);
        }
    }
}
