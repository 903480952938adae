/*
 * Shows a modal that lists where items about to be deleted are still in use, so the user can
 * cancel, confirm, or jump to one usage. The static helper builds a model and runs a preparer on a
 * background thread behind a loading panel, or behind a progress callback the caller passes in. It
 * then either asks a plain OK/Cancel question, when the preparer requests one, or opens the
 * component through the modal service. The component fills its grid once, from image usages or
 * from a data table. It enables "goto" for the focused row and closes the modal with OK or cancel.
 * The caller receives result data only when the modal is confirmed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using Blazored.Modal;
using Blazored.Modal.Services;
using CurrieTechnologies.Razor.SweetAlert2;

using DevExpress.Blazor;

using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;

using NorvoFen.Data;
using NorvoFen.Main.ContentOperations.Article.Delete;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Project.UI.Deletion
{
    /// <summary>
    /// Carries the helper's inputs into the component. fillList builds its rows from ImageUsages,
    /// or from Table and ObjectIds.
    /// </summary>
    public sealed class DeleteUsedElementComponentModel
    {
        public ArticleDeleteInformation ArticleDeleteInformation { get; set; }
        public WebPage PageToDelete { get; set; }
        public IList<WebArticle> ArticlesToDelete { get; set; }
        public IList<WebImageAsset> ImagesToDelete { get; set; }
        public IList<WebFileAsset> FilesToDelete { get; set; }
        public string ConfirmDeleteMessage { get; set; }
        public string ConfirmDeleteMessageWithoutUsages { get; set; }
        public int? Count { get; set; }
        public DataTable Table { get; set; }

        public ImageAssetUsage[] ImageUsages { get; set; }

        /// <summary>
        /// Starts as an empty list, so fillList's Count check works on a fresh model.
        /// </summary>
        public List<string> ObjectIds { get; set; } = [];

        public string Singular { get; set; }

        public string Plural { get; set; }

        public int[] IgnoredRefererArticleIDs { get; set; }

        public int[] IgnoredRefererShopArticleIDs { get; set; }
    }

    public sealed partial class DeleteUsedElementComponent : RalvenorComponentBase, IAsyncDisposable
    {
        [CascadingParameter]
        BlazoredModalInstance BlazoredModal { get; set; }
        /// <summary>
        /// Set on the first parameter pass, so later parameter updates do not rebuild the grid's
        /// data source.
        /// </summary>
        private bool _isInitiallyFilled;
        private bool gotoItemsEnabled;
        private bool gotoItemsVisible;
        /// <summary>
        /// Set before any close or cancel call. OnPopupClosed and DisposeAsync check it so they do
        /// not cancel a modal that is already closed.
        /// </summary>
        private bool didOkOrCancel;

        private List<DeleteUsedElementResultItemViewModel> dataSource;

        private DxGrid grid;
        private DeleteUsedElementResultItemViewModel focusedRowDataItem;

        [Inject] private MainFormContext Context { get; set; }

        [Parameter]
        public DeleteUsedElementComponentModel Model { get; set; } = new();

        /// <summary>
        /// The same instance is returned for OK and cancel. Only GotoItem_Click fills it before
        /// closing.
        /// </summary>
        private readonly DeleteUsedElementComponentResult modalResult = new();

        /// <summary>
        /// Goto is visible unless ArticleDeleteInformation is present with AllowGoto false. It is
        /// enabled only when it is visible and the focused row has CanGoto true. For example, with
        /// AllowGoto false both flags are false whatever row is focused, and with no focused row
        /// goto stays disabled.
        /// </summary>
        private void updateUi()
        {
            gotoItemsVisible = Model.ArticleDeleteInformation?.AllowGoto ?? true;
            gotoItemsEnabled = gotoItemsVisible && focusedRowDataItem?.CanGoto == true;
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();

            if (_isInitiallyFilled)
            {
                return;
            }

            _isInitiallyFilled = true;

            await fillList();

            updateUi();

            // Re-renders once the list and the goto flags have been set.
            await InvokeAsync(StateHasChanged);
        }

        /// <summary>
        /// Image usages take precedence. The table branch needs a non-empty ObjectIds list and a
        /// Table. If neither branch applies, the grid gets an empty list.
        /// </summary>
        private async Task fillList()
        {
            List<DeleteUsedElementResultItemViewModel> localDataSource = new();

            // ImagesToDelete must be non-null too, even though only ImageUsages is read to build
            // rows.
            if (Model?.ImagesToDelete != null && Model.ImageUsages != null)
            {
                localDataSource.AddRange(Model.ImageUsages.Select((usage) => new DeleteUsedElementResultItemViewModel
                {
                    ArticleId = usage.ArticleID,
                    PageId = usage.PageID,

                    CanGoto = usage.CanGoto(),
                    UIName = usage.GetUIName()
                }));
            }
            else if (Model.ObjectIds.Count > 0 && Model.Table != null)
            {
                // Each row carries the page in ID1 and Name1 and the article in ID2 and Name2.
                localDataSource.AddRange(Model.Table.Rows.Cast<DataRow>().Select((row) =>
                {
                    string pageName = DBHelper.ReadFieldString(row["Name1"]);
                    string articleName = DBHelper.ReadFieldString(row["Name2"]);

                    DeleteUsedElementResultItemViewModel result = new()
                    {
                        ArticleId = DBHelper.ReadFieldInteger(row["ID2"]),
                        PageId = DBHelper.ReadFieldInteger(row["ID1"]),

                        CanGoto = true
                    };

                    // With page "P" and article "A", the name is "Seite „P“, Artikel „A“". With
                    // only "P" it is "Seite „P“", and with only "A" it is "Artikel „A“". When both
                    // names are empty, UIName stays unset.
                    if (!string.IsNullOrEmpty(pageName))
                    {
                        result.UIName = string.IsNullOrEmpty(articleName)
                            ? $"Seite „{pageName}“"
                            : $"Seite „{pageName}“, Artikel „{articleName}“";
                    }
                    else if (!string.IsNullOrEmpty(articleName))
                    {
                        result.UIName = $"Artikel „{articleName}“";
                    }

                    return result;
                }));
            }

            // The finished list replaces dataSource in one assignment.
            dataSource = localDataSource;

            // Nothing here awaits real work, so the method completes synchronously.
            await Task.CompletedTask;
        }

        private void Grid_FocusedRowChanged(GridFocusedRowChangedEventArgs e)
        {
            // The `as` cast yields null for any other item type, which leaves goto disabled.
            focusedRowDataItem = e.DataItem as DeleteUsedElementResultItemViewModel;
            updateUi();

            // Not awaited, so the event handler returns before the re-render runs.
            InvokeAsync(StateHasChanged);
        }

        private async Task HidePopupOK()
        {
            didOkOrCancel = true;
            // Wraps modalResult in an OK result. The helper then returns it, because Confirmed is
            // true.
            await BlazoredModal.CloseAsync(ModalResult.Ok(modalResult));
        }

        private async Task HidePopupCancel()
        {
            didOkOrCancel = true;
            await BlazoredModal.SafeCancelAsync(modalResult);
        }

        /// <summary>
        /// Handles a popup close that did not come from OK or Cancel, so the awaiting caller still
        /// gets a cancelled result.
        /// </summary>
        private async Task OnPopupClosed()
        {
            if (!didOkOrCancel)
            {
                await HidePopupCancel();
            }
        }

        /// <summary>
        /// Disposal without an OK or cancel also sends a cancel, so the modal's result task is
        /// completed.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if (!didOkOrCancel)
            {
                await HidePopupCancel();
            }
        }

        /// <summary>
        /// Records the focused row's page and article IDs and closes with OK. The helper therefore
        /// returns a result with WantGoto true.
        /// </summary>
        private async Task GotoItem_Click()
        {
            if (focusedRowDataItem == null)
            {
                return;
            }

            modalResult.WantGoto = true;
            modalResult.PageID = focusedRowDataItem.PageId;
            modalResult.ArticleID = focusedRowDataItem.ArticleId;

            await HidePopupOK();
        }
    }

    /// <summary>
    /// Entry point for callers: shows the modal and returns a result, or null when the user
    /// cancels.
    /// </summary>
    public static class DeleteUsedElementComponentHelper
    {
        /// <summary>
        /// Shows the modal and returns a result (or null when the user cancels).
        /// </summary>
        public static async Task<DeleteUsedElementComponentResult> ShowDeleteUsedElementComponentIntelli(
            this IModalService modal,
            IAsyncSweetAlertService swal,
            ArticleDeleteInformation articleDeleteInformation = null,
            WebPage pageToDelete = null,
            IList<WebArticle> articlesToDelete = null,
            IList<WebImageAsset> imagesToDelete = null,
            IList<WebFileAsset> filesToDelete = null,
            string confirmDeleteMessage = null,
            int? count = null,
            int[] ignoredRefererArticleIDs = null,
            int[] ignoredRefererShopArticleIDs = null,
            Func<string, Func<Task>, Task> runWithLocalProgressAsync = null)
        {
            ModalResult result = await ShowDeleteUsedElementComponent(modal,
                swal,
                articleDeleteInformation,
                pageToDelete,
                articlesToDelete,
                imagesToDelete,
                filesToDelete,
                confirmDeleteMessage,
                count,
                ignoredRefererArticleIDs,
                ignoredRefererShopArticleIDs,
                runWithLocalProgressAsync);

            // Data is read for both outcomes, but only a confirmed result returns it. Cancel gives
            // null.
            DeleteUsedElementComponentResult data = result.GetData<DeleteUsedElementComponentResult>();

            return result.Confirmed
                ? data
                : null;
        }

        private static async Task<ModalResult> ShowDeleteUsedElementComponent(
            IModalService modal,
            IAsyncSweetAlertService swal,
            ArticleDeleteInformation articleDeleteInformation,
            WebPage pageToDelete,
            IList<WebArticle> articlesToDelete,
            IList<WebImageAsset> imagesToDelete,
            IList<WebFileAsset> filesToDelete,
            string confirmDeleteMessage,
            int? count = null,
            int[] ignoredRefererArticleIDs = null,
            int[] ignoredRefererShopArticleIDs = null,
            Func<string, Func<Task>, Task> runWithLocalProgressAsync = null)
        {
            // The caller's message goes into ConfirmDeleteMessageWithoutUsages, not into
            // ConfirmDeleteMessage.
            DeleteUsedElementComponentModel model = new()
            {
                ArticleDeleteInformation = articleDeleteInformation,
                PageToDelete = pageToDelete,
                ArticlesToDelete = articlesToDelete,
                ImagesToDelete = imagesToDelete,
                FilesToDelete = filesToDelete,
                ConfirmDeleteMessageWithoutUsages = confirmDeleteMessage,
                Count = count,
                IgnoredRefererArticleIDs = ignoredRefererArticleIDs,
                IgnoredRefererShopArticleIDs = ignoredRefererShopArticleIDs
            };

            // Stays null until the preparer finishes. A null result falls through to the full
            // modal.
            DeleteUsedElementComponentModelPreparer.PrepareResult pr = null;

            await RunWithLoadingPanelAsync("Bereite vor…", async () =>
            {
                // Runs Prepare off the calling thread while the loading panel or the progress
                // callback is active.
                pr = await Task.Run(() =>
                {
                    DeleteUsedElementComponentModelPreparer preparer = new();
                    return preparer.Prepare(model);
                });
            }, runWithLocalProgressAsync);

            // A plain question replaces the usage list when the preparer asks for it.
            if (pr != null && pr.WantShowConfirmMessageBox)
            {
                // Uses ConfirmMessage unless it is blank, else the button caption as text. Cancel
                // (Button2) is the default button, and the OK caption falls back to "Löschen".
                MessageBoxComponentResult msgBoxResult = await modal.ShowMessageBox(swal, new MessageBoxComponentInformation
                {
                    Text = string.IsNullOrWhiteSpace(pr.ConfirmMessage) ? pr.ConfirmDeleteButtonCaption : pr.ConfirmMessage,
                    Buttons = MessageBoxButtons.OKCancel,
                    Icon = MessageBoxIcon.Question,
                    DefaultButton = MessageBoxDefaultButton.Button2,
                    Presentation = MessageBoxPresentation.SweetAlert
                }.SetButtonText(DialogResult.OK, pr.ConfirmDeleteButtonCaption ?? "Löschen")
                .SetButtonText(DialogResult.Cancel, "Abbrechen"));

                // Both outcomes carry a new empty result. An OK here returns a result with
                // WantGoto left at its default.
                return msgBoxResult.Result == DialogResult.OK
                    ? ModalResult.Ok(new DeleteUsedElementComponentResult())
                    : ModalResult.Cancel(new DeleteUsedElementComponentResult());
            }

            // The usage-list modal is shown and awaited inside ModalRefCountGuard.GuardCallAsync.
            return await ModalRefCountGuard.GuardCallAsync(async () =>
            {
                ModalOptions options = new()
                {
                    UseCustomLayout = true,
                };

                ModalParameters parameters = new();
                // The key must match the component's Model parameter name, hence nameof.
                parameters.Add(nameof(DeleteUsedElementComponent.Model), model);

                // Shown with an empty title and a custom layout, so the component renders its own
                // frame.
                IModalReference reference = modal.Show<DeleteUsedElementComponent>(string.Empty, parameters, options);

                return await reference.Result;
            });
        }

        /// <summary>
        /// A caller-supplied progress callback receives the text and the action and takes over
        /// running it. Otherwise the global loading panel is used.
        /// </summary>
        private static async Task RunWithLoadingPanelAsync(string text, Func<Task> action, Func<string, Func<Task>, Task> runWithLocalProgressAsync)
        {
            if (runWithLocalProgressAsync != null)
            {
                await runWithLocalProgressAsync(text, action);
                return;
            }

            await LoadingPanelShowHideGuard.Show(text);

            // Forces the rest of the method to continue asynchronously after the panel is shown,
            // before the action starts.
            await Task.Yield();
            try
            {
                await action();
            }
            finally
            {
                // Hides the panel even when the action throws.
                await LoadingPanelShowHideGuard.Hide();
            }
        }

    }
}
