/*
 * Computes grid geometry for the layout items from a control's DPI-scaled dimensions: columns that
 * fit a width, whole rows that fit a height, where an item starts, and which items meet a
 * rectangle. Items fill row by row, so index / columns gives the row and index % columns the
 * column.
 */
using System.Diagnostics.CodeAnalysis;
using Zeta.VoyagerLibrary.Core.WinForms.GdiPlus;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendBase;

internal sealed class HitTestHelper
{
    private Control _control;

    [AllowNull]
    [MaybeNull]
    private DimensionInfosScaled _dimensionInfosScaled;

    public HitTestHelper(Control control)
    {
        this._control = control;
    }

    private DimensionInfosScaled dimensionInfosScaled
    {
        get
        {
            return _dimensionInfosScaled ?? (_dimensionInfosScaled = DimensionInfos.ScaleForDpi(_control));
        }
    }

    public int GetColumnCount(int clientWidth)
    {
        int width = dimensionInfosScaled.OneLayoutBlockWidth;
        int distance = dimensionInfosScaled.OneLayoutBlockDistanceX;
        int columnCount = 0;
        int blocksWidth = 0;
        // A column counts only if its block ends strictly before clientWidth. For example, block
        // 200, gap 20 and width 650 count blocks ending at 200, 420 and 640, giving 3. Width 0
        // gives 0.
        do
        {
            blocksWidth += width;
            if (blocksWidth >= clientWidth)
            {
                break;
            }

            columnCount++;
            blocksWidth += distance;
        } while (blocksWidth < clientWidth);

        return columnCount;
    }

    public IEnumerable<int> GetCombinedItemIndexesInRect(Rectangle rectangle, int itemCount, int clientWidth)
    {
        // Each item's rectangle is built and tested in turn, and results are yielded lazily.
        for (int i = 0; i < itemCount; i++)
        {
            Rectangle rAct = getItemRectangle(i, clientWidth);
            if (rAct.IntersectsWith(rectangle))
            {
                yield return i;
            }
        }
    }

    public int GetRowsPerPage(Rectangle rectangle)
    {
        // Whole rows only: for example, height 500 over 150 + 10 gives 3.
        return rectangle.Height / (dimensionInfosScaled.CoreGlobalInnerControlHeight + dimensionInfosScaled.OneLayoutBlockDistanceY);
    }

    public Point GetCombinedItemStart(int index, int clientWidth)
    {
        int columnCount = GetColumnCount(clientWidth);
        // A width too narrow for one block yields 0 columns; forcing 1 stacks every item in its
        // own row instead of dividing by zero.
        if (columnCount <= 0)
        {
            columnCount = 1;
        }

        int row = index / columnCount;
        int column = index % columnCount;

        return new Point(
            dimensionInfosScaled.InnerControlPaddingLeft + (column * (dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX)),
            dimensionInfosScaled.InnerControlPaddingTop + (row * (dimensionInfosScaled.OneLayoutBlockHeight + dimensionInfosScaled.OneLayoutBlockDistanceY)));
    }

    private Rectangle getItemRectangle(int index, int clientWidth)
    {
        return new Rectangle(this.GetCombinedItemStart(index, clientWidth), new Size(dimensionInfosScaled.OneLayoutBlockWidth, dimensionInfosScaled.OneLayoutBlockHeight));
    }
}
