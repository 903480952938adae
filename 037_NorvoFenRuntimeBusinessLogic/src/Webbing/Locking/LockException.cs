namespace NorvoFen.RuntimeBusinessLogic.Webbing.Locking;

/// <summary>
/// An element or project could not be changed because it is locked (by another user or program);
/// the program shows the message as a warning.
/// </summary>
public sealed class LockException : Exception
{
    public LockException(string message) : base(message)
    {
    }

    public LockException(string message, Exception innerException) : base(message, innerException)
    {
    }
}
