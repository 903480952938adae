/*
 * Immutable probe outcome, counted as available only when Failure is None.
 */
namespace NorvoFen.Main.WebAccess;

public sealed record ConnectivityResult(
    ConnectivityFailure Failure,
    string Phase = "Completed")
{
    public bool IsAvailable => Failure == ConnectivityFailure.None;
}
