#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Numerics;
using System.Threading.Tasks;
using System.Drawing;

using Blazored.Modal.Services;

using Microsoft.AspNetCore.Components;

using NorvoFen.Main.Assets.UI.Images.GenericSelection.Main;
using NorvoFen.Main.Assets.UI.Images.GenericSelection.Models;
using NorvoFen.Main.Assets.UI.Images.Other.AskExtendedImportSettings;
using NorvoFen.Main.Assets.UI.Images.Other.Crop;
using NorvoFen.Main.Assets.UI.Images.Other.ImportChangeSize;
using NorvoFen.Main.Assets.UI.Images.Other.ImageSelect;
using NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;

using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Images;

using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

// ReSharper disable once RedundantUsingDirective
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;

using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

using Environment = System.Environment;
using Math = System.Math;

#endregion

namespace NorvoFen.Main.Assets.UI.Images.Other;

/// <summary>
/// Quick import assist that keeps common thread and dialog logic outside the page code.
/// </summary>
public static class AssetManagementImagesComponentUiHelper
{
    #region Asset category import helpers

    /// <summary>
    /// Quickly imports a new image album from a selection and optionally asks for resizing.
    /// </summary>
    /// <param name="modal">The modal service from the calling Razor page.</param>
    /// <param name="canAskResize">Whether the import should offer an optional resize step.</param>
    /// <param name="runWithLocalProgressAsync">Optional local progress runner such as a page-owned loading container.</param>
    /// <returns>The imported album category or <see langword="null" />.</returns>
    public static async Task<WebAssetCategory?> QuickImportAlbum(
        IModalService modal,
        bool canAskResize = true,
        Func<string, Func<Task>, Task>? runWithLocalProgressAsync = null)
    {
        string? exportFolderPath = (string?)PersistanceHelper.RestoreValue("QuickImportImage-LastFolderPath",
                                   Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));

        GenericImageSelectionResultItem[]? fis = TryGetUiTestSelectionItems();
        if (fis == null || fis.Length <= 0)
        {
            fis = await BrowseForFiles(modal, new GenericImageSelectionParameters
            {
                VisibleTabs = GenericImageSelectionTab.Computer | GenericImageSelectionTab.Imported,
                InitialFolderPath = exportFolderPath,
                AutoImportAsNewAssets = false,
                MultiSelect = true,
                AllowAssetOidReturnValue = false,
                AllowSvg = MainHost.Instance.Project.GetLayout()?.Configuration.AllowSvg ?? false
            });
        }


        if (fis is not { Length: > 0 })
        {
            return null;
        }


        Size newSize = Size.Empty;
        Size imageSizes = getImageSizes(fis.Select(fi => fi.SelectedFilePath).Where(fi => fi is not null).Select(fi => fi!));
        if (canAskResize)
        {
            // The resize dialog appears only if the largest width or height is above the first
            // scale size. Otherwise newSize stays empty and the project default limit applies.
            if (imageSizes.Width > ImportImageSizes.ImageScaleSize1.Width ||
                imageSizes.Height > ImportImageSizes.ImageScaleSize1.Height)
            {
                ImportChangeSizeComponentResult? ar = await ImportChangeSizeComponentHelper
                                                           .ShowAssetManagementImportChangeSizeComponentIntelli(modal,
                                                               imageSizes);
                // Closing the resize dialog cancels the whole import before any category is
                // created.
                if (ar is null)
                {
                    return null;
                }

                newSize = ar.ImageSize;
            }
        }


        WebAssetCategory? result = null;

        await RunWithLoadingPanelAsync(Resources.AssetManagementImagesUIHelper_QuickImportAlbum_Importing_images,
            async () =>
            {
                result = await Task.Run(() =>
                {
                    // The work runs on a thread-pool thread, so the culture is applied again there
                    // for resource texts and formatting.
                    MainHost.Instance.ApplyCulture();

                    WebProject webProject = MainHost.Instance.Project;

                    WebAssetCategory categoryToImportInto =
                        new WebAssetCategory(webProject)
                        {
                            UIName = checkGetName(fis[0].SelectedFilePath?.Directory), Type = AssetType.Image
                        };

                    if (string.IsNullOrWhiteSpace(categoryToImportInto.UIName))
                    {
                        categoryToImportInto.UIName = Resources.ImageAlbum;
                    }

                    // The category is stored before the images are imported so that it has an ID
                    // to give to the new assets.
                    categoryToImportInto.Store(StoreInformation.All);

                    foreach (GenericImageSelectionResultItem fileToImport in fis)
                    {
                        importQuickImage(categoryToImportInto, webProject, fileToImport, newSize);
                    }

                    // The first file's folder is saved so that the next selection dialog opens
                    // there. If the path is missing, null is saved.
                    PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath",
                        fis[0].SelectedFilePath?.Directory?.FullName);

                    return categoryToImportInto;
                });
            },
            runWithLocalProgressAsync);

        return result;
    }

    /// <summary>
    /// Quickly imports existing or newly selected images into a selected image album.
    /// </summary>
    /// <param name="modal">The modal service from the calling Razor page.</param>
    /// <param name="importIntoAlbum">The target album category.</param>
    /// <param name="firstTab">The first visible image selection tab.</param>
    /// <param name="visibleTabs">The image selection tabs that may be shown.</param>
    /// <param name="allowAssetOidReturnValue">Whether the result may contain an asset object id.</param>
    /// <param name="runWithLocalProgressAsync">Optional local progress runner such as a page-owned loading container.</param>
    /// <returns>The imported image assets.</returns>
    public static async Task<WebImageAsset[]> QuickImportImagesIntoAlbum(
        IModalService modal,
        WebAssetCategory importIntoAlbum,
        GenericImageSelectionTab firstTab = GenericImageSelectionTab.Computer,
        GenericImageSelectionTab visibleTabs = GenericImageSelectionTab.All,
        bool allowAssetOidReturnValue = true,
        Func<string, Func<Task>, Task>? runWithLocalProgressAsync = null)
    {
        string? exportFolderPath = (string?)PersistanceHelper.RestoreValue("QuickImportImage-LastFolderPath",
                                       Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));

        GenericImageSelectionResultItem[]? fis = TryGetUiTestSelectionItems();
        if (fis == null || fis.Length <= 0)
        {
            fis = await BrowseForFiles(
                modal,
                new GenericImageSelectionParameters
                {
                    InitialFolderPath = exportFolderPath,
                    AutoImportAsNewAssets = false,
                    MultiSelect = true,
                    FirstTab = firstTab,
                    VisibleTabs = visibleTabs,
                    AllowAssetOidReturnValue = allowAssetOidReturnValue,
                    AllowSvg = MainHost.Instance.Project.GetLayout()?.Configuration.AllowSvg ??
                               false
                });
        }

        if (fis is not { Length: > 0 })
        {
            return Array.Empty<WebImageAsset>();
        }


        WebImageAsset[] result = Array.Empty<WebImageAsset>();
        await RunWithLoadingPanelAsync(Resources.AssetManagementImagesUIHelper_QuickImportAlbum_Importing_images,
            async () =>
            {
                result = await Task.Run(() =>
                {
                    MainHost.Instance.ApplyCulture();

                    WebProject webProject = MainHost.Instance.Project;

                    // Existing assets picked in the dialog are returned as they are. New files get
                    // the project default size limit, because Size.Empty is passed. Items that
                    // give null are dropped.
                    WebImageAsset[] newAssets = fis
                                                .Select(file => importQuickImage(importIntoAlbum, webProject, file, Size.Empty))
                                                .Where(asset => asset != null)
                                                .Select(asset => asset!)
                                                .ToArray();

                    PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath",
                        fis[0].SelectedFilePath?.Directory?.FullName);

                    return newAssets;
                });
            },
            runWithLocalProgressAsync);

        return result;
    }

    /// <summary>
    /// Imports a single image or uses a selected image asset and lets the user crop or zoom-crop it to the preferred
    /// size.
    /// </summary>
    /// <param name="modal">The modal service from the calling Razor page.</param>
    /// <param name="maxDimensions">The preferred maximum size.</param>
    /// <param name="allowAssetOidReturnValue">Whether the result may contain an asset object id.</param>
    /// <param name="importIntoCategory">The target category. When omitted, the automatic import category is used.</param>
    /// <returns>The imported or selected image asset.</returns>
    public static async Task<WebImageAsset?> QuickImportImageSized(
        IModalService modal,
        Size maxDimensions,
        bool allowAssetOidReturnValue = true,
        WebAssetCategory? importIntoCategory = null)
    {
        string? exportFolderPath = (string?)PersistanceHelper.RestoreValue("QuickImportImage-LastFolderPath",
                                       Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));

        GenericImageSelectionResultItem[]? files = await BrowseForFiles(modal, new GenericImageSelectionParameters
        {
            InitialFolderPath = exportFolderPath,
            AutoImportAsNewAssets = false,
            AllowAssetOidReturnValue = allowAssetOidReturnValue,
            MultiSelect = false,
            AllowSvg = MainHost.Instance.Project.GetLayout()?.Configuration.AllowSvg ?? false
        });
        if (files is not { Length: > 0 })
        {
            return null;
        }

        GenericImageSelectionResultItem selection = files[0];
        WebProject project = MainHost.Instance.Project;

        // An existing asset that was picked is only used to find a source file for cropping. It is
        // returned unchanged unless the user zoom-crops, which creates a new asset.
        bool hasSelectedImageAssetObjectId = !string.IsNullOrEmpty(selection.SelectedImageAssetObjectID);
        WebImageAsset? selectedImageAsset = hasSelectedImageAssetObjectId
            ? project.AssetManager.GetImageAssetByObjectID(selection.SelectedImageAssetObjectID!)
            : null;

        FileInfo? selectedFilePath = selection.SelectedFilePath;
        if (selectedFilePath is null && selectedImageAsset is not null)
        {
            string? assetFilePath = selectedImageAsset.GetFilePath();
            if (!string.IsNullOrWhiteSpace(assetFilePath))
            {
                selectedFilePath = new FileInfo(assetFilePath);
            }
        }

        // An asset without a file path cannot be cropped, so it is returned as it is. If nothing
        // was found, this is null.
        if (selectedFilePath is null)
        {
            return selectedImageAsset;
        }

        // For an existing asset, a fresh selection item without the object ID is built, so that
        // importQuickImage imports the file instead of returning the old asset.
        GenericImageSelectionResultItem fileToImport = hasSelectedImageAssetObjectId
            ? new GenericImageSelectionResultItem
            {
                SelectedFilePath = selectedFilePath,
                SuggestedFileName = selection.SuggestedFileName
            }
            : selection;

        WebAssetCategory category = importIntoCategory ??
                                    project.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);

        // SVG files, and WebP files that cannot be processed, skip the crop dialog and are
        // imported as they are.
        if (SvgHelper.IsSvgImage(selectedFilePath) ||
            (ProducerImageHelper.IsWebPImageFilePath(selectedFilePath.FullName) &&
             !ProducerImageHelper.CanProcessWebPImageFilePath(selectedFilePath.FullName)))
        {
            WebImageAsset? quickImportedImageAsset =
                selectedImageAsset ?? importQuickImage(category, project, fileToImport, maxDimensions);

            // The last folder is saved only for files taken from disk. The folder of an existing
            // asset's stored file is not saved.
            if (!hasSelectedImageAssetObjectId)
            {
                PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", selectedFilePath.Directory?.FullName);
            }

            return quickImportedImageAsset;
        }

        ImageCropSelectionComponentResult? result =
            await ImageCropSelectionComponentHelper.ShowImageCropSelectionComponentIntelli(modal,
                selectedFilePath.FullName, maxDimensions, false);
        if (result is null)
        {
            return null;
        }

        // When the exact dimensions are kept, the file goes through the normal import capped at
        // maxDimensions, or the picked asset is returned. No crop result is used.
        if (result.ExactDimensions)
        {
            WebImageAsset? quickImportedImageAsset =
                selectedImageAsset ?? importQuickImage(category, project, fileToImport, maxDimensions);

            if (!hasSelectedImageAssetObjectId)
            {
                PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", selectedFilePath.Directory?.FullName);
            }

            return quickImportedImageAsset;
        }

        WebImageAsset? zoomCroppedImageAsset =
            importQuickImageAfterZoomCrop(category, project, result.SourceImageFilePathToImportFrom,
                result.TemporaryImageFilePath, result.TransformationXml);

        if (!hasSelectedImageAssetObjectId)
        {
            PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", selectedFilePath.Directory?.FullName);
        }

        // The temporary crop files are deleted only after the import has read them. A failed
        // import skips this step.
        result.CheckDeleteTemporaryFiles();

        return zoomCroppedImageAsset;
    }

    /// <summary>
    /// Runs <see cref="GenericSelectionComponentHelper.QuickImportImageNew" /> on the WinForms thread.
    /// </summary>
    /// <param name="allowAssetOidReturnValue">Whether the result may contain an asset object id.</param>
    /// <param name="importIntoCategory">The target category. When omitted, the Automatic import category is used.</param>
    /// <param name="description">Optional status text shown by the classic WinForms loading panel.</param>
    /// <returns>The imported or selected image asset.</returns>
    public static async Task<WebImageAsset?> QuickImportImageNewFromWinFormsIntelli(
        bool allowAssetOidReturnValue = true, WebAssetCategory? importIntoCategory = null,
        string description = "Bild importieren.")
    {
        WebImageAsset? result = await RunFromWinForms(description, async main =>
        {
            WebImageAsset? quickImportImageNew = await GenericSelectionComponentHelper.QuickImportImageNew(main.Modal,
                allowAssetOidReturnValue,
                importIntoCategory);
            return quickImportImageNew;
        });
        return result;
    }

    /// <summary>
    /// Runs <see cref="QuickImportAlbum" /> on the WinForms thread.
    /// </summary>
    /// <param name="canAskResize">Whether the import should offer an optional resize step.</param>
    /// <param name="description">Optional status text shown by the classic WinForms loading panel.</param>
    /// <returns>The imported album category.</returns>
    public static async Task<WebAssetCategory?> QuickImportAlbumFromWinFormsIntelli(
        bool canAskResize = true, string description = "Bilderalbum importieren.")
    {
        WebAssetCategory? result = await RunFromWinForms(description, async main =>
        {
            WebAssetCategory? quickImportAlbumFromWinFormsIntelli = await QuickImportAlbum(main.Modal, canAskResize);
            return quickImportAlbumFromWinFormsIntelli;
        });
        return result;
    }

    /// <summary>
    /// Runs <see cref="QuickImportImagesIntoAlbum" /> on the WinForms thread.
    /// </summary>
    /// <param name="importIntoAlbum">The target album category.</param>
    /// <param name="firstTab">The first visible image selection tab.</param>
    /// <param name="visibleTabs">The image selection tabs that may be shown.</param>
    /// <param name="allowAssetOidReturnValue">Whether the result may contain an asset object id.</param>
    /// <param name="description">Optional status text shown by the classic WinForms loading panel.</param>
    /// <returns>The imported image assets.</returns>
    public static async Task<WebImageAsset[]> QuickImportImagesIntoAlbumFromWinFormsIntelli(
        WebAssetCategory importIntoAlbum, GenericImageSelectionTab firstTab = GenericImageSelectionTab.Computer,
        GenericImageSelectionTab visibleTabs = GenericImageSelectionTab.All, bool allowAssetOidReturnValue = true,
        string description = "Bilder importieren.")
    {
        WebImageAsset[]? result = await RunFromWinForms(description, async main =>
        {
            WebImageAsset[]? quickImportImagesIntoAlbum = await QuickImportImagesIntoAlbum(main.Modal,
                importIntoAlbum, firstTab, visibleTabs,
                allowAssetOidReturnValue);
            return quickImportImagesIntoAlbum;
        });
            
        return result ?? Array.Empty<WebImageAsset>();
    }

    /// <summary>
    /// Runs <see cref="FullImportImagesIntoAlbum" /> on the WinForms thread.
    /// </summary>
    public static async Task<ImportResult?> FullImportImagesIntoAlbumFromWinFormsIntelli(
        WebAssetCategory importIntoAlbum, string description = "Bilder importieren.")
    {
        ImportResult? result =
            await RunFromWinForms(description, async main =>
            {
                ImportResult? fullImportImagesIntoAlbum =
                    await FullImportImagesIntoAlbum(main.Modal, importIntoAlbum);
                return fullImportImagesIntoAlbum;
            });

        return result;
    }

    /// <summary>
    /// Shows the actual image selection on the WinForms thread and returns the user-facing model for Razor-Library
    /// pages.
    /// </summary>
    public static async Task<GenericImageSelectionResultItem[]?> BrowseForFilesFromWinFormsIntelli(
        GenericImageSelectionParameters parameters, string description = "Bilder auswählen.")
    {
        GenericImageSelectionResultItem[]? result =
            await RunFromWinForms(description, async main =>
            {
                GenericImageSelectionResultItem[]? browseForFiles =
                    await BrowseForFiles(main.Modal, parameters);
                return browseForFiles;
            });

        return result;
    }

    /// <summary>
    /// Imports an image through a crop dialog on the WinForms thread and respects the same crop or zoom-crop behavior as
    /// the central Razor Library helper.
    /// </summary>
    /// <param name="maxDimensions">The preferred maximum size.</param>
    /// <param name="allowAssetOidReturnValue">Whether the result may contain an asset object id.</param>
    /// <param name="description">Optional status text shown by the classic WinForms loading panel.</param>
    /// <returns>The imported or selected image asset.</returns>
    public static async Task<WebImageAsset?> QuickImportImageSizedFromWinFormsIntelli(
        Size maxDimensions, bool allowAssetOidReturnValue = true, string description = "Bild importieren.")
    {
        string? exportFolderPath = (string?)PersistanceHelper.RestoreValue("QuickImportImage-LastFolderPath",
                                       Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));

        GenericImageSelectionResultItem[]? files = await BrowseForFilesFromWinFormsIntelli(
            new GenericImageSelectionParameters
            {
                InitialFolderPath = exportFolderPath,
                AutoImportAsNewAssets = false,
                AllowAssetOidReturnValue = allowAssetOidReturnValue,
                MultiSelect = false,
                AllowSvg = MainHost.Instance.Project.GetLayout()?.Configuration.AllowSvg ?? false
            }, description);
        // Unlike QuickImportImageSized, this path needs a file path. A picked asset without a file
        // returns null. The import always goes into the automatic import category.
        if (files is not { Length: > 0 } || files[0].SelectedFilePath is null)
        {
            return null;
        }

        if (SvgHelper.IsSvgImage(files[0].SelectedFilePath!) ||
            (ProducerImageHelper.IsWebPImageFilePath(files[0].SelectedFilePath!.FullName) &&
             !ProducerImageHelper.CanProcessWebPImageFilePath(files[0].SelectedFilePath!.FullName)))
        {
            WebProject project = MainHost.Instance.Project;
            WebAssetCategory category = project.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);
            WebImageAsset? quickImportedImageAsset = importQuickImage(category, project, files[0], maxDimensions);

            PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", files[0].SelectedFilePath?.Directory?.FullName);

            return quickImportedImageAsset;
        }

        ImageCropSelectionComponentResult? imageCropSelectionComponentResult =
            await ImageCropSelectionComponentHelper.ShowImageCropSelectionComponentFromWinFormsIntelli(
                files[0].SelectedFilePath!.FullName, maxDimensions, description: description);
        if (imageCropSelectionComponentResult is null)
        {
            return null;
        }

        if (imageCropSelectionComponentResult.ExactDimensions)
        {
            WebProject project = MainHost.Instance.Project;
            WebAssetCategory category = project.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);
            WebImageAsset? quickImportedImageAsset = importQuickImage(category, project, files[0], maxDimensions);

            PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", files[0].SelectedFilePath?.Directory?.FullName);

            return quickImportedImageAsset;
        }

        WebProject webProject = MainHost.Instance.Project;
        WebAssetCategory webAssetCategory = webProject.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);
        WebImageAsset? webImageAsset = importQuickImageAfterZoomCrop(webAssetCategory,
            webProject,
            imageCropSelectionComponentResult.SourceImageFilePathToImportFrom,
            imageCropSelectionComponentResult.TemporaryImageFilePath,
            imageCropSelectionComponentResult.TransformationXml);

        PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", files[0].SelectedFilePath?.Directory?.FullName);

        imageCropSelectionComponentResult.CheckDeleteTemporaryFiles();

        return webImageAsset;
    }

    /// <summary>
    /// Deletes image assets through the central WinForms-backed Razor Library flow.
    /// </summary>
    public static async Task<ImageAssetDeleteController.DeleteResultInformation?>
        DeleteImagesFromWinFormsIntelli(WebImageAssetCollection imageAssetsToDelete,
            int[]? ignoredRefererArticleIDs = null,
            int[]? ignoredRefererShopArticleIDs = null,
            string description = "Bilder löschen.")
    {
        MainShellForm? mainForm = MainHost.Instance.ApplicationContext?.MainForm;
        // Without a main form there is nowhere to run the delete, so null is returned and nothing
        // is deleted.
        if (mainForm is null)
        {
            return null;
        }

        ImageAssetDeleteController.DeleteResultInformation? result = await RunFromWinForms(description,
            async main =>
            {
                ImageAssetDeleteController.DeleteResultInformation? delete =
                    await ImageAssetDeleteController.Delete(main, mainForm.Context,
                        imageAssetsToDelete, ignoredRefererArticleIDs, ignoredRefererShopArticleIDs);
                return delete;
            });

        return result;
    }

    /// <summary>
    /// Runs an asynchronous action on the WinForms thread and waits for its result.
    /// </summary>
    private static async Task<T?> RunFromWinForms<T>(string description, Func<MainIndex, Task<T?>> action)
    {
        MainShellForm? mainForm = MainHost.Instance.ApplicationContext?.MainForm;
        if (mainForm is null)
        {
            return default;
        }

        T? result = default;
        // The action runs inside the main form's handler, and the result is captured through a
        // closure. After the await, result holds whatever the action set, or default if the
        // handler never ran it.
        await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new
            AsyncActionMessageFromWinFormsModel
            {
                Description = description,
                Action = async main => { result = await action(main); }
            });

        return result;
    }

    /// <summary>
    /// Reads UI test selection items from the documented UI-test command line.
    /// </summary>
    private static GenericImageSelectionResultItem[]? TryGetUiTestSelectionItems()
    {
        if (!ProducerCommandLineInfo.Current.WantUiTestMode)
        {
            return null;
        }

        string? filePath = getUiTestFileListPath();
        if (string.IsNullOrWhiteSpace(filePath))
        {
            return null;
        }

        string cleanFilePath = filePath.Trim().Trim('"', '\'');
        if (string.IsNullOrWhiteSpace(cleanFilePath) || !File.Exists(cleanFilePath))
        {
            return null;
        }

        // The test list holds one path per line. Quotes and blank lines are stripped, and paths
        // that do not exist are dropped silently.
        GenericImageSelectionResultItem[] result = File.ReadAllLines(cleanFilePath)
                                                       .Select(line => line.Trim().Trim('"', '\''))
                                                       .Where(path => !string.IsNullOrWhiteSpace(path) &&
                                                                      File.Exists(path))
                                                       .Select(path => new GenericImageSelectionResultItem
                                                       {
                                                           SelectedFilePath = new FileInfo(path)
                                                       })
                                                       .ToArray();

        // An empty list counts as no test input, and the caller then shows the normal selection
        // dialog.
        return result.Length == 0 ? null : result;
    }

    /// <summary>
    /// Resolves the UI-test file list path from supported command line spellings.
    /// </summary>
    private static string? getUiTestFileListPath()
    {
        // The spellings are tried in this order. The environment variable is used only when none
        // of them is given on the command line.
        string[] argumentNames = ["uitest-image-selection-filelist", "uitestimageselectionfilelist", "ui-test-image-selection-filelist"];
        foreach (string argumentName in argumentNames)
        {
            string? value = ProducerCommandLineInfo.Current.GetValue(argumentName);
            if (!string.IsNullOrWhiteSpace(value))
            {
                return value;
            }
        }

        return Environment.GetEnvironmentVariable("ZP_UI_TEST_IMAGE_SELECTION_FILELIST");
    }

    /// <summary>
    /// Imports the selected images into an album by using the extended import settings.
    /// </summary>
    /// <param name="modal">The modal service from the calling Razor page.</param>
    /// <param name="importIntoAlbum">The target album category.</param>
    /// <param name="runWithLocalProgressAsync">Optional local progress runner such as a page-owned loading container.</param>
    /// <returns>The import result with the created asset ids.</returns>
    public static async Task<ImportResult?> FullImportImagesIntoAlbum(
        IModalService modal,
        WebAssetCategory importIntoAlbum,
        Func<string, Func<Task>, Task>? runWithLocalProgressAsync = null)
    {
        string? exportFolderPath = (string?)PersistanceHelper.RestoreValue("QuickImportImage-LastFolderPath",
                                       Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
        GenericImageSelectionResultItem[]? fis = await BrowseForFiles(modal, new GenericImageSelectionParameters
        {
            VisibleTabs = GenericImageSelectionTab.Computer | GenericImageSelectionTab.Online |
                          GenericImageSelectionTab.Unsplash,
            InitialFolderPath = exportFolderPath,
            AutoImportAsNewAssets = false,
            MultiSelect = true,
            AllowAssetOidReturnValue = false,
            AllowSvg = MainHost.Instance.Project.GetLayout()?.Configuration.AllowSvg ?? false
        });
        // BrowseForFiles never returns an empty array, only null, so fis[0] further down is always
        // present.
        if (fis is null)
        {
            return null;
        }

        AskExtendedImportSettingsComponentResult? externalInfo =
            await AskExtendedImportSettingsComponentHelper.ShowAskExtendedImportSettingsComponentIntelli(modal,
                fis.Select(fi => fi.SelectedFilePath).Where(fi => fi is not null).Select(fi => fi!));
        if (externalInfo is null)
        {
            return null;
        }

        ImportResult? result = null;
        // The import runs synchronously inside the panel action, on the calling thread, and not on
        // a pool thread as in the quick imports.
        await RunWithLoadingPanelAsync("Importieren…", () =>
        {
            result = coreImportImageAssets(importIntoAlbum, fis, externalInfo);

            return Task.CompletedTask;
        },
        runWithLocalProgressAsync);

        // This runs after the panel closes and only if the import did not throw.
        PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath",
            fis[0].SelectedFilePath?.Directory?.FullName);

        return result;
    }

    /// <summary>
    /// Runs the image selection dialog with a result that can contain multiple selected files.
    /// </summary>
    /// <param name="modal">The modal service from the calling Razor page.</param>
    /// <param name="parameters">The image selection parameters.</param>
    /// <returns>The selected image files or <see langword="null" />.</returns>
    internal static async Task<GenericImageSelectionResultItem[]?> BrowseForFiles(IModalService modal,
        GenericImageSelectionParameters parameters)
    {
        GenericSelectionComponentResult? result =
            await GenericSelectionComponentHelper
                .ShowAssetManagementImagesGenericSelectionComponentComponentIntelli(modal, parameters);
        if (result is not { WasClosedWithOK: true })
        {
            return null;
        }

        // An OK click with no selection is reported as null, the same as cancel, so callers have
        // one case to check.
        return result.Result.Results is { Length: > 0 } ? result.Result.Results : null;
    }

    /// <summary>
    /// Runs work with the normal loading panel when no page-owned progress panel is used.
    /// </summary>
    private static async Task RunWithLoadingPanelAsync(string text, Func<Task> action,
        Func<string, Func<Task>, Task>? runWithLocalProgressAsync)
    {
        // A page-owned progress runner replaces the global loading panel completely. It receives
        // both the text and the work to run.
        if (runWithLocalProgressAsync is not null)
        {
            await runWithLocalProgressAsync(text, action);
            return;
        }

        await LoadingPanelShowHideGuard.Show(text);
        // Yielding after Show gives the UI a chance to render the panel before the work starts.
        await Task.Yield();
        try
        {
            await action();
        }
        finally
        {
            // The panel is hidden in finally, so a failing import cannot leave it on screen.
            await LoadingPanelShowHideGuard.Hide();
        }
    }

    /// <summary>
    /// Shows the classic image selection UI and returns a list with one selected image.
    /// </summary>
    /// <param name="parameters">The image selection parameters.</param>
    /// <param name="sweetAlertTarget">Optional SweetAlert target.</param>
    /// <returns>The selection result.</returns>
    public static async Task<SelectImageComponentResult?> SelectImagesFromWinFormsIntelli(
        SelectImageComponentParameters parameters,
        string? sweetAlertTarget = null,
        string description = "Bild auswählen.")
    {
        MainShellForm? mainForm = MainHost.Instance.ApplicationContext?.MainForm;
        if (mainForm is null)
        {
            return null;
        }

        SelectImageComponentResult? result = null;
        await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(new
            AsyncActionMessageFromWinFormsModel
            {
                Description = description,
                Action = async main =>
                {
                    result = await SelectImageComponentHelper.ShowSelectImageComponentIntelli(main.Modal, main.Swal,
                        parameters, sweetAlertTarget);
                }
            });
        return result;
    }

    /// <summary>
    /// Imports each image selection result like the classic grid based importer.
    /// </summary>
    /// <param name="importIntoAlbum">The target album.</param>
    /// <param name="selectionResults">The files selected by the Razor-Library selection UI.</param>
    /// <param name="settings">The extended import settings.</param>
    /// <param name="cancelable">Optional cancel object.</param>
    /// <returns>The import result.</returns>
    private static ImportResult coreImportImageAssets(WebAssetCategory importIntoAlbum,
        IEnumerable<GenericImageSelectionResultItem> selectionResults,
        AskExtendedImportSettingsComponentResult settings,
        Cancelable? cancelable = null)
    {
        InternalImportInformation info = new InternalImportInformation
        {
            WantSetMaxWidth = settings.WantSetMaxWidth,
            WantSetMaxHeight = settings.WantSetMaxHeight,
            MaxWidth = settings.MaxWidth,
            MaxHeight = settings.MaxHeight,
            AutoGenerateFileNames = settings.AutoGenerateFileNames,
            PrefixText = settings.PrefixText,
            VariableText = settings.VariableText,
            PostfixText = settings.PostfixText,
            HighestOrderPosition = importIntoAlbum.HighestAssetOrderPosition,
            RunningImportIndex = 0,
            ImportToCategory = importIntoAlbum
        };

        ImportResult result = new ImportResult
        {
            ImportToCategory = importIntoAlbum
        };

        foreach (GenericImageSelectionResultItem? forFile in selectionResults)
        {
            // A cancellation is checked before each file. Files already imported stay imported,
            // and the partial result is lost because the exception propagates.
            CancelHelper.CheckThrowCancel(cancelable);

            importOneImage(
                info,
                forFile,
                result);

            // The index is increased after every item, including skipped existing assets. It feeds
            // both the order position and the generated file name, so gaps can appear.
            info.RunningImportIndex++;
        }

        return result;
    }

    /// <summary>
    /// Imports one selected image asset into the target album.
    /// </summary>
    private static void importOneImage(InternalImportInformation info,
        GenericImageSelectionResultItem fileToImport,
        ImportResult result)
    {
        // Selections that refer to an existing asset are skipped here: no asset is created and no
        // ID is added to the result.
        if (string.IsNullOrEmpty(fileToImport.SelectedImageAssetObjectID))
        {
            WebProject wsp = MainHost.Instance.Project;

            // The order position is the running index plus the highest position read once before
            // the loop, plus one. With a highest position of 7, the first three files get 8, 9 and
            // 10.
            WebImageAsset newImageAsset = new WebImageAsset(wsp)
            {
                CategoryID = info.ImportToCategory!.ID,
                OrderPosition = info.RunningImportIndex + info.HighestOrderPosition + 1,
                Compression = wsp.SettingsImages.DefaultCompression
            };

            WebImageImportFormat format = new WebImageImportFormat
            {
                DstType = ImageImportDestinationFormat.Jpeg,
                SetMaxWidth = info.WantSetMaxWidth,
                SetMaxHeight = info.WantSetMaxHeight,
                MaxWidth = info.MaxWidth,
                MaxHeight = info.MaxHeight
            };

            string fileName = fileToImport.SuggestedFileName;
            if (string.IsNullOrEmpty(fileName))
            {
                fileName = fileToImport.SelectedFilePath!.Name;
            }

            WebImageAssetImportController.SafeImport(StoreInformation.All, newImageAsset,
                fileToImport.SelectedFilePath!, makeValidFileName(info, newImageAsset, fileName), format, true);

            result.ImportedImageAssetIDs.Add(newImageAsset.ID);
        }
    }

    /// <summary>
    /// Returns the file name, or generates one from the prefix, variable and postfix texts when requested.
    /// </summary>
    private static string makeValidFileName(InternalImportInformation info, WebImageAsset imageAsset, string fileName)
    {
        if (info.AutoGenerateFileNames)
        {
            // The running index is passed along so that the files of one batch can get distinct
            // generated names.
            return WebImageAssetFileNameController
                   .AutoGenerateImageFileName(imageAsset, info.RunningImportIndex, fileName, info.PrefixText,
                       info.VariableText, info.PostfixText);
        }

        return fileName;
    }
    /// <summary>
    /// Internal object for importing the images.
    /// </summary>
    private sealed class InternalImportInformation
    {
        /// <summary>
        /// Gets or sets whether maximum width import resizing is enabled.
        /// </summary>
        public bool WantSetMaxWidth { get; set; }

        /// <summary>
        /// Gets or sets whether maximum height import resizing is enabled.
        /// </summary>
        public bool WantSetMaxHeight { get; set; }

        /// <summary>
        /// Gets or sets the maximum import width.
        /// </summary>
        public int MaxWidth { get; set; }

        /// <summary>
        /// Gets or sets the maximum import height.
        /// </summary>
        public int MaxHeight { get; set; }

        /// <summary>
        /// Gets or sets whether file names should be generated from the import settings.
        /// </summary>
        public bool AutoGenerateFileNames { get; set; }

        /// <summary>
        /// Gets or sets optional prefix text.
        /// </summary>
        public string? PrefixText { get; set; }

        /// <summary>
        /// Gets or sets optional variable text.
        /// </summary>
        public string? VariableText { get; set; }

        /// <summary>
        /// Gets or sets optional postfix text.
        /// </summary>
        public string? PostfixText { get; set; }

        /// <summary>
        /// Gets or sets the highest order position in the target category.
        /// </summary>
        public int HighestOrderPosition { get; set; }

        /// <summary>
        /// Gets or sets the counter for the running import.
        /// </summary>
        public int RunningImportIndex { get; set; }

        /// <summary>
        /// Gets or sets the target import category.
        /// </summary>
        public WebAssetCategory? ImportToCategory { get; set; }
    }
    /// <summary>
    /// Describes the import result.
    /// </summary>
    public sealed class ImportResult
    {
        /// <summary>
        /// Gets the target category of the import.
        /// </summary>
        public WebAssetCategory? ImportToCategory { get; init; }

        /// <summary>
        /// Gets a collection of the imported image Ids.
        /// </summary>
        public IntCollection ImportedImageAssetIDs { get; } = new IntCollection();
    }

    #endregion

    /// <summary>
    /// Determines the maximum dimensions from a selection of image files.
    /// </summary>
    /// <param name="imageFilePath">The image files.</param>
    /// <returns>The largest width and height among the files.</returns>
    private static Size getImageSizes(IEnumerable<FileInfo> imageFilePath)
    {
        // Width and height are maximised separately, so the result need not be the size of any
        // single file. Files of 4000x1000 and 1000x3000 give 4000x3000. An empty selection gives
        // Size.Empty.
        return imageFilePath
               .Select(getImageDimensions)
               .Aggregate(Size.Empty, (current, s) =>
                   new Size(Math.Max(s.Width, current.Width), Math.Max(s.Height, current.Height)));
    }

    /// <summary>
    /// Determines the dimensions of a single image file via the image helper.
    /// </summary>
    /// <param name="imageFilePath">The image file.</param>
    /// <returns>The dimensions of the image.</returns>
    private static Size getImageDimensions(FileInfo imageFilePath)
    {
        // WebP dimensions are tried first. Every other format falls back to the general image
        // helper.
        if (ProducerImageHelper.TryGetWebPImageDimensions(imageFilePath, out Size size))
        {
            return size;
        }
        return ImageHelper.GetImageDimensions(imageFilePath);
    }

    /// <summary>
    /// Determines the name of the directory unless it is a Temp or GUID directory.
    /// </summary>
    /// <param name="directory">The directory path.</param>
    /// <returns>The directory name or an empty string, if the directory is a special one.</returns>
    private static string checkGetName(DirectoryInfo? directory)
    {
        if (directory == null)
        {
            return string.Empty;
        }

        // Folders under the temp path and folders named like a GUID do not give a useful album
        // name, so they yield an empty string and the caller falls back to the default album name.
        if (directory.FullName.StartsWithNoCase(ZspPathHelper.GetTempDirectoryPath()))
        {
            return string.Empty;
        }

        return Guid.TryParse(directory.Name, out _) ? string.Empty : directory.Name;
    }

    /// <summary>
    /// Imports an image into a target album, optionally limiting its dimensions.
    /// </summary>
    /// <param name="categoryToImportInto">The target album.</param>
    /// <param name="webProject">The project that hosts the image.</param>
    /// <param name="fileToImport">The image to import.</param>
    /// <param name="newSize">The maximum size, <see cref="Size.Empty" /> for the project default or
    /// <see cref="int.MaxValue" /> in both dimensions for no limit.</param>
    /// <param name="name">Optional name for the asset.</param>
    /// <returns>The imported image asset or <see langword="null" />.</returns>
    private static WebImageAsset? importQuickImage(WebAssetCategory categoryToImportInto,
        WebProject webProject,
        GenericImageSelectionResultItem fileToImport,
        Size newSize,
        string? name = null)
    {
        // A selection that points at an existing asset returns that asset unchanged. The category,
        // the size and the name are then ignored, and nothing is imported.
        if (!string.IsNullOrEmpty(fileToImport.SelectedImageAssetObjectID))
        {
            return webProject.AssetManager.GetImageAssetByObjectID(fileToImport.SelectedImageAssetObjectID);
        }

        // Without a target category or a file there is nothing to import, so the caller gets null
        // and must skip it.
        if (categoryToImportInto is null || fileToImport.SelectedFilePath is null)
        {
            return null;
        }

        // The new asset goes directly after the highest order position in the category. If several
        // imports run one after another, each one reads the category's current highest position
        // again.
        WebImageAsset newImageAsset = new(webProject)
        {
            CategoryID = categoryToImportInto.ID,
            OrderPosition = categoryToImportInto.HighestAssetOrderPosition + 1,
            Compression = webProject.SettingsImages.DefaultCompression
        };

        // When newSize is empty, MaxWidth takes maxSize.Width and MaxHeight takes maxSize.Height,
        // so a project width limit of 1600 caps the import at 1600 x 10000.
        Size maxSize = new (webProject.SettingsImages.MaxOriginalImageWidth, 10_000);

        // Int.MaxValue in both dimensions means no limit, so both size flags are switched off.
        // Size.Empty means the project default from maxSize, and any other size is used as given.
        WebImageImportFormat format = newSize is { Width: int.MaxValue, Height: int.MaxValue } 
            ? new()
            {
                DstType = ImageImportDestinationFormat.Jpeg,
                SetMaxWidth = false,
                SetMaxHeight = false
            }
            : new()
            {
                DstType = ImageImportDestinationFormat.Jpeg,
                SetMaxWidth = true,
                SetMaxHeight = true,
                MaxWidth = newSize == Size.Empty? maxSize.Width: newSize.Width,
                MaxHeight = newSize == Size.Empty? maxSize.Height: newSize.Height
            };

        string fileName = fileToImport.SuggestedFileName;
        if (string.IsNullOrEmpty(fileName))
        {
            fileName = fileToImport.SelectedFilePath.Name;
        }

        WebImageAssetImportController.SafeImport(StoreInformation.All, newImageAsset, fileToImport.SelectedFilePath,
            fileName, format, true, name);

        return newImageAsset;
    }

    /// <summary>
    /// Imports an image after zoom based cropping.
    /// </summary>
    /// <param name="categoryToImportInto">The target album.</param>
    /// <param name="webProject">The project that hosts the image.</param>
    /// <param name="sourceImageFilePathToImportFrom">The original source image file,</param>
    /// <param name="temporaryImageFilePath">The cropped image file,</param>
    /// <param name="transformationXml">The transformation meta data.</param>
    /// <param name="name">Optional name for the asset.</param>
    /// <returns>The imported image asset or <see langword="null" />.</returns>
    private static WebImageAsset? importQuickImageAfterZoomCrop(WebAssetCategory categoryToImportInto,
        WebProject webProject, FileInfo? sourceImageFilePathToImportFrom, FileInfo? temporaryImageFilePath,
        string transformationXml, string? name = null)
    {
        if (categoryToImportInto is null || sourceImageFilePathToImportFrom is null ||
            temporaryImageFilePath is null)
        {
            return null;
        }

        WebImageAsset newImageAsset = new WebImageAsset(webProject)
        {
            CategoryID = categoryToImportInto.ID,
            OrderPosition = categoryToImportInto.HighestAssetOrderPosition + 1,
            Compression = webProject.SettingsImages.DefaultCompression
        };

        // The crop has already set the final size, so no maximum width or height is applied again.
        WebImageImportFormat format = new WebImageImportFormat
        {
            DstType = ImageImportDestinationFormat.Jpeg,
            SetMaxWidth = false,
            SetMaxHeight = false
        };

        // The temporary cropped file supplies the stored file name. The source file and the
        // transformation data go along with it.
        WebImageAssetImportController.ImportAfterZoomCrop(StoreInformation.All, newImageAsset,
            sourceImageFilePathToImportFrom, temporaryImageFilePath, temporaryImageFilePath.Name, transformationXml,
            format, name);

        return newImageAsset;
    }


    /// <summary>
    /// Opens an image asset in the default external app.
    /// </summary>
    public static void OpenImageAssetExternally(WebImageAsset asset)
    {
        // GetFilePath may return null, and the result is passed to ShellExecute without a check.
        string filePath = asset.GetFilePath();
        MainHost.Instance.ShellExecute(filePath!);
    }
}
