/*
 * Represents a picker entry that carries only an image, with no layout behind it.
 */
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Configuration;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.Helper;

internal class GuiMoreLayoutsInfo:BaseLayoutInfo
{
    public GuiMoreLayoutsInfo(Image? image)
    {
        LayoutImage=image;
    }
}
