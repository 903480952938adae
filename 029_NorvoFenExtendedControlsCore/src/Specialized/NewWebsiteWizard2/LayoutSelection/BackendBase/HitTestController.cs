/*
 * Turns mouse and keyboard input on the layout grid into item state flags, repaints and
 * notifications on the owning control. Mouse input arrives as hit-test results. For hover and for
 * selection the controller keeps a previous and a current result: it clears flags on the previous
 * item, sets them on the current one, invalidates both item rectangles and then paints at once.
 * Keyboard moves compute a target index from the column count and go through NotifyMouseClick, so
 * they select and scroll exactly as a left click does. DPI-scaled metrics are cached on first use
 * and dropped by RecreateAll.
 */
using Zeta.VoyagerLibrary.Core.WinForms.GdiPlus;
using Zeta.VoyagerLibrary.Core.Tools;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Frontend;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendBase;

internal sealed class HitTestController
{
    private LayoutSelectContentControl _owner;

    /// <summary>
    /// Before each hover change the current result is shifted into this slot, so the old item's
    /// hover flags can be cleared afterwards.
    /// </summary>
    private HitTestResult? _previousHoverLayout;

    private HitTestResult? _currentHoverLayout;

    /// <summary>
    /// Same shifting scheme for selection; the Selected flag is removed from the item held here.
    /// </summary>
    private HitTestResult? _previousSelectedLayout;

    private HitTestResult? _currentSelectedLayout;

    /// <summary>
    /// Built lazily from the owner and reset to null by RecreateAll, so the next access rescales.
    /// </summary>
    private DimensionInfosScaled? _dimensionInfosScaled;

    private ImageInfosScaled? _imageInfosScaled;

    public HitTestController(LayoutSelectContentControl owner)
    {
        this._owner = owner;
    }

    private DimensionInfosScaled dimensionInfosScaled
    {
        get
        {
            return _dimensionInfosScaled ?? (_dimensionInfosScaled = DimensionInfos.ScaleForDpi(_owner));
        }
    }

    private ImageInfosScaled imageInfosScaled => _imageInfosScaled ?? (_imageInfosScaled = ImageInfos.ScaleForDpi(_owner));

    /// <summary>
    /// Clear all internal data if the items are removed or re-added.
    /// </summary>
    public void Clear()
    {
        // Only the tracked results are dropped; State flags already set on items are left
        // untouched.
        _previousHoverLayout = null;
        _currentHoverLayout = null;
        _previousSelectedLayout = null;
        _currentSelectedLayout = null;
    }

    private int RowsPerPage
    {
        get
        {
            // A fresh helper is built on each read. Without a parent the empty rectangle has
            // height 0, so a page is 0 rows and page up or down keeps the current index.
            return new HitTestHelper(_owner).GetRowsPerPage(_owner.Parent?.ClientRectangle ?? default);
        }
    }

    /// <summary>
    /// Moves the hover flags from the previous item to the current one and repaints both. It then
    /// reports the tooltip anchor and sets the hand cursor, or reports null and restores the
    /// default cursor when nothing is hovered.
    /// </summary>
    private void handleHoverChanged(HitTestResult? hitTestResult)
    {
        bool doUpdate = false;

        if (_previousHoverLayout == null || _previousHoverLayout.WasChanged(_currentHoverLayout))
        {
            if (_previousHoverLayout?.Layout != null)
            {
                // The rectangle is taken before the flags change. All three hover-related flags
                // are cleared so a highlighted or pressed preview button is not left drawn on the
                // old item.
                Rectangle invalidate = calcDrawRectangleForInvalidate(_previousHoverLayout.Layout);
                _previousHoverLayout.Layout.State &= ~ItemState.Hover;
                _previousHoverLayout.Layout.State &= ~ItemState.HoverPreviewButton;
                _previousHoverLayout.Layout.State &= ~ItemState.PressedPreviewButton;
                _owner.Invalidate(invalidate);
                doUpdate = true;
            }

            if (_currentHoverLayout?.Layout != null)
            {
                Rectangle invalidate = calcDrawRectangleForInvalidate(_currentHoverLayout.Layout);
                _currentHoverLayout.Layout.State |= ItemState.Hover;
                // Hover is always set. Over the preview button, a held mouse button adds the
                // pressed look and a released one adds the hover look.
                if (hitTestResult != null && hitTestResult.OverPreviewButton)
                {
                    if (hitTestResult.MouseButtonDown)
                    {
                        _currentHoverLayout.Layout.State |= ItemState.PressedPreviewButton;
                    }
                    else
                    {
                        _currentHoverLayout.Layout.State |= ItemState.HoverPreviewButton;
                    }
                }

                _owner.Invalidate(invalidate);
                doUpdate = true;
            }
        }

        if (doUpdate)
        {
            // Update paints the invalidated areas immediately, before the owner is notified.
            _owner.Update();
            if (_currentHoverLayout?.Layout == null)
            {
                _owner.NotifyHoverChanged(null, Point.Empty);
                _owner.Cursor = Cursors.Default;
                return;
            }

            // The tooltip anchor is the item's grid start plus the content padding, less the
            // hit-test top subtraction and the tooltip offsets. For example, start (12,12),
            // padding left 8 and top 10, subtract 4 and offsets 6 and 6 give (14,12).
            Point position = new HitTestHelper(_owner).GetCombinedItemStart(_currentHoverLayout.Layout.Index, _owner.ClientSize.Width);
            Size size = imageInfosScaled.LayoutInhaltSize;
            position.Offset(imageInfosScaled.LayoutInhaltPadding.Left - imageInfosScaled.TooltipOffsetX,
                imageInfosScaled.LayoutInhaltPadding.Top - imageInfosScaled.LayoutHitTestInhaltPaddingTopSubtract - imageInfosScaled.TooltipOffsetY);
            Rectangle area = new Rectangle(position, size);
            Point point = new Point(area.Left, area.Top);
            Point pointScreen = _owner.PointToScreen(point);

            // An anchor above the screen point computed from the parent's location is pinned
            // there, minus the vertical tooltip offset.
            if (_owner.Parent != null)
            {
                Point parentTop = _owner.Parent.PointToScreen(_owner.Parent.Location);
                if (pointScreen.Y < parentTop.Y)
                {
                    pointScreen.Y = parentTop.Y - imageInfosScaled.TooltipOffsetY;
                }
            }

            _owner.NotifyHoverChanged(_currentHoverLayout.Layout, pointScreen);
            _owner.Cursor = Cursors.Hand;
        }
    }

    private void handlePreviewClick(BackendLayoutWrapper layout)
    {
        // The underlying info, or null when the wrapper is null, goes to the owner, and pending
        // paints run at once.
        _owner.NotifyLayoutPreviewClick(layout?.UnderlyingInfo);
        _owner.Update();
    }

    /// <summary>
    /// Its call site passes force true, so any new selection moves the Selected flag. Afterwards
    /// the owner refreshes its UI and the new selection is scrolled into view.
    /// </summary>
    private void handleSelectedChanged(bool force)
    {
        bool doUpdate = false;

        if (force || _previousSelectedLayout.WasChanged(_currentSelectedLayout))
        {
            if (_previousSelectedLayout?.Layout != null)
            {
                Rectangle invalidate = calcDrawRectangleForInvalidate(_previousSelectedLayout.Layout);
                _previousSelectedLayout.Layout.State &= ~ItemState.Selected;
                _owner.Invalidate(invalidate);
                doUpdate = true;
            }

            if (_currentSelectedLayout?.Layout != null)
            {
                Rectangle invalidate = calcDrawRectangleForInvalidate(_currentSelectedLayout.Layout);
                _currentSelectedLayout.Layout.State |= ItemState.Selected;
                _owner.Invalidate(invalidate);
                doUpdate = true;
            }
        }

        if (doUpdate)
        {
            _owner.NotifyNeedUpdateUI();
            _owner.Update();

            ensureLayoutVisible(_currentSelectedLayout?.Layout);
        }
    }

    private void ensureLayoutVisible(BackendLayoutWrapper? layout)
    {
        if (layout != null)
        {
            Rectangle rect = calcDrawRectangleForScrollVisible(layout);

            // The viewport starts at the current scroll position and has the parent's client size,
            // so the item rectangle from calcDrawRectangleForScrollVisible is compared in the same
            // scrolled coordinates.
            Rectangle visible = new Rectangle(0, _owner.GetYScrollPosition(), _owner.Parent?.ClientRectangle.Width ?? 0, _owner.Parent?.ClientRectangle.Height ?? 0);

            bool isIntersecting = visible.IntersectsWith(rect);
            // Scrolls when the item lies fully outside the viewport. When
            // ScrollPartiallyVisibleSelectedIntoView is set, it also scrolls for any intersecting
            // item, fully visible ones included.
            if ((isIntersecting && DimensionInfos.ScrollPartiallyVisibleSelectedIntoView) || !isIntersecting)
            {
                int additionalScrollOffset = calcAdditionalScrollOffset();
                // Items at or above the top edge scroll up. The first row goes to 0 so the top
                // padding shows; later rows align their top just below the padding.
                if (rect.Top <= visible.Top)
                {
                    int layoutIndex = layout.GetRowIndex(_owner.ClientSize.Width);
                    if (layoutIndex <= 0)
                    {
                        _owner.SetYScrollPosition(0, animate: true);
                        return;
                    }
                    else
                    {
                        _owner.SetYScrollPosition(rect.Top - dimensionInfosScaled.InnerControlPaddingTop, animate: true);
                        return;
                    }
                }
                else
                {
                    // Items below scroll down by their bottom overflow plus bottom padding plus
                    // the extra offset. For example, bottom 620, viewport bottom 500, padding 10
                    // and extra 30 scroll by 160.
                    int move = rect.Bottom - visible.Bottom + dimensionInfosScaled.InnerControlPaddingBottom;
                    _owner.SetYScrollPosition(_owner.GetYScrollPosition() + move + additionalScrollOffset, animate: true);
                }
            }
        }
    }

    /// <summary>
    /// Extra scroll equal to the partial row left when the client height is not a whole number of
    /// rows, plus one row gap. For example, height 500 with rows of 150 + 10 gives 500 % 160 = 20,
    /// plus 10 = 30.
    /// </summary>
    private int calcAdditionalScrollOffset()
    {
        int clientHeight = _owner.Parent?.ClientRectangle.Height ?? 0;
        int rowHeight = dimensionInfosScaled.CoreGlobalInnerControlHeight + dimensionInfosScaled.OneLayoutBlockDistanceY;
        return (Math.Abs(clientHeight % rowHeight) + dimensionInfosScaled.OneLayoutBlockDistanceY);
    }

    private Rectangle calcDrawRectangleForScrollVisible(BackendLayoutWrapper layout)
    {
        // Uses an empty area rather than the visible client area used for invalidation.
        return OneLayoutViewInfo.CalcDrawRectangle(Rectangle.Empty, layout, _owner.ClientSize.Width);
    }

    private Rectangle calcDrawRectangleForInvalidate(BackendLayoutWrapper layout)
    {
        return OneLayoutViewInfo.CalcDrawRectangle(_owner.GetFullVisibleClientArea(), layout, _owner.ClientSize.Width);
    }

    public void NotifyMouseMove(HitTestResult hitInfo)
    {
        // Every move shifts current into previous, but repaint work only happens when the two
        // results differ.
        _previousHoverLayout = _currentHoverLayout;
        _currentHoverLayout = hitInfo;

        if (!_previousHoverLayout.IsEqualTo(_currentHoverLayout))
        {
            handleHoverChanged(hitInfo);
        }
    }

    public void NotifyMouseLeave()
    {
        _previousHoverLayout = _currentHoverLayout;
        _currentHoverLayout = null;

        if (!_previousHoverLayout.IsEqualTo(_currentHoverLayout))
        {
            // Passing null means no preview-button flag is reapplied, and with no current item the
            // cursor returns to default.
            handleHoverChanged(null);
        }
    }

    public void NotifyMouseDoubleClick(HitTestResult hitInfo)
    {
        // Double-clicks on the preview button are not reported as layout double-clicks.
        if (hitInfo.IsOnAny() && !hitInfo.OverPreviewButton)
        {
            _owner.NotifyLayoutDoubleClick(hitInfo.Layout?.UnderlyingInfo);
        }
    }

    private void NotifyRightClick(HitTestResult hitInfo, LayoutItemRightClickEventArgs args)
    {
        if (hitInfo.IsOnAny() && !hitInfo.OverPreviewButton)
        {
            _owner.NotifyRightClickOnItem(args);
        }
    }

    public void NotifyMouseDown(HitTestResult hitInfo)
    {
        // Only the preview button reacts to mouse down: its pressed flag is set and the item is
        // repainted immediately, while selection waits for the click.
        if (hitInfo.IsOnLayout() && hitInfo.OverPreviewButton)
        {
            if (hitInfo?.OverPreviewButton == true && hitInfo.Layout != null)
            {
                hitInfo.Layout.State |= ItemState.PressedPreviewButton;
            }

            Rectangle invalidate = calcDrawRectangleForInvalidate(hitInfo.Layout);
            _owner.Invalidate(invalidate);
            _owner.Update();
        }
    }

    /// <summary>
    /// Serves real clicks and the keyboard moves below, which pass the default left button and no
    /// position.
    /// </summary>
    public void NotifyMouseClick(HitTestResult hitInfo, MouseButtons buttons = MouseButtons.Left, Point? pos = null)
    {
        if (hitInfo.IsOnLayout())
        {
            // A preview-button click opens the preview but leaves the selection unchanged.
            if (hitInfo.OverPreviewButton)
            {
                handlePreviewClick(hitInfo.Layout);
                Rectangle invalidate = calcDrawRectangleForInvalidate(hitInfo.Layout);
                _owner.Invalidate(invalidate);
            }

            // If not on the preview button, we're always selecting the item
            if (!hitInfo.OverPreviewButton)
            {
                _previousSelectedLayout = _currentSelectedLayout;
                _currentSelectedLayout = hitInfo;
                // Selection changes only when the result differs from the current one, and the
                // item is invalidated again after the change handler.
                if (!_previousSelectedLayout.IsEqualTo(_currentSelectedLayout))
                {
                    handleSelectedChanged(true);
                    Rectangle invalidate = calcDrawRectangleForInvalidate(hitInfo.Layout);
                    _owner.Invalidate(invalidate);
                }
            }

            if (buttons == MouseButtons.Right)
            {
                // The index is -1 without a layout. The screen position comes from pos, or from
                // the control's origin when pos is null. A right click on an item has already
                // selected it above.
                var args = new LayoutItemRightClickEventArgs(hitInfo.Layout?.Index ?? -1, hitInfo.Layout?.UnderlyingInfo, buttons, _owner.PointToScreen(pos ?? Point.Empty));
                NotifyRightClick(hitInfo, args);
            }
        }
    }

    public void KeyboardGoPageUp(BackendLayoutWrapper[] infos)
    {
        if (infos == null || infos.Length <= 0)
        {
            return;
        }

        HitTestResult result;
        int columnCount = new HitTestHelper(_owner).GetColumnCount(_owner.ClientSize.Width);
        // Moves up by one page of rows, clamped to the first item. For example, selected 20 with 3
        // columns and 4 rows per page gives 20 - 12 = 8.
        int indexUp = SelectionHelper.GetSelectedLayoutIndex(infos) - (columnCount * this.RowsPerPage);
        result = SelectionHelper.MakeHitInfoForIndex(Math.Max(indexUp, 0), infos);
        this.NotifyMouseClick(result);
    }

    public void KeyboardGoUp(BackendLayoutWrapper[] infos)
    {
        if (infos == null || infos.Length <= 0)
        {
            return;
        }

        HitTestResult result;
        int columnCount = new HitTestHelper(_owner).GetColumnCount(_owner.ClientSize.Width);
        // One row up means one column count back. For example, with 3 columns, 5 goes to 2, and 1
        // goes to -2, which is clamped to 0.
        int indexUp = SelectionHelper.GetSelectedLayoutIndex(infos) - columnCount;
        result = SelectionHelper.MakeHitInfoForIndex(Math.Max(indexUp, 0), infos);
        this.NotifyMouseClick(result);
    }

    public void KeyboardGoLeft(BackendLayoutWrapper[] infos)
    {
        if (infos == null || infos.Length <= 0)
        {
            return;
        }

        HitTestResult hitInfo;
        // Only the flat index changes, so Left from a row's first item lands on the previous row's
        // last item; at 0 it stays at 0.
        int indexLeft = SelectionHelper.GetSelectedLayoutIndex(infos) - 1;
        hitInfo = SelectionHelper.MakeHitInfoForIndex(Math.Max(indexLeft, 0), infos);
        this.NotifyMouseClick(hitInfo);
    }

    public void KeyboardGoRight(BackendLayoutWrapper[] infos)
    {
        if (infos == null || infos.Length <= 0)
        {
            return;
        }

        HitTestResult result;
        int indexRight = SelectionHelper.GetSelectedLayoutIndex(infos) + 1;
        // Clamped to the last index, so Right on the last item targets that item again.
        result = SelectionHelper.MakeHitInfoForIndex(Math.Min(indexRight, infos.Length - 1), infos);
        this.NotifyMouseClick(result);
    }

    public void KeyboardGoDown(BackendLayoutWrapper[] infos)
    {
        if (infos == null || infos.Length <= 0)
        {
            return;
        }

        HitTestResult result;
        int columnCount = new HitTestHelper(_owner).GetColumnCount(_owner.ClientSize.Width);
        int indexDown = SelectionHelper.GetSelectedLayoutIndex(infos) + columnCount;
        // Clamped to the last item. For example, with 10 items and 3 columns, Down from 8 gives
        // 11, which is clamped to 9.
        result = SelectionHelper.MakeHitInfoForIndex(Math.Min(indexDown, infos.Length - 1), infos);
        this.NotifyMouseClick(result);
    }

    public void KeyboardGoPageDown(BackendLayoutWrapper[] infos)
    {
        if (infos == null || infos.Length <= 0)
        {
            return;
        }

        HitTestResult result;
        int columnCount = new HitTestHelper(_owner).GetColumnCount(_owner.ClientSize.Width);
        // Mirror of page up, clamped to the last index.
        int indexDown = SelectionHelper.GetSelectedLayoutIndex(infos) + (columnCount * this.RowsPerPage);
        result = SelectionHelper.MakeHitInfoForIndex(Math.Min(indexDown, infos.Length - 1), infos);
        this.NotifyMouseClick(result);
    }

    public void KeyboardGoFirst(BackendLayoutWrapper[] infos)
    {
        if (infos == null || infos.Length <= 0)
        {
            return;
        }

        HitTestResult result;
        int indexFirst = 0;
        result = SelectionHelper.MakeHitInfoForIndex(indexFirst, infos);
        this.NotifyMouseClick(result);
    }

    public void KeyboardGoLast(BackendLayoutWrapper[] infos)
    {
        if (infos == null || infos.Length <= 0)
        {
            return;
        }

        HitTestResult result;
        int indexLast = infos.Length - 1;
        result = SelectionHelper.MakeHitInfoForIndex(indexLast, infos);
        this.NotifyMouseClick(result);
    }

    public void RecreateAll()
    {
        // The next access of either property calls ScaleForDpi again on the owner.
        _dimensionInfosScaled = null;
        _imageInfosScaled = null;
    }
}
