/*
 * Runs the image import paths of the asset manager: quick single imports from a file dialog, a
 * given file or a pasted data URL, a sized import that can go through a zoom and crop dialog, and
 * bulk imports that create a new album or fill an existing one. Each interactive entry point opens
 * the shared selection dialog through BrowseForFiles, picks a target category and calls one of the
 * private core routines, which build a WebImageAsset, a WebImageImportFormat and a progress worker
 * that calls the import controller. The last folder used is read from and written to one persisted
 * key, so every entry point opens the dialog where any of them last ended. Items that the dialog
 * returns with an existing asset object ID are looked up rather than imported again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.GenericSelection;
using NorvoFen.Main.Other.Helpers;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.Progress;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.Images.Other;

/// <summary>
/// Helper class to perform all sorts of import actions.
/// </summary>
internal static class AssetManagementImagesUIHelper
{
    /// <summary>
    /// Three preset scale sizes that differ only in width (300, 600, 900) and all keep a height of
    /// 10000; QuickImportAlbum compares the largest selected image against the first one to decide
    /// whether to show the resize dialog.
    /// </summary>
    public static readonly Size ImageScaleSize1 = new Size(300, 10000);
    public static readonly Size ImageScaleSize2 = new Size(600, 10000);
    public static readonly Size ImageScaleSize3 = new Size(900, 10000);

    /// <summary>
    /// Display texts for the three scale presets, read from the resources on each access.
    /// </summary>
    public static string ImageSizeText1 => Properties.Resources.AssetManagementImagesUIHelper_ImageSizeText1;
    public static string ImageSizeText2 => Properties.Resources.AssetManagementImagesUIHelper_ImageSizeText2;
    public static string ImageSizeText3 => Properties.Resources.AssetManagementImagesUIHelper_ImageSizeText3;

    /// <summary>
    /// A fixed 800 by 600 size exposed to callers.
    /// </summary>
    public static readonly Size DefaultResizeSize = new Size(800, 600);

    /// <summary>
    /// Lets the user pick one image and imports it into the given category, or into the project's
    /// auto-imported category when none is given. Returns null when the dialog is cancelled or
    /// nothing is chosen, and returns the existing asset when an already imported asset was picked.
    /// </summary>
    public static WebImageAsset QuickImportImageNew(bool allowAssetOidReturnValue = true, WebAssetCategory importIntoCategory = null)
    {

        // The stored folder from the last import, with My Documents as the fallback when nothing
        // has been stored yet.
        string initialPathStr = (string)PersistanceHelper.RestoreValue("QuickImportImage-LastFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
        // Auto-import is on and multi-select is off, so at most the first result is used; SVG is
        // offered only when the project's layout configuration allows it.
        var fis = BrowseForFiles(new GenericImageSelectionParameters
        {
            InitialFolderPath = initialPathStr ?? string.Empty,
            AutoImportAsNewAssets = true,
            AllowAssetOidReturnValue = allowAssetOidReturnValue,
            MultiSelect = false,
            AllowSvg = MainHost.Instance.Project.GetLayout().Configuration.AllowSvg
        });
        // BrowseForFiles returns null rather than an empty array, but both cases end here with
        // null.
        if (fis == null || fis.Length <= 0)
        {
            return null;
        }


        // finally, import the image
        var project = MainHost.Instance.Project;
        // A null category argument selects the auto-imported category across all stores.
        var cat = importIntoCategory ?? project.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);
        var imageAsset = coreImportImageAssetNew(cat, project, fis[0]);
        // The folder is saved only after the import so that a cancelled dialog leaves the stored
        // folder unchanged.
        PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", fis[0].SelectedFilePath.DirectoryName);
        return imageAsset;
    }

    /// <summary>
    /// Imports a file given by the caller without showing the selection dialog, wrapping it in a
    /// result item that has no asset object ID so that a new asset is always created. Returns null
    /// when the file does not exist.
    /// </summary>
    public static WebImageAsset QuickImportImageNew(FileInfo sourceFilePath, WebAssetCategory importIntoCategory = null)
    {
        if (!sourceFilePath.SafeExists())
        {
            return null;
        }

        var project = MainHost.Instance.Project;
        var cat = importIntoCategory ?? project.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);

        // No suggested file name is set, so the core routine falls back to the file's own name.
        return coreImportImageAssetNew(cat, project, new GenericImageSelectionResultItem { SelectedFilePath = sourceFilePath });
    }

    /// <summary>
    /// Like QuickImportImageNew but for the HTML editor, always importing into the auto-imported
    /// category through coreImportImageAsset with an explicit size cap.
    /// </summary>
    public static WebImageAsset QuickImportInlineImageFromWithinHtmlEditor(bool allowAssetOidReturnValue = true)
    {
        string initialPathStr = (string)PersistanceHelper.RestoreValue("QuickImportImage-LastFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
        var fis = BrowseForFiles(new GenericImageSelectionParameters
        {
            InitialFolderPath = initialPathStr,
            AutoImportAsNewAssets = true,
            AllowAssetOidReturnValue = allowAssetOidReturnValue,
            MultiSelect = false,
            AllowSvg = MainHost.Instance.Project.GetLayout().Configuration.AllowSvg
        });
        if (fis == null || fis.Length <= 0)
        {
            return null;
        }

        // import the image
        var project = MainHost.Instance.Project;
        // The width is read from the chosen file before import to choose the cap passed on below.
        var size = ImageHelper.GetImageDimensions(fis[0].SelectedFilePath);
        // With MaxOriginalImageWidth at 1200, a 2000 pixel wide image gets (1200, 10000); a 800
        // pixel wide one gets Size.Empty, which coreImportImageAsset turns into (1200, 10000) as
        // well.
        var newSize = size.Width > project.SettingsImages.MaxOriginalImageWidth ? new Size(project.SettingsImages.MaxOriginalImageWidth, 10000) : Size.Empty;
        var cat = project.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);
        var imageAsset = coreImportImageAsset(cat, project, fis[0], newSize);
        PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", fis[0].SelectedFilePath.Directory.FullName);
        return imageAsset;
    }

    /// <summary>
    /// Imports an image given as a data URL such as "data:image/png;base64,...", as pasted into the
    /// HTML editor. The bytes go to a file in a new temporary folder, that file is imported like a
    /// chosen file, and the folder is removed afterwards. Returns null when the text is empty or is
    /// not an image data URL.
    /// </summary>
    public static WebImageAsset ImportImageFromBase64FromHtmlEditor(string fullBase64WithPrefix)
    {
        // Only the prefix and the presence of a comma are checked here; the payload itself is
        // decoded by Convert.FromBase64String below.
        if (string.IsNullOrEmpty(fullBase64WithPrefix) || !fullBase64WithPrefix.StartsWithNoCase("data:image/") || !fullBase64WithPrefix.Contains(","))
        {
            return null;
        }

        string base64Data;

        // Everything after the first comma is the payload; for "data:image/png;base64,AAAA" that
        // is "AAAA".
        var idx = fullBase64WithPrefix.IndexOf(',') + 1;
        base64Data = fullBase64WithPrefix[idx..];

        byte[] imageBytes = Convert.FromBase64String(base64Data);

        // extract image extension (jpg, png)
        string ext = fullBase64WithPrefix[("data:image/".Length)..fullBase64WithPrefix.IndexOf(';')].ToLowerInvariant();

        // The extension is the text between "data:image/" and the first semicolon, lower-cased, so
        // "image/png;" gives "png"; "jpeg" is shortened to "jpg".
        if(ext == "jpeg")
        {
            ext = "jpg";
        }

        // The file name is a fixed text plus the current date in the short date format, with
        // slashes and backslashes replaced by hyphens because both would act as path separators in
        // a file name.
        string fileName = $"Eingefügt am {DateTime.Now.ToString("d").Replace('/', '-').Replace('\\', '-')}.{ext}";
        var tempFilePath = ZetaShortPaths.ZspIOHelper.GetTempDirectory();
        var directoryId = Guid.NewGuid(); // better for two parallel threads; safer and more secure approach as well
        // A fresh folder per call keeps two pastes on the same day, which get the same file name,
        // from writing over each other.
        var localTempDir = tempFilePath.CombineDirectory(directoryId.ToString("N")).CheckCreate();
        try
        {

            var tempFile = localTempDir.CombineFile(fileName);

            // The file has to exist on disk because the size lookup and the import controller both
            // work from a path.
            tempFile.WriteAllBytes(imageBytes);

            var project = MainHost.Instance.Project;
            var size = ImageHelper.GetImageDimensions(tempFile);
            var newSize = size.Width > project.SettingsImages.MaxOriginalImageWidth ? new Size(project.SettingsImages.MaxOriginalImageWidth, 10000) : Size.Empty;
            var cat = project.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);
            // The temporary file's name is passed as the suggested name, so the asset gets the
            // date-based name built above.
            var imageAsset = coreImportImageAsset(cat, project, new GenericImageSelectionResultItem
            {
                SelectedFilePath = tempFile,
                SuggestedFileName = tempFile.Name
            }, newSize);

            return imageAsset;
        }
        finally
        {
            // Runs after the import returns or fails, so the temporary folder and file do not
            // remain; the import has already read the file by then.
            localTempDir.SafeDelete();
        }
    }

    /// <summary>
    /// Imports one image for a target size, such as an img tag with given dimensions. SVG files and
    /// non-positive dimensions skip the zoom and crop dialog; otherwise the user adjusts the image
    /// in that dialog and the transformed result is imported. Returns null on any cancel.
    /// </summary>
    public static WebImageAsset QuickImportImageSized(Size maxDimensions, bool allowAssetOidReturnValue = true)
    {
        string initialPathStr = (string)PersistanceHelper.RestoreValue("QuickImportImage-LastFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
        var fis = BrowseForFiles(new GenericImageSelectionParameters
        {
            InitialFolderPath = initialPathStr,
            AutoImportAsNewAssets = false,
            AllowAssetOidReturnValue = allowAssetOidReturnValue,
            MultiSelect = false,
            AllowSvg = MainHost.Instance.Project.GetLayout().Configuration.AllowSvg
        });
        if (fis == null || fis.Length <= 0)
        {
            return null;
        }

        // SVG files bypass the zoom and crop dialog entirely and are imported with the requested
        // size as their cap.
        if (SvgHelper.IsSvgImage(fis[0].SelectedFilePath))
        {
            // svg handling let's get out of here
            var project = MainHost.Instance.Project;
            var cat = project.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);
            var imageAsset = coreImportImageAsset(cat, project, fis[0], maxDimensions);
            PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", fis[0].SelectedFilePath.Directory.FullName);
            return imageAsset;
        }

        // next, let's do the zoom-crop-selection logic
        using var selectionForm = new ImageEnterZoomCropSelectionForm();
        // A size of (0, 0), or one with either side at or below zero, means no target size, so the
        // image is imported directly; for (0, 0), which equals Size.Empty, the core routine caps
        // it at the project's maximum original width.
        bool wantImmediateImport = maxDimensions.Width <= 0 || maxDimensions.Height <= 0;
        // Initialize is not called when wantImmediateImport is already true; when it is called and
        // returns true, the image is imported directly as well and the dialog is never shown.
        if (wantImmediateImport || selectionForm.Initialize(fis[0].SelectedFilePath.FullName, maxDimensions.Width, maxDimensions.Height, false))
        {
            // special case for img tags with width/height as attributes or no attributes at all.
            var project = MainHost.Instance.Project;
            var cat = project.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);
            var imageAsset = coreImportImageAsset(cat, project, fis[0], maxDimensions);
            PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", fis[0].SelectedFilePath.Directory.FullName);
            return imageAsset;
        }
        else
        {
            // Only OK continues; closing or cancelling the dialog returns null without importing.
            if (selectionForm.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK)
            {
                return null;
            }

            // finally, import the image
            var project = MainHost.Instance.Project;
            var cat = project.AssetManager.GetImageAssetAutoImportedCategory(StoreInformation.All);
            // The dialog supplies the source file, the temporary file it produced and the
            // transformation description, which are passed on as they are.
            var imageAsset = coreImportImageAssetAfterZoomCrop(cat, project, selectionForm.SourceImageFilePathToImportFrom, selectionForm.TemporaryImageFilePath, selectionForm.TransformationXml);
            PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", fis[0].SelectedFilePath.Directory.FullName);
            // The dialog's temporary files are removed only after the import, because the import
            // reads the temporary file.
            selectionForm.CheckDeleteTemporaryFiles();
            return imageAsset;
        }
    }

    /// <summary>
    /// Creates a new album from a multi-selection of files and imports all of them into it inside a
    /// progress worker, optionally asking the user to resize large images first. Returns the new
    /// category, or null when the selection or the resize dialog is cancelled.
    /// </summary>
    public static WebAssetCategory QuickImportAlbum(bool canAskResize = true)
    {
        string initialPathStr = (string)PersistanceHelper.RestoreValue("QuickImportImage-LastFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
        var fis = BrowseForFiles(new GenericImageSelectionParameters
        {
            InitialFolderPath = initialPathStr,
            AutoImportAsNewAssets = false,
            VisibleTabs = GenericImageSelectionTab.Computer | GenericImageSelectionTab.Imported,
            MultiSelect = true,
            AllowAssetOidReturnValue = false,
            AllowSvg = MainHost.Instance.Project.GetLayout().Configuration.AllowSvg
        });
        // Only null is checked, since BrowseForFiles never returns an empty array.
        if (fis == null)
        {
            return null;
        }

        // Assigned inside the worker and read after the progress block, so the worker's outcome
        // reaches the caller through this captured local.
        WebAssetCategory album = null;
        var ownerForm = MainHost.GetIntelligentActiveForm();
        var parameters = new BackgroundWorkerLongProgressGuiParameters
        {
            ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
            Worker = (sender, _) =>
            {
                MainHost.Instance.ApplyCulture();

                // evaluate the maximum image properties
                var imageSize = getImageSizes(fis.Select(fi => fi.SelectedFilePath));
                // ReSharper disable once TooWideLocalVariableScope
                var newSize = Size.Empty;
                // When canAskResize is false no dialog appears and newSize stays Size.Empty, so
                // every image is capped at the project's maximum original width.
                if (canAskResize)
                {
                    // getImageSizes takes the largest width and the largest height over all files
                    // independently; for 1200x800 and 640x1000 it gives 1200x1000, which exceeds
                    // the 300 width of ImageScaleSize1 and so opens the dialog.
                    if (imageSize.Width > ImageScaleSize1.Width || imageSize.Height > ImageScaleSize1.Height)
                    {
                        // ask the user if images may be changed after import.
                        bool wantReturn = false;
                        // The dialog must be created on the UI thread, so the worker hands it
                        // over; wantReturn and newSize carry the answer back to the worker.
                        FormHelper.InvokeOnUiThread(MainHost.GetIntelligentActiveForm(), Zeta.VoyagerLibrary.Core.WinForms.Common.InvokeMode.BlockUi, () =>
                        {
                            // hide the owning backgroundworkerlongprogress wait dialog.
                            var bwlp = (BackgroundWorkerLongProgress)sender;
                            // The progress window is hidden while the resize dialog is open and
                            // shown again after it closes.
                            bwlp.ForceHideOwningForm();

                            using (ImportImageChangeSizeForm dlrm = new ())
                            {
                                dlrm.Initialize(imageSize);
                                var r = dlrm.ShowDialog(ownerForm);
                                if (r == DialogResult.Cancel)
                                {
                                    // the user cancelled the import
                                    album = null;
                                    wantReturn = true;
                                }
                                else
                                {
                                    // the user wants it this way
                                    newSize = dlrm.GetResizeSize();
                                }

                                bwlp.ForceShowOwningForm();
                            }
                        });

                        // It's ok, the user refused this way.
                        if (wantReturn)
                        {
                            // Cancelling the resize dialog ends the worker before any album is
                            // created, so the method returns null.
                            return Task.CompletedTask;
                        }
                    }
                }

                // ask the user for a new album title.
                var project = MainHost.Instance.Project;
                // The album is named after the folder of the first selected file; checkGetName
                // yields an empty name for temporary or GUID-named folders.
                album = new WebAssetCategory(project) { UIName = checkGetName(fis[0].SelectedFilePath.Directory), Type = AssetType.Image };
                // An empty name is replaced with the generic album text from the resources.
                if (album is { } && string.IsNullOrEmpty(album?.UIName))
                {
                    album.UIName = Properties.Resources.ImageAlbum;
                }

                // The album is stored before any image is imported, because every import gets the
                // album's ID as its category.
                album.Store();

                // apply all things
                foreach (var fileToImport in fis)
                {
                    // Every selected file is imported into the new album with the same size cap;
                    // items that already have an asset object ID are looked up and not moved into
                    // the album.
                    coreImportImageAsset(album, project, fileToImport, newSize);
                }

                PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", fis[0].SelectedFilePath.Directory.FullName);

                return Task.CompletedTask;
            },
            OwnerForm = MainHost.GetIntelligentActiveForm(),
            CancellationMode = BackgroundWorkerLongProgressCancellationMode.AskBeforeCancelling,
            Text = Properties.Resources.AssetManagementImagesUIHelper_QuickImportAlbum_Importing_images
        };
        // The body is empty; the worker lambda above does the work and fills the captured album
        // variable that is returned below.
        using (new BackgroundWorkerLongProgressGui(parameters))
        {
            // empty
        }

        return album;
    }

    /// <summary>
    /// Gives a folder name to use as an album name, or an empty string when the folder lies under
    /// the temporary directory or its name parses as a GUID, such as the per-paste folders made by
    /// ImportImageFromBase64FromHtmlEditor.
    /// </summary>
    private static string checkGetName(DirectoryInfo directory)
    {
        // The check is a case-insensitive prefix match on the full path, so any folder below the
        // temporary directory counts.
        if(directory.FullName.StartsWithNoCase(ZetaShortPaths.ZspPathHelper.GetTempDirectoryPath()))
        {
            return string.Empty;
        }

        if (Guid.TryParse(directory.Name, out _))
        {
            // if this is a guid, we don't need to check further!
            return string.Empty;
        }

        return directory.Name;
    }

    // b) image import one or more (dedicated mode)
    public static WebImageAsset[] QuickImportImagesIntoAlbum(WebAssetCategory importIntoAlbum, GenericImageSelectionTab firstTab = GenericImageSelectionTab.Computer, GenericImageSelectionTab visibleTabs = GenericImageSelectionTab.All, bool allowAssetOidReturnValue = true, bool multiSelect = true)
    {

        string initialPathStr = (string)PersistanceHelper.RestoreValue("QuickImportImage-LastFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
        var fis = BrowseForFiles(new GenericImageSelectionParameters
        {
            InitialFolderPath = initialPathStr,
            AutoImportAsNewAssets = false,
            MultiSelect = multiSelect,
            FirstTab = firstTab,
            VisibleTabs = visibleTabs,
            AllowAssetOidReturnValue = allowAssetOidReturnValue,
            AllowSvg = MainHost.Instance.Project.GetLayout().Configuration.AllowSvg
        });
        // A cancelled dialog passes null through, which the overload below turns into an empty
        // array.
        return QuickImportImagesIntoAlbum(importIntoAlbum, fis);
    }

    /// <summary>
    /// Imports the given selection items into an existing album inside a progress worker and
    /// returns the assets in selection order. Returns an empty array, never null, when there is
    /// nothing to import.
    /// </summary>
    public static WebImageAsset[] QuickImportImagesIntoAlbum(WebAssetCategory importIntoAlbum, GenericImageSelectionResultItem[] fis)
    {
        // exit on no selection.
        if (fis == null || fis.Length <= 0)
        {
            return [];
        }

        // Filled by the worker and converted to an array after the progress block ends.
        var imported = new List<WebImageAsset>();

        var parameters = new BackgroundWorkerLongProgressGuiParameters
        {
            ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
            Worker = (_, _) =>
            {
                MainHost.Instance.ApplyCulture();

                var project = MainHost.Instance.Project;
                foreach (var fis1 in fis)
                {
                    // Size.Empty makes each new import capped at the project's maximum original
                    // width; items with an asset object ID yield the existing asset.
                    var importedImage = coreImportImageAsset(importIntoAlbum, project, fis1, Size.Empty);
                    imported.Add(importedImage);
                }

                // The null-conditional lets a file without a parent directory store null instead
                // of failing.
                PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", fis[0].SelectedFilePath.Directory?.FullName);

                return Task.CompletedTask;
            },
            OwnerForm = MainHost.GetIntelligentActiveForm(),
            CancellationMode = BackgroundWorkerLongProgressCancellationMode.AskBeforeCancelling,
            Text = Properties.Resources.AssetManagementImagesUIHelper_QuickImportAlbum_Importing_images
        };
        using (new BackgroundWorkerLongProgressGui(parameters))
        {
            // empty
        }

        return imported.ToArray();
    }

    /// <summary>
    /// Lets the user choose files and then extended settings (size caps and generated file names)
    /// before importing them all into the given album. Returns null when either dialog is
    /// cancelled; otherwise an ImportResult that lists only the newly imported asset IDs.
    /// </summary>
    public static ImportResult FullImportImagesIntoAlbum(WebAssetCategory importIntoAlbum)
    {
        string initialPathStr = (string)PersistanceHelper.RestoreValue("QuickImportImage-LastFolderPath", Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments));
        var fis = BrowseForFiles(new GenericImageSelectionParameters
        {
            InitialFolderPath = initialPathStr,
            AutoImportAsNewAssets = false,
            MultiSelect = true,
            AllowAssetOidReturnValue = false,
            AllowSvg = MainHost.Instance.Project.GetLayout().Configuration.AllowSvg
        });
        if (fis == null)
        {
            return null;
        }

        // ask more settings
        using var dlg = new AskExtendedImportSettingsForm();
        // The settings dialog is given all chosen file paths before it is shown.
        dlg.Initialize(fis.Select(fi => fi.SelectedFilePath).ToArray());
        var r = dlg.ShowDialog(MainHost.GetIntelligentActiveForm());
        if (r == DialogResult.Cancel)
        {
            return null;
        }

        // The settings are read once here, outside the worker, and passed to it as a whole.
        AskExtendedImportSettingsForm.ImportInformation ii = dlg.GetImportInformation();

        ImportResult importedImageAssetIDs = null;
        var parameters = new BackgroundWorkerLongProgressGuiParameters
        {
            ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay,
            Worker = (sender, _) =>
            {
                MainHost.Instance.ApplyCulture();
                // The worker's sender is the progress object, which supplies the cancellation
                // handle used between files.
                var m = (BackgroundWorkerLongProgress)sender;
                importedImageAssetIDs = coreImportImageAssets(importIntoAlbum, fis, ii, m.GetCancelable());
                PersistanceHelper.SaveValue("QuickImportImage-LastFolderPath", fis[0].SelectedFilePath.Directory.FullName);


                return Task.CompletedTask;
            },
            OwnerForm = MainHost.GetIntelligentActiveForm(),
            CancellationMode = BackgroundWorkerLongProgressCancellationMode.AskBeforeCancelling,
            Text = Properties.Resources.AssetManagementImagesUIHelper_QuickImportAlbum_Importing_images
        };
        using (new BackgroundWorkerLongProgressGui(parameters))
        {
            // empty
        }

        return importedImageAssetIDs;
    }

    /// <summary>
    /// Shows the shared image selection dialog with the given parameters and returns its non-null
    /// result items. Returns null when the dialog is not confirmed, when there are no results, or
    /// when every result item is null, so callers never get an empty array.
    /// </summary>
    internal static GenericImageSelectionResultItem[] BrowseForFiles(GenericImageSelectionParameters parameters)
    {
        using GenericImageSelectionForm dlg = new ();
        dlg.Initialize(parameters);
        if (dlg.ShowDialog(MainHost.GetIntelligentActiveForm()) != DialogResult.OK)
        {
            return null;
        }

        var res = dlg.GetResult();
        if (res == null || res.Results == null || res.Results.Length <= 0)
        {
            return null;
        }

        // Null entries are dropped; if none remain, null is returned instead of an empty array.
        var fis = res.Results.Where(resultItem => resultItem != null).ToList();
        return fis.Count > 0 ? fis.ToArray() : null;
    }

    #region private code

    /// <summary>
    /// Imports one selection item into the given category with only a width cap at the project's
    /// maximum original width, or returns the existing asset when the item carries an asset object
    /// ID.
    /// </summary>
    private static WebImageAsset coreImportImageAssetNew(WebAssetCategory categoryToImportInto, WebProject webProject, GenericImageSelectionResultItem fileToImport)
    {
        // check if this already imported
        if (string.IsNullOrEmpty(fileToImport.SelectedImageAssetObjectID))
        {
            WebImageAsset imageAsset = null;
            var parameters = new BackgroundWorkerLongProgressGuiParameters();
            parameters.ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay;
            parameters.Worker = (_, _) =>
            {
                MainHost.Instance.ApplyCulture();

                // settings are equal
                imageAsset = new WebImageAsset(webProject);
                imageAsset.CategoryID = categoryToImportInto.ID;
                // The new asset goes after the highest current position in the category.
                imageAsset.OrderPosition = categoryToImportInto.HighestAssetOrderPosition + 1;
                imageAsset.Compression = webProject.SettingsImages.DefaultCompression;

                // Only the width is capped here; the height is left uncapped.
                var imrf = new WebImageImportFormat
                {
                    DstType = ImageImportDestinationFormat.SameAsSource,
                    SetMaxWidth = true,
                    SetMaxHeight = false,
                    MaxWidth = webProject.SettingsImages.MaxOriginalImageWidth
                };

                var suggestedFileName = fileToImport.SuggestedFileName;
                if (string.IsNullOrEmpty(suggestedFileName))
                {
                    suggestedFileName = fileToImport.SelectedFilePath.Name;
                }

                // The suggested name, or the file's own name when none was given, becomes the
                // asset's file name.
                WebImageAssetImportController.SafeImport(StoreInformation.All, imageAsset, fileToImport.SelectedFilePath, suggestedFileName, imrf, true);
                return Task.CompletedTask;
            };
            parameters.Text = "Importiere Bild…";
            parameters.OwnerForm = MainHost.GetIntelligentActiveForm();
            parameters.CancellationMode = BackgroundWorkerLongProgressCancellationMode.AskBeforeCancelling;
            // The body is empty; the worker fills the captured imageAsset, which is returned after
            // the block.
            using (new BackgroundWorkerLongProgressGui(parameters))
            {
                // empty
            }

            return imageAsset;
        }

        // go and return the selected image asset
        return webProject.AssetManager.GetImageAssetByObjectID(fileToImport.SelectedImageAssetObjectID);
    }

    /// <summary>
    /// Imports the result of the zoom and crop dialog as a new asset in the given category; neither
    /// dimension is capped, and the temporary file's name is used as the file name.
    /// </summary>
    private static WebImageAsset coreImportImageAssetAfterZoomCrop(WebAssetCategory categoryToImportInto, WebProject webProject, FileInfo sourceImageFilePathToImportFrom, FileInfo temporaryImageFilePath, string transformationXml, string name = null)
    {
        WebImageAsset imageAsset = null ;

        var parameters = new BackgroundWorkerLongProgressGuiParameters();
        parameters.ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay;
        parameters.Worker = (_, _) =>
        {
            MainHost.Instance.ApplyCulture();

            // settings are equal
            imageAsset = new WebImageAsset(webProject);
            imageAsset.CategoryID = categoryToImportInto.ID;
            imageAsset.OrderPosition = categoryToImportInto.HighestAssetOrderPosition + 1;
            imageAsset.Compression = webProject.SettingsImages.DefaultCompression;

            // No size caps are set, so the image is stored at the size the temporary file has.
            var imrf = new WebImageImportFormat { DstType = ImageImportDestinationFormat.SameAsSource, SetMaxWidth = false, SetMaxHeight = false };
            WebImageAssetImportController.ImportAfterZoomCrop(StoreInformation.All, imageAsset, sourceImageFilePathToImportFrom, temporaryImageFilePath, temporaryImageFilePath.Name, transformationXml, imrf, name);

            return Task.CompletedTask;
        };
        parameters.Text = "Importiere Bild…";
        parameters.OwnerForm = MainHost.GetIntelligentActiveForm();
        parameters.CancellationMode = BackgroundWorkerLongProgressCancellationMode.AskBeforeCancelling;
        using (new BackgroundWorkerLongProgressGui(parameters))
        {
            // empty
        }

        // go and return the selected image asset
        return imageAsset;
    }

    /// <summary>
    /// Imports one selection item into the given category with a size cap taken from newSize, or
    /// returns the existing asset when the item carries an asset object ID.
    /// </summary>
    private static WebImageAsset coreImportImageAsset(WebAssetCategory categoryToImportInto, WebProject webProject, GenericImageSelectionResultItem fileToImport, Size newSize, string name = null)
    {
        // check if this already imported
        if (string.IsNullOrEmpty(fileToImport.SelectedImageAssetObjectID))
        {
            WebImageAsset imageAsset = null;
            var parameters = new BackgroundWorkerLongProgressGuiParameters();
            parameters.ShowIfWorksLongerThan = BackgroundWorkerLongProgressGuiParameters.DefaultShowDelay;
            parameters.Worker = (_, _) =>
            {
                MainHost.Instance.ApplyCulture();

                // settings are equal
                imageAsset = new WebImageAsset(webProject);
                imageAsset.CategoryID = categoryToImportInto.ID;
                imageAsset.OrderPosition = categoryToImportInto.HighestAssetOrderPosition + 1;
                imageAsset.Compression = webProject.SettingsImages.DefaultCompression;

                // The fallback cap used when newSize is Size.Empty: the project's maximum original
                // width and a height of 10000.
                var size = new Size(webProject.SettingsImages.MaxOriginalImageWidth, 10000);
                // ReSharper disable once JoinDeclarationAndInitializer
                WebImageImportFormat imrf;
                // Only a size with both sides at int.MaxValue turns capping off; every other size,
                // including Size.Empty, takes the capped branch. For example (400, 300) caps at
                // 400 by 300, and (0, 0) caps at the project maximum width by 10000.
                if ((newSize.Width != int.MaxValue) || (newSize.Height != int.MaxValue))
                {
                    imrf = new WebImageImportFormat
                    {
                        DstType = ImageImportDestinationFormat.SameAsSource,
                        SetMaxWidth = true,
                        SetMaxHeight = true,
                        MaxWidth = newSize == Size.Empty ? size.Width : newSize.Width,
                        MaxHeight = newSize == Size.Empty ? size.Height : newSize.Height
                    };
                }
                else
                {
                    imrf = new WebImageImportFormat();
                    imrf.DstType = ImageImportDestinationFormat.SameAsSource;
                    imrf.SetMaxWidth = false;
                    imrf.SetMaxHeight = false;
                }

                // A blank suggested name falls back to the file's own name, as in the other import
                // routines.
                var suggestedFileName = fileToImport.SuggestedFileName;
                if (string.IsNullOrEmpty(suggestedFileName))
                {
                    suggestedFileName = fileToImport.SelectedFilePath.Name;
                }

                // The optional name is passed through to the import controller unchanged.
                WebImageAssetImportController.SafeImport(StoreInformation.All, imageAsset, fileToImport.SelectedFilePath, suggestedFileName, imrf, true, name);
                return Task.CompletedTask;
            };
            parameters.Text = "Importiere Bild…";
            parameters.OwnerForm = MainHost.GetIntelligentActiveForm();
            parameters.CancellationMode = BackgroundWorkerLongProgressCancellationMode.AskBeforeCancelling;
            using (new BackgroundWorkerLongProgressGui(parameters))
            {
                // empty
            }

            return imageAsset;
        }

        // go and return the selected image asset
        return webProject.AssetManager.GetImageAssetByObjectID(fileToImport.SelectedImageAssetObjectID);
    }

    /// <summary>
    /// Represents the result of an import of one or more images into an album (category).
    /// </summary>
    internal class ImportResult
    {
        /// <summary>
        /// The album the images were imported into.
        /// </summary>
        public WebAssetCategory ImportToCategory { get; set; }

        /// <summary>
        /// IDs of assets created by this import; items that already had an asset object ID are not
        /// listed.
        /// </summary>
        public IntCollection ImportedImageAssetIDs { get; } = new ();
    }

    /// <summary>
    /// Holds the extended settings for one bulk import, plus the category's highest order position
    /// taken once at the start and the index of the file being handled.
    /// </summary>
    private sealed class InternalImportInformation
    {
        public bool WantSetMaxWidth { get; set; }

        public bool WantSetMaxHeight { get; set; }

        public int MaxWidth { get; set; }

        public int MaxHeight { get; set; }

        public bool AutoGenerateFileNames { get; set; }

        public string PrefixText { get; set; }

        public string VariableText { get; set; }

        public string PostfixText { get; set; }

        public int HighestOrderPosition { get; set; }

        /// <summary>
        /// Counts every item in the selection, including those skipped because they were already
        /// imported, so it is also the index passed to file name generation.
        /// </summary>
        public int RunningImportIndex { get; set; }

        public WebAssetCategory ImportToCategory { get; set; }
    }

    /// <returns>
    /// An empty list indicates there were no imports.
    /// </returns>
    private static ImportResult coreImportImageAssets(WebAssetCategory cat, IEnumerable<GenericImageSelectionResultItem> fis, AskExtendedImportSettingsForm.ImportInformation externalInfo, Cancelable cancelable)
    {
        // The settings are copied into an internal object so that the running index and the order
        // position snapshot can travel with them to each file.
        InternalImportInformation info = new InternalImportInformation
        {
            WantSetMaxWidth = externalInfo.WantSetMaxWidth,
            WantSetMaxHeight = externalInfo.WantSetMaxHeight,
            MaxWidth = externalInfo.MaxWidth,
            MaxHeight = externalInfo.MaxHeight,
            AutoGenerateFileNames = externalInfo.AutoGenerateFileNames,
            PrefixText = externalInfo.PrefixText,
            VariableText = externalInfo.VariableText,
            PostfixText = externalInfo.PostfixText,
            HighestOrderPosition = cat.HighestAssetOrderPosition,
            RunningImportIndex = 0,
            ImportToCategory = cat
        };
        var result = new ImportResult
        {
            ImportToCategory = cat
        };

        // Files are handled one by one in selection order, all in the worker thread.
        foreach (var fileToImport in fis)
        {
            // Cancellation is checked before each file, so a file that has started is finished
            // before the run stops.
            cancelable.CheckThrowCancel();
            importOneImage(info, fileToImport, result);

            // The index advances for every item, so with a highest position of 5 the third item
            // gets position 8 even if the second was skipped.
            info.RunningImportIndex++;
        }

        return result;
    }

    /// <summary>
    /// Imports one file with the user's caps and, if asked, a generated file name, and records the
    /// new ID in the result; an item that already has an asset object ID is skipped and not
    /// recorded.
    /// </summary>
    private static void importOneImage(InternalImportInformation info, GenericImageSelectionResultItem fileToImport, ImportResult result)
    {
        // check if this already imported
        if (string.IsNullOrEmpty(fileToImport.SelectedImageAssetObjectID))
        {
            // settings are equal
            var project = MainHost.Instance.Project;
            var imrf1 = new WebImageImportFormat
            {
                DstType = ImageImportDestinationFormat.SameAsSource,
                SetMaxWidth = info.WantSetMaxWidth,
                SetMaxHeight = info.WantSetMaxHeight,
                MaxWidth = info.MaxWidth,
                MaxHeight = info.MaxHeight
            };
            var imageAsset1 = new WebImageAsset(project);
            imageAsset1.CategoryID = info.ImportToCategory.ID;
            // The position comes from the snapshot, not the live category value, so the positions
            // follow the selection order.
            imageAsset1.OrderPosition = info.RunningImportIndex + info.HighestOrderPosition + 1;
            imageAsset1.Compression = project.SettingsImages.DefaultCompression;

            var suggestedFileName = fileToImport.SuggestedFileName;
            if (string.IsNullOrEmpty(suggestedFileName))
            {
                suggestedFileName = fileToImport.SelectedFilePath.Name;
            }

            // The file name is chosen after the asset is created because generated names are built
            // from that asset.
            WebImageAssetImportController.SafeImport(StoreInformation.All, imageAsset1, fileToImport.SelectedFilePath, makeValidFileName(info, imageAsset1, suggestedFileName), imrf1, true);
            // The ID is read after SafeImport, so it is whatever the import controller left on the
            // asset.
            result.ImportedImageAssetIDs.Add(imageAsset1.ID);
        }
    }

    /// <summary>
    /// Returns the given file name, or, when generated names were requested, a name built from the
    /// asset, the running index and the prefix, variable and postfix texts.
    /// </summary>
    private static string makeValidFileName(InternalImportInformation info, WebImageAsset imageAsset, string fileName)
    {
        if (info.AutoGenerateFileNames)
        {
            return WebImageAssetFileNameController.AutoGenerateImageFileName(imageAsset, info.RunningImportIndex, fileName, info.PrefixText, info.VariableText, info.PostfixText);
        }

        return fileName;
    }

    /// <summary>
    /// Gives the largest width and the largest height over all files, taken independently, so the
    /// result may match no single image; with no files it is Size.Empty.
    /// </summary>
    private static Size getImageSizes(IEnumerable<FileInfo> imageFilePath)
    {
        // Each file's dimensions are read in turn and folded into a running maximum, starting from
        // (0, 0).
        return imageFilePath.Select(ImageHelper.GetImageDimensions).Aggregate(Size.Empty, (current, s) => new Size(Math.Max(s.Width, current.Width), Math.Max(s.Height, current.Height)));
    }

    #endregion

}
