/*
 * Options for the scale dialog: the owner window, the required image paths, per-feature Allow
 * flags, a crop-zoom size, stored operation information and the initial tab page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI;

namespace NorvoFen.ImageEditing.UIFull.Parameters;

public sealed class ScaleImageParameters : IImageEditingParameters
{
    /// <summary>
    /// When null, ScaleImage makes the currently active form the owner.
    /// </summary>
    public IWin32Window? Owner { get; set; }
    public bool AllowFilter { get; set; }
    public bool AllowFrames { get; set; }
    public bool AllowResize { get; set; }
    public bool AllowRotate { get; set; }
    public bool AllowCrop { get; set; }
    public bool AllowCropZoom { get; set; }
    public bool AllowNonRectangularCrop { get; set; }
    public bool Clockwise { get; set; }
    /// <summary>
    /// Required: ScaleImage throws ArgumentNullException when this or WorkingCopyImageFilePath is
    /// null.
    /// </summary>
    public string? OriginalImageFilePath { get; set; }
    public bool UseEmbeddedColorManagement { get; set; }
    public string? WorkingCopyImageFilePath { get; set; }
    public Size ForceCropZoomSize { get; set; }
    public ImageOperationStoreInformation[]? StoreInformations { get; set; }
    public Action? HandleInfoLinkClick { get; set; }
    public InitialTabPage InitialTabPage { get; set; }
}
