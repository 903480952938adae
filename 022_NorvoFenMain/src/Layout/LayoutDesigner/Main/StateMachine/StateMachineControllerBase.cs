/*
 * Holds a single State value and announces every assignment through two events. StateChanging
 * comes first, and any handler may cancel it there. StateChanged follows only after the value is
 * stored, carrying the old and new states.
 */
using NorvoFen.ExtendedControls.Core.General;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine;

internal abstract class StateMachineControllerBase
{
    private State _state;

    protected void OnStateChanging(StateChangingEventArgs args)
    {
        StateChanging?.Invoke(this, args);
    }

    protected void OnStateChanged(StateChangedEventArgs args)
    {
        StateChanged?.Invoke(this, args);
    }

    #region Events

    public event EventHandler<StateChangingEventArgs>? StateChanging;
    public event EventHandler<StateChangedEventArgs>? StateChanged;

    #endregion

    public State State
    {
        get => _state;
        set
        {
            StateChangingEventArgs stateChangingEventArgs=new StateChangingEventArgs(_state, value);
            OnStateChanging(stateChangingEventArgs);

            // A cancel leaves _state untouched and raises no StateChanged. Assigning the value
            // already held still raises both events.
            if (stateChangingEventArgs.Cancel)
                return;

            _state=value;
            StateChangedEventArgs stateChangedEventArgs=new StateChangedEventArgs(
            stateChangingEventArgs.CurrentState, value);
            OnStateChanged(stateChangedEventArgs);
        }
    }
}
