// Stand-in for the grid's part of DevExpress drag and drop that 022 (the main program) uses: a grid view
// hands the DragDropBehavior of DevExpress.Utils.DragDrop its grid control, the rows dragged (the selected
// rows' handles, or the pressed row) and its default drag-over handling (insert before or after the row
// under the cursor, as a move, or a copy with Ctrl); DragOverGridEventArgs and DragDropGridEventArgs read
// the grid's side of the behaviour's arguments.
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils.DragDrop;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid.Views.Grid
{
    public partial class GridView : IDragDropBehaviorTarget
    {
        Control IDragDropBehaviorTarget.DragDropControl => GridControl;

        object IDragDropBehaviorTarget.GetDragData(Point clientPoint)
        {
            var hit = CalcHitInfo(clientPoint);
            if (!hit.InDataRow) return null;
            var selected = GetSelectedRows();
            return selected.Contains(hit.RowHandle) ? selected : new[] { hit.RowHandle };
        }

        void IDragDropBehaviorTarget.DefaultDragOver(DragOverEventArgs e) => DragOverGridEventArgs.GetDragOverGridEventArgs(e).ApplyDefault(this);
    }

    /// <summary>The grid's side of a drag over it: the row under the cursor, where the data would go and how.</summary>
    public class DragOverGridEventArgs : EventArgs
    {
        private static readonly ConditionalWeakTable<DragOverEventArgs, DragOverGridEventArgs> Cache = new();
        private readonly DragOverEventArgs _source;

        private DragOverGridEventArgs(DragOverEventArgs source)
        {
            _source = source;
            var view = source.Target as GridView;
            HitInfo = view?.GridControl != null ? view.CalcHitInfo(view.GridControl.PointToClient(source.Location)) : null;
            Action = source.Action;
            InsertType = source.InsertType;
            Cursor = source.Cursor;
        }

        /// <summary>The grid arguments of a behaviour's drag-over arguments (the same object for the same drag-over).</summary>
        public static DragOverGridEventArgs GetDragOverGridEventArgs(DragOverEventArgs e) => Cache.GetValue(e, a => new DragOverGridEventArgs(a));

        public GridHitInfo HitInfo { get; }
        public DragDropActions Action { get; set; }
        public InsertType InsertType { get; set; }
        public Cursor Cursor { get; set; }
        public Point InsertIndicatorLocation { get; set; }
        public Size InsertIndicatorSize { get; set; }
        public bool Handled { get; set; }
        public object Data => _source.Data;

        /// <summary>The grid's default: before or after the data row under the cursor (by its upper or lower half),
        /// moved, or copied with Ctrl; nothing over other parts of the grid.</summary>
        internal void ApplyDefault(GridView view)
        {
            var row = HitInfo != null && HitInfo.InDataRow ? view.GetViewInfo().GetGridRowInfo(HitInfo.RowHandle) : null;
            if (row == null)
            {
                InsertType = InsertType.None; Action = DragDropActions.None; Cursor = Cursors.No;
            }
            else
            {
                var before = HitInfo.HitPoint.Y < row.Bounds.Top + row.Bounds.Height / 2;
                InsertType = before ? InsertType.Before : InsertType.After;
                Action = (_source.KeyState & Keys.Control) != 0 ? DragDropActions.Copy : DragDropActions.Move;
                Cursor = Cursors.Default;
                InsertIndicatorLocation = new Point(row.Bounds.Left, before ? row.Bounds.Top : row.Bounds.Bottom);
                InsertIndicatorSize = new Size(row.Bounds.Width, 2);
            }
            _source.Action = Action;
            _source.InsertType = InsertType;
            _source.InsertIndicatorLocation = InsertIndicatorLocation;
            _source.Cursor = Cursor;
        }
    }

    /// <summary>The grid's side of a drop on it: the row it landed on and where relative to it.</summary>
    public class DragDropGridEventArgs : EventArgs
    {
        private DragDropGridEventArgs(DragDropEventArgs source)
        {
            var view = source.Target as GridView;
            HitInfo = view?.GridControl != null ? view.CalcHitInfo(view.GridControl.PointToClient(source.Location))
                : new GridHitInfo(Point.Empty, GridHitTest.None, GridControl.InvalidRowHandle, null);
            Action = source.Action;
            InsertType = source.InsertType;
            Data = source.Data;
        }

        public static DragDropGridEventArgs GetDragDropGridEventArgs(DragDropEventArgs e) => new(e);

        public GridHitInfo HitInfo { get; }
        public DragDropActions Action { get; }
        public InsertType InsertType { get; }
        public object Data { get; }
    }
}
