/*
 * Drives a modal dialog that exports a web project's branch content to a chosen folder, either as
 * a single file or not, with an optional list image. On the first parameter set it restores the
 * folder, name, single-file flag and image path from persisted values, and the user can change
 * them through Windows Forms folder and file dialogs. StartExportAsync persists the inputs, runs
 * the export on a background thread, opens the destination in the shell and closes the modal with
 * a result. Cancel, closing or disposal without a result also persists the inputs and cancels the
 * modal. The loaded Image belongs to the component and is disposed when it is replaced or cleared,
 * or on disposal if no export is running.
 */
using System.Drawing;
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using NorvoFen.BaseImaging;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Webbing.BranchesContentImportExport.Branches;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using ZetaShortPaths;
using System;
using System.IO;
using System.Windows.Forms;

namespace NorvoFen.Main.Developer.ExportBranch;

public sealed partial class ExportBranchComponent : RalvenorComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Keys for the persisted values that OnParametersSet restores and savePersistence writes.
    /// </summary>
    private const string FolderPathStorageKey = "ExportContentFolderPath";
    private const string BranchNameStorageKey = "ExportContentBranchName";
    private const string SingleFileStorageKey = "ExportContentSingleFile";
    private const string ImageFilePathStorageKey = "ExportContentImageFilePath";

    /// <summary>
    /// Set once the modal has been closed by a successful export or by cancel, so OnPopupClosed and
    /// DisposeAsync do not cancel it a second time.
    /// </summary>
    private bool didOkOrCancel;
    /// <summary>
    /// True while an export runs; it blocks a second start and cancel, and it stops DisposeAsync
    /// from disposing the image the export is still using.
    /// </summary>
    private bool isExporting;
    private bool initiallyFilled;
    /// <summary>
    /// The loaded image, its source file, which is what gets persisted, and a data URI used for the
    /// preview.
    /// </summary>
    private Image selectedImage;
    private FileInfo selectedImageFilePath;
    private string previewImageSrc;

    [Parameter]
    public WebProject WebProject { get; set; }

    [CascadingParameter]
    private BlazoredModalInstance BlazoredModal { get; set; }

    private ExportBranchComponentModel Model { get; } = new();

    private bool HasImage => selectedImage is not null;

    /// <summary>
    /// The folder is checked after trimming, so "  C:\out " passes if C:\out exists, and the name
    /// only has to be non-blank.
    /// </summary>
    private bool CanExport =>
        !isExporting &&
        !string.IsNullOrWhiteSpace(Model.FolderPath) &&
        Directory.Exists(Model.FolderPath.Trim()) &&
        !string.IsNullOrWhiteSpace(Model.Name);

    protected override void OnParametersSet()
    {
        base.OnParametersSet();

        // Parameters can be set many times, so the restore runs only once and later sets do not
        // overwrite the user's edits.
        if (initiallyFilled)
        {
            return;
        }

        initiallyFilled = true;
        // A missing or non-string value becomes empty, and a missing flag keeps the model default
        // of true.
        Model.FolderPath = PersistanceHelper.RestoreValue(FolderPathStorageKey) as string ?? string.Empty;
        Model.Name = PersistanceHelper.RestoreValue(BranchNameStorageKey) as string ?? string.Empty;
        Model.ExportAsSingleFile = ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(SingleFileStorageKey), Model.ExportAsSingleFile);

        string imageFilePath = PersistanceHelper.RestoreValue(ImageFilePathStorageKey) as string;
        // A restored image is loaded only if its file still exists, and a load failure clears the
        // image without telling the user.
        if (!string.IsNullOrWhiteSpace(imageFilePath))
        {
            FileInfo imageFileInfo = new FileInfo(imageFilePath);
            if (imageFileInfo.Exists)
            {
                tryLoadImage(imageFileInfo);
            }
        }
    }

    private void UseDefaultFolder()
    {
        // Falls back to an empty path when the host or its global branches folder is null.
        Model.FolderPath = ((IGlobalFolderEnvironment)MainHost.Instance)?.FolderStorageManager.GlobalBranchesFolder?.FullName ?? string.Empty;
    }

    private void SelectFolder()
    {
        using FolderBrowserDialog dialog = new FolderBrowserDialog();
        dialog.SelectedPath = Model.FolderPath.Trim();
        dialog.ShowNewFolderButton = false;
        dialog.Description = Resources.SelectFolderToStoreTheBranch;

        // If the dialog is cancelled, the folder path stays unchanged.
        if (dialog.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK)
        {
            return;
        }

        Model.FolderPath = dialog.SelectedPath;
    }

    private void SelectImage()
    {
        FileInfo filePath = browseForImageFile();
        // Does nothing when no file is picked or it no longer exists; unlike tryLoadImage, load
        // errors here are reported to the user.
        if (filePath is null || !ZspSafeFileOperations.SafeFileExists(filePath.FullName))
        {
            return;
        }

        try
        {
            loadImage(filePath);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private static FileInfo browseForImageFile()
    {
        using OpenFileDialog dialog = new OpenFileDialog();
        // The extension list matches the extensions that getImageMimeType maps to image types.
        dialog.Filter = Resources.Str_UIPageItems_ImageFiles + "|*.bmp;*.jpg;*.jpeg;*.jpe;*.png;*.gif";
        dialog.FilterIndex = 0;
        // The starting folder is read from a fixed key, defaulting to My Pictures, and is updated
        // to the chosen file's folder after a successful pick.
        dialog.InitialDirectory = (string)PersistanceHelper.RestoreValue("PageItemStyleEditForm.InitialDirectory.False", Environment.GetFolderPath(Environment.SpecialFolder.MyPictures));

        if (dialog.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK)
        {
            return null;
        }

        PersistanceHelper.SaveValue("PageItemStyleEditForm.InitialDirectory.False", ZspPathHelper.GetDirectoryPathNameFromFilePath(dialog.FileName));
        return new FileInfo(dialog.FileName);
    }

    private void ClearImage()
    {
        clearImage();
    }

    private async Task StartExportAsync()
    {
        if (!CanExport)
        {
            return;
        }

        // The flag is set and a re-render requested before any await, so the UI shows the busy
        // state and CanExport refuses to start again.
        isExporting = true;
        await InvokeAsync(StateHasChanged);

        // Inputs are trimmed here, and a null WebProject falls back to the host's current project.
        // ListImage is the same Image instance the component holds.
        BranchContentExportInformation information = new BranchContentExportInformation
        {
            WebProject = WebProject ?? MainHost.Instance.Project,
            DestinationRootFolderPath = new DirectoryInfo(Model.FolderPath.Trim()),
            Name = Model.Name.Trim(),
            ListImage = selectedImage,
            ExportAsSingleFile = Model.ExportAsSingleFile
        };
        try
        {
            // Saved before exporting, so the inputs are kept even if the export fails.
            savePersistence();

            // The export runs on a thread-pool thread, and ApplyCulture is called on that thread
            // before it.
            await Task.Run(() =>
            {
                MainHost.Instance.ApplyCulture();
                BranchContentExportController.Export(information);
            });

            openExportDestination(information);

            isExporting = false;
            // Set before CloseAsync so the close does not lead to a cancel through OnPopupClosed
            // or DisposeAsync.
            didOkOrCancel = true;
            await BlazoredModal.CloseAsync(ModalResult.Ok(new ExportBranchComponentResult
            {
                DestinationFilePath = information.GetDestinationFilePathIntelligent()?.FullName,
                ExportAsSingleFile = information.ExportAsSingleFile
            }));
        }
        catch (Exception ex)
        {
            // On failure the dialog stays open with the flag cleared, so the user can correct the
            // inputs and try again.
            isExporting = false;
            MainHost.Instance.NotifyAboutException(ex);
            await InvokeAsync(StateHasChanged);
        }
    }

    private static void openExportDestination(BranchContentExportInformation information)
    {
        // A single-file export selects the file in Explorer; otherwise the containing folder is
        // opened, or an empty string is passed when no destination is known.
        if (information.ExportAsSingleFile)
        {
            ShellExecuteHelper.OpenExplorerAndSelectFile(information.GetDestinationFilePathIntelligent());
            return;
        }

        MainHost.Instance.ShellExecute(information.GetDestinationFilePathIntelligent()?.Directory?.FullName ?? string.Empty);
    }

    private void tryLoadImage(FileInfo filePath)
    {
        try
        {
            loadImage(filePath);
        }
        catch
        {
            clearImage();
        }
    }

    private void loadImage(FileInfo filePath)
    {
        // The new image is loaded with the project's color-profile setting and the preview is
        // built before the old selection is cleared, so a failure keeps the old selection.
        // newImage is set to null after the handover so the finally block disposes only an image
        // that was never taken over.
        WebProject @project = WebProject ?? MainHost.Instance.Project;
        Image newImage = null;

        try
        {
            ZetaImagingLoaderSaver loader = new ZetaImagingLoaderSaver();
            newImage = loader.LoadImage(filePath, @project.SettingsImages.LoadImagesWithColorProfile, (SvgHelperRenderInformation)null);

            string newPreviewImageSrc = createPreviewImageSrc(filePath);
            clearImage();
            selectedImage = newImage;
            selectedImageFilePath = filePath;
            previewImageSrc = newPreviewImageSrc;
            newImage = null;
        }
        finally
        {
            newImage?.Dispose();
        }
    }

    private static string createPreviewImageSrc(FileInfo filePath)
    {
        byte[] bytes = File.ReadAllBytes(filePath.FullName);
        // The whole file is read again and embedded, so a .png becomes
        // "data:image/png;base64,...".
        return $"data:{getImageMimeType(filePath)};base64,{Convert.ToBase64String(bytes)}";
    }

    private static string getImageMimeType(FileInfo filePath)
    {
        // The extension is lower-cased first, so ".JPG" maps to image/jpeg, and any other
        // extension maps to application/octet-stream.
        return filePath.Extension.ToLowerInvariant() switch
        {
            ".bmp" => "image/bmp",
            ".gif" => "image/gif",
            ".jpg" or ".jpeg" or ".jpe" => "image/jpeg",
            ".png" => "image/png",
            _ => "application/octet-stream"
        };
    }

    private void savePersistence()
    {
        PersistanceHelper.SaveValue(FolderPathStorageKey, Model.FolderPath.Trim());
        // With no image an empty string is stored, which OnParametersSet treats as no image.
        PersistanceHelper.SaveValue(ImageFilePathStorageKey, selectedImageFilePath?.FullName ?? string.Empty);
        PersistanceHelper.SaveValue(BranchNameStorageKey, Model.Name.Trim());
        PersistanceHelper.SaveValue(SingleFileStorageKey, Model.ExportAsSingleFile);
    }

    private void clearImage()
    {
        selectedImage?.Dispose();
        selectedImage = null;
        selectedImageFilePath = null;
        previewImageSrc = null;
    }

    private async Task HidePopupCancel()
    {
        // Cancel is ignored while an export is running.
        if (isExporting)
        {
            return;
        }

        savePersistence();
        didOkOrCancel = true;

        await BlazoredModal.SafeCancelAsync();
    }

    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel && !isExporting)
        {
            await HidePopupCancel();
        }
    }

    public async ValueTask DisposeAsync()
    {
        // If the component is disposed without being closed, the modal is cancelled first; the
        // image is kept while an export still uses it.
        if (!didOkOrCancel && !isExporting)
        {
            await HidePopupCancel();
        }

        if (!isExporting)
        {
            clearImage();
        }
    }
}
