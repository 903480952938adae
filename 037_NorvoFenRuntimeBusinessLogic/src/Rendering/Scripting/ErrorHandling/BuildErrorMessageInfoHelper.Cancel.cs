namespace NorvoFen.RuntimeBusinessLogic.Rendering.Scripting.ErrorHandling;

public static partial class BuildErrorMessageInfoHelper
{
    /// <summary>The build stopped because the user cancelled it (the error or one it wraps is an
    /// <see cref="OperationCanceledException"/>, as <c>Cancelable.CheckThrowCancel</c> throws).</summary>
    public static bool IsCancelException(Exception? error)
    {
        for (var x = error; x != null; x = x.InnerException)
        {
            if (x is OperationCanceledException) return true;
            if (x is AggregateException aggregate && aggregate.InnerExceptions.Any(IsCancelException)) return true;
        }

        return false;
    }
}
