using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Files.Other.FileSelect;
using NorvoFen.Main.CommonHelper;
using NorvoFen.Main.ListboxForm;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Assets.UI.Files.Other;

/// <summary>
/// Static helpers for opening, browsing for and importing file assets, from both Blazor and
/// WinForms callers.
/// </summary>
public static class AssetManagementFilesComponentUiHelper
{
    /// <summary>
    /// Starts editing asset externally.
    /// </summary>
    /// <param name="item">The item.</param>
    public static void StartEditingAssetExternally(WebFileAsset item)
    {
        // Opens the source file with its associated program only if it still exists on disk;
        // otherwise nothing happens.
        if (item.SourceFilePath.SafeExists())
            MainHost.Instance.ShellExecute(item.SourceFilePath?.FullName);
    }

    /// <summary>
    /// Quickly and without selecting the asset, import a file in the Absolute Root category
    /// </summary>
    /// <param name="parameters">The fine parameters.</param>
    /// <returns>WebFileAsset.</returns>
    public static WebFileAsset QuickImportFile(ImportFilesParameters parameters = null)
    {
        // A missing parameter object means no file-type restriction beyond what the normalizer
        // yields for null.
        parameters ??= new ImportFilesParameters();

        // Shares the "last folder" key with the multi-file import, so either dialog starts where
        // the other left off.
        string initialFolderPath = (string)PersistanceHelper.RestoreValue("QuickImportFile-LastFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
        FileInfo fileInfo = BrowseForFile(initialFolderPath, $"Dateien|{FileTypesNormalizationHelper.Normalize(parameters.AllowedFileTypes)}");
        if (fileInfo == null)
            return null;

        var project = MainHost.Instance.Project;
        var newFreshAsset = new WebFileAsset(project);
        // Always imports into the first root category; a project with no root categories would
        // throw here.
        WebFileAssetImportController.PerformFileOperation_Import(newFreshAsset, fileInfo, project.AssetManager.GetRootAssetCategories()[0]);
        // Stores only after the import operation has filled the asset.
        newFreshAsset.Store();

        // The folder is remembered only after a successful import, so a cancelled dialog keeps the
        // previous location.
        PersistanceHelper.SaveValue("QuickImportFile-LastFolderPath", fileInfo.DirectoryName);

        return newFreshAsset;
    }

    /// <summary>
    /// Opens a modal openfiledialog, lets the user pick a file, and remembers it
    /// </summary>
    /// <param name="initialFolderPath">The initial folder path.</param>
    /// <param name="filter">The filter.</param>
    /// <returns>FileInfo.</returns>
    public static FileInfo BrowseForFile(string initialFolderPath, string filter = null)
    {
        var owner = MainHost.GetIntelligentActiveForm();

        FileInfo fileInfo = null;
        // The dialog must run on the UI thread with the active form as owner; the result is passed
        // out through the captured local.
        FormHelper.InvokeOnUiThread(owner, InvokeMode.InvokeOrError, () =>
        {
            using var d = new OpenFileDialog();
            d.Filter = string.IsNullOrWhiteSpace(filter)
                ? $"{Resources.Str_FilterAllFiles}|*.*"
                : filter;
            d.FilterIndex = 0;
            d.InitialDirectory = initialFolderPath;
            d.CheckFileExists = true;
            d.Multiselect = false;
            if (d.ShowDialog(owner) == DialogResult.OK)
            {
                // An empty file name from an OK result is treated the same as a cancel.
                fileInfo = string.IsNullOrEmpty(d.FileName)
                    ? null
                    : new FileInfo(d.FileName);
            }
            else
            {
                fileInfo = null;
            }
        });
        return fileInfo;
    }

    /// <summary>
    /// Selects files intelligent. Uses the new Blazored Wizards internally instead of the legacy modal dialog manager (which has problems)
    /// </summary>
    /// <param name="modal">The modal.</param>
    /// <param name="parameters">The parameters.</param>
    /// <returns>SelectFilesBlazorResult.</returns>
    public static async Task<SelectFilesBlazorResult> SelectFilesIntelli(this IModalService modal, SelectFilesBlazorParameters parameters)
    {
        // Preselects the current asset when it has an object ID; otherwise the picker opens with
        // nothing selected.
        var result = await FileSelect.SelectFileComponentHelper.ShowSelectFileComponentIntelli(modal, parameters.SelectedAsset?.ObjectID is { } selectedOid ? [selectedOid] : Array.Empty<string>(), parameters.SelectionMode, parameters.EnableNoneButton, parameters.AllowedFileTypes);
        // Null is returned both for a closed picker and for a cancel, so callers cannot tell them
        // apart.
        if (result == null || !result.WasClosedWithOK)
            return null;

        // IDs whose asset can no longer be resolved are dropped silently, so Files may be shorter
        // than the selection or empty.
        var selFiles = (result.FileOids ?? Array.Empty<string>())
                             .Select(oid => MainHost.Instance.Project.AssetManager.GetFileAssetByObjectIDLazy(oid))
                             .Where(asset => asset != null)
                             .Select(asset => asset)
                             .ToArray();

        return new SelectFilesBlazorResult { Files = selFiles };
    }

    /// <summary>
    /// Selects files from win forms intelli.
    /// </summary>
    /// <param name="parameters">The parameters.</param>
    /// <param name="description">The description.</param>
    /// <returns>SelectFilesBlazorResult.</returns>
    public static async Task<SelectFilesBlazorResult> SelectFilesFromWinFormsIntelli(SelectFilesBlazorParameters parameters, string description = "Datei auswählen.")
    {
        // Without a main form there is no Blazor host to show the picker, so the call returns
        // null.
        var mainForm = MainHost.Instance.ApplicationContext?.MainForm;
        if (mainForm is null)
            return null;

        SelectFilesBlazorResult result = null;

        var context = mainForm.Context;
        // The picker is opened by the Blazor side; result is set inside the action and read after
        // the message completes.
        await context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new AsyncActionMessageFromWinFormsModel()
        {
            Description = description,
            Action = async main =>
            {
                result = await SelectFilesIntelli(main.Modal, parameters);
            }
        });

        return result;
    }

    /// <summary>
    /// Imports one file. Yields a balanced shortpath.
    /// </summary>
    /// <param name="sourceFilePath">The source file path.</param>
    /// <param name="destinationAssetCategory">The destination asset category.</param>
    /// <returns>WebFileAsset.</returns>
    internal static WebFileAsset ImportOneFile(FileInfo sourceFilePath, WebAssetCategory destinationAssetCategory)
    {
        var newFresh = new WebFileAsset(MainHost.Instance.Project);

        // import the file into the new project file asset - and thereby create a balanced shortpath
        WebFileAssetImportController.PerformFileOperation_Import(newFresh, sourceFilePath, destinationAssetCategory);
        newFresh.Store();

        return newFresh;
    }

    /// <summary>
    /// Show a file opening dialog, and then adds the file to the project using the legacy system to make sure all checks are done. This is slower than calling <see cref="ImportOneFile"/> directly. Yields a balanced shortpath.
    /// </summary>
    /// <param name="destinationAssetCategory">The destination asset category.</param>
    /// <param name="window">The window.</param>
    /// <param name="runWithLocalProgressAsync">If a progress dialog should be set locally to that window (instead of covering the entire main window)</param>
    /// <returns>Task&lt;DialogResult&gt;.</returns>
    public static async Task<DialogResult> ShowFileImportDialogIntelligent(WebAssetCategory destinationAssetCategory, Control window, Func<string, Func<Task>, Task> runWithLocalProgressAsync = null)
        => await doSimpleImport(destinationAssetCategory, window, runWithLocalProgressAsync);

    private static IList<FileInfo> browseForFiles(IWin32Window window, string initialFolderPath)
    {
        using var d = new OpenFileDialog();
        d.Filter = $"{Resources.Str_FilterAllFiles}|*.*";
        d.FilterIndex = 0;
        d.InitialDirectory = initialFolderPath;
        d.CheckFileExists = true;
        d.Multiselect = true;
        if (d.ShowDialog(window) == DialogResult.OK)
        {
            var fis = d.FileNames.Where(fileInfo => !string.IsNullOrEmpty(fileInfo)).Select(fileInfo => new FileInfo(fileInfo)).ToList();
            // Ordinal sort gives a stable import order, independent of the order the dialog
            // returns the names in.
            fis.Sort((x, y) => string.CompareOrdinal(x.FullName, y.FullName));
            // Returns null instead of an empty list so callers only need a null check for "nothing
            // to import".
            return fis.Count > 0
                ? fis.ToArray()
                : null;
        }

        return null;
    }

    private static async Task<DialogResult> doSimpleImport(WebAssetCategory destinationAssetCategory, Control window, Func<string, Func<Task>, Task> runWithLocalProgressAsync)
    {
        string initialFolderPath = (string)PersistanceHelper.RestoreValue("QuickImportFile-LastFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
        // In UI test mode, a file list from the command line or environment replaces the
        // interactive dialog.
        var fis = TryGetUiTestImportFiles() ?? browseForFiles(window, initialFolderPath);
        if (fis == null)
            return DialogResult.Cancel;

        // Files are imported one after another; an exception stops the loop, leaving earlier files
        // imported.
        await RunWithLoadingPanelAsync("Importieren…", () =>
        {
            foreach (var fi in fis)
            {
                ImportOneFile(fi, destinationAssetCategory);
            }
            return Task.CompletedTask;
        }, runWithLocalProgressAsync);
        
        // Uses the first file's folder; after the ordinal sort that is the alphabetically first
        // path.
        PersistanceHelper.SaveValue("QuickImportFile-LastFolderPath", fis[0]?.DirectoryName);
        return DialogResult.OK;
    }

    /// <summary>
    /// Runs the with loading panel asynchronous.
    /// </summary>
    /// <param name="text">The text.</param>
    /// <param name="action">The action.</param>
    /// <param name="runWithLocalProgressAsync">The run with local progress asynchronous.</param>
    /// <returns>Task.</returns>
    private static async Task RunWithLoadingPanelAsync(string text, Func<Task> action, Func<string, Func<Task>, Task> runWithLocalProgressAsync)
    {
        // A caller-supplied runner shows progress locally for its window, instead of the loading
        // panel over the whole main window.
        if (runWithLocalProgressAsync is not null)
        {
            await runWithLocalProgressAsync(text, action);
            return;
        }

        await LoadingPanelShowHideGuard.Show(text);
        // Yields so the panel can be shown before the synchronous import work starts.
        await Task.Yield();
        try
        {
            await action();
        }
        finally
        {
            // Hidden in finally so a failed import does not leave the main window blocked.
            await LoadingPanelShowHideGuard.Hide();
        }
    }

    private static IList<FileInfo> TryGetUiTestImportFiles()
    {
        if (!ProducerCommandLineInfo.Current.WantUiTestMode)
            return null;

        // path to a simple .txt file containing absolute file paths (one per line)
        var listFilePath = GetUiTestFileImportListPath();
        if (string.IsNullOrWhiteSpace(listFilePath))
            return null;

        // Surrounding quotes are stripped, as shells may pass them through in quoted paths.
        listFilePath = listFilePath.Trim().Trim('"', '\'');
        if (string.IsNullOrWhiteSpace(listFilePath) || !File.Exists(listFilePath))
            return null;

        // Blank lines and paths that do not exist are skipped instead of failing the test run.
        var paths = File.ReadAllLines(listFilePath)
            .Select(line => line.Trim().Trim('"', '\''))
            .Where(path => !string.IsNullOrWhiteSpace(path) && File.Exists(path))
            .ToArray();

        var fis = paths.Select(path => new FileInfo(path)).ToArray();
        return fis.Length > 0 ? fis : null;
    }

    private static string GetUiTestFileImportListPath()
    {
        // Several spellings of the option are accepted; the first non-blank one wins, then the
        // environment variable is used.
        foreach (var key in new[]
                     {
                         "uitest-file-import-filelist",
                         "uitestfileimportfilelist",
                         "ui-test-file-import-filelist",
                     })
        {
            var value = ProducerCommandLineInfo.Current.GetValue(key);
            if (!string.IsNullOrWhiteSpace(value))
                return value;
        }

        return Environment.GetEnvironmentVariable("ZP_UI_TEST_FILE_IMPORT_FILELIST");
    }
}

/// <summary>
/// Class ImportFilesParameters.
/// </summary>
public sealed class ImportFilesParameters
{
    /// <summary>
    /// Gets the allowed file types.
    /// </summary>
    /// <value>The allowed file types.</value>
    public string AllowedFileTypes { get; init; }
}

/// <summary>
/// New class SelectFilesBlazorParameters. <br/>Used for the new file selection component.
/// </summary>
public sealed class SelectFilesBlazorParameters
{
    /// <summary>
    /// Gets the selection mode.
    /// </summary>
    /// <value>The selection mode.</value>
    public AssetSelectionMode SelectionMode { get; init; }
    /// <summary>
    /// Gets the selected asset.
    /// </summary>
    /// <value>The selected asset.</value>
    public WebFileAsset SelectedAsset { get; init; }
    /// <summary>
    /// Gets a value indicating whether [enable none button].
    /// </summary>
    /// <value><c>true</c> if [enable none button]; otherwise, <c>false</c>.</value>
    public bool EnableNoneButton { get; init; }
    /// <summary>
    /// Gets the allowed file types.
    /// </summary>
    /// <value>The allowed file types.</value>
    public string AllowedFileTypes { get; init; }
}

/// <summary>
/// New class SelectFilesBlazorResult. <br/>Used for the new file selection component.
/// </summary>
public sealed class SelectFilesBlazorResult
{
    /// <summary>
    /// Gets the files.
    /// </summary>
    /// <value>The files.</value>
    public required WebFileAsset[] Files { get; init; }

    /// <summary>
    /// Gets the file (only first from <see cref="Files"/>).
    /// </summary>
    /// <value>The file.</value>
    public WebFileAsset File => Files is { Length: > 0 } ? Files[0] : null;
}
