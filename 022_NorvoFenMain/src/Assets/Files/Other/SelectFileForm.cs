/*
 * Shows a modal picker in which the user chooses one or more file assets from the project's asset
 * manager, using a category tree on the left and a file grid on the right. Picking a category
 * reloads the grid, but only when the category ID differs from the last one loaded. The grid holds
 * a filtered array of assets, and each selection change calls DoUpdateUI, which enables OK
 * according to SelectionMode. Callers set SelectedAsset, SelectionMode and AllowedFileTypes before
 * the form loads. After it closes they read WasClosedWithOK and SelectedAsset or SelectedAssets,
 * which the OK and No File buttons fill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.Assets.Files.Main;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;

namespace NorvoFen.Main.Assets.Files.Other
{
    public class SelectFileForm : DevExpressXtraFormBase
    {
        private bool _showDescriptionColumn;
        private bool _useSimpleLists;
        /// <summary>
        /// Stays false until the first grid load, so the first reloadGrid call always queries, even
        /// when the category ID happens to equal _lastCategoryID.
        /// </summary>
        private bool _wasCalled;
        private IContainer components;
        private FileAssetCategoriesControl categoriesControl;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private MySimpleButton buttonNoFile;
        private MyGridControl filesGridControl;
        private MyGridView filesGridView;
        private GridColumn nameGridColumn;
        private GridColumn descriptionGridColumn;
        private GridColumn sizeGridColumn;
        private GridColumn modifiedAtGridColumn;
        private GridColumn nonVisibleFileExists;
        private GridColumn nonVisibleSizeNumeric;
        private GridColumn nonVisibleFileChangeDate;
        private FormBottomPanel formBottomPanel1;
        private FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer.MySimpleSplitContainerControl splitContainer;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
        /// <summary>
        /// Holds the caller's preselection before Load and the user's choice after OK. OK rebuilds
        /// it, and No File leaves it empty.
        /// </summary>
        private readonly List<WebFileAsset> _selectedAssets = new List<WebFileAsset>();
        /// <summary>
        /// The ID of the category shown in the grid. A missing category is stored as 0.
        /// </summary>
        private int _lastCategoryID = -1;

        /// <summary>
        /// Read only in the Load handler, so changing it after the form has loaded has no effect.
        /// </summary>
        public bool EnableNoneButton { get; set; } = true;

        public SelectFileForm()
        {
            InitializeComponent();
            if (!DesignModeHelper.IsDesignMode)
            {
                categoriesControl.CanShowContextMenu = false;
                filesGridView.Init();
            }
        }

        public AssetSelectionMode SelectionMode { get; set; }

        public string AllowedFileTypes { get; set; }

        public bool WasClosedWithOK { get; private set; }

        /// <summary>
        /// The getter returns the first selected asset, or null when none is selected. The setter
        /// replaces the whole list with at most one entry, and a value EmptyHelper treats as empty
        /// leaves the list empty.
        /// </summary>
        public WebFileAsset SelectedAsset
        {
            get
            {
                if (_selectedAssets.Count > 0)
                {
                    return _selectedAssets[0];
                }
                return null;
            }
            set
            {
                _selectedAssets.Clear();
                if (!EmptyHelper.IsNullOrEmpty(value))
                {
                    if (value != null)
                    {
                        _selectedAssets.Add(value);
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns a new array, so callers cannot change the form's internal list.
        /// </summary>
        public WebFileAsset[] SelectedAssets
        {
            get { return _selectedAssets.ToArray(); }
        }

        /// <summary>
        /// Skips the update unless the UUI controller allows it. The grid is enabled only while a
        /// category is selected. SingleSelect needs exactly one selected row for OK and MultiSelect
        /// needs at least one. For example, two selected rows enable OK in MultiSelect but not in
        /// SingleSelect. Any other mode throws.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);

            var weHaveCategorySelected = !EmptyHelper.IsNullOrEmpty(categoriesControl.SelectedAssetCategory);
            var weHaveFileAssetSelection = weHaveCategorySelected && filesGridView.SelectedRowsCount > 0;
            var weHaveSingleFileAssetSelection = weHaveFileAssetSelection && filesGridView.SelectedRowsCount == 1;

            filesGridControl.Enabled = weHaveCategorySelected;

            switch (SelectionMode)
            {
                case AssetSelectionMode.SingleSelect:
                    buttonOK.Enabled = weHaveSingleFileAssetSelection;
                    filesGridView.OptionsSelection.MultiSelect = false;
                    break;
                case AssetSelectionMode.MultiSelect:
                    buttonOK.Enabled = weHaveFileAssetSelection;
                    filesGridView.OptionsSelection.MultiSelect = true;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Refills the tree, then calls the category handler directly so the grid matches the
        /// category selected after the refill. A tree without root children is hidden, and its
        /// panel is collapsed.
        /// </summary>
        private void fillFolders()
        {
            categoriesControl.Refill();

            selectedAssetCategoryComboBox_SelectedIndexChanged(null, EventArgs.Empty);

            var firstLevelChildsCount = categoriesControl.CountRootChilds();
            if (firstLevelChildsCount <= 0)
            {
                categoriesControl.Visible = false;
                splitContainer.Panel1Collapsed = true;
            }
        }

        /// <summary>
        /// All rows of the grid are searched. If the wanted asset is not among them,
        /// the grid selection stays as it is.
        /// </summary>
        private void selectFile(WebAsset fileAssetToSelect)
        {
            // Walks the rows in their current sorted order and matches by ID rather than by
            // reference. Only the first match is selected.
            for (int index = 0; index < filesGridView.RowCount; index++)
            {
                var asset = (WebFileAsset) filesGridView.GetRow(index);
                if (asset != null && (asset.ID == fileAssetToSelect?.ID))
                {
                    filesGridView.SafeSelectSingleRow(index);
                    return;
                }
            }
        }

        /// <summary>
        /// Without force, a repeated event for the same category skips the query. For example,
        /// after category 5 is loaded, another change event that still reports 5 does nothing,
        /// while 7 reloads. A null category becomes ID 0, and null is passed to the asset manager.
        /// </summary>
        private void reloadGrid(bool force)
        {
            var selectedAssetCategory = categoriesControl.SelectedAssetCategory;
            int categoryID = selectedAssetCategory?.ID ?? 0;

            if (force || (!_wasCalled || categoryID != _lastCategoryID))
            {
                // Shows the wait cursor only while the query and grid fill run, and disposing it
                // ends that state.
                using (new WaitCursor(this))
                {
                    _wasCalled = true;
                    _lastCategoryID = categoryID;

                    var fileAssets = MainHost.Instance.Project.AssetManager.GetFileAssetsByCategory(selectedAssetCategory);
                    addFileAssetsToListView(fileAssets);

                    PerformUpdateUI();
                }
            }
        }

        private void addFileAssetsToListView(List<WebFileAsset> assets)
        {
            // DataSource must stay a WebFileAsset array or null, because the custom sort handler
            // casts it to WebFileAsset[]. A null list clears the grid.
            filesGridControl.DataSource = assets==null?null:filter(assets).ToArray();

            // Colours the whole row red when FileExists is false. It finds the column by field
            // name, so the hidden FileExists column must stay in the view.
            var formatCondition = new StyleFormatCondition();
            formatCondition.Appearance.ForeColor = Color.Red;
            formatCondition.Appearance.Options.UseForeColor = true;
            formatCondition.Condition = FormatConditionEnum.Equal;
            formatCondition.Column = filesGridView.Columns["FileExists"];
            formatCondition.Value1 = false;
            formatCondition.ApplyToRow = true;
            filesGridView.FormatConditions.Add(formatCondition);

            PerformUpdateUI();
        }


        /// <summary>
        /// Returns the input list itself when no file types are set or the list is null or empty.
        /// Otherwise it keeps only the assets whose extension matches AllowedFileTypes.
        /// </summary>
        private List<WebFileAsset> filter(List<WebFileAsset> assets)
        {
            if (string.IsNullOrWhiteSpace(AllowedFileTypes) || assets == null || assets.Count <= 0)
            {
                return assets;
            }

            return assets.Where(asset => FileTypesNormalizationHelper.IsMatch(asset.FileExtension, AllowedFileTypes)).ToList();
        }

        private void SelectFileForm_Load(object sender, EventArgs e)
        {
            // Zooms to a suggested 60 percent without keeping the window ratio, then centres the
            // form on its owner.
            var restoreInformation = new RestoreInformation() { RespectWindowRatio = false, SuggestZoomPercent = 60 };
            WinFormsPersistanceHelper.ZoomForm(this, restoreInformation);
            CenterToParent();

            _useSimpleLists = MainHost.Instance.Project.AttributeManager.GetGlobalAttribute("use_simple_file_lists", "", true, true, false).ToBoolean();
            _showDescriptionColumn = MainHost.Instance.Project.AttributeManager.GetGlobalAttribute("file_assets_show_description_column", "", true, true, false).ToBoolean();
            // The category saved by buttonOK_Click under the same key on the last close with OK or
            // No File.
            int lastSelectedCategoryID = PersistanceHelper.RestoreValue("AssetManagementFiles.CategoryIDToSelect", null).ToInt32();

            if (!EmptyHelper.IsNullOrEmpty(SelectedAsset))
            {
                // The preselected asset's category overrides the remembered one, so that the asset
                // can be found in the grid.
                lastSelectedCategoryID = SelectedAsset?.CategoryID ?? 0;
            }

            if (!_showDescriptionColumn)
            {
                descriptionGridColumn.Visible = false;
            }

            if (_useSimpleLists)
            {
                sizeGridColumn.Visible = false;
                modifiedAtGridColumn.Visible = false;
            }

            // The tree is refilled before the category ID is assigned, so the ID refers to the new
            // nodes.
            fillFolders();
            categoriesControl.SelectedAssetCategoryID = lastSelectedCategoryID;

            // Runs after the category is set, because selectFile searches only the rows currently
            // in the grid.
            if (!EmptyHelper.IsNullOrEmpty(SelectedAsset))
            {
                selectFile(SelectedAsset);
            }

            buttonNoFile.Visible = EnableNoneButton;
            splitContainer.BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.AssetManagementImagesDialogSeparatorColor;

            PerformUpdateUI();
        }

        /// <summary>
        /// Reloads only on a real category change. It then selects the first row, which replaces
        /// any earlier row selection.
        /// </summary>
        private void selectedAssetCategoryComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            reloadGrid(false);
            PerformUpdateUI();

            if (filesGridView.RowCount > 0)
            {
                filesGridView.SafeSelectSingleRow(0);
            }
        }

        private void fileListView_DoubleClick(object sender, EventArgs e)
        {
            // Refreshes the button states first, so OK reflects the row that was just clicked
            // before the double-click can accept it.
            PerformUpdateUI();

            if (buttonOK.Enabled && (SelectionMode == AssetSelectionMode.SingleSelect || 
                                     SelectionMode == AssetSelectionMode.MultiSelect))
            {
                buttonOK.PerformClick();
            }
        }

        /// <summary>
        /// Runs the OK logic so the category is saved and the close counts as OK, then empties the
        /// list so SelectedAsset returns null. The designer gives this button DialogResult.OK.
        /// </summary>
        private void buttonNoFile_Click(object sender, EventArgs e)
        {
            buttonOK_Click(null, EventArgs.Empty);
            WasClosedWithOK = true;
            _selectedAssets.Clear();
        }

        /// <summary>
        /// Leaves _selectedAssets untouched, so it may still hold the caller's preselection. The
        /// designer sets DialogResult.Cancel.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            WasClosedWithOK = false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Rebuilds the result from the grid's selected row handles, in the order
            // GetSelectedRows returns them.
            _selectedAssets.Clear();

            _selectedAssets.Clear();
            if (filesGridView.SelectedRowsCount > 0)
            {
                foreach (int index in filesGridView.GetSelectedRows())
                {
                    _selectedAssets.Add((WebFileAsset)filesGridView.GetRow(index));
                }
            }

            // Saves the category so that the next Load can restore it.
            PersistanceHelper.SaveValue("AssetManagementFiles.CategoryIDToSelect", categoriesControl.SelectedAssetCategoryID);
            WasClosedWithOK = true;
        }

        private void filesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void filesGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// The visible size and date columns show formatted text, and their SortMode is Custom. The
        /// handler compares the raw FileSize and FileChangeDate values instead, looking both assets
        /// up by list-source index in the DataSource array. Comparer.Default sorts null before any
        /// value.
        /// </summary>
        private void filesGridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column == sizeGridColumn)
            {
                var asset1 = ((WebFileAsset[])filesGridView.DataSource)[e.ListSourceRowIndex1];
                var asset2 = ((WebFileAsset[])filesGridView.DataSource)[e.ListSourceRowIndex2];

                e.Handled = true;
                e.Result = System.Collections.Comparer.Default.Compare(asset1.FileSize, asset2.FileSize);
                return;
            }
            if (e.Column == modifiedAtGridColumn)
            {
                var asset1 = ((WebFileAsset[])filesGridView.DataSource)[e.ListSourceRowIndex1];
                var asset2 = ((WebFileAsset[])filesGridView.DataSource)[e.ListSourceRowIndex2];

                e.Handled = true;
                e.Result = System.Collections.Comparer.Default.Compare(asset1.FileChangeDate, asset2.FileChangeDate);
            }
        }

        #region Dispose
        /// <summary>
        /// Disposes the designer container, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Vom Designer generierter Code

        /// <summary>
        /// The three hidden columns bind FileExists, FileSize and FileChangeDate. They are never
        /// made visible, and FileExists feeds the red row format condition. Sorting starts
        /// ascending by Name. The OK and No File buttons close the dialog with OK, and Cancel
        /// closes it with Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();

            this.categoriesControl = new NorvoFen.Main.Assets.Files.Main.FileAssetCategoriesControl();
            this.filesGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            this.filesGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            this.nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.descriptionGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.sizeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.modifiedAtGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nonVisibleFileExists = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nonVisibleSizeNumeric = new DevExpress.XtraGrid.Columns.GridColumn();
            this.nonVisibleFileChangeDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonNoFile = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.splitContainer = new NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer.MySimpleSplitContainerControl();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.filesGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesGridView)).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // categoriesControl
            // 
            this.categoriesControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.categoriesControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.categoriesControl.Appearance.Options.UseFont = true;
            this.categoriesControl.Appearance.Options.UseForeColor = true;
            this.categoriesControl.AutoScrollPositionX = 0;
            this.categoriesControl.AutoScrollPositionY = 0;
            this.categoriesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoriesControl.Location = new System.Drawing.Point(0, 0);
            this.categoriesControl.Name = "categoriesControl";
            this.categoriesControl.Size = new System.Drawing.Size(210, 431);
            this.categoriesControl.TabIndex = 0;
            this.categoriesControl.SelectedAssetCategoryChanged += new System.EventHandler(this.selectedAssetCategoryComboBox_SelectedIndexChanged);
            // 
            // filesGridControl
            // 
            this.filesGridControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.filesGridControl.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.filesGridControl.Location = new System.Drawing.Point(0, 0);
            this.filesGridControl.MainView = this.filesGridView;
            this.filesGridControl.Name = "filesGridControl";
            this.filesGridControl.Size = new System.Drawing.Size(423, 431);
            this.filesGridControl.TabIndex = 1;
            this.filesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.filesGridView});
            // 
            // filesGridView
            // 
            this.filesGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.filesGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.filesGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.filesGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.filesGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.filesGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.filesGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.filesGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.filesGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.filesGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F);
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
            this.filesGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.filesGridView_SelectionChanged);
            this.filesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.filesGridView_FocusedRowChanged);
            this.filesGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(this.filesGridView_CustomColumnSort);
            this.filesGridView.DoubleClick += new System.EventHandler(this.fileListView_DoubleClick);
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
            this.modifiedAtGridColumn.Width = 150;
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
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 3);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new System.Drawing.Point(511, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new System.Drawing.Size(93, 26);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonNoFile
            // 
            this.buttonNoFile.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonNoFile.Appearance.Options.UseFont = true;
            this.buttonNoFile.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonNoFile.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonNoFile, 1);
            this.buttonNoFile.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonNoFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonNoFile.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonNoFile.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonNoFile.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonNoFile.Location = new System.Drawing.Point(315, 0);
            this.buttonNoFile.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonNoFile.Name = "buttonNoFile";
            this.tablePanel1.SetRow(this.buttonNoFile, 0);
            this.buttonNoFile.Size = new System.Drawing.Size(93, 26);
            this.buttonNoFile.TabIndex = 0;
            this.buttonNoFile.Text = "&KEINE DATEI";
            this.buttonNoFile.WantDrawFocusRectangle = true;
            this.buttonNoFile.Click += new System.EventHandler(this.buttonNoFile_Click);
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 2);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(413, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 432);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(634, 44);
            this.formBottomPanel1.TabIndex = 11;
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(634, 1);
            this.formTopHorizontalLine.TabIndex = 13;
            // 
            // splitContainer
            // 
            this.splitContainer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainer.Location = new System.Drawing.Point(0, 1);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.categoriesControl);
            this.splitContainer.Panel1.Text = "Panel1";
            this.splitContainer.Panel1MinSize = 210;
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.filesGridControl);
            this.splitContainer.Panel2.Text = "Panel2";
            this.splitContainer.Size = new System.Drawing.Size(634, 431);
            this.splitContainer.SplitterDistance = 210;
            this.splitContainer.SplitterWidth = 1;
            this.splitContainer.TabIndex = 14;
            this.splitContainer.Text = "splitContainerControl1";
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.buttonNoFile);
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(604, 26);
            this.tablePanel1.TabIndex = 0;

            // 
            // SelectFileForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(634, 476);
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(636, 508);
            this.Name = "SelectFileForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Datei auswählen";
            this.Load += new System.EventHandler(this.SelectFileForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.filesGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.filesGridView)).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
