using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

/// <summary>
/// Turns mouse hits into hover and selection states of the tabs, repaints what changed and raises
/// the selection events (Changing can veto).
/// </summary>
internal sealed class HitTestController
{
    private readonly MyGeneralChildTabHeaderControl _owner;

    private BackendHeaderItemWrapper? _previousHoverLayout;
    private BackendHeaderItemWrapper? _currentHoverLayout;

    private BackendHeaderItemWrapper? _previousSelectedLayout;
    private BackendHeaderItemWrapper? _currentSelectedLayout;

    public HitTestController(MyGeneralChildTabHeaderControl owner)
    {
        _owner = owner;
    }

    public event EventHandler<SelectedHeaderItemChangingEventArgs> SelectedLayoutChanging;

    public event EventHandler<SelectedHeaderItemChangedEventArgs> SelectedLayoutChanged;

    /// <summary>Forgets the selection, e.g. after the selected tab was removed.</summary>
    public void RemoveSelection()
    {
        _previousSelectedLayout = null;
        _currentSelectedLayout = null;
    }

    public void NotifyMouseMove(HitTestResult hitInfo)
    {
        _previousHoverLayout = _currentHoverLayout;
        _currentHoverLayout = hitInfo.Layout;

        if (!isEqual(_previousHoverLayout, _currentHoverLayout))
        {
            handleHoverChanged();
        }
    }

    public void NotifyMouseLeave()
    {
        _previousHoverLayout = _currentHoverLayout;
        _currentHoverLayout = null;

        if (!isEqual(_previousHoverLayout, _currentHoverLayout))
        {
            handleHoverChanged();
        }
    }

    /// <summary>
    /// A hit on a tab selects it (unless a Changing handler cancels); a hit beside the tabs
    /// changes nothing.
    /// </summary>
    public void NotifyMouseClick(HitTestResult hitInfo, MouseButtons buttons = MouseButtons.Left, Point? pos = default)
    {
        if (hitInfo.Layout == null)
        {
            return;
        }

        _previousSelectedLayout = _currentSelectedLayout;

        if (!isEqual(_previousSelectedLayout, hitInfo.Layout))
        {
            var changing = new SelectedHeaderItemChangingEventArgs(
                _previousSelectedLayout?.Index ?? -1,
                _previousSelectedLayout?.UnderlyingInfo,
                hitInfo.Layout.Index,
                hitInfo.Layout.UnderlyingInfo,
                buttons,
                pos);
            SelectedLayoutChanging?.Invoke(this, changing);
            if (changing.Cancel)
            {
                return;
            }
        }

        _currentSelectedLayout = hitInfo.Layout;

        // The new tab is marked before the event, so its handlers read the new selection; selecting
        // the same tab again repaints it too (SelectItemAt clears the other states first).
        handleSelectedChanged();

        if (!isEqual(_previousSelectedLayout, _currentSelectedLayout))
        {
            SelectedLayoutChanged?.Invoke(this, new SelectedHeaderItemChangedEventArgs(
                _previousSelectedLayout?.Index ?? -1,
                _previousSelectedLayout?.UnderlyingInfo,
                _currentSelectedLayout.Index,
                _currentSelectedLayout.UnderlyingInfo,
                buttons,
                pos));
        }
    }

    private void handleHoverChanged()
    {
        if (_previousHoverLayout != null)
        {
            _previousHoverLayout.State &= ~ItemState.Hover;
            _owner.Invalidate(calcDrawRectangle(_previousHoverLayout));
        }

        if (_currentHoverLayout != null)
        {
            _currentHoverLayout.State |= ItemState.Hover;
            _owner.Invalidate(calcDrawRectangle(_currentHoverLayout));
        }

        _owner.Update();
    }

    private void handleSelectedChanged()
    {
        if (_previousSelectedLayout != null && !ReferenceEquals(_previousSelectedLayout, _currentSelectedLayout))
        {
            _previousSelectedLayout.State &= ~ItemState.Selected;
            _owner.Invalidate(calcDrawRectangle(_previousSelectedLayout));
        }

        if (_currentSelectedLayout != null)
        {
            _currentSelectedLayout.State |= ItemState.Selected;
            _owner.Invalidate(calcDrawRectangle(_currentSelectedLayout));
        }

        _owner.NotifyNeedUpdateUI();
        _owner.Update();
    }

    private Rectangle calcDrawRectangle(BackendHeaderItemWrapper layout)
    {
        return _owner.WrapperItems == null
            ? Rectangle.Empty
            : OneCombinedItemViewInfo.GetHitItemRect(_owner, _owner.WrapperItems, _owner.ClientSize.Width, layout, _owner.DimensionInfos);
    }

    private static bool isEqual(BackendHeaderItemWrapper? one, BackendHeaderItemWrapper? two)
    {
        return one == null ? two == null : two != null && one.Index == two.Index;
    }
}
