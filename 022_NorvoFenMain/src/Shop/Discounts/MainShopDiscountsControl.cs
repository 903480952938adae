/*
 * Shows the shop's discounts in a grid and lets the user create, edit, delete and switch them
 * between active and inactive. On load, InitiallyFillLists calls fillGrid, which rebuilds the
 * grid's data source from ShopDiscountController.GetAll, mapping each model to a view model. Each
 * action saves or deletes through a new ShopDiscountController on MainHost.Instance.ShopContext,
 * then refills the grid and calls PerformUpdateUI. DoUpdateUI enables the bar buttons according to
 * the current selection count. Row text colour comes from two skin colours that the constructor
 * reads once.
 */
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.Main.Shop.Discounts;

public class MainShopDiscountsControl : DevExpressXtraUserControlBase
{
	/// <summary>
	/// Text colour for inactive rows. It is assigned only outside design mode; otherwise it keeps
	/// the default Color.
	/// </summary>
	private readonly Color _grayForeColor;

	private readonly Color _normalForeColor;

	private System.ComponentModel.IContainer components;

	private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl discountsGridControl;

	private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView discountsGridView;

	private DevExpress.XtraGrid.Columns.GridColumn codeGridColumn;

	private DevExpress.XtraGrid.Columns.GridColumn amountGridColumn;

	private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;

	private BarDockControl barDockControlTop;

	private BarDockControl barDockControlBottom;

	private BarDockControl barDockControlLeft;

	private BarDockControl barDockControlRight;

	private BarButtonItem buttonEdit;

	private BarButtonItem buttonDelete;

	private BarButtonItem buttonSetActiveInactive;

	private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu contextPopupMenu;

	private DevExpress.XtraGrid.Columns.GridColumn activeGridColumn;

	private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNew2;

	private DevExpress.XtraGrid.Columns.GridColumn fromGridColumn;

	private DevExpress.XtraGrid.Columns.GridColumn untilGridColumn;

	private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

	public MainShopDiscountsControl()
	{
		InitializeComponent();
		// Skin lookups, the popup helper and grid initialisation run only at runtime, not when the
		// designer hosts the control.
		if (!DesignModeHelper.IsDesignMode)
		{
			_grayForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor;
			_normalForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor;
			// The helper is built for its effect on contextPopupMenu; this control keeps no
			// reference to it.
			_ = new PopupMenuCloseHelper(contextPopupMenu);
			discountsGridView.Init();
		}
	}

	private void MainShopDiscountsControl_Load(object sender, EventArgs e)
	{
		if (!DesignModeHelper.IsDesignMode)
		{
			// The lists are filled before PerformUpdateUI, so the button states reflect the rows
			// just loaded.
			InitiallyFillLists();
			this.FillItemToControls();
			this.PerformUpdateUI();
		}
	}

	public override void DoUpdateUI(UpdateUIInformation information)
	{
		if (information.CanDoUpdateUI(base.UuiController))
		{
			base.DoUpdateUI(information);
			// Delete and toggle accept any number of selected rows, while edit needs exactly one
			// because its handler reads only the first selected row. For example, with three rows
			// selected, delete and toggle are enabled and edit is disabled.
			buttonDelete.Enabled = discountsGridView.SelectedRowsCount > 0;
			buttonSetActiveInactive.Enabled = discountsGridView.SelectedRowsCount > 0;
			buttonEdit.Enabled = discountsGridView.SelectedRowsCount == 1;
		}
	}

	public override void InitiallyFillLists()
	{
		base.InitiallyFillLists();
		fillGrid();
	}

	private void fillGrid()
	{
		// The data source is replaced inside a GridViewSelectionPreserver scope, which is disposed
		// only after the new list is assigned.
		using (new GridViewSelectionPreserver(discountsGridView))
		{
			discountsGridControl.DataSource = new ShopDiscountController(MainHost.Instance.ShopContext).GetAll().Select((NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopDiscountModel m) => m.ToViewModel(MainHost.Instance.ShopContext)).ToList();
		}
	}

	private void buttonEdit_ItemClick(object sender, ItemClickEventArgs e)
	{
		// Takes the first selected handle. This assumes the single-row rule that DoUpdateUI
		// applies to buttonEdit.
		int rowHandle = discountsGridView.GetSelectedRows()[0];
		NorvoFen.RuntimeBusinessLogic.Shop.ViewModels.ShopDiscountViewModel model = (NorvoFen.RuntimeBusinessLogic.Shop.ViewModels.ShopDiscountViewModel)discountsGridView.GetRow(rowHandle);
		using ShopDiscountEditForm dialog = new ShopDiscountEditForm();
		dialog.Initialize(model.Model);
		if (dialog.ShowDialog(this) == DialogResult.OK)
		{
			// The same model object handed to the dialog is stored. The refill then replaces every
			// row with fresh view models.
			new ShopDiscountController(MainHost.Instance.ShopContext).Store(model.Model);
			fillGrid();
			this.PerformUpdateUI();
		}
	}

	private void buttonDelete_ItemClick(object sender, ItemClickEventArgs e)
	{
		DialogResult result = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
		{
			Owner = this,
			Text = "Möchten Sie den Gutschein wirklich endgültig löschen?",
			Caption = RuntimeBaseConfiguration.ApplicationTitle,
			Buttons = MessageBoxButtons.YesNo,
			Icon = MessageBoxIcon.Question,
			DefaultButton = MessageBoxDefaultButton.Button2
		}.SetButtonText(DialogResult.Yes, "Gutschein löschen").SetButtonText(DialogResult.No, global::NorvoFen.Main.Properties.Resources.CancelButton));
		// No is the default button, so any result other than Yes cancels without deleting
		// anything.
		if (result != DialogResult.Yes)
		{
			return;
		}
		using (new WaitCursor(this))
		{
			ShopDiscountController controller = new ShopDiscountController(MainHost.Instance.ShopContext);
			int[] selectedRows = discountsGridView.GetSelectedRows();
			// All row handles are read before any deletion, and the grid is refilled only after
			// the loop, so GetRow still resolves each handle against the old data.
			foreach (int rowHandle in selectedRows)
			{
				NorvoFen.RuntimeBusinessLogic.Shop.ViewModels.ShopDiscountViewModel discount = (NorvoFen.RuntimeBusinessLogic.Shop.ViewModels.ShopDiscountViewModel)discountsGridView.GetRow(rowHandle);
				controller.Delete(discount.Model);
			}
			fillGrid();
		}
		this.PerformUpdateUI();
	}

	private void buttonSetActiveInactive_ItemClick(object sender, ItemClickEventArgs e)
	{
		ShopDiscountController controller = new ShopDiscountController(MainHost.Instance.ShopContext);
		int[] selectedRows = discountsGridView.GetSelectedRows();
		foreach (int rowHandle in selectedRows)
		{
			NorvoFen.RuntimeBusinessLogic.Shop.ViewModels.ShopDiscountViewModel discount = (NorvoFen.RuntimeBusinessLogic.Shop.ViewModels.ShopDiscountViewModel)discountsGridView.GetRow(rowHandle);
			// Each selected discount is flipped on its own. With one active and one inactive row
			// selected, the two simply swap states.
			discount.Model.IsActive = !discount.Model.IsActive;
			controller.Store(discount.Model);
		}
		fillGrid();
		this.PerformUpdateUI();
	}

	private void buttonNew_Click(object sender, EventArgs e)
	{
		using ShopDiscountEditForm dialog = new ShopDiscountEditForm();
		// A fresh model is initialised with the shop context. It is stored only if the dialog
		// returns OK.
		NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopDiscountModel model = new NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopDiscountModel().Initialize(MainHost.Instance.ShopContext);
		dialog.Initialize(model);
		if (dialog.ShowDialog(this) == DialogResult.OK)
		{
			new ShopDiscountController(MainHost.Instance.ShopContext).Store(model);
			fillGrid();
			this.PerformUpdateUI();
		}
	}

	private void discountsGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
	{
		this.PerformUpdateUI();
	}

	private void discountsGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
	{
		this.PerformUpdateUI();
	}

	private void discountsGridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
	{
		DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
		DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitinfo = view.CalcHitInfo(e.Point);
		// A right-click outside a row shows no menu. A right-click on a row first narrows the
		// selection to that row, so the menu actions apply to the clicked row.
		if (hitinfo.InRow)
		{
			view.SafeSelectSingleRow(hitinfo.RowHandle);
			contextPopupMenu.ShowPopup(Control.MousePosition);
		}
	}

	private void discountsGridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
	{
		NorvoFen.RuntimeBusinessLogic.Shop.ViewModels.ShopDiscountViewModel orderModel = (NorvoFen.RuntimeBusinessLogic.Shop.ViewModels.ShopDiscountViewModel)discountsGridView.GetRow(e.RowHandle);
		// Colours every cell of a row from its model's IsActive flag.
		e.Appearance.ForeColor = (orderModel.Model.IsActive ? _normalForeColor : _grayForeColor);
	}

	private void discountsGridView_SingleClick(object sender, SingleClickEventArgs e)
	{
		// The UI is updated first so that buttonEdit.Enabled matches the selection after the
		// click. A single click then opens the edit dialog only when exactly one row is selected.
		this.PerformUpdateUI();
		if (buttonEdit.Enabled)
		{
			buttonEdit.PerformClick();
		}
	}

	private void discountsGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
	{
		// Shows the menu without changing the selection, so its actions apply to the rows already
		// selected.
		contextPopupMenu.ShowPopup(e.ScreenPosition);
	}

	[System.Diagnostics.DebuggerNonUserCode]
	protected override void Dispose(bool disposing)
	{
		// components owns the bar manager and the popup menu, which were created with it in
		// InitializeComponent.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Builds the layout: a fixed 130-pixel column for the new button above a grid that spans both
	/// columns. Grid column FieldNames bind to the view model properties Code, From, Until,
	/// AmountIntelli and IsActive, and all event handlers are wired here.
	/// </summary>
	[System.Diagnostics.DebuggerStepThrough]
	private void InitializeComponent()
	{
        this.components = new System.ComponentModel.Container();
        this.discountsGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
        this.discountsGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
        this.codeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.fromGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.untilGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.amountGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.activeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
        this.buttonEdit = new DevExpress.XtraBars.BarButtonItem();
        this.buttonDelete = new DevExpress.XtraBars.BarButtonItem();
        this.buttonSetActiveInactive = new DevExpress.XtraBars.BarButtonItem();
        this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
        this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
        this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
        this.contextPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
        this.buttonNew2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)(this.discountsGridControl)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.discountsGridView)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // discountsGridControl
        // 
        this.myNormalTablePanel1.SetColumn(this.discountsGridControl, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.discountsGridControl, 2);
        this.discountsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.discountsGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.discountsGridControl.Location = new System.Drawing.Point(0, 38);
        this.discountsGridControl.MainView = this.discountsGridView;
        this.discountsGridControl.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
        this.discountsGridControl.Name = "discountsGridControl";
        this.myNormalTablePanel1.SetRow(this.discountsGridControl, 1);
        this.discountsGridControl.Size = new System.Drawing.Size(150, 112);
        this.discountsGridControl.TabIndex = 1;
        this.discountsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.discountsGridView});
        // 
        // discountsGridView
        // 
        this.discountsGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.discountsGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.discountsGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.discountsGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.discountsGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.discountsGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.discountsGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.discountsGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.discountsGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.discountsGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.discountsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.codeGridColumn,
            this.fromGridColumn,
            this.untilGridColumn,
            this.amountGridColumn,
            this.activeGridColumn});
        this.discountsGridView.DetailHeight = 297;
        this.discountsGridView.EmptyText = "Keine Elemente";
        this.discountsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
        this.discountsGridView.ForbidGroupRowSelection = true;
        this.discountsGridView.GridControl = this.discountsGridControl;
        this.discountsGridView.GroupFormat = "[#image]{1} {2}";
        this.discountsGridView.Name = "discountsGridView";
        this.discountsGridView.OptionsBehavior.AutoExpandAllGroups = true;
        this.discountsGridView.OptionsBehavior.Editable = false;
        this.discountsGridView.OptionsCustomization.AllowColumnMoving = false;
        this.discountsGridView.OptionsCustomization.AllowFilter = false;
        this.discountsGridView.OptionsCustomization.AllowGroup = false;
        this.discountsGridView.OptionsCustomization.AllowQuickHideColumns = false;
        this.discountsGridView.OptionsEditForm.PopupEditFormWidth = 700;
        this.discountsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
        this.discountsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
        this.discountsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
        this.discountsGridView.OptionsSelection.UseIndicatorForSelection = false;
        this.discountsGridView.OptionsView.EnableAppearanceEvenRow = true;
        this.discountsGridView.OptionsView.EnableAppearanceOddRow = true;
        this.discountsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
        this.discountsGridView.OptionsView.ShowGroupPanel = false;
        this.discountsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
        this.discountsGridView.OptionsView.ShowIndicator = false;
        this.discountsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
        this.discountsGridView.WantHotTrack = true;
        this.discountsGridView.WantHoverMenuIcon = true;
        this.discountsGridView.NeedShowHoverMenu += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.NeedShowHoverMenuEventArgs>(this.discountsGridView_NeedShowHoverMenu);
        this.discountsGridView.SingleClick += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.SingleClickEventArgs>(this.discountsGridView_SingleClick);
        this.discountsGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.discountsGridView_RowCellStyle);
        this.discountsGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.discountsGridView_PopupMenuShowing);
        this.discountsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.discountsGridView_SelectionChanged);
        this.discountsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.discountsGridView_FocusedRowChanged);
        // 
        // codeGridColumn
        // 
        this.codeGridColumn.Caption = "Code";
        this.codeGridColumn.FieldName = "Code";
        this.codeGridColumn.MinWidth = 17;
        this.codeGridColumn.Name = "codeGridColumn";
        this.codeGridColumn.Visible = true;
        this.codeGridColumn.VisibleIndex = 0;
        this.codeGridColumn.Width = 129;
        // 
        // fromGridColumn
        // 
        this.fromGridColumn.Caption = "Von";
        this.fromGridColumn.FieldName = "From";
        this.fromGridColumn.MinWidth = 17;
        this.fromGridColumn.Name = "fromGridColumn";
        this.fromGridColumn.OptionsColumn.FixedWidth = true;
        this.fromGridColumn.Visible = true;
        this.fromGridColumn.VisibleIndex = 1;
        this.fromGridColumn.Width = 79;
        // 
        // untilGridColumn
        // 
        this.untilGridColumn.Caption = "Bis";
        this.untilGridColumn.FieldName = "Until";
        this.untilGridColumn.MinWidth = 17;
        this.untilGridColumn.Name = "untilGridColumn";
        this.untilGridColumn.OptionsColumn.FixedWidth = true;
        this.untilGridColumn.Visible = true;
        this.untilGridColumn.VisibleIndex = 2;
        this.untilGridColumn.Width = 79;
        // 
        // amountGridColumn
        // 
        this.amountGridColumn.AppearanceCell.Options.UseTextOptions = true;
        this.amountGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.amountGridColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.amountGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        this.amountGridColumn.Caption = "Wert";
        this.amountGridColumn.FieldName = "AmountIntelli";
        this.amountGridColumn.MinWidth = 10;
        this.amountGridColumn.Name = "amountGridColumn";
        this.amountGridColumn.Visible = true;
        this.amountGridColumn.VisibleIndex = 3;
        this.amountGridColumn.Width = 70;
        // 
        // activeGridColumn
        // 
        this.activeGridColumn.AppearanceCell.Options.UseTextOptions = true;
        this.activeGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.activeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
        this.activeGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.activeGridColumn.Caption = "Aktiv";
        this.activeGridColumn.FieldName = "IsActive";
        this.activeGridColumn.MinWidth = 17;
        this.activeGridColumn.Name = "activeGridColumn";
        this.activeGridColumn.OptionsColumn.FixedWidth = true;
        this.activeGridColumn.Visible = true;
        this.activeGridColumn.VisibleIndex = 4;
        this.activeGridColumn.Width = 66;
        // 
        // buttonEdit
        // 
        this.buttonEdit.Caption = "Bearbeiten";
        this.buttonEdit.Id = 15;
        this.buttonEdit.Name = "buttonEdit";
        this.buttonEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonEdit_ItemClick);
        // 
        // buttonDelete
        // 
        this.buttonDelete.Caption = "Löschen";
        this.buttonDelete.Id = 16;
        this.buttonDelete.Name = "buttonDelete";
        this.buttonDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonDelete_ItemClick);
        // 
        // buttonSetActiveInactive
        // 
        this.buttonSetActiveInactive.Caption = "Aktiv/inaktiv setzen";
        this.buttonSetActiveInactive.Id = 17;
        this.buttonSetActiveInactive.Name = "buttonSetActiveInactive";
        this.buttonSetActiveInactive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonSetActiveInactive_ItemClick);
        // 
        // barManager
        // 
        this.barManager.DockControls.Add(this.barDockControlTop);
        this.barManager.DockControls.Add(this.barDockControlBottom);
        this.barManager.DockControls.Add(this.barDockControlLeft);
        this.barManager.DockControls.Add(this.barDockControlRight);
        this.barManager.Form = this;
        this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonEdit,
            this.buttonDelete,
            this.buttonSetActiveInactive});
        this.barManager.MaxItemId = 18;
        // 
        // barDockControlTop
        // 
        this.barDockControlTop.CausesValidation = false;
        this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
        this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
        this.barDockControlTop.Manager = this.barManager;
        this.barDockControlTop.Size = new System.Drawing.Size(150, 0);
        // 
        // barDockControlBottom
        // 
        this.barDockControlBottom.CausesValidation = false;
        this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.barDockControlBottom.Location = new System.Drawing.Point(0, 150);
        this.barDockControlBottom.Manager = this.barManager;
        this.barDockControlBottom.Size = new System.Drawing.Size(150, 0);
        // 
        // barDockControlLeft
        // 
        this.barDockControlLeft.CausesValidation = false;
        this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
        this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
        this.barDockControlLeft.Manager = this.barManager;
        this.barDockControlLeft.Size = new System.Drawing.Size(0, 150);
        // 
        // barDockControlRight
        // 
        this.barDockControlRight.CausesValidation = false;
        this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
        this.barDockControlRight.Location = new System.Drawing.Point(150, 0);
        this.barDockControlRight.Manager = this.barManager;
        this.barDockControlRight.Size = new System.Drawing.Size(0, 150);
        // 
        // contextPopupMenu
        // 
        this.contextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonDelete),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonSetActiveInactive, true)});
        this.contextPopupMenu.Manager = this.barManager;
        this.contextPopupMenu.Name = "contextPopupMenu";
        // 
        // buttonNew2
        // 
        this.buttonNew2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
        this.buttonNew2.Appearance.Options.UseFont = true;
        this.buttonNew2.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.buttonNew2.AppearanceDisabled.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.buttonNew2, 0);
        this.buttonNew2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.buttonNew2.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonNew2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.buttonNew2.InternalCaptionOffset = new System.Drawing.Point(0, 0);
        this.buttonNew2.InternalImageOffset = new System.Drawing.Point(0, 0);
        this.buttonNew2.Location = new System.Drawing.Point(0, 0);
        this.buttonNew2.Margin = new System.Windows.Forms.Padding(0);
        this.buttonNew2.Name = "buttonNew2";
        this.myNormalTablePanel1.SetRow(this.buttonNew2, 0);
        this.buttonNew2.Size = new System.Drawing.Size(130, 26);
        this.buttonNew2.TabIndex = 0;
        this.buttonNew2.Text = "NEUER GUTSCHEIN";
        this.buttonNew2.WantDrawFocusRectangle = true;
        this.buttonNew2.Click += new System.EventHandler(this.buttonNew_Click);
        // 
        // myNormalTablePanel1
        // 
        this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 130F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Controls.Add(this.buttonNew2);
        this.myNormalTablePanel1.Controls.Add(this.discountsGridControl);
        this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Size = new System.Drawing.Size(150, 150);
        this.myNormalTablePanel1.TabIndex = 12;
        // 
        // MainShopDiscountsControl
        // 
        this.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.myNormalTablePanel1);
        this.Controls.Add(this.barDockControlLeft);
        this.Controls.Add(this.barDockControlRight);
        this.Controls.Add(this.barDockControlBottom);
        this.Controls.Add(this.barDockControlTop);
        this.Margin = new System.Windows.Forms.Padding(0);
        this.Name = "MainShopDiscountsControl";
        this.Load += new System.EventHandler(this.MainShopDiscountsControl_Load);
        ((System.ComponentModel.ISupportInitialize)(this.discountsGridControl)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.discountsGridView)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.ResumeLayout(false);
        this.PerformLayout();

    }
}
