using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendBase
{
    /// <summary>
    /// Runs tab reordering: a press arms the drag, moving past DragDelta starts the OLE drag, and
    /// the drop rebuilds the tab array.
    /// </summary>
    internal sealed class DragAndDropController
    {
        public DragIndicatorInformation DragIndicatorInformation { get; }

        private readonly TopSelectionRootControl _owner;
        private DimensionInfosScaled _dimensionInfosScaled;
        private bool _draggingFromGrid;
        private Point _draggingStartPoint;
        private BackendTabItemWrapper _draggingItem;

        /// <summary>
        /// Scaled sizes are computed lazily and kept until RecreateAll clears them.
        /// </summary>
        private DimensionInfosScaled dimensionInfosScaled =>
            _dimensionInfosScaled ??= DimensionInfos.GetScaled(_owner);

        public DragAndDropController(TopSelectionRootControl owner)
        {
            _owner = owner;
            // AllowDrop must be on, or the control never receives the drag events it raises
            // itself.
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
                // Pressing a tab selects it at once, before any drag starts.
                _owner.SelectItemAt(_draggingItem.Index);
            }
        }

        public void NotifyMouseUp()
        {
            if (_draggingFromGrid)
            {
                _draggingFromGrid = false;
                DragIndicatorInformation.DragIndicatorVisible = false;
                _owner.Refresh();
            }
        }

        void startDragging()
        {
            // Clearing the flag first stops further mouse moves from starting a second DoDragDrop.
            _draggingFromGrid = false;

            if (_draggingItem != null)
            {
                // Change layout so it is shown that it is dragged
                var draggedItem = _draggingItem;
                _draggingItem.DragState = DragState.OverMyself;

                var dataObject = new DataObject(DataFormats.Text, _draggingItem.Unique ?? string.Empty);
                // DoDragDrop blocks until the drop or cancel, and the tab is carried only by its
                // Unique text.
                _owner.DoDragDrop(dataObject, DragDropEffects.Copy);

                draggedItem.DragState = DragState.Normal;
                _owner.Refresh();
            }
        }

        public void NotifyMouseMove(MouseEventArgs e)
        {
            if (_draggingFromGrid)
            {
                // Movement over DragDelta on either axis alone is enough, so a 10 px delta needs
                // an 11 px move.
                if ((Math.Abs(e.X - _draggingStartPoint.X) > dimensionInfosScaled.DragDelta) ||
                        (Math.Abs(e.Y - _draggingStartPoint.Y) > dimensionInfosScaled.DragDelta))
                {
                    startDragging();
                }
            }
        }

        public void NotifyDragDrop(DragEventArgs e, HitTestResult hitInfo, ref BackendTabItemWrapper[] infos)
        {
            // We only support the drop over an item that has been hit at the moment
            if (hitInfo.Layout != null)
            {
                // Text put in as DataFormats.Text is read back by asking for string, which yields
                // the dragged Unique.
                var draggedUnique = e.Data?.GetData(typeof(string)) as string;

                if (!string.IsNullOrEmpty(draggedUnique) && draggedUnique == _draggingItem?.Unique && (draggedUnique != hitInfo.Layout.Unique))
                {
                    // Update the indicator information
                    var indexRectangle = OneCombinedItemViewInfo.GetHitItemRect(_owner, hitInfo.Layout);
                    // Side choice: a point 10 px from the left and 30 px from the right of the
                    // target puts the drop on the left; equal distances put it on the right.
                    var clientPosition = _owner.PointToClient(new Point(e.X, e.Y));
                    var distanceLeft = clientPosition.X - indexRectangle.Left;
                    var distanceRight = indexRectangle.Right - clientPosition.X;
                    DragIndicatorInformation.IndicatorLocation = distanceLeft < distanceRight ?
                        DragIndicatorLocation.Left :
                        DragIndicatorLocation.Right;

                    // Convert to list
                    var valuesList = infos.ToList();

                    // Get the correction index for all following items
                    var indexCorrection = _draggingItem?.Index > hitInfo.Layout.Index ? 0 : -1;

                    // Get and remove the item to be moved from the original position
                    var itemToBeMoved = valuesList[_draggingItem?.Index ?? 0];
                    valuesList.Remove(itemToBeMoved);

                    // Reinsert
                    var actualInsertIndex = DragIndicatorInformation.IndicatorLocation == DragIndicatorLocation.Left ?
                        indexCorrection + hitInfo.Layout.Index :
                        indexCorrection + hitInfo.Layout.Index + 1;

                    // Example: dragging index 1 onto the right of index 3 gives 3 - 1 + 1 = 3, so
                    // the tab lands just after the old index 3.
                    valuesList.Insert(actualInsertIndex, itemToBeMoved);

                    // Reindex for changed index positions
                    for (var i = 0; i < valuesList.Count; i++)
                        valuesList[i].Index = i;

                    // Write back the new list
                    infos = valuesList.ToArray();

                    // Set the dragged item as the selected one
                    _owner.SelectItemAt(actualInsertIndex);
                }
            }

            // Update the information for displaying the drag indicator
            DragIndicatorInformation.ShowIndicatorBesideItem = null;
            // The indicator is cleared on every drop, including one that was ignored.
            DragIndicatorInformation.DragIndicatorVisible = false;

            _draggingItem = null;

            _owner.Refresh();
        }

        public void NotifyDragEnter(DragEventArgs e, HitTestResult hitInfo)
        {
            if (hitInfo.Layout != null)
            {
                var draggedUnique = e.Data?.GetData(typeof(string)) as string;

                // Data that is missing, or comes from another source, allows the copy; only the
                // tab this control is dragging gets None.
                if (string.IsNullOrEmpty(draggedUnique) || draggedUnique != _draggingItem?.Unique)
                {
                    e.Effect = DragDropEffects.Copy;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }

                _owner.Refresh();
            }
        }

        public void NotifyDragOver(DragEventArgs e, HitTestResult hitInfo)
        {
            // We only support the drop over an item that has been hit at the moment
            if (hitInfo.Layout != null)
            {
                var draggedUnique = e.Data?.GetData(typeof(string)) as string;

                // Dragging myself, show "selected" Frame equally to the current Frame
                if (!string.IsNullOrEmpty(draggedUnique) && draggedUnique == hitInfo.Layout.Unique)
                {
                    e.Effect = DragDropEffects.None;

                    // Change layout so it is shown that it is dragged
                    if (_draggingItem != null)
                        _draggingItem.DragState = DragState.OverMyself;

                    DragIndicatorInformation.ShowIndicatorBesideItem = null;
                    DragIndicatorInformation.DragIndicatorVisible = false;
                    return;
                }
                else // Dragging "somewhere else"
                {
                    e.Effect = DragDropEffects.Copy;

                    // Change layout so it is shown that we want to drop here
                    if (_draggingItem != null)
                        _draggingItem.DragState = DragState.OverAllowedDropOther;

                    DragIndicatorInformation.ShowIndicatorBesideItem = hitInfo.Layout;
                    DragIndicatorInformation.DragIndicatorVisible = true;

                    // Update the indicator information
                    var indexRectangle = OneCombinedItemViewInfo.GetHitItemRect(_owner, hitInfo.Layout);
                    var clientPosition = _owner.PointToClient(new Point(e.X, e.Y));
                    var distanceLeft = clientPosition.X - indexRectangle.Left;
                    var distanceRight = indexRectangle.Right - clientPosition.X;
                    DragIndicatorInformation.IndicatorLocation = distanceLeft < distanceRight ? 
                        DragIndicatorLocation.Left :
                        DragIndicatorLocation.Right;
                }

                _owner.Refresh();
            }
        }

        public void NotifyGiveFeedback(GiveFeedbackEventArgs e)
        {
            // Default cursors are turned off so the size-all or no-entry cursor set here shows.
            e.UseDefaultCursors = false;

            // Determine cursor : Copy is allowed?
            Cursor.Current = (e.Effect & DragDropEffects.Copy) == DragDropEffects.Copy ? Cursors.SizeAll : Cursors.No;
        }

        public void NotifyDragLeave()
        {
            if (_draggingItem != null)
                _draggingItem.DragState = _draggingItem.DragState == DragState.OverMyself ? DragState.OverMyself : DragState.Normal;

            DragIndicatorInformation.DragIndicatorVisible = false;
        }

        public void RecreateAll()
        {
            // Forces a new scaled snapshot on the next access after a DPI or skin change.
            _dimensionInfosScaled = null;
        }
    }

    internal sealed class DragIndicatorInformation
    {
        /// <summary>
        /// Gets or sets whether the drag indicator should be shown at the moment
        /// </summary>
        public bool DragIndicatorVisible { get; set; }

        /// <summary>
        /// Gets or sets the item to indicate the drag indicator beside
        /// </summary>
        public BackendInfos.BackendTabItemWrapper ShowIndicatorBesideItem { get; set; }

        /// <summary>
        /// Gets or sets the location of the indicator related to the item
        /// </summary>
        public DragIndicatorLocation IndicatorLocation { get; set; }
    }
}
