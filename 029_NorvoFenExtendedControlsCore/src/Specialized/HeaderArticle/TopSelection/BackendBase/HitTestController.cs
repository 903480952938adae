/*
 * Tracks which header item is hovered and which is selected in the owning control, turning
 * hit-test results from mouse moves, clicks and keyboard navigation into state-flag changes,
 * partial repaints and events. Each notification shifts the "current" wrapper into the "previous"
 * slot before storing the new one, so the pair always describes the latest transition. Selection
 * changes raise SelectedLayoutChanging (which can cancel), then SelectedLayoutChanged, then set
 * the Selected flag on the wrappers and scroll the new item into view. The Selected flags written
 * here are what SelectionHelper reads back when the keyboard methods work out the next index.
 */
using System.Drawing;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendBase;

internal sealed class HitTestController
{
  private readonly TopSelectionRootControl _owner;
  private bool? _previousPlusHover;
  private bool? _currentPlusHover;

  private BackendHeaderItemWrapper _previousHoverLayout;
  private BackendHeaderItemWrapper _currentHoverLayout;

  private BackendHeaderItemWrapper _previousSelectedLayout;
  private BackendHeaderItemWrapper _currentSelectedLayout;

  /// <summary>
  /// Scaled dimensions are cached lazily on first use; RecreateAll clears the cache so the next
  /// access scales them again.
  /// </summary>
  private DimensionInfosScaled _dimensionInfosScaled;

  public HitTestController(TopSelectionRootControl owner)
  {
    _owner = owner;
  }

  private DimensionInfosScaled dimensionInfosScaled =>
    _dimensionInfosScaled ??= DimensionInfos.GetScaled(_owner);

  /// <summary>
  /// Only the two references are dropped; the Selected flag on the wrapper and what is drawn stay
  /// as they are until the next selection change.
  /// </summary>
  public void RemoveSelection()
  {
    _previousSelectedLayout = null;
    _currentSelectedLayout = null;
  }

  private void handlePlusChanged()
  {
    // Only the plus area is invalidated, and Update paints it at once instead of waiting for the
    // next paint cycle.
    _owner.Invalidate(_owner.GetPlusRect());
    _owner.Update();
  }

  /// <summary>
  /// All invalidated rectangles are collected first so that a single Update repaints the old and
  /// new hover areas together.
  /// </summary>
  private void handleHoverChanged()
  {
    var needRedraw = false;

    if (_previousHoverLayout.WasChanged(
          _currentHoverLayout))
    {
      if (_previousHoverLayout != null)
      {
        var previousRect = calcDrawRectangle(_previousHoverLayout);
        _previousHoverLayout.State &= ~ItemState.Hover;

        _owner.Invalidate(previousRect);
        needRedraw = true;
      }

      if (_currentHoverLayout != null)
      {
        var currentRect = calcDrawRectangle(_currentHoverLayout);
        _currentHoverLayout.State |= ItemState.Hover;

        _owner.Invalidate(currentRect);
        needRedraw = true;
      }
    }

    if (needRedraw)
    {
      _owner.Update();
    }
  }

  private void handleSelectedChanged(bool force)
  {
    var needRedraw = false;

    // NotifyMouseClick passes force = true, so flags and repaint are applied even if WasChanged
    // would report no change.
    if (force || _previousSelectedLayout.WasChanged(
          _currentSelectedLayout))
    {
      if (_previousSelectedLayout != null)
      {
        var previousRect = calcDrawRectangle(_previousSelectedLayout);
        _previousSelectedLayout.State &= ~ItemState.Selected;
        _owner.Invalidate(previousRect);
        needRedraw = true;
      }

      if (_currentSelectedLayout != null)
      {
        var currentRect = calcDrawRectangle(_currentSelectedLayout);
        _currentSelectedLayout.State |= ItemState.Selected;
        _owner.Invalidate(currentRect);
        needRedraw = true;
      }
    }

    if (needRedraw)
    {
      // After the repaint, the new selection is scrolled into view; a null selection is ignored by
      // ensureLayoutVisible.
      _owner.NotifyNeedUpdateUI();
      _owner.Update();
      ensureLayoutVisible(_currentSelectedLayout);
    }
  }

  private void ensureLayoutVisible(BackendHeaderItemWrapper layout)
  {
    if (layout != null)
    {
      var rectangle = calcDrawRectangle(layout);
      if (_owner.Parent is not null)
      {
        // The visible window is expressed in the owner's coordinates: it starts at the current
        // horizontal scroll offset and is as wide as the parent's client area.
        var parentRectangle = new Rectangle(
          _owner.GetXScrollPosition(),
          0,
          _owner.Parent.ClientRectangle.Width,
          _owner.Parent.ClientRectangle.Height);

        if (!parentRectangle.Contains(rectangle))
        {
          var add = calcAdditionalScrollOffset();

          // When the item starts at or left of the visible window, it is aligned to the left edge
          // minus the inner padding. Otherwise it is scrolled right by the overflow, plus the
          // right padding, plus the extra offset.
          if (rectangle.Left <=
              parentRectangle.Left)
          {
            _owner.SetXScrollPosition(
              (rectangle.Left - dimensionInfosScaled.InnerControlPaddingLeft),
              true);
          }
          else
          {
            var diff = rectangle.Right -
                       parentRectangle.Right +
                       dimensionInfosScaled.InnerControlPaddingRight;

            _owner.SetXScrollPosition(
              _owner.GetXScrollPosition() + diff + add,
              true);
          }
        }
      }
    }
  }

  /// <summary>
  /// Extra scroll distance derived from how the parent width divides into block slots. For example,
  /// width 500, block 100 and distance 10 give a slot of 110, so 500 % 110 = 60, plus 10 = 70.
  /// </summary>
  private int calcAdditionalScrollOffset()
  {
    var xx = _owner.Parent?.ClientRectangle.Width ?? 0;
    var oneLayoutWidth = dimensionInfosScaled.OneLayoutBlockWidth + dimensionInfosScaled.OneLayoutBlockDistanceX;
    return Math.Abs(xx % oneLayoutWidth) + dimensionInfosScaled.OneLayoutBlockDistanceX;
  }

  private Rectangle calcDrawRectangle(BackendHeaderItemWrapper layout)
  {
    return OneHeaderItemViewInfo.CalcDrawRectangle(_owner, layout);
  }

  public void NotifyMouseMove(HitTestResult hitInfo)
  {
    _previousHoverLayout = _currentHoverLayout;
    _currentHoverLayout = hitInfo.Layout;

    if (!_previousHoverLayout.IsEqualTo(_currentHoverLayout))
    {
      handleHoverChanged();
    }

    _previousPlusHover = _currentPlusHover;
    // The field starts as null, so the first move always counts as a change and repaints the plus
    // area once.
    _currentPlusHover = hitInfo.OverPlus;

    if (_previousPlusHover != _currentPlusHover)
    {
      handlePlusChanged();
    }
  }

  public void NotifyMouseLeave()
  {
    _previousHoverLayout = _currentHoverLayout;
    _currentHoverLayout = null;

    if (!_previousHoverLayout.IsEqualTo(
          _currentHoverLayout))
    {
      handleHoverChanged();
    }
  }

  public event EventHandler<RightClickOnItemEventArgs> RightClickOnItem;
  public event EventHandler<SelectedHeaderItemChangingEventArgs> SelectedLayoutChanging;
  public event EventHandler<SelectedHeaderItemChangedEventArgs> SelectedLayoutChanged;

  /// <summary>
  /// A cancelled Changing event returns early. The selection then stays as it was, and no
  /// right-click event is raised.
  /// </summary>
  public void NotifyMouseClick(
    HitTestResult hitInfo,
    MouseButtons buttons = MouseButtons.Left,
    Point? pos = default)
  {
    if (hitInfo.IsOnAny())
    {
      _previousSelectedLayout = _currentSelectedLayout;
      // Clicks that hit something other than a layout leave the current selection unchanged, so
      // the equality check below finds no change.
      if (hitInfo.IsOnLayout())
      {
        if (!_previousSelectedLayout.IsEqualTo(hitInfo.Layout))
        {
          var args1 = new SelectedHeaderItemChangingEventArgs(
            _previousSelectedLayout?.Index ?? -1,
            _previousSelectedLayout?.UnderlyingInfo,
            hitInfo.Layout?.Index ?? -1,
            hitInfo.Layout?.UnderlyingInfo,
            buttons,
            pos);
          OnSelectedHeaderItemChanging(
            args1);

          if (args1.Cancel)
          {
            return;
          }
        }

        _currentSelectedLayout = hitInfo.Layout;
      }

      if (!_previousSelectedLayout.IsEqualTo(
            _currentSelectedLayout))
      {
        // The new index and info come from hitInfo.Layout, which equals the new current selection
        // on this path.
        var args1 = new SelectedHeaderItemChangedEventArgs(
          _previousSelectedLayout?.Index ?? -1,
          _previousSelectedLayout?.UnderlyingInfo,
          hitInfo.Layout?.Index ?? -1,
          hitInfo.Layout?.UnderlyingInfo,
          buttons,
          pos);
        OnSelectedHeaderItemChanged(
          args1);

        handleSelectedChanged(true);
      }

      if (buttons == MouseButtons.Right)
      {
        var args = new RightClickOnItemEventArgs(
          hitInfo.Layout?.Index ?? -1,
          hitInfo.Layout?.UnderlyingInfo,
          buttons,
          _owner.PointToScreen(pos.GetValueOrDefault()));
        handleRightClick(args);
      }
    }
  }

  private void OnSelectedHeaderItemChanging(
    SelectedHeaderItemChangingEventArgs args) =>
    SelectedLayoutChanging?.Invoke(
      this,
      args);

  private void OnSelectedHeaderItemChanged(
    SelectedHeaderItemChangedEventArgs args) =>
    SelectedLayoutChanged?.Invoke(
      this,
      args);

  private void handleRightClick(
    RightClickOnItemEventArgs args)
  {
    RightClickOnItem?.Invoke(
      this,
      args);
  }

  /// <summary>
  /// The keyboard methods simulate a left click with no position. With nothing selected,
  /// GetSelectedLayoutIndex returns 0, so Left stays on item 0 and Right moves to item 1.
  /// </summary>
  public void KeyboardGoLeft(BackendHeaderItemWrapper[] infos)
  {
    if (infos is not { Length: > 0 })
    {
      return;
    }

    var hitInfoX = SelectionHelper.MakeHiInfoForIndex(
      Math.Max(
        SelectionHelper.GetSelectedLayoutIndex(infos) -
        1,
        0),
      infos);

    NotifyMouseClick(
      hitInfoX);
  }

  public void KeyboardGoRight(BackendHeaderItemWrapper[] infos)
  {
    if (infos is not { Length: > 0 })
    {
      return;
    }

    // The result is clamped to the last position. For example, with 3 items and index 2 selected,
    // Min(3, 2) = 2 keeps the selection in place.
    var hitInfoX = SelectionHelper.MakeHiInfoForIndex(
      Math.Min(
        SelectionHelper.GetSelectedLayoutIndex(infos) +
        1,
        infos.Length - 1),
      infos);

    NotifyMouseClick(
      hitInfoX);
  }

  public void KeyboardGoFirst(BackendHeaderItemWrapper[] infos)
  {
    if (infos is not { Length: > 0 })
    {
      return;
    }

    var hitInfoX = SelectionHelper.MakeHiInfoForIndex(
      0,
      infos);

    NotifyMouseClick(
      hitInfoX);
  }

  public void KeyboardGoLast(BackendHeaderItemWrapper[] infos)
  {
    if (infos is not { Length: > 0 })
    {
      return;
    }

    var hitInfoX = SelectionHelper.MakeHiInfoForIndex(
      infos.Length - 1,
      infos);

    NotifyMouseClick(
      hitInfoX);
  }

  public void RecreateAll()
  {
    _dimensionInfosScaled = null;
  }
}
