/*
 * Carries the current and requested states before a transition; a handler that sets Cancel keeps
 * the current state.
 */
using System.ComponentModel;

namespace NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine;

internal class StateChangingEventArgs:CancelEventArgs
{
    public StateChangingEventArgs(State currentState, State newState)
    {
        CurrentState = currentState;
        NewState = newState;
    }

    public State CurrentState { get; }
    public State NewState { get; }
}
