/*
 * Lets the user reorder items by dragging one onto another, using standard WinForms drag and drop.
 * NotifyMouseDown arms a drag on a left press over an item and selects it. NotifyMouseMove starts
 * the drag once the pointer passes a scaled threshold, with the pressed item's Unique string as
 * the payload. The drag events then update DragIndicatorInformation and the pressed item's
 * DragState before each Refresh of the owner. On drop, NotifyDragDrop rebuilds the caller's array
 * in the new order. The pressed item is kept in _draggingItem from the press until the drop clears
 * it.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.ImageEditor.ImageSelectionNew.BackendBase
{
    internal sealed class DragAndDropController
    {
        /// <summary>
        /// Every public handler checks this control's AllowDragAndDrop first, and this control is
        /// refreshed so the indicator gets repainted.
        /// </summary>
        private readonly TopSelectionRootControl _owner;
        /// <summary>
        /// Armed by a left press over an item and cleared on mouse up or when the drag starts, so
        /// one press can start at most one DoDragDrop.
        /// </summary>
        private bool _draggingFromGrid;
        /// <summary>
        /// The press position in client coordinates, compared against later mouse moves.
        /// </summary>
        private Point _draggingStartPoint;

        /// <summary>
        /// Kept for the whole drag so the drop can check the payload and find the source position;
        /// only NotifyDragDrop clears it, so mouse up and drag leave leave it set.
        /// </summary>
        private BackendHeaderItemWrapper _draggingItem;

        private DimensionInfosScaled _dimensionInfosScaled = null;

        public DragIndicatorInformation DragIndicatorInformation { get; }

        /// <summary>
        /// Built on first use and cached; RecreateAll clears it so the next access reads the
        /// owner's current scale again.
        /// </summary>
        private DimensionInfosScaled dimensionInfosScaled => _dimensionInfosScaled ?? (_dimensionInfosScaled = DimensionInfos.GetScaled(_owner));

        public DragAndDropController(TopSelectionRootControl owner)
        {
            _owner = owner;
            // Copied once here, so AllowDrop does not follow later changes to AllowDragAndDrop.
            _owner.AllowDrop = _owner.AllowDragAndDrop;

            DragIndicatorInformation = new DragIndicatorInformation();
        }

        public void NotifyMouseDown(MouseEventArgs e, HitTestResult hitInfo)
        {
            // The item is selected right away, so a plain click selects even when no drag follows.
            if (_owner.AllowDragAndDrop && e.Button == MouseButtons.Left && hitInfo.Layout != null)
            {
                _draggingFromGrid = true;
                _draggingStartPoint = new Point(e.X, e.Y);
                _draggingItem = hitInfo.Layout;
                _owner.SelectItemAt(_draggingItem.Index);
            }
        }

        public void NotifyMouseUp()
        {
            // Hides the indicator after a press that never turned into a drag.
            if (_owner.AllowDragAndDrop && _draggingFromGrid)
            {
                _draggingFromGrid = false;
                DragIndicatorInformation.DragIndicatorVisible = false;
                _owner.Refresh();
            }
        }

        private void startDragging()
        {
            // Cleared before DoDragDrop, which blocks until the drag ends, so mouse moves during
            // the drag cannot start a second one.
            _draggingFromGrid = false;
            if (_draggingItem != null)
            {
                // The pointer still sits on the source item when the drag begins.
                _draggingItem.DragState = DragState.OverMyself;
                // The drop handlers read the payload back as a string and compare it with the
                // Unique of this item and of the target.
                var data = new DataObject(DataFormats.Text, _draggingItem?.Unique ?? string.Empty);
                _owner.DoDragDrop(data, DragDropEffects.Move);
            }
        }

        public void NotifyMouseMove(MouseEventArgs e)
        {
            if (_owner.AllowDragAndDrop)
            {
                // The drag starts when either axis moves strictly more than DragDelta. With a
                // DragDelta of 10, a press at (100, 50) followed by a move to (108, 61) starts it,
                // because the Y change of 11 is over the limit.
                if (_draggingFromGrid)
                {
                    // !!! ist die Delta groesser als die Sperrzone, so beginnt der Drag
                    if (Math.Abs(e.X - _draggingStartPoint.X) > dimensionInfosScaled.DragDelta || Math.Abs(e.Y - _draggingStartPoint.Y) > dimensionInfosScaled.DragDelta)
                        startDragging();
                }
            }
        }

        /// <summary>
        /// The infos array is replaced through ref only when a reorder happens. The indicator and
        /// _draggingItem are reset in every case, even when drag and drop is disabled.
        /// </summary>
        public void NotifyDragDrop(DragEventArgs e, HitTestResult hitInfo, ref BackendHeaderItemWrapper[] infos)
        {
            if (_owner.AllowDragAndDrop)
            {
                if (hitInfo.Layout != null)
                {
                    // Only a non-empty payload that matches the tracked drag item and differs from
                    // the target item triggers a reorder.
                    string data = e.Data?.GetData(typeof(string)) as string;
                    if (!string.IsNullOrEmpty(data) && data != hitInfo.Layout.Unique && _draggingItem != null && data == _draggingItem.Unique)
                    {
                        // Die aktuelle Position ausrechnen
                        var itemRect = OneCombinedItemViewInfo.GetHitItemRect(_owner, hitInfo.Layout);
                        // DragEventArgs gives screen coordinates, so they are converted before
                        // being compared with the item rectangle.
                        var localDragPoint = _owner.PointToClient(new Point(e.X, e.Y));

                        int offsetLeft = localDragPoint.X - itemRect.Left;
                        int offsetRight = itemRect.Right - localDragPoint.X;

                        // The insert side is the nearer half of the target: with left 100, right
                        // 180 and a pointer at 130, offsetLeft 30 is less than offsetRight 50, so
                        // the side is Left. A tie goes to Right.
                        DragIndicatorInformation.IndicatorLocation = offsetLeft < offsetRight ? DragIndicatorLocation.Left : DragIndicatorLocation.Right;

                        var newList = infos?.ToList();

                        // When the source sits before the target, removing it shifts the target
                        // down by one. Example with 5 items: moving index 1 onto index 3 gives 2
                        // on the Left side and 3 on the Right. Moving index 4 onto index 1 gives 1
                        // on the Left side and 2 on the Right.
                        int indexDelta = _draggingItem?.Index > hitInfo.Layout.Index ? 0 : -1;
                        // The tracked drag item is the one moved.
                        var sourceItemInfo = newList?[_draggingItem?.Index ?? 0];
                        // The wrapper does not override Equals, so Remove drops the first element
                        // that is the same reference.
                        newList?.Remove(sourceItemInfo);

                        int insertAt = DragIndicatorInformation.IndicatorLocation == DragIndicatorLocation.Left
                            ? hitInfo.Layout.Index + indexDelta
                            : hitInfo.Layout.Index + indexDelta + 1;
                        newList?.Insert(insertAt, sourceItemInfo);

                        // Renumbering makes each Index equal its new position again, which the
                        // next drop's lookup and the selection below rely on.
                        for (int i = 0; i < newList?.Count; i++)
                        {
                            var x = newList[i]; 
                            if (x != null)
                                x.Index = i;
                        }

                        // Und zurueck zu einem Array
                        infos = newList.ToArray();

                        _owner.SelectItemAt(insertAt);
                    }
                }
            }
            // Runs in every case, whether or not a reorder happened.
            DragIndicatorInformation.ShowIndicatorBesideItem = null;
            DragIndicatorInformation.DragIndicatorVisible = false;

            _draggingItem = null;
            _owner.Refresh();
        }

        public void NotifyDragEnter(DragEventArgs e, HitTestResult hitInfo)
        {
            if (_owner.AllowDragAndDrop)
            {
                if (hitInfo.Layout != null)
                {
                    string data = e.Data?.GetData(typeof(string)) as string;

                    // The effect is None only for a non-empty payload equal to the tracked item's
                    // Unique; any other payload, empty included, gets Move. NotifyDragOver then
                    // sets the effect again by its own rule on each move.
                    e.Effect = string.IsNullOrEmpty(data) || data != _draggingItem?.Unique
                        ? DragDropEffects.Move
                        : DragDropEffects.None;

                    _owner.Refresh();
                }
            }
        }

        public void NotifyDragOver(DragEventArgs e, HitTestResult hitInfo)
        {
            if (_owner.AllowDragAndDrop)
            {
                if (hitInfo.Layout != null)
                {
                    string data = e.Data?.GetData(typeof(string)) as string;
                    // The payload equals the item under the pointer, so the source is over itself:
                    // no drop is allowed and no indicator is shown.
                    if (!string.IsNullOrEmpty(data) && data == hitInfo.Layout.Unique)
                    {
                        e.Effect = DragDropEffects.None;
                        if (_draggingItem != null)
                            _draggingItem.DragState = DragState.OverMyself;
                        DragIndicatorInformation.ShowIndicatorBesideItem = null;
                        DragIndicatorInformation.DragIndicatorVisible = false;
                    }
                    else
                    {
                        // Over another item, the indicator goes beside it on the nearer side,
                        // using the same midpoint rule as the drop, so it shows where the item
                        // will be inserted.
                        e.Effect = DragDropEffects.Move;
                        if (_draggingItem != null)
                            _draggingItem.DragState = DragState.OverAllowedDropOther;
                        DragIndicatorInformation.ShowIndicatorBesideItem = hitInfo.Layout;
                        DragIndicatorInformation.DragIndicatorVisible = true;

                        // Die aktuelle Position ausrechnen
                        var itemRect = OneCombinedItemViewInfo.GetHitItemRect(_owner, hitInfo.Layout);
                        var localDragPoint = _owner.PointToClient(new Point(e.X, e.Y));

                        int offsetLeft = localDragPoint.X - itemRect.Left;
                        int offsetRight = itemRect.Right - localDragPoint.X;

                        DragIndicatorInformation.IndicatorLocation = offsetLeft < offsetRight ? DragIndicatorLocation.Left : DragIndicatorLocation.Right;
                        _owner.Refresh();
                    }
                }
            }
        }

        public void NotifyGiveFeedback(GiveFeedbackEventArgs e)
        {
            if (_owner.AllowDragAndDrop)
            {
                // Default cursors are turned off so that the Cursor.Current set below takes
                // effect; SizeAll shows whenever the Move bit is set, and No otherwise.
                e.UseDefaultCursors = false;
                Cursor.Current = (e.Effect & DragDropEffects.Move) == DragDropEffects.Move
                    ? Cursors.SizeAll
                    : Cursors.No;
            }
        }

        public void NotifyDragLeave()
        {
            if (_owner.AllowDragAndDrop)
            {
                // An OverMyself state survives leaving the control and any other state goes back
                // to None. There is no Refresh here, so the hidden indicator shows on the next
                // repaint.
                if (_draggingItem != null)
                    _draggingItem.DragState = _draggingItem.DragState == DragState.OverMyself
                        ? DragState.OverMyself
                        : DragState.None;
                DragIndicatorInformation.DragIndicatorVisible = false;
            }
        }

        public void RecreateAll()
        {
            // The next access rebuilds the scaled dimensions from the owner.
            _dimensionInfosScaled = null;
        }
    }
}
