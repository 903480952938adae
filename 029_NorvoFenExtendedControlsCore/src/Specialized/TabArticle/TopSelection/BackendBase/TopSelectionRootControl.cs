/*
 * Draws a horizontal row of tab headers followed by a plus button, and turns mouse, wheel,
 * keyboard and drag input into selection changes, reordering, scrolling and plus clicks. The
 * headers are held as an ordered array of wrappers, and the drawing position of each header comes
 * from its position in that array. Selection, hover, right-click and keyboard navigation go to a
 * hit-test controller, whose events this control raises again as its own. Drag input goes to a
 * drag-and-drop controller. The control's width grows and shrinks with the item count, and the
 * parent is cast to one type after count changes and to another for horizontal scrolling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Transitions;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendPainters;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Frontend;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using Zeta.VoyagerLibrary.Core.Common;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendBase
{
    /// <summary>
    /// UI-Control for the top-tab-headers
    /// </summary>
    public class TopSelectionRootControl : Control
    {
        /// <summary>
        /// Receives mouse moves, clicks, mouse leave and keyboard navigation calls; its
        /// selection-changing, selection-changed and right-click events are raised again by the
        /// constructor's handlers.
        /// </summary>
        private readonly HitTestController _hitTestController;
        /// <summary>
        /// Receives mouse down, move and up plus all drag events; NotifyDragDrop gets _infos by
        /// ref, so a drop can replace the whole array.
        /// </summary>
        private readonly DragAndDropController _dragAndDropController;
        /// <summary>
        /// Null until the first AddItem or AddItems, so nearly every member tests for null;
        /// RemoveItemAt renumbers the wrappers so that each Index equals its array position.
        /// </summary>
        private BackendTabItemWrapper[] _infos;
        /// <summary>
        /// Only None or Hover, set by OnMouseMove according to whether the pointer is over the plus
        /// button, and read by OnPaint.
        /// </summary>
        private ItemState _plusState;
        /// <summary>
        /// Null means stale: the dimensionInfosScaled property refills it on its next read.
        /// </summary>
        private DimensionInfosScaled _dimensionInfosScaled;

        #region Events

        /// <summary>
        /// Plus-Button clicked (to add a new Tab-Item)
        /// </summary>
        public event EventHandler PlusClick;

        /// <summary>
        /// Rechtsklick
        /// </summary>
        public event EventHandler<RightClickOnItemEventArgs> RightClickOnItem;

        /// <summary>
        /// selektierter Headertab sich bald ändern wird!...
        /// </summary>
        public event EventHandler<SelectedTabItemChangingEventArgs> SelectedHeaderItemChanging;

        /// <summary>
        /// selektierter Headertab sich geändert hat!
        /// </summary>
        public event EventHandler<SelectedTabItemChangedEventArgs> SelectedHeaderItemChanged;

        /// <summary>
        /// Computes the DPI-scaled dimensions lazily and caches them; recreateAll and RecreateAll
        /// null the field so the next read scales for the current DPI.
        /// </summary>
        private DimensionInfosScaled dimensionInfosScaled => _dimensionInfosScaled ?? (_dimensionInfosScaled = DimensionInfos.GetScaled(this));

        #endregion

        #region Constructor 

        /// <summary>
        /// Constructor
        /// </summary>
        public TopSelectionRootControl()
        {
            // In the designer the constructor stops here, so both controllers stay null; this is
            // why members reach them with ?. calls.
            if (DesignModeHelper.IsDesignMode)
                return;

            // With UserPaint and AllPaintingInWmPaint, OnPaintBackground and OnPaint do all of the
            // drawing, and the buffered styles keep repaints off the screen until they are
            // complete.
            DoubleBuffered = true;

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
            SetStyle(ControlStyles.StandardClick, true);
            Enabled = true;
            Visible = true;
            // Selectable and TabStop let the control take keyboard focus, which OnKeyDown needs
            // for arrow, Home and End navigation.
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
            UpdateStyles();
            Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            // OnPaint passes this text to the header painter, and substitutes an empty string if
            // it has been set to null.
            EmptyText = "…";

            _dragAndDropController = new DragAndDropController(this);
            _hitTestController = new HitTestController(this);
            // The controller's sender is discarded and this control is passed instead, so
            // subscribers see the tab row as the source.
            _hitTestController.SelectedTabChanging += (_, args) => SelectedHeaderItemChanging?.Invoke(this, args);
            _hitTestController.RightClickOnItem += (_, args) => RightClickOnItem?.Invoke(this, args);
            _hitTestController.SelectedTabChanged += (_, args) => SelectedHeaderItemChanged?.Invoke(this, args);
        }

        #endregion

        #region DPI-Handling

        /// <summary>
        /// Recreate anything based on DPI-Settings before font-scaling-calcs...
        /// </summary>
        protected override void OnDpiChangedAfterParent(EventArgs e)
        {
            base.OnDpiChangedAfterParent(e);
            HighDpiLogger.LogOnDpiChangedAfterParent(this, e);
            // Drops the cached scaled dimensions and lets both controllers rebuild, then Refresh
            // repaints at once with the new sizes.
            recreateAll();
            Refresh();
        }

        private void recreateAll()
        {
            // Unlike the public RecreateAll, this leaves Height, the size limits and the width
            // unchanged.
            _dimensionInfosScaled = null;
            _hitTestController?.RecreateAll();
            _dragAndDropController?.RecreateAll();
        }

        #endregion

        #region WndProcs

        /// <summary>
        /// WndProc
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // wndproc für focus-handling
            if (m.Msg == WMSetfocus)
            {
                // 0x07 is WM_SETFOCUS; it is answered by Select with a zero result, and base
                // processing is skipped for it.
                Select();
                m.Result = IntPtr.Zero;
                return;
            }

            // normal weiter
            base.WndProc(ref m);
        }

        private const int WMSetfocus = 0x07;

        #endregion

        #region Commands

        /// <summary>
        /// Must Update
        /// </summary>
        public event EventHandler NeedUpdateUI;

        /// <summary>
        /// Notify "update-menu"
        /// </summary>
        internal void NotifyNeedUpdateUI()
        {
            // Raised only on request from inside the assembly; subscribers can then refresh menus
            // or commands that depend on this control.
            NeedUpdateUI?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// ProcessCmdKey
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Command keys such as the arrows, Home and End would otherwise be used for focus
            // navigation and never reach OnKeyDown. They are routed there first; a handled key
            // stops there, any other still gets the base handling.
            var keyEventArgs = new KeyEventArgs(keyData);
            OnKeyDown(keyEventArgs);
            return keyEventArgs.Handled || base.ProcessCmdKey(ref msg, keyData);
        }
        #endregion

        #region Properties

        /// <summary>
        /// EmptyText
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string EmptyText { get; set; }

        /// <summary>
        /// Items
        /// </summary>
        public int ItemCount => _infos?.Length ?? 0;
        #endregion

        #region Get/Set Items

        /// <summary>
        /// Items liefern
        /// </summary>
        public BaseTabItemInfo[] GetItems()
        {
            // Returns null rather than an empty array when no items were ever added, and leaves
            // out wrappers whose UnderlyingInfo is null.
            return _infos?.Select(i => i.UnderlyingInfo).Where(i => i != null).Select(i => i).ToArray();
        }

        /// <summary>
        /// Selektiertes Item liefern (kann auch null sein)
        /// </summary>
        public BaseTabItemInfo GetSelectedHeaderItem()
        {
            // Returns the info of the first wrapper that carries the Selected flag; returns null
            // when nothing is selected or there are no items.
            return _infos?.FirstOrDefault(l => l.State.HasFlag(ItemState.Selected))?.UnderlyingInfo;
        }

        /// <summary>
        /// Holt den BaseItem zur Position.
        /// </summary>
        public BaseTabItemInfo GetHeaderItemAt(int index)
        {
            // ItemCount is 0 while _infos is null, so this check also covers the empty case.
            if (index < 0 || index >= ItemCount)
                return null;

            return _infos?[index].UnderlyingInfo;
        }

        /// <summary>
        /// Updatet ein BaseItem per Index
        /// </summary>
        public void UpdateHeaderItemAt(int index, BaseTabItemInfo info)
        {
            if (index >= 0 && index < ItemCount && _infos != null)
            {
                // Only the wrapped info is swapped; the wrapper's Index and State stay, so a
                // selected item stays selected.
                _infos[index].UnderlyingInfo = info;
                // Invalidates just this item's rectangle, and Update paints it synchronously
                // before the method returns.
                Invalidate(OneCombinedItemViewInfo.GetHitItemRect(this, _infos[index]));
                Update();
            }
        }

        /// <summary>
        /// Updatet ein BaseItem per Info
        /// </summary>
        public void UpdateHeaderItem(BaseTabItemInfo info)
        {
            if (info != null)
            {
                // Matches with ==; if no wrapper holds this info, the whole control is invalidated
                // instead of one item.
                var hit = _infos?.FirstOrDefault(i => i.UnderlyingInfo == info);
                if (hit == null)
                    Invalidate();
                else
                    Invalidate(OneCombinedItemViewInfo.GetHitItemRect(this, hit));

                Update();
            }
        }

        /// <summary>
        /// Lösche ein Item per Info
        /// </summary>
        public void DeleteItem(BaseTabItemInfo item)
        {
            if (item != null && _infos != null)
            {
                // The loop walks the array as it was on entry while RemoveItemAt swaps in new
                // arrays; because renumbering updates the shared wrappers, a later match uses its
                // new index. Example: for [X, Y, X], X is removed at 0, the second X is renumbered
                // to 1, and is then removed at 1.
                foreach (var info in _infos)
                {
                    if (info.UnderlyingInfo == item)
                        RemoveItemAt(info.Index);
                }
            }
        }

        /// <summary>
        /// Lösche das Item mit den Index
        /// </summary>
        public void RemoveItemAt(int index)
        {
            if (index >= 0 && index < ItemCount && _infos != null)
            {
                using (new ControlRedrawPauser(this, true))
                {
                    // Copies to a list, removes the entry and builds a new array, so the field
                    // never points at a partly changed array.
                    var l = _infos.ToList();
                    l.RemoveAt(index);
                    _infos = l.ToArray();

                    // Must run before the selection below, because painting, hit testing and the
                    // drag indicator place items by Index.
                    renumberInfos();

                    // Reverses AddItem's growth: one block width, plus one gap when items remain.
                    // Example: removing the only item subtracts just the block width.
                    Width -= dimensionInfosScaled.OneLayoutBlockWidth;
                    if (_infos.Length > 0)
                        Width -= dimensionInfosScaled.OneLayoutBlockDistanceX;

                    // Clears the selection and selects the left neighbour. Example: removing index
                    // 2 selects index 1, and removing index 0 selects the new first item;
                    // SelectFirst does nothing once the list is empty.
                    _hitTestController?.RemoveSelection();
                    if (index > 0)
                        SelectItemAt(index - 1);
                    else
                        SelectFirst();
                }

                ((CombinedTopSelectionSelectionControl)Parent)?.CheckRepositionRedrawChildAfterCountChange();
            }
        }

        private void renumberInfos()
        {
            if (_infos != null)
            {
                // Reassigns Index from 0 upward in array order.
                for (var i = 0; i < _infos.Length; i++)
                    _infos[i].Index = i;
            }
        }

        /// <summary>
        /// selktierung entfernen
        /// </summary>
        public void RemoveSelection()
        {
            // Delegates to the hit-test controller; in the designer the controller is null and
            // nothing happens.
            _hitTestController?.RemoveSelection();
        }

        /// <summary>
        /// item an pos selektieren
        /// </summary>
        public void SelectItemAt(int index)
        {
            // Runs a left click through the hit-test controller, with no location, so selection
            // events fire as for a real click. An out-of-range index, or a null _infos (the lifted
            // comparison is then false), passes a null Layout.
            _hitTestController?.NotifyMouseClick(new HitTestResult { Layout = index >= 0 && index < _infos?.Length ? _infos[index] : null }, MouseButtons.Left, null);

            if (_infos != null)
            {
                // Clears the Selected flag on every wrapper except the one at index, so at most
                // that one keeps it after the simulated click.
                for (var f = 0; f < _infos.Length; f++)
                {
                    if (f != index)
                        _infos[f].State &= ~ItemState.Selected;
                }
            }
        }

        /// <summary>
        /// Item hinzufügen
        /// </summary>
        public void AddItem(BaseTabItemInfo info)
        {
            // Width is adjusted before the wrapper is added: one block, plus one gap only if items
            // already exist. Example: the first item adds only the block width, the second adds
            // block plus gap.
            Width += dimensionInfosScaled.OneLayoutBlockWidth + ((_infos?.Length ?? 0) > 0 ? dimensionInfosScaled.OneLayoutBlockDistanceX : 0);

            // The new wrapper goes at the end, so its Index is the current count and its position
            // matches it.
            var l = new BackendTabItemWrapper
            {
                UnderlyingInfo = info,
                Index = _infos?.Length ?? 0,
                State = ItemState.None
            };

            // Builds a new array instead of growing the old one in place, as RemoveItemAt does.
            if (_infos != null)
            {
                var list = _infos.ToList();
                list.Add(l);
                _infos = list.ToArray();
            }
            else
                _infos = new[] { l };

            ((CombinedTopSelectionSelectionControl)Parent)?.CheckRepositionRedrawChildAfterCountChange();
        }

        /// <summary>
        /// Items
        /// </summary>
        public void AddItems(BaseTabItemInfo[] infos)
        {
            // Replaces every existing item rather than appending; infos must not be null, and the
            // width is recomputed outright instead of adjusted.
            recalcWidth(infos.Length);

            var newValues = new List<BackendTabItemWrapper>();
            // Indexes start at 0 and follow the order of the input array; every new wrapper starts
            // without a state.
            var ind = 0;
            foreach (var info in infos)
            {
                var l = new BackendTabItemWrapper
                {
                    UnderlyingInfo = info,
                    Index = ind,
                    State = ItemState.None
                };
                newValues.Add(l);
                ind++;
            }

            _infos = newValues.ToArray();

            ((CombinedTopSelectionSelectionControl)Parent)?.CheckRepositionRedrawChildAfterCountChange();
        }

        /// <summary>
        /// Breite aufgrund Infosanzahl neu berechnen
        /// </summary>
        private void recalcWidth(int infosLength)
        {
            // Total width is blocks, the gaps between them, left padding, the distance to the plus
            // button, the plus width and right padding. Example: 3 items, block 100, gap 4,
            // padding 10 and 8, distance 6, plus 20 give 300 + 8 + 10 + 6 + 20 + 8 = 352; for 0
            // items the gap term is minus one gap.
            Width = infosLength * dimensionInfosScaled.OneLayoutBlockWidth +
                    (infosLength - 1) * dimensionInfosScaled.OneLayoutBlockDistanceX +
                    dimensionInfosScaled.InnerControlPaddingLeft +
                    dimensionInfosScaled.DistanceXLastItemToPlus +
                    ImageInfos.GetPlusWidth(this) +
                    dimensionInfosScaled.InnerControlRealPaddingRight;
        }
        #endregion

        #region OnPaint

        /// <summary>
        /// OnPaintBackground
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs args)
        {
            base.OnPaintBackground(args);

            // Outside the designer, fills the clip area with the current skin's tab background
            // color, over whatever the base class drew.
            if (!DesignModeHelper.IsDesignMode)
                args.Graphics.FillRectangle(
                    ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin
                        .TextTabsImageEditingDimensions.BackColor), args.ClipRectangle);
        }

        /// <summary>
        /// OnPaint
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // In the designer only the base painting and the border check below run.
            if (DesignModeHelper.IsDesignMode)
                return;

            if (_infos != null)
            {
                // Trims the clip at the parent's visible right edge, so headers past the right
                // padding are not painted.
                var clip = adjustClipRectangle(e.ClipRectangle);
                // Gets the indexes of the headers that intersect the trimmed clip, so a partial
                // repaint only draws those.
                var indexes = HitTestHelper.GetCombinedItemIndexesInRect(this, clip, _infos.Length);
                foreach (var index in indexes)
                {
                    // Skips any index outside the current array.
                    if (_infos?.Length > 0 && index < _infos.Length)
                    {
                        var info = _infos[index];
                        OneHeaderItemPainter.Paint(this, e.Graphics, info, HitTestHelper.GetCombinedItemStartX(
                            dimensionInfosScaled, index), EmptyText ?? string.Empty);
                    }
                }

                // The plus button is drawn with the hover state last set by OnMouseMove, and only
                // if its rectangle meets the clip.
                var rPlus = GetPlusRect();
                if (clip.IntersectsWith(rPlus))
                    PlusPainter.Paint(this, e.Graphics, _plusState, rPlus.Left, Height);

                if (_dragAndDropController?.DragIndicatorInformation?.DragIndicatorVisible == true)
                {
                    // Places the drag indicator from the target item's start X, or item 0 if there
                    // is no target item. Example: start 200, block 100, indicator width 4 gives X
                    // 197 on the left side and 299 on the right side.
                    var aktX =
                        HitTestHelper.GetCombinedItemStartX(dimensionInfosScaled,
                            _dragAndDropController.DragIndicatorInformation.ShowIndicatorBesideItem?.Index ?? 0);
                    if (_dragAndDropController.DragIndicatorInformation.IndicatorLocation ==
                        DragIndicatorLocation.Left)
                        aktX -= dimensionInfosScaled.DragIndicatorWidth - 1;
                    else
                        aktX += dimensionInfosScaled.OneLayoutBlockWidth - 1;

                    DragIndicatorPainter.Paint(this, dimensionInfosScaled, e.Graphics, aktX, Height);
                }
            }

            // The application setting is read on every paint; when it converts to true, a
            // one-pixel red outline is drawn around the client area.
            if (ConvertHelper.ToBoolean(ConfigurationManager.AppSettings["WantDrawTabArticleBorders"]))
            {
                var rect = ClientRectangle;
                // Shrinks by one pixel because DrawRectangle covers width + 1 by height + 1
                // pixels, so the right and bottom lines stay inside the control.
                rect = new Rectangle(rect.Location, new Size(rect.Width - 1, rect.Height - 1));
                var p = ProducerSkinManager.Instance.GetUntranslatedPen(Color.Red, 1);
                e.Graphics.DrawRectangle(p, rect);
            }
        }

        private Rectangle adjustClipRectangle(Rectangle clipRectangle)
        {
            // Without right padding nothing is hidden, so the clip is returned unchanged.
            var innerPaddingRight = dimensionInfosScaled.InnerControlPaddingRight;
            if (innerPaddingRight <= 0)
                return clipRectangle;

            // The visible right edge in this control's coordinates is the parent width minus the
            // padding, offset by the scroll position. Example: parent 500, padding 20, scroll 0
            // gives 480, and a clip ending at 600 loses 120 pixels of width.
            var visibleRight = (Parent?.Width ?? 0) - innerPaddingRight;
            var autoScrollPositionX = GetXScrollPosition();

            if (clipRectangle.Right >= visibleRight + autoScrollPositionX)
            {
                var diff = clipRectangle.Right - (visibleRight + autoScrollPositionX);
                clipRectangle.Width -= diff;
            }

            return clipRectangle;
        }
        #endregion

        #region Autoscrollx

        /// <summary>
        /// X-Position der scrollable Control holen
        /// </summary>
        public int GetXScrollPosition()
        {
            // A null parent gives 0; a parent of any other type makes the cast throw.
            return ((MyScrollableControl)Parent)?.AutoScrollPositionX ?? 0;
        }

        /// <summary>
        /// X-Position der scrollable Control setzen
        /// </summary>
        public void SetXScrollPosition(int posX, bool animate = true)
        {
            if (Parent != null)
            {
                // The animated path changes the parent's AutoScrollPositionX by property name over
                // 150 ms with acceleration, and passes posX without clamping.
                if (animate)
                {
                    var transition = new Transition(new TransitionType_Acceleration(150));
                    transition.add(Parent, "AutoScrollPositionX", posX);
                    transition.run();
                }
                else
                    ((MyScrollableControl)Parent).AutoScrollPositionX = posX <= 0 ? 0 : posX;
            }
        }
        #endregion

        #region OnMouse

        /// <summary>
        /// OnDragDrop
        /// </summary>
        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);

            if (_infos != null)
            {
                // Drag event coordinates are screen coordinates, so they are converted to client
                // coordinates before hit testing.
                var hit = OneCombinedItemViewInfo.HitTest(this, PointToClient(new Point(e.X, e.Y)), _infos,
                    ClientSize);
                // By ref because the controller can reorder the items and replace the array on a
                // drop.
                _dragAndDropController?.NotifyDragDrop(e, hit, ref _infos);
            }
        }

        /// <summary>
        /// OnDragEnter
        /// </summary>
        protected override void OnDragEnter(DragEventArgs e)
        {
            base.OnDragEnter(e);

            if (_infos != null)
            {
                var hit = OneCombinedItemViewInfo.HitTest(this, PointToClient(new Point(e.X, e.Y)), _infos,
                    ClientSize);
                // Hit testing is done here as well, so the controller knows which item, if any,
                // the drag entered over.
                _dragAndDropController?.NotifyDragEnter(e, hit);
            }
        }

        /// <summary>
        /// OnDragOver
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);

            if (_infos != null)
            {
                var hit = OneCombinedItemViewInfo.HitTest(this, PointToClient(new Point(e.X, e.Y)), _infos,
                    ClientSize);
                // Gives the controller a fresh hit on every move, which it can use to update the
                // drag indicator drawn in OnPaint.
                _dragAndDropController?.NotifyDragOver(e, hit);
            }
        }

        /// <summary>
        /// OnGiveFeedback
        /// </summary>
        protected override void OnGiveFeedback(GiveFeedbackEventArgs e)
        {
            base.OnGiveFeedback(e);
            // Passed straight through, so the controller can set the cursor feedback during a
            // drag.
            _dragAndDropController?.NotifyGiveFeedback(e);
        }

        /// <summary>
        /// OnDragLeave
        /// </summary>
        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            // Lets the controller end its drag display when the pointer leaves the control.
            _dragAndDropController?.NotifyDragLeave();
        }

        /// <summary>
        /// OnMouseMove
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (_infos != null)
            {
                var hit = OneCombinedItemViewInfo.HitTest(this, e.Location, _infos, ClientSize);

                // Only records the plus hover state here; the change appears when the control next
                // repaints.
                _plusState = hit.OverPlus ? ItemState.Hover : ItemState.None;

                _hitTestController?.NotifyMouseMove(hit);
                // The drag controller gets the raw mouse arguments rather than the hit.
                _dragAndDropController?.NotifyMouseMove(e);
            }
        }

        /// <summary>
        /// OnMouseLeave
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            // Lets the hit-test controller clear the hover state of the headers.
            _hitTestController?.NotifyMouseLeave();
        }

        /// <summary>
        /// OnMouseWheel
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            // Scrolls without animation, opposite to the wheel delta. Example: one notch away from
            // the user (delta 120) moves the position 120 pixels left, stopping at 0.
            SetXScrollPosition(GetXScrollPosition() - e.Delta, false);
        }

        /// <summary>
        /// OnMouseDown
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            if (_infos != null)
            {
                var hit = OneCombinedItemViewInfo.HitTest(this, e.Location, _infos, ClientSize);
                // The hit at mouse down is where a possible drag starts.
                _dragAndDropController?.NotifyMouseDown(e, hit);
            }
        }

        /// <summary>
        /// OnMouseUp
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);

            if (_infos != null)
            {
                // Only reached once items exist, and passes no arguments.
                _dragAndDropController?.NotifyMouseUp();
            }
        }

        /// <summary>
        /// OnMouseClick
        /// </summary>
        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);

            if (e.Button == MouseButtons.Left)
            {
                // A left click takes the focus so the arrow, Home and End keys work afterward.
                Select();
                Focus();
            }

            if (_infos != null)
            {
                var hit = OneCombinedItemViewInfo.HitTest(this, e.Location, _infos, ClientSize);

                // Every button is passed on, and the controller raises the selection and
                // right-click events from it.
                _hitTestController?.NotifyMouseClick(hit, e.Button, e.Location);

                // PlusClick fires only for a left click on the plus button, after the hit-test
                // controller has handled the click.
                if (hit.OverPlus && e.Button == MouseButtons.Left)
                {
                    var t = PlusClick;
                    t?.Invoke(this, EventArgs.Empty);
                }
            }
        }
        #endregion

        #region OnKeyboard

        /// <summary>
        /// OnKeyDown
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            var infos = _infos;
            // With zero or one item no key is marked handled, so ProcessCmdKey falls back to the
            // base handling.
            if (infos?.Length > 1)
            {
                if (e.KeyCode == Keys.Left)
                {
                    // Marking the key handled makes ProcessCmdKey report it as processed, so the
                    // base focus navigation does not move focus away.
                    _hitTestController?.KeyboardGoLeft(_infos);
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Right)
                {
                    _hitTestController?.KeyboardGoRight(_infos);
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.Home)
                {
                    _hitTestController?.KeyboardGoFirst(_infos);
                    e.Handled = true;
                }
                else if (e.KeyCode == Keys.End)
                {
                    _hitTestController?.KeyboardGoLast(_infos);
                    e.Handled = true;
                }
            }
        }
        #endregion

        #region Other Commands

        /// <summary>
        /// Erstes Item auswählen
        /// </summary>
        public void SelectFirst()
        {
            // Goes through the keyboard path, so selecting the first item raises the same events
            // as pressing Home.
            if (_infos != null && _infos.Length > 0)
                _hitTestController?.KeyboardGoFirst(_infos);
        }

        /// <summary>
        /// Letzes Item auswählen
        /// </summary>
        public void SelectLast()
        {
            // Goes through the same path as the End key.
            if (_infos != null && _infos.Length > 0)
                _hitTestController?.KeyboardGoLast(_infos);
        }

        /// <summary>
        /// PlusRect
        /// </summary>
        public Rectangle GetPlusRect()
        {
            // The plus button sits at the right edge inside the right padding and is centered
            // vertically. Example: Height 30 and plus height 16 give Y 7.
            return new Rectangle(
                Width - dimensionInfosScaled.InnerControlRealPaddingRight - ImageInfos.GetPlusWidth(this),
                (Height - ImageInfos.GetPlusHeight(this)) / 2,
                ImageInfos.GetPlusWidth(this), ImageInfos.GetPlusHeight(this));
        }

        /// <summary>
        /// Recreate alle internen Default-Werte
        /// </summary>
        public void RecreateAll()
        {
            // The cache must be cleared first so that the height and sizes below use the
            // dimensions for the current DPI.
            _dimensionInfosScaled = null;
            Height = dimensionInfosScaled.CoreGlobalInnerControlHeight;

            // Minimum and maximum share the scaled height, which pins the height, while the width
            // may range from 10 to 16384.
            MaximumSize = new Size(16 * 1024, dimensionInfosScaled.CoreGlobalInnerControlHeight);
            MinimumSize = new Size(10, dimensionInfosScaled.CoreGlobalInnerControlHeight);
            // Sets the width outright from the current item count.
            recalcWidth(ItemCount);

            // Unlike recreateAll, only the hit-test controller is rebuilt here.
            _hitTestController?.RecreateAll();
        }
        #endregion
    }
}
