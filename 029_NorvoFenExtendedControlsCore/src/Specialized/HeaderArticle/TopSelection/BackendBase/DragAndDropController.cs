/*
 * Reorders the owner control's header items by dragging them with the mouse. A left press on an
 * item selects it and arms a drag. Moving farther than the scaled drag threshold starts a WinForms
 * drag whose payload is the item's Unique string. While the drag runs, the enter, over and leave
 * calls update the item's DragState and the shared DragIndicatorInformation, which says beside
 * which item, and on which side, the drop would land. A drop moves the item within the caller's
 * array and renumbers every Index; the dragged item is remembered between calls, so these calls
 * must follow the same press, move and drop sequence.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.HeaderArticle.TopSelection.BackendBase
{
    internal sealed class DragAndDropController
    {
        private readonly TopSelectionRootControl _owner;

        /// <summary>
        /// True from a left press on an item until the drag starts or the button is released; mouse
        /// moves do nothing while it is false.
        /// </summary>
        private bool _draggingFromGrid;
        private Point _draggingStartPoint;
        /// <summary>
        /// Item picked at mouse down; a drop compares the payload with this item's Unique, and
        /// every drop clears it.
        /// </summary>
        private BackendHeaderItemWrapper? _draggingItem;

        /// <summary>
        /// Cached on first use; RecreateAll discards it so the next access is recomputed for the
        /// owner's current scaling.
        /// </summary>
        private DimensionInfosScaled? _dimensionInfosScaled;

        private DimensionInfosScaled dimensionInfosScaled
        {
            get
            {
                return _dimensionInfosScaled ??= DimensionInfos.GetScaled(_owner);
            }
        }

        public DragIndicatorInformation DragIndicatorInformation { get; }

        public DragAndDropController(TopSelectionRootControl owner)
        {
            _owner = owner;
            // Without AllowDrop the owner would receive none of the drag events that feed the
            // Notify methods below.
            _owner.AllowDrop = true;
            DragIndicatorInformation = new DragIndicatorInformation();
        }

        public void NotifyMouseDown(MouseEventArgs e, HitTestResult hitInfo)
        {
            if (e.Button == MouseButtons.Left && hitInfo.Layout != null)
            {
                _draggingFromGrid = true;
                _draggingStartPoint = new Point(e.X, e.Y);
                _draggingItem = hitInfo.Layout;
                // Selecting on press means a plain click without movement still selects the item.
                _owner.SelectItemAt(_draggingItem.Index);
            }
        }

        public void NotifyMouseUp(MouseEventArgs e)
        {
            if (_draggingFromGrid)
            {
                // Releasing before the threshold was crossed ends the armed drag; the selection
                // made at mouse down stays.
                _draggingFromGrid = false;
                DragIndicatorInformation.DragIndicatorVisible = false;
                _owner.Refresh();
            }
        }

        private void startDragging()
        {
            // Cleared before DoDragDrop so that further mouse moves cannot start a second drag.
            _draggingFromGrid = false;

            if (_draggingItem != null)
            {
                _draggingItem.DragState = DragState.OverMyself;
                DataObject draggingDataObject = new(DataFormats.Text, _draggingItem.Unique);
                // DoDragDrop returns only when the drag ends, so the enter, over, leave and drop
                // calls happen while this call is still running.
                _ = _owner.DoDragDrop(draggingDataObject, DragDropEffects.Copy);
            }
        }

        public void NotifyMouseMove(MouseEventArgs e)
        {
            if (_draggingFromGrid == false)
            {
                return;
            }

            // Either axis alone is enough: with a DragDelta of 10, moving 11 pixels right and 0
            // down starts the drag, and exactly 10 does not.
            if (Math.Abs(e.X - _draggingStartPoint.X) > dimensionInfosScaled.DragDelta ||
                Math.Abs(e.Y - _draggingStartPoint.Y) > dimensionInfosScaled.DragDelta)
            {
                startDragging();
            }
        }

        public void NotifyDragDrop(DragEventArgs e, HitTestResult hitInfo, ref BackendHeaderItemWrapper[] infos)
        {
            if (hitInfo.Layout != null)
            {
                string? insertCandidate = e.Data?.GetData(typeof(string)) as string;

                // Reorders only when the payload is the item this controller is dragging and the
                // target is a different item; dropping on itself or dropping other text just
                // clears the indicator below.
                if (string.IsNullOrEmpty(insertCandidate) == false &&
                    insertCandidate != hitInfo.Layout.Unique &&
                    insertCandidate == _draggingItem?.Unique)
                {
                    Rectangle hitRect = OneCombinedItemViewInfo.GetHitItemRect(_owner, hitInfo.Layout);
                    // DragEventArgs carries screen coordinates, so they are converted to client
                    // coordinates before being compared with the item rectangle.
                    Point relativeMousePos = _owner.PointToClient(new Point(e.X, e.Y));

                    int diffLeft = relativeMousePos.X - hitRect.Left;
                    int diffRight = hitRect.Right - relativeMousePos.X;

                    // The nearer edge wins: for an item spanning 100 to 160 and a mouse at 125,
                    // left distance 25 is below right distance 35, giving Left; a tie gives Right.
                    DragIndicatorInformation.IndicatorLocation = diffLeft < diffRight ? DragIndicatorLocation.Left : DragIndicatorLocation.Right;

                    var listInfo = infos.ToList();

                    // Offsets the shift caused by removing the item first. With five items,
                    // dragging index 1 onto index 3: removal moves the target to position 2, so
                    // Left gives -1+3=2 and Right gives 3. Dragging index 3 onto index 1 needs no
                    // shift: Left gives 1, Right gives 2.
                    int dragItemIndex = _draggingItem != null && _draggingItem.Index > hitInfo.Layout.Index ? 0 : -1;
                    if (_draggingItem != null)
                    {
                        // Relies on each item's Index matching its position in infos.
                        var originalInfo = listInfo[_draggingItem.Index];
                        listInfo.Remove(originalInfo);

                        int insertPos;
                        if (DragIndicatorInformation.IndicatorLocation == DragIndicatorLocation.Left)
                        {
                            insertPos = dragItemIndex + hitInfo.Layout.Index;
                        }
                        else
                        {
                            insertPos = dragItemIndex + hitInfo.Layout.Index + 1;
                        }

                        listInfo.Insert(insertPos, originalInfo);

                        // Every Index is rewritten to the new position, keeping positions and
                        // Index values in step for the next drop.
                        for (int i = 0; i < listInfo.Count; i++)
                        {
                            listInfo[i].Index = i;
                        }

                        // Hands the caller a new, reordered array through the ref parameter.
                        infos = listInfo.ToArray();

                        _owner.SelectItemAt(insertPos);
                    }
                }

            }

            // Runs after every drop, accepted or not, ending the drag state.
            DragIndicatorInformation.ShowIndicatorBesideItem = null;
            DragIndicatorInformation.DragIndicatorVisible = false;
            _draggingItem = null;

            _owner.Refresh();
        }

        public void NotifyDragEnter(DragEventArgs e, HitTestResult hitInfo)
        {
            if (hitInfo.Layout != null)
            {
                var insertCandidate = e.Data?.GetData(typeof(string)) as string;
                // When the payload is the item this controller is dragging, the effect starts as
                // None, otherwise Copy; NotifyDragOver sets the effect again on each move.
                e.Effect = string.IsNullOrEmpty(insertCandidate) == false &&
                           insertCandidate == _draggingItem?.Unique
                    ? DragDropEffects.None
                    : DragDropEffects.Copy;

                _owner.Refresh();
            }
        }

        public void NotifyDragOver(DragEventArgs e, HitTestResult hitInfo)
        {
            if (hitInfo.Layout != null)
            {
                var insertCandidate = e.Data?.GetData(typeof(string)) as string;
                // Hovering over the dragged item itself: no drop is offered and the indicator is
                // hidden.
                if (string.IsNullOrEmpty(insertCandidate) == false &&
                    insertCandidate == hitInfo.Layout.Unique)
                {
                    e.Effect = DragDropEffects.None;

                    if (_draggingItem != null)
                    {
                        _draggingItem.DragState = DragState.OverMyself;
                    }

                    DragIndicatorInformation.ShowIndicatorBesideItem = null;
                    DragIndicatorInformation.DragIndicatorVisible = false;
                    return;
                }

                e.Effect = DragDropEffects.Copy;

                if (_draggingItem != null)
                {
                    _draggingItem.DragState = DragState.OverAllowedDropOther;
                }

                // Marks the item under the mouse; the side is worked out below just as the drop
                // does, so the marker matches where the item would land.
                DragIndicatorInformation.ShowIndicatorBesideItem = hitInfo.Layout;
                DragIndicatorInformation.DragIndicatorVisible = true;

                Rectangle hitRect = OneCombinedItemViewInfo.GetHitItemRect(_owner, hitInfo.Layout);
                var relativeMousePos = _owner.PointToClient(new Point(e.X, e.Y));

                var diffLeft = relativeMousePos.X - hitRect.Left;
                var diffRight = hitRect.Right - relativeMousePos.X;

                DragIndicatorInformation.IndicatorLocation = diffLeft < diffRight ? DragIndicatorLocation.Left : DragIndicatorLocation.Right;

                _owner.Refresh();
            }
        }

        public void NotifyGiveFeedback(GiveFeedbackEventArgs e)
        {
            e.UseDefaultCursors = false;
            // Default cursors are turned off so this choice shows: SizeAll while a Copy drop is
            // offered, No otherwise.
            Cursor.Current = (e.Effect & DragDropEffects.Copy) == DragDropEffects.Copy ? Cursors.SizeAll : Cursors.No;
        }

        public void NotifyDragLeave()
        {
            if (_draggingItem != null)
            {
                // Leaving while over the dragged item itself gives OverNoneAllowedDrop; any other
                // state returns to Normal. Only the indicator flag is reset, with no Refresh here.
                _draggingItem.DragState = _draggingItem.DragState == DragState.OverMyself ? DragState.OverNoneAllowedDrop : DragState.Normal;
            }

            DragIndicatorInformation.DragIndicatorVisible = false;
        }

        public void RecreateAll()
        {
            // Forces the cached dimensions to be recomputed on next use.
            _dimensionInfosScaled = null;
        }
    }
}
