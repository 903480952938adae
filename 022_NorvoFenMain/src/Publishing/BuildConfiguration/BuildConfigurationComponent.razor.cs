/*
 * Runs the modal dialog where the user picks which pages to build and which asset copy jobs to run
 * before a build starts. OnParametersSet sets things up once: it seeds a page dirty manager from
 * BuildParameters.PageIDs, creates a job manager from the other build parameters, and builds a
 * flat list of page rows and a list of asset rows. Checkbox and menu handlers keep each row's
 * IsChecked in step with the manager state behind it, and folder rows take their check state from
 * their descendants. StartBuildAsync writes the selections back into BuildParameters, persists
 * dirty states and closes the modal with Ok. Any other close cancels it, and disposal releases the
 * job manager.
 */
using Blazored.Modal;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.Main.Assets.UI.Files.Other;
using NorvoFen.Main.Assets.UI.Images.Other.ImageSelect;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.BuildPublish.Extended;
using NorvoFen.Main.Pages.Models;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Shared;
using Zeta.VoyagerLibrary.Core.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NorvoFen.Main.Publishing.BuildConfiguration;

public sealed partial class BuildConfigurationComponent : IAsyncDisposable
{
    [CascadingParameter]
    private BlazoredModalInstance BlazoredModal { get; set; }

    [Parameter]
    public BuildParameterInfo BuildParameters { get; set; }

    [Parameter]
    public string Title { get; set; } = "Ausgewählte Seiten erstellen";

    [Parameter]
    public string StartButtonText { get; set; } = "Erstellen";

    /// <summary>
    /// Tree view reference, used only to expand every node after the first render.
    /// </summary>
    private ZetaDxTreeView tree;

    /// <summary>
    /// Flat list of all page rows in sorted order; the hierarchy exists only through ParentId, so
    /// child lookups scan this list.
    /// </summary>
    private List<BuildConfigurationPageRow> pages = new();

    /// <summary>
    /// Holds the three fixed "all" rows first, followed by one row per individual job.
    /// </summary>
    private List<BuildConfigurationAssetRow> assetRows = new();

    /// <summary>
    /// Set when initialization fails; it blocks starting and blanks the footer status.
    /// </summary>
    private Exception loadException;

    /// <summary>
    /// Set before either closing path runs, so OnPopupClosed and DisposeAsync do not cancel a modal
    /// that is already closed.
    /// </summary>
    private bool didOkOrCancel;

    /// <summary>
    /// OnParametersSet runs again whenever the parent re-renders; without this guard the managers
    /// would be rebuilt and the user's selections lost.
    /// </summary>
    private bool initialized;

    /// <summary>
    /// When true, the next page checkbox toggle changes only that row and not its descendants; it
    /// is reset after every toggle.
    /// </summary>
    private bool lastToggleCtrlKey;

    private BuildConfigurationPageRow selectedPage;

    private BuildPageDirtyInMemoryManager pageDirtyManager;

    private BuildJobDirtyInMemoryManager jobDirtyManager;

    /// <summary>
    /// Throws instead of returning null, so use before initialization or after disposal fails at
    /// once. The count properties read the fields directly so the status text still works.
    /// </summary>
    private BuildPageDirtyInMemoryManager PageDirtyManager => pageDirtyManager ?? throw new InvalidOperationException("Der Seiten-Dirty-Manager wurde nicht initialisiert.");

    private BuildJobDirtyInMemoryManager JobDirtyManager => jobDirtyManager ?? throw new InvalidOperationException("Der Datei-Dirty-Manager wurde nicht initialisiert.");

    /// <summary>
    /// Needs no load error and at least one page or job selected; for example, 0 pages and 2 jobs
    /// allows starting.
    /// </summary>
    private bool canStart => loadException == null && (selectedPageCount > 0 || selectedAssetJobCount > 0);

    private int selectedPageCount => pageDirtyManager?.AllPageIDsToBuildCount ?? 0;

    private int selectedAssetJobCount => jobDirtyManager?.AllJobsToCopyCount ?? 0;

    private string pageStatusText => selectedPageCount == 1
        ? "1 Seite ausgewählt"
        : $"{selectedPageCount} Seiten ausgewählt";

    private string assetStatusText => selectedAssetJobCount == 1
        ? "1 Job ausgewählt"
        : $"{selectedAssetJobCount} Jobs ausgewählt";

    /// <summary>
    /// Counts mean nothing after a failed load, so the footer shows nothing then.
    /// </summary>
    private string footerStatusText => loadException != null
        ? string.Empty
        : pageStatusText + ", " + assetStatusText;

    protected override void OnParametersSet()
    {
        base.OnParametersSet();

        if (initialized)
        {
            return;
        }

        initialized = true;

        // A missing parameter or a manager setup failure is stored instead of rethrown, so the
        // dialog still renders and keeps Start disabled.
        try
        {
            if (BuildParameters == null)
            {
                throw new InvalidOperationException("Es wurden keine Build-Parameter übergeben.");
            }

            // If page setup throws, the job manager is never created and JobDirtyManager would
            // throw on use; loadException keeps Start disabled in that case.
            initializePageManager();
            initializeJobManager();
        }
        catch (Exception ex)
        {
            loadException = ex;
        }
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            // The tree reference only exists after the first render, so expanding cannot happen
            // earlier.
            tree?.ExpandAll();
        }
    }

    /// <summary>
    /// Starts the build set from the caller's PageIDs, then builds one row per page and checks the
    /// rows already in that set.
    /// </summary>
    private void initializePageManager()
    {
        pageDirtyManager = new BuildPageDirtyInMemoryManager();

        if (BuildParameters.PageIDs != null)
        {
            pageDirtyManager.AllPageIDsToBuild = BuildParameters.PageIDs;
        }

        var project = MainHost.Instance.Project;
        var visualRootFolders = project.PageManager.GetAllVisualPageInfoProjectFolders();
        // With exactly one visual root folder, pages are listed from that folder; otherwise null
        // is passed to GetAllPagesFlat.
        var projectFolderId = visualRootFolders.Count == 1
            ? visualRootFolders.First().ID
            : (int?)null;

        var pageModels = project.PageManager
            .GetAllPagesFlat(projectFolderId)
            .Where(page => page != null)
            .Select(page => page.Transform())
            .ToList();

        // Sorts the models in place before rows are created, so this order is the row order in
        // pages.
        pageModels.SortIntelli();

        pages = pageModels
            .Select(model => new BuildConfigurationPageRow(model)
            {
                IsChecked = model.Active && !model.IsProjectFolder && PageDirtyManager.AllPageIDsToBuild.Contains(model.Id)
            })
            .ToList();

        refreshContainerCheckStates();
        selectedPage = pages.FirstOrDefault();
    }

    /// <summary>
    /// Disposes any previous manager first, because ClearRenderingQueue calls this again on a live
    /// component.
    /// </summary>
    private void initializeJobManager()
    {
        disposeJobManager();

        // True if either copy or non-copy jobs were requested; with null parameters it is false.
        var wantOthers = BuildParameters?.WantProcessCopyJobs == true || (BuildParameters?.WantProcessNonCopyJobs ?? false);

        jobDirtyManager = new BuildJobDirtyInMemoryManager(wantOthers, BuildParameters?.StoreInformation);

        // The caller's JobsToCopy replaces the manager's initial set only if it was set at some
        // point or if no other jobs are wanted. For example, WantProcessCopyJobs true with
        // EverSetJobsToCopy false keeps the manager's own initial set.
        if (BuildParameters?.EverSetJobsToCopy == true || !wantOthers)
        {
            JobDirtyManager.AllJobsToCopy = BuildParameters?.JobsToCopy ?? new List<RenderFileOperationJobInfo>();
        }

        fillAssetRows();
    }

    /// <summary>
    /// Rebuilds the rows from scratch: the three fixed rows, then one checked row per non-related
    /// dirty job. Each such job is also marked to copy so the checkbox and the manager agree. Ids
    /// whose job lookup returns null are skipped.
    /// </summary>
    private void fillAssetRows()
    {
        assetRows =
        [
            BuildConfigurationAssetRow.CreateAllImages(),
            BuildConfigurationAssetRow.CreateAllFiles(),
            BuildConfigurationAssetRow.CreateAllTemplates()
        ];

        var allDirtyJobIds = JobDirtyManager.AllNonRelatedDirtyJobIDs;
        if (allDirtyJobIds == null)
        {
            return;
        }

        foreach (var jobId in allDirtyJobIds)
        {
            var job = JobDirtyManager.GetJobByID(jobId);
            if (job == null)
            {
                continue;
            }

            JobDirtyManager.MarkJobAsToCopy(jobId);
            assetRows.Add(BuildConfigurationAssetRow.CreateJob(job, true));
        }
    }

    private Task OnPageSelectionChanged(TreeViewNodeEventArgs args)
    {
        // Becomes null if the node is not a page row, which turns the mark dirty and mark clean
        // actions into no-ops.
        selectedPage = args.NodeInfo.DataItem as BuildConfigurationPageRow;
        return Task.CompletedTask;
    }

    /// <summary>
    /// Converts the checkbox value without regard to culture and applies it to the row and, unless
    /// lastToggleCtrlKey is set, to its whole subtree. Folder states are then recomputed.
    /// </summary>
    private void OnPageCheckedChanged(BuildConfigurationPageRow row, object value)
    {
        bool isChecked = Convert.ToBoolean(value, System.Globalization.CultureInfo.InvariantCulture);
        setPageChecked(row, isChecked);

        if (!lastToggleCtrlKey)
        {
            foreach (var child in getAllChildRows(row))
            {
                setPageChecked(child, isChecked);
            }
        }

        lastToggleCtrlKey = false;
        refreshContainerCheckStates();
    }

    /// <summary>
    /// Rows that cannot be interacted with are left as they are by setPageChecked.
    /// </summary>
    private void SelectAllPages()
    {
        foreach (var row in pages)
        {
            setPageChecked(row, true);
        }

        refreshContainerCheckStates();
    }

    private void SelectNoPages()
    {
        foreach (var row in pages)
        {
            setPageChecked(row, false);
        }

        refreshContainerCheckStates();
    }

    /// <summary>
    /// Unlike checking, this records the selected page and its subtree as dirty through
    /// MarkPageAsDirty, and also checks their rows.
    /// </summary>
    private void MarkSelectedPageAndChildrenDirty()
    {
        if (selectedPage == null)
        {
            return;
        }

        foreach (var row in getRowAndAllChildRows(selectedPage))
        {
            markPageDirtyState(row, true);
        }

        refreshContainerCheckStates();
    }

    private void MarkSelectedPageAndChildrenClean()
    {
        if (selectedPage == null)
        {
            return;
        }

        foreach (var row in getRowAndAllChildRows(selectedPage))
        {
            markPageDirtyState(row, false);
        }

        refreshContainerCheckStates();
    }

    /// <summary>
    /// Rows that cannot be interacted with are ignored. Rows that can be interacted with but cannot
    /// be persisted change only on screen. All others also update the build set in the manager.
    /// </summary>
    private void setPageChecked(BuildConfigurationPageRow row, bool isChecked)
    {
        if (!row.CanInteract)
        {
            return;
        }

        row.IsChecked = isChecked;

        if (!row.CanPersist)
        {
            return;
        }

        if (isChecked)
        {
            PageDirtyManager.MarkPageAsToBuild(row.Id);

            return;
        }

        PageDirtyManager.MarkPageAsNotToBuild(row.Id);
    }

    /// <summary>
    /// Checks only CanPersist and skips the CanInteract test; the row's checkbox follows the dirty
    /// state.
    /// </summary>
    private void markPageDirtyState(BuildConfigurationPageRow row, bool isDirty)
    {
        if (!row.CanPersist)
        {
            return;
        }

        row.IsChecked = isDirty;

        if (isDirty)
        {
            PageDirtyManager.MarkPageAsDirty(row.Id);

            return;
        }

        PageDirtyManager.MarkPageAsClean(row.Id);
    }

    private IEnumerable<BuildConfigurationPageRow> getRowAndAllChildRows(BuildConfigurationPageRow row)
    {
        yield return row;

        foreach (var child in getAllChildRows(row))
        {
            yield return child;
        }
    }

    /// <summary>
    /// Depth-first pre-order walk in which each level scans all of pages. For folder A with child
    /// B, and B with child C, it yields B and then C. Children are collected with ToList before
    /// yielding.
    /// </summary>
    private IEnumerable<BuildConfigurationPageRow> getAllChildRows(BuildConfigurationPageRow parent)
    {
        var children = pages
            .Where(row => row.ParentId == parent.Id)
            .ToList();

        foreach (var child in children)
        {
            yield return child;

            foreach (var descendant in getAllChildRows(child))
            {
                yield return descendant;
            }
        }
    }

    /// <summary>
    /// A folder is checked only if it has at least one persistable descendant and all of them are
    /// checked. For example, 2 of 3 checked leaves it unchecked, and a folder with none is
    /// unchecked. Folders are visited in reverse list order.
    /// </summary>
    private void refreshContainerCheckStates()
    {
        foreach (var page in pages.Where(page => page.IsProjectFolder).Reverse())
        {
            var children = getAllChildRows(page).Where(child => child.CanPersist).ToList();
            page.IsChecked = children.Count > 0 && children.All(child => child.IsChecked);
        }
    }

    /// <summary>
    /// Opens a multi-select image picker. An empty or missing result does nothing; otherwise the
    /// images become copy jobs and appear as checked rows. Exceptions are reported through MainHost
    /// instead of escaping the event handler.
    /// </summary>
    private async Task AddImagesAsync()
    {
        try
        {
            var result = await SelectImageComponentHelper.ShowSelectImageComponentIntelli(
                Modal,
                Swal,
                new SelectImageComponentParameters
                {
                    SelectionMode = AssetSelectionMode.MultiSelect,
                    EnableNoneButton = false
                });

            var images = result?.Images;
            if (images == null || images.Length <= 0)
            {
                return;
            }

            var jobIds = JobDirtyManager.SetCopyImageAssets(images);
            addJobRows(jobIds, true);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    /// <summary>
    /// Same flow as AddImagesAsync, but with the file picker and file copy jobs.
    /// </summary>
    private async Task AddFilesAsync()
    {
        try
        {
            var result = await AssetManagementFilesComponentUiHelper.SelectFilesIntelli(Modal, new SelectFilesBlazorParameters
            {
                SelectionMode = NorvoFen.Main.Assets.UI.AssetSelectionMode.MultiSelect,
                EnableNoneButton = false
            });

            var files = result?.Files;
            if (files == null || files.Length <= 0)
            {
                return;
            }

            var jobIds = JobDirtyManager.SetCopyFileAssets(files);
            addJobRows(jobIds, true);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    /// <summary>
    /// Updates the manager, every job row whose original type is Image, and the fixed AllImages
    /// row, so the screen matches the manager.
    /// </summary>
    private void MarkAllImagesDirty()
    {
        JobDirtyManager.SetDirtyAllAssets(FileOperationOriginalType.Image);
        setAssetRowsChecked(FileOperationOriginalType.Image, true);
        setFixedAssetRowChecked(BuildConfigurationAssetRowType.AllImages, true);
    }

    private void MarkAllFilesDirty()
    {
        JobDirtyManager.SetDirtyAllAssets(FileOperationOriginalType.File);
        setAssetRowsChecked(FileOperationOriginalType.File, true);
        setFixedAssetRowChecked(BuildConfigurationAssetRowType.AllFiles, true);
    }

    private void MarkAllImagesClean()
    {
        JobDirtyManager.SetCleanAllJobs(FileOperationOriginalType.Image);
        setAssetRowsChecked(FileOperationOriginalType.Image, false);
        setFixedAssetRowChecked(BuildConfigurationAssetRowType.AllImages, false);
    }

    private void MarkAllFilesClean()
    {
        JobDirtyManager.SetCleanAllJobs(FileOperationOriginalType.File);
        setAssetRowsChecked(FileOperationOriginalType.File, false);
        setFixedAssetRowChecked(BuildConfigurationAssetRowType.AllFiles, false);
    }

    /// <summary>
    /// Clears both operation caches and empties JobsToCopy on the parameters, so the rebuilt job
    /// manager and rows do not reload the old jobs.
    /// </summary>
    private void ClearRenderingQueue()
    {
        try
        {
            RenderFileOperationManager.ClearCacheAll(MainHost.Instance.Project);
            PublishFileOperationManager.ClearCacheAll(MainHost.Instance.Project);

            if (BuildParameters != null)
            {
                BuildParameters.JobsToCopy = new List<RenderFileOperationJobInfo>();
            }

            initializeJobManager();
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    /// <summary>
    /// Each fixed row switches all assets of its type to copy or not to copy; the image and file
    /// rows also update matching job rows. Any other row switches only its own job.
    /// </summary>
    private void OnAssetCheckedChanged(BuildConfigurationAssetRow row, object value)
    {
        bool isChecked = Convert.ToBoolean(value, System.Globalization.CultureInfo.InvariantCulture);
        row.IsChecked = isChecked;

        switch (row.Type)
        {
            case BuildConfigurationAssetRowType.AllImages:
                if (isChecked)
                {
                    JobDirtyManager.SetToCopyAllAssets(FileOperationOriginalType.Image);
                }
                else
                {
                    JobDirtyManager.SetNotToCopyAllAssets(FileOperationOriginalType.Image);
                }

                setAssetRowsChecked(FileOperationOriginalType.Image, isChecked);
                break;

            case BuildConfigurationAssetRowType.AllFiles:
                if (isChecked)
                {
                    JobDirtyManager.SetToCopyAllAssets(FileOperationOriginalType.File);
                }
                else
                {
                    JobDirtyManager.SetNotToCopyAllAssets(FileOperationOriginalType.File);
                }

                setAssetRowsChecked(FileOperationOriginalType.File, isChecked);
                break;

            case BuildConfigurationAssetRowType.AllTemplates:
                if (isChecked)
                {
                    JobDirtyManager.SetToCopyAllAssets(FileOperationOriginalType.Template);
                }
                else
                {
                    JobDirtyManager.SetNotToCopyAllAssets(FileOperationOriginalType.Template);
                }

                break;

            default:
                if (isChecked)
                {
                    JobDirtyManager.MarkJobAsToCopy(row.JobId);
                }
                else
                {
                    JobDirtyManager.MarkJobAsNotToCopy(row.JobId);
                }

                break;
        }
    }

    /// <summary>
    /// Keeps only the non-related ids from the manager. Rows that already exist are re-checked
    /// instead of duplicated, and ids whose job lookup returns null are skipped.
    /// </summary>
    private void addJobRows(ICollection<long> jobIds, bool isChecked)
    {
        var nonRelatedJobIds = JobDirtyManager.GetNonRelatedJobIDs(jobIds);
        if (nonRelatedJobIds == null)
        {
            return;
        }

        foreach (var jobId in nonRelatedJobIds)
        {
            var existingRow = assetRows.FirstOrDefault(row => row.JobId == jobId);
            if (existingRow != null)
            {
                existingRow.IsChecked = isChecked;
                continue;
            }

            var job = JobDirtyManager.GetJobByID(jobId);
            if (job != null)
            {
                assetRows.Add(BuildConfigurationAssetRow.CreateJob(job, isChecked));
            }
        }
    }

    private void setAssetRowsChecked(FileOperationOriginalType originalType, bool isChecked)
    {
        // Job id 0 marks the fixed rows, so they are left out; each job row's type is looked up in
        // the manager.
        foreach (var row in assetRows.Where(row => row.JobId != 0))
        {
            if (JobDirtyManager.GetJobOriginalType(row.JobId) == originalType)
            {
                row.IsChecked = isChecked;
            }
        }
    }

    private void setFixedAssetRowChecked(BuildConfigurationAssetRowType type, bool isChecked)
    {
        var row = assetRows.FirstOrDefault(item => item.Type == type);
        if (row != null)
        {
            row.IsChecked = isChecked;
        }
    }

    /// <summary>
    /// Copies the selections into BuildParameters before persisting dirty states, and sets the flag
    /// before closing so the close callbacks do not cancel afterwards.
    /// </summary>
    private async Task StartBuildAsync()
    {
        if (!canStart || BuildParameters == null)
        {
            return;
        }

        BuildParameters.PageIDs = PageDirtyManager.AllPageIDsToBuild;
        BuildParameters.JobsToCopy = JobDirtyManager.AllJobsToCopy;

        PageDirtyManager.ReflectDirtyStatesToDB();
        JobDirtyManager.ReflectDirtyStatesToDB();

        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(new BuildConfigurationComponentResult
        {
            BuildParameters = BuildParameters
        }));
    }

    private async Task CloseAsync()
    {
        didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync();
    }

    /// <summary>
    /// Runs when the popup closes by any path; it cancels only if neither Start nor Close has
    /// already run.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
        {
            await CloseAsync();
        }
    }

    /// <summary>
    /// Releases the job manager and cancels the modal if the component goes away while the dialog
    /// is still open.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        disposeJobManager();

        if (!didOkOrCancel)
        {
            await CloseAsync();
        }
    }

    /// <summary>
    /// Setting the field to null makes repeated calls do nothing, and makes JobDirtyManager throw
    /// if used afterwards.
    /// </summary>
    private void disposeJobManager()
    {
        if (jobDirtyManager != null)
        {
            jobDirtyManager.Dispose();
            jobDirtyManager = null;
        }
    }
}
