/*
 * Maps horizontal positions in the owner control to indexes of equally spaced item blocks and back
 * again. It uses the scaled left padding, block width and gap, and each block spans block width
 * plus gap, starting after the padding.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendBase;

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.Frontend;

internal static class HitTestHelper
{
    public static IEnumerable<int> GetCombinedItemIndexesInRect(Control owner, Rectangle rectangle, int itemCount)
    {
        List<int> ret = [];

        if (itemCount <= 0)
        {
            return ret.ToArray();
        }

        // Both rectangle edges are mapped to indexes and clamped, and every index between them is
        // returned. With padding 5, width 80 and gap 10, Left 100 gives 95 / 90 = 1 and Right 300
        // gives 295 / 90 = 3, so 1, 2 and 3.
        int iLeft1 = limitRange(getCombinedItemIndexAtX(owner, rectangle.Left), 0, itemCount - 1);
        int iLeft2 = limitRange(getCombinedItemIndexAtX(owner, rectangle.Right), 0, itemCount - 1);
        // With itemCount zero the method has already returned an empty result, so both bounds lie
        // within 0..itemCount-1 here.
        for (int i = iLeft1; i <= iLeft2; i++)
        {
            ret.Add(i);
        }

        return ret.ToArray();
    }

    private static int limitRange(int value, int minValue, int maxValue)
    {
        return Math.Min(maxValue, Math.Max(value, minValue));
    }

    private static int getCombinedItemIndexAtX(Control owner, int x)
    {
        DimensionInfosScaled dimensionInfosScaled = DimensionInfos.GetScaled(owner);
        x -= dimensionInfosScaled.InnerControlPaddingLeft;
        int oneBlock = dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX;
        // Integer division truncates toward zero, so points up to one block left of the padding
        // also give 0; a combined block size of zero throws DivideByZeroException.
        return x / oneBlock;
    }

    public static int GetCombinedItemStartX(Control owner, int index)
    {
        DimensionInfosScaled dimensionInfosScaled = DimensionInfos.GetScaled(owner);
        // Inverse of the index lookup: with the same sizes, index 1 starts at 5 + 1 * 90 = 95.
        return dimensionInfosScaled.InnerControlPaddingLeft + index * (dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX);
    }
}
