/*
 * Shows the project's file assets grouped by category folders, with a folder tree on the left and
 * a file grid on the right, and lets the user import, re-import, move, delete, inspect and copy
 * references to files. Picking a category in the folder control, or a forced reload after any file
 * operation, runs reloadGrid, which first stores pending edits via commit, then fetches the
 * category's assets and binds them as an array to the grid. Every change of selection, focus or
 * popup opening ends in PerformUpdateUI, whose DoUpdateUI enables or disables each action from the
 * current category and row selection. State shared between these handlers is the last loaded
 * category ID and a first-call flag, which let repeated non-forced reloads of the same category be
 * skipped. Closing the form, or pressing the footer button, stores assets marked ToWrite among the
 * selected rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Files.Edit;
using NorvoFen.Main.Assets.Files.Other;
using NorvoFen.Main.Assets.Files.Usage;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.Main.Project.Deletion;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Recycler.Controllers.Serializing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeGui.Progress;
using ZetaShortPaths;
using DevExpress.Utils.Layout;
using DevExpress.XtraGrid.Views.Base;


namespace NorvoFen.Main.Assets.Files.Main
{
    public partial class AssetManagementFilesForm : DevExpressXtraFormBase
    {
        /// <summary>
        /// Read once in Load from a global project attribute; when false the description column is
        /// hidden.
        /// </summary>
        private bool _showDescriptionColumn;
        /// <summary>
        /// Read once in Load from a global project attribute; when true the size and modified-date
        /// columns are hidden.
        /// </summary>
        private bool _useSimpleLists;
        /// <summary>
        /// Set by the first reloadGrid run, so a non-forced reload is never skipped before the grid
        /// has been filled once.
        /// </summary>
        private bool _wasCalled;

        public AssetManagementFilesForm()
        {
            // Starts at -1, a value no real category ID or the 0 used for "no category" takes, so
            // it cannot match before the first load.
            _lastCategoryID = -1;

            InitializeComponent();

            // In the designer only the layout is built; skin lookup, grid setup and the popup
            // helper need the running host.
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            // The helper is created without keeping a reference; it is attached to the popup menu
            // through its constructor.
            new PopupMenuCloseHelper(filesPopupMenu);
            filesGridView.Init();
            BackColor =
                ProducerSkinManager.Instance.CurrentSkin.MainFormTreeListAppearanceInfos.
                    NormalBackgroundColor;
        }

        /// <summary>
        /// ID of the category last bound to the grid, or 0 when reloadGrid ran with no category
        /// selected.
        /// </summary>
        private int _lastCategoryID;

        #region SelectedItemsCount, CanShowReferences
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedItemsCount
        {
            // Counts selected rows in the grid view, which allows multi-selection, so this can
            // exceed 1.
            get => filesGridView.SelectedRowsCount;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanShowReferences
        {
            // References are shown for exactly one file; with 0 or several selected the ribbon
            // item is disabled.
            get => SelectedItemsCount == 1;
        }

        #endregion

        #region UpdateUI, SpeedRibbonUpdateUI
        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            // Returns early when the UI-update controller reports updating is not allowed now,
            // leaving all items unchanged.
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);

            // A category must be selected for any file action; without one the grid itself is
            // disabled.
            bool assetCategorySelected =
                !EmptyHelper.IsNullOrEmpty(categoriesControl.SelectedAssetCategory);

            // Both flags depend on the category check, so a stale selection in a disabled grid
            // enables nothing. Example: category selected and 3 rows selected gives isFileSelected
            // true and isSingleFileSelected false, so delete, move and both re-import items are
            // enabled while properties, open and both copy items are disabled.
            bool isFileSelected = assetCategorySelected && filesGridView.SelectedRowsCount > 0;
            bool isSingleFileSelected = isFileSelected && filesGridView.SelectedRowsCount == 1;

            filesGridControl.Enabled = assetCategorySelected;

            buttonOK.Enabled = true;

            // Reasserted on every update, matching the designer setting that multi-select is on.
            filesGridView.OptionsSelection.MultiSelect = true;

            propertiesContextToolStripMenuItem.Enabled = isSingleFileSelected;
            openContextToolStripMenuItem.Enabled = isSingleFileSelected;
            deleteContextToolStripMenuItem.Enabled = isFileSelected;
            moveContextToolStripMenuItem.Enabled = isFileSelected;
            importToolStripMenuItem.Enabled = true;
            reimportFromSameLocationContextToolStripMenuItem.Enabled = isFileSelected;
            reimportFromOtherLocationContextToolStripMenuItem.Enabled = isFileSelected;
            buttonCopyFilePath.Enabled = isSingleFileSelected;
            buttonCopyFileObjectID.Enabled = isSingleFileSelected;
            checkForOrphanedFilesToolStripMenuItem.Enabled = true;
            buttonShowReferences.Enabled = CanShowReferences;

            // The folder buttons follow what the categories control reports for its own selection,
            // not the file grid.
            buttonRename.Enabled = categoriesControl.GetCanRename();
            buttonNew.Enabled = categoriesControl.GetCanNew();
            buttonDelete.Enabled = categoriesControl.GetCanDelete();

            // Only visibility of the paste item changes here, based on whether the categories
            // control can paste.
            updatePasteButton();
        }

        private void updatePasteButton()
        {
            buttonPasteFromClipboard.SetVisible(categoriesControl.CanPasteFromClipboard);
        }

        /// <summary>
        /// Registered in Load; when the application is activated again the clipboard may have
        /// changed elsewhere, so paste visibility is recomputed.
        /// </summary>
        private void currentActivateApp(object sender, NorvoFen.Main.App.ActivateAppEventArgs args)
        {
            if (args.Activated)
            {
                updatePasteButton();
            }
        }
        #endregion

        #region fill...

        /// <summary>
        /// Refills the folder tree and then calls the category-changed handler directly, so the
        /// grid loads without waiting for a selection event.
        /// </summary>
        private void fillFolders()
        {
            categoriesControl.Refill();
            selectedAssetCategoryComboBox_SelectedIndexChanged(null, EventArgs.Empty);
        }

        #endregion

        #region helpers
        /// <summary>
        /// Loads the files of the currently selected category into the grid; with force false it
        /// does nothing if the same category ID was already loaded. Example: selecting category 7
        /// loads it; a second non-forced call for 7 returns at once, while force true reloads after
        /// any file operation.
        /// </summary>
        private async Task reloadGrid(bool force)
        {
            WebAssetCategory assetCategory = categoriesControl.SelectedAssetCategory;
            // No category selected maps to ID 0, so "none" is remembered like any other category
            // for the skip check.
            int iD = assetCategory?.ID ?? 0;

            if (!force)
            {
                if (_wasCalled && iD == _lastCategoryID)
                {
                    return;
                }
            }

            using (new WaitCursor(this))
            {
                // The flag and last ID are set before loading, so they are updated even if
                // fetching the assets throws.
                _wasCalled = true;
                _lastCategoryID = iD;

                // Pending edits of the selected rows are stored before the data source is replaced
                // and those row objects leave the grid.
                commit();

                List<WebFileAsset> fileAssets =
                    MainHost.Instance.Project.AssetManager.GetFileAssetsByCategory(assetCategory);

                await addFileAssetsToListView(fileAssets);

                PerformUpdateUI();
            }
        }
        /// <summary>
        /// Binds the assets as an array, which filesGridView_CustomColumnSort relies on when it
        /// casts the data source; a null list gives a null data source and an empty grid.
        /// </summary>
        private Task addFileAssetsToListView(List<WebFileAsset> assets)
        {
            filesGridControl.DataSource = assets?.ToArray();

            // Rows whose FileExists value is false are drawn in red across the whole row, using
            // the hidden FileExists column as the condition's source.
            var condition = new DevExpress.XtraGrid.StyleFormatCondition
            {
                Appearance = { ForeColor = System.Drawing.Color.Red, Options = { UseForeColor = true } },
                Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal,
                Column = filesGridView.Columns["FileExists"],
                Value1 = false,
                ApplyToRow = true
            };

            filesGridView.FormatConditions.Add(condition);

            PerformUpdateUI();

            // Completes synchronously; the Task return lets callers await it.
            return Task.CompletedTask;
        }
        #endregion

        #region commit
        /// <summary>
        /// Stores only those selected rows whose CommitState is ToWrite and marks them OK
        /// afterwards, so a second call stores nothing again; unselected rows marked ToWrite are
        /// left as they are.
        /// </summary>
        private void commit()
        {
            int[] selectedRows = filesGridView.GetSelectedRows();
            foreach (int index in selectedRows)
            {
                var assetCommit = (WebAsset)filesGridView.GetRow(index);
                // GetRow can yield null for a handle that has no data row, and such handles are
                // skipped.
                if (assetCommit != null)
                {
                    if (assetCommit.CommitState == CommitState.ToWrite)
                    {
                        assetCommit.Store();

                        assetCommit.CommitState = CommitState.OK;
                    }
                }
            }
        }
        #endregion

        #region ...EventHandler
        /// <summary>
        /// Skipped in the designer because the host, project and persistence store are only
        /// available at runtime.
        /// </summary>
        private void assetManagementFilesForm_Load(object sender, EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            // Hooks application activation so the paste item follows clipboard changes made in
            // other programs.
            MainHost.Instance.ActivateApp.Add(currentActivateApp, true);

            // Sizes the form relative to the main form, 95% and 85% on its two dimensions.
            this.MakeSomewhatSmallerThanMainForm(0.95, 0.85);
            ribbon.SelectedPage = fileRibbonPage;

            // Both display options come from global project attributes and are converted to bool;
            // they only affect which columns are shown.
            _useSimpleLists = ConvertHelper.ToBoolean(MainHost.Instance.Project.AttributeManager.GetGlobalAttribute(
                "use_simple_file_lists",
                "",
                true,
                true,
                false));

            _showDescriptionColumn = ConvertHelper.ToBoolean(MainHost.Instance.Project.AttributeManager.GetGlobalAttribute(
                "file_assets_show_description_column",
                "",
                true,
                true,
                false));

            int selectedCategoryID;
            // Restores the category saved by buttonOK_Click on a previous closing.
            selectedCategoryID = ConvertHelper.ToInt32(PersistanceHelper.RestoreValue("AssetManagementFiles.CategoryIDToSelect", null));

            if (!_showDescriptionColumn)
            {
                descriptionGridColumn.Visible = false;
            }

            if (_useSimpleLists)
            {
                sizeGridColumn.Visible = false;
                modifiedAtGridColumn.Visible = false;
            }

            // Folders must be filled before the restored ID is assigned, otherwise there is no
            // category to select yet.
            fillFolders();
            categoriesControl.SelectedAssetCategoryID = selectedCategoryID;

            PerformUpdateUI();
        }

        /// <summary>
        /// Any close path, including the title bar, stores pending edits of the selected rows.
        /// </summary>
        private void assetManagementFilesForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            commit();
        }

        /// <summary>
        /// Raised by the categories control on selection change and called directly by fillFolders;
        /// a reload of the already loaded category is skipped by reloadGrid.
        /// </summary>
        private async void selectedAssetCategoryComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                await reloadGrid(false);

                PerformUpdateUI();

                // Focuses the first row so the file actions have a target right after a folder is
                // opened; an empty folder leaves nothing selected.
                if (filesGridView.RowCount > 0)
                {
                    filesGridView.SafeSelectSingleRow(0);
                }
            }
            catch (Exception ex)
            {
                // The handler is async void, so exceptions are reported here instead of escaping
                // to the message loop.
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void fileListView_DoubleClick(object sender, EventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// Edits the first selected file in a dialog; the menu item is enabled only when exactly
        /// one file is selected, which keeps the index access at 0 valid.
        /// </summary>
        private async void propertiesToolStripMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                int index = filesGridView.GetSelectedRows()[0];

                var fileAssetToAlter = (WebFileAsset)filesGridView.GetRow(index);
                if (fileAssetToAlter != null)
                {
                    // The access check wraps the whole edit; it is disposed after the dialog and
                    // reload are done.
                    using(MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, fileAssetToAlter))
                    {
                        //to be able to cancel, we ALWAYS work with a clone
                        var fileAssetCloneForDialog = new WebFileAsset(MainHost.Instance.Project);
                        fileAssetCloneForDialog.CopyFrom(fileAssetToAlter);

                        using (var form = new EditFilePropertiesForm())
                        {
                            form.FileAsset = fileAssetCloneForDialog;

                            if (form.ShowDialog(this) == DialogResult.OK)
                            {
                                // A change of the alternative output folder is written at once
                                // through commit; other changes stay marked ToWrite until the next
                                // commit.
                                bool needCommitAfterChange = fileAssetToAlter.AlternativeVirtualRelativeOutputFolder !=
                                    fileAssetCloneForDialog.AlternativeVirtualRelativeOutputFolder;

                                // The original receives the edited values only after OK; on cancel
                                // the clone is dropped and the original is unchanged.
                                fileAssetToAlter.CopyFrom(fileAssetCloneForDialog);
                                fileAssetToAlter.CommitState = CommitState.ToWrite;
                                if (needCommitAfterChange)
                                {
                                    // commit stores selected rows only, and the edited file is the
                                    // selected row, so it is included.
                                    commit();
                                }

                                // Forced, because the category ID is unchanged and a normal reload
                                // would be skipped.
                                await reloadGrid(true);

                                PerformUpdateUI();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async void importToolStripMenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // The import dialog is aimed at the selected category; the grid reloads only when
                // the dialog returns OK.
                if (AssetManagementFilesUIHelper.ShowFileImportDialogIntelligent(categoriesControl.SelectedAssetCategory, this)
                    == DialogResult.OK)
                {
                    await reloadGrid(true);
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async void checkForOrphanedFilesToolStripMenuItem_Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Pending edits are stored before the orphan check so it sees the current state of
                // the selected files.
                commit();

                using (var form = new CheckOrphanedFileAssetsForm())
                {
                    form.ShowDialog(this);
                }
                // Reloads regardless of the dialog result, since the check form may have removed
                // files.
                await reloadGrid(true);
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }


        /// <summary>
        /// buttonOK is both AcceptButton and CancelButton, so Enter and Escape also arrive here;
        /// the saved category is restored in Load.
        /// </summary>
        private void buttonOK_Click(object sender, EventArgs e)
        {
            PersistanceHelper.SaveValue("AssetManagementFiles.CategoryIDToSelect", categoriesControl.SelectedAssetCategoryID);
            commit();
        }
        #endregion

        #region filesContextMenuStrip_Opening
        /// <summary>
        /// Refreshes item states right before the popup menu opens, so it reflects the row just
        /// selected by a right-click.
        /// </summary>
        private void filesContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            PerformUpdateUI();
        }
        #endregion

        #region openToolStripMenuItem_Click, openWithToolStripMenuItem_Click
        /// <summary>
        /// Opens the single selected file in an external program; the item is enabled only for
        /// exactly one selected file.
        /// </summary>
        private void openToolStripMenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            int index = filesGridView.GetSelectedRows()[0];

            var assetToOpen = (WebFileAsset)filesGridView.GetRow(index);
            if (assetToOpen != null)
            {
                using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, assetToOpen))
                {
                    AssetManagementFilesUIHelper.StartEditingAssetExternally(assetToOpen);
                }
            }
        }
        #endregion


        #region deleteToolStripMenuItem_Click
        private async void deleteToolStripMenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // Deletes in two passes: first collect the selected files that are deletable and
                // pass the delete access check, then let the user confirm in a dialog and delete
                // them.
                if (filesGridView.SelectedRowsCount > 0)
                {
                    List<WebFileAsset> convertedFileAssets = null;
                    List<WebFileAsset> selectedFileAssets = getSelectedFileAssets();

                    // The progress UI runs the work asynchronously only when 5 or more rows are
                    // selected; with fewer it runs without that asynchronous GUI.
                    var parameter = new BackgroundWorkerLongProgressGuiParameters
                    {
                        OwnerForm = this,
                        CallAsynchronWithGui = filesGridView.SelectedRowsCount >= 5,
                        ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                        CancellationMode = BackgroundWorkerLongProgressCancellationMode.DuringMcOperationAndAfterFinish,
                        Worker = (object sender, DoWorkEventArgs e) =>
                        {
                            // Explicitly activate culture for our established
                            // scope, since we invoke it asynchroneously
                            MainHost.Instance.ApplyCulture();
                        
                            // If every selected file is flagged IsNotDeletable,
                            // convertedFileAssets stays null and no dialog is shown.
                            if (selectedFileAssets.Any(a => !a.IsNotDeletable))
                            {
                                convertedFileAssets = new ();
                                foreach (WebFileAsset asset in selectedFileAssets.Where(a => !a.IsNotDeletable))
                                {
                                    // Each asset is added inside its delete access check, so only
                                    // assets that pass the check reach the list.
                                    using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Delete, asset))
                                    {
                                        convertedFileAssets.Add(asset);
                                    }
                                }
                            }

                            return Task.CompletedTask;
                        }
                    };

                    // The code after this block reads convertedFileAssets, so it depends on the
                    // worker having run by the time the using block ends.
                    using (new BackgroundWorkerLongProgressGui(parameter)) {}

                    if (convertedFileAssets != null && convertedFileAssets.Count > 0)
                    {
                        using (DeleteUsedElementForm form = new DeleteUsedElementForm())
                        {
                            // The dialog receives only the deletable subset, not the whole
                            // selection.
                            form.SetElement(convertedFileAssets);
                            DialogResult result = form.ShowDialog(this);

                            switch (result)
                            {
                                // OK deletes the collected assets and then forces a reload so the
                                // removed rows disappear.
                                case DialogResult.OK:
                                    var deleteParameter = new BackgroundWorkerLongProgressGuiParameters
                                    {
                                        OwnerForm = this,
                                        CallAsynchronWithGui = selectedFileAssets.Count >= 5,
                                        ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
                                        CancellationMode = BackgroundWorkerLongProgressCancellationMode.DuringMcOperationAndAfterFinish,
                                        Worker = (object sender, DoWorkEventArgs e) =>
                                        {
                                            // Explicitly activate culture for our established
                                            // scope, since we invoke it asynchroneously
                                            MainHost.Instance.ApplyCulture();
                                        
                                            // This deletes only the assets collected in the first
                                            // pass. Each asset is announced
                                            // to the recycler notifier before Delete, so that
                                            // order must stay.
                                            foreach (WebFileAsset asset in convertedFileAssets)
                                            {
                                                new RecyclerItemDeletionNotifier(asset.WebProject).NotifyAboutToDelete(
                                                    asset,
                                                    true);
                                                asset.Delete();
                                            }

                                            return Task.CompletedTask;
                                        }
                                    };

                                    using (new BackgroundWorkerLongProgressGui(deleteParameter)) {}

                                    await reloadGrid(true);

                                    PerformUpdateUI();
                                    break;

                                // Retry is used by the dialog to jump to a page that uses the
                                // file: this form is closed as cancelled first, then the main tree
                                // navigates to the page and article the dialog holds.
                                case DialogResult.Retry:

                                    DialogResult = DialogResult.Cancel;
                                    Close();

                                    MainTreeGotoController.Goto(
                                        new NorvoFen.Main.PageContent.UI.ColumnView.GotoSelectInfo
                                        {
                                            PageID = form.PageID,
                                            ID = form.ArticleID,
                                            Type = AreaNodeType.Article
                                        });
                                    break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }
        #endregion

        /// <summary>
        /// Maps each selected row handle to its asset in selection order; an entry can be null if a
        /// handle has no data row.
        /// </summary>
        private List<WebFileAsset> getSelectedFileAssets()
        {
            var list = new List<WebFileAsset>();

            list.AddRange(
                filesGridView.GetSelectedRows().Select(
                    item => (WebFileAsset)filesGridView.GetRow(item)));

            return list;
        }

        #region moveToolStripMenuItem_Click
        /// <summary>
        /// Moves all selected files to a category chosen in a dialog; the current category is
        /// marked unselectable there and preselected.
        /// </summary>
        private async void moveToolStripMenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                int originalCategoryID = categoriesControl.SelectedAssetCategoryID;

                using (var form = new FileAssetCategorySelectForm())
                {
                    form.UnselectableCategory = categoriesControl.SelectedAssetCategory;
                    await form.SetSelectedAssetCategory(categoriesControl.SelectedAssetCategory);


                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        // Compared by ID against the category that was selected when the handler
                        // started.
                        int newAssetCategoryID = form.GetSelectedAssetCategoryID();

                        //only if the user selected no other value, we just forget whatever we wanted to do
                        if (newAssetCategoryID != originalCategoryID)
                        {
                            // Pending edits are stored before the files are moved out of the
                            // current folder.
                            commit();

                            int[] selectedRows = filesGridView.GetSelectedRows();
                            foreach (int index in selectedRows)
                            {
                                var assetToMove = (WebFileAsset)filesGridView.GetRow(index);
                                if (assetToMove != null)
                                {
                                    using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, assetToMove))
                                    {
                                        // Each selected file is moved inside its own edit access
                                        // check, using StoreInformation.All.
                                        WebFileAssetImportController.PerformFileOperation_MoveFromCurrentFolderToOtherFolder(
                                            StoreInformation.All,
                                            assetToMove,
                                            form.GetSelectedAssetCategory());
                                    }
                                }
                            }

                            // Forced, because the selected category is unchanged while its files
                            // are gone.
                            await reloadGrid(true);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }
        #endregion

        #region reimportFromOtherLocationToolStripMenuItem_Click
        /// <summary>
        /// Re-imports each selected file from the path it was last imported from; if that file no
        /// longer exists the user may browse for a replacement, starting at the old path.
        /// </summary>
        private async void reimportFromSameLocationToolStripMenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (filesGridView.SelectedRowsCount > 0)
                {
                    using (new WaitCursor(this))
                    {
                        // Counts feed the result dialog. Example: 4 selected, 3 originals present
                        // and 1 browse cancelled gives importedCount 3 and
                        // originalFileInNotExistingAnyMoreCount 1, so the dialog is shown with
                        // those numbers.
                        int importedCount = 0;
                        int originalFileInNotExistingAnyMoreCount = 0;

                        int[] selectedRows = filesGridView.GetSelectedRows();
                        foreach (int index in selectedRows)
                        {
                            var assetToImport = (WebFileAsset)filesGridView.GetRow(index);
                            if (assetToImport != null)
                            {
                                using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, assetToImport))
                                {
                                    if (assetToImport.LastImportedFilePath.Exists)
                                    {
                                        WebFileAssetImportController.PerformFileOperation_ReImport(assetToImport, assetToImport.LastImportedFilePath);
                                        // Each asset is stored right after its re-import, not
                                        // through commit.
                                        assetToImport.Store();
                                        importedCount++;
                                        continue;
                                    }

                                    FileInfo fileToReimport = AssetManagementFilesUIHelper.BrowseForFile(
                                        assetToImport.LastImportedFilePath.FullName,
                                        null /* no specific file type for import is needed */);
                                    if (fileToReimport != null && fileToReimport.Exists)
                                    {
                                        WebFileAssetImportController.PerformFileOperation_ReImport(assetToImport, fileToReimport);
                                        assetToImport.Store();
                                        importedCount++;

                                        continue;
                                    }

                                    // Reached when the original is gone and the browse was
                                    // cancelled or picked a file that does not exist.
                                    originalFileInNotExistingAnyMoreCount++;
                                }
                            }
                        }

                        // The result dialog appears only when at least one file could not be
                        // re-imported; a full success shows nothing.
                        if (originalFileInNotExistingAnyMoreCount > 0)
                        {
                            using (var form = new ReImportResultForm())
                            {
                                form.Initialize(
                                    importedCount,
                                    originalFileInNotExistingAnyMoreCount);
                                form.ShowDialog(this);
                            }
                        }

                        // Forced reload so the grid shows the new sizes and dates.
                        await reloadGrid(true);
                    }
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }
        #endregion

        #region reimportFromOtherLocationToolStripMenuItem_Click
        /// <summary>
        /// Asks for a replacement file for every selected asset, starting the browse in the folder
        /// of its last import, and re-imports each one picked.
        /// </summary>
        private async void reimportFromOtherLocationToolStripMenuItem_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                if (filesGridView.SelectedRowsCount > 0)
                {
                    using (new WaitCursor(this))
                    {
                        int importedCount = 0;
                        int notImportedCount = 0;

                        int[] selectedRows = filesGridView.GetSelectedRows();
                        foreach (int index in selectedRows)
                        {
                            var assetToImport = (WebFileAsset)filesGridView.GetRow(index);
                            if (assetToImport != null)
                            {
                                using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, assetToImport))
                                {
                                    FileInfo fileToReimport = AssetManagementFilesUIHelper.BrowseForFile(
                                        assetToImport.LastImportedFilePath.Directory.FullName,
                                        null);

                                    // A cancelled browse or a missing file counts as not imported.
                                    if (fileToReimport.SafeExists())
                                    {
                                        WebFileAssetImportController.PerformFileOperation_ReImport(assetToImport, fileToReimport);
                                        assetToImport.Store();
                                        importedCount++;
                                    }
                                    else
                                    {
                                        notImportedCount++;
                                    }
                                }
                            }
                        }

                        // As with same-location re-import, the summary appears only when something
                        // was not imported.
                        if (notImportedCount > 0)
                        {
                            using (var form = new ReImportResultForm())
                            {
                                form.Initialize(
                                    importedCount,
                                    notImportedCount);
                                form.ShowDialog(this);
                            }
                        }

                        await reloadGrid(true);
                    }
                }
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }
        #endregion

        private void filesGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void filesGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void filesGridView_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // On a right-click over a row, only that row is selected and the files menu is shown
            // at the mouse; clicks outside rows show no menu.
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            var hitInfo = view?.CalcHitInfo(e.Point);
            if (hitInfo != null && hitInfo.InRow)
            {
                view.SafeSelectSingleRow(hitInfo.RowHandle);
                filesPopupMenu.ShowPopup(MousePosition);
            }
        }
        #region filesGridView_CustomColumnSort
        /// <summary>
        /// Size and modified-date columns show formatted values and use custom sort mode, so they
        /// are sorted here by the raw FileSize and FileChangeDate of the bound array entries.
        /// Example: sizes 2048 and 900 compare to a positive result, so in ascending order the
        /// 900-byte file comes first.
        /// </summary>
        private void filesGridView_CustomColumnSort(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnSortEventArgs e)
        {
            if (e.Column == sizeGridColumn)
            {
                // List source indexes refer to the array bound by addFileAssetsToListView, not to
                // visible row positions.
                var left = ((WebFileAsset[])filesGridView.DataSource)[e.ListSourceRowIndex1];
                var right = ((WebFileAsset[])filesGridView.DataSource)[e.ListSourceRowIndex2];

                // Marks the comparison as done so the grid uses Result instead of its own
                // comparison.
                e.Handled = true;

                e.Result = Comparer.Default.Compare(left.FileSize, right.FileSize);
            }
            else
            {
                // Other columns are left unhandled and sorted by the grid itself.
                if (e.Column == modifiedAtGridColumn)
                {
                    var left = ((WebFileAsset[])filesGridView.DataSource)[e.ListSourceRowIndex1];
                    var right = ((WebFileAsset[])filesGridView.DataSource)[e.ListSourceRowIndex2];

                    e.Handled = true;

                    e.Result = Comparer.Default.Compare(left.FileChangeDate, right.FileChangeDate);
                }
            }
        }
        #endregion

        #region buttonNew_Click
        /// <summary>
        /// The three folder buttons pass straight to the categories control, which also decides
        /// their enabled state in DoUpdateUI.
        /// </summary>
        private void buttonNew_Click(object sender, EventArgs e)
        {
            categoriesControl.PerformNew();
        }
        #endregion

        #region buttonRename_Click
        private void buttonRename_Click(object sender, EventArgs e)
        {
            categoriesControl.PerformRename();
        }
        #endregion

        #region buttonDelete_Click
        private void buttonDelete_Click(object sender, EventArgs e)
        {
            categoriesControl.PerformDelete();
        }
        #endregion

        #region pasteFromClipboard
        /// <summary>
        /// Pasting is done by the categories control; visibility of this item follows
        /// updatePasteButton.
        /// </summary>
        private void buttonPasteFromClipboard_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            categoriesControl.PerformPasteFromClipboard();
        }
        #endregion

        /// <summary>
        /// Raised by the categories control when its changes affect the files shown, so the grid is
        /// reloaded even for the same category.
        /// </summary>
        private async void categoriesControl_NeedReloadFilesList(object sender, EventArgs e)
        {
            try
            {
                await reloadGrid(true);
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// Scans visible row handles from 0 and selects only the first asset with the requested ID;
        /// if none matches the selection is left unchanged.
        /// </summary>
        private void categoriesControl_NeedSelectFileInList(object sender, NeedSelectFileInListEventArgs e)
        {
            for (int i = 0; i < filesGridView.RowCount; i++)
            {
                WebAsset asset = (WebAsset)this.filesGridView.GetRow(i);
                if (asset != null)
                {
                    if (asset.ID == e.FileAssetId)
                    {
                        this.filesGridView.ClearSelection();
                        filesGridView.SafeSelectSingleRow(i);
                        return;
                    }
                }

            }
        }

        #region buttonCopyFilePath_ItemClick
        /// <summary>
        /// Copies the source file path of the single selected file; when the asset has no path the
        /// clipboard is cleared instead of setting empty text.
        /// </summary>
        private void buttonCopyFilePath_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (new WaitCursor(this, WaitCursorOption.UseFadeInAndFadeOut))
            {
                int index = filesGridView.GetSelectedRows()[0];

                var assetToOpen = (WebFileAsset)filesGridView.GetRow(index);
                if (assetToOpen != null)
                {
                    string filePath = assetToOpen.SourceFilePath == null
                        ? string.Empty
                        : assetToOpen.SourceFilePath.FullName;
                    if (string.IsNullOrEmpty(filePath))
                    {
                        System.Windows.Forms.Clipboard.Clear();
                    }
                    else
                    {
                        System.Windows.Forms.Clipboard.SetText(filePath);
                    }
                }
            }
        }
        #endregion

        #region buttonCopyFileObjectID_ItemClick
        private void buttonCopyFileObjectID_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (new WaitCursor(this, WaitCursorOption.UseFadeInAndFadeOut))
            {
                int index = filesGridView.GetSelectedRows()[0];

                var assetToOpen = (WebFileAsset)filesGridView.GetRow(index);
                if (assetToOpen != null)
                {
                    string objectID = "oid://file/" + assetToOpen.ObjectID;
                    System.Windows.Forms.Clipboard.SetText(objectID);
                }
            }
        }
        #endregion

        /// <summary>
        /// The grid raises this when its hover menu icon is used, and the same files popup menu is
        /// shown at the given screen position.
        /// </summary>
        private void filesGridView_NeedShowHoverMenu(object sender, NeedShowHoverMenuEventArgs e)
        {
            filesPopupMenu.ShowPopup(e.ScreenPosition);
        }

        /// <summary>
        /// Shows where the single selected file is used; with any other selection count nothing
        /// happens.
        /// </summary>
        private void PerformShowReferences()
        {
            if (filesGridView.SelectedRowsCount == 1)
            {
                int index = filesGridView.GetSelectedRows()[0];

                var asset = (WebFileAsset)filesGridView.GetRow(index);

                using (var form = new ShowFileAssetUsageForm())
                {
                    form.Initialize(asset);

                    DialogResult dialogResult = form.ShowDialog(this);
                    // Yes with a nonzero page ID means the user chose a usage to open: the
                    // containing form is closed as cancelled and the main tree navigates to that
                    // page and article.
                    if (dialogResult == DialogResult.Yes && form.PageID != 0)
                    {
                        Form parent = FindForm();
                        if (parent == null)
                        {
                            throw new ArgumentNullException();
                        }

                        parent.DialogResult = DialogResult.Cancel;
                        parent.Close();

                        MainTreeGotoController.Goto(
                            new NorvoFen.Main.PageContent.UI.ColumnView.GotoSelectInfo
                                {
                                    PageID = form.PageID,
                                    ID = form.ArticleID,
                                    Type = AreaNodeType.Article
                                });
                    }
                }
            }
        }

        /// <summary>
        /// The ribbon item is enabled through CanShowReferences, and PerformShowReferences checks
        /// the single selection again.
        /// </summary>
        private void buttonShowReferences_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PerformShowReferences();
        }
    }
}
