/*
 * Layout data for one item: top padding, label placement and offsets, the control itself, and its
 * pixel size, which is computed from the owning control and the parent client size.
 */
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.Main.PageContent.Articles.Common.Layouting;

public interface IItemLayoutInformation
{
    int YPaddingAddTop { get; }
    bool UseLabelSpaceForControl { get; }
    bool AlignLabelTop { get; }
    int LabelAdditionalAlignTopYOffset { get; }
    int InfoTextAdditionalAlignTopYOffset { get; }

    Control Control { get; }

    Size GetControlSizeInPixel(Control owningControl, Size parentClientSize);
}
