/*
 * Options read by the edit dialog: the owner window, the required image paths, per-feature Allow
 * flags, a forced crop-zoom size, stored operation information and the initial tab page.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.ImageEditing.UI;

namespace NorvoFen.ImageEditing.UIFull.Parameters;

public sealed class EditImageParameters : IImageEditingParameters
{
    public bool AllowFrames { get; set; }
    public bool AllowFilter { get; set; }
    public bool AllowCrop { get; set; }
    public bool AllowCropZoom { get; set; }
    public bool ShowInTaskbar { get; set; }
    /// <summary>
    /// When null, EditImage makes the currently active form the owner.
    /// </summary>
    public System.Windows.Forms.IWin32Window? Owner { get; set; }
    public bool AllowResize { get; set; }
    public bool AllowRotate { get; set; }
    public bool AllowNonRectangularCrop { get; set; }
    public bool Clockwise { get; set; }
    /// <summary>
    /// Required: EditImage throws ArgumentNullException when this or WorkingCopyImageFilePath is
    /// null.
    /// </summary>
    public string? OriginalImageFilePath { get; set; }
    public bool UseEmbeddedColorManagement { get; set; }
    public string? WorkingCopyImageFilePath { get; set; }
    public Size ForceCropZoomSize { get; set; }
    /// <summary>
    /// This is the only flag that starts as true; every other bool here starts false.
    /// </summary>
    public bool AllowFocusPoint { get; set; } = true;
    public Action? HandleInfoLinkClick { get; set; }
    public ImageOperationStoreInformation[]? StoreInformations { get; set; }
    public InitialTabPage InitialTabPage { get; set; }
}
