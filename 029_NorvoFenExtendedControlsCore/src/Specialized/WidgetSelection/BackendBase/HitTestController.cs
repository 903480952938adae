/*
 * Tracks which widget of the owning selection control is hovered and which is selected, and turns
 * mouse and keyboard input into repaints of just those widgets. Mouse moves, mouse leave, clicks
 * and the keyboard navigation methods each move the current widget into a previous slot and set
 * the new one. Only when the two differ do they call a change handler. The handler clears the flag
 * on the previous widget, sets it on the new one, invalidates both rectangles and repaints once.
 * Selection changes also notify the owner and scroll the new widget into view.
 */
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendBase;

internal sealed class HitTestController(WidgetSelectRootControl owner)
{
    private readonly WidgetSelectRootControl _owner = owner;

    /// <summary>
    /// Each pair holds the widget before and after the latest input event, so the change handlers
    /// know which rectangle to clear and repaint.
    /// </summary>
    private BackendWidgetInfoWrapper? _previousHoverWidget;
    private BackendWidgetInfoWrapper? _currentHoverWidget;

    private BackendWidgetInfoWrapper? _previousSelectedWidget;
    private BackendWidgetInfoWrapper? _currentSelectedWidget;

    /// <summary>
    /// Cached scaled dimensions, filled on first access through the property below and not
    /// recomputed afterwards by this class.
    /// </summary>
    [AllowNull, MaybeNull] private DimensionInfosScaled dimensionInfosScaledX;

    private DimensionInfosScaled dimensionInfosScaled => dimensionInfosScaledX ??= DimensionInfos.GetScaled(_owner);

    /// <summary>
    /// Drops the references only. Widgets keep any Hover or Selected flags they carry and nothing
    /// is invalidated, so the next event compares against null.
    /// </summary>
    public void Reset()
    {
        _previousSelectedWidget = null;
        _currentSelectedWidget = null;

        _previousHoverWidget = null;
        _currentHoverWidget = null;
    }

    /// <summary>
    /// Both rectangles are invalidated before a single Update, so moving from one widget to another
    /// repaints both areas in one pass. The cursor ends as a hand whenever a widget is hovered,
    /// because the current widget is handled after the previous one.
    /// </summary>
    private void handleHoverChanged()
    {
        var hasChanges = false;

        if (_previousHoverWidget.WasChanged(_currentHoverWidget))
        {
            if (_previousHoverWidget != null)
            {
                var previousRect = calcDrawRectangle(_previousHoverWidget);

                _previousHoverWidget.State &= ~ItemState.Hover;

                _owner.Invalidate(previousRect);
                _owner.Cursor = Cursors.Default;

                hasChanges = true;
            }

            if (_currentHoverWidget != null)
            {
                var currentRect = calcDrawRectangle(_currentHoverWidget);

                _currentHoverWidget.State |= ItemState.Hover;

                _owner.Invalidate(currentRect);
                _owner.Cursor = Cursors.Hand;

                hasChanges = true;
            }
        }

        if (hasChanges)
        {
            _owner.Update();
        }
    }

    /// <summary>
    /// Same pattern as the hover handler, applied to the Selected flag. After repainting it also
    /// tells the owner the UI needs updating and scrolls the new selection into view. A null new
    /// selection only clears the old one.
    /// </summary>
    private void handleSelectedChanged()
    {
        var hasChanges = false;

        if (_previousSelectedWidget.WasChanged(_currentSelectedWidget))
        {
            if (_previousSelectedWidget != null)
            {
                var previousRect = calcDrawRectangle(_previousSelectedWidget);

                _previousSelectedWidget.State &= ~ItemState.Selected;

                _owner.Invalidate(previousRect);

                hasChanges = true;
            }

            if (_currentSelectedWidget != null)
            {
                var currentRect = calcDrawRectangle(_currentSelectedWidget);

                _currentSelectedWidget.State |= ItemState.Selected;

                _owner.Invalidate(currentRect);

                hasChanges = true;
            }
        }

        if (hasChanges)
        {
            _owner.NotifyNeedUpdateUI();

            _owner.Update();

            ensureWidgetVisible(_currentSelectedWidget);
        }
    }

    private void ensureWidgetVisible(BackendWidgetInfoWrapper? widget)
    {
        if (widget != null)
        {
            var drawRectangle = calcDrawRectangle(widget);
            // The visible band in canvas coordinates: it starts at the current vertical scroll
            // position and has the parent's client size, or zero size without a parent.
            var visibles = new Rectangle(
                0, _owner.GetYScrollPosition(),
                _owner.Parent?.ClientRectangle.Width ?? 0, _owner.Parent?.ClientRectangle.Height ?? 0);

            // Any widget not wholly inside the band is scrolled to. Downward example: band Top 200
            // and height 400, so Bottom 600; widget Bottom 650 and ScrollOffsetBottom 10 give diff
            // 60 and a new scroll position of 260.
            if (!visibles.Contains(drawRectangle))
            {
                var additionalScrollOffset = calcAdditionalScrollOffset();

                // Widget ist oberhalb des sichtbaren Bereichs
                if (drawRectangle.Top <= visibles.Top)
                {
                    _owner.SetYScrollPosition(drawRectangle.Top - dimensionInfosScaled.ScrollOffsetTop, true);
                }
                else
                {
                    // Widget ist unterhalb des sichtbaren Bereichs
                    // 1. Berechne, wie weit weg das Ende des Widgets vom Ende des sichtbaren Bereichs ist 
                    var diff = drawRectangle.Bottom - visibles.Bottom + dimensionInfosScaled.ScrollOffsetBottom;
                    // 2. Setze die yScrollPosition um den Scrollpfeil-Bereich und den Zusatzbereich erhöht
                    _owner.SetYScrollPosition(_owner.GetYScrollPosition() + diff + additionalScrollOffset, true);
                }
            }
        }
    }

    /// <summary>
    /// Returns zero, so the downward scroll adds no margin beyond ScrollOffsetBottom.
    /// </summary>
    private int calcAdditionalScrollOffset()
    {
        return 0;
    }

    /// <summary>
    /// Immer in Canvas-Koordinatten.
    /// </summary>
    internal Rectangle GetBounds(BackendWidgetInfoWrapper widget)
        => calcDrawRectangle(widget);

    private Rectangle calcDrawRectangle(BackendWidgetInfoWrapper widget)
        => BaseWidgetInfoViewInfo.CalcDrawRectangle(_owner, _owner.RowsInfo, widget);

    /// <summary>
    /// Every move shifts the current hover into the previous slot. Positions off any widget become
    /// null, which clears the hover and resets the cursor.
    /// </summary>
    public void NotifyMouseMove(HitTestResult hitInfo)
    {
        if (hitInfo.IsOnWidget())
        {
            _previousHoverWidget = _currentHoverWidget;
            _currentHoverWidget = hitInfo.Widget;

            if (!_previousHoverWidget.IsEqualTo(_currentHoverWidget))
            {
                handleHoverChanged();
            }
        }
        else
        {
            _previousHoverWidget = _currentHoverWidget;
            _currentHoverWidget = null;

            if (!_previousHoverWidget.IsEqualTo(_currentHoverWidget))
            {
                handleHoverChanged();
            }
        }
    }

    public void NotifyMouseLeave()
    {
        _previousHoverWidget = _currentHoverWidget;
        _currentHoverWidget = null;

        if (!_previousHoverWidget.IsEqualTo(_currentHoverWidget))
        {
            handleHoverChanged();
        }
    }

    /// <summary>
    /// Clicks outside any widget are ignored: the selection stays unchanged and no click is raised.
    /// Keyboard navigation passes false for treatAsClick, so it moves the selection without the
    /// owner's widget-click notification. A mouse click on the widget that is already selected
    /// still raises it.
    /// </summary>
    public void NotifyMouseClick(HitTestResult hitInfo, bool treatAsClick = true)
    {
        if (hitInfo.IsOnWidget())
        {
            _previousSelectedWidget = _currentSelectedWidget;

            if (hitInfo.IsOnWidget())
            {
                _currentSelectedWidget = hitInfo.Widget;
            }

            if (!_previousSelectedWidget.IsEqualTo(_currentSelectedWidget))
            {
                handleSelectedChanged();
            }

            if (treatAsClick)
            {
                _owner.NotifyWidgetClick();
            }
        }
    }

    /// <summary>
    /// Moves the selection one position back, stopping at the first widget. The found index is used
    /// as a position in infos, so this relies on each widget's Index matching its array slot.
    /// </summary>
    public void KeyboardGoLeft(BackendWidgetInfoWrapper[]? infos)
    {
        if (infos is not { Length: > 0 })
        {
            return;
        }

        var hitInfo = SelectionHelper.MakeHitInfoForIndex(
            Math.Max(SelectionHelper.GetSelectedWidgetIndex(infos) - 1, 0),
            infos);

        this.NotifyMouseClick(hitInfo, false);
    }

    /// <summary>
    /// Moves one position forward, clamped to the last slot. With nothing selected the helper
    /// reports 0, so the second widget becomes selected.
    /// </summary>
    public void KeyboardGoRight(BackendWidgetInfoWrapper[]? infos)
    {
        if (infos is not { Length: > 0 })
        {
            return;
        }

        var hitInfo = SelectionHelper.MakeHitInfoForIndex(
            Math.Min(SelectionHelper.GetSelectedWidgetIndex(infos) + 1, infos.Length - 1),
            infos);

        this.NotifyMouseClick(hitInfo, false);
    }

    public void KeyboardGoFirst(BackendWidgetInfoWrapper[]? infos)
    {
        if (infos is not { Length: > 0 })
        {
            return;
        }

        var hitInfo = SelectionHelper.MakeHitInfoForIndex(0, infos);

        this.NotifyMouseClick(hitInfo, false);
    }

    public void KeyboardGoLast(BackendWidgetInfoWrapper[]? infos)
    {
        if (infos is not { Length: > 0 })
        {
            return;
        }

        var hitInfo = SelectionHelper.MakeHitInfoForIndex(infos.Length - 1, infos);

        this.NotifyMouseClick(hitInfo, false);
    }
}
