namespace NorvoFen.Main.Shop.ShipmentCosts
{
    partial class MainShopShipmentCostsWeightBasedControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonNew2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.shipmentCostsGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            this.shipmentCostsGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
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
            ((System.ComponentModel.ISupportInitialize)(this.shipmentCostsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shipmentCostsGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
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
            this.buttonNew2.Size = new System.Drawing.Size(240, 26);
            this.buttonNew2.TabIndex = 0;
            this.buttonNew2.Text = "NEUER GEWICHTSBASIERTER BEREICH";
            this.buttonNew2.WantDrawFocusRectangle = true;
            this.buttonNew2.Click += new System.EventHandler(this.buttonNew_Click);
            // 
            // shipmentCostsGridControl
            // 
            this.myNormalTablePanel1.SetColumn(this.shipmentCostsGridControl, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.shipmentCostsGridControl, 2);
            this.shipmentCostsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shipmentCostsGridControl.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.shipmentCostsGridControl.Location = new System.Drawing.Point(0, 38);
            this.shipmentCostsGridControl.MainView = this.shipmentCostsGridView;
            this.shipmentCostsGridControl.Margin = new System.Windows.Forms.Padding(0, 12, 0, 0);
            this.shipmentCostsGridControl.Name = "shipmentCostsGridControl";
            this.myNormalTablePanel1.SetRow(this.shipmentCostsGridControl, 1);
            this.shipmentCostsGridControl.Size = new System.Drawing.Size(432, 344);
            this.shipmentCostsGridControl.TabIndex = 1;
            this.shipmentCostsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.shipmentCostsGridView});
            // 
            // shipmentCostsGridView
            // 
            this.shipmentCostsGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.shipmentCostsGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.shipmentCostsGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.shipmentCostsGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.shipmentCostsGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.shipmentCostsGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.shipmentCostsGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.shipmentCostsGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.shipmentCostsGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.shipmentCostsGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.shipmentCostsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn4,
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
            this.shipmentCostsGridView.DetailHeight = 297;
            this.shipmentCostsGridView.EmptyText = "Keine Elemente";
            this.shipmentCostsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.shipmentCostsGridView.ForbidGroupRowSelection = true;
            this.shipmentCostsGridView.GridControl = this.shipmentCostsGridControl;
            this.shipmentCostsGridView.GroupFormat = "[#image]{1} {2}";
            this.shipmentCostsGridView.Name = "shipmentCostsGridView";
            this.shipmentCostsGridView.OptionsBehavior.AutoExpandAllGroups = true;
            this.shipmentCostsGridView.OptionsBehavior.Editable = false;
            this.shipmentCostsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.shipmentCostsGridView.OptionsCustomization.AllowFilter = false;
            this.shipmentCostsGridView.OptionsCustomization.AllowGroup = false;
            this.shipmentCostsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.shipmentCostsGridView.OptionsEditForm.PopupEditFormWidth = 700;
            this.shipmentCostsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.shipmentCostsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.shipmentCostsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.shipmentCostsGridView.OptionsSelection.MultiSelect = true;
            this.shipmentCostsGridView.OptionsSelection.UseIndicatorForSelection = false;
            this.shipmentCostsGridView.OptionsView.EnableAppearanceEvenRow = true;
            this.shipmentCostsGridView.OptionsView.EnableAppearanceOddRow = true;
            this.shipmentCostsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.shipmentCostsGridView.OptionsView.ShowGroupPanel = false;
            this.shipmentCostsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.shipmentCostsGridView.OptionsView.ShowIndicator = false;
            this.shipmentCostsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.shipmentCostsGridView.WantHotTrack = true;
            this.shipmentCostsGridView.WantHoverMenuIcon = true;
            this.shipmentCostsGridView.NeedShowHoverMenu += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.NeedShowHoverMenuEventArgs>(this.shipmentCostsGridView_NeedShowHoverMenu);
            this.shipmentCostsGridView.SingleClick += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.SingleClickEventArgs>(this.shipmentCostsGridView_SingleClick);
            this.shipmentCostsGridView.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.discountsGridView_RowCellStyle);
            this.shipmentCostsGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.shipmentCostsGridView_PopupMenuShowing);
            this.shipmentCostsGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.shipmentCostsGridView_SelectionChanged);
            this.shipmentCostsGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.shipmentCostsGridView_FocusedRowChanged);
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Name";
            this.gridColumn4.FieldName = "Name";
            this.gridColumn4.MinWidth = 17;
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 0;
            this.gridColumn4.Width = 175;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "Bereich";
            this.gridColumn1.FieldName = "Value";
            this.gridColumn1.MinWidth = 131;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            this.gridColumn1.Width = 131;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.gridColumn2.Caption = "Betrag";
            this.gridColumn2.FieldName = "Amount";
            this.gridColumn2.MinWidth = 87;
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            this.gridColumn2.Width = 87;
            // 
            // gridColumn3
            // 
            this.gridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn3.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn3.Caption = "Aktiv";
            this.gridColumn3.FieldName = "IsActive";
            this.gridColumn3.MinWidth = 52;
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.FixedWidth = true;
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            this.gridColumn3.Width = 52;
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
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 240F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonNew2);
            this.myNormalTablePanel1.Controls.Add(this.shipmentCostsGridControl);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(432, 382);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // MainShopShipmentCostsWeightBasedControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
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
            this.Name = "MainShopShipmentCostsWeightBasedControl";
            this.Size = new System.Drawing.Size(432, 382);
            this.Load += new System.EventHandler(this.MainShopShipmentCostsControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.shipmentCostsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shipmentCostsGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.contextPopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonNew2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl shipmentCostsGridControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView shipmentCostsGridView;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem buttonEdit;
        private DevExpress.XtraBars.BarButtonItem buttonDelete;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu contextPopupMenu;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraBars.BarButtonItem buttonSetActiveInactive;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
