// Stand-in for Zeta.VoyagerLibrary.Core.Common.IO.Cancelable / CancelMode of the maker's library
// (written from its callers): a long operation asks the Cancelable with a state object (what it
// is doing) and stops when the answer is cancel. The callers name the two answers in many
// ways; each name below is one of the two values.
namespace Zeta.VoyagerLibrary.Core.Common.IO;

public enum CancelMode
{
    Continue = 0,
    None = Continue,
    No = Continue,
    NoCancel = Continue,
    NoAbort = Continue,
    DoNotCancel = Continue,
    NotCanceled = Continue,
    NotRequested = Continue,
    ContinueRun = Continue,
    ContinueExecute = Continue,
    Proceed = Continue,
    Running = Continue,
    ProcessingFile = Continue,
    DoNothing = Continue,
    Undefined = Continue,
    NonSafe = Continue,

    Cancel = 1,
    Canceled = Cancel,
    CancelNow = Cancel,
    DoCancel = Cancel,
    Abort = Cancel,
    Break = Cancel,
    Terminate = Cancel,
    Hard = Cancel,
    Immediately = Cancel,
    UserCancellationRequest = Cancel,
}

public sealed class Cancelable
{
    private readonly Func<object?, CancelMode> _ask;

    public Cancelable(Func<object?, CancelMode> ask)
    {
        _ask = ask ?? throw new ArgumentNullException(nameof(ask));
    }

    /// <summary>
    /// Says cancel while <paramref name="wantCancel"/> is true.
    /// </summary>
    public Cancelable(Func<bool> wantCancel)
        : this(_ => wantCancel() ? CancelMode.Cancel : CancelMode.Continue)
    {
    }

    /// <summary>
    /// Says cancel once the token is canceled.
    /// </summary>
    public Cancelable(CancellationToken cancellationToken)
        : this(_ => cancellationToken.IsCancellationRequested ? CancelMode.Cancel : CancelMode.Continue)
    {
    }

    /// <summary>
    /// Asks whether to go on; userState tells what the operation is doing.
    /// </summary>
    public CancelMode Invoke(object? userState) => _ask(userState);

    /// <summary>
    /// True when the answer is cancel.
    /// </summary>
    public bool WantCancel(object? userState = null) => Invoke(userState) == CancelMode.Cancel;

    /// <summary>
    /// Throws OperationCanceledException when the answer is cancel.
    /// </summary>
    public void CheckThrowCancel(object? userState = null)
    {
        if (WantCancel(userState))
        {
            throw new OperationCanceledException(userState == null ? @"Operation canceled." : $"Operation canceled ({userState}).");
        }
    }
}
