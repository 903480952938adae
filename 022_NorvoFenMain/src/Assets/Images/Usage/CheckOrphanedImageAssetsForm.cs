/*
 * Shows the image assets that ImageAssetUsageDeterminationController.CheckForOrphans reports for
 * the current project, and lets the user preview, open or delete them. Each scan, run when the
 * form is first shown or when Rescan is clicked, replaces the grid's data source with an empty
 * list and then fills it from the worker's progress callbacks. All list access goes through that
 * one List<OrphanedImageAssetModel>: adding, removing and custom sorting cast the grid's
 * DataSource back to it. Selection changes drive the preview and, through DoUpdateUI, which footer
 * buttons are enabled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Resources;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeGui.Progress;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.Main.Assets.Foundry;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGrid;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.RuntimeGui.MiscControls;
using Zeta.VoyagerLibrary.Core.WinForms.Persistance;
using NorvoFen.ExtendedControls.Core;
using Zeta.VoyagerLibrary.Core.WinForms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.WebProjects;

namespace NorvoFen.Main.Assets.Images.Usage
{
    public class CheckOrphanedImageAssetsForm : DevExpressXtraFormBase
    {
        private System.ComponentModel.IContainer components;

        private MySimpleButton buttonOK;
        private ImagePreviewUserControl previewControl;
        private MySimpleButton buttonOpen;
        private MySimpleButton buttonRescan;
        private MySimpleButton buttonDelete;
        private MyGridControl imagesGridControl;
        private MyGridView imagesGridView;
        private GridColumn folderGridColumn;
        private GridColumn nameGridColumn;
        private GridColumn sizeGridColumn;
        private GridColumn modifiedAtGridColumn;
        /// <summary>
        /// Hidden columns bound to the raw FileExists, FileSize and FileChangeDate fields, next to
        /// the visible columns that show formatted text.
        /// </summary>
        private GridColumn nonVisibleFileExists;
        private GridColumn nonVisibleSizeNumeric;
        private GridColumn nonVisibleFileChangeDate;
        private FormBottomPanel formBottomPanel1;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel1;
        private MyFormMainContentTablePanel myFormMainContentTablePanel2;


        public CheckOrphanedImageAssetsForm()
        {
            InitializeComponent();
            // Grid initialisation is skipped in the designer, so the designer can build the form
            // without running it.
            if (!DesignModeHelper.IsDesignMode)
            {
                imagesGridView.Init();
            }
        }


        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (!information.CanDoUpdateUI(UuiController))
                return;
            base.DoUpdateUI(information);
            // Example: with three rows selected, Open is disabled and Delete is enabled; with no
            // rows selected, both are disabled.
            bool itemsSelected = imagesGridView.SelectedRowsCount > 0;
            bool onlyOneItemSelected = imagesGridView.SelectedRowsCount == 1;
            buttonOpen.Enabled = onlyOneItemSelected;
            buttonDelete.Enabled = itemsSelected;
        }

        private Task scanAsync()
        {
            // A new empty list is assigned on every scan, so a rescan starts from zero rows
            // instead of adding to the previous results.
            imagesGridControl.DataSource = new List<OrphanedImageAssetModel>();
            imagesGridView.RefreshData();
            PerformUpdateUI();

            BackgroundWorkerLongProgressGuiParameters parameters = new BackgroundWorkerLongProgressGuiParameters();
            parameters.Worker = (sender, args) =>
            {
                MainHost.Instance.ApplyCulture();
                BackgroundWorkerLongProgress bw = (BackgroundWorkerLongProgress)sender;
                // Runs inside the worker and reports back in two ways: the asset being checked
                // becomes the progress text, and each MatchAsset is passed to the UI side through
                // ReportProgress with percent 0 and the asset as UserState.
                ImageAssetUsageDeterminationController.CheckForOrphans(
                    MainHost.Instance.Project, bw.GetCancelable(),
                    (info) =>
                    {
                        // Asset wird gerade überprüft.
                        if (info.ProgressAsset != null)
                        {
                            bw?.SetProgressText(string.Format(Resources.Str_UIAssets_ImageIsBeingChecked, info.ProgressAsset.Name));
                        }

                        // Verwendendes Asset wurde gefunden.
                        if (info.MatchAsset != null)
                        {
                            bw?.ReportProgress(0, info.MatchAsset);
                        }
                    });
                return Task.CompletedTask;
            };
            // Verwendendes Asset wurde gefunden:
            parameters.ProgressChanged = (_, e) =>
            {
                // UserState always carries the WebImageAsset that the worker reported, so this
                // cast matches what the worker sends.
                WebImageAsset item = (WebImageAsset)e.UserState;
                add(item);
            };
            // The cancellation mode is Silent, so if the user cancels, the rows found up to that
            // point stay in the grid.
            parameters.CancellationMode = BackgroundWorkerLongProgressCancellationMode.Silent;
            using (new BackgroundWorkerLongProgressGui(parameters))
            {
            }

            // Alle Elemente sind verwendet:
            if (imagesGridView.RowCount <= 0)
            {
                MainHost.Instance.MessageBoxShow(
                    this,
                    Resources.Str_UIAssets_AllImageFilesAreReferenced,
                    RuntimeBaseConfiguration.ApplicationTitle,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                DialogResult = DialogResult.Cancel;
                Close();
            }

            return Task.CompletedTask;
        }

        private void add(WebImageAsset item)
        {
            // This relies on DataSource still being the list that scanAsync assigned; any other
            // data source makes the cast fail.
            List<OrphanedImageAssetModel>? dataSource = (List<OrphanedImageAssetModel>)imagesGridControl.DataSource;
            dataSource.Add(item.ToViewModel());
            imagesGridView.RefreshData();
        }

        private void doDeleteSelectedItems()
        {
            // The selected rows are copied into a list of models before anything changes, because
            // removing items from the data source changes which row each handle points to.
            List<OrphanedImageAssetModel> selectedItems = imagesGridView.GetSelectedRows()
                .Select(rowHandle => (OrphanedImageAssetModel)imagesGridView.GetRow(rowHandle)).ToList();
            List<OrphanedImageAssetModel> dataSource = (List<OrphanedImageAssetModel>)imagesGridControl.DataSource;

            foreach (OrphanedImageAssetModel item in selectedItems)
            {
                // Each image is deleted and then removed from the list. The grid is refreshed only
                // once, after the loop.
                item.Image.Delete();
                dataSource.Remove(item);
            }
            imagesGridView.RefreshData();
        }


        private Task updatePreview()
        {
            bool bIsPreview = false;
            // A preview is shown only for exactly one selected row whose original-size file
            // exists. A missing file, a null row, no selection or several selections all hide the
            // preview.
            if (imagesGridView.SelectedRowsCount == 1)
            {
                OrphanedImageAssetModel info = (OrphanedImageAssetModel)imagesGridView.GetRow(imagesGridView.GetSelectedRows()[0]);
                if (info != null)
                {
                    if (info.Image.DoesFileExist(ImageFileVersion.InOriginalSize))
                    {
                        previewControl.ResetError();
                        previewControl.DisplayFile(new FileInfo(info.Image.GetFilePath(ImageFileVersion.InOriginalSize)), info.Image.WebProject.SettingsImages.LoadImagesWithColorProfile);
                        bIsPreview = true;
                    }
                }
                if (!bIsPreview)
                {
                    previewControl.HideImage();
                }
            }
            else
            {
                previewControl.HideImage();
            }

            // The buttons are updated here as well, so their state matches the preview that was
            // just decided.
            PerformUpdateUI();
            return Task.CompletedTask;
        }

        private async void CheckOrphanedImageAssetsForm_Load(object sender, EventArgs e)
        {
            try
            {
                RestoreInformation restoreInformation = new RestoreInformation();
                restoreInformation.RespectWindowRatio = false;
                // The saved window state is restored without keeping the width-to-height ratio,
                // with 70 percent as the suggested zoom. CenterToParent then moves the restored
                // window over its owner.
                restoreInformation.SuggestZoomPercent = 70;
                MainHost.Instance.ApplicationLifetimeStorage.RestoreState(this, restoreInformation);
                CenterToParent();

                await this.updatePreview();
                PerformUpdateUI();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void CheckOrphanedImageAssetsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            MainHost.Instance.ApplicationLifetimeStorage.SaveState(this, (SaveInformation)null);
        }

        private async void CheckOrphanedImageAssetsForm_Shown(object sender, EventArgs e)
        {
            try
            {
                // The scan starts in Shown rather than Load, so the form is already visible when
                // the progress dialog opens and when the form may close itself.
                await scanAsync();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void imageListView_DoubleClick(object sender, EventArgs e)
        {
            // The buttons are updated first so that buttonOpen.Enabled reflects the current
            // selection. Only a single-row selection opens a file.
            PerformUpdateUI();
            if (buttonOpen.Enabled)
            {
                buttonOpen.PerformClick();
            }
        }

        private void buttonOpen_Click(object sender, EventArgs e)
        {
            // Only the first selected row is used; DoUpdateUI enables this button only when
            // exactly one row is selected.
            OrphanedImageAssetModel info = (OrphanedImageAssetModel)imagesGridView.GetRow(imagesGridView.GetSelectedRows()[0]);
            MainHost.Instance.ShellExecute(info.Image.GetFilePath(ImageFileVersion.InOriginalSize));
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (imagesGridView.SelectedRowsCount > 0)
            {
                foreach (int rowHandle in imagesGridView.GetSelectedRows())
                {
                    OrphanedImageAssetModel item = (OrphanedImageAssetModel)imagesGridView.GetRow(rowHandle);
                    // Each selected image's lock is taken and released at once. If Lock throws,
                    // the handler stops here, before the question is shown and before anything is
                    // deleted.
                    using (MainHost.Instance.Project.LockManager.Lock(item.Image))
                    { }
                }

                // Rückfrage:
                string text = (imagesGridView.SelectedRowsCount == 1) ? Resources.Str_UIAssets_DoYouReallyWantToDeleteTheSelectedImage : Resources.Str_UIAssets_DoYouReallyWantToDeleteTheSelectedImages;
                string buttonText = (imagesGridView.SelectedRowsCount == 1) ? Resources.SR_DeleteImage : Resources.SR_DeleteImages;
                MyMessageBoxInformation info = new MyMessageBoxInformation();
                info.Owner = this;
                info.Text = text;
                info.Caption = RuntimeBaseConfiguration.ApplicationTitle;
                info.Buttons = MessageBoxButtons.YesNo;
                info.Icon = MessageBoxIcon.Question;
                // No is the default button, and its text is replaced with Cancel, so pressing
                // Enter does not delete anything.
                info.DefaultButton = MessageBoxDefaultButton.Button2;
                info.SetButtonText(DialogResult.Yes, buttonText);
                info.SetButtonText(DialogResult.No, Resources.SR_Cancel);
                if (MainHost.Instance.MessageBoxShow(info) == DialogResult.Yes)
                {
                    doDeleteSelectedItems();
                }

                PerformUpdateUI();
            }
        }

        private async void buttonRescan_Click(object sender, EventArgs e)
        {
            try
            {
                await scanAsync();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        /// <summary>
        /// The handler is async void, so this catch is the only place where errors from the update
        /// or the preview get reported.
        /// </summary>
        private async void imagesGridView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {
                PerformUpdateUI();
                await updatePreview();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async void imagesGridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            try
            {
                PerformUpdateUI();
                await updatePreview();
            }
            catch (Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void imagesGridView_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            // The size and modified columns display formatted strings, so sorting is done on the
            // raw FileSize and FileChangeDate values instead. Compared as text, "9" would sort
            // after "10". Both list indexes refer to positions in the data source list.
            if (e.Column == sizeGridColumn)
            {
                OrphanedImageAssetModel info1 = ((List<OrphanedImageAssetModel>)imagesGridView.DataSource)[e.ListSourceRowIndex1];
                OrphanedImageAssetModel info2 = ((List<OrphanedImageAssetModel>)imagesGridView.DataSource)[e.ListSourceRowIndex2];
                e.Handled = true;
                // Comparer.Default gives a negative, zero or positive result, which the grid uses
                // as the order of the two rows.
                e.Result = Comparer.Default.Compare(info1.FileSize, info2.FileSize);
            }
            else if (e.Column == modifiedAtGridColumn)
            {
                OrphanedImageAssetModel info1 = ((List<OrphanedImageAssetModel>)imagesGridView.DataSource)[e.ListSourceRowIndex1];
                OrphanedImageAssetModel info2 = ((List<OrphanedImageAssetModel>)imagesGridView.DataSource)[e.ListSourceRowIndex2];
                e.Handled = true;
                e.Result = Comparer.Default.Compare(info1.FileChangeDate, info2.FileChangeDate);
            }
        }

        private void imagesGridView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            OrphanedImageAssetModel info = (OrphanedImageAssetModel)imagesGridView.GetRow(e.RowHandle);
            // A row whose file no longer exists is drawn in red; every other row uses the current
            // skin's dialog text color.
            e.Appearance.ForeColor = (info.FileExists ? ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogElementTextColor : Color.Red);
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        /// <summary>
        /// Builds the grid, the preview and the footer buttons, and wires all the event handlers
        /// used above. Multi-select is enabled for Delete, and the default sort is by modified
        /// date, newest first. buttonOK is both AcceptButton and CancelButton and has
        /// DialogResult.OK, so Enter, Escape and Close all end the dialog with OK. The footer
        /// columns, from left to right, hold Open, Delete, a stretching gap, Rescan and OK.
        /// </summary>
        private void InitializeComponent()
        {
            imagesGridControl = new MyGridControl();
            imagesGridView = new MyGridView();
            folderGridColumn = new GridColumn();
            nameGridColumn = new GridColumn();
            sizeGridColumn = new GridColumn();
            modifiedAtGridColumn = new GridColumn();
            nonVisibleFileExists = new GridColumn();
            nonVisibleSizeNumeric = new GridColumn();
            nonVisibleFileChangeDate = new GridColumn();
            buttonRescan = new MySimpleButton();
            buttonOK = new MySimpleButton();
            buttonDelete = new MySimpleButton();
            buttonOpen = new MySimpleButton();
            previewControl = new ImagePreviewUserControl();
            formBottomPanel1 = new FormBottomPanel();
            formTopHorizontalLine = new FormTopHorizontalLine();
            tablePanel1 = new MyFooterTablePanel();
            myFormMainContentTablePanel2 = new MyFormMainContentTablePanel();
            ((System.ComponentModel.ISupportInitialize)imagesGridControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)imagesGridView).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel2).BeginInit();
            myFormMainContentTablePanel2.SuspendLayout();
            SuspendLayout();
            // 
            // imagesGridControl
            // 
            myFormMainContentTablePanel2.SetColumn(imagesGridControl, 0);
            imagesGridControl.Dock = DockStyle.Fill;
            imagesGridControl.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            imagesGridControl.Location = new Point(16, 16);
            imagesGridControl.MainView = imagesGridView;
            imagesGridControl.Margin = new Padding(0, 0, 14, 0);
            imagesGridControl.Name = "imagesGridControl";
            myFormMainContentTablePanel2.SetRow(imagesGridControl, 0);
            imagesGridControl.Size = new Size(451, 346);
            imagesGridControl.TabIndex = 0;
            imagesGridControl.ViewCollection.AddRange(new BaseView[] { imagesGridView });
            // 
            // imagesGridView
            // 
            imagesGridView.Appearance.Empty.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            imagesGridView.Appearance.EvenRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            imagesGridView.Appearance.FocusedCell.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            imagesGridView.Appearance.FocusedRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            imagesGridView.Appearance.GroupPanel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            imagesGridView.Appearance.GroupRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            imagesGridView.Appearance.HeaderPanel.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            imagesGridView.Appearance.OddRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            imagesGridView.Appearance.Row.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            imagesGridView.Appearance.SelectedRow.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            imagesGridView.Columns.AddRange(new GridColumn[] { folderGridColumn, nameGridColumn, sizeGridColumn, modifiedAtGridColumn, nonVisibleFileExists, nonVisibleSizeNumeric, nonVisibleFileChangeDate });
            imagesGridView.EmptyText = "Keine Elemente";
            imagesGridView.FocusRectStyle = DrawFocusRectStyle.None;
            imagesGridView.GridControl = imagesGridControl;
            imagesGridView.Name = "imagesGridView";
            imagesGridView.OptionsBehavior.Editable = false;
            imagesGridView.OptionsCustomization.AllowColumnMoving = false;
            imagesGridView.OptionsCustomization.AllowFilter = false;
            imagesGridView.OptionsCustomization.AllowGroup = false;
            imagesGridView.OptionsCustomization.AllowQuickHideColumns = false;
            imagesGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            imagesGridView.OptionsSelection.MultiSelect = true;
            imagesGridView.OptionsSelection.UseIndicatorForSelection = false;
            imagesGridView.OptionsView.EnableAppearanceEvenRow = true;
            imagesGridView.OptionsView.EnableAppearanceOddRow = true;
            imagesGridView.OptionsView.ShowGroupPanel = false;
            imagesGridView.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            imagesGridView.OptionsView.ShowIndicator = false;
            imagesGridView.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            imagesGridView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(modifiedAtGridColumn, DevExpress.Data.ColumnSortOrder.Descending) });
            imagesGridView.RowCellStyle += imagesGridView_RowCellStyle;
            imagesGridView.SelectionChanged += imagesGridView_SelectionChanged;
            imagesGridView.FocusedRowChanged += imagesGridView_FocusedRowChanged;
            imagesGridView.CustomColumnSort += imagesGridView_CustomColumnSort;
            imagesGridView.DoubleClick += imageListView_DoubleClick;
            // 
            // folderGridColumn
            // 
            folderGridColumn.Caption = "Album";
            folderGridColumn.FieldName = "VisualPath";
            folderGridColumn.Name = "folderGridColumn";
            folderGridColumn.Visible = true;
            folderGridColumn.VisibleIndex = 0;
            folderGridColumn.Width = 135;
            // 
            // nameGridColumn
            // 
            nameGridColumn.Caption = "Name";
            nameGridColumn.FieldName = "Name";
            nameGridColumn.Name = "nameGridColumn";
            nameGridColumn.Visible = true;
            nameGridColumn.VisibleIndex = 1;
            nameGridColumn.Width = 135;
            // 
            // sizeGridColumn
            // 
            sizeGridColumn.AppearanceCell.Options.UseTextOptions = true;
            sizeGridColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            sizeGridColumn.AppearanceHeader.Options.UseTextOptions = true;
            sizeGridColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            sizeGridColumn.Caption = "Größe";
            sizeGridColumn.FieldName = "PrintableFileSize";
            sizeGridColumn.MinWidth = 10;
            sizeGridColumn.Name = "sizeGridColumn";
            sizeGridColumn.OptionsColumn.AllowSize = false;
            sizeGridColumn.OptionsColumn.FixedWidth = true;
            sizeGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            sizeGridColumn.Visible = true;
            sizeGridColumn.VisibleIndex = 2;
            sizeGridColumn.Width = 60;
            // 
            // modifiedAtGridColumn
            // 
            modifiedAtGridColumn.Caption = "Geändert";
            modifiedAtGridColumn.FieldName = "FormattedFileChangeDate";
            modifiedAtGridColumn.MinWidth = 10;
            modifiedAtGridColumn.Name = "modifiedAtGridColumn";
            modifiedAtGridColumn.OptionsColumn.AllowSize = false;
            modifiedAtGridColumn.OptionsColumn.FixedWidth = true;
            modifiedAtGridColumn.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            modifiedAtGridColumn.Visible = true;
            modifiedAtGridColumn.VisibleIndex = 3;
            modifiedAtGridColumn.Width = 120;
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
            buttonRescan.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonRescan.Appearance.Options.UseFont = true;
            buttonRescan.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonRescan.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonRescan, 3);
            buttonRescan.Dock = DockStyle.Fill;
            buttonRescan.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonRescan.InternalCaptionOffset = new Point(0, 0);
            buttonRescan.InternalImageOffset = new Point(0, 0);
            buttonRescan.Location = new Point(466, 0);
            buttonRescan.Margin = new Padding(0, 0, 5, 0);
            buttonRescan.Name = "buttonRescan";
            tablePanel1.SetRow(buttonRescan, 0);
            buttonRescan.Size = new Size(103, 26);
            buttonRescan.TabIndex = 2;
            buttonRescan.Text = "AKTUALISIEREN";
            buttonRescan.WantDrawFocusRectangle = true;
            buttonRescan.Click += buttonRescan_Click;
            // 
            // buttonOK
            // 
            buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonOK.Appearance.Options.UseFont = true;
            buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonOK, 4);
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Dock = DockStyle.Fill;
            buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOK.InternalCaptionOffset = new Point(0, 0);
            buttonOK.InternalImageOffset = new Point(0, 0);
            buttonOK.Location = new Point(574, 0);
            buttonOK.Margin = new Padding(0);
            buttonOK.Name = "buttonOK";
            tablePanel1.SetRow(buttonOK, 0);
            buttonOK.Size = new Size(103, 26);
            buttonOK.TabIndex = 3;
            buttonOK.Text = "SCHLIESSEN";
            buttonOK.WantDrawFocusRectangle = true;
            // 
            // buttonDelete
            // 
            buttonDelete.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonDelete.Appearance.Options.UseFont = true;
            buttonDelete.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonDelete.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonDelete, 1);
            buttonDelete.Dock = DockStyle.Fill;
            buttonDelete.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonDelete.InternalCaptionOffset = new Point(0, 0);
            buttonDelete.InternalImageOffset = new Point(0, 0);
            buttonDelete.Location = new Point(108, 0);
            buttonDelete.Margin = new Padding(0);
            buttonDelete.Name = "buttonDelete";
            tablePanel1.SetRow(buttonDelete, 0);
            buttonDelete.Size = new Size(103, 26);
            buttonDelete.TabIndex = 1;
            buttonDelete.Text = "LÖSCHEN";
            buttonDelete.WantDrawFocusRectangle = true;
            buttonDelete.Click += buttonDelete_Click;
            // 
            // buttonOpen
            // 
            buttonOpen.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            buttonOpen.Appearance.Options.UseFont = true;
            buttonOpen.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonOpen.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonOpen, 0);
            buttonOpen.Dock = DockStyle.Fill;
            buttonOpen.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOpen.InternalCaptionOffset = new Point(0, 0);
            buttonOpen.InternalImageOffset = new Point(0, 0);
            buttonOpen.Location = new Point(0, 0);
            buttonOpen.Margin = new Padding(0, 0, 5, 0);
            buttonOpen.Name = "buttonOpen";
            tablePanel1.SetRow(buttonOpen, 0);
            buttonOpen.Size = new Size(103, 26);
            buttonOpen.TabIndex = 0;
            buttonOpen.Text = "ÖFFNEN";
            buttonOpen.WantDrawFocusRectangle = true;
            buttonOpen.Click += buttonOpen_Click;
            // 
            // previewControl
            // 
            previewControl.Appearance.Font = new Font("Segoe UI", 10F);
            previewControl.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            previewControl.Appearance.Options.UseFont = true;
            previewControl.Appearance.Options.UseForeColor = true;
            previewControl.AutoScrollPositionX = 0;
            previewControl.AutoScrollPositionY = 0;
            previewControl.BitmapImage = null;
            myFormMainContentTablePanel2.SetColumn(previewControl, 1);
            previewControl.Dock = DockStyle.Fill;
            previewControl.Location = new Point(481, 16);
            previewControl.Name = "previewControl";
            myFormMainContentTablePanel2.SetRow(previewControl, 0);
            previewControl.Size = new Size(210, 346);
            previewControl.SvgImage = null;
            previewControl.TabIndex = 1;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formBottomPanel1.Location = new Point(0, 379);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(707, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(707, 1);
            formTopHorizontalLine.TabIndex = 12;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 108F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 103F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 108F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 103F) });
            tablePanel1.Controls.Add(buttonOpen);
            tablePanel1.Controls.Add(buttonRescan);
            tablePanel1.Controls.Add(buttonOK);
            tablePanel1.Controls.Add(buttonDelete);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel1.Size = new Size(677, 26);
            tablePanel1.TabIndex = 0;
            // 
            // myFormMainContentTablePanel2
            // 
            myFormMainContentTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F) });
            myFormMainContentTablePanel2.Controls.Add(imagesGridControl);
            myFormMainContentTablePanel2.Controls.Add(previewControl);
            myFormMainContentTablePanel2.Dock = DockStyle.Fill;
            myFormMainContentTablePanel2.Location = new Point(0, 1);
            myFormMainContentTablePanel2.Name = "myFormMainContentTablePanel2";
            myFormMainContentTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myFormMainContentTablePanel2.Size = new Size(707, 378);
            myFormMainContentTablePanel2.TabIndex = 0;
            // 
            // CheckOrphanedImageAssetsForm
            // 
            AcceptButton = buttonOK;
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonOK;
            ClientSize = new Size(707, 423);
            Controls.Add(myFormMainContentTablePanel2);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(709, 455);
            Name = "CheckOrphanedImageAssetsForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Nicht verwendete Bilder";
            FormClosing += CheckOrphanedImageAssetsForm_FormClosing;
            Load += CheckOrphanedImageAssetsForm_Load;
            Shown += CheckOrphanedImageAssetsForm_Shown;
            ((System.ComponentModel.ISupportInitialize)imagesGridControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)imagesGridView).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel2).EndInit();
            myFormMainContentTablePanel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
