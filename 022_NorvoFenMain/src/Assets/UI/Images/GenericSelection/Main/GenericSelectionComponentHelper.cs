/*
 * Opens the generic image selection modal and turns the first chosen item into a WebImageAsset of
 * the current project. QuickImportImageNew builds single-select parameters that start in the
 * last-used folder, then shows the modal through the Intelli wrapper, which maps a cancelled modal
 * to null. coreImportImageAssetNew then either looks up an existing asset by object ID or imports
 * the file as a new asset while a progress indicator is shown. After the import, the chosen file's
 * folder is saved so the next call starts there. RunWithLoadingPanelAsync lets a caller pass its
 * own progress routine in place of the global loading panel.
 */
using System;
using System.Threading.Tasks;
using Blazored.Modal;
using Blazored.Modal.Services;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;

namespace NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;

#nullable enable

public static class GenericSelectionComponentHelper
{
    public static async Task<NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.WebImageAsset?> QuickImportImageNew(
        this IModalService modal,
        bool allowAssetOidReturnValue = true,
        NorvoFen.RuntimeBusinessLogic.Webbing.Assets.WebAssetCategory? importIntoCategory = null,
        Func<string, Func<Task>, Task>? runWithLocalProgressAsync = null)
    {
        // Falls back to the user's Documents folder when no path has been saved; a null result
        // becomes an empty InitialFolderPath below.
        string? savedFolderPath = (string?)PersistanceHelper.RestoreValue("QuickImportImage-LastFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));

        // AllowSvg follows the current layout's configuration and is false when GetLayout returns
        // null.
        var initializationParameters = new GenericImageSelectionParameters
        {
            InitialFolderPath = savedFolderPath ?? string.Empty,

            AutoImportAsNewAssets = true,

            AllowAssetOidReturnValue = allowAssetOidReturnValue,

            MultiSelect = false,

            AllowSvg = MainHost.Instance.Project.GetLayout(false)?.Configuration.AllowSvg ?? false
        };
        var filesToImport = await modal.ShowAssetManagementImagesGenericSelectionComponentComponentIntelli(initializationParameters);

        // A cancelled modal gives a null result, and that case and an empty or null Results array
        // both return null. Otherwise only Results[0] is used.
        if (!(filesToImport?.Result.Results?.Length > 0))
        {
            return null;
        }

        var webProject = MainHost.Instance.Project;

        // Without an explicit category, the project's auto-imported image category is used.
        var categoryToImportInto = importIntoCategory ?? webProject.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);

        var imageAsset = await coreImportImageAssetNew(categoryToImportInto, webProject, filesToImport.Result.Results[0], runWithLocalProgressAsync);

        // Runs after the import; a null SelectedFilePath saves a null folder path.
        PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", filesToImport.Result.Results[0].SelectedFilePath?.DirectoryName);

        return imageAsset;
    }

    private static async Task<NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.WebImageAsset?> coreImportImageAssetNew(
        WebAssetCategory categoryToImportInto,
        WebProject webProject,
        GenericImageSelectionResultItem fileToImport,
        Func<string, Func<Task>, Task>? runWithLocalProgressAsync)
    {
        // An empty object ID means the user picked a file, which is imported as a new asset.
        // Otherwise the existing asset is returned directly, with no loading panel.
        if (string.IsNullOrEmpty(fileToImport.SelectedImageAssetObjectID))
        {
            // Set inside the delegate, because the delegate only returns a Task and cannot hand
            // back the asset.
            WebImageAsset? resultToReturn = null;

            await RunWithLoadingPanelAsync("Downloade Bilder…", () =>
            {
                // Places the new asset after the category's last one; for example, a highest
                // position of 7 gives 8.
                var defaultPositionInAssetManager = categoryToImportInto.HighestAssetOrderPosition + 1;

                WebImageAsset newImageAsset = new WebImageAsset(webProject)
                {
                    CategoryID = categoryToImportInto.ID,
                    OrderPosition = defaultPositionInAssetManager,
                    Compression = webProject.SettingsImages.DefaultCompression
                };

                resultToReturn = newImageAsset;

                // Imports are converted to JPEG with the width capped at the project's
                // MaxOriginalImageWidth; the height is left uncapped.
                var importSettings = new WebImageImportFormat
                {
                    DstType = ImageImportDestinationFormat.Jpeg,
                    SetMaxWidth = true,
                    SetMaxHeight = false,
                    MaxWidth = webProject.SettingsImages.MaxOriginalImageWidth
                };

                // Uses the suggested name when present and otherwise the selected file's own name.
                var newFileName = fileToImport.SuggestedFileName;
                if (string.IsNullOrEmpty(newFileName))
                {
                    newFileName = fileToImport.SelectedFilePath?.Name;
                }

                WebImageAssetImportController.SafeImport(StoreInformation.All, newImageAsset, fileToImport.SelectedFilePath, newFileName, importSettings);

                // The import work here is synchronous, so the delegate returns an already
                // completed task.
                return Task.CompletedTask;
            }, runWithLocalProgressAsync);

            return resultToReturn;
        }

        return webProject.AssetManager.GetImageAssetByObjectID(fileToImport.SelectedImageAssetObjectID);
    }

    private static async Task RunWithLoadingPanelAsync(string text, Func<Task> action, Func<string, Func<Task>, Task>? runWithLocalProgressAsync)
    {
        // A caller-supplied routine gets both the text and the action, and the global loading
        // panel is not shown.
        if (runWithLocalProgressAsync != null)
        {
            await runWithLocalProgressAsync(text, action);
            return;
        }

        await LoadingPanelShowHideGuard.Show(text);

        // Yields once after showing the panel so the UI can render it before the action runs.
        await Task.Yield();

        try
        {
            await action();
        }
        finally
        {
            // Runs even when the action throws, so the panel is always hidden again.
            await LoadingPanelShowHideGuard.Hide();
        }
    }    

    #region CallModals

    public static async Task<GenericSelectionComponentResult?> ShowAssetManagementImagesGenericSelectionComponentComponentIntelli(
        this IModalService modal,
        GenericImageSelectionParameters initializationParameters)
    {       
        // Completes only once the modal has closed.
        var modalResult = await modal.ShowAssetManagementImagesGenericSelectionComponentComponent(initializationParameters);

        if (modalResult.Cancelled)
        {
            return null;
        }

        // A modal that was not cancelled must carry a GenericSelectionComponentResult as its data.
        var returnValue = modalResult.GetData<GenericSelectionComponentResult>();

        return returnValue;
    }
              
    private static async Task<ModalResult> ShowAssetManagementImagesGenericSelectionComponentComponent(this IModalService modal, GenericImageSelectionParameters? initializationParameters)
    {
        var modalResult = await ModalRefCountGuard.GuardCallAsync(
            async () =>
            {
                ModalOptions options = new ModalOptions()
                {
                    UseCustomLayout = true
                };

                var parameters = new ModalParameters();
                // The key is taken with nameof so it matches the component's
                // InitializationParameters property.
                parameters.Add(nameof(GenericSelectionComponent.InitializationParameters), initializationParameters);

                await Task.Yield();

                // Waits 250 ms before showing the modal.
                await Task.Delay(250);

                var modalReference = modal.Show<GenericSelectionComponent>(string.Empty, parameters, options);
                // Awaits until the user closes the modal; the ModalResult is then returned through
                // GuardCallAsync.
                var result = await modalReference.Result;

                return result;
            });

        return modalResult;
    }

    #endregion
}
