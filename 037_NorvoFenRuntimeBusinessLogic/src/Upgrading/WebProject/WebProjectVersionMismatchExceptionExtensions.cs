namespace NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

public static class WebProjectVersionMismatchExceptionExtensions
{
    /// <summary>
    /// True when the exception, or one it wraps, tells that the project must be converted by hand
    /// (<see cref="WebProjectVersionMismatchException"/>); false for null.
    /// </summary>
    public static bool MustUpgradeManually(this Exception? exception)
    {
        for (var x = exception; x != null; x = x.InnerException)
        {
            if (x is WebProjectVersionMismatchException { MustUpgradeManually: true }) return true;

            if (x is AggregateException aggregate && aggregate.InnerExceptions.Any(i => i.MustUpgradeManually())) return true;
        }

        return false;
    }
}
