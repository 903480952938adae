/*
 * Options for an image edit session: which resize, rotate and crop operations are allowed, a
 * forced crop zoom size, the rotation direction and the starting tab.
 */
using System.Drawing;
using NorvoFen.Main.Assets.UI.Images.Other.Models;

namespace NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;

internal sealed class ImageAssetEditParameters
{
    public bool AllowResize { get; set; }

    public bool AllowRotate { get; set; }

    public bool AllowCrop { get; set; }

    public bool AllowCropZoom { get; set; }

    public bool AllowNonRectangularCrop { get; set; }

    public Size ForceCropZoomSize { get; set; }

    public bool Clockwise { get; set; }

    public ImageEditInitialTabPage InitialTabPage { get; set; }
}
