/*
 * Shows the weight-based shipment costs of one shipment cost set in a grid and lets the user add,
 * edit, delete and switch them between active and inactive. Initialize must be called before the
 * control loads, because the Load handler fills the grid from the stored set. Each action writes
 * its change through a shop controller, then rebuilds the grid from the set's ShipmentCosts list
 * and calls PerformUpdateUI. DoUpdateUI then enables Edit for exactly one selected row and Delete
 * for one or more. A single click opens the editor; a right-click on a row or the hover icon opens
 * the context menu.
 */
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Skinning.Interfaces;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.MainForms.ModalDialog;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.Main.Tools;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;

namespace NorvoFen.Main.Shop.ShipmentCosts
{
    public partial class MainShopShipmentCostsWeightBasedControl : DevExpressXtraUserControlBase
    {
        #region Fields

        /// <summary>
        /// Read from the current skin in the constructor. RowCellStyle draws inactive costs in the
        /// gray color and active ones in the normal color. In design mode both keep their default
        /// values.
        /// </summary>
        private readonly Color _grayForeColor;
        private readonly Color _normalForeColor;

        /// <summary>
        /// The set whose costs are listed. It stays null until Initialize is called, and fillGrid
        /// dereferences it with no null check.
        /// </summary>
        private ShopShipmentCostSetModel _model;

        #endregion

        #region Construction and Destruction

        public MainShopShipmentCostsWeightBasedControl()
        {
            InitializeComponent();

            // In the designer the constructor stops here, so the skin colors, the menu helper and
            // the grid Init are skipped.
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            _grayForeColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
            _normalForeColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;

            new PopupMenuCloseHelper(contextPopupMenu);

            shipmentCostsGridView.Init();
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Only stores the reference. The grid is not refilled here, so a set passed in after Load
        /// shows up only once fillGrid runs again.
        /// </summary>
        public void Initialize(ShopShipmentCostSetModel model)
        {
            _model = model;
        }

        #endregion

        #region Public Properties

        public bool CanStore => true;

        #endregion

        #region Private Methods

        private void notifyNeedUpdateUI()
        {
            NotifyNeedUpdateUI();
            PerformUpdateUI(null);
        }

        /// <summary>
        /// The lists are filled before FillItemToControls. The UI update comes last, so the button
        /// states match the freshly bound grid.
        /// </summary>
        private void MainShopShipmentCostsControl_Load(object sender, EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            InitiallyFillLists();
            FillItemToControls();

            PerformUpdateUI(null);
        }

        /// <summary>
        /// Delete needs any selection, Edit exactly one. With three rows selected, Delete is
        /// enabled and Edit is disabled.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);

            buttonDelete.Enabled = shipmentCostsGridView.SelectedRowsCount > 0;
            buttonEdit.Enabled = shipmentCostsGridView.SelectedRowsCount == 1;
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();
            fillGrid();
        }

        /// <summary>
        /// Only costs of kind WeightBased are shown, each mapped to a view model for the current
        /// project. A null ShipmentCosts list gives an empty grid, which then shows its empty text.
        /// The rebind runs inside a GridViewSelectionPreserver, which is disposed once the new data
        /// source is set.
        /// </summary>
        private void fillGrid()
        {
            using (new GridViewSelectionPreserver(shipmentCostsGridView))
            {
                shipmentCostsGridControl.DataSource = _model.ShipmentCosts?.Where(m => m.Kind == ShopShipmentCostKind.WeightBased).Select(m => m.ToViewModel(MainHost.Instance.Project)).ToList() ?? new List<ShopShipmentCostViewModel>();
            }
        }

        /// <summary>
        /// Takes the first selected row. This relies on DoUpdateUI enabling Edit only when exactly
        /// one row is selected. The form is given the view model's Model itself. On OK that model
        /// is stored and the grid refilled; on any other result nothing is stored.
        /// </summary>
        private void buttonEdit_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int selectedRowHandle = shipmentCostsGridView.GetSelectedRows()[0];
            var viewModel = (ShopShipmentCostViewModel)shipmentCostsGridView.GetRow(selectedRowHandle);

            using (var editForm = new ShopShipmentCostWeightBasedEditForm())
            {
                editForm.Initialize(viewModel.Model);
                if (editForm.ShowDialog(this) == DialogResult.OK)
                {
                    ShopStoreHelper.ProtectStore(() => new ShopShipmentCostController(MainHost.Instance.ShopContext).Store(viewModel.Model));
                    fillGrid();

                    PerformUpdateUI(null);
                }
            }
        }

        /// <summary>
        /// The confirmation defaults to the No button. Each selected cost is deleted through the
        /// controller and removed from the set's list. The grid is refilled only after the loop, so
        /// the row handles stay valid while it runs.
        /// </summary>
        private void buttonDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DialogResult result = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation {Owner = this, Text = "Möchten Sie die Versandkosten wirklich endgültig löschen?", Caption = RuntimeBaseConfiguration.ApplicationTitle, Buttons = MessageBoxButtons.YesNo, Icon = MessageBoxIcon.Question, DefaultButton = MessageBoxDefaultButton.Button2}.SetButtonText(DialogResult.Yes, "Versandkosten löschen").SetButtonText(DialogResult.No, NorvoFen.Main.Properties.Resources.CancelButton));
            if (result == DialogResult.Yes)
            {
                using (new WaitCursor(this))
                {
                    var controller = new ShopShipmentCostController(MainHost.Instance.ShopContext);
                    foreach (int selectedRowHandle in shipmentCostsGridView.GetSelectedRows())
                    {
                        var viewModel = (ShopShipmentCostViewModel)shipmentCostsGridView.GetRow(selectedRowHandle);
                        controller.Delete(viewModel.Model);
                        _model.ShipmentCosts.Remove(viewModel.Model);
                    }

                    fillGrid();
                }

                PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// Flips IsActive on every selected cost and stores each one, all inside a single
        /// ProtectStore call. The grid is refilled afterwards, so the row colors follow the new
        /// state.
        /// </summary>
        private void buttonSetActiveInactive_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var controller = new ShopShipmentCostController(MainHost.Instance.ShopContext);

            ShopStoreHelper.ProtectStore(
                                 () =>
                                 {
                                     foreach (int selectedRowHandle in shipmentCostsGridView.GetSelectedRows())
                                     {
                                         var viewModel = (ShopShipmentCostViewModel)shipmentCostsGridView.GetRow(selectedRowHandle);
                                         viewModel.Model.IsActive = !viewModel.Model.IsActive;
                                         controller.Store(viewModel.Model);
                                     }
                                 });

            fillGrid();

            PerformUpdateUI(null);
        }

        private void buttonNew_Click(object sender, EventArgs e)
        {
            using (var editForm = new ShopShipmentCostWeightBasedEditForm())
            {
                // A set with no Id, or an Id of zero or less, is stored first, before the new cost
                // is built from it.
                if (_model.Id.GetValueOrDefault() <= 0)
                {
                    ShopStoreHelper.ProtectStore(() => new ShopShipmentCostSetController(MainHost.Instance.ShopContext).Store(_model));
                }

                // The cost is created with kind WeightBased, so fillGrid will list it once it has
                // been added.
                var model = new ShopShipmentCostModel().Initialize(ShopShipmentCostKind.WeightBased, _model, MainHost.Instance.Project);

                editForm.Initialize(model);
                if (editForm.ShowDialog(this) == DialogResult.OK)
                {
                    // The new cost joins the set only on OK. On cancel it is dropped, although the
                    // set itself may already have been stored above.
                    if (_model.ShipmentCosts == null)
                    {
                        _model.ShipmentCosts = new List<ShopShipmentCostModel> { model };
                    }
                    else
                    {
                        _model.ShipmentCosts.Add(model);
                    }

                    ShopStoreHelper.ProtectStore(() => new ShopShipmentCostController(MainHost.Instance.ShopContext).Store(model));

                    fillGrid();

                    PerformUpdateUI(null);
                }
            }
        }

        private void shipmentCostsGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI(null);
        }

        private void shipmentCostsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            PerformUpdateUI(null);
        }

        private void shipmentCostsGridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            GridHitInfo hi = view.CalcHitInfo(e.Point);
            // Right-clicks outside a row show no menu. On a row, only that row is selected first,
            // so the menu actions apply to it alone.
            if (hi.InRow)
            {
                view.SafeSelectSingleRow(hi.RowHandle);

                contextPopupMenu.ShowPopup(Control.MousePosition);
            }
        }

        private void shipmentCostsGridView_SingleClick(object sender, SingleClickEventArgs e)
        {
            // The button states are refreshed first, so buttonEdit.Enabled reflects the selection
            // after the click. The editor opens only when exactly one row is selected.
            PerformUpdateUI(null);

            if (buttonEdit.Enabled)
            {
                buttonEdit.PerformClick();
            }
        }

        private void shipmentCostsGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
        {
            contextPopupMenu.ShowPopup(e.ScreenPosition);
        }

        /// <summary>
        /// Sets each row's text color from the cost's IsActive flag, using the colors read in the
        /// constructor.
        /// </summary>
        private void discountsGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            var viewModel = (ShopShipmentCostViewModel)shipmentCostsGridView.GetRow(e.RowHandle);
            e.Appearance.ForeColor = viewModel.Model.IsActive ? _normalForeColor : _grayForeColor;
        }

        #endregion
    }
}
