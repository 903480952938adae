/*
 * Carries the states before and after a transition, and is raised only once the new state has been
 * stored.
 */
namespace NorvoFen.Main.Layout.LayoutDesigner.Main.StateMachine;

internal class StateChangedEventArgs:EventArgs
{
    public StateChangedEventArgs(State previousState, State currentState)
    {
        PreviousState = previousState;
        CurrentState = currentState;
    }

    public State PreviousState { get; }
    public State CurrentState { get; }
}
