using System;
using System.ComponentModel;
using DevExpress.XtraEditors;

namespace NorvoFen.Main.Assets.Files.Main {
	partial class AssetManagementFilesForm {
		private IContainer components;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon.MyRibbonControl ribbon;

        private DevExpress.XtraBars.BarButtonItem importToolStripMenuItem;
        private DevExpress.XtraBars.BarButtonItem checkForOrphanedFilesToolStripMenuItem;

        private DevExpress.XtraBars.BarButtonItem buttonPasteFromClipboard;

        private DevExpress.XtraBars.Ribbon.RibbonPage fileRibbonPage;
		private FileAssetCategoriesControl categoriesControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
        private DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup2;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem propertiesContextToolStripMenuItem;
		private DevExpress.XtraBars.BarButtonItem openContextToolStripMenuItem;
		private DevExpress.XtraBars.BarButtonItem deleteContextToolStripMenuItem;
		private DevExpress.XtraBars.BarButtonItem moveContextToolStripMenuItem;
		private DevExpress.XtraBars.BarButtonItem reimportFromSameLocationContextToolStripMenuItem;
		private DevExpress.XtraBars.BarButtonItem reimportFromOtherLocationContextToolStripMenuItem;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu filesPopupMenu;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl filesGridControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView filesGridView;
		private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn descriptionGridColumn;
		private DevExpress.XtraGrid.Columns.GridColumn sizeGridColumn;
		private DevExpress.XtraGrid.Columns.GridColumn modifiedAtGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nonVisibleFileExists;
        private DevExpress.XtraGrid.Columns.GridColumn nonVisibleSizeNumeric;
        private DevExpress.XtraGrid.Columns.GridColumn nonVisibleFileChangeDate;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonDelete;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonRename;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonNew;
        private DevExpress.XtraBars.BarSubItem buttonMore;
        private DevExpress.XtraBars.BarButtonItem buttonCopyFilePath;
        private DevExpress.XtraBars.BarButtonItem buttonCopyFileObjectID;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon.BelowMainFormRibbonLineUserControl belowMainFormRibbonLineUserControl1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer.MyMainFormSplitContainerControl splitContainerControl1;
        private NorvoFen.ExtendedControls.Core.Specialized.General.HeaderBoxPanel headerBoxPanel1;
        private DevExpress.XtraBars.BarButtonItem buttonShowReferences;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AssetManagementFilesForm));
			this.filesGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
			this.filesGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
			this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.sizeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
			this.modifiedAtGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nonVisibleFileExists = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nonVisibleSizeNumeric = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nonVisibleFileChangeDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.ribbon = new NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon.MyRibbonControl();
            this.importToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
			this.checkForOrphanedFilesToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.buttonPasteFromClipboard = new DevExpress.XtraBars.BarButtonItem();
			this.fileRibbonPage = new DevExpress.XtraBars.Ribbon.RibbonPage();
			this.ribbonPageGroup2 = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
			this.categoriesControl = new NorvoFen.Main.Assets.Files.Main.FileAssetCategoriesControl();
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
			this.barManager = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.propertiesContextToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
			this.openContextToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
			this.deleteContextToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
			this.moveContextToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
			this.reimportFromSameLocationContextToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
			this.reimportFromOtherLocationContextToolStripMenuItem = new DevExpress.XtraBars.BarButtonItem();
            this.buttonMore = new DevExpress.XtraBars.BarSubItem();
            this.buttonShowReferences = new DevExpress.XtraBars.BarButtonItem();
            this.buttonCopyFilePath = new DevExpress.XtraBars.BarButtonItem();
            this.buttonCopyFileObjectID = new DevExpress.XtraBars.BarButtonItem();
			this.filesPopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
			this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
			this.buttonDelete = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
			this.buttonRename = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
			this.buttonNew = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
			this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
			this.belowMainFormRibbonLineUserControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon.BelowMainFormRibbonLineUserControl();
			this.splitContainerControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer.MyMainFormSplitContainerControl();
			this.headerBoxPanel1 = new NorvoFen.ExtendedControls.Core.Specialized.General.HeaderBoxPanel();
            this.tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.filesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesPopupMenu)).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).BeginInit();
            this.splitContainerControl1.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).BeginInit();
            this.splitContainerControl1.Panel2.SuspendLayout();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).BeginInit();
            this.tablePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
			// filesGridControl
			// 
			this.filesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filesGridControl.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.filesGridControl.Location = new System.Drawing.Point(0, 0);
			this.filesGridControl.MainView = this.filesGridView;
			this.filesGridControl.MenuManager = this.ribbon;
			this.filesGridControl.Name = "filesGridControl";
            this.filesGridControl.Size = new System.Drawing.Size(394, 305);
			this.filesGridControl.TabIndex = 1;
			this.filesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.filesGridView});
            // 
			// filesGridView
			// 
			this.filesGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.filesGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.filesGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.filesGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.filesGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.filesGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.filesGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.filesGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.filesGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.filesGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.filesGridView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.filesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.nameGridColumn,
            this.descriptionGridColumn,
            this.sizeGridColumn,
            this.modifiedAtGridColumn,
            this.nonVisibleFileExists,
            this.nonVisibleSizeNumeric,
            this.nonVisibleFileChangeDate});
			this.filesGridView.EmptyText = "Keine Elemente";
			this.filesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.filesGridView.GridControl = this.filesGridControl;
			this.filesGridView.Name = "filesGridView";
			this.filesGridView.OptionsBehavior.Editable = false;
			this.filesGridView.OptionsCustomization.AllowColumnMoving = false;
			this.filesGridView.OptionsCustomization.AllowFilter = false;
			this.filesGridView.OptionsCustomization.AllowGroup = false;
			this.filesGridView.OptionsCustomization.AllowQuickHideColumns = false;
			this.filesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.filesGridView.OptionsSelection.MultiSelect = true;
			this.filesGridView.OptionsSelection.UseIndicatorForSelection = false;
			this.filesGridView.OptionsView.EnableAppearanceEvenRow = true;
			this.filesGridView.OptionsView.EnableAppearanceOddRow = true;
			this.filesGridView.OptionsView.ShowGroupPanel = false;
			this.filesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this.filesGridView.OptionsView.ShowIndicator = false;
			this.filesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.filesGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.nameGridColumn, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.filesGridView.WantHoverMenuIcon = true;
			this.filesGridView.NeedShowHoverMenu += new System.EventHandler<NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.NeedShowHoverMenuEventArgs>(this.filesGridView_NeedShowHoverMenu);
			this.filesGridView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.filesGridView_PopupMenuShowing);
			this.filesGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.filesGridView_SelectionChanged);
			this.filesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.filesGridView_FocusedRowChanged);
			this.filesGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.filesGridView_CustomColumnSort);
			this.filesGridView.DoubleClick += new EventHandler(this.fileListView_DoubleClick);
			// 
			// nameGridColumn
			// 
			this.nameGridColumn.Caption = "Name";
			this.nameGridColumn.FieldName = "Name";
			this.nameGridColumn.Name = "nameGridColumn";
            this.nameGridColumn.Visible = true;
            this.nameGridColumn.VisibleIndex = 0;
            this.nameGridColumn.Width = 73;
            // 
            // descriptionGridColumn
            // 
            this.descriptionGridColumn.Caption = "Beschreibung";
            this.descriptionGridColumn.FieldName = "Description";
            this.descriptionGridColumn.Name = "descriptionGridColumn";
            this.descriptionGridColumn.Visible = true;
            this.descriptionGridColumn.VisibleIndex = 1;
            this.descriptionGridColumn.Width = 149;
            // 
			// sizeGridColumn
			// 
            this.sizeGridColumn.AppearanceCell.Options.UseTextOptions = true;
            this.sizeGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.sizeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            this.sizeGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
			this.sizeGridColumn.Caption = "Größe";
			this.sizeGridColumn.FieldName = "PrintableFileSize";
			this.sizeGridColumn.MinWidth = 10;
			this.sizeGridColumn.Name = "sizeGridColumn";
            this.sizeGridColumn.OptionsColumn.AllowSize = false;
			this.sizeGridColumn.OptionsColumn.FixedWidth = true;
			this.sizeGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.sizeGridColumn.Visible = true;
            this.sizeGridColumn.VisibleIndex = 2;
            this.sizeGridColumn.Width = 90;
            // 
			// modifiedAtGridColumn
			// 
            this.modifiedAtGridColumn.Caption = "Geändert";
            this.modifiedAtGridColumn.FieldName = "FormattedFileChangeDate";
			this.modifiedAtGridColumn.MinWidth = 10;
			this.modifiedAtGridColumn.Name = "modifiedAtGridColumn";
            this.modifiedAtGridColumn.OptionsColumn.AllowSize = false;
			this.modifiedAtGridColumn.OptionsColumn.FixedWidth = true;
			this.modifiedAtGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
			this.modifiedAtGridColumn.Visible = true;
            this.modifiedAtGridColumn.VisibleIndex = 3;
            this.modifiedAtGridColumn.Width = 140;
            // 
            // nonVisibleFileExists
            // 
            this.nonVisibleFileExists.Caption = "nonVisibleFileExists";
            this.nonVisibleFileExists.FieldName = "FileExists";
            this.nonVisibleFileExists.Name = "nonVisibleFileExists";
            // 
            // nonVisibleSizeNumeric
            // 
            this.nonVisibleSizeNumeric.Caption = "nonVisibleSizeNumeric";
            this.nonVisibleSizeNumeric.FieldName = "FileSize";
            this.nonVisibleSizeNumeric.Name = "nonVisibleSizeNumeric";
            // 
            // nonVisibleFileChangeDate
            // 
            this.nonVisibleFileChangeDate.Caption = "nonVisibleFileChangeDate";
            this.nonVisibleFileChangeDate.FieldName = "FileChangeDate";
            this.nonVisibleFileChangeDate.Name = "nonVisibleFileChangeDate";
            // 
			// ribbon
			// 
            this.ribbon.AllowMinimizeRibbon = false;
            this.ribbon.ApplicationButtonText = null;
            this.ribbon.ExpandCollapseItem.Id = 0;
			this.ribbon.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.ribbon.ExpandCollapseItem,
            this.ribbon.SearchEditItem,
            this.importToolStripMenuItem,
			this.checkForOrphanedFilesToolStripMenuItem,
			this.buttonPasteFromClipboard});
			this.ribbon.Location = new System.Drawing.Point(0, 1);
            this.ribbon.MaxItemId = 26;
			this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.fileRibbonPage});
			this.ribbon.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2010;
			this.ribbon.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbon.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.False;
			this.ribbon.ShowPageHeadersMode = DevExpress.XtraBars.Ribbon.ShowPageHeadersMode.Show;
			this.ribbon.Size = new System.Drawing.Size(614, 126);
			this.ribbon.ToolbarLocation = DevExpress.XtraBars.Ribbon.RibbonQuickAccessToolbarLocation.Hidden;
            // 
			// importToolStripMenuItem
			// 
			this.importToolStripMenuItem.Caption = "Importieren";
            this.importToolStripMenuItem.Id = 6;
            this.importToolStripMenuItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("importToolStripMenuItem.ImageOptions.SvgImage")));
            this.importToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.importToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.importToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.importToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.importToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.importToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.importToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.importToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.importToolStripMenuItem.Name = "importToolStripMenuItem";
			this.importToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.importToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.importToolStripMenuItem_ItemClick);
			// 
			// checkForOrphanedFilesToolStripMenuItem
			// 
			this.checkForOrphanedFilesToolStripMenuItem.Caption = "Nicht verwendete Dateien";
			this.checkForOrphanedFilesToolStripMenuItem.Id = 11;
            this.checkForOrphanedFilesToolStripMenuItem.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("checkForOrphanedFilesToolStripMenuItem.ImageOptions.SvgImage")));
            this.checkForOrphanedFilesToolStripMenuItem.ItemAppearance.Disabled.Options.UseTextOptions = true;
            this.checkForOrphanedFilesToolStripMenuItem.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.checkForOrphanedFilesToolStripMenuItem.ItemAppearance.Hovered.Options.UseTextOptions = true;
            this.checkForOrphanedFilesToolStripMenuItem.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.checkForOrphanedFilesToolStripMenuItem.ItemAppearance.Normal.Options.UseTextOptions = true;
            this.checkForOrphanedFilesToolStripMenuItem.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.checkForOrphanedFilesToolStripMenuItem.ItemAppearance.Pressed.Options.UseTextOptions = true;
            this.checkForOrphanedFilesToolStripMenuItem.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.checkForOrphanedFilesToolStripMenuItem.Name = "checkForOrphanedFilesToolStripMenuItem";
			this.checkForOrphanedFilesToolStripMenuItem.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.checkForOrphanedFilesToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.checkForOrphanedFilesToolStripMenuItem_Click);
			// 
			// buttonPasteFromClipboard
			// 
			this.buttonPasteFromClipboard.Caption = "Aus Zwischenablage";
			this.buttonPasteFromClipboard.Id = 25;
            this.buttonPasteFromClipboard.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonPasteFromClipboard.ImageOptions.SvgImage")));
			this.buttonPasteFromClipboard.ItemAppearance.Disabled.Options.UseTextOptions = true;
			this.buttonPasteFromClipboard.ItemAppearance.Disabled.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.buttonPasteFromClipboard.ItemAppearance.Hovered.Options.UseTextOptions = true;
			this.buttonPasteFromClipboard.ItemAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.buttonPasteFromClipboard.ItemAppearance.Normal.Options.UseTextOptions = true;
			this.buttonPasteFromClipboard.ItemAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.buttonPasteFromClipboard.ItemAppearance.Pressed.Options.UseTextOptions = true;
			this.buttonPasteFromClipboard.ItemAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this.buttonPasteFromClipboard.Name = "buttonPasteFromClipboard";
			this.buttonPasteFromClipboard.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;
			this.buttonPasteFromClipboard.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPasteFromClipboard_ItemClick);
			// 
			// fileRibbonPage
			// 
			this.fileRibbonPage.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
			this.ribbonPageGroup2});
			this.fileRibbonPage.Name = "fileRibbonPage";
			this.fileRibbonPage.Text = "Datei";
			// 
			// ribbonPageGroup2
			// 
            this.ribbonPageGroup2.CaptionButtonVisible = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonPageGroup2.ItemLinks.Add(this.importToolStripMenuItem, true);
            this.ribbonPageGroup2.ItemLinks.Add(this.buttonPasteFromClipboard);
			this.ribbonPageGroup2.ItemLinks.Add(this.checkForOrphanedFilesToolStripMenuItem, true);
			this.ribbonPageGroup2.Name = "ribbonPageGroup2";
			this.ribbonPageGroup2.State = DevExpress.XtraBars.Ribbon.RibbonPageGroupState.Expanded;
            // 
			// categoriesControl
			// 
			this.categoriesControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.categoriesControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
			this.categoriesControl.Appearance.Options.UseFont = true;
			this.categoriesControl.Appearance.Options.UseForeColor = true;
            this.categoriesControl.AutoScrollPositionX = 0;
            this.categoriesControl.AutoScrollPositionY = 0;
			this.categoriesControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.categoriesControl.Location = new System.Drawing.Point(0, 62);
			this.categoriesControl.Name = "categoriesControl";
            this.categoriesControl.Size = new System.Drawing.Size(210, 243);
			this.categoriesControl.TabIndex = 0;
			this.categoriesControl.NeedSelectFileInList += new System.EventHandler<NeedSelectFileInListEventArgs>(this.categoriesControl_NeedSelectFileInList);
			this.categoriesControl.SelectedAssetCategoryChanged += new System.EventHandler(this.selectedAssetCategoryComboBox_SelectedIndexChanged);
			this.categoriesControl.NeedReloadFilesList += new System.EventHandler(this.categoriesControl_NeedReloadFilesList);
			// 
			// buttonOK
			// 
			this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonOK.Appearance.Options.UseFont = true;
			this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel2.SetColumn(this.buttonOK, 4);
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
			this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonOK.Location = new System.Drawing.Point(491, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0);
			this.buttonOK.Name = "buttonOK";
            this.tablePanel2.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
			this.buttonOK.TabIndex = 1;
			this.buttonOK.Text = "SCHLIESSEN";
			this.buttonOK.WantDrawFocusRectangle = true;
			this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
			// 
			// barManager
			// 
			this.barManager.DockControls.Add(this.barDockControlTop);
			this.barManager.DockControls.Add(this.barDockControlBottom);
			this.barManager.DockControls.Add(this.barDockControlLeft);
			this.barManager.DockControls.Add(this.barDockControlRight);
			this.barManager.Form = this;
			this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.propertiesContextToolStripMenuItem,
			this.openContextToolStripMenuItem,
			this.deleteContextToolStripMenuItem,
			this.moveContextToolStripMenuItem,
			this.reimportFromSameLocationContextToolStripMenuItem,
			this.reimportFromOtherLocationContextToolStripMenuItem,
            this.buttonMore,
            this.buttonCopyFilePath,
            this.buttonCopyFileObjectID,
            this.buttonShowReferences});
            this.barManager.MaxItemId = 15;
            // 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
			this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
			this.barDockControlTop.Manager = this.barManager;
			this.barDockControlTop.Size = new System.Drawing.Size(614, 0);
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.barDockControlBottom.Location = new System.Drawing.Point(0, 477);
			this.barDockControlBottom.Manager = this.barManager;
			this.barDockControlBottom.Size = new System.Drawing.Size(614, 0);
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
			this.barDockControlLeft.Manager = this.barManager;
			this.barDockControlLeft.Size = new System.Drawing.Size(0, 477);
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.barDockControlRight.Location = new System.Drawing.Point(614, 0);
			this.barDockControlRight.Manager = this.barManager;
			this.barDockControlRight.Size = new System.Drawing.Size(0, 477);
			// 
			// propertiesContextToolStripMenuItem
			// 
			this.propertiesContextToolStripMenuItem.Caption = "Eigenschaften";
			this.propertiesContextToolStripMenuItem.Id = 0;
			this.propertiesContextToolStripMenuItem.Name = "propertiesContextToolStripMenuItem";
			this.propertiesContextToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.propertiesToolStripMenuItem_Click);
			// 
			// openContextToolStripMenuItem
			// 
			this.openContextToolStripMenuItem.Caption = "Extern öffnen";
			this.openContextToolStripMenuItem.Id = 1;
			this.openContextToolStripMenuItem.Name = "openContextToolStripMenuItem";
			this.openContextToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.openToolStripMenuItem_ItemClick);
			// 
			// deleteContextToolStripMenuItem
			// 
			this.deleteContextToolStripMenuItem.Caption = "Löschen";
			this.deleteContextToolStripMenuItem.Id = 5;
			this.deleteContextToolStripMenuItem.Name = "deleteContextToolStripMenuItem";
			this.deleteContextToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.deleteToolStripMenuItem_ItemClick);
			// 
			// moveContextToolStripMenuItem
			// 
			this.moveContextToolStripMenuItem.Caption = "Verschieben in Ordner";
			this.moveContextToolStripMenuItem.Id = 6;
			this.moveContextToolStripMenuItem.Name = "moveContextToolStripMenuItem";
			this.moveContextToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.moveToolStripMenuItem_ItemClick);
			// 
			// reimportFromSameLocationContextToolStripMenuItem
			// 
			this.reimportFromSameLocationContextToolStripMenuItem.Caption = "Mit Ursprungsdatei überschreiben";
			this.reimportFromSameLocationContextToolStripMenuItem.Id = 7;
			this.reimportFromSameLocationContextToolStripMenuItem.Name = "reimportFromSameLocationContextToolStripMenuItem";
			this.reimportFromSameLocationContextToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.reimportFromSameLocationToolStripMenuItem_ItemClick);
			// 
			// reimportFromOtherLocationContextToolStripMenuItem
			// 
			this.reimportFromOtherLocationContextToolStripMenuItem.Caption = "Mit anderer Datei überschreiben";
			this.reimportFromOtherLocationContextToolStripMenuItem.Id = 8;
			this.reimportFromOtherLocationContextToolStripMenuItem.Name = "reimportFromOtherLocationContextToolStripMenuItem";
			this.reimportFromOtherLocationContextToolStripMenuItem.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.reimportFromOtherLocationToolStripMenuItem_ItemClick);
            // 
            // buttonMore
            // 
            this.buttonMore.Caption = "Mehr        ";
            this.buttonMore.Id = 10;
            this.buttonMore.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonShowReferences, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.reimportFromOtherLocationContextToolStripMenuItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.reimportFromSameLocationContextToolStripMenuItem),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonCopyFilePath, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonCopyFileObjectID),
            new DevExpress.XtraBars.LinkPersistInfo(this.openContextToolStripMenuItem, true)});
            this.buttonMore.Name = "buttonMore";
            // 
            // buttonShowReferences
            // 
            this.buttonShowReferences.Caption = "Wo wird die Datei verwendet?";
            this.buttonShowReferences.Id = 14;
            this.buttonShowReferences.Name = "buttonShowReferences";
            this.buttonShowReferences.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonShowReferences_ItemClick);
            // 
            // buttonCopyFilePath
            // 
            this.buttonCopyFilePath.Caption = "Dateipfad kopieren";
            this.buttonCopyFilePath.Id = 11;
            this.buttonCopyFilePath.Name = "buttonCopyFilePath";
            this.buttonCopyFilePath.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonCopyFilePath_ItemClick);
            // 
            // buttonCopyFileObjectID
            // 
            this.buttonCopyFileObjectID.Caption = "Datei-Objekt-ID kopieren";
            this.buttonCopyFileObjectID.Id = 12;
            this.buttonCopyFileObjectID.Name = "buttonCopyFileObjectID";
            this.buttonCopyFileObjectID.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonCopyFileObjectID_ItemClick);
			// 
			// filesPopupMenu
			// 
			this.filesPopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.propertiesContextToolStripMenuItem),
			new DevExpress.XtraBars.LinkPersistInfo(this.deleteContextToolStripMenuItem, true),
			new DevExpress.XtraBars.LinkPersistInfo(this.moveContextToolStripMenuItem, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonMore, true)});
			this.filesPopupMenu.Manager = this.barManager;
			this.filesPopupMenu.Name = "filesPopupMenu";
			this.filesPopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.filesContextMenuStrip_Opening);
			// 
			// formBottomPanel1
			// 
            this.formBottomPanel1.Controls.Add(this.tablePanel2);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.formBottomPanel1.Location = new System.Drawing.Point(0, 433);
			this.formBottomPanel1.Name = "formBottomPanel1";
			this.formBottomPanel1.Size = new System.Drawing.Size(614, 44);
			this.formBottomPanel1.TabIndex = 11;
			// 
			// buttonDelete
			// 
			this.buttonDelete.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonDelete.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.buttonDelete, 2);
			this.buttonDelete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonDelete.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonDelete.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonDelete.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonDelete.ImageOptions.SvgImage")));
			this.buttonDelete.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonDelete.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonDelete.Location = new System.Drawing.Point(62, 0);
            this.buttonDelete.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.buttonDelete.Name = "buttonDelete";
            this.tablePanel2.SetRow(this.buttonDelete, 0);
            this.buttonDelete.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonDelete.Size = new System.Drawing.Size(26, 26);
			this.buttonDelete.TabIndex = 5;
			this.buttonDelete.TabStop = false;
			this.buttonDelete.ToolTip = "Ordner löschen";
			this.buttonDelete.Visible = false;
			this.buttonDelete.Click += new EventHandler(this.buttonDelete_Click);
			// 
			// buttonRename
			// 
			this.buttonRename.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonRename.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.buttonRename, 1);
			this.buttonRename.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRename.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonRename.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonRename.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonRename.ImageOptions.SvgImage")));
			this.buttonRename.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonRename.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonRename.Location = new System.Drawing.Point(31, 0);
            this.buttonRename.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.buttonRename.Name = "buttonRename";
            this.tablePanel2.SetRow(this.buttonRename, 0);
            this.buttonRename.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonRename.Size = new System.Drawing.Size(26, 26);
			this.buttonRename.TabIndex = 5;
			this.buttonRename.TabStop = false;
			this.buttonRename.ToolTip = "Ordner umbenennen";
			this.buttonRename.Visible = false;
			this.buttonRename.Click += new EventHandler(this.buttonRename_Click);
			// 
			// buttonNew
			// 
			this.buttonNew.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
			this.buttonNew.Appearance.Options.UseFont = true;
            this.tablePanel2.SetColumn(this.buttonNew, 0);
			this.buttonNew.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonNew.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
			this.buttonNew.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonNew.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonNew.ImageOptions.SvgImage")));
			this.buttonNew.InternalCaptionOffset = new System.Drawing.Point(0, 0);
			this.buttonNew.InternalImageOffset = new System.Drawing.Point(0, 0);
			this.buttonNew.Location = new System.Drawing.Point(0, 0);
            this.buttonNew.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
			this.buttonNew.Name = "buttonNew";
            this.tablePanel2.SetRow(this.buttonNew, 0);
            this.buttonNew.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonNew.Size = new System.Drawing.Size(26, 26);
			this.buttonNew.TabIndex = 4;
			this.buttonNew.TabStop = false;
			this.buttonNew.ToolTip = "Neuer Ordner";
			this.buttonNew.Visible = false;
			this.buttonNew.Click += new EventHandler(this.buttonNew_Click);
			// 
			// formTopHorizontalLine
			// 
			this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
			this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
			this.formTopHorizontalLine.Name = "formTopHorizontalLine";
			this.formTopHorizontalLine.Size = new System.Drawing.Size(614, 1);
			this.formTopHorizontalLine.TabIndex = 55;
			// 
			// belowMainFormRibbonLineUserControl1
			// 
			this.belowMainFormRibbonLineUserControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.belowMainFormRibbonLineUserControl1.Location = new System.Drawing.Point(0, 127);
			this.belowMainFormRibbonLineUserControl1.Name = "belowMainFormRibbonLineUserControl1";
			this.belowMainFormRibbonLineUserControl1.Size = new System.Drawing.Size(614, 1);
			this.belowMainFormRibbonLineUserControl1.TabIndex = 60;
			this.belowMainFormRibbonLineUserControl1.Text = "belowMainFormRibbonLineUserControl1";
			// 
			// splitContainerControl1
			// 
			this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainerControl1.Location = new System.Drawing.Point(0, 128);
			this.splitContainerControl1.Name = "splitContainerControl1";
			// 
			// splitContainerControl1.Panel1
			// 
			this.splitContainerControl1.Panel1.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
			this.splitContainerControl1.Panel1.Appearance.Options.UseBackColor = true;
			this.splitContainerControl1.Panel1.Controls.Add(this.categoriesControl);
			this.splitContainerControl1.Panel1.Controls.Add(this.headerBoxPanel1);
			this.splitContainerControl1.Panel1.MinSize = 210;
			this.splitContainerControl1.Panel1.Text = "Panel1";
			// 
			// splitContainerControl1.Panel2
			// 
			this.splitContainerControl1.Panel2.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(211)))), ((int)(((byte)(212)))), ((int)(((byte)(215)))));
			this.splitContainerControl1.Panel2.Appearance.Options.UseBackColor = true;
			this.splitContainerControl1.Panel2.Controls.Add(this.filesGridControl);
			this.splitContainerControl1.Panel2.Text = "Panel2";
			this.splitContainerControl1.Size = new System.Drawing.Size(614, 305);
			this.splitContainerControl1.SplitterPosition = 210;
			this.splitContainerControl1.TabIndex = 66;
			this.splitContainerControl1.Text = "splitContainerControl1";
			// 
			// headerBoxPanel1
			// 
			this.headerBoxPanel1.Dock = System.Windows.Forms.DockStyle.Top;
			this.headerBoxPanel1.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.headerBoxPanel1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(16)))), ((int)(((byte)(16)))));
			this.headerBoxPanel1.Location = new System.Drawing.Point(0, 0);
			this.headerBoxPanel1.Name = "headerBoxPanel1";
			this.headerBoxPanel1.Size = new System.Drawing.Size(210, 62);
			this.headerBoxPanel1.TabIndex = 1;
			this.headerBoxPanel1.Text = "Ordner und Dateien";
			// 
			// tablePanel2
			// 
			this.tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.tablePanel2.Appearance.Options.UseBackColor = true;
			this.tablePanel2.AutoSize = false;
			this.tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
			this.tablePanel2.Controls.Add(this.buttonOK);
			this.tablePanel2.Controls.Add(this.buttonNew);
			this.tablePanel2.Controls.Add(this.buttonRename);
			this.tablePanel2.Controls.Add(this.buttonDelete);
            this.tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tablePanel2.Location = new System.Drawing.Point(15, 9);
			this.tablePanel2.Name = "tablePanel2";
			this.tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.tablePanel2.Size = new System.Drawing.Size(584, 26);
			this.tablePanel2.TabIndex = 0;
			// 
			// AssetManagementFilesForm
			// 
			this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonOK;
			this.ClientSize = new System.Drawing.Size(614, 477);
			this.Controls.Add(this.splitContainerControl1);
			this.Controls.Add(this.formBottomPanel1);
			this.Controls.Add(this.belowMainFormRibbonLineUserControl1);
			this.Controls.Add(this.ribbon);
			this.Controls.Add(this.formTopHorizontalLine);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(616, 509);
			this.Name = "AssetManagementFilesForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Dateien verwalten";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.assetManagementFilesForm_FormClosing);
            this.Load += new EventHandler(this.assetManagementFilesForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.filesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesPopupMenu)).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel1)).EndInit();
            this.splitContainerControl1.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1.Panel2)).EndInit();
            this.splitContainerControl1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel2)).EndInit();
            this.tablePanel2.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	}
}
