using System;

namespace NorvoFen.RuntimeBase.App
{
    /// <summary>
    /// An error that reached the program's host, handed to the handlers that want to deal with it
    /// (a running build, for example); a handler that does sets <see cref="RoutingResult"/>.
    /// </summary>
    public sealed class ExceptionOccurredEventArgs : EventArgs
    {
        public enum HandlerRoutingResult
        {
            /// <summary>No handler was registered: the program shows the error itself.</summary>
            NoHandlers,

            /// <summary>Handlers were called and left the error to the program.</summary>
            Called,

            /// <summary>A handler dealt with the error; the program goes on without showing it.</summary>
            OkayContinueAppStart,
        }

        public ExceptionOccurredEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }

        public HandlerRoutingResult RoutingResult { get; set; } = HandlerRoutingResult.NoHandlers;
    }
}
