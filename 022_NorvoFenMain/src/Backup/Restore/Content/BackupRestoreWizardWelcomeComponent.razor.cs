/*
 * Shows the backup archives for the restore wizard's welcome step in a grid and keeps the wizard's
 * shared model in step with the user's choices. When parameters arrive, the archive list is loaded
 * into Model.BackupsDataSource once; a focused row is written back as Model.SelectedBackup. The
 * toolbar adds an archive picked from the file system, starts a server backup whose work runs in
 * this component's inline progress overlay, or opens the focused archive through the host. After
 * each change, updateUi recomputes the toolbar's enable flags and notifies the parent through
 * NeedUpdateUi. The render tree is built by hand with fixed sequence numbers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Blazor;
using Blazored.Toast;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Zeta.VoyagerLibrary.Core.Tools;
using Zeta.VoyagerLibrary.Core.WinForms;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Backup.Restore.Content;
using NorvoFen.Main.ServerBackend;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Restore;
using ZetaShortPaths;

namespace NorvoFen.Main.Backup.Restore.Content
{
    public sealed class BackupRestoreWizardWelcomeComponent : RalvenorComponentBase
    {
        /// <summary>
        /// Set once the archive list has been loaded into the model, so later parameter updates do
        /// not reload it and drop archives added through the file dialog.
        /// </summary>
        private bool _modelFilled;
        /// <summary>
        /// Guards against a nested updateUi call during the same synchronous run, for example one
        /// reached through the NeedUpdateUi callback; the finally block always clears it.
        /// </summary>
        private bool _insideUpdateUi;

        /// <summary>
        /// Busy means an inline progress run is active; it is false before OnInitialized has
        /// created the progress state.
        /// </summary>
        private bool isBusy
        {
            get
            {
                ShellInlineProgressState state = inlineProgress;
                return state != null && state.IsRunning;
            }
        }

        public bool IsBusy => isBusy;

        /// <summary>
        /// Shared with the wizard. While it is null, nothing is loaded and nothing is rendered.
        /// </summary>
        [Parameter]
        public BackupRestoreWizardComponentModel? Model { get; set; }

        [Parameter]
        public EventCallback NeedUpdateUi { get; set; }

        [Inject]
        private MainFormContext Context { get; set; }

        protected override void OnInitialized()
        {
            base.OnInitialized();

            // Whenever the progress state invokes this callback, the component re-renders on its
            // dispatcher and the toolbar flags are recomputed, so Server-Backup becomes disabled
            // or enabled again as a run starts or ends.
            inlineProgress = new ShellInlineProgressState(async () =>
            {
                await InvokeAsync(StateHasChanged);
                updateUi();
            });
        }

        /// <summary>
        /// Mirrors Model.SelectedBackup; it decides whether Öffnen is enabled and which file
        /// Open_Click uses.
        /// </summary>
        private BackupRestoreBackupViewModel? focusedRowDataItem;

        /// <summary>
        /// Filled by the reference capture in BuildRenderTree, so it stays null until the grid has
        /// rendered once.
        /// </summary>
        private DxGrid? grid;

        /// <summary>
        /// These three flags are read only as the toolbar items' Enabled values and are changed
        /// only in updateUi; all start false.
        /// </summary>
        private bool canOtherBackup;
        private bool canServerBackup;
        private bool canOpen;

        private ShellInlineProgressState? inlineProgress;

        private void updateUi()
        {
            if (_insideUpdateUi)
            {
                return;
            }

            _insideUpdateUi = true;

            try
            {
                // Picking an archive from disk needs no project or idle state, so it is always
                // allowed.
                canOtherBackup = true;
                // ServerBackup_Click checks the same condition again, because a click can arrive
                // before a re-render shows a newly disabled button.
                canServerBackup = !isBusy && MainHost.Instance.Project.IsLoaded;
                canOpen = focusedRowDataItem != null;

                // Fire-and-forget: the parent's handler is not awaited, and any exception it
                // throws is not observed here.
                _ = NeedUpdateUi.InvokeAsync();
            }
            finally
            {
                _insideUpdateUi = false;
            }
        }

        protected override async Task OnParametersSetAsync()
        {
            await base.OnParametersSetAsync();
            // Runs on every parameter update; checkFillModel returns early once the model has been
            // filled.
            await checkFillModel();
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            await base.OnAfterRenderAsync(firstRender);

            if (firstRender)
            {
                // All flags are still false during the first render; computing them here lets the
                // toolbar pick up its real state on the next render.
                updateUi();
            }
        }

        private async Task checkFillModel()
        {
            if (Model == null)
            {
                return;
            }

            if (_modelFilled)
            {
                return;
            }

            // The flag is set before loading, so any later call returns without loading again.
            _modelFilled = true;

            ProjectRestoreLocationsController controller = new ProjectRestoreLocationsController(MainHost.Instance, null);
            BackupArchiveFileInfo[] backups = controller.GetAllFileInfos();

            // The list is replaced in place rather than swapped, so the grid stays bound to the
            // same list object passed as its Data.
            Model.BackupsDataSource.Clear();
            Model.BackupsDataSource.AddRange(backups.Select(i => i.ToViewModel()));

            // Nothing else in this method awaits; this keeps the async signature that
            // OnParametersSetAsync awaits.
            await Task.CompletedTask;
        }

        private void FocusedRowChanged(GridFocusedRowChangedEventArgs e)
        {
            // Becomes null when no row is focused or the item is not a backup view model, which
            // disables Öffnen.
            focusedRowDataItem = e.DataItem as BackupRestoreBackupViewModel;

            if (Model != null)
            {
                Model.SelectedBackup = focusedRowDataItem;
            }

            updateUi();
            // updateUi only changes fields, so a render has to be requested explicitly for the
            // toolbar to show the new flags.
            _ = InvokeAsync(StateHasChanged);
        }

        private void ChooseOtherBackup_Click()
        {
            // The dialog work is queued on the host's idle queue with a description instead of
            // running inside the click handler, so the click returns at once.
            MainHost.Instance.IdleQueueProcessor.AddAsync("Backup auswählen aus Dateisystem.", async () =>
            {
                OpenFileDialog openDialog = new OpenFileDialog();

                try
                    {
                        openDialog.CheckFileExists = true;
                        openDialog.CheckPathExists = true;
                    openDialog.Filter = Properties.Resources.RestoreBackupWizardForm_CmdOpen_Click_Backup_archives + "|*.zip";
                    openDialog.FilterIndex = 1;
                    openDialog.RestoreDirectory = true;
                    openDialog.InitialDirectory = MainHost.Instance.FolderStorageManager.BackupFolder?.FullName;

                    if (openDialog.ShowDialog(Context.MainForm) == DialogResult.OK)
                    {
                        string? filePath = openDialog.FileName;

                        // If the dialog returns a name that is not rooted, the path is rebuilt
                        // from the initial directory and the bare file name.
                        if (!Path.IsPathRooted(filePath))
                        {
                            filePath = ZspPathHelper.Combine(openDialog.InitialDirectory, openDialog.SafeFileName);
                        }

                        FileInfo selectedFile = new FileInfo(filePath);

                        // Covers a file that is gone by the time it is used; the user gets a
                        // warning toast and the list stays unchanged.
                        if (!selectedFile.SafeExists())
                        {
                            Toast.ShowWarning("Die ausgewählte Backup-Datei wurde nicht gefunden.");
                            return;
                        }

                        BackupRestoreBackupViewModel model = new BackupArchiveFileInfo(selectedFile.FullName).ToViewModel();

                        // Removes any row whose file has the same full path, ignoring case, so
                        // picking an archive that is already listed replaces its row instead of
                        // adding a duplicate.
                        Model?.BackupsDataSource.RemoveAll(item =>
                        {
                            FileInfo? file = item.UnderlyingInfo?.File;
                            return file != null && file.FullName.Equals(selectedFile.FullName, StringComparison.OrdinalIgnoreCase);
                        });

                        Model?.BackupsDataSource.Add(model);
                        focusedRowDataItem = model;

                        if (Model != null)
                        {
                            Model.SelectedBackup = model;
                        }

                        // The grid is reloaded because its list was changed in place; the new row
                        // is then focused so that the grid matches the selection set above.
                        if (grid != null)
                        {
                            grid.Reload();
                            await grid.SetFocusedDataItemAsync(model);
                        }

                        updateUi();
                        // Goes through InvokeAsync because this code runs inside the queued
                        // callback rather than inside a component event handler.
                        await InvokeAsync(StateHasChanged);
                    }
                }
                finally
                {
                    openDialog?.Dispose();
                }
            });
        }

        private async Task ServerBackup_Click()
        {
            if (isBusy || !MainHost.Instance.Project.IsLoaded)
            {
                return;
            }

            // RunInlineProgressAsync is passed as the runner, so whatever work the dashboard
            // starts is shown in this component's progress overlay.
            await ServerBackendDashboardShower.ShowDashboardAsync(
                ServerBackendDashboardShower.Mode.Backup,
                RunInlineProgressAsync);
        }

        private async Task<ShellLongProgressResult> RunInlineProgressAsync(
            Func<CancellationToken, Task> worker,
            string text,
            bool canCancel)
        {
            // Safe to dereference after OnInitialized; the state records the text and the cancel
            // option that the overlay in BuildRenderTree displays.
            return await inlineProgress!.RunAsync(
                worker,
                text,
                canCancel,
                TimeSpan.FromMilliseconds(300));
        }

        private void Open_Click()
        {
            // Null when nothing is focused or the view model has no underlying file; a file that
            // no longer exists is ignored as well.
            FileInfo file = focusedRowDataItem?.UnderlyingInfo?.File;

            if (file == null || !file.SafeExists())
            {
                return;
            }

            // Passes the full path to the host's shell execute.
            MainHost.Instance.ShellExecute(file.FullName);
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Without a model there is no data source to bind, so the component renders nothing at
            // all.
            if (Model == null)
            {
                return;
            }

            // The integer arguments are render-tree sequence numbers; each must stay unique and
            // unchanged in its builder so Blazor can diff renders, and they must not be reused
            // when items are added.
            RenderFragment<GridToolbarTemplateContext> toolbarTemplate = toolbarContext => toolbarBuilder =>
            {
                toolbarBuilder.OpenComponent<DxToolbar>(15);
                toolbarBuilder.AddComponentParameter(16, "ItemRenderStyleMode", ToolbarRenderStyleMode.Plain);
                toolbarBuilder.AddComponentParameter(17, "ChildContent", (RenderFragment)(itemsBuilder =>
                {
                    itemsBuilder.OpenComponent<DxToolbarItem>(18);
                    itemsBuilder.AddComponentParameter(19, "Text", "Anderes Backup");
                    // The factory overload takes a parameterless handler, so
                    // ChooseOtherBackup_Click ignores the click arguments.
                    itemsBuilder.AddComponentParameter(20, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, ChooseOtherBackup_Click));
                    itemsBuilder.AddComponentParameter(21, "IconCssClass", "bi bi-folder");
                    itemsBuilder.AddComponentParameter(22, "Enabled", canOtherBackup);
                    itemsBuilder.CloseComponent();

                    itemsBuilder.OpenComponent<DxToolbarItem>(24);
                    itemsBuilder.AddComponentParameter(25, "Text", "Server-Backup");
                    itemsBuilder.AddComponentParameter(26, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, ServerBackup_Click));
                    itemsBuilder.AddComponentParameter(27, "IconCssClass", "bi bi-database");
                    itemsBuilder.AddComponentParameter(28, "Enabled", canServerBackup);
                    itemsBuilder.CloseComponent();

                    itemsBuilder.OpenComponent<DxToolbarItem>(30);
                    itemsBuilder.AddComponentParameter(31, "Text", "Öffnen");
                    itemsBuilder.AddComponentParameter(32, "Click", EventCallback.Factory.Create<ToolbarItemClickEventArgs>(this, Open_Click));
                    itemsBuilder.AddComponentParameter(33, "IconCssClass", "bi bi-file-earmark-zip");
                    itemsBuilder.AddComponentParameter(34, "Enabled", canOpen);
                    itemsBuilder.CloseComponent();
                }));
                toolbarBuilder.CloseComponent();
            };

            RenderFragment<GridDataColumnCellDisplayTemplateContext> sizeTemplate = cellContext => cellBuilder =>
            {
                // The cast assumes every grid row is a BackupRestoreBackupViewModel, which holds
                // as long as only this component fills BackupsDataSource.
                BackupRestoreBackupViewModel item = (BackupRestoreBackupViewModel)cellContext.DataItem;
                cellBuilder.OpenElement(49, "span");
                cellBuilder.AddContent(51, item.SizeFormatted);
                cellBuilder.CloseElement();
            };

            RenderFragment<GridDataColumnCellDisplayTemplateContext> modifiedTemplate = cellContext => cellBuilder =>
            {
                BackupRestoreBackupViewModel item = (BackupRestoreBackupViewModel)cellContext.DataItem;
                cellBuilder.OpenElement(61, "span");
                cellBuilder.AddContent(63, item.ModifiedFormatted);
                cellBuilder.CloseElement();
            };

            RenderFragment columns = columnsBuilder =>
            {
                columnsBuilder.OpenComponent<DxGridDataColumn>(36);
                columnsBuilder.AddComponentParameter(37, "FieldName", "Name");
                columnsBuilder.AddComponentParameter(38, "Caption", "Name");
                columnsBuilder.AddComponentParameter(39, "Width", "100%");
                columnsBuilder.AddComponentParameter(40, "AllowGroup", (bool?)true);
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<DxGridDataColumn>(42);
                columnsBuilder.AddComponentParameter(43, "FieldName", "Size");
                columnsBuilder.AddComponentParameter(44, "Caption", "Größe");
                columnsBuilder.AddComponentParameter(45, "Width", "100");
                columnsBuilder.AddComponentParameter(46, "MinWidth", 100);
                columnsBuilder.AddComponentParameter(47, "AllowGroup", (bool?)false);
                columnsBuilder.AddComponentParameter(48, "CellDisplayTemplate", sizeTemplate);
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<DxGridDataColumn>(53);
                columnsBuilder.AddComponentParameter(54, "FieldName", "ModifiedAt");
                columnsBuilder.AddComponentParameter(55, "Caption", "Geändert");
                // Gives the grid an initial sort by modification time; archives added later are
                // appended to the list, but they appear at their sorted position.
                columnsBuilder.AddComponentParameter(56, "SortIndex", 1);
                columnsBuilder.AddComponentParameter(57, "Width", "120");
                columnsBuilder.AddComponentParameter(58, "MinWidth", 120);
                columnsBuilder.AddComponentParameter(59, "AllowGroup", (bool?)false);
                columnsBuilder.AddComponentParameter(60, "CellDisplayTemplate", modifiedTemplate);
                columnsBuilder.CloseComponent();
            };

            RenderFragment<GridEmptyDataAreaTemplateContext> emptyDataAreaTemplate = emptyContext => emptyBuilder =>
            {
                emptyBuilder.OpenElement(65, "span");
                // The helper builds the empty-grid text from the grid instance.
                emptyBuilder.AddContent(67, DxGridHelper.GetEmptyDataAreaMessage<BackupRestoreBackupViewModel>(emptyContext.Grid));
                emptyBuilder.CloseElement();
            };

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "zp-backup-restore-welcome h-100");

            builder.OpenComponent<DxGrid>(3);
            builder.AddComponentParameter(4, "CssClass", "h-100");
            builder.AddComponentParameter(5, "Data", Model.BackupsDataSource);
            builder.AddComponentParameter(6, "FocusedRowEnabled", true);
            builder.AddComponentParameter(7, "FocusedRowChanged", EventCallback.Factory.Create<GridFocusedRowChangedEventArgs>(this, FocusedRowChanged));
            builder.AddComponentParameter(8, "ShowSearchBox", false);
            builder.AddComponentParameter(9, "AllowGroup", true);
            builder.AddComponentParameter(10, "ShowGroupPanel", false);
            builder.AddComponentParameter(11, "VirtualScrollingEnabled", true);
            builder.AddComponentParameter(12, "AutoExpandAllGroupRows", true);
            builder.AddComponentParameter(13, "SearchTextParseMode", GridSearchTextParseMode.ExactMatch);
            builder.AddComponentParameter(14, "ToolbarTemplate", toolbarTemplate);
            builder.AddComponentParameter(35, "Columns", columns);
            builder.AddComponentParameter(64, "EmptyDataAreaTemplate", emptyDataAreaTemplate);
            // Runs after each render, so grid is unset during the first BuildRenderTree call and
            // in any event handled before it.
            builder.AddComponentReferenceCapture(68, value => grid = (DxGrid)value);
            builder.CloseComponent();

            ShellInlineProgressState? progress = inlineProgress;

            // The overlay depends on IsVisible, not on IsRunning, so it can appear or disappear at
            // a different time than isBusy changes.
            if (progress != null && progress.IsVisible)
            {
                builder.OpenElement(69, "div");
                builder.AddAttribute(70, "class", "zp-backup-restore-welcome__progress");

                builder.OpenComponent<LoadingSpinner>(72);
                builder.AddComponentParameter(73, "AlternativeText", progress.Text);
                builder.CloseComponent();

                if (progress.CanCancel)
                {
                    builder.OpenElement(74, "button");
                    builder.AddAttribute(75, "type", "button");
                    builder.AddAttribute(76, "class", "btn btn-secondary btn-sm mt-3");
                    // Disabled once a cancel has been requested, so repeated clicks send no
                    // further requests.
                    builder.AddAttribute(77, "disabled", progress.IsCancelRequested);
                    // The button calls the progress state's RequestCancel directly; the component
                    // itself keeps no cancellation state.
                    builder.AddAttribute(78, "onclick", EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, progress.RequestCancel));
                    builder.AddContent(80, progress.CancelButtonText);
                    builder.CloseElement();
                }

                builder.CloseElement();
            }

            builder.CloseElement();
        }
    }
}
