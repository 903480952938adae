using System;
using System.Net;

namespace NorvoFen.BackendRuntime.WebApiAccessor
{
    /// <summary>
    /// A backend call failed: the server answered with an error status, could not be reached, or
    /// sent no usable answer. It is a <see cref="WebException"/>, so the callers' guards of web
    /// service calls handle it like any other network failure.
    /// </summary>
    public sealed class WebApiCallException : WebException
    {
        public const string UnsuccessfulResponseMessage = @"Received unsuccessful response from Web API call.";

        public WebApiCallException(string message, WebExceptionStatus status, HttpStatusCode? statusCode = null, string serverMessage = null, Exception innerException = null)
            : base(message, innerException, status, null)
        {
            StatusCode = statusCode;
            ServerMessage = serverMessage;
        }

        /// <summary>
        /// The HTTP status the server answered with; null when no answer came.
        /// </summary>
        public HttpStatusCode? StatusCode { get; }

        /// <summary>
        /// The message of the server's error body, when it had one.
        /// </summary>
        public string ServerMessage { get; }

        internal static WebApiCallException Unsuccessful(HttpStatusCode statusCode, string serverMessage)
        {
            var message = $"{UnsuccessfulResponseMessage} The server answered {(int)statusCode} ({statusCode})";
            message = string.IsNullOrEmpty(serverMessage) ? message + "." : message + ": " + serverMessage;
            return new WebApiCallException(message, WebExceptionStatus.ProtocolError, statusCode, serverMessage);
        }
    }
}
