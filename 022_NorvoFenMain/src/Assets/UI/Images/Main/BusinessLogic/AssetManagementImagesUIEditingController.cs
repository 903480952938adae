/*
 * Decides whether an image can be edited, and runs rotate, scale and full edit operations on web
 * image assets or on plain image file paths. Each asset-based public method keeps the same order:
 * gate with CanEditImage, open an edit access check that stays held for the rest of the operation,
 * fill one parameter object from the asset and then from the optional edit settings, run the
 * operation or show a modal, and pass the result to handleResult. handleResult saves the returned
 * transformations on the asset, marks it modified, resets the preview size, swaps the working copy
 * file when the extension changed, and stores the asset. Rotation runs in-process through
 * rotateImage, which replays the stored operations on the original file and overwrites the working
 * copy. The path-based EditImageAsync skips the access check and handleResult and returns the
 * resulting file path instead.
 */
#nullable enable

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading.Tasks;

using Blazored.Modal.Services;

using NorvoFen.ImageEditing.Core;
using NorvoFen.ImageEditing.Core.Helper;
using NorvoFen.ImageEditing.Core.ImageOperations;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.Other.Edit;
using NorvoFen.Main.Assets.UI.Images.Other.Models;
using NorvoFen.Main.Assets.UI.Images.Other.Resize;
using NorvoFen.RuntimeBase.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;

using ZetaShortPaths;

using Zeta.VoyagerLibrary.Core.Tools.Imaging;

namespace NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;

/// <summary>
///     Controller zum Editieren von Bildern.
/// </summary>
internal static partial class AssetManagementImagesUIEditingController
{
    public static bool CanEditImage(WebImageAsset imageAsset)
    {
        if (imageAsset == null)
        {
            return false;
        }

        // SVG assets are always rejected, and any other asset is accepted only when the asset
        // reports it can process its WebP data.
        return !imageAsset.IsSvgImage && imageAsset.CanProcessWebPImage;
    }

    public static bool CanEditImage(string imageFilePath)
    {
        if (string.IsNullOrWhiteSpace(imageFilePath))
        {
            return false;
        }

        // A WebP path is rejected only when it cannot be processed, so non-WebP paths pass this
        // check and go on to the SVG test.
        if (ProducerImageHelper.IsWebPImageFilePath(imageFilePath)
            && !ProducerImageHelper.CanProcessWebPImageFilePath(imageFilePath))
        {
            return false;
        }

        if (SvgHelper.IsSvgImage(imageFilePath))
        {
            return false;
        }

        return true;
    }

    #region RotateImage

    /// <summary>
    ///     Rotiert das Bild.
    /// </summary>
    /// <param name="imageAsset">Asset des Bild.</param>
    /// <param name="eps">Zusätzliche Einstellungen.</param>
    /// <returns>
    ///     <c>true</c> wenn das Bild erfolgreich verändert wurde, sonst <c>false</c>.
    /// </returns>
    public static bool RotateImage(WebImageAsset imageAsset, ImageAssetEditParameters? eps = null)
    {
        if (!CanEditImage(imageAsset))
        {
            return false;
        }

        // The access check is held by the using block until the result has been handled and
        // stored, so nothing is saved after the scope is released.
        using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, imageAsset))
        {
            RotateImageParameters parameters = new();
            // Two fill calls are needed: the asset overload sets paths and stored transformations,
            // and the settings overload sets the allowed operations and the rotation direction
            // without touching either. It runs second, so its project-level colour setting and
            // help handler are the values that remain.
            fillParameters(parameters, imageAsset);
            fillParameters(parameters, eps);

            // Rotation has no dialog and always produces a result, so handleResult stores the
            // asset whenever CanEditImage and the access check pass.
            var result = rotateImage(parameters);

            return handleResult(result, imageAsset);
        }
    }

    #endregion // RotateImage

    #region ScaleImageAsync

    /// <summary>
    ///     Skaliert das Bild.
    /// </summary>
    /// <param name="modal">Modals-Service.</param>
    /// <param name="imageAsset">Asset des Bild.</param>
    /// <param name="eps">Zusätzliche Einstellungen.</param>
    /// <returns>
    ///     <c>true</c> wenn das Bild erfolgreich verändert wurde, sonst <c>false</c>.
    /// </returns>
    public static async Task<bool> ScaleImageAsync(
        IModalService modal,
        WebImageAsset imageAsset,
        ImageAssetEditParameters? eps = null)
    {
        if (!CanEditImage(imageAsset))
        {
            return false;
        }

        // Because the modal is awaited inside the using block, the access check stays held while
        // the user is working in the resize dialog.
        using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, imageAsset))
        {
            ScaleImageParameters parameters = new();
            fillParameters(parameters, imageAsset);
            fillParameters(parameters, eps);

            var result = await ImageResizeComponentHelper.ShowImageResizeComponent(modal, parameters);

            // A null result from the dialog makes handleResult return false, and the asset is left
            // unchanged.
            return handleResult(result, imageAsset);
        }
    }

    #endregion // ScaleImageAsync

    #region EditImageAsync

    /// <summary>
    ///     Bild bearbeiten.
    /// </summary>
    /// <param name="modal">Modals-Service.</param>
    /// <param name="imageAsset">Asset des Bild.</param>
    /// <param name="eps">Zusätzliche Einstellungen.</param>
    /// <returns>
    ///     <c>true</c> wenn das Bild erfolgreich verändert wurde, sonst <c>false</c>.
    /// </returns>
    public static async Task<bool> EditImageAsync(
        IModalService modal,
        WebImageAsset imageAsset,
        ImageAssetEditParameters? eps = null)
    {
        if (!CanEditImage(imageAsset))
        {
            return false;
        }

        using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, imageAsset))
        {
            EditImageParameters parameters = new();
            fillParameters(parameters, imageAsset);
            fillParameters(parameters, eps);

            var result = await ImageEditComponentHelper.ShowImageEditComponent(modal, parameters);

            return handleResult(result, imageAsset);
        }
    }

    /// <summary>
    ///     Bild bearbeiten.
    /// </summary>
    /// <param name="modal">Modals-Service.</param>
    /// <param name="imageFilePath">Pfad des Bildes.</param>
    /// <param name="eps">Zusätzliche Einstellungen.</param>
    /// <returns>
    ///     <c>true</c> wenn das Bild erfolgreich verändert wurde, sonst <c>false</c>.
    /// </returns>
    public static async Task<(bool hasChange, string? imageFilePath)> EditImageAsync(
        IModalService modal,
        string imageFilePath,
        ImageAssetEditParameters? eps = null)
    {
        if (!CanEditImage(imageFilePath))
        {
            return (false, imageFilePath);
        }

        // No access check and no asset: the file at this path is both the original and the working
        // copy.
        EditImageParameters parameters = new();
        fillParameters(parameters, imageFilePath);
        fillParameters(parameters, eps);

        var result = await ImageEditComponentHelper.ShowImageEditComponent(modal, parameters);

        // A null result leaves the caller's path unchanged; otherwise the caller gets the editor's
        // working copy path, which may differ from the input, for example when the file type
        // changed.
        if (result == null)
        {
            return (false, imageFilePath);
        }
        else
        {
            return (true, result.WorkingCopyImageFilePath);
        }
    }

    #endregion // EditImageAsync

    #region fillParameters

    /// <summary>
    ///     Füllt die allgmeinen Parameter.
    /// </summary>
    /// <param name="parameters">Parameter.</param>
    /// <param name="imageAsset">Asset des Bild.</param>
    private static void fillParameters(
        IImageEditingParameters parameters,
        WebImageAsset? imageAsset)
    {
        if (imageAsset == null)
        {
            throw new ArgumentNullException(nameof(imageAsset));
        }

        // The original and working copy are separate files; rotateImage reads the first and
        // overwrites the second.
        parameters.OriginalImageFilePath = imageAsset.GetFilePath(ImageFileVersion1.Original);
        parameters.WorkingCopyImageFilePath = imageAsset.GetFilePath(ImageFileVersion1.WorkingCopy);
        parameters.UseEmbeddedColorManagement = imageAsset.WebProject.SettingsImages.LoadImagesWithColorProfile;
        // Stored transformations from the asset's XML let the editor and rotateImage replay
        // earlier edits on the untouched original.
        parameters.StoreInformations = StoreController.DeserializeFromXml(imageAsset.TransformationsXml);
        parameters.HandleInfoLinkClick = () =>
                                         MainHost.Instance.ExecuteOnlineCommand("ImageEditing-Form-Help", null);
    }

    private static void fillParameters(
        IImageEditingParameters parameters,
        string imageFilePath)
    {
        parameters.OriginalImageFilePath = imageFilePath ?? throw new ArgumentNullException(nameof(imageFilePath));
        parameters.WorkingCopyImageFilePath = imageFilePath;
        parameters.UseEmbeddedColorManagement = MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile;
        // A plain file has no stored transformation history, so editing starts from the file as it
        // is.
        parameters.StoreInformations = null;
        parameters.HandleInfoLinkClick = () =>
                                         MainHost.Instance.ExecuteOnlineCommand("ImageEditing-Form-Help", null);
    }

    private static void fillParameters(
        IImageEditingParameters parameters,
        ImageAssetEditParameters? eps)
    {
        // With no settings, resize, rotate and plain crop are allowed, crop zoom and
        // non-rectangular crop are off, no crop zoom size is forced, the Home tab opens first, and
        // rotation is clockwise.
        if (eps == null)
        {
            parameters.AllowResize = true;
            parameters.AllowRotate = true;
            parameters.AllowCrop = true;
            parameters.AllowCropZoom = false;
            parameters.AllowNonRectangularCrop = false;
            parameters.ForceCropZoomSize = Size.Empty;
            parameters.InitialTabPage = ImageEditInitialTabPage.Home;
            parameters.UseEmbeddedColorManagement = MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile;
            parameters.Clockwise = true;
            parameters.HandleInfoLinkClick = () =>
                                             MainHost.Instance.ExecuteOnlineCommand("ImageEditing-Form-Help", null);

            return;
        }

        parameters.AllowResize = eps.AllowResize;
        parameters.AllowRotate = eps.AllowRotate;
        parameters.AllowCrop = eps.AllowCrop;
        parameters.AllowCropZoom = eps.AllowCropZoom;
        parameters.AllowNonRectangularCrop = eps.AllowNonRectangularCrop;
        parameters.ForceCropZoomSize = eps.ForceCropZoomSize;
        parameters.InitialTabPage = eps.InitialTabPage;
        parameters.UseEmbeddedColorManagement = MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile;
        parameters.Clockwise = eps.Clockwise;
        parameters.HandleInfoLinkClick = () =>
                                         MainHost.Instance.ExecuteOnlineCommand("ImageEditing-Form-Help", null);
    }

    #endregion // fillParameters

    #region handleResult

    /// <summary>
    ///     Nach Aenderung Ergebnis behandeln.
    /// </summary>
    /// <param name="result">Ergebnis.</param>
    /// <param name="imageAsset">Bild.</param>
    /// <returns>
    ///     <c>true</c> Wenn Bild wurde geaendert, sonst <c>false</c>.
    /// </returns>
    private static bool handleResult(IImageEditingResult? result, WebImageAsset imageAsset)
    {
        // A null result means nothing changed, so no state on the asset is touched and nothing is
        // stored.
        if (result == null)
        {
            return false;
        }

        // The result's operation list is serialized back into the asset, so later edits can replay
        // it through fillParameters.
        imageAsset.TransformationsXml = StoreController.SerializeToXml(result.StoreInformations);
        imageAsset.CommitState = NorvoFen.RuntimeBase.Model.CommitState.Modified;

        // Setting the preview size to Size.Empty resets the size kept for the preview output
        // flavor after the image content changed.
        imageAsset.SetContentCopyImageSizeInPixel(
            NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.OutputFlavor.Preview,
            Size.Empty,
            "Größe des Bildes für Preview wegen https://tracker.example/c/card-1 zurücksetzen.");

        // The working copy file is replaced only when the result's extension differs from the
        // current working copy's, compared case-insensitively. Example: a current working copy
        // ending in .jpg and a result ending in .png triggers the replacement, while .JPG against
        // .jpg does not. rotateImage returns the working copy path itself, so after a rotation
        // this branch never runs.
        if (!string.IsNullOrEmpty(result.WorkingCopyImageFilePath)
            && !ZspPathHelper.GetExtension(result.WorkingCopyImageFilePath)
            .EqualsNoCase(ZspPathHelper.GetExtension(imageAsset.GetFilePath(ImageFileVersion1.WorkingCopy))))
        {
            WebImageAssetFileNameController.ReplaceWorkingCopyWithNewFile(imageAsset,
                                                                          result.WorkingCopyImageFilePath,
                                                                          true);
        }

        // Storing comes last, after the XML, commit state, preview size and file name have all
        // been updated.
        imageAsset.Store();

        return true;
    }

    #endregion //   handleResult

    #region rotate

    /// <summary>
    ///     Rotiert das Bild um 90 Grad, je nach Einstellung im oder gegen den Uhrzeigersinn.
    /// </summary>
    /// <param name="parameters">Parameter.</param>
    /// <returns>
    ///     Ergebnis.
    /// </returns>
    private static RotateImageResult rotateImage(RotateImageParameters? parameters)
    {
        if (parameters == null)
        {
            throw new ArgumentNullException(nameof(parameters));
        }

        // Both paths must be set before the original is loaded and the working copy is
        // overwritten.
        if (parameters.OriginalImageFilePath == null)
        {
            throw new ArgumentNullException(nameof(parameters), "Original image file path not specified.");
        }

        if (parameters.WorkingCopyImageFilePath == null)
        {
            throw new ArgumentNullException(nameof(parameters), "Working copy image file path not specified.");
        }

        // The original is always loaded as 32-bit ARGB, so repeated rotations start from the
        // untouched source and not from an earlier working copy.
        using (var originalImage = CoreImageHelper.LoadImage(parameters.OriginalImageFilePath,
                                                             parameters.UseEmbeddedColorManagement,
                                                             PixelFormat.Format32bppArgb))
        {
            // Earlier rotations are taken out of the stored list and their total is returned in
            // totalRotate, so one combined rotation is applied instead of stacking separate ones.
            parameters.StoreInformations =
                OperationIntelligence.StripRotateInformations(parameters.StoreInformations,
                                                              out var totalRotate);

            StoreController storeController = new StoreController().
                                              SetAllStoredImageOperations(parameters.StoreInformations);

            RotateImageOperation operation = new RotateImageOperation(storeController);

            // Example: if totalRotate comes back as 90, a clockwise step makes it 180 and a
            // counter-clockwise step makes it 0.
            totalRotate += parameters.Clockwise ? 90 : -90;

            // The remaining stored operations are replayed on the original, and the combined
            // rotation is passed in as an additional action on the same store controller, so the
            // rotation is recorded in that controller's operation list.
            var transformedImage =
                storeController.
                ReplayStoredImageOperations(originalImage,
                                            parameters.UseEmbeddedColorManagement,
                                            new AdditionalActionToPerform
                                            {
                                                Operation = operation,
                                                Action    =
                                                    sourceImage => operation.Rotate(
                                                        sourceImage,
                                                        totalRotate,
                                                        ImageOperationApplyStoreBehaviour.ChangeRotateInformations),
                                            });

            try
            {
                // The old working copy is deleted before the transformed image is saved to the
                // same path.
                ZspSafeFileOperations.SafeDeleteFile(parameters.WorkingCopyImageFilePath);

                new BaseImaging.ZetaImagingLoaderSaver().
                    SaveImage(new FileInfo(parameters.WorkingCopyImageFilePath),
                              transformedImage);
            }
            finally
            {
                // The finally block disposes the transformed image even when deleting or saving
                // throws.
                transformedImage?.Dispose();
            }

            ZspSimpleFileAccessProtector.DoGarbageCollect(true, true);

            // The returned operations come from the store controller and include the new combined
            // rotation; handleResult serializes them into the asset.
            return new RotateImageResult
            {
                StoreInformations        = storeController.GetAllStoredImageOperations(),
                WorkingCopyImageFilePath = parameters.WorkingCopyImageFilePath,
            };
        }
    }

    #endregion // rotate
}
