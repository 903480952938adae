/*
 * Options for RotateImage, which runs its controller without showing a dialog. The fields mirror
 * the edit options minus frames, filter, focus point and taskbar; every bool starts false.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI;

namespace NorvoFen.ImageEditing.UIFull.Parameters;

public sealed class RotateImageParameters : IImageEditingParameters
{
    public IWin32Window? Owner { get; set; }
    public bool AllowResize { get; set; }
    public bool AllowRotate { get; set; }
    public bool AllowCrop { get; set; }
    public bool AllowCropZoom { get; set; }
    public bool AllowNonRectangularCrop { get; set; }
    public bool Clockwise { get; set; }
    /// <summary>
    /// Required: RotateImage throws ArgumentNullException when this or WorkingCopyImageFilePath is
    /// null.
    /// </summary>
    public string? OriginalImageFilePath { get; set; }
    public string? WorkingCopyImageFilePath { get; set; }
    public Size ForceCropZoomSize { get; set; }
    public bool UseEmbeddedColorManagement { get; set; }
    public ImageOperationStoreInformation[]? StoreInformations { get; set; }
    public Action? HandleInfoLinkClick { get; set; }
    public InitialTabPage InitialTabPage { get; set; }
}
