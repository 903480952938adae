// Stand-in for the parts of DevExpress.Utils that 022 (the main program) uses:
// XtraLayoutPanelBase (the base of TablePanel), the named SVG images' keys and size, and the drag-and-drop
// behaviour of DevExpress.Utils.DragDrop (a view or control hands its rows to it; the behaviour runs the
// WinForms drag and drop and raises BeginDragDrop, DragOver and DragDrop).
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.DragDrop;

namespace DevExpress.Utils.Layout
{
    /// <summary>Base of the layout panels (TablePanel): a scrollable control.</summary>
    public abstract class XtraLayoutPanelBase : DevExpress.XtraEditors.XtraScrollableControl
    {
        /// <summary>How the panel sizes itself when AutoSize is on (grow only, or grow and shrink).</summary>
        public AutoSizeMode AutoSizeMode { get => GetAutoSizeMode(); set => SetAutoSizeMode(value); }
    }
}

namespace DevExpress.Utils
{
    public partial class ToolTipController
    {
        /// <summary>Corner radius of the tooltip window when Rounded is on.</summary>
        public int RoundRadius { get; set; } = 7;
    }

    public partial class SvgImageCollection
    {
        /// <summary>The images' names, in the order of their indices.</summary>
        public List<string> Keys => _items.Select(i => i.Name).ToList();
        public Size ImageSize { get; set; } = new Size(16, 16);
    }
}

namespace DevExpress.Utils.Behaviors
{
    public partial class Behavior
    {
        /// <summary>Called by the manager once the behaviour is configured: connects it to its target.</summary>
        protected internal virtual void Attach(object target) { }
    }

    public partial class BehaviorManager
    {
        /// <summary>Attaches a behaviour to a target that is no control itself (a grid view).</summary>
        public void Attach<T>(object target, Action<T> configure) where T : new() { var b = new T(); configure?.Invoke(b); Behaviors.Add(b); (b as Behavior)?.Attach(target); }
    }
}

namespace DevExpress.Utils.DragDrop
{
    public enum InsertType { None, Before, After, AsChild }

    [Flags]
    public enum DragDropActions { None = 0, Copy = 1, Move = 2, Link = 4, Scroll = 8, All = Copy | Move | Link | Scroll }

    public class DragDropBehaviorProperties
    {
        public bool AllowDrop { get; set; } = true;
        public bool InsertIndicatorVisible { get; set; } = true;
        public bool PreviewVisible { get; set; } = true;
    }

    /// <summary>What a target that is no control (a grid view) hands the behaviour: its control, the data dragged
    /// from a point, and the default drag-over handling (drop position and action).</summary>
    public interface IDragDropBehaviorTarget
    {
        Control DragDropControl { get; }
        object GetDragData(Point clientPoint);
        void DefaultDragOver(DragOverEventArgs e);
    }

    public delegate void BeginDragDropEventHandler(object sender, BeginDragDropEventArgs e);
    public delegate void DragOverEventHandler(object sender, DragOverEventArgs e);
    public delegate void DragDropEventHandler(object sender, DragDropEventArgs e);

    public class BeginDragDropEventArgs : CancelEventArgs
    {
        public BeginDragDropEventArgs(object source, object data, Point location) { Source = source; Data = data; Location = location; }
        public object Source { get; }
        public object Data { get; set; }
        public Point Location { get; }
    }

    /// <summary>Common part of the drag-over and drop arguments; Location is in screen coordinates.</summary>
    public abstract class DragDropEventArgsBase : EventArgs
    {
        protected DragDropEventArgsBase(object source, object target, object data, Point location, Keys keyState)
        { Source = source; Target = target; Data = data; Location = location; KeyState = keyState; }
        public object Source { get; }
        public object Target { get; }
        public object Data { get; }
        public Point Location { get; }
        public Keys KeyState { get; }
        public DragDropActions Action { get; set; }
        public InsertType InsertType { get; set; }
        public bool Handled { get; set; }
        public T GetData<T>() => Data is T t ? t : default;
    }

    public class DragOverEventArgs : DragDropEventArgsBase
    {
        private readonly Action<DragOverEventArgs> _default;
        public DragOverEventArgs(object source, object target, object data, Point location, Keys keyState, Action<DragOverEventArgs> defaultHandler)
            : base(source, target, data, location, keyState) { _default = defaultHandler; }
        public object InsertIndicatorLocation { get; set; }
        public Cursor Cursor { get; set; } = Cursors.Default;
        /// <summary>Runs the target's own handling: where the data would go and with which action.</summary>
        public void Default() => _default?.Invoke(this);
    }

    public class DragDropEventArgs : DragDropEventArgsBase
    {
        public DragDropEventArgs(object source, object target, object data, Point location, Keys keyState, DragDropActions action, InsertType insertType)
            : base(source, target, data, location, keyState) { Action = action; InsertType = insertType; }
    }

    /// <summary>Lets the user drag rows out of a view (or a control) and drop them on it: a left-button drag
    /// past the system drag size raises BeginDragDrop (cancellable), then WinForms drag and drop runs with
    /// DragOver (default handling through e.Default()) and DragDrop.</summary>
    public class DragDropBehavior : DevExpress.Utils.Behaviors.Behavior
    {
        private const string Format = "DevExpress.Utils.DragDrop.DragDropBehavior";
        private object _target;
        private Control _control;
        private Point _downPoint;
        private bool _down;
        private DragOverEventArgs _lastOver;

        public DragDropBehaviorProperties Properties { get; } = new();
        public event BeginDragDropEventHandler BeginDragDrop;
        public event DragOverEventHandler DragOver;
        public event DragDropEventHandler DragDrop;

        private sealed class Payload { public object Source; public object Data; }

        protected internal override void Attach(object target)
        {
            _target = target;
            _control = target as Control ?? (target as IDragDropBehaviorTarget)?.DragDropControl;
            if (_control == null) return;
            _control.AllowDrop = Properties.AllowDrop;
            _control.MouseDown += (s, e) => { _down = e.Button == MouseButtons.Left; _downPoint = e.Location; };
            _control.MouseUp += (s, e) => _down = false;
            _control.MouseMove += OnMouseMove;
            _control.DragOver += OnDragOver;
            _control.DragDrop += OnDragDrop;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!_down || (e.Button & MouseButtons.Left) == 0) return;
            var drag = SystemInformation.DragSize;
            if (Math.Abs(e.X - _downPoint.X) < drag.Width && Math.Abs(e.Y - _downPoint.Y) < drag.Height) return;
            _down = false;
            var data = _target is IDragDropBehaviorTarget t ? t.GetDragData(_downPoint) : _target;
            if (data == null) return;
            var begin = new BeginDragDropEventArgs(_target, data, _control.PointToScreen(_downPoint));
            BeginDragDrop?.Invoke(this, begin);
            if (begin.Cancel || begin.Data == null) return;
            _control.DoDragDrop(new DataObject(Format, new Payload { Source = _target, Data = begin.Data }), DragDropEffects.Move | DragDropEffects.Copy | DragDropEffects.Scroll);
            _lastOver = null;
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            if (!(e.Data?.GetData(Format) is Payload payload)) { e.Effect = DragDropEffects.None; return; }
            var args = new DragOverEventArgs(payload.Source, _target, payload.Data, new Point(e.X, e.Y), Control.ModifierKeys,
                a => { if (_target is IDragDropBehaviorTarget t) t.DefaultDragOver(a); else a.Action = DragDropActions.Move; });
            if (DragOver == null) args.Default(); else DragOver(this, args);
            _lastOver = args;
            e.Effect = (args.Action & DragDropActions.Copy) != 0 ? DragDropEffects.Copy
                : (args.Action & DragDropActions.Move) != 0 ? DragDropEffects.Move
                : (args.Action & DragDropActions.Link) != 0 ? DragDropEffects.Link : DragDropEffects.None;
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            if (!(e.Data?.GetData(Format) is Payload payload)) return;
            var action = _lastOver?.Action ?? DragDropActions.None;
            var insertType = _lastOver?.InsertType ?? InsertType.None;
            _lastOver = null;
            DragDrop?.Invoke(this, new DragDropEventArgs(payload.Source, _target, payload.Data, new Point(e.X, e.Y), Control.ModifierKeys, action, insertType));
        }
    }
}

namespace DevExpress.Utils.Menu
{
    /// <summary>What shows an editor's or a button's menus (a bar manager).</summary>
    public interface IDXMenuManager { }
}
