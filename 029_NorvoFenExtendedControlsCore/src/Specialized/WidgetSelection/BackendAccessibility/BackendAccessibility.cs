/*
 * Exposes the widget selection control to accessibility clients. The root object reports one child
 * per wrapped widget, made on demand from an index or a screen-point hit test. Each cell object
 * turns accessibility requests into HitTestController calls. The default action is passed on as a
 * click and a select request as a mouse move over the widget, so both go through the same
 * controller calls as mouse input.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendBase;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendViewInfos;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendAccessibility {
    internal sealed class WidgetSelectCellAccessibleObject : AccessibleObject {
        #region Initialization
        private WidgetSelectRootControlAccessibleObject _parentAccessibleObject;
        private WidgetSelectRootControl _parentControl;
        private BackendWidgetInfoWrapper _widgetInfo;

        public WidgetSelectCellAccessibleObject(WidgetSelectRootControlAccessibleObject parent, WidgetSelectRootControl widgetSelectRootControl, BackendWidgetInfoWrapper widgetInfo) {
            this._parentAccessibleObject = parent;
            this._parentControl = widgetSelectRootControl;
            this._widgetInfo = widgetInfo;
        }

        #endregion

        #region Public Access

        /// <summary>
        /// Asks the controller for the widget's client rectangle and converts it to screen
        /// coordinates; with no controller an empty rectangle is converted, giving zero size at the
        /// control's on-screen origin.
        /// </summary>
        public override Rectangle Bounds => this._parentControl.RectangleToScreen(this._parentControl.HitTestController?.GetBounds(this._widgetInfo) ?? new Rectangle());

        public override string DefaultAction => "Click";

        public override void DoDefaultAction()
        {
            // Builds a hit result for this widget and hands it to the controller as a click.
            var hitInfo = SelectionHelper.MakeHitInfoForWidget(this._widgetInfo);
            this._parentControl.HitTestController?.NotifyMouseClick(hitInfo, true);
        }

        public override void Select(AccessibleSelection flags)
        {
            // Any of these four flags moves the hover to this widget; other flags, such as
            // RemoveSelection, are ignored.
            if (flags.HasFlag(AccessibleSelection.TakeFocus) ||
                flags.HasFlag(AccessibleSelection.TakeSelection) ||
                flags.HasFlag(AccessibleSelection.AddSelection) ||
                flags.HasFlag(AccessibleSelection.ExtendSelection))
            {
                var hitInfo = SelectionHelper.MakeHitInfoForWidget(this._widgetInfo);
                this._parentControl.HitTestController?.NotifyMouseMove(hitInfo);
            }
        }

        public override AccessibleObject HitTest(int x, int y)
        {
            // this cannot be implemented here. should be implemented by the parent column..
            return null;
        }

        /// <summary>
        /// Uses the wrapped widget's Text, or empty when the widget info or its text is null.
        /// </summary>
        public override string Name => this._widgetInfo.UnderlyingInfo?.Text ?? string.Empty;

        public override AccessibleStates State
        {
            get
            {
                // Maps Hover to HotTracked and Selected to Selected; both can be set at once, and
                // any other item state yields None.
                AccessibleStates state = AccessibleStates.None;

                if (this._widgetInfo.State.HasFlag(ItemState.Hover))
                    state |= AccessibleStates.HotTracked;
                if (this._widgetInfo.State.HasFlag(ItemState.Selected))
                    state |= AccessibleStates.Selected;

                return state;
            }
        }

        public override AccessibleRole Role
        {
            get
            {
                return AccessibleRole.Outline;
            }
        }

        public override AccessibleObject Parent
        {
            get
            {
                return this._parentAccessibleObject;
            }
        }

        #endregion
    }

    internal sealed partial class WidgetSelectRootControlAccessibleObject : Control.ControlAccessibleObject {
        #region Initialization

        private WidgetSelectRootControl _parentControl;

        public WidgetSelectRootControlAccessibleObject(WidgetSelectRootControl parentControl)
            : base(parentControl)
        {
            this._parentControl = parentControl;
        }

        #endregion

        #region Accessible Overrides

        public override AccessibleRole Role { get { return AccessibleRole.Outline; } }

        public override string Name { get { return this._parentControl.Name; } }

        public override AccessibleObject HitTest(int x, int y)
        {
            // The screen point is converted to client coordinates before the control's own hit
            // test; a point over no widget returns null rather than the root itself.
            var widgetInfo = this._parentControl.GetElementAt(this._parentControl.PointToClient(new Point(x, y)));
            return widgetInfo != null ? new WidgetSelectCellAccessibleObject(this, this._parentControl, widgetInfo) : null;
        }

        public override AccessibleObject GetChild(int index)
        {
            // A new cell object is made on each call, so two calls for the same index give
            // distinct objects.
            var widgetInfo = this._parentControl.GetAtIndex(index);
            return new WidgetSelectCellAccessibleObject(this, this._parentControl, widgetInfo);
        }

        public override int GetChildCount()
        {
            // Matches the number of wrapped widgets, zero before AddWidgets has run.
            return this._parentControl.ElementCount;
        }

        #endregion
    }
}
