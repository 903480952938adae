/*
 * Shows the price-based shipment costs of one shipment cost set in a grid and lets the user add,
 * edit, delete and toggle them. Initialize hands over the set model. Load fills the grid from the
 * set's ShipmentCosts, keeping only price-based entries and projecting them to view models. Each
 * action writes through a controller, then refills the grid and runs the UI update, which enables
 * edit and delete by selection count. The set's ShipmentCosts list is shared state: new entries
 * are appended to it and deleted ones removed, so the next refill matches the stored data.
 */
using System;
using System.Drawing;
using System.Linq;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Base;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Shop.Helper;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using static NorvoFen.Main.Tools.UpdateUIInformationExtensions;

namespace NorvoFen.Main.Shop.ShipmentCosts
{
  public class MainShopShipmentCostsPriceBasedControl : DevExpressXtraUserControlBase
  {
    /// <summary>
    /// Read from the current skin in the constructor, and only outside design mode; in the designer
    /// both stay at their default value.
    /// </summary>
    private readonly Color _grayForeColor;
    private readonly Color _normalForeColor;
    /// <summary>
    /// Must be set through Initialize before Load runs, because fillGrid and buttonNew_Click
    /// dereference it without a null check.
    /// </summary>
    private ShopShipmentCostSetModel _model;

    private System.ComponentModel.IContainer components;
    private MySimpleButton buttonNew2;
    private MyGridControl shipmentCostsGridControl;
    private MyGridView shipmentCostsGridView;
    private MyBarManager barManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem buttonEdit;
    private DevExpress.XtraBars.BarButtonItem buttonDelete;
    private MyPopupMenu contextPopupMenu;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
    private DevExpress.XtraBars.BarButtonItem buttonSetActiveInactive;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
    private MyNormalTablePanel myNormalTablePanel1;

    public MainShopShipmentCostsPriceBasedControl()
    {
      InitializeComponent();

      if (!DesignModeHelper.IsDesignMode)
      {
        _grayForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
        _normalForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;

        new PopupMenuCloseHelper(contextPopupMenu);
        shipmentCostsGridView.Init();
      }
    }

    public void Initialize(ShopShipmentCostSetModel model)
    {
      _model = model;
    }

    public bool CanStore => true;

    /// <summary>
    /// Reentrancy guard for notifyNeedUpdateUI.
    /// </summary>
    private bool _inNotifyNeedUpdateUI;

    /// <summary>
    /// DoUpdateUI calls this method. If PerformUpdateUI leads back into DoUpdateUI, the nested call
    /// returns at once instead of recursing.
    /// </summary>
    private void notifyNeedUpdateUI()
    {
      if (_inNotifyNeedUpdateUI)
      {
        return;
      }

      _inNotifyNeedUpdateUI = true;
      try
      {
        NotifyNeedUpdateUI();
        PerformUpdateUI();
      }
      finally
      {
        // Reset in finally so that an exception during the update does not leave the flag set,
        // which would silence every later call.
        _inNotifyNeedUpdateUI = false;
      }
    }

    /// <summary>
    /// Lists are filled before controls, and the UI update comes last so the button states reflect
    /// the freshly bound grid.
    /// </summary>
    private void MainShopShipmentCostsControl_Load(object? sender, EventArgs e)
    {
      if (!DesignModeHelper.IsDesignMode)
      {
        InitiallyFillLists();
        FillItemToControls();

        PerformUpdateUI();
      }
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
      if (information.CanDoUpdateUI(UuiController))
      {
        base.DoUpdateUI(information);

        // Delete allows any number of selected rows, but edit needs exactly one. With three rows
        // selected, delete is enabled and edit is disabled.
        buttonDelete.Enabled = (shipmentCostsGridView.SelectedRowsCount > 0);
        buttonEdit.Enabled = (shipmentCostsGridView.SelectedRowsCount == 1);

        notifyNeedUpdateUI();
      }
    }

    public override void InitiallyFillLists()
    {
      base.InitiallyFillLists();

      fillGrid();
    }

    private void fillGrid()
    {
      using (new GridViewSelectionPreserver(shipmentCostsGridView))
      {
        // A null ShipmentCosts yields an empty list, so the grid shows its empty text. The
        // selection preserver keeps the selected rows across the rebinding.
        shipmentCostsGridControl.DataSource = _model.ShipmentCosts?.Where(
          m => m.Kind == ShopShipmentCostKind.PriceBased).Select(
          m => m.ToViewModel(MainHost.Instance.Project)).ToList() ?? [];
      }
    }

    private void buttonEdit_ItemClick(object? sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // Uses the first selected row. The enabled state set in DoUpdateUI limits edit to a single
      // selection.
      var selectedRow = shipmentCostsGridView.GetSelectedRows()[0];
      var row = (ShopShipmentCostViewModel)shipmentCostsGridView.GetRow(selectedRow);
      using (var dialog = new ShopShipmentCostPriceBasedEditForm())
      {
        dialog.Initialize(row.Model);
        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          // The entry is only stored when the dialog returns OK. The grid is then rebuilt so
          // changed values appear.
          ShopStoreHelper.ProtectStore(() =>
          {
            new ShopShipmentCostController(MainHost.Instance.ShopContext).Store(row.Model);
          });
          fillGrid();

          PerformUpdateUI();
        }
      }
    }

    private void buttonDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      // Button2 (No) is the default, so pressing Enter cancels the deletion.
      var result = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
      {
        Owner = this,
        Text = "Möchten Sie die Versandkosten wirklich endgültig löschen?",
        Caption = RuntimeBaseConfiguration.ApplicationTitle,
        Buttons = MessageBoxButtons.YesNo,
        Icon = MessageBoxIcon.Question,
        DefaultButton = MessageBoxDefaultButton.Button2
      }.SetButtonText(DialogResult.Yes, "Versandkosten löschen").SetButtonText(DialogResult.No, 
      NorvoFen.Main.Properties.Resources.CancelButton));

      if (result == DialogResult.Yes)
      {
        using (new WaitCursor(this))
        {
          var controller = new ShopShipmentCostController(MainHost.Instance.ShopContext);
          // Each selected row is deleted through the controller and removed from the set's list.
          // The grid is refilled only after the loop, because rebinding inside it would invalidate
          // the row handles still being read.
          foreach (var selectedRow in shipmentCostsGridView.GetSelectedRows())
          {
            var row = (ShopShipmentCostViewModel)shipmentCostsGridView.GetRow(selectedRow);
            controller.Delete(row.Model);
            _model.ShipmentCosts.Remove(row.Model);
          }
          fillGrid();
        }

        PerformUpdateUI();
      }
    }

    private void buttonSetActiveInactive_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
    {
      var controller = new ShopShipmentCostController(MainHost.Instance.ShopContext);
      ShopStoreHelper.ProtectStore(() =>
      {
        foreach (var selectedRow in shipmentCostsGridView.GetSelectedRows())
        {
          var row = (ShopShipmentCostViewModel)shipmentCostsGridView.GetRow(selectedRow);
          // Flips each row separately. With a mixed selection of one active and one inactive row,
          // the first becomes inactive and the second active, rather than all taking one value.
          row.Model.IsActive = !row.Model.IsActive;
          controller.Store(row.Model);
        }
      });

      fillGrid();

      PerformUpdateUI();
    }

    private void buttonNew_Click(object sender, EventArgs e)
    {
      ShopShipmentCostModel model;
      using (var dialog = new ShopShipmentCostPriceBasedEditForm())
      {
        // A set without a positive Id is stored first, before a cost is created for it.
        if (_model.Id.GetValueOrDefault() <= 0)
        {
          ShopStoreHelper.ProtectStore(() =>
          {
            new ShopShipmentCostSetController(MainHost.Instance.ShopContext).Store(_model);
          });
        }

        // The new cost is created before the dialog opens. On Cancel it is dropped: nothing is
        // added to the list or stored.
        model = new ShopShipmentCostModel().Initialize(ShopShipmentCostKind.PriceBased, 
          _model, MainHost.Instance.Project);
        dialog.Initialize(model);

        if (dialog.ShowDialog(this) == DialogResult.OK)
        {
          // The list may be null on a fresh set, so it is created holding the new cost.
          if (_model.ShipmentCosts == null)
          {
            _model.ShipmentCosts = [model];
          }
          else
          {
            _model.ShipmentCosts.Add(model);
          }
          ShopStoreHelper.ProtectStore(() =>
          {
            new ShopShipmentCostController(MainHost.Instance.ShopContext).Store(model);
          });
          fillGrid();

          PerformUpdateUI();
        }
      }
    }

    private void shipmentCostsGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
      PerformUpdateUI();
    }

    private void shipmentCostsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      PerformUpdateUI();
    }

    private void shipmentCostsGridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
    {
      // Right-clicking inside a row first narrows the selection to that row, so the menu actions
      // apply to it. A click outside any row shows no menu.
      var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
      var hitInfo = view.CalcHitInfo(e.Point);
      if (hitInfo.InRow)
      {
        view.SafeSelectSingleRow(hitInfo.RowHandle);

        contextPopupMenu.ShowPopup(MousePosition);
      }
    }

    private void shipmentCostsGridView_SingleClick(object? sender, SingleClickEventArgs e)
    {
      // Runs the UI update first so buttonEdit.Enabled reflects the selection after the click. The
      // editor then opens only when exactly one row is selected.
      PerformUpdateUI();

      if (buttonEdit.Enabled)
      {
        buttonEdit.PerformClick();
      }
    }

    private void shipmentCostsGridView_NeedShowHoverMenu(object? sender, NeedShowHoverMenuEventArgs e)
    {
      contextPopupMenu.ShowPopup(e.ScreenPosition);
    }

    /// <summary>
    /// Inactive entries are drawn in the skin's disabled text color, and active ones in the normal
    /// dialog text color.
    /// </summary>
    private void discountsGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
    {
      var viewModel = (ShopShipmentCostViewModel)shipmentCostsGridView.GetRow(e.RowHandle);
      e.Appearance.ForeColor = viewModel.Model.IsActive ? _normalForeColor : _grayForeColor;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Places the new button in the top row and has the grid span both columns below it. Also binds
    /// four columns to Name, Value, Amount and IsActive, puts edit, delete and toggle into the
    /// context menu, and wires the grid events and Load.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      buttonNew2 = new MySimpleButton();
      shipmentCostsGridControl = new MyGridControl();
      shipmentCostsGridView = new MyGridView();
      gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
      gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
      gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
      gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
      barManager = new MyBarManager(components);
      barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      buttonEdit = new DevExpress.XtraBars.BarButtonItem();
      buttonDelete = new DevExpress.XtraBars.BarButtonItem();
      buttonSetActiveInactive = new DevExpress.XtraBars.BarButtonItem();
      contextPopupMenu = new MyPopupMenu(components);
      myNormalTablePanel1 = new MyNormalTablePanel();
      ((System.ComponentModel.ISupportInitialize)shipmentCostsGridControl).BeginInit();
      ((System.ComponentModel.ISupportInitialize)shipmentCostsGridView).BeginInit();
      ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
      ((System.ComponentModel.ISupportInitialize)contextPopupMenu).BeginInit();
      ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
      myNormalTablePanel1.SuspendLayout();
      SuspendLayout();
      // 
      // buttonNew2
      // 
      buttonNew2.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
      buttonNew2.Appearance.Options.UseFont = true;
      buttonNew2.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
      buttonNew2.AppearanceDisabled.Options.UseForeColor = true;
      myNormalTablePanel1.SetColumn(buttonNew2, 0);
      buttonNew2.Dock = DockStyle.Fill;
      buttonNew2.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      buttonNew2.ImeMode = ImeMode.NoControl;
      buttonNew2.InternalCaptionOffset = new Point(0, 0);
      buttonNew2.InternalImageOffset = new Point(0, 0);
      buttonNew2.Location = new Point(0, 0);
      buttonNew2.Margin = new Padding(0);
      buttonNew2.Name = "buttonNew2";
      myNormalTablePanel1.SetRow(buttonNew2, 0);
      buttonNew2.Size = new Size(208, 26);
      buttonNew2.TabIndex = 0;
      buttonNew2.Text = "NEUER PREISBASIERTER BEREICH";
      buttonNew2.WantDrawFocusRectangle = true;
      buttonNew2.Click += buttonNew_Click;
      // 
      // shipmentCostsGridControl
      // 
      myNormalTablePanel1.SetColumn(shipmentCostsGridControl, 0);
      myNormalTablePanel1.SetColumnSpan(shipmentCostsGridControl, 2);
      shipmentCostsGridControl.Dock = DockStyle.Fill;
      shipmentCostsGridControl.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
      shipmentCostsGridControl.Location = new Point(0, 38);
      shipmentCostsGridControl.MainView = shipmentCostsGridView;
      shipmentCostsGridControl.Margin = new Padding(0, 12, 0, 0);
      shipmentCostsGridControl.Name = "shipmentCostsGridControl";
      myNormalTablePanel1.SetRow(shipmentCostsGridControl, 1);
      shipmentCostsGridControl.Size = new Size(432, 340);
      shipmentCostsGridControl.TabIndex = 1;
      shipmentCostsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { shipmentCostsGridView });
      // 
      // shipmentCostsGridView
      // 
      shipmentCostsGridView.Appearance.Empty.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
      shipmentCostsGridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
      shipmentCostsGridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
      shipmentCostsGridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
      shipmentCostsGridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
      shipmentCostsGridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
      shipmentCostsGridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
      shipmentCostsGridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
      shipmentCostsGridView.Appearance.Row.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
      shipmentCostsGridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
      shipmentCostsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn4, gridColumn1, gridColumn2, gridColumn3 });
      shipmentCostsGridView.DetailHeight = 297;
      shipmentCostsGridView.EmptyText = "Keine Elemente";
      shipmentCostsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
      shipmentCostsGridView.ForbidGroupRowSelection = true;
      shipmentCostsGridView.GridControl = shipmentCostsGridControl;
      shipmentCostsGridView.GroupFormat = "[#image]{1} {2}";
      shipmentCostsGridView.Name = "shipmentCostsGridView";
      shipmentCostsGridView.OptionsBehavior.AutoExpandAllGroups = true;
      shipmentCostsGridView.OptionsBehavior.Editable = false;
      shipmentCostsGridView.OptionsCustomization.AllowColumnMoving = false;
      shipmentCostsGridView.OptionsCustomization.AllowFilter = false;
      shipmentCostsGridView.OptionsCustomization.AllowGroup = false;
      shipmentCostsGridView.OptionsCustomization.AllowQuickHideColumns = false;
      shipmentCostsGridView.OptionsEditForm.PopupEditFormWidth = 700;
      shipmentCostsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
      shipmentCostsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
      shipmentCostsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
      shipmentCostsGridView.OptionsSelection.MultiSelect = true;
      shipmentCostsGridView.OptionsSelection.UseIndicatorForSelection = false;
      shipmentCostsGridView.OptionsView.EnableAppearanceEvenRow = true;
      shipmentCostsGridView.OptionsView.EnableAppearanceOddRow = true;
      shipmentCostsGridView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
      shipmentCostsGridView.OptionsView.ShowGroupPanel = false;
      shipmentCostsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
      shipmentCostsGridView.OptionsView.ShowIndicator = false;
      shipmentCostsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
      shipmentCostsGridView.WantHotTrack = true;
      shipmentCostsGridView.WantHoverMenuIcon = true;
      shipmentCostsGridView.NeedShowHoverMenu += shipmentCostsGridView_NeedShowHoverMenu;
      shipmentCostsGridView.SingleClick += shipmentCostsGridView_SingleClick;
      shipmentCostsGridView.RowCellStyle += discountsGridView_RowCellStyle;
      shipmentCostsGridView.PopupMenuShowing += shipmentCostsGridView_PopupMenuShowing;
      shipmentCostsGridView.SelectionChanged += shipmentCostsGridView_SelectionChanged;
      shipmentCostsGridView.FocusedRowChanged += shipmentCostsGridView_FocusedRowChanged;
      // 
      // gridColumn4
      // 
      gridColumn4.Caption = "Name";
      gridColumn4.FieldName = "Name";
      gridColumn4.MinWidth = 17;
      gridColumn4.Name = "gridColumn4";
      gridColumn4.Visible = true;
      gridColumn4.VisibleIndex = 0;
      gridColumn4.Width = 209;
      // 
      // gridColumn1
      // 
      gridColumn1.Caption = "Bereich";
      gridColumn1.FieldName = "Value";
      gridColumn1.MinWidth = 131;
      gridColumn1.Name = "gridColumn1";
      gridColumn1.Visible = true;
      gridColumn1.VisibleIndex = 1;
      gridColumn1.Width = 131;
      // 
      // gridColumn2
      // 
      gridColumn2.AppearanceCell.Options.UseTextOptions = true;
      gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
      gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
      gridColumn2.Caption = "Betrag";
      gridColumn2.FieldName = "Amount";
      gridColumn2.MinWidth = 87;
      gridColumn2.Name = "gridColumn2";
      gridColumn2.Visible = true;
      gridColumn2.VisibleIndex = 2;
      gridColumn2.Width = 87;
      // 
      // gridColumn3
      // 
      gridColumn3.AppearanceCell.Options.UseTextOptions = true;
      gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
      gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      gridColumn3.Caption = "Aktiv";
      gridColumn3.FieldName = "IsActive";
      gridColumn3.MinWidth = 52;
      gridColumn3.Name = "gridColumn3";
      gridColumn3.OptionsColumn.FixedWidth = true;
      gridColumn3.Visible = true;
      gridColumn3.VisibleIndex = 3;
      gridColumn3.Width = 52;
      // 
      // barManager
      // 
      barManager.DockControls.Add(barDockControlTop);
      barManager.DockControls.Add(barDockControlBottom);
      barManager.DockControls.Add(barDockControlLeft);
      barManager.DockControls.Add(barDockControlRight);
      barManager.Form = this;
      barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { buttonEdit, buttonDelete, buttonSetActiveInactive });
      barManager.MaxItemId = 19;
      // 
      // barDockControlTop
      // 
      barDockControlTop.CausesValidation = false;
      barDockControlTop.Dock = DockStyle.Top;
      barDockControlTop.Location = new Point(0, 0);
      barDockControlTop.Manager = barManager;
      barDockControlTop.Size = new Size(432, 0);
      // 
      // barDockControlBottom
      // 
      barDockControlBottom.CausesValidation = false;
      barDockControlBottom.Dock = DockStyle.Bottom;
      barDockControlBottom.Location = new Point(0, 378);
      barDockControlBottom.Manager = barManager;
      barDockControlBottom.Size = new Size(432, 0);
      // 
      // barDockControlLeft
      // 
      barDockControlLeft.CausesValidation = false;
      barDockControlLeft.Dock = DockStyle.Left;
      barDockControlLeft.Location = new Point(0, 0);
      barDockControlLeft.Manager = barManager;
      barDockControlLeft.Size = new Size(0, 378);
      // 
      // barDockControlRight
      // 
      barDockControlRight.CausesValidation = false;
      barDockControlRight.Dock = DockStyle.Right;
      barDockControlRight.Location = new Point(432, 0);
      barDockControlRight.Manager = barManager;
      barDockControlRight.Size = new Size(0, 378);
      // 
      // buttonEdit
      // 
      buttonEdit.Caption = "Bearbeiten";
      buttonEdit.Id = 15;
      buttonEdit.Name = "buttonEdit";
      buttonEdit.ItemClick += buttonEdit_ItemClick;
      // 
      // buttonDelete
      // 
      buttonDelete.Caption = "Löschen";
      buttonDelete.Id = 16;
      buttonDelete.Name = "buttonDelete";
      buttonDelete.ItemClick += buttonDelete_ItemClick;
      // 
      // buttonSetActiveInactive
      // 
      buttonSetActiveInactive.Caption = "Aktiv/inaktiv setzen";
      buttonSetActiveInactive.Id = 18;
      buttonSetActiveInactive.Name = "buttonSetActiveInactive";
      buttonSetActiveInactive.ItemClick += buttonSetActiveInactive_ItemClick;
      // 
      // contextPopupMenu
      // 
      contextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[]
      {
        new DevExpress.XtraBars.LinkPersistInfo(buttonEdit),
        new DevExpress.XtraBars.LinkPersistInfo(buttonDelete),
        new DevExpress.XtraBars.LinkPersistInfo(buttonSetActiveInactive, true)
      });
      contextPopupMenu.Manager = barManager;
      contextPopupMenu.Name = "contextPopupMenu";
      // 
      // myNormalTablePanel1
      // 
      myNormalTablePanel1.AutoSize = false;
      myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[]
      {
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 220F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
      });
      myNormalTablePanel1.Controls.Add(buttonNew2);
      myNormalTablePanel1.Controls.Add(shipmentCostsGridControl);
      myNormalTablePanel1.Dock = DockStyle.Fill;
      myNormalTablePanel1.Location = new Point(0, 0);
      myNormalTablePanel1.Name = "myNormalTablePanel1";
      myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[]
      {
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)
      });
      myNormalTablePanel1.Size = new Size(432, 378);
      myNormalTablePanel1.TabIndex = 0;
      // 
      // MainShopShipmentCostsPriceBasedControl
      // 
      Appearance.BackColor = Color.Transparent;
      Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
      Appearance.ForeColor = Color.FromArgb(54, 59, 67);
      Appearance.Options.UseBackColor = true;
      Appearance.Options.UseFont = true;
      Appearance.Options.UseForeColor = true;
      AutoScaleDimensions = new SizeF(7F, 17F);
      AutoScaleMode = AutoScaleMode.Font;
      AutoSize = false;
      Controls.Add(myNormalTablePanel1);
      Controls.Add(barDockControlLeft);
      Controls.Add(barDockControlRight);
      Controls.Add(barDockControlBottom);
      Controls.Add(barDockControlTop);
      Margin = new Padding(0);
      Name = "MainShopShipmentCostsPriceBasedControl";
      Size = new Size(432, 378);
      Load += MainShopShipmentCostsControl_Load;
      ((System.ComponentModel.ISupportInitialize)shipmentCostsGridControl).EndInit();
      ((System.ComponentModel.ISupportInitialize)shipmentCostsGridView).EndInit();
      ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
      ((System.ComponentModel.ISupportInitialize)contextPopupMenu).EndInit();
      ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
      myNormalTablePanel1.ResumeLayout(false);
      ResumeLayout(false);
      PerformLayout();
    }
  }
}
