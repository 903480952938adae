/*
 * Tracks which header item the mouse hovers over, whether it is over the plus area, and which item
 * is selected, and repaints only the affected rectangles of the owner control. Mouse moves, mouse
 * leave, clicks and the keyboard methods feed hit-test results in. Each one moves the current
 * value into its previous field, compares the two, and on a difference toggles the Hover or
 * Selected flag on the wrappers, invalidates their draw rectangles and calls Update. Clicks raise
 * a cancellable changing event before the selection moves and a changed event after it. Keyboard
 * methods turn an array position into a hit-test result and reuse the click path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.Frontend;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendBase;

internal sealed class HitTestController(TopSelectionRootControl owner)
{
    /// <summary>
    /// Previous/current pairs: each notify method moves the current value into the previous field
    /// before storing the new one, so each pair describes the latest transition.
    /// </summary>
    private bool? _previousPlusHover;
    private bool? _currentPlusHover;
    private BackendHeaderItemWrapper? _previousHoverLayout;
    private BackendHeaderItemWrapper? _currentHoverLayout;
    private BackendHeaderItemWrapper? _previousSelectedLayout;
    private BackendHeaderItemWrapper? _currentSelectedLayout;
    /// <summary>
    /// Scaled layout sizes, computed from owner on first use and dropped by RecreateAll so that the
    /// next access computes them again.
    /// </summary>
    private DimensionInfosScaled? _dimensionInfosScaled;

    private DimensionInfosScaled dimensionInfosScaled
    {
        get { return _dimensionInfosScaled ??= DimensionInfos.GetScaled(owner); }
    }

    public event EventHandler<RightClickOnItemEventArgs>? RightClickOnItem;
    public event EventHandler<SelectedHeaderItemChangingEventArgs>? SelectedLayoutChanging;
    public event EventHandler<SelectedHeaderItemChangedEventArgs>? SelectedLayoutChanged;

    /// <summary>
    /// Only forgets the references; the Selected flag on the wrappers is left as it is and nothing
    /// is repainted.
    /// </summary>
    public void RemoveSelection()
    {
        _previousSelectedLayout = null;
        _currentSelectedLayout = null;
    }

    private void handlePlusChanged()
    {
        // Invalidates only the plus rectangle, and Update paints it at once instead of waiting for
        // the next paint message.
        owner.Invalidate(owner.GetPlusRect());
        owner.Update();
    }

    private void handleHoverChanged()
    {
        bool wasUpdateStatus = false;
        if (_previousHoverLayout.WasChanged(_currentHoverLayout))
        {
            // The old item loses Hover and the new one gains it; both rectangles are invalidated
            // so that one Update call repaints them together.
            if (_previousHoverLayout != null)
            {
                Rectangle previousRectangle = calcDrawRectangle(_previousHoverLayout);
                _previousHoverLayout.State &= ~ItemState.Hover;
                owner.Invalidate(previousRectangle);
                wasUpdateStatus = true;
            }
            if (_currentHoverLayout != null)
            {
                Rectangle currentRectangle = calcDrawRectangle(_currentHoverLayout);
                _currentHoverLayout.State |= ItemState.Hover;
                owner.Invalidate(currentRectangle);
                wasUpdateStatus = true;
            }
        }
        // Update and the hover notification run only when at least one item's flag was changed.
        if (wasUpdateStatus)
        {
            owner.Update();
            owner.NotifyHoverChanged(_currentHoverLayout);
        }
    }

    private void handleSelectedChanged(bool force)
    {
        bool wasUpdateStatus = false;
        // With force true the flags and rectangles are refreshed even when WasChanged reports no
        // change; NotifyMouseClick passes true after it has found a difference itself.
        if (force || _previousSelectedLayout.WasChanged(_currentSelectedLayout))
        {
            if (_previousSelectedLayout != null)
            {
                Rectangle previousRectangle = calcDrawRectangle(_previousSelectedLayout);
                _previousSelectedLayout.State &= ~ItemState.Selected;
                owner.Invalidate(previousRectangle);
                wasUpdateStatus = true;
            }
            if (_currentSelectedLayout != null)
            {
                Rectangle currentRectangle = calcDrawRectangle(_currentSelectedLayout);
                _currentSelectedLayout.State |= ItemState.Selected;
                owner.Invalidate(currentRectangle);
                wasUpdateStatus = true;
            }
        }
        // After repainting, the owner is told to refresh its UI and the new selection is scrolled
        // into view.
        if (wasUpdateStatus)
        {
            owner.NotifyNeedUpdateUI();
            owner.Update();
            ensureLayoutVisible(_currentSelectedLayout);
        }
    }

    /// <summary>
    /// Builds the visible window from the current horizontal scroll position and the parent's
    /// client size, which is 1 by 1 when there is no parent, and scrolls only when the item's
    /// rectangle is not fully inside it.
    /// </summary>
    private void ensureLayoutVisible(BackendHeaderItemWrapper? layout)
    {
        if (layout != null)
        {
            Rectangle layoutDrawRectangle = calcDrawRectangle(layout);
            int x = owner.GetXScrollPosition();
            const int y = 0;
            Rectangle parentView = new Rectangle(x, y, (owner.Parent?.ClientRectangle.Width ?? 1) , (owner.Parent?.ClientRectangle.Height ?? 1) );
            if (!parentView.Contains(layoutDrawRectangle))
            {
                int additionalScrollOffset = calcAdditionalScrollOffset();
                // Scrolling left jumps to the item's left edge minus the left padding and stops
                // at zero.
                if (layoutDrawRectangle.Left <= parentView.Left)
                {
                    owner.SetXScrollPosition(Math.Max(0, layoutDrawRectangle.Left - dimensionInfosScaled.InnerControlPaddingLeft), true);
                }
                else
                {
                    // Scrolling right moves by the overhang plus the right padding and the extra
                    // offset: with scroll 100 and parent width 300 the view's right edge is 400,
                    // so item right 500 with padding 10 gives sX 110 and a new position of 210
                    // plus the extra offset.
                    int sX = layoutDrawRectangle.Right - parentView.Right + dimensionInfosScaled.InnerControlPaddingRight;
                    owner.SetXScrollPosition(owner.GetXScrollPosition() + sX + additionalScrollOffset, true);
                }
            }
        }
    }

    /// <summary>
    /// Extra right scroll is the width left over after fitting whole blocks, plus one gap: width
    /// 300 with block 80 and gap 10 gives 300 % 90 = 30, plus 10, so 40.
    /// </summary>
    private int calcAdditionalScrollOffset()
    {
        int availableWidth = owner.Parent?.ClientRectangle.Width ?? 1;
        int oneBlock = dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX;
        return (Math.Abs(availableWidth % oneBlock) + dimensionInfosScaled.OneLayoutBlockDistanceX);
    }

    private Rectangle calcDrawRectangle(BackendHeaderItemWrapper layout)
    {
        return OneHeaderItemViewInfo.CalcDrawRectangle(owner, layout);
    }

    /// <summary>
    /// Hover and plus state are compared independently, so one move can repaint both the hover
    /// items and the plus area.
    /// </summary>
    public void NotifyMouseMove(HitTestResult hitInfo)
    {
        _previousHoverLayout = _currentHoverLayout;
        _currentHoverLayout = hitInfo.Layout;
        if (!_previousHoverLayout.IsEqualTo(_currentHoverLayout))
        {
            handleHoverChanged();
        }
        _previousPlusHover = _currentPlusHover;
        _currentPlusHover = hitInfo.OverPlus;
        if (_previousPlusHover != _currentPlusHover)
        {
            handlePlusChanged();
        }
    }

    /// <summary>
    /// Clears hover only; the plus state stays as NotifyMouseMove last reported it.
    /// </summary>
    public void NotifyMouseLeave()
    {
        _previousHoverLayout = _currentHoverLayout;
        _currentHoverLayout = null;
        if (!_previousHoverLayout.IsEqualTo(_currentHoverLayout))
        {
            handleHoverChanged();
        }
    }

    private void OnSelectedHeaderItemChanging(SelectedHeaderItemChangingEventArgs args)
    {
        SelectedLayoutChanging?.Invoke(this, args);
    }

    private void OnSelectedHeaderItemChanged(SelectedHeaderItemChangedEventArgs args)
    {
        SelectedLayoutChanged?.Invoke(this, args);
    }

    public void NotifyMouseClick(HitTestResult hitInfo, MouseButtons buttons = MouseButtons.Left, Point? pos = null)
    {
        // Results that hit nothing are ignored entirely, so selection, events and the right click
        // are all skipped.
        if (hitInfo.IsOnAny())
        {
            _previousSelectedLayout = _currentSelectedLayout;
            if (hitInfo.IsOnLayout() && hitInfo.Layout != null)
            {
                // The changing event is raised only when a different item is clicked; if a handler
                // cancels, the method returns before the selection, the changed event and the
                // right-click event.
                if (!_previousSelectedLayout.IsEqualTo(hitInfo.Layout))
                {
                    SelectedHeaderItemChangingEventArgs args = new SelectedHeaderItemChangingEventArgs(_previousSelectedLayout?.UnderlyingInfo, hitInfo.Layout.Index, hitInfo.Layout.UnderlyingInfo, buttons, pos);
                    OnSelectedHeaderItemChanging(args);
                    if (args.Cancel)
                    {
                        return;
                    }
                }
                
                _currentSelectedLayout = hitInfo.Layout;
            }
            // When the click is not on a layout, previous and current hold the same reference
            // here. The changed event is raised before handleSelectedChanged moves the Selected
            // flags.
            if (!_previousSelectedLayout.IsEqualTo(_currentSelectedLayout))
            {
                SelectedHeaderItemChangedEventArgs args = new SelectedHeaderItemChangedEventArgs(_previousSelectedLayout?.UnderlyingInfo, hitInfo.Layout?.Index ?? -1, hitInfo.Layout?.UnderlyingInfo,
                    buttons, pos);
                OnSelectedHeaderItemChanged(args);
                handleSelectedChanged(true);
            }
            // Right clicks on an item raise the event even when the selection did not change; a
            // null pos is taken as (0,0) before PointToScreen.
            if (buttons == MouseButtons.Right && hitInfo.Layout != null)
            {
                RightClickOnItemEventArgs args = new RightClickOnItemEventArgs(hitInfo.Layout.Index, hitInfo.Layout.UnderlyingInfo, buttons, owner.PointToScreen(pos.GetValueOrDefault()));
                handleRightClick(args);
            }
        }
    }

    private void handleRightClick(RightClickOnItemEventArgs args)
    {
        RightClickOnItem?.Invoke(this, args);
    }

    /// <summary>
    /// The index comes from the Selected flag and is used as a position in infos, so wrapper Index
    /// values are expected to match array positions. Stepping left from 0 stays at 0, and the click
    /// uses the left button and no position.
    /// </summary>
    public void KeyboardGoLeft(BackendHeaderItemWrapper?[] infos)
    {
        if (infos is not { Length: > 0 })
        {
            return;
        }
        int selLayIdx = SelectionHelper.GetSelectedLayoutIndex(infos);
        HitTestResult hiInfo = SelectionHelper.MakeHiInfoForIndex(Math.Max(selLayIdx - 1, 0), infos);
        NotifyMouseClick(hiInfo);
    }

    public void KeyboardGoRight(BackendHeaderItemWrapper?[] infos)
    {

        if (infos is not { Length: > 0 })
        {
            return;
        }
        int selLayIdx = SelectionHelper.GetSelectedLayoutIndex(infos);
        // With no item flagged Selected, GetSelectedLayoutIndex gives 0, so Right goes to index 1;
        // at the last index it stays put.
        HitTestResult hiInfo = SelectionHelper.MakeHiInfoForIndex(Math.Min(selLayIdx + 1, infos.Length - 1), infos);
        NotifyMouseClick(hiInfo);
    }

    public void KeyboardGoFirst(BackendHeaderItemWrapper?[] infos)
    {
        if (infos is not { Length: > 0 })
        {
            return;
        }
        HitTestResult hiInfo = SelectionHelper.MakeHiInfoForIndex(0, infos);
        NotifyMouseClick(hiInfo);
    }

    public void KeyboardGoLast(BackendHeaderItemWrapper?[] infos)
    {
        if (infos is not { Length: > 0 })
        {
            return;
        }
        HitTestResult hiInfo = SelectionHelper.MakeHiInfoForIndex(infos.Length - 1, infos);
        NotifyMouseClick(hiInfo);
    }

    /// <summary>
    /// Only clears the cached dimensions; selection and hover state are kept.
    /// </summary>
    public void RecreateAll()
    {
        _dimensionInfosScaled = null;
    }
}
