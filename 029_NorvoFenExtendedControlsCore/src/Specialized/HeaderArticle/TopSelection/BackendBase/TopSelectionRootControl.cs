/*
 * Paints a horizontal strip of header items followed by a "plus" button, and reports selection,
 * right-click, plus-click and drop activity through events. Items are kept as an array of wrappers
 * whose Index must equal their array position. Adding or removing items rebuilds that array,
 * adjusts Width and asks the parent CombinedTopSelectionSelectionControl to reposition. Mouse,
 * keyboard and drag input is hit-tested with OneCombinedItemViewInfo.HitTest and forwarded to a
 * HitTestController for selection and navigation, and to a DragAndDropController for reordering.
 * Horizontal scrolling is stored on the parent MyScrollableControl, and scaled dimensions are
 * cached until a DPI change or RecreateAll clears them.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using Transitions;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper.Scaler;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable.Helpers;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendPainters;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.Frontend;
using NorvoFen.ExtendedControls.Core.Translation;
using NorvoFen.ExtendedControls.Core.Properties;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendBase
{
    public class TopSelectionRootControl : Control
    {
        public event EventHandler PlusClick;
        public event EventHandler<RightClickOnItemEventArgs> RightClickOnItem;
        public event EventHandler<SelectedHeaderItemChangingEventArgs> SelectedHeaderItemChanging;
        public event EventHandler<SelectedHeaderItemChangedEventArgs> SelectedHeaderItemChanged;
        /// <summary>
        /// Owns selection, hover, right-click and keyboard navigation. Its events are re-raised by
        /// this control with this control as the sender.
        /// </summary>
        private readonly HitTestController _hitTestController;
        /// <summary>
        /// Tracks drag gestures and the drop indicator, and may replace the item array when a drop
        /// happens.
        /// </summary>
        private readonly DragAndDropController _dragAndDropController;
        /// <summary>
        /// Item wrappers in display order. This is null until the first add and is replaced rather
        /// than resized whenever the item count changes.
        /// </summary>
        private BackendHeaderItemWrapper[] _infos;
        /// <summary>
        /// Hover state of the plus button, which is passed to PlusPainter. It is set on every mouse
        /// move.
        /// </summary>
        private ItemState _plusState;
        private MyToolTipController _toolTip;
        /// <summary>
        /// Set when the plus tooltip and hand cursor are being shown, so they are shown only once
        /// for each entry into the plus area.
        /// </summary>
        private bool _hoverAdd;
        private DimensionInfosScaled _dimensionInfosScaled;
        private const int WMSetfocus = 0x0007;

        /// <summary>
        /// Computes the scaled dimensions on first use and caches them. Setting the backing field
        /// to null forces a recalculation at the current DPI.
        /// </summary>
        private DimensionInfosScaled dimensionInfosScaled => _dimensionInfosScaled ?? (_dimensionInfosScaled = DimensionInfos.GetScaled(this));

        public TopSelectionRootControl()
        {
            // All setup, including creation of both controllers, is skipped in design mode. The
            // controllers stay null there, which is why they are always accessed with
            // null-conditional calls.
            if (!DesignModeHelper.IsDesignMode)
            {
                DoubleBuffered = true;
                SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
                SetStyle(ControlStyles.AllPaintingInWmPaint, true);
                SetStyle(ControlStyles.UserPaint, true);
                SetStyle(ControlStyles.ResizeRedraw, true);
                SetStyle(ControlStyles.CacheText, false);
                SetStyle(ControlStyles.Selectable, true);
                Enabled = true;
                Visible = true;
                SetStyle(ControlStyles.StandardDoubleClick, true);
                TabStop = true;
                UpdateStyles();
                _toolTip = new MyToolTipController();
                AddIconToolTipText = Resources.SR_New;
                Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
                EmptyText = "…";
                _dragAndDropController = new DragAndDropController(this);
                _hitTestController = new HitTestController(this);
                // These forwarders re-raise the controller's events from this control, so
                // subscribers see the strip as the sender.
                _hitTestController.SelectedLayoutChanging += (_, args) => SelectedHeaderItemChanging?.Invoke(this, args);
                _hitTestController.RightClickOnItem += (_, args) => RightClickOnItem?.Invoke(this, args);
                _hitTestController.SelectedLayoutChanged += (_, args) => SelectedHeaderItemChanged?.Invoke(this, args);
            }
        }

        /// <summary>
        /// After the DPI changes, the cached dimensions and the helpers are rebuilt before
        /// repainting, so the next paint uses the new scale.
        /// </summary>
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            HighDpiLogger.LogOnDpiChangedAfterParent(this, e);
            recreateAll();
            Refresh();
        }

        /// <summary>
        /// Unlike the public RecreateAll, this leaves Height and Width alone but also rebuilds the
        /// drag controller and replaces the tooltip.
        /// </summary>
        private void recreateAll()
        {
            _dimensionInfosScaled = null;
            _hitTestController?.RecreateAll();
            _dragAndDropController?.RecreateAll();
            // The old tooltip controller is disposed before a new one is created for the new DPI.
            _toolTip?.Dispose();
            _toolTip = null;
            _toolTip = new MyToolTipController();
        }

        protected override void WndProc(ref Message m)
        {
            // For WM_SETFOCUS the control calls Select itself and does not pass the message to
            // base.WndProc, so the default handling for that message does not run.
            if (m.Msg == WMSetfocus)
            {
                Select();
                m.Result = IntPtr.Zero;
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        protected string AddIconToolTipText { get; set; }
        public event EventHandler NeedUpdateUI;

        internal void NotifyNeedUpdateUI()
        {
            NeedUpdateUI?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Each key that reaches ProcessCmdKey is offered to OnKeyDown first. When OnKeyDown marks
        /// it handled (Left, Right, Home or End with more than one item), returning true stops
        /// further processing of the key.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            var keyEventArgs = new KeyEventArgs(keyData);
            OnKeyDown(keyEventArgs);
            if (keyEventArgs.Handled)
            {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Reads 0 both before any item has been added and after all items are removed.
        /// </summary>
        public int ItemCount => _infos?.Length ?? 0;

        public BaseHeaderItemInfo[] GetItems()
        {
            // Returns null when no items have ever been added. Wrappers with a null UnderlyingInfo
            // are skipped, so the result can be shorter than ItemCount.
            return _infos?.Select(i => i.UnderlyingInfo).Where(i => i != null).Select(i => i).ToArray();
        }

        public BaseHeaderItemInfo GetSelectedHeaderItem()
        {
            // Returns the first wrapper flagged Selected, or null if none is selected.
            return _infos?.FirstOrDefault(l => l.State.HasFlag(ItemState.Selected))?.UnderlyingInfo;
        }

        public int GetSelectedHeaderItemIndex()
        {
            // Returns -1 when nothing is selected or there are no items.
            return _infos?.FirstOrDefault(l => l.State.HasFlag(ItemState.Selected))?.Index ?? -1;
        }

        public BaseHeaderItemInfo GetHeaderItemAt(int index)
        {
            // An out-of-range index yields null instead of throwing.
            if (index < 0 || index >= ItemCount)
            {
                return null;
            }

            return _infos?[index].UnderlyingInfo;
        }

        /// <summary>
        /// Replaces the info shown at a position, invalidates only that item's rectangle, and then
        /// calls Update so the repaint happens immediately. Out-of-range indexes are ignored.
        /// </summary>
        public void UpdateHeaderItemAt(int index, BaseHeaderItemInfo info)
        {
            if (index >= 0 && index < ItemCount)
            {
                if (_infos != null)
                {
                    _infos[index].UnderlyingInfo = info;
                    Invalidate(OneCombinedItemViewInfo.GetHitItemRect(this, _infos[index]));
                }

                Update();
            }
        }

        public void UpdateHeaderItem(BaseHeaderItemInfo info)
        {
            if (info != null)
            {
                // The match is found by reference equality on UnderlyingInfo. If the info is not
                // in the strip, the whole control is invalidated instead.
                var layout = _infos?.FirstOrDefault(i => i.UnderlyingInfo == info);
                if (layout == null)
                {
                    Invalidate();
                }
                else
                {
                    Invalidate(OneCombinedItemViewInfo.GetHitItemRect(this, layout));
                }

                Update();
            }
        }

        public void DeleteItem(BaseHeaderItemInfo item)
        {
            if (item != null && _infos != null)
            {
                // Iterates over a snapshot because RemoveItemAt replaces _infos. Each removal
                // renumbers the same wrapper objects in place, so info.Index is current on every
                // pass and duplicates at several positions are all removed.
                foreach (var info in _infos.Where(i => i.UnderlyingInfo == item).ToArray())
                {
                    RemoveItemAt(info.Index);
                }
            }
        }

        /// <summary>
        /// Removes the item, shrinks Width, and selects the previous item, or the new first item
        /// when index 0 was removed. The parent is notified after the redraw-pauser scope ends.
        /// Out-of-range indexes do nothing.
        /// </summary>
        public void RemoveItemAt(int index)
        {
            if (index >= 0 && index < ItemCount)
            {
                using (new ControlRedrawPauser(this))
                {
                    List<BackendHeaderItemWrapper> infosList = _infos?.ToList() ?? new List<BackendHeaderItemWrapper>();
                    infosList.RemoveAt(index);
                    _infos = infosList.ToArray();
                    // Indexes must be renumbered before any selection call, because painting and
                    // selection rely on Index matching the array position.
                    renumberInfos();
                    // This mirrors AddItem. Removing one of three items subtracts
                    // OneLayoutBlockWidth plus OneLayoutBlockDistanceX, while removing the last
                    // remaining item subtracts only the block width.
                    Width -= dimensionInfosScaled.OneLayoutBlockWidth;
                    if (_infos.Length != 0)
                    {
                        Width -= dimensionInfosScaled.OneLayoutBlockDistanceX;
                    }

                    // The current selection is cleared first, so the reselection below always
                    // starts from an unselected state.
                    _hitTestController?.RemoveSelection();
                    if (index > 0)
                    {
                        SelectItemAt(index - 1);
                    }
                    else
                    {
                        SelectFirst();
                    }
                }

                ((CombinedTopSelectionSelectionControl)Parent)?.CheckRepositionRedrawChildAfterCountChange();
            }
        }

        /// <summary>
        /// Restores the invariant that _infos[i].Index == i after the array has been rebuilt.
        /// </summary>
        private void renumberInfos()
        {
            if (_infos != null)
            {
                for (var i = 0; i < _infos.Length; ++i)
                {
                    _infos[i].Index = i;
                }
            }
        }

        public void RemoveSelection()
        {
            _hitTestController?.RemoveSelection();
        }

        /// <summary>
        /// Clears the Selected flag on every other item and then simulates a left click on the
        /// target at point (0,0), so the hit-test controller applies the selection. An index of -1
        /// or an index past the end clears the flags and passes a null layout.
        /// </summary>
        public void SelectItemAt(int index)
        {
            for (var i = 0; i < _infos?.Length; ++i)
            {
                if (i != index)
                {
                    _infos[i].State &= ~ItemState.Selected;
                }
            }

            var result = new HitTestResult
            {
                Layout = index < 0 || index >= _infos?.Length ? null : _infos[index]
            };
            _hitTestController?.NotifyMouseClick(result, MouseButtons.Left, default);
        }

        public void AddItem(BaseHeaderItemInfo info)
        {
            // Width grows by one block, plus one gap when items already exist. For example, with
            // two items present it grows by OneLayoutBlockWidth + OneLayoutBlockDistanceX, and for
            // the first item only by the block width.
            Width += dimensionInfosScaled.OneLayoutBlockWidth + ((_infos?.Length ?? 0) != 0 ? dimensionInfosScaled.OneLayoutBlockDistanceX : 0);
            var infoWrapper = new BackendHeaderItemWrapper
            {
                UnderlyingInfo = info,
                Index = _infos?.Length ?? 0,
                State = ItemState.None,
                Tag = null
            };

            List<BackendHeaderItemWrapper> res = _infos?.ToList() ?? new List<BackendHeaderItemWrapper>();
            res.Add(infoWrapper);
            _infos = res.ToArray();
            ((CombinedTopSelectionSelectionControl)Parent)?.CheckRepositionRedrawChildAfterCountChange();
        }

        /// <summary>
        /// Replaces every existing item with the given ones instead of appending, and sets Width
        /// from scratch. infos must not be null, and none of the new items is selected.
        /// </summary>
        public void AddItems(BaseHeaderItemInfo[] infos)
        {
            recalcWidth(infos.Length);
            var res = new List<BackendHeaderItemWrapper>();
            var index = 0;
            foreach (var info in infos)
            {
                var infoWrapper = new BackendHeaderItemWrapper
                {
                    UnderlyingInfo = info,
                    Index = index,
                    State = ItemState.None,
                    Tag = null
                };
                res.Add(infoWrapper);
                index += 1;
            }

            _infos = res.ToArray();
            ((CombinedTopSelectionSelectionControl)Parent)?.CheckRepositionRedrawChildAfterCountChange();
        }

        /// <summary>
        /// Total width is n blocks, n-1 gaps, left padding, the gap before the plus button, the
        /// plus button and the right padding. For example, with n=3, a block width of 100 and a gap
        /// of 4, the items take 300 + 8 = 308 pixels before padding and the plus button are added.
        /// </summary>
        private void recalcWidth(int infosLength)
        {
            Width = infosLength * dimensionInfosScaled.OneLayoutBlockWidth
                    + (infosLength - 1) * dimensionInfosScaled.OneLayoutBlockDistanceX
                    + dimensionInfosScaled.InnerControlPaddingLeft
                    + dimensionInfosScaled.DistanceXLastItemToPlus
                    + ImageInfos.GetPlusWidth(this)
                    + dimensionInfosScaled.InnerControlRealPaddingRight;
        }

        protected override void OnPaintBackground(PaintEventArgs args)
        {
            base.OnPaintBackground(args);
            if (!DesignModeHelper.IsDesignMode)
            {
                // Fills only the invalidated area with the skin's background color.
                args.Graphics.FillRectangle(
                    ProducerSkinManager.Instance.GetUntranslatedBrush(
                        ProducerSkinManager.Instance.CurrentSkin.TextTabsImageEditingDimensions.BackColor),
                    args.ClipRectangle);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string EmptyText { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!DesignModeHelper.IsDesignMode)
            {
                // Paints only the items whose columns intersect the trimmed clip rectangle.
                // Indexes that fall beyond the current array are skipped.
                var clippingRectangle = adjustClipRectangle(e.ClipRectangle);
                var hitTestResults = HitTestHelper.GetCombinedItemIndexesInRect(this, clippingRectangle, _infos?.Length ?? 0);
                foreach (var indexInInfos in hitTestResults)
                {
                    if (_infos != null && _infos.Length > 0 && indexInInfos < _infos.Length)
                    {
                        var layout = _infos[indexInInfos];
                        OneHeaderItemPainter.Paint(this, e.Graphics, layout,
                            HitTestHelper.GetCombinedItemStartX(this, indexInInfos), EmptyText);
                    }
                }

                var plusRect = GetPlusRect();
                // The plus button is redrawn only when the clip area reaches its rectangle.
                if (clippingRectangle.IntersectsWith(plusRect))
                {
                    PlusPainter.Paint(this, e.Graphics, _plusState, plusRect.Left, Height);
                }

                if (_dragAndDropController?.DragIndicatorInformation is { DragIndicatorVisible: true, })
                {
                    // When no item is given for the indicator, the position of item 0 is used.
                    var indicatorX = HitTestHelper.GetCombinedItemStartX(this, _dragAndDropController.DragIndicatorInformation.ShowIndicatorBesideItem?.Index ?? default);
                    if (_dragAndDropController.DragIndicatorInformation.IndicatorLocation == DragIndicatorLocation.Left)
                    {
                        // The Left placement moves the indicator back by its own width minus one,
                        // so it ends at the item's start. The Right placement moves it to the
                        // item's right edge minus one.
                        indicatorX -= dimensionInfosScaled.DragIndicatorWidth - 1;
                    }
                    else
                    {
                        indicatorX += dimensionInfosScaled.OneLayoutBlockWidth - 1;
                    }

                    DragIndicatorPainter.Paint(this, e.Graphics, indicatorX, Height);
                }
            }
        }

        /// <summary>
        /// Cuts off the part of the clip rectangle hidden under the parent's right padding. For
        /// example, with a parent width of 500, padding of 20 and a scroll position of 100, the
        /// limit is 580, so a clip ending at 600 loses 20 pixels of width. It returns the rectangle
        /// unchanged when the padding is zero or negative.
        /// </summary>
        private Rectangle adjustClipRectangle(Rectangle clipRectangle)
        {
            var paddingRight = dimensionInfosScaled.InnerControlPaddingRight;
            if (paddingRight <= 0)
            {
                return clipRectangle;
            }

            var visibleWidth = (Parent?.Width ?? default) - paddingRight;
            var scrollPosition = GetXScrollPosition();
            if (clipRectangle.Right >= visibleWidth + scrollPosition)
            {
                var diffre = clipRectangle.Right - (visibleWidth + scrollPosition);
                clipRectangle.Width -= diffre;
            }

            return clipRectangle;
        }

        public int GetXScrollPosition()
        {
            // Returns 0 when there is no parent. A parent that is not a MyScrollableControl makes
            // the cast throw.
            return ((MyScrollableControl)Parent)?.AutoScrollPositionX ?? 0;
        }

        public void SetXScrollPosition(int posX, bool animate = true)
        {
            if (animate)
            {
                // The animated path tweens the parent's AutoScrollPositionX by property name over
                // 150 ms and does not clamp negative targets. Without a parent, the transition is
                // created but never run.
                var t = new Transition(new TransitionType_Acceleration(150));
                if (Parent != null)
                {
                    t.add(Parent, nameof(MyScrollableControl.AutoScrollPositionX), posX);
                    t.run();
                }
            }
            else
            {
                if (Parent is MyScrollableControl control)
                {
                    // The immediate path clamps negative positions to 0 and does nothing if the
                    // parent is not a MyScrollableControl.
                    control.AutoScrollPositionX = posX <= 0 ? 0 : posX;
                }
            }
        }

        public event EventHandler DropOccurred;

        private void notifyDropOccurred()
        {
            DropOccurred?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            var hitTestResult = OneCombinedItemViewInfo.HitTest(this, PointToClient(new Point(e.X, e.Y)), _infos, ClientSize);
            // _infos is passed by ref so the controller can install a reordered array.
            // DropOccurred is raised after that, whatever the controller did.
            _dragAndDropController?.NotifyDragDrop(e, hitTestResult, ref _infos);
            notifyDropOccurred();
        }

        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);
            var hitTestResult = OneCombinedItemViewInfo.HitTest(this, PointToClient(new Point(e.X, e.Y)), _infos, ClientSize);
            _dragAndDropController?.NotifyDragEnter(e, hitTestResult);
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            var hitTestResult = OneCombinedItemViewInfo.HitTest(this, PointToClient(new Point(e.X, e.Y)), _infos, ClientSize);
            _dragAndDropController?.NotifyDragOver(e, hitTestResult);
        }

        protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
        {
            base.OnGiveFeedback(e);
            _dragAndDropController?.NotifyGiveFeedback(e);
        }

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            _dragAndDropController?.NotifyDragLeave();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            var hitTestResult = OneCombinedItemViewInfo.HitTest(this, e.Location, _infos, ClientSize);
            // The plus state is updated on every move, but a repaint is only forced when the hover
            // on the add button starts or ends.
            _plusState = hitTestResult.OverPlus ? ItemState.Hover : ItemState.None;
            // The tooltip and hand cursor appear only on entry into the plus area, and only when
            // there is tooltip text. _hoverAdd blocks repeats while the pointer stays inside.
            if (hitTestResult.OverPlus && !_hoverAdd && !string.IsNullOrEmpty(AddIconToolTipText))
            {
                _toolTip?.ShowHint(AddIconToolTipText, calcToolTipLocation(e.Location));
                Cursor = Cursors.Hand;
                _hoverAdd = true;
                Refresh();
            }

            checkUnhover();
            _hitTestController?.NotifyMouseMove(hitTestResult);
            _dragAndDropController?.NotifyMouseMove(e);
        }

        /// <summary>
        /// Hit-tests the current pointer position instead of an event location, so it also works
        /// from OnMouseLeave and click handlers.
        /// </summary>
        private bool isMouseOverAdd()
        {
            var point = PointToClient(MousePosition);
            var hit = OneCombinedItemViewInfo.HitTest(this, point, _infos, ClientSize);
            return hit.OverPlus;
        }

        private void checkUnhover(bool force = false)
        {
            // Because | binds tighter than &&, this reads (_hoverAdd | force) &&
            // (!isMouseOverAdd() | force). Forcing always resets the hover; otherwise the reset
            // happens only when the hover flag is set and the pointer has left the plus area.
            if (_hoverAdd | force && !isMouseOverAdd() | force)
            {
                _hoverAdd = false;
                _toolTip?.HideHint();
                Refresh();
                Cursor = Cursors.Default;
            }
        }

        private Point calcToolTipLocation(Point location)
        {
            return PointToScreen(location);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            checkUnhover();
            _hitTestController?.NotifyMouseLeave();
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // One wheel notch up (Delta 120) moves the scroll position 120 pixels toward the
            // start. It is applied without animation, so it stops at 0.
            SetXScrollPosition(GetXScrollPosition() - e.Delta, false);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            var hitTestResult = OneCombinedItemViewInfo.HitTest(this, e.Location, _infos, ClientSize);
            _dragAndDropController?.NotifyMouseDown(e, hitTestResult);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _dragAndDropController?.NotifyMouseUp(e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.Button == MouseButtons.Left)
            {
                // Only a left click takes focus, but every button is still forwarded below so
                // right-clicks on items can be reported.
                Select();
                Focus();
            }

            var hitTestResult = OneCombinedItemViewInfo.HitTest(this, e.Location, _infos, ClientSize);
            _hitTestController?.NotifyMouseClick(hitTestResult, e.Button, e.Location);
            if (hitTestResult.OverPlus && e.Button == MouseButtons.Left)
            {
                // The tooltip and hover are reset before PlusClick is raised, so they do not stay
                // visible after handlers run.
                checkUnhover(true);
                PlusClick?.Invoke(this, EventArgs.Empty);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Navigation keys are handled only when there are at least two items. Otherwise
            // Handled stays false and ProcessCmdKey lets the key continue.
            if (_infos is { Length: > 1, })
            {
                if (e.KeyCode == Keys.Left)
                {
                    _hitTestController?.KeyboardGoLeft(_infos);
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.Right)
                {
                    _hitTestController?.KeyboardGoRight(_infos);
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.Home)
                {
                    _hitTestController?.KeyboardGoFirst(_infos);
                    e.Handled = true;
                    return;
                }

                if (e.KeyCode == Keys.End)
                {
                    _hitTestController?.KeyboardGoLast(_infos);
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Reuses the hit-test controller's keyboard "go first" navigation, and does nothing when
        /// the strip is empty.
        /// </summary>
        public void SelectFirst()
        {
            if (_infos is { Length: > 0, })
            {
                _hitTestController?.KeyboardGoFirst(_infos);
            }
        }

        public void SelectLast()
        {
            if (_infos is { Length: > 0, })
            {
                _hitTestController?.KeyboardGoLast(_infos);
            }
        }

        public Rectangle GetPlusRect()
        {
            // The plus button is right-aligned inside the right padding and centered vertically.
            // For example, with Height 30 and a plus height of 16, its top is (30 - 16) / 2 = 7.
            return new Rectangle(
                Width - dimensionInfosScaled.InnerControlRealPaddingRight - ImageInfos.GetPlusWidth(this),
                (Height - ImageInfos.GetPlusHeight(this)) / 2,
                ImageInfos.GetPlusWidth(this),
                ImageInfos.GetPlusHeight(this));
        }

        /// <summary>
        /// Recomputes the scaled dimensions, fixes Height to the scaled inner height with a width
        /// range of 10 to 16384, and rebuilds Width from the current item count. Unlike
        /// recreateAll, it leaves the drag controller and tooltip as they are.
        /// </summary>
        public void RecreateAll()
        {
            _dimensionInfosScaled = null;
            Height = dimensionInfosScaled.CoreGlobalInnerControlHeight;
            MaximumSize = new Size(16384, dimensionInfosScaled.CoreGlobalInnerControlHeight);
            MinimumSize = new Size(10, dimensionInfosScaled.CoreGlobalInnerControlHeight);
            recalcWidth(ItemCount);
            _hitTestController?.RecreateAll();
        }
    }
}
