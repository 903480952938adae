using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UIFull;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using ZetaShortPaths;
using FullEditImageParameters = NorvoFen.ImageEditing.UIFull.Parameters.EditImageParameters;
using FullImageEditingParameters = NorvoFen.ImageEditing.UIFull.Parameters.IImageEditingParameters;
using FullImageEditingResult = NorvoFen.ImageEditing.UIFull.Parameters.IImageEditingResult;
using FullScaleImageParameters = NorvoFen.ImageEditing.UIFull.Parameters.ScaleImageParameters;

namespace NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;

/// <summary>
/// The image editing of the WinForms dialogs (image lists, favicon fields): the same as the
/// component editing, through the image editing forms of the full editing UI.
/// </summary>
internal static partial class AssetManagementImagesUIEditingController
{
    /// <summary>Edits the image in the editing form (with the given settings); true when it was changed (and stored).</summary>
    public static bool EditImage(WebImageAsset imageAsset, ImageAssetEditParameters? eps = null)
    {
        if (!CanEditImage(imageAsset)) return false;

        using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, imageAsset))
        {
            var parameters = new FullEditImageParameters();
            fillFullParameters(parameters, imageAsset);
            applySettings(parameters, eps);
            return handleFullResult(FullUIOperationsController.EditImage(parameters), imageAsset);
        }
    }

    /// <summary>Edits an image file (no asset); the path may change (another file type). True when it was changed.</summary>
    public static bool EditImage(ref string imageFilePath)
    {
        if (!CanEditImage(imageFilePath)) return false;

        var parameters = new FullEditImageParameters();
        fillFullParameters(parameters, imageFilePath, imageFilePath, null);
        var result = FullUIOperationsController.EditImage(parameters);
        if (result == null) return false;

        if (!string.IsNullOrEmpty(result.WorkingCopyImageFilePath)) imageFilePath = result.WorkingCopyImageFilePath;
        return true;
    }

    /// <summary>Scales the image in the scaling form; true when it was changed (and stored).</summary>
    public static bool ScaleImage(WebImageAsset imageAsset, ImageAssetEditParameters? eps)
    {
        if (!CanEditImage(imageAsset)) return false;

        using (MainHost.Instance.Project.AccessControlCentral.Check(AccessOperation.Edit, imageAsset))
        {
            var parameters = new FullScaleImageParameters();
            fillFullParameters(parameters, imageAsset);
            applySettings(parameters, eps);
            return handleFullResult(FullUIOperationsController.ScaleImage(parameters), imageAsset);
        }
    }

    private static void fillFullParameters(FullImageEditingParameters parameters, WebImageAsset imageAsset) =>
        fillFullParameters(parameters,
            imageAsset.GetFilePath(ImageFileVersion1.Original),
            imageAsset.GetFilePath(ImageFileVersion1.WorkingCopy),
            StoreController.DeserializeFromXml(imageAsset.TransformationsXml));

    /// <summary>As the component editing without settings: resize, rotate and plain crop, clockwise.</summary>
    private static void fillFullParameters(FullImageEditingParameters parameters, string originalFilePath, string workingCopyFilePath, ImageOperationStoreInformation[]? storeInformations)
    {
        parameters.Owner = MainHost.GetIntelligentActiveForm();
        parameters.OriginalImageFilePath = originalFilePath;
        parameters.WorkingCopyImageFilePath = workingCopyFilePath;
        parameters.StoreInformations = storeInformations;
        parameters.UseEmbeddedColorManagement = MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile;
        parameters.AllowResize = true;
        parameters.AllowRotate = true;
        parameters.AllowCrop = true;
        parameters.AllowCropZoom = false;
        parameters.AllowNonRectangularCrop = false;
        parameters.ForceCropZoomSize = Size.Empty;
        parameters.Clockwise = true;
        parameters.HandleInfoLinkClick = () => MainHost.Instance.ExecuteOnlineCommand("ImageEditing-Form-Help", null);
    }

    /// <summary>The given settings replace the defaults; none: the defaults stay.</summary>
    private static void applySettings(FullImageEditingParameters parameters, ImageAssetEditParameters? eps)
    {
        if (eps == null) return;

        parameters.AllowResize = eps.AllowResize;
        parameters.AllowRotate = eps.AllowRotate;
        parameters.AllowCrop = eps.AllowCrop;
        parameters.AllowCropZoom = eps.AllowCropZoom;
        parameters.AllowNonRectangularCrop = eps.AllowNonRectangularCrop;
        parameters.ForceCropZoomSize = eps.ForceCropZoomSize;
        parameters.Clockwise = eps.Clockwise;
    }

    /// <summary>As the component editing: the operations, the size and a new working copy file are stored with the image.</summary>
    private static bool handleFullResult(FullImageEditingResult? result, WebImageAsset imageAsset)
    {
        if (result == null) return false;

        imageAsset.TransformationsXml = StoreController.SerializeToXml(result.StoreInformations);
        imageAsset.CommitState = NorvoFen.RuntimeBase.Model.CommitState.Modified;

        if (!string.IsNullOrEmpty(result.WorkingCopyImageFilePath)
            && !ZspPathHelper.GetExtension(result.WorkingCopyImageFilePath)
                .EqualsNoCase(ZspPathHelper.GetExtension(imageAsset.GetFilePath(ImageFileVersion1.WorkingCopy))))
        {
            WebImageAssetFileNameController.ReplaceWorkingCopyWithNewFile(imageAsset, result.WorkingCopyImageFilePath, true);
        }

        imageAsset.SetContentCopyImageSizeInPixel(OutputFlavor.Preview, Size.Empty, "Größe nach dem Bearbeiten neu lesen.");
        imageAsset.Store();
        return true;
    }
}
