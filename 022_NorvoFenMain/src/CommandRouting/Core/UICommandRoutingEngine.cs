/*
 * Routes UI commands to registered targets, starting at the target that holds keyboard focus and
 * moving outward through a tree that mirrors the control parent chain. Registered targets live in
 * a flat list. The tree is rebuilt from that list whenever a target is added or removed or a
 * watched control changes parent, and the focused node is looked up in it after each focus change.
 * Enablement checks and executions both walk outward from the focused node and stop at the first
 * target that reports WasProcessed. Focus changes and processed commands set a dirty flag, which
 * the Application.Idle handler turns into one PerformUpdateUI pass over all targets unless idle
 * processing is paused.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.CommandRouting.Core;

public sealed class UICommandRoutingEngine
{
    /// <summary>
    /// Flat registry of targets and the source for rebuilding the tree and for the full UI update
    /// pass; holders compare by Target, and AddTarget removes a target before adding it, so each
    /// target appears at most once.
    /// </summary>
    private readonly List<UICommandRoutingTargetHolder> _targetsList = [];
    /// <summary>
    /// Derived from the list: each target sits under the nearest registered target among its
    /// control ancestors. It is cleared and rebuilt as a whole rather than edited in place.
    /// </summary>
    private readonly ITree<UICommandRoutingTargetHolder> _targetsTree = NodeTree<UICommandRoutingTargetHolder>.NewTree();
    /// <summary>
    /// Created on the first access to Current.
    /// </summary>
    private static UICommandRoutingEngine _current;

    public FastSmartWeakEvent<EventHandler> StateDirty { get; } = new();

    /// <summary>
    /// The constructor is private, so Current is the only way to get an instance, and the Idle
    /// handler is attached once together with that instance.
    /// </summary>
    private UICommandRoutingEngine()
    {
        Application.Idle += applicationIdle;
    }

    public static UICommandRoutingEngine Current => _current ??= new UICommandRoutingEngine();

    /// <summary>
    /// Stored as a long so Interlocked can read and swap it; any nonzero value means paused.
    /// </summary>
    private long _pauseAllIdleProcessing;
    /// <summary>
    /// Starts true so the first idle pass after creation refreshes every target; several
    /// notifications before the next idle pass collapse into a single update.
    /// </summary>
    private bool _needUpdateUI = true;

    public bool PauseAllIdleProcessing
    {
        get => Interlocked.Read(ref _pauseAllIdleProcessing) != 0;
        set => Interlocked.Exchange(ref _pauseAllIdleProcessing, value ? 1 : 0);
    }

    private UICommandRoutingTargetHolder currentFocusedTarget { get; set; }
    private INode<UICommandRoutingTargetHolder> currentFocusedNode { get; set; }

    /// <summary>
    /// Raises the event to its weak subscribers and then schedules a UI refresh for the next idle
    /// pass.
    /// </summary>
    public void NotifyStateDirty()
    {
        StateDirty.Raise(this, EventArgs.Empty);
        NotifyNeedUpdateUI();
    }

    public void NotifyNeedUpdateUI()
    {
        _needUpdateUI = true;
    }

    /// <summary>
    /// Re-adding a registered target is handled by removing it first, which also detaches its
    /// handlers so they are not attached twice. After the tree rebuild, focus is recomputed from
    /// the main form, so a target that already holds focus when added becomes the routing start.
    /// </summary>
    public void AddTarget(IUICommandRoutingTarget target)
    {
        if (target != null)
        {
            RemoveTarget(target);

            _targetsList.Add(new UICommandRoutingTargetHolder(target, this));
            rebuildTree();

            if (target.ObservableControl != null)
            {
                target.ObservableControl.GotFocus += uiCommandRoutingEngineGotFocus;
                target.ObservableControl.LostFocus += uiCommandRoutingEngineLostFocus;
                target.ObservableControl.HandleDestroyed += uiCommandRoutingEngineHandleDestroyed;

                // Subscribes ParentChanged on the control and on every ancestor, so moving any of
                // them rebuilds the tree.
                wireParentChangedEvents(target.ObservableControl);
            }

            updateCurrentFocusState();
        }
    }

    public bool IsCommandEnabled(UICommand command)
    {
        return IsCommandEnabled(command, UICommandArgs.Empty);
    }

    /// <summary>
    /// result starts false and is passed by ref to each visited active target, which may set it;
    /// the walk stops once a target returns WasProcessed. With no focused target, or while the host
    /// is exiting, the answer stays false.
    /// </summary>
    private bool IsCommandEnabled(UICommand command, UICommandArgs args)
    {
        var result = false;

        var ctx = new CommandRoutingContext();

        performCoreRouting(ctx, (target, _) =>
        {
            if ((target.Target == null) || !target.Target.IsCommandRoutingActive)
            {
                return UICommandResultInformation.ContinueRouting;
            }

            var res = target.Target.CheckCommandEnabled(ref result, command, args);
            return res;
        }, default(object));

        return result;
    }

    public void ExecuteCommand(UICommand command)
    {
        ExecuteCommand(command, UICommandArgs.Empty);
    }

    public void ExecuteCommandIfEnabled(UICommand command)
    {
        ExecuteCommandIfEnabled(command, UICommandArgs.Empty);
    }
    /// <summary>
    /// Enablement and execution are two separate routing walks, each with its own set of visited
    /// targets.
    /// </summary>
    public void ExecuteCommandIfEnabled(UICommand command, UICommandArgs args)
    {
        if (IsCommandEnabled(command, args))
        {
            ExecuteCommand(command, args);
        }
    }

    /// <summary>
    /// Logs the command name and every argument pair, then routes from the focused node; targets
    /// whose routing is inactive are passed over with ContinueRouting.
    /// </summary>
    public void ExecuteCommand(UICommand command, UICommandArgs args)
    {
        LogAndTraceHelper.LogInfo("------------");
        LogAndTraceHelper.LogInfo("About to execute command „" + command.Name + "“ with arguments:");

        foreach (DictionaryEntry entry in args.Values)
        {
            LogAndTraceHelper.LogInfo(Logger.IndentText($"'{entry.Key}' = '{entry.Value}'", "    "));
        }

        LogAndTraceHelper.LogInfo("------------");

        var ctx = new CommandRoutingContext();

        performCoreRouting(ctx, (target, _) =>
        {
            if (target.Target?.IsCommandRoutingActive != true)
            {
                return UICommandResultInformation.ContinueRouting;
            }

            // A WasProcessed result marks the UI for refresh on the next idle pass.
            var res = target.Target?.ExecuteCommand(command, args);

            if (res?.CommandResult == UICommandResult.WasProcessed)
            {
                NotifyNeedUpdateUI();
            }

            return res;
        }, default(object));
    }

    /// <summary>
    /// Calls PerformUpdateUI on every registered target in list order, not only on the focused one,
    /// unless idle processing is paused.
    /// </summary>
    private void doPerformUpdateUI()
    {
        LogAndTraceHelper.LogInfo("Before updating UI.");
        dumpTargetTree();

        if (!PauseAllIdleProcessing)
        {
            foreach (var target in _targetsList)
            {
                target.Target?.PerformUpdateUI(null);
            }
        }

        LogAndTraceHelper.LogInfo("After updating UI.");
        dumpTargetTree();
    }

    /// <summary>
    /// Records the targets already asked during one walk, so that climbing back up through a node
    /// reached by a continue suggestion does not ask it twice; null targets are neither recorded
    /// nor reported as visited.
    /// </summary>
    private sealed class CommandRoutingContext
    {
        private readonly HashSet<IUICommandRoutingTarget> _visitedTargets = [];

        public void AddVisitedTarget(IUICommandRoutingTarget target)
        {
            if (target != null)
            {
                _visitedTargets.Add(target);
            }
        }

        public bool HasVisitedTarget(IUICommandRoutingTarget target)
        {
            return (target != null) && _visitedTargets.Contains(target);
        }
    }

    private delegate UICommandResultInformation PerformCoreRoutingAction<in T>(
        UICommandRoutingTargetHolder target,
        T targetArgs);

    /// <summary>
    /// Entry point for a routing walk, starting at the current focused node; nothing is routed
    /// while the host is exiting.
    /// </summary>
    private void performCoreRouting<T>(CommandRoutingContext context, PerformCoreRoutingAction<T> action, T args)
    {
        //Antistupid step: If we exit the application, routing is disabled 
        if (MainHost.Instance.IsExiting)
        {
            return;
        }

        doPerformCoreRouting(context, currentFocusedNode, action, args);
    }

    /// <summary>
    /// Asks the focused node first, then each sibling under the same parent, then recurses on the
    /// parent, so the walk moves outward one level at a time. Example: with form F containing panel
    /// P containing grid G, all of them targets, and G focused, the order is G, P's other children,
    /// P, F's other children, then F. The climb ends at a null node or a node with null Data, which
    /// returns ContinueRouting.
    /// </summary>
    private UICommandResultInformation doPerformCoreRouting<T>(
        CommandRoutingContext context,
        INode<UICommandRoutingTargetHolder> focusedNode,
        PerformCoreRoutingAction<T> action,
        T args)
    {
        if (focusedNode?.Data == null)
        {
            return new UICommandResultInformation(UICommandResult.ContinueRouting);
        }

        // A node already visited in this walk is not asked again, which also keeps a continue
        // suggestion from looping back to it.
        if (context.HasVisitedTarget(focusedNode.Data.Target))
        {
            return new UICommandResultInformation(UICommandResult.ContinueRouting);
        }

        context.AddVisitedTarget(focusedNode.Data.Target);

        var res = action(focusedNode.Data, args);
        if ((res != null) && (res.CommandResult == UICommandResult.WasProcessed))
        {
            return res;
        }

        // Siblings are asked directly and are not recorded in the visited set; both actions
        // themselves pass over targets whose routing is inactive.
        foreach (var otherChild in focusedNode.Parent.Nodes)
        {
            if (otherChild != focusedNode)
            {
                res = action(otherChild.Data, args);
                if ((res != null) && (res.CommandResult == UICommandResult.WasProcessed))
                {
                    return res;
                }

                // A sibling may name another target to continue with; routing then recurses from
                // that target's node, and a WasProcessed result there ends the whole walk.
                var continueTarget = res?.ContinueTargetSuggestion;

                if (continueTarget != null)
                {
                    // The suggestion is matched by reference against the tree, so an unregistered
                    // target yields no node and is ignored.
                    var node = locateNode(continueTarget);

                    if (node != null)
                    {
                        var contRes = doPerformCoreRouting(context, node, action, args);
                        if (contRes.CommandResult == UICommandResult.WasProcessed)
                        {
                            return contRes;
                        }
                    }
                }
            }
        }

        var result = doPerformCoreRouting(context, focusedNode.Parent, action, args);

        return result;
    }

    private INode<UICommandRoutingTargetHolder> locateNode(IUICommandRoutingTarget target)
    {
        return _targetsTree.Find(data => ReferenceEquals(data.Target, target));
    }

    /// <summary>
    /// The flag is cleared before the update, so a notification raised during the update schedules
    /// another pass. While paused, the flag stays set, so the update runs on the first idle pass
    /// after resuming.
    /// </summary>
    private void applicationIdle(object sender, EventArgs e)
    {
        if (!PauseAllIdleProcessing)
        {
            if (_needUpdateUI)
            {
                _needUpdateUI = false;

                doPerformUpdateUI();
            }
        }
    }

    /// <summary>
    /// Reuses the GotFocus handler, so setting focus in code has the same effects as a real focus
    /// event: the dirty flag, the new focus state and an immediate update of that target.
    /// </summary>
    public void SetCurrentFocusedControl(Control control)
    {
        uiCommandRoutingEngineGotFocus(control, EventArgs.Empty);
    }

    /// <summary>
    /// Besides scheduling the idle pass, updates the newly focused target right away so its
    /// commands reflect the new focus without waiting for idle. lookupTarget matches only a control
    /// that is registered as a target, not a child of one.
    /// </summary>
    private void uiCommandRoutingEngineGotFocus(object sender, EventArgs e)
    {
        NotifyNeedUpdateUI();

        updateCurrentFocusState(sender as Control);

        var target = lookupTarget(sender as Control);

        if (!PauseAllIdleProcessing)
        {
            target?.Target?.PerformUpdateUI(null);
        }
    }

    /// <summary>
    /// Recomputes the focus state from the sender with the same ancestor walk as on gaining focus,
    /// and updates that control's target immediately unless paused.
    /// </summary>
    private void uiCommandRoutingEngineLostFocus(object sender, EventArgs e)
    {
        NotifyNeedUpdateUI();
        updateCurrentFocusState(sender as Control);

        if (!PauseAllIdleProcessing)
        {
            var target = lookupTarget(sender as Control);
            target?.Target?.PerformUpdateUI(null);
        }
    }

    private void wireParentChangedEvents(Control control)
    {
        while (control != null)
        {
            control.ParentChanged += controlParentChanged;

            control = control.Parent;
        }
    }

    private void controlParentChanged(object sender, EventArgs e)
    {
        rebuildTree();
    }

    /// <summary>
    /// Linear search of the list by each target's ObservableControl; returns null when the control
    /// is not registered.
    /// </summary>
    private UICommandRoutingTargetHolder lookupTarget(Control control)
    {
        var item = _targetsList.FirstOrDefault(target => (target.Target?.ObservableControl != null) && (target.Target.ObservableControl == control));

        return item;
    }

    /// <summary>
    /// The sender is the destroyed control; the cast gives null, and nothing is removed, when that
    /// control does not itself implement the target interface.
    /// </summary>
    private void uiCommandRoutingEngineHandleDestroyed(object sender, EventArgs e)
    {
        RemoveTarget(sender as IUICommandRoutingTarget);
    }

    /// <summary>
    /// A temporary holder is enough for removal because holders compare by Target. Handlers are
    /// detached in any case, but the tree and focus are recomputed only when something was actually
    /// removed.
    /// </summary>
    public void RemoveTarget(IUICommandRoutingTarget target)
    {
        if (target != null)
        {
            if (target.ObservableControl != null)
            {
                target.ObservableControl.GotFocus -= uiCommandRoutingEngineGotFocus;
                target.ObservableControl.LostFocus -= uiCommandRoutingEngineLostFocus;
                target.ObservableControl.HandleDestroyed -= uiCommandRoutingEngineHandleDestroyed;
            }

            var holder = new UICommandRoutingTargetHolder(target, this);

            if (_targetsList.Remove(holder))
            {
                rebuildTree();
                updateCurrentFocusState();
            }
        }
    }

    /// <summary>
    /// Searches the whole main form for the focused target instead of relying on a single event
    /// sender; it runs after registration changes and does nothing when there is no main form.
    /// </summary>
    private void updateCurrentFocusState()
    {
        LogAndTraceHelper.LogInfo("Before updating current focus state (simple).");
        dumpTargetTree();

        var control = MainHost.Instance.ApplicationContext?.MainForm;

        if (control != null)
        {
            var foundControl = default(UICommandRoutingTargetHolder);

            doFindDeepestFocusedControlWithInterface(ref foundControl, control);

            currentFocusedTarget = foundControl;

            calcCurrentFocusedNode();

            LogAndTraceHelper.LogInfo("After updating current focus state (simple).");
            dumpTargetTree();
        }
    }

    /// <summary>
    /// Depth-first search that returns true at the first match. Four tests apply in order: an
    /// enabled target whose observed control has no children and holds focus; then the children,
    /// recursively; then a Form with an active control whose own control is registered; then an
    /// enabled container target whose subtree holds focus. Children are tested before the
    /// container, so the deepest focused target wins; disabled controls are not matched, but their
    /// children are still searched.
    /// </summary>
    private bool doFindDeepestFocusedControlWithInterface(ref UICommandRoutingTargetHolder interf, Control control)
    {
        if (control.Enabled)
        {
            if (control is IUICommandRoutingTarget target)
            {
                var childControl = target.ObservableControl;

                if (childControl?.Controls != null)
                {
                    // Only targets with no child controls can match here; a container target is
                    // matched after its children have been searched, further below.
                    if ((childControl.Controls.Count <= 0) && controlContainsFocus(target.ObservableControl))
                    {
                        interf = new UICommandRoutingTargetHolder(target, this);
                        return true;
                    }
                }
            }
        }

        foreach (Control childControl in control.Controls)
        {
            var found = doFindDeepestFocusedControlWithInterface(ref interf, childControl);

            if (found)
            {
                return true;
            }
        }

        if (control is Form form)
        {
            var activeControl = form.ActiveControl;
            if (activeControl != null)
            {
                if (_targetsList.Any(target => ReferenceEquals(target.Target?.ObservableControl, control)))
                {
                    interf = new UICommandRoutingTargetHolder(control as IUICommandRoutingTarget, this);
                    return true;
                }
            }
        }

        if (control.Enabled && (control is IUICommandRoutingTarget containerTarget) &&
            controlContainsFocus(containerTarget.ObservableControl))
        {
            interf = new UICommandRoutingTargetHolder(containerTarget, this);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Walks up from the control, the control itself included, to the nearest control that
    /// implements the target interface; with none found, focus is cleared. The target is not
    /// checked against the list here, so an unregistered one leads to a null focused node.
    /// </summary>
    private void updateCurrentFocusState(Control control)
    {
        LogAndTraceHelper.LogInfo($"Before updating current focus state for control „{control}“.");
        dumpTargetTree();

        while ((control != null) && !(control is IUICommandRoutingTarget))
        {
            control = control.Parent;
        }

        if (control != null)
        {
            currentFocusedTarget = new UICommandRoutingTargetHolder(control as IUICommandRoutingTarget, this);
            calcCurrentFocusedNode();
        }
        else
        {
            currentFocusedTarget = null;
            calcCurrentFocusedNode();
        }

        LogAndTraceHelper.LogInfo($"After updating current focus state for control „{control}“.");
        dumpTargetTree();
    }

    /// <summary>
    /// Roots are targets with no registered target among their control ancestors, and doRebuildTree
    /// adds each root's descendants under it. A target is placed only under its nearest registered
    /// ancestor: with F, P and G as above, G goes under P and not under F.
    /// </summary>
    private void rebuildTree()
    {
        LogAndTraceHelper.LogInfo("Before rebuilding tree.");
        dumpTargetTree();

        _targetsTree.Clear();

        foreach (var target in _targetsList)
        {
            if (!target.HasParentTargets)
            {
                var node = _targetsTree.AddChild(target);
                doRebuildTree(target, node);
            }
        }

        LogAndTraceHelper.LogInfo("After rebuilding tree.");
        dumpTargetTree();
    }

    private static void doRebuildTree(UICommandRoutingTargetHolder parentTarget, INode<UICommandRoutingTargetHolder> parentNode)
    {
        foreach (var childTarget in parentTarget.DirectChildTargets)
        {
            var childNode = parentNode.AddChild(childTarget);
            doRebuildTree(childTarget, childNode);
        }
    }

    /// <summary>
    /// Wraps a target with a back reference to the engine so it can work out its tree position from
    /// the engine's list. Equality and hashing use only Target, so holders created at different
    /// times for the same target are interchangeable; this is what lets List.Remove, Contains and
    /// the tree Find work with freshly created holders.
    /// </summary>
    private sealed class UICommandRoutingTargetHolder : IEqualityComparer<UICommandRoutingTargetHolder>, IEquatable<UICommandRoutingTargetHolder>
    {
        /// <summary>
        /// Read only by ToString, for diagnostic text.
        /// </summary>
        private readonly DateTime _dateCreated;

        private readonly UICommandRoutingEngine _parent;

        public UICommandRoutingTargetHolder(IUICommandRoutingTarget target, UICommandRoutingEngine engine)
        {
            _parent = engine;
            _dateCreated = DateTime.Now;

            Target = target;
        }

        public IUICommandRoutingTarget Target { get; }

        public bool HasParentTargets => parentTargets.Length > 0;

        /// <summary>
        /// Recomputed on every access by scanning all registered targets and keeping those whose
        /// directParentTarget equals this holder.
        /// </summary>
        public IEnumerable<UICommandRoutingTargetHolder> DirectChildTargets =>
            _parent
            ._targetsList
            .Select(t => new { t1 = t, t2 = t.directParentTarget })
            .Where(t1 => (t1.t2 != null) && (t1.t2 == this))
            .Select(t1 => t1.t1)
            .ToArray();

        /// <summary>
        /// All registered targets among the control's ancestors, nearest first; within this class
        /// only its length is read, through HasParentTargets.
        /// </summary>
        private UICommandRoutingTargetHolder[] parentTargets
        {
            get
            {
                var result = new List<UICommandRoutingTargetHolder>();

                var control = Target?.ObservableControl?.Parent;
                while (control != null)
                {
                    if (control is IUICommandRoutingTarget target)
                    {
                        var holder = new UICommandRoutingTargetHolder(target, _parent);
                        if ((holder != this) && _parent._targetsList.Contains(holder))
                        {
                            result.Add(new UICommandRoutingTargetHolder(target, _parent));
                        }
                    }

                    control = control.Parent;
                }

                return result.ToArray();
            }
        }

        /// <summary>
        /// Nearest registered ancestor target, or null for a root; the holder != this test passes
        /// over this holder's own target if it shows up among the ancestors of its observed
        /// control.
        /// </summary>
        private UICommandRoutingTargetHolder directParentTarget
        {
            get
            {
                var control = Target?.ObservableControl?.Parent;
                while (control != null)
                {
                    if (control is IUICommandRoutingTarget target)
                    {
                        var holder = new UICommandRoutingTargetHolder(target, _parent);
                        if ((holder != this) && _parent._targetsList.Contains(holder))
                        {
                            return new UICommandRoutingTargetHolder(target, _parent);
                        }
                    }

                    control = control.Parent;
                }

                return null;
            }
        }

        /// <summary>
        /// Two nulls count as equal; otherwise the comparison defers to Equals, which requires a
        /// non-null Target.
        /// </summary>
        public bool Equals(UICommandRoutingTargetHolder x, UICommandRoutingTargetHolder y) => (x == null && y == null) || (x != null && x.Equals(y));
        public int GetHashCode(UICommandRoutingTargetHolder obj) => obj.Target?.GetHashCode() ?? 0;

        /// <summary>
        /// A holder with a null Target equals nothing, not even itself.
        /// </summary>
        public bool Equals(UICommandRoutingTargetHolder other)
        {
            return Target?.Equals(other?.Target) == true;
        }

        public override string ToString()
        {
            var text = Target?.ToString() ?? base.ToString();

            return $"{text} (added {_dateCreated})";
        }

        public override bool Equals(object obj)
        {
            var asHolder = obj as UICommandRoutingTargetHolder;

            return (asHolder != null) && (Target != null) && Target.Equals(asHolder.Target);
        }

        public override int GetHashCode()
        {
            return Target?.GetHashCode() ?? 0;
        }

        /// <summary>
        /// The null checks cast to object so that these operators do not call themselves; non-null
        /// operands compare by Target.
        /// </summary>
        public static bool operator ==(UICommandRoutingTargetHolder a, UICommandRoutingTargetHolder b)
        {
            if ((object)a == null && (object)b == null) return true;
            if ((object)a == null || (object)b == null) return false;
            return a.Equals(b);
        }

        public static bool operator !=(UICommandRoutingTargetHolder a, UICommandRoutingTargetHolder b)
        {
            if ((object)a == null && (object)b == null) return false;
            if ((object)a == null || (object)b == null) return true;
            return !a.Equals(b);
        }
    }

    private string dumpTargetTree()
    {
        return string.Empty;
    }

    /// <summary>
    /// True when the control, or any descendant at any depth, has focus; null gives false.
    /// </summary>
    private static bool controlContainsFocus(Control control)
    {
        if (control != null)
        {
            return
                control.Focused ||
                control.Controls.Cast<Control>().Any(controlContainsFocus);
        }

        return false;
    }

    /// <summary>
    /// Looks up the focused holder in the current tree by Target. The node is null when the target
    /// is not registered, and routing then returns ContinueRouting without asking any target.
    /// </summary>
    private void calcCurrentFocusedNode()
    {
        if (currentFocusedTarget == null)
        {
            currentFocusedNode = null;
            return;
        }

        var node =
            _targetsTree
            ?.Find(t => t == currentFocusedTarget);

        currentFocusedNode = node;
    }
}
