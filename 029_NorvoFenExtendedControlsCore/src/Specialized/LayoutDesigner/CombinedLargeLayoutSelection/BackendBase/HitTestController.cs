/*
 * Tracks which layout item the mouse is over and which one is selected in the owner control, which
 * scrolls horizontally. Mouse move, mouse leave, click and keyboard calls pass in hit-test
 * results. The controller moves the current reference into the previous slot and stores the new
 * one. It then clears or sets the Hover or Selected flag on each wrapper's State and repaints only
 * the two affected draw rectangles. A selection change raises a cancellable Changing event before
 * it is applied and a Changed event after it. The owner then scrolls so the selected item is in
 * view. Keyboard navigation builds a hit result for a target index and reuses the click path, so
 * it raises the same events.
 */
using NorvoFen.ExtendedControls.Core.General.CommonExtensions;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Frontend;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendBase;

internal sealed class HitTestController(LayoutSelectRootControl owner)
{
    /// <summary>
    /// Previous and current references let the handlers remove the flag from the old item and set
    /// it on the new one in a single pass.
    /// </summary>
    private BackendLayoutWrapper? _previousHoverLayout;

    private BackendLayoutWrapper? _currentHoverLayout;

    private BackendLayoutWrapper? _previousSelectedLayout;

    private BackendLayoutWrapper? _currentSelectedLayout;

    /// <summary>
    /// Computed on first use from the owner's DPI and cached afterwards, so a later DPI change is
    /// not picked up by this instance.
    /// </summary>
    private DimensionInfosScaled DimensionInfosScaled => field ??= DimensionInfos.ScaleForDpi(owner);

    private ImageInfosScaled ImageInfosScaled => field ??= ImageInfos.ScaleForDpi(owner);

    public void RemoveSelection()
    {
        // Only drops the references; no flag is cleared, no area is repainted and no event is
        // raised here.
        _previousSelectedLayout = null;
        _currentSelectedLayout = null;
    }

    private void handleHoverChanged()
    {
        var invalidated = false;

        // Each item's rectangle is invalidated on its own rather than the whole control, and
        // Update runs once at the end only if something was invalidated.
        if (_previousHoverLayout.WasChanged(_currentHoverLayout))
        {
            if (_previousHoverLayout != null)
            {
                var rect = calcDrawRectangle(_previousHoverLayout);
                _previousHoverLayout.State &= ~ItemState.Hover;
                owner.Invalidate(rect);
                invalidated = true;
            }

            if (_currentHoverLayout != null)
            {
                var rect = calcDrawRectangle(_currentHoverLayout);
                _currentHoverLayout.State |= ItemState.Hover;
                owner.Invalidate(rect);
                invalidated = true;
            }
        }

        if (invalidated)
        {
            owner.Update();
        }
    }

    private void handleSelectedChanged(bool force, bool animate = true)
    {
        var invalidated = false;

        // Clicks pass force=true, so both rectangles are redrawn even when the extension reports
        // no change.
        if (force || _previousSelectedLayout.WasChanged(_currentSelectedLayout))
        {
            if (_previousSelectedLayout != null)
            {
                var rect = calcDrawRectangle(_previousSelectedLayout);
                _previousSelectedLayout.State &= ~ItemState.Selected;
                owner.Invalidate(rect);
                invalidated = true;
            }

            if (_currentSelectedLayout != null)
            {
                var rect = calcDrawRectangle(_currentSelectedLayout);
                _currentSelectedLayout.State |= ItemState.Selected;
                owner.Invalidate(rect);
                invalidated = true;
            }
        }

        if (invalidated)
        {
            // After the repaint, the view scrolls to keep the new selection visible; with no
            // selection, ensureLayoutVisible does nothing.
            owner.NotifyNeedUpdateUI();
            owner.Update();
            ensureLayoutVisible(_currentSelectedLayout, animate);
        }
    }

    internal void ensureLayoutVisible(BackendLayoutWrapper? layout, bool animate = true)
    {
        if (layout is not null && owner.Parent is not null)
        {
            var itemRectangle = calcDrawRectangle(layout);
            // The visible window is expressed in content coordinates: it starts at the current X
            // scroll position and spans the parent's client size.
            var parentRectangle = new Rectangle(owner.GetXScrollPosition(), 0, owner.Parent.ClientRectangle.Width, owner.Parent.ClientRectangle.Height);
            if (!parentRectangle.Contains(itemRectangle))
            {
                var additionalScrollOffset = calcAdditionalScrollOffset();

                // An item cut off on the left is scrolled so its left edge sits one left padding
                // in from the window. Otherwise the view scrolls right by the overflow plus the
                // right padding plus the extra offset.
                if (itemRectangle.Left <= parentRectangle.Left)
                {
                    owner.SetXScrollPosition(itemRectangle.Left - DimensionInfosScaled.InnerControlPaddingLeft, animate);
                }
                else
                {
                    var distanceRight = (itemRectangle.Right - parentRectangle.Right) + DimensionInfosScaled.InnerControlPaddingRight;
                    owner.SetXScrollPosition(owner.GetXScrollPosition() + distanceRight + additionalScrollOffset, animate);
                }
            }
        }
    }

    /// <summary>
    /// Example: parent width 500, block width 100 and spacing 20 give a combined width of 120. 500
    /// % 120 = 20, and adding the spacing returns 40. Without a parent the width is 0, so the
    /// result is just the spacing.
    /// </summary>
    private int calcAdditionalScrollOffset()
    {
        var parentWidth = owner.Parent?.ClientRectangle.Width ?? 0;
        var combinedItemWidth = DimensionInfosScaled.OneLayoutBlockWidth + DimensionInfosScaled.OneLayoutBlockDistanceX;
        var overhang = Math.Abs(parentWidth % combinedItemWidth);
        return overhang + DimensionInfosScaled.OneLayoutBlockDistanceX;
    }

    private Rectangle calcDrawRectangle(BackendLayoutWrapper layout)
    {
        var drawRectangle = OneLayoutViewInfo.CalcDrawRectangle(DimensionInfosScaled, ImageInfosScaled, layout);
        return drawRectangle;
    }

    public void NotifyMouseMove(HitTestResult hitInfo)
    {
        // Moving over an empty area keeps the last hover; only NotifyMouseLeave clears it.
        if (hitInfo.IsOnAny())
        {
            _previousHoverLayout = _currentHoverLayout;
            _currentHoverLayout = hitInfo.Layout;

            if (!_previousHoverLayout.IsEqualTo(_currentHoverLayout))
            {
                handleHoverChanged();
            }
        }
    }

    public void NotifyMouseLeave()
    {
        _previousHoverLayout = _currentHoverLayout;
        _currentHoverLayout = null;

        if (!_previousHoverLayout.IsEqualTo(_currentHoverLayout))
        {
            handleHoverChanged();
        }
    }

    public event EventHandler<SelectedLayoutChangingEventArgs>? SelectedLayoutChanging;

    public event EventHandler<SelectedLayoutChangedEventArgs>? SelectedLayoutChanged;

    /// <summary>
    /// Both Trigger methods report the current selection, with index -1 and null info when nothing
    /// is selected.
    /// </summary>
    public void TriggerSelectedLayoutChangingEvent()
    {
        var args = new SelectedLayoutChangingEventArgs(_currentSelectedLayout?.Index ?? -1, _currentSelectedLayout?.UnderlyingInfo);
        SelectedLayoutChanging?.Invoke(this, args);
    }

    public void TriggerSelectedLayoutChangedEvent()
    {
        var args = new SelectedLayoutChangedEventArgs(_currentSelectedLayout?.Index ?? -1, _currentSelectedLayout?.UnderlyingInfo);
        SelectedLayoutChanged?.Invoke(this, args);
    }

    public void NotifyMouseClick(HitTestResult hitInfo, bool animate = true)
    {
        if (hitInfo.IsOnAny())
        {
            // Saved before the Changing event, so a cancelled click leaves previous and current
            // equal and nothing is redrawn.
            _previousSelectedLayout = _currentSelectedLayout;

            // A hit on something that is not a layout leaves the current selection unchanged, so
            // the comparison below finds no change and neither event fires.
            if (hitInfo.IsOnLayout())
            {
                if (!_previousSelectedLayout.IsEqualTo(hitInfo.Layout))
                {
                    var args = new SelectedLayoutChangingEventArgs(hitInfo.Layout?.Index ?? -1, hitInfo.Layout?.UnderlyingInfo);
                    SelectedLayoutChanging?.Invoke(this, args);

                    // Handlers can veto the change; the method then returns before the selection
                    // or any flag is touched.
                    if (args.Cancel)
                    {
                        return;
                    }
                }

                _currentSelectedLayout = hitInfo.Layout;
            }

            if (!_previousSelectedLayout.IsEqualTo(_currentSelectedLayout))
            {
                handleSelectedChanged(true, animate);

                {
                    var args = new SelectedLayoutChangedEventArgs(hitInfo.Layout?.Index ?? -1, hitInfo.Layout?.UnderlyingInfo);
                    SelectedLayoutChanged?.Invoke(this, args);
                }
            }
        }
    }

    public void KeyboardGoLeft(BackendLayoutWrapper[] infos)
    {
        if (infos == null)
        {
            return;
        }

        if (infos.Length <= 0)
        {
            return;
        }
        
        // Steps one index left, clamped to 0, so an index at or below 0 selects the first item.
        // Going through NotifyMouseClick raises the same events as a click.
        var hitInfo = SelectionHelper.MakeHiInfoForIndex(Math.Max(SelectionHelper.GetSelectedLayoutIndex(infos) - 1, 0), infos);
        NotifyMouseClick(hitInfo);
    }

    public void KeyboardGoRight(BackendLayoutWrapper[] infos)
    {
        if (infos == null)
        {
            return;
        }

        if (infos.Length <= 0)
        {
            return;
        }

        // Steps one index right, clamped to the last index, so pressing right on the last item
        // selects it again and nothing changes.
        var hitInfo = SelectionHelper.MakeHiInfoForIndex(Math.Min(SelectionHelper.GetSelectedLayoutIndex(infos) + 1, infos.Length - 1), infos);
        NotifyMouseClick(hitInfo);
    }

    public void KeyboardGoFirst(BackendLayoutWrapper[] infos)
    {
        if (infos == null)
        {
            return;
        }

        if (infos.Length <= 0)
        {
            return;
        }

        var hitInfo = SelectionHelper.MakeHiInfoForIndex(0, infos);
        NotifyMouseClick(hitInfo);
    }

    public void KeyboardGoLast(BackendLayoutWrapper[] infos)
    {
        if (infos == null)
        {
            return;
        }

        if (infos.Length <= 0)
        {
            return;
        }

        var hitInfo = SelectionHelper.MakeHiInfoForIndex(infos.Length - 1, infos);
        NotifyMouseClick(hitInfo);
    }

    public BackendLayoutWrapper? GetSelectedLayout()
    {
        return _currentSelectedLayout;
    }
}
