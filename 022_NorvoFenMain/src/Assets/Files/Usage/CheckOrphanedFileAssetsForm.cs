/*
 * Scans the current project for file assets that are not referenced anywhere, lists them in a
 * grid, and lets the user open one or delete several. When the form is first shown, it adds a
 * red-row format and then starts a scan. The scan worker reports each match through
 * ReportProgress, and the progress handler appends that match to the grid's List<WebFileAsset>
 * data source. Adding, deleting and custom sorting all cast DataSource back to that same list.
 * DoUpdateUI recomputes which buttons are enabled after selection changes, focus changes and
 * deletions.
 */
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.Usages;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Files.Other;
using NorvoFen.RuntimeGui.Progress;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Properties;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;

namespace NorvoFen.Main.Assets.Files.Usage
{
    public class CheckOrphanedFileAssetsForm : NorvoFen.ExtendedControls.Core.Skinning.CustomForm.DevExpressXtraFormBase
    {
        private System.ComponentModel.IContainer components;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl panelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonRescan;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonSelectAll;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonDelete;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOpen;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl filesGridControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView filesGridView;
        private DevExpress.XtraGrid.Columns.GridColumn folderGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nameGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn sizeGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn modifiedAtGridColumn;
        private DevExpress.XtraGrid.Columns.GridColumn nonVisibleFileExists;
        private DevExpress.XtraGrid.Columns.GridColumn nonVisibleSizeNumeric;
        private DevExpress.XtraGrid.Columns.GridColumn nonVisibleFileChangeDate;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;

        public CheckOrphanedFileAssetsForm()
        {
            InitializeComponent();

            // filesGridView.Init runs only outside design mode; the designer builds the form with
            // the layout from InitializeComponent alone.
            if (!DesignModeHelper.IsDesignMode)
            {
                filesGridView.Init();
            }
        }

        /// <summary>
        /// Button rules: Select All needs at least one row and not every row selected, so 5 rows
        /// with 5 selected disables it. Delete needs at least one selected row. Open needs exactly
        /// one selected row whose SourceFilePath is set and exists on disk.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);

                bool isAtleastOneSelected = filesGridView.SelectedRowsCount > 0;
                bool isOneSelected = filesGridView.SelectedRowsCount == 1;

                buttonSelectAll.Enabled = filesGridView.RowCount > 0 && filesGridView.RowCount != filesGridView.SelectedRowsCount;

                buttonOpen.Enabled = isOneSelected;
                buttonDelete.Enabled = isAtleastOneSelected;

                if (buttonOpen.Enabled)
                {
                    // Exactly one row is selected at this point, so index 0 is that row.
                    WebFileAsset webFileAsset =
                      (WebFileAsset)filesGridView.GetRow(filesGridView.GetSelectedRows()[0]);

                    buttonOpen.Enabled = webFileAsset.SourceFilePath != null && System.IO.File.Exists(webFileAsset.SourceFilePath.FullName);
                }
            }
        }

        private void scanAsync()
        {
            // A fresh empty list replaces any earlier results, so a rescan starts empty and add()
            // has a List to append to.
            filesGridControl.DataSource = new List<WebFileAsset>();
            filesGridView.RefreshData();

            PerformUpdateUI();

            BackgroundWorkerLongProgressGuiParameters args = new BackgroundWorkerLongProgressGuiParameters();
            args.Worker = (sender, _) =>
            {
                BackgroundWorkerLongProgress bw = (BackgroundWorkerLongProgress)sender;

                // Each callback can carry a progress asset, which only updates the progress text,
                // and a match, which is sent with percent 0 as UserState so that it reaches the
                // ProgressChanged handler.
                FileAssetUsageDeterminationController.CheckForOrphans(MainHost.Instance.Project, bw.GetCancelable(), obj =>
                {
                    if (obj.ProgressAsset != null)
                        bw?.SetProgressText(string.Format(Resources.Str_UIAssets_ImageIsBeingChecked, obj.ProgressAsset.Name));

                    if (obj.MatchAsset != null)
                        bw?.ReportProgress(0, obj.MatchAsset);
                });

                return Task.CompletedTask;
            };
            // The handler casts UserState back to the WebFileAsset that the worker passed, then
            // appends it to the grid.
            args.ProgressChanged = (_, e) =>
            {

                WebFileAsset webFileAsset = (WebFileAsset)e.UserState;

                this.add(webFileAsset);
            };
            args.CancellationMode = BackgroundWorkerLongProgressCancellationMode.SendCancellationPendingPropertyOnClose;

            // The block constructs and disposes the progress GUI with nothing inside it. The
            // row-count check that follows reads the grid as the scan's result.
            using (new BackgroundWorkerLongProgressGui(args))
            {
            }

            // A scan that yields no rows shows the "all referenced" message and closes the dialog
            // with Cancel; this also applies to a rescan.
            if (filesGridView.RowCount <= 0)
            {
                MainHost.Instance.MessageBoxShow(this, Resources.Str_UIAssets_AllFilesAreReferenced,
                RuntimeBaseConfiguration.ApplicationTitle,
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);

                DialogResult = DialogResult.Cancel;
                Close();
            }


        }

        /// <summary>
        /// DataSource must be the list set by scanAsync, or the cast fails. A null asset is
        /// skipped, but the view is still refreshed.
        /// </summary>
        private void add(WebFileAsset fileAsset)
        {
            var list = (List<WebFileAsset>)filesGridControl.DataSource;

            if (fileAsset != null)
                list.Add(fileAsset);

            filesGridView.RefreshData();
        }

        private void makeRedConditions()
        {
            // Applies to whole rows whose FileExists value is false. The lookup finds the hidden
            // column bound to FileExists, which has no caption on screen.
            StyleFormatCondition cond1 = new StyleFormatCondition();
            cond1.Appearance.ForeColor = System.Drawing.Color.Red;
            cond1.Appearance.Options.UseForeColor = true;
            cond1.Condition = FormatConditionEnum.Equal;
            cond1.Column = filesGridView.Columns["FileExists"];
            cond1.Value1 = false;
            cond1.ApplyToRow = true;
            filesGridView.FormatConditions.Add(cond1);
        }

        private void doDeleteSelectedItems()
        {
            // Selected row handles are turned into asset objects before anything is removed, so
            // the removals cannot change which items are processed.
            List<WebFileAsset> fileAssets = filesGridView.GetSelectedRows().Select(rowHandle => 
                (WebFileAsset)filesGridView.GetRow(rowHandle)).ToList();

            var list = (List<WebFileAsset>)filesGridControl.DataSource;

            foreach (var fileAsset in fileAssets)
            {
                // Delete runs before the list removal. If Delete throws, the remaining assets stay
                // untouched and the grid is not refreshed.
                fileAsset.Delete();

                list.Remove(fileAsset);
            }

            filesGridView.RefreshData();
        }

        private void CheckOrphanedFileAssetsForm_Load(object sender, EventArgs e)
        {
            // Passes a suggested zoom of 60 percent to the persistence helper, then centres the
            // form on its owner.
            WinFormsPersistanceHelper.ZoomForm(this, new RestoreInformation
            {
                SuggestZoomPercent = 60
            });

            CenterToParent();
        }

        private void CheckOrphanedFileAssetsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void CheckOrphanedImageAssetsForm_Shown(object sender, EventArgs e)
        {
            // The format condition goes on before the scan fills the grid, so rows are coloured as
            // they arrive.
            makeRedConditions();

            scanAsync();
        }

        private void fileListView_DoubleClick(object sender, EventArgs e)
        {
            // Recomputes the button state first, so buttonOpen.Enabled reflects the row under the
            // double-click and not a stale selection.
            PerformUpdateUI();

            if (buttonOpen.Enabled)
            {
                buttonOpen.PerformClick();
            }
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {  
            // This runs only when Open is enabled, which means exactly one row is selected.
            WebFileAsset webFileAsset =
                (WebFileAsset)filesGridView.GetRow(filesGridView.GetSelectedRows()[0]);

            AssetManagementFilesUIHelper.StartEditingAssetExternally(webFileAsset);
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            // Each selected asset is passed to the project LockManager's Lock, and the result is
            // disposed at once, before the confirmation box appears.
            if (filesGridView.SelectedRowsCount > 0)
            {
                foreach (int rowHandle in filesGridView.GetSelectedRows())
                {
                    WebFileAsset webFileAsset =
                      (WebFileAsset)filesGridView.GetRow(rowHandle);

                    using (MainHost.Instance.Project.LockManager.Lock(webFileAsset))
                    {
                    }
                }

                // The count picks singular or plural wording: 1 selected row gives the single-file
                // text, and 3 give the plural text.
                string text = filesGridView.SelectedRowsCount == 1
                    ? Resources.Str_UIAssets_DoYouReallyWantToDeleteTheSelectedFile
                    : Resources.Str_UIAssets_DoYouReallyWantToDeleteTheSelectedFiles;
                string caption = filesGridView.SelectedRowsCount == 1
                    ? Resources.SR_DeleteFile
                    : Resources.SR_DeleteFiles;

                // Yes carries the delete caption and No carries Cancel. The default is Button2, so
                // pressing Enter declines the deletion.
                if (MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
                {
                    Owner = this,
                    Text = text,
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.YesNo,
                    Icon = MessageBoxIcon.Question,
                    DefaultButton = MessageBoxDefaultButton.Button2
                }.SetButtonText(DialogResult.Yes, caption).SetButtonText(DialogResult.No, Resources.SR_Cancel))
                    == DialogResult.Yes)
                {
                    doDeleteSelectedItems();

                }

                //after deletion selectall should not be active anymore
                PerformUpdateUI();
            }
        }

        private void buttonSelectAll_Click(object sender, EventArgs e)
        {
            // Selecting all raises SelectionChanged, and that handler refreshes the buttons, so
            // Select All then disables itself.
            filesGridView.SelectAll();
        }

        private void buttonRescan_Click(object sender, EventArgs e)
        {
            // Clears the current results and scans again, with the same close-on-empty behaviour
            // as the first scan.
            scanAsync();
        }

        private void filesGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        private void filesGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            PerformUpdateUI();
        }

        /// <summary>
        /// The size and date columns display formatted text, which would sort as strings, so "10"
        /// would come before "9". Instead, each pair of rows is compared by its raw FileSize or
        /// FileChangeDate, looked up in the list by list-source index. With sizes 9 and 10,
        /// Comparer.Default returns a negative value, so 9 sorts first.
        /// </summary>
        private void filesGridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column == sizeGridColumn)
            {
                e.Handled = true;
                // Reads through filesGridView.DataSource, which must be the same
                // List<WebFileAsset> that add() fills.
                e.Result = Comparer.Default.Compare(((WebFileAsset)((List<WebFileAsset>)filesGridView.DataSource)[e.ListSourceRowIndex1]).FileSize, ((WebFileAsset)((List<WebFileAsset>)filesGridView.DataSource)[e.ListSourceRowIndex2]).FileSize);
            }

            if (e.Column == modifiedAtGridColumn)
            {
                e.Handled = true;
                e.Result = Comparer.Default.Compare(((WebFileAsset)((List<WebFileAsset>)filesGridView.DataSource)[e.ListSourceRowIndex1]).FileChangeDate, ((WebFileAsset)((List<WebFileAsset>)filesGridView.DataSource)[e.ListSourceRowIndex2]).FileChangeDate);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The components container is created only when the designer adds components, so it
            // can be null.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid sorts by the modified column in descending order, through the
        /// custom comparer, so the newest files come first. buttonCancel is both AcceptButton and
        /// CancelButton, and its DialogResult is Cancel, so Enter and Escape both close the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            panelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
            filesGridControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridControl();
            filesGridView = new NorvoFen.ExtendedControls.Core.Skinning.CustomGrid.MyGridView();
            folderGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            nameGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            sizeGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            modifiedAtGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            nonVisibleFileExists = new DevExpress.XtraGrid.Columns.GridColumn();
            nonVisibleSizeNumeric = new DevExpress.XtraGrid.Columns.GridColumn();
            nonVisibleFileChangeDate = new DevExpress.XtraGrid.Columns.GridColumn();
            buttonRescan = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonSelectAll = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonDelete = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonOpen = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            ((System.ComponentModel.ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)filesGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)filesGridView).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // panelControl1
            // 
            panelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            panelControl1.Appearance.Options.UseBackColor = true;
            panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl1.Controls.Add(filesGridControl);
            panelControl1.Controls.Add(buttonRescan);
            panelControl1.Controls.Add(buttonSelectAll);
            panelControl1.Controls.Add(buttonDelete);
            panelControl1.Controls.Add(buttonOpen);
            panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            panelControl1.Location = new System.Drawing.Point(0, 1);
            panelControl1.Name = "panelControl1";
            panelControl1.Padding = new System.Windows.Forms.Padding(16);
            panelControl1.Size = new System.Drawing.Size(570, 380);
            panelControl1.TabIndex = 0;
            // 
            // filesGridControl
            // 
            filesGridControl.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom
                | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            filesGridControl.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            filesGridControl.Location = new System.Drawing.Point(16, 16);
            filesGridControl.MainView = filesGridView;
            filesGridControl.Name = "filesGridControl";
            filesGridControl.Size = new System.Drawing.Size(416, 346);
            filesGridControl.TabIndex = 0;
            filesGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { filesGridView });
            // 
            // filesGridView
            // 
            filesGridView.Appearance.Empty.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            filesGridView.Appearance.EvenRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            filesGridView.Appearance.FocusedCell.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            filesGridView.Appearance.FocusedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            filesGridView.Appearance.GroupPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            filesGridView.Appearance.GroupRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            filesGridView.Appearance.HeaderPanel.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            filesGridView.Appearance.OddRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            filesGridView.Appearance.Row.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            filesGridView.Appearance.SelectedRow.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            filesGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                folderGridColumn,
                nameGridColumn,
                sizeGridColumn,
                modifiedAtGridColumn,
                nonVisibleFileExists,
                nonVisibleSizeNumeric,
                nonVisibleFileChangeDate});
            filesGridView.EmptyText = "Keine Elemente";
            filesGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            filesGridView.GridControl = filesGridControl;
            filesGridView.Name = "filesGridView";
            filesGridView.OptionsBehavior.Editable = false;
            filesGridView.OptionsCustomization.AllowColumnMoving = false;
            filesGridView.OptionsCustomization.AllowFilter = false;
            filesGridView.OptionsCustomization.AllowGroup = false;
            filesGridView.OptionsCustomization.AllowQuickHideColumns = false;
            filesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            filesGridView.OptionsSelection.MultiSelect = true;
            filesGridView.OptionsSelection.UseIndicatorForSelection = false;
            filesGridView.OptionsView.EnableAppearanceEvenRow = true;
            filesGridView.OptionsView.EnableAppearanceOddRow = true;
            filesGridView.OptionsView.ShowGroupPanel = false;
            filesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            filesGridView.OptionsView.ShowIndicator = false;
            filesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            filesGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
                new DevExpress.XtraGrid.Columns.GridColumnSortInfo(modifiedAtGridColumn, DevExpress.Data.ColumnSortOrder.Descending)});
            filesGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(filesGridView_SelectionChanged);
            filesGridView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(filesGridView_FocusedRowChanged);
            filesGridView.CustomColumnSort += new DevExpress.XtraGrid.Views.Base.CustomColumnSortEventHandler(filesGridView_CustomColumnSort);
            filesGridView.DoubleClick += new System.EventHandler(fileListView_DoubleClick);
            // 
            // folderGridColumn
            // 
            folderGridColumn.Caption = "Ordner";
            folderGridColumn.FieldName = "VisualPath";
            folderGridColumn.Name = "folderGridColumn";
            folderGridColumn.Visible = true;
            folderGridColumn.VisibleIndex = 0;
            folderGridColumn.Width = 107;
            // 
            // nameGridColumn
            // 
            nameGridColumn.Caption = "Datei";
            nameGridColumn.FieldName = "Name";
            nameGridColumn.Name = "nameGridColumn";
            nameGridColumn.Visible = true;
            nameGridColumn.VisibleIndex = 1;
            nameGridColumn.Width = 107;
            // 
            // sizeGridColumn
            // 
            sizeGridColumn.AppearanceCell.Options.UseTextOptions = true;
            sizeGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            sizeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            sizeGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            sizeGridColumn.Caption = "Größe";
            sizeGridColumn.FieldName = "PrintableFileSize";
            sizeGridColumn.MinWidth = 80;
            sizeGridColumn.Name = "sizeGridColumn";
            sizeGridColumn.OptionsColumn.AllowSize = false;
            sizeGridColumn.OptionsColumn.FixedWidth = true;
            sizeGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            sizeGridColumn.Visible = true;
            sizeGridColumn.VisibleIndex = 2;
            sizeGridColumn.Width = 80;
            // 
            // modifiedAtGridColumn
            // 
            modifiedAtGridColumn.Caption = "Geändert";
            modifiedAtGridColumn.FieldName = "FormattedFileChangeDate";
            modifiedAtGridColumn.MinWidth = 140;
            modifiedAtGridColumn.Name = "modifiedAtGridColumn";
            modifiedAtGridColumn.OptionsColumn.AllowSize = false;
            modifiedAtGridColumn.OptionsColumn.FixedWidth = true;
            modifiedAtGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            modifiedAtGridColumn.Visible = true;
            modifiedAtGridColumn.VisibleIndex = 3;
            modifiedAtGridColumn.Width = 140;
            // 
            // nonVisibleFileExists
            // 
            nonVisibleFileExists.Caption = "nonVisibleFileExists";
            nonVisibleFileExists.FieldName = "FileExists";
            nonVisibleFileExists.Name = "nonVisibleFileExists";
            // 
            // nonVisibleSizeNumeric
            // 
            nonVisibleSizeNumeric.Caption = "nonVisibleSizeNumeric";
            nonVisibleSizeNumeric.FieldName = "FileSize";
            nonVisibleSizeNumeric.Name = "nonVisibleSizeNumeric";
            // 
            // nonVisibleFileChangeDate
            // 
            nonVisibleFileChangeDate.Caption = "nonVisibleFileChangeDate";
            nonVisibleFileChangeDate.FieldName = "FileChangeDate";
            nonVisibleFileChangeDate.Name = "nonVisibleFileChangeDate";
            // 
            // buttonRescan
            // 
            buttonRescan.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonRescan.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonRescan.Appearance.Options.UseFont = true;
            buttonRescan.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonRescan.AppearanceDisabled.Options.UseForeColor = true;
            buttonRescan.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonRescan.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonRescan.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonRescan.Location = new System.Drawing.Point(440, 127);
            buttonRescan.Name = "buttonRescan";
            buttonRescan.Size = new System.Drawing.Size(108, 26);
            buttonRescan.TabIndex = 4;
            buttonRescan.Text = "AKTUALISIEREN";
            buttonRescan.WantDrawFocusRectangle = true;
            buttonRescan.Click += new System.EventHandler(buttonRescan_Click);
            // 
            // buttonSelectAll
            // 
            buttonSelectAll.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonSelectAll.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonSelectAll.Appearance.Options.UseFont = true;
            buttonSelectAll.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonSelectAll.AppearanceDisabled.Options.UseForeColor = true;
            buttonSelectAll.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonSelectAll.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonSelectAll.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonSelectAll.Location = new System.Drawing.Point(440, 94);
            buttonSelectAll.Name = "buttonSelectAll";
            buttonSelectAll.Size = new System.Drawing.Size(108, 26);
            buttonSelectAll.TabIndex = 3;
            buttonSelectAll.Text = "ALLES AUSW.";
            buttonSelectAll.WantDrawFocusRectangle = true;
            buttonSelectAll.Click += new System.EventHandler(buttonSelectAll_Click);
            // 
            // buttonDelete
            // 
            buttonDelete.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonDelete.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonDelete.Appearance.Options.UseFont = true;
            buttonDelete.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonDelete.AppearanceDisabled.Options.UseForeColor = true;
            buttonDelete.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonDelete.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonDelete.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonDelete.Location = new System.Drawing.Point(440, 49);
            buttonDelete.Name = "buttonDelete";
            buttonDelete.Size = new System.Drawing.Size(108, 26);
            buttonDelete.TabIndex = 2;
            buttonDelete.Text = "LÖSCHEN";
            buttonDelete.WantDrawFocusRectangle = true;
            buttonDelete.Click += new System.EventHandler(buttonDelete_Click);
            // 
            // buttonOpen
            // 
            buttonOpen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            buttonOpen.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonOpen.Appearance.Options.UseFont = true;
            buttonOpen.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonOpen.AppearanceDisabled.Options.UseForeColor = true;
            buttonOpen.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOpen.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonOpen.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonOpen.Location = new System.Drawing.Point(440, 16);
            buttonOpen.Name = "buttonOpen";
            buttonOpen.Size = new System.Drawing.Size(108, 26);
            buttonOpen.TabIndex = 1;
            buttonOpen.Text = "ÖFFNEN";
            buttonOpen.WantDrawFocusRectangle = true;
            buttonOpen.Click += new System.EventHandler(buttonOpen_Click);
            // 
            // buttonCancel
            // 
            buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonCancel, 1);
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonCancel.Location = new System.Drawing.Point(447, 0);
            buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel1.SetRow(buttonCancel, 0);
            buttonCancel.Size = new System.Drawing.Size(93, 26);
            buttonCancel.TabIndex = 5;
            buttonCancel.Text = "SCHLIESSEN";
            buttonCancel.WantDrawFocusRectangle = true;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            formBottomPanel1.Location = new System.Drawing.Point(0, 381);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(570, 44);
            formBottomPanel1.TabIndex = 9;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(570, 1);
            formTopHorizontalLine.TabIndex = 10;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
            tablePanel1.Controls.Add(buttonCancel);
            tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            tablePanel1.Size = new System.Drawing.Size(540, 26);
            tablePanel1.TabIndex = 0;
            // 
            // CheckOrphanedFileAssetsForm
            // 
            AcceptButton = buttonCancel;
            Appearance.BackColor = System.Drawing.SystemColors.Control;
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = buttonCancel;
            ClientSize = new System.Drawing.Size(570, 425);
            Controls.Add(panelControl1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(572, 453);
            Name = "CheckOrphanedFileAssetsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Nicht verwendete Dateien suchen";
            FormClosing += new System.Windows.Forms.FormClosingEventHandler(CheckOrphanedFileAssetsForm_FormClosing);
            Load += new System.EventHandler(CheckOrphanedFileAssetsForm_Load);
            Shown += new System.EventHandler(CheckOrphanedImageAssetsForm_Shown);
            ((System.ComponentModel.ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)filesGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)filesGridView).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
