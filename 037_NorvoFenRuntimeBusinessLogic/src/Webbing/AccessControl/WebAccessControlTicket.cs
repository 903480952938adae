namespace NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;

/// <summary>
/// The granted right of one operation on one object (<see cref="Core.WebAccessControlCentral.Check(AccessOperation, object?)"/>),
/// held for as long as the operation runs; the central counts the running operations.
/// </summary>
public sealed class WebAccessControlTicket : IDisposable
{
    private Core.WebAccessControlCentral? _central;

    internal WebAccessControlTicket(Core.WebAccessControlCentral central, string operation, object? target)
    {
        _central = central;
        Operation = operation;
        Target = target;
    }

    /// <summary>The operation's name ("Edit", "AddSubPages" ...).</summary>
    public string Operation { get; }

    public object? Target { get; }

    public bool IsDisposed => _central == null;

    public void Dispose() => Interlocked.Exchange(ref _central, null)?.Release(this);
}
