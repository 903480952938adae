namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Cloud;

/// <summary>
/// A project stored in a cloud folder could not be read or written. <see cref="Type"/> tells whether
/// trying again can help; a <see cref="ExceptionType.DoNotRetry"/> is shown to the user as a warning.
/// </summary>
public sealed class CloudException : Exception
{
    public enum ExceptionType
    {
        Retry,
        DoNotRetry,
    }

    public CloudException(string message, ExceptionType type, Exception? innerException = null) : base(message, innerException)
    {
        Type = type;
    }

    public ExceptionType Type { get; }
}
