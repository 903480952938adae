// Stand-in for Zeta.VoyagerLibrary.Core.Logging.LoggerExtensions of the maker's library (written from
// its callers): the message of an exception as a user should read it, and logging an error with its
// exception through the central log.
using System.Reflection;

namespace Zeta.VoyagerLibrary.Core.Logging;

public static class LoggerExtensions
{
    /// <summary>
    /// The message of the exception that tells what went wrong: wrappers that only carry another
    /// exception (a reflection call, an aggregate of one, a type initializer) give the inner one's
    /// message; an empty message gives the exception's type name.
    /// </summary>
    public static string GetMessageIntelligent(this Exception? exception)
    {
        if (exception == null) return string.Empty;

        var x = exception;
        while (x.InnerException != null &&
               (x is TargetInvocationException || x is TypeInitializationException ||
                (x is AggregateException a && a.InnerExceptions.Count == 1)))
        {
            x = x.InnerException;
        }

        return string.IsNullOrWhiteSpace(x.Message) ? x.GetType().Name : x.Message;
    }

    public static void Error(this LogCentral log, Exception? exception, string message)
    {
        log.Error(exception, message);
    }
}
