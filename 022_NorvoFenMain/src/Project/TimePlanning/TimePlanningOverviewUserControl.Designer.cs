namespace NorvoFen.Main.Project.TimePlanning
{
    partial class TimePlanningOverviewUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            itemsGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            itemsGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            contextPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(components);
            buttonGoto = new DevExpress.XtraBars.BarButtonItem();
            buttonDelete = new DevExpress.XtraBars.BarButtonItem();
            barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)itemsGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)itemsGridView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)contextPopupMenu).BeginInit();
            ((System.ComponentModel.ISupportInitialize)barManager).BeginInit();
            SuspendLayout();
            // 
            // itemsGridControl
            // 
            itemsGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            itemsGridControl.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            itemsGridControl.Location = new System.Drawing.Point(0, 0);
            itemsGridControl.MainView = itemsGridView;
            itemsGridControl.Name = "itemsGridControl";
            itemsGridControl.Size = new System.Drawing.Size(520, 421);
            itemsGridControl.TabIndex = 8;
            itemsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { itemsGridView });
            // 
            // itemsGridView
            // 
            itemsGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            itemsGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            itemsGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            itemsGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            itemsGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            itemsGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            itemsGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            itemsGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            itemsGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            itemsGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            itemsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn3, gridColumn1, gridColumn2, gridColumn4 });
            itemsGridView.EmptyText = "Keine Elemente";
            itemsGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            itemsGridView.GridControl = itemsGridControl;
            itemsGridView.GroupFormat = "[#image]{1} {2}";
            itemsGridView.Name = "itemsGridView";
            itemsGridView.OptionsBehavior.AutoExpandAllGroups = true;
            itemsGridView.OptionsBehavior.Editable = false;
            itemsGridView.OptionsCustomization.AllowColumnMoving = false;
            itemsGridView.OptionsCustomization.AllowFilter = false;
            itemsGridView.OptionsCustomization.AllowGroup = false;
            itemsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            itemsGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            itemsGridView.OptionsSelection.EnableAppearanceFocusedRow = false;
            itemsGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            itemsGridView.OptionsSelection.UseIndicatorForSelection = false;
            itemsGridView.OptionsView.EnableAppearanceEvenRow = true;
            itemsGridView.OptionsView.EnableAppearanceOddRow = true;
            itemsGridView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            itemsGridView.OptionsView.ShowGroupPanel = false;
            itemsGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            itemsGridView.OptionsView.ShowIndicator = false;
            itemsGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            itemsGridView.WantHoverMenuIcon = true;
            itemsGridView.NeedShowHoverMenu += itemsGridView_NeedShowHoverMenu;
            itemsGridView.SingleClick += itemsGridView_SingleClick;
            itemsGridView.RowStyle += itemsGridView_RowStyle;
            itemsGridView.PopupMenuShowing += itemsGridView_PopupMenuShowing;
            itemsGridView.SelectionChanged += itemsGridView_SelectionChanged;
            itemsGridView.FocusedRowChanged += itemsGridView_FocusedRowChanged;
            itemsGridView.CustomColumnSort += itemsGridView_CustomColumnSort;
            // 
            // gridColumn3
            // 
            gridColumn3.Caption = "Titel";
            gridColumn3.FieldName = "Title";
            gridColumn3.Name = "gridColumn3";
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 0;
            gridColumn3.Width = 212;
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "Typ";
            gridColumn1.FieldName = "TypeFormatted";
            gridColumn1.MinWidth = 10;
            gridColumn1.Name = "gridColumn1";
            gridColumn1.OptionsColumn.FixedWidth = true;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 1;
            gridColumn1.Width = 100;
            // 
            // gridColumn2
            // 
            gridColumn2.Caption = "Gültig von";
            gridColumn2.FieldName = "ValidFromFormatted";
            gridColumn2.MaxWidth = 130;
            gridColumn2.MinWidth = 130;
            gridColumn2.Name = "gridColumn2";
            gridColumn2.OptionsColumn.FixedWidth = true;
            gridColumn2.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 2;
            gridColumn2.Width = 130;
            // 
            // gridColumn4
            // 
            gridColumn4.Caption = "Gültig bis / fällig";
            gridColumn4.FieldName = "ValidToFormatted";
            gridColumn4.MaxWidth = 180;
            gridColumn4.MinWidth = 180;
            gridColumn4.Name = "gridColumn4";
            gridColumn4.OptionsColumn.FixedWidth = true;
            gridColumn4.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 3;
            gridColumn4.Width = 180;
            // 
            // contextPopupMenu
            // 
            contextPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(buttonGoto), new DevExpress.XtraBars.LinkPersistInfo(buttonDelete) });
            contextPopupMenu.Manager = barManager;
            contextPopupMenu.Name = "contextPopupMenu";
            // 
            // buttonGoto
            // 
            buttonGoto.Caption = "Gehe zu";
            buttonGoto.Id = 15;
            buttonGoto.Name = "buttonGoto";
            buttonGoto.ItemClick += buttonGoto_ItemClick;
            // 
            // buttonDelete
            // 
            buttonDelete.Caption = "Löschen";
            buttonDelete.Id = 16;
            buttonDelete.Name = "buttonDelete";
            buttonDelete.ItemClick += buttonDelete_ItemClick;
            // 
            // barManager
            // 
            barManager.DockControls.Add(barDockControlTop);
            barManager.DockControls.Add(barDockControlBottom);
            barManager.DockControls.Add(barDockControlLeft);
            barManager.DockControls.Add(barDockControlRight);
            barManager.Form = this;
            barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] { buttonGoto, buttonDelete });
            barManager.MaxItemId = 18;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            barDockControlTop.Location = new System.Drawing.Point(0, 0);
            barDockControlTop.Manager = barManager;
            barDockControlTop.Size = new System.Drawing.Size(520, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            barDockControlBottom.Location = new System.Drawing.Point(0, 421);
            barDockControlBottom.Manager = barManager;
            barDockControlBottom.Size = new System.Drawing.Size(520, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            barDockControlLeft.Manager = barManager;
            barDockControlLeft.Size = new System.Drawing.Size(0, 421);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            barDockControlRight.Location = new System.Drawing.Point(520, 0);
            barDockControlRight.Manager = barManager;
            barDockControlRight.Size = new System.Drawing.Size(0, 421);
            // 
            // TimePlanningOverviewUserControl
            // 
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(itemsGridControl);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "TimePlanningOverviewUserControl";
            Size = new System.Drawing.Size(520, 421);
            ((System.ComponentModel.ISupportInitialize)itemsGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)itemsGridView).EndInit();
            ((System.ComponentModel.ISupportInitialize)contextPopupMenu).EndInit();
            ((System.ComponentModel.ISupportInitialize)barManager).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl itemsGridControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView itemsGridView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu contextPopupMenu;
        private DevExpress.XtraBars.BarButtonItem buttonGoto;
        private DevExpress.XtraBars.BarButtonItem buttonDelete;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
    }
}
