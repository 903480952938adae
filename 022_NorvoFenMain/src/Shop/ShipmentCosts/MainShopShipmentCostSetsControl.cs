/*
 * Shows a legal entity's shipment cost sets in a grid and lets the user add, edit, delete and
 * toggle them between active and inactive. Initialize must supply the entity model before the Load
 * event, because loading, validation and every handler read its ShipmentCostSets list. Each action
 * writes to the shop context through a ShopShipmentCostSetController, then calls fillGrid to
 * rebuild the grid from that list and PerformUpdateUI to refresh the menu button states.
 * Validation fails unless at least one set is active.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.RuntimeBase.Collections;

namespace NorvoFen.Main.Shop.ShipmentCosts
{
  public partial class MainShopShipmentCostSetsControl : DevExpressXtraUserControlBase
  {
    #region Private Fields

    /// <summary>
    /// Foreground for inactive rows in RowCellStyle, taken from the current skin; in design mode it
    /// keeps its default value.
    /// </summary>
    private readonly Color _grayForeColor;
    private readonly Color _normalForeColor;
    /// <summary>
    /// Set only by Initialize and null before that; it is held by reference, so adding or removing
    /// sets here changes the caller's model too.
    /// </summary>
    private ShopLegalEntityModel _model;

    #endregion

    #region Construction and Initializing

    public MainShopShipmentCostSetsControl()
    {
      InitializeComponent();

      // Skin lookups and grid setup are skipped in the designer, where the skin manager and shop
      // context are not available.
      if (!DesignModeHelper.IsDesignMode)
      {
        _grayForeColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
        _normalForeColor = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
        new NorvoFen.ExtendedControls.Core.PopupMenuCloseHelper(contextPopupMenu);

        shipmentCostSetsGridView.Init();
      }
    }

    /// <summary> Initializes the control </summary>
    /// <param name="model"> The legalEntityModel </param>
    public void Initialize(ShopLegalEntityModel model)
    {
      _model = model;
    }
    #endregion

    #region Public Properties & Methods

    /// <summary> Indicates whether the control is capable of storing data </summary>
    public bool CanStore => true;

    /// <summary>
    /// Marks the UI as stale and then runs the update at once rather than waiting for a later pass.
    /// </summary>
    private void notifyNeedUpdateUI()
    {
      NotifyNeedUpdateUI();
      PerformUpdateUI(null);
    }
    #endregion

    #region Event Handlers: Single Controls

    private void MainShopShipmentCostsControl_Load(object sender, EventArgs e)
    {
      if (!DesignModeHelper.IsDesignMode)
      {
        // The grid is filled before PerformUpdateUI so that the Edit and Delete states are
        // computed from the loaded rows.
        InitiallyFillLists();
        FillItemToControls();
        PerformUpdateUI(null);
      }
    }

    #endregion

    #region Protected & Internal Methods (Basics)

    /// <summary> Updates the visible state of the control(s) </summary>
    /// <param name="information"> Provides item for refreshing </param>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
      // All button states are recomputed together, and only when the update controller allows an
      // update.
      if (information.CanDoUpdateUI(UuiController))
      {
        //Update basics
        base.DoUpdateUI(information);
        //Update button states
        buttonDelete.Enabled = shipmentCostSetsGridView.SelectedRowsCount > 0;
        // Edit needs exactly one selected row because its handler opens only the first selected
        // row; with two rows selected, Delete is enabled and Edit is not.
        buttonEdit.Enabled = shipmentCostSetsGridView.SelectedRowsCount == 1;

        NotifyNeedUpdateUI();
      }
    }

    /// <summary> Loads data and binds it to controls </summary>
    public override void InitiallyFillLists()
    {
      base.InitiallyFillLists();
      fillGrid();
    }

    /// <summary> Stores data from controls to business logic item before validation routine is called </summary>
    public override void FillControlsToItem()
    {
      base.FillControlsToItem();
      // Validation runs as soon as control values are taken over, so a save with no active set
      // throws here.
      ValidateItem();
    }

    /// <summary> Validation routine </summary>
    public override void ValidateItem()
    {
      base.ValidateItem();

      // Mindestens eine aktive Versandart muss vorhanden sein
      var activeShippingArts = _model.ShipmentCostSets;

      // Fails both for a missing list and for a list whose sets are all inactive, for example
      // three sets that all have IsActive false; the exception points at the grid.
      if (activeShippingArts == null || activeShippingArts.Where(s => s.IsActive).None())
        throw new ValidationException("Bitte geben Sie mindestens eine aktive Versandkosten-Definition an.", shipmentCostSetsGridView);
    }
    #endregion

    #region Protected & Internal Methods (Additional)

    private void fillGrid()
    {
      // The data source is replaced with a new list of view models on every refill; the
      // replacement is wrapped in the selection-preserver scope. A null list becomes an empty one,
      // so the grid shows its empty text.
      using (new GridViewSelectionPreserver(shipmentCostSetsGridView))
      {
        shipmentCostSetsGridControl.DataSource = _model.ShipmentCostSets?
          .Select(m => m.ToViewModel(AppHost.MainHost.Instance.ShopContext))
          .ToList() ?? new List<ShopShipmentCostSetViewModel>();
      }
    }
    #endregion

    #region Event Handlers: Other Controls (Buttons, Lists etc.)

    private void buttonEdit_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Enabled only when exactly one row is selected, so index 0 is that row.
      var selectedRow = shipmentCostSetsGridView.GetSelectedRows()[0];
      var viewModel = (ShopShipmentCostSetViewModel)shipmentCostSetsGridView.GetRow(selectedRow);
      using (var form = new ShopShipmentCostSetEditForm())
      {
        form.Initialize(viewModel.Model);
        // The set is stored and the grid refilled only when the dialog returns OK.
        if (form.ShowDialog(this) == DialogResult.OK)
        {
          ShopStoreHelper.ProtectStore(() =>
            new ShopShipmentCostSetController(AppHost.MainHost.Instance.ShopContext).Store(viewModel.Model));
          fillGrid();
          PerformUpdateUI(null);
        }
      }
    }

    private void buttonDelete_ItemClick(object sender, ItemClickEventArgs e)
    {
      // The default button is No, so pressing Enter does not delete.
      var messageResult = AppHost.MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
      {
        Owner = this,
        Text = "Möchten Sie die Versandkosten wirklich endgültig löschen?",
        Caption = RuntimeBaseConfiguration.ApplicationTitle,
        Buttons = MessageBoxButtons.YesNo,
        Icon = MessageBoxIcon.Question,
        DefaultButton = MessageBoxDefaultButton.Button2
      }.SetButtonText(DialogResult.Yes, @"Versandkosten löschen").SetButtonText(DialogResult.No, Properties.Resources.CancelButton));

      if (messageResult == DialogResult.Yes)
      {
        using (new WaitCursor(this))
        {
          var controller = new ShopShipmentCostSetController(AppHost.MainHost.Instance.ShopContext);
          // Rows are read while the grid still binds the old list; each set is deleted in the
          // store and removed from the entity's list, and only then is the grid rebuilt.
          foreach (var selectedRow in shipmentCostSetsGridView.GetSelectedRows())
          {
            var viewModel = (ShopShipmentCostSetViewModel)shipmentCostSetsGridView.GetRow(selectedRow);
            controller.Delete(viewModel.Model);
            _model.ShipmentCostSets.Remove(viewModel.Model);
          }

          fillGrid();
        }
        PerformUpdateUI(null);
      }
    }

    private void buttonSetActiveInactive_ItemClick(object sender, ItemClickEventArgs e)
    {
      var controller = new ShopShipmentCostSetController(AppHost.MainHost.Instance.ShopContext);
      // All selected sets are toggled inside one protected store call, and each flips on its own:
      // with one active and one inactive row selected, the two swap states.
      ShopStoreHelper.ProtectStore(() =>
      {
        foreach (var selectedRow in shipmentCostSetsGridView.GetSelectedRows())
        {
          var viewModel = (ShopShipmentCostSetViewModel)shipmentCostSetsGridView.GetRow(selectedRow);
          viewModel.Model.IsActive = !viewModel.Model.IsActive;
          controller.Store(viewModel.Model);
        }
      });

      fillGrid();
      PerformUpdateUI(null);
    }

    private void buttonNew_Click(object sender, EventArgs e)
    {
      using (var form = new ShopShipmentCostSetEditForm())
      {
        // The new set is tied to the current entity model and shop context before the dialog edits
        // it.
        var model = new ShopShipmentCostSetModel().Initialize(_model, AppHost.MainHost.Instance.ShopContext);
        form.Initialize(model);
        if (form.ShowDialog(this) == DialogResult.OK)
        {
          // The set is added to the in-memory list before storing, and the list is created if
          // missing, so fillGrid shows the new row.
          if (_model.ShipmentCostSets == null)
            _model.ShipmentCostSets = [model];
          else
            _model.ShipmentCostSets.Add(model);
          ShopStoreHelper.ProtectStore(() => new ShopShipmentCostSetController(AppHost.MainHost.Instance.ShopContext).Store(model));

          fillGrid();
          PerformUpdateUI(null);
        }
      }
    }

    private void shipmentCostSetsGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
      PerformUpdateUI(null);
    }

    private void shipmentCostSetsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      PerformUpdateUI(null);
    }

    private void shipmentCostSetsGridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
      var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
      var hitInfo = view.CalcHitInfo(e.Point);
      if (hitInfo.InRow)
      {
        // A right click on a row selects just that row, so the menu commands act on it; a click
        // outside any row shows no menu.
        view.SafeSelectSingleRow(hitInfo.RowHandle);
        contextPopupMenu.ShowPopup(MousePosition);
      }
    }

    private void shipmentCostSetsGridView_SingleClick(object sender, SingleClickEventArgs e)
    {
      // Updating first makes buttonEdit.Enabled reflect the current selection, so a single click
      // opens the editor only when exactly one row is selected.
      PerformUpdateUI(null);

      if (buttonEdit.Enabled)
        buttonEdit.PerformClick();
    }

    private void shipmentCostSetsGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
    {
      contextPopupMenu.ShowPopup(e.ScreenPosition);
    }

    private void discountsGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
    {
      var viewModel = (ShopShipmentCostSetViewModel)shipmentCostSetsGridView.GetRow(e.RowHandle);
      // The IsActive flag of each row's model chooses the text color, so inactive sets appear
      // grayed.
      e.Appearance.ForeColor = viewModel.Model.IsActive ? _normalForeColor : _grayForeColor;
    }
    #endregion
  }
}
