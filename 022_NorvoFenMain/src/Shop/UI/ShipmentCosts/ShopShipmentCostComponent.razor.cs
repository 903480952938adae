/*
 * Runs a modal dialog that edits one price or weight range of a shipment cost set. On the first
 * parameter set it takes the passed cost or creates a new one through the coordinator, then builds
 * an edit model and keeps a copy of it to detect changes. Saving copies the edits onto the cost
 * model, stores it in the set and closes the dialog with an Ok result. Any other close cancels,
 * and the didOkOrCancel flag stops popup close or dispose from closing a second time.
 */
using NorvoFen.RuntimeBusinessLogic.Shop;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using System.Linq.Expressions;
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;

namespace NorvoFen.Main.Shop.UI.ShipmentCosts
{
    public sealed partial class ShopShipmentCostComponent : RalvenorComponentBase, IAsyncDisposable
    {
        #region Methoden

        private async Task SaveAndCloseAsync()
        {
            // These are null when loading failed, so saving then does nothing.
            if (ShipmentCostSet is null || editingModel is null || editModel is null)
                return;

            try
            {
                isSaving = true;

                // The edit values must be applied before storing, or the old values would be
                // stored.
                coordinator.ApplyShipmentCostEditModel(editingModel, editModel);
                coordinator.StoreShipmentCost(ShipmentCostSet, editingModel);

                IsNewModel = false;
                hasSavedChanges = true;
                // Taking a fresh copy makes hasUnsavedDraftChanges false again after a save.
                originalEditModel = editModel with { };
            }
            catch (Exception ex)
            {
                // On failure the dialog stays open, and finally still clears isSaving.
                MainHost.Instance.NotifyAboutException(ex);
                return;
            }
            finally
            {
                isSaving = false;
            }

            await CloseAsync();
        }

        private async Task CloseAsync()
        {
            // This is set before awaiting, so popup close or dispose caused by this close won't
            // call CloseAsync again.
            didOkOrCancel = true;

            // An Ok result is returned only after a save; otherwise the dialog cancels.
            if (hasSavedChanges)
            {
                await BlazoredModal.CloseAsync(ModalResult.Ok(new ShopShipmentCostComponentResult
                {
                    SavedChanges = true,
                }));
            }
            else
            {
                await BlazoredModal.SafeCancelAsync();
            }
        }

        private async Task OnPopupClosed()
        {
            if (!didOkOrCancel)
                await CloseAsync();
        }

        /// <summary>
        /// Closes the dialog if it is torn down without an explicit close.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            if (!didOkOrCancel)
                await CloseAsync();
        }

        #endregion

        #region Parameter

        [CascadingParameter]
        private BlazoredModalInstance BlazoredModal { get; set; } = default!;

        [Parameter]
        public ShopLegalEntityModel? LegalEntity { get; set; }

        [Parameter]
        public ShopShipmentCostSetModel? ShipmentCostSet { get; set; }

        [Parameter]
        public ShopShipmentCostModel? ShipmentCost { get; set; }

        [Parameter]
        public ShopShipmentCostKind Kind { get; set; } = ShopShipmentCostKind.Price;

        [Parameter]
        public bool IsNewModel { get; set; }

        [Parameter]
        public string? Caption { get; set; }

        #endregion

        #region Objektvariablen

        private Exception? loadException;
        private bool didOkOrCancel;
        private bool initialized;
        private bool hasSavedChanges;
        private bool isSaving;
        private ShopShipmentCostModel? editingModel;
        private ShopShipmentCostEditModel? editModel;
        private ShopShipmentCostEditModel? originalEditModel;

        #endregion

        #region Eigenschaften

        private ShopContext shopContext => MainHost.Instance.ShopContext ?? throw new InvalidOperationException("Es ist kein Shop-Kontext verfügbar.");

        private WebProject project => MainHost.Instance.Project;

        /// <summary>
        /// ??= writes the default entity into the parameter on first read, so later reads reuse it.
        /// </summary>
        private ShopLegalEntityModel legalEntity => LegalEntity ??= new ShopLegalEntityController(shopContext).GetDefaultEntity();

        /// <summary>
        /// Each read creates a new coordinator.
        /// </summary>
        private ShopShipmentCostSetsEditCoordinator coordinator => new(shopContext);

        /// <summary>
        /// An explicit Caption wins; otherwise the Weight kind gives "Gewichtsbereich" and anything
        /// else, including a null editModel, gives "Preisbereich".
        /// </summary>
        private string popupCaption => Caption ?? (editModel?.Kind == ShopShipmentCostKind.Weight ? "Gewichtsbereich" : "Preisbereich");

        /// <summary>
        /// Record value equality compares members, so undoing an edit makes the models equal again.
        /// </summary>
        private bool hasUnsavedDraftChanges => editModel is not null && originalEditModel is not null && editModel != originalEditModel;

        private bool canSave
        {
            get
            {
                if (editModel is null)
                    return false;

                // A new model can be saved unchanged, but an existing one needs a change.
                if (!IsNewModel && !hasUnsavedDraftChanges)
                    return false;

                return !isSaving;
            }
        }

        private IReadOnlyList<AmountModeOption> amountModeOptions
            => new[]
            {
                new AmountModeOption(legalEntity.CurrencyCode ?? string.Empty, ShopAmountMode.Absolute),
                new AmountModeOption("%", ShopAmountMode.Percentage),
            };

        #endregion

        #region Ereignismethoden

        protected override void OnParametersSet()
        {
            base.OnParametersSet();

            // This runs only once, so later parameter updates don't rebuild or reset the draft.
            if (initialized)
                return;

            initialized = true;

            try
            {
                if (ShipmentCostSet is null)
                    throw new InvalidOperationException("Es wurde keine Versandart übergeben.");

                // A passed ShipmentCost is edited in place; otherwise a new cost of Kind is
                // created.
                editingModel = ShipmentCost ?? coordinator.CreateShipmentCost(ShipmentCostSet, Kind, project);
                editModel = coordinator.CreateShipmentCostEditModel(editingModel);
                originalEditModel = editModel with { };
            }
            catch (Exception ex)
            {
                // The exception is kept rather than thrown; editModel stays null, so canSave is
                // false.
                loadException = ex;
            }
        }

        #endregion

        private sealed record AmountModeOption(string Name, ShopAmountMode Value);
    }
}
