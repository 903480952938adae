namespace NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;

public static class InterpreterExceptionExtensions
{
    /// <summary>The innermost <see cref="InterpreterException"/> of the chain of inner exceptions; null when there is none.</summary>
    public static InterpreterException? GetInterpreterException(this Exception? exception)
    {
        InterpreterException? found = null;
        for (var current = exception; current != null; current = current.InnerException)
        {
            if (current is InterpreterException interpreterException) found = interpreterException;
        }

        return found;
    }
}
