using System;
using System.Reflection;
using System.Text.RegularExpressions;

namespace NorvoFen.RuntimeBase.Sys
{
    public static partial class ExceptionHelper
    {
        /// <summary>
        /// The exception that tells what went wrong: wrappers that only carry another exception
        /// (reflection calls, a task's single error, type initializers) are unwound to it.
        /// </summary>
        public static Exception CheckUnwindAutomatially(this Exception exception)
        {
            var current = exception;

            while (current != null)
            {
                Exception inner = current switch
                {
                    TargetInvocationException t => t.InnerException,
                    TypeInitializationException t => t.InnerException,
                    AggregateException a when a.InnerExceptions.Count == 1 => a.InnerExceptions[0],
                    _ => null,
                };

                if (inner == null) return current;
                current = inner;
            }

            return null;
        }

        /// <summary>
        /// The innermost exception of the type (or derived from it) in the chain of inner
        /// exceptions, the exception itself included; null when there is none.
        /// </summary>
        public static Exception GetInnermostExceptionOfType(Exception exception, Type type)
        {
            Exception found = null;

            for (var current = exception; current != null; current = current.InnerException)
            {
                if (type.IsInstanceOfType(current)) found = current;
            }

            return found;
        }

        /// <summary>
        /// The message of the exception without what a web service call wraps around it (the server's
        /// "unable to process request" text, the name of the remote exception, its stack).
        /// </summary>
        public static string CleanupSoapExceptionMessage(this Exception exception)
        {
            var message = exception?.Message;
            if (string.IsNullOrEmpty(message)) return message;

            // "Server was unable to process request. ---> Remote.Type: message\n   at ..."
            var arrow = message.LastIndexOf(@"--->", StringComparison.Ordinal);
            if (arrow >= 0) message = message.Substring(arrow + 4);

            message = Regex.Replace(message, @"^\s*[\w.]+(Exception|Fault)\s*:\s*", string.Empty);

            var stack = Regex.Match(message, @"\r?\n\s*at ");
            if (stack.Success) message = message.Substring(0, stack.Index);

            return message.Trim();
        }
    }
}
