/*
 * Lists the payment methods of one shop legal entity in a grid and lets the user add, edit, delete
 * and toggle them, storing each change at once through a payment-method controller. Initialize
 * must be called with the entity model before the control loads, because the Load handler builds
 * the grid from that model's PaymentMethods list. After each change, the action rebuilds the grid
 * with fillGrid and calls PerformUpdateUI, which enables or disables the context-menu entries.
 * Validation and the new-method drop-down re-read the entity by its id from the shop context, and
 * fall back to the held model when the lookup returns null.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.PaymentMethods
{
    public partial class MainShopPaymentMethodsControl : DevExpressXtraUserControlBase
    {

        /// <summary>
        /// Skin text colours used by the row style handler to show inactive methods in grey. In
        /// design mode they keep their default value.
        /// </summary>
        private readonly System.Drawing.Color _grayForeColor;
        private readonly System.Drawing.Color _normalForeColor;
        /// <summary>
        /// The entity whose payment methods are shown. Initialize sets it and every handler reads
        /// it, so no handler may run before Initialize.
        /// </summary>
        private ShopLegalEntityModel _model;

        public MainShopPaymentMethodsControl()
        {
            InitializeComponent();


            // The skin, the popup helper and the grid setup are only touched at run time. In the
            // designer the colours stay default and the grid view is not initialised.
            if (DesignModeHelper.IsDesignMode == false)
            {
                _grayForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
                _normalForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
                // The helper is created only for its effect on the context menu, and the variable
                // itself is discarded.
                NorvoFen.ExtendedControls.Core.PopupMenuCloseHelper _ = new(contextPopupMenu);
                paymentMethodsGridView.Init();
            }
        }

        /// <summary>
        /// Only stores the reference. The grid is filled later in the Load handler, so a call made
        /// after Load does not refresh what is shown.
        /// </summary>
        public void Initialize(ShopLegalEntityModel model)
        {
            _model = model;
        }

        public bool CanStore
        {
            get { return true; }
        }

        #region UIUpdate

        /// <summary>
        /// Raises the base-class update notification and then runs PerformUpdateUI right away,
        /// instead of waiting for a later cycle.
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            this.NotifyNeedUpdateUI();
            PerformUpdateUI();
        }

        private void MainShopPaymentMethodsControl_Load(object sender, EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode == false)
            {
                InitiallyFillLists();
                FillItemToControls();
                PerformUpdateUI();
            }
        }

        /// <summary>
        /// Edit needs exactly one selected row because it opens a single form, while Delete works
        /// on any non-empty selection. For example, with three rows selected Delete is enabled and
        /// Edit is disabled. The active/inactive entry is not gated here.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                buttonDelete.Enabled = paymentMethodsGridView.SelectedRowsCount > 0;
                buttonEdit.Enabled = paymentMethodsGridView.SelectedRowsCount == 1;


                notifyNeedUpdateUI();
            }
        }

        #endregion




        #region UserControl

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();
            fillGrid();
        }

        /// <summary>
        /// Reading controls back into the item consists only of validation, because each add, edit,
        /// delete and toggle was already stored when it happened.
        /// </summary>
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();
            ValidateItem();
        }

        /// <summary>
        /// Validates the entity as loaded by id. If the id is null, GetValueOrDefault passes 0, and
        /// _model is used when the lookup finds nothing. Example: PayPal active, PayPal inactive
        /// and Invoice active passes, while two active PayPal entries fail.
        /// </summary>
        public override void ValidateItem()
        {
            base.ValidateItem();

            var model = new ShopLegalEntityController(AppHost.MainHost.Instance.ShopContext)
                .GetLegalEntityById(_model.Id.GetValueOrDefault()) ?? _model;

            var paymentMethods = model.PaymentMethods ?? [];
            if (paymentMethods.Where(p => p.IsActive).None())
            {
                throw new ValidationException("Bitte geben Sie mindestens eine aktive Zahlungsart an.", paymentMethodsGridView);
            }

            // Duplicates are counted per type among active methods only, so an inactive copy of a
            // type never fails validation; Manual may be added any number of times. Distinct()
            // compares by the model's equality, so the same instance appearing twice counts once.
            var duplicateTypes = paymentMethods
                .Where(p => p.IsActive && p.Type != ShopPaymentMethod.Manual)
                .GroupBy(p => p.Type)
                .Select(p => new { Type = p.Key, Count = p.Distinct().Count() })
                .Where(p => p.Count > 1)
                .Select(p => p.Type.GetEnumDescription())
                .ToArray();

            // The first duplicate type found is thrown, so the message names one type even when
            // several types are duplicated.
            foreach (var duplicateType in duplicateTypes)
            {
                throw new ValidationException($"Der Zahlungsart-Typ {duplicateType} wurde mehrmals angegeben.", paymentMethodsGridView);
            }
        }


        #endregion



        #region paymentMethodsGridView


        /// <summary>
        /// Builds a fresh view-model list from _model.PaymentMethods, or an empty list when that is
        /// null, in which case the grid shows its empty text. The data source is replaced inside
        /// the GridViewSelectionPreserver scope.
        /// </summary>
        private void fillGrid()
        {
            using (new GridViewSelectionPreserver(paymentMethodsGridView))
            {
                this.paymentMethodsGridControl.DataSource =
                    this._model.PaymentMethods?.Select(m => m.ToViewModel(AppHost.MainHost.Instance.ShopContext)).ToList() ??
                    [];
            }
        }


        /// <summary>
        /// This handler relies on DoUpdateUI enabling the button only for a single selection, and
        /// it reads the first selected handle. The form type is chosen from the model's Type. On OK
        /// the model is stored and the grid rebuilt, and on cancel nothing is stored.
        /// </summary>
        private void buttonEdit_ItemClick(object sender, ItemClickEventArgs e)
        {
            var selectedRow = paymentMethodsGridView.GetSelectedRows()[0];
            var viewModel = (ShopPaymentMethodViewModel)paymentMethodsGridView.GetRow(selectedRow);

            using var editForm = Base.PaymentMethodFormFactory.CreateForm(viewModel.Model.Type);
            editForm.Initialize(viewModel.Model);
            if (editForm.ShowDialog(this) == DialogResult.OK)
            {
                new ShopPaymentMethodController(AppHost.MainHost.Instance.ShopContext).Store(viewModel.Model);
                fillGrid();
                PerformUpdateUI();
            }
        }

        private void buttonDelete_ItemClick(object sender, ItemClickEventArgs e)
        {


            // Button2, the No answer, is the default, so pressing Enter does not delete anything.
            var dr = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = this,
                Text = $"Möchten Sie die Zahlungsart wirklich endgültig löschen?",
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Question,
                DefaultButton = MessageBoxDefaultButton.Button2
            }.SetButtonText(DialogResult.Yes, "Zahlungsart löschen")
                .SetButtonText(DialogResult.No, Properties.Resources.CancelButton));



            if (dr == DialogResult.Yes)
            {
                using (new WaitCursor(this))
                {
                    // Each selected method is deleted through the controller and removed from
                    // _model's list. The grid is rebuilt once after the loop, so the row handles
                    // read inside the loop still refer to the old data source.
                    ShopPaymentMethodController controller = new(AppHost.MainHost.Instance.ShopContext);
                    var selectedRows = paymentMethodsGridView.GetSelectedRows();
                    foreach (var selectedRowHandle in selectedRows)
                    {
                        var selectedRow = (ShopPaymentMethodViewModel)paymentMethodsGridView.GetRow(selectedRowHandle);
                        controller.Delete(selectedRow.Model);
                        _model.PaymentMethods!.Remove(selectedRow.Model);
                    }

                    fillGrid();
                }

                PerformUpdateUI();
            }
        }

        /// <summary>
        /// Each selected row is flipped on its own, so selecting one active and one inactive method
        /// swaps both rather than making them alike. Each model is stored separately.
        /// </summary>
        private void buttonSetActiveInactive_ItemClick(object sender, ItemClickEventArgs e)
        {
            var controller = new ShopPaymentMethodController(AppHost.MainHost.Instance.ShopContext);

            var selectedRows = paymentMethodsGridView.GetSelectedRows();
            foreach (var selectedRowHandle in selectedRows)
            {
                var selectedRow = (ShopPaymentMethodViewModel)paymentMethodsGridView.GetRow(selectedRowHandle);
                selectedRow.Model.IsActive = !selectedRow.Model.IsActive;
                controller.Store(selectedRow.Model);
            }

            fillGrid();
            PerformUpdateUI();
        }

        private void paymentMethodsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void paymentMethodsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// A right-click on a row first narrows the selection to that row, so the menu acts on it
        /// alone. Clicks outside any row open no menu.
        /// </summary>
        private void paymentMethodsGridView_PopupMenuShowing(object? sender, PopupMenuShowingEventArgs e)
        {
            var grid = (GridView)sender!;
            var hit = grid.CalcHitInfo(e.Point);
            if (hit.InRow)
            {
                grid.SafeSelectSingleRow(hit.RowHandle);
                contextPopupMenu.ShowPopup(Control.MousePosition);
            }
        }

        /// <summary>
        /// The button states are refreshed first so that buttonEdit.Enabled matches the current
        /// selection. A click that leaves exactly one row selected then opens the edit form.
        /// </summary>
        private void paymentMethodsGridView_SingleClick(object? sender, SingleClickEventArgs e)
        {
            PerformUpdateUI();
            if (buttonEdit.Enabled)
            {
                buttonEdit.PerformClick();
            }
        }

        private void paymentMethodsGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
        {
            contextPopupMenu.ShowPopup(e.ScreenPosition);
        }

        /// <summary>
        /// Runs for every cell and reads the row's model. Inactive methods get the skin's disabled
        /// text colour, and active ones get the normal dialog text colour.
        /// </summary>
        private void discountsGridView_RowCellStyle(object? sender, RowCellStyleEventArgs e)
        {
            var viewModel = (ShopPaymentMethodViewModel)paymentMethodsGridView.GetRow(e.RowHandle);
            e.Appearance.ForeColor = viewModel.Model.IsActive ? _normalForeColor : _grayForeColor;
        }


        #endregion



        /// <summary>
        /// Entry visibility is recomputed from stored data each time the drop-down opens, so it
        /// follows deletions and additions.
        /// </summary>
        private void newPopupMenu_BeforePopup(object sender, CancelEventArgs e)
        {
            enableDisablePaymentMethodNewButtons();
        }

        /// <summary>
        /// The new model is initialised with the entity and the shop context, then edited in the
        /// form for its type. On OK it is added to _model's list, which is created if it was null,
        /// and then stored. On cancel nothing is added.
        /// </summary>
        private void doNew(ShopPaymentMethod type)
        {
            using var editForm = Base.PaymentMethodFormFactory.CreateForm(type);
            var paymentMethod = new ShopPaymentMethodModel().Initialize(_model, AppHost.MainHost.Instance.ShopContext);
            editForm.Initialize(paymentMethod);
            if (editForm.ShowDialog(this) == DialogResult.OK)
            {
                if (_model.PaymentMethods == null)
                {
                    _model.PaymentMethods = [paymentMethod];
                }
                else
                {
                    _model.PaymentMethods.Add(paymentMethod);
                }

                new ShopPaymentMethodController(AppHost.MainHost.Instance.ShopContext).Store(paymentMethod);
                fillGrid();
                PerformUpdateUI();
            }
        }

        /// <summary>
        /// Hides each new-method entry whose type already exists on the entity, whether that method
        /// is active or inactive. Manual has no rule here, so it is always offered. For example, an
        /// entity with PayPal and Invoice is offered Stripe, Vorkasse, Nachnahme and Manuell.
        /// </summary>
        private void enableDisablePaymentMethodNewButtons()
        {
            var model = new ShopLegalEntityController(AppHost.MainHost.Instance.ShopContext)
                .GetLegalEntityById(_model.Id.GetValueOrDefault()) ?? _model;

            var paymentMethods = model.PaymentMethods ?? [];
            var usedPaymentMethods = paymentMethods.Select(p => p.Type).ToArray();

            buttonNewPaymentMethodCreditCardStripe.SetVisible(usedPaymentMethods.None(p => p == ShopPaymentMethod.CreditCardStripe));
            buttonNewPaymentMethodInvoice.SetVisible(usedPaymentMethods.None(p => p == ShopPaymentMethod.Invoice));
            buttonNewPaymentMethodNachnahme.SetVisible(usedPaymentMethods.None(p => p == ShopPaymentMethod.PayOnDelivery));
            buttonNewPaymentMethodVorkasse.SetVisible(usedPaymentMethods.None(p => p == ShopPaymentMethod.InAdvance));
            buttonNewPaymentMethodPayPal.SetVisible(usedPaymentMethods.None(p => p == ShopPaymentMethod.PayPal));
        }

        private void buttonNewPaymentMethodPayPal_ItemClick(object sender, ItemClickEventArgs e)
        {
            doNew(ShopPaymentMethod.PayPal);
        }

        private void buttonNewPaymentMethodCreditCardStripe_ItemClick(object sender, ItemClickEventArgs e)
        {
            doNew(ShopPaymentMethod.CreditCardStripe);
        }

        private void buttonNewPaymentMethodVorkasse_ItemClick(object sender, ItemClickEventArgs e)
        {
            doNew(ShopPaymentMethod.InAdvance);
        }

        private void buttonNewPaymentMethodInvoice_ItemClick(object sender, ItemClickEventArgs e)
        {
            doNew(ShopPaymentMethod.Invoice);
        }

        private void buttonNewPaymentMethodNachnahme_ItemClick(object sender, ItemClickEventArgs e)
        {
            doNew(ShopPaymentMethod.PayOnDelivery);
        }

        private void buttonNewPaymentMethodManuell_ItemClick(object sender, ItemClickEventArgs e)
        {
            doNew(ShopPaymentMethod.Manual);
        }
    }
}
