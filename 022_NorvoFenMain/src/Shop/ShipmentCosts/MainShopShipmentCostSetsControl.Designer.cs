namespace NorvoFen.Main.Shop.ShipmentCosts
{
  partial class MainShopShipmentCostSetsControl
  {
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.buttonNew2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
      this.shipmentCostSetsGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
      this.shipmentCostSetsGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
      this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
      this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
      this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
      this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
      this.buttonEdit = new DevExpress.XtraBars.BarButtonItem();
      this.buttonDelete = new DevExpress.XtraBars.BarButtonItem();
      this.buttonSetActiveInactive = new DevExpress.XtraBars.BarButtonItem();
      this.contextPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
      this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
      ((System.ComponentModel.ISupportInitialize)(this.shipmentCostSetsGridControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.shipmentCostSetsGridView)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
      this.myNormalTablePanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // buttonNew2
      // 
      this.buttonNew2.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
      this.buttonNew2.Appearance.Options.UseFont = true;
      this.buttonNew2.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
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
      this.buttonNew2.Size = new System.Drawing.Size(140, 26);
      this.buttonNew2.TabIndex = 0;
      this.buttonNew2.Text = "NEUE VERSANDART";
      this.buttonNew2.WantDrawFocusRectangle = true;
      this.buttonNew2.Click += new System.EventHandler(this.buttonNew_Click);
      // 
      // shipmentCostSetsGridControl
      // 
      this.myNormalTablePanel1.SetColumn(this.shipmentCostSetsGridControl, 0);
      this.myNormalTablePanel1.SetColumnSpan(this.shipmentCostSetsGridControl, 2);
      this.shipmentCostSetsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.shipmentCostSetsGridControl.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.shipmentCostSetsGridControl.Location = new System.Drawing.Point(0, 38);
      this.shipmentCostSetsGridControl.MainView = this.shipmentCostSetsGridView;
      this.shipmentCostSetsGridControl.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
      this.shipmentCostSetsGridControl.Name = "shipmentCostSetsGridControl";
      this.myNormalTablePanel1.SetRow(this.shipmentCostSetsGridControl, 1);
      this.shipmentCostSetsGridControl.Size = new System.Drawing.Size(432, 344);
      this.shipmentCostSetsGridControl.TabIndex = 1;
      this.shipmentCostSetsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.shipmentCostSetsGridView});
      // 
      // shipmentCostSetsGridView
      // 
      this.shipmentCostSetsGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.shipmentCostSetsGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.shipmentCostSetsGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.shipmentCostSetsGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.shipmentCostSetsGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.shipmentCostSetsGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.shipmentCostSetsGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.shipmentCostSetsGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.shipmentCostSetsGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.shipmentCostSetsGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.shipmentCostSetsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameGridColumn,
            this.gridColumn1});
      this.shipmentCostSetsGridView.DetailHeight = 297;
      this.shipmentCostSetsGridView.EmptyText = "Keine Elemente";
      this.shipmentCostSetsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
      this.shipmentCostSetsGridView.ForbidGroupRowSelection = true;
      this.shipmentCostSetsGridView.GridControl = this.shipmentCostSetsGridControl;
      this.shipmentCostSetsGridView.GroupFormat = "[#image]{1} {2}";
      this.shipmentCostSetsGridView.Name = "shipmentCostSetsGridView";
      this.shipmentCostSetsGridView.OptionsBehavior.AutoExpandAllGroups = true;
      this.shipmentCostSetsGridView.OptionsBehavior.Editable = false;
      this.shipmentCostSetsGridView.OptionsCustomization.AllowColumnMoving = false;
      this.shipmentCostSetsGridView.OptionsCustomization.AllowFilter = false;
      this.shipmentCostSetsGridView.OptionsCustomization.AllowGroup = false;
      this.shipmentCostSetsGridView.OptionsCustomization.AllowQuickHideColumns = false;
      this.shipmentCostSetsGridView.OptionsEditForm.PopupEditFormWidth = 700;
      this.shipmentCostSetsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
      this.shipmentCostSetsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
      this.shipmentCostSetsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
      this.shipmentCostSetsGridView.OptionsSelection.MultiSelect = true;
      this.shipmentCostSetsGridView.OptionsSelection.UseIndicatorForSelection = false;
      this.shipmentCostSetsGridView.OptionsView.EnableAppearanceEvenRow = true;
      this.shipmentCostSetsGridView.OptionsView.EnableAppearanceOddRow = true;
      this.shipmentCostSetsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
      this.shipmentCostSetsGridView.OptionsView.ShowGroupPanel = false;
      this.shipmentCostSetsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
      this.shipmentCostSetsGridView.OptionsView.ShowIndicator = false;
      this.shipmentCostSetsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
      this.shipmentCostSetsGridView.WantHotTrack = true;
      this.shipmentCostSetsGridView.WantHoverMenuIcon = true;
      this.shipmentCostSetsGridView.NeedShowHoverMenu += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.NeedShowHoverMenuEventArgs>(this.shipmentCostSetsGridView_NeedShowHoverMenu);
      this.shipmentCostSetsGridView.SingleClick += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.SingleClickEventArgs>(this.shipmentCostSetsGridView_SingleClick);
      this.shipmentCostSetsGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.discountsGridView_RowCellStyle);
      this.shipmentCostSetsGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.shipmentCostSetsGridView_PopupMenuShowing);
      this.shipmentCostSetsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.shipmentCostSetsGridView_SelectionChanged);
      this.shipmentCostSetsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.shipmentCostSetsGridView_FocusedRowChanged);
      // 
      // nameGridColumn
      // 
      this.nameGridColumn.Caption = "Name";
      this.nameGridColumn.FieldName = "Name";
      this.nameGridColumn.MinWidth = 17;
      this.nameGridColumn.Name = "nameGridColumn";
      this.nameGridColumn.Visible = true;
      this.nameGridColumn.VisibleIndex = 0;
      this.nameGridColumn.Width = 133;
      // 
      // gridColumn1
      // 
      this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
      this.gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
      this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
      this.gridColumn1.Caption = "Aktiv";
      this.gridColumn1.FieldName = "IsActive";
      this.gridColumn1.MinWidth = 66;
      this.gridColumn1.Name = "gridColumn1";
      this.gridColumn1.OptionsColumn.FixedWidth = true;
      this.gridColumn1.Visible = true;
      this.gridColumn1.VisibleIndex = 1;
      this.gridColumn1.Width = 66;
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
      this.barManager.MaxItemId = 19;
      // 
      // barDockControlTop
      // 
      this.barDockControlTop.CausesValidation = false;
      this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
      this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
      this.barDockControlTop.Manager = this.barManager;
      this.barDockControlTop.Size = new System.Drawing.Size(432, 0);
      // 
      // barDockControlBottom
      // 
      this.barDockControlBottom.CausesValidation = false;
      this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.barDockControlBottom.Location = new System.Drawing.Point(0, 382);
      this.barDockControlBottom.Manager = this.barManager;
      this.barDockControlBottom.Size = new System.Drawing.Size(432, 0);
      // 
      // barDockControlLeft
      // 
      this.barDockControlLeft.CausesValidation = false;
      this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
      this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
      this.barDockControlLeft.Manager = this.barManager;
      this.barDockControlLeft.Size = new System.Drawing.Size(0, 382);
      // 
      // barDockControlRight
      // 
      this.barDockControlRight.CausesValidation = false;
      this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
      this.barDockControlRight.Location = new System.Drawing.Point(432, 0);
      this.barDockControlRight.Manager = this.barManager;
      this.barDockControlRight.Size = new System.Drawing.Size(0, 382);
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
      this.buttonSetActiveInactive.Id = 18;
      this.buttonSetActiveInactive.Name = "buttonSetActiveInactive";
      this.buttonSetActiveInactive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonSetActiveInactive_ItemClick);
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
      // myNormalTablePanel1
      // 
      this.myNormalTablePanel1.AutoSize = false;
      this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 160F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel1.Controls.Add(this.buttonNew2);
      this.myNormalTablePanel1.Controls.Add(this.shipmentCostSetsGridControl);
      this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
      this.myNormalTablePanel1.Name = "myNormalTablePanel1";
      this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel1.Size = new System.Drawing.Size(432, 382);
      this.myNormalTablePanel1.TabIndex = 0;
      // 
      // MainShopShipmentCostSetsControl
      // 
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.Appearance.Options.UseForeColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = false;
      this.Controls.Add(this.myNormalTablePanel1);
      this.Controls.Add(this.barDockControlLeft);
      this.Controls.Add(this.barDockControlRight);
      this.Controls.Add(this.barDockControlBottom);
      this.Controls.Add(this.barDockControlTop);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "MainShopShipmentCostSetsControl";
      this.Size = new System.Drawing.Size(432, 382);
      this.Load += new System.EventHandler(this.MainShopShipmentCostsControl_Load);
      ((System.ComponentModel.ISupportInitialize)(this.shipmentCostSetsGridControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.shipmentCostSetsGridView)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
      this.myNormalTablePanel1.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNew2;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl shipmentCostSetsGridControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView shipmentCostSetsGridView;
    private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem buttonEdit;
    private DevExpress.XtraBars.BarButtonItem buttonDelete;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu contextPopupMenu;
    private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
    private DevExpress.XtraBars.BarButtonItem buttonSetActiveInactive;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
  }
}
