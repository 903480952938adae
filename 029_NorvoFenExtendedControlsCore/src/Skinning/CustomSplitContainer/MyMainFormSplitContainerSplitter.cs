/*
 * Splitter that works out its size from the minimum bounds its painter reports for its current
 * info.
 */
namespace NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer;

public class MyMainFormSplitContainerSplitter(SplitContainerControl container) : SplitContainerSplitter(container)
{
    public int CalcSize(Graphics g)
    {
        var size = ObjectPainter.CalcObjectMinBounds(g, Painter, Info).Size;
        // The result is clamped, so a zero-sized minimum still yields 1.
        return Math.Max(1, Helper.GetSize(size));
    }
}
