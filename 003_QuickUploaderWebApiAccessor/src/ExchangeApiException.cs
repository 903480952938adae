using System.Net;
using System.Net.Http;

namespace QuickUploader.WebApiAccessor
{
    /// <summary>
    /// The Exchange server answered with an error status; code and message are those of its JSON
    /// error body, when it had them.
    /// </summary>
    public sealed partial class ExchangeApiException
    {
        public ExchangeApiException(HttpStatusCode statusCode, int? errorCode, string? serverMessage)
#if NETFRAMEWORK
            : base(createMessage(statusCode, errorCode, serverMessage))
#else
            : base(createMessage(statusCode, errorCode, serverMessage), null, statusCode)
#endif
        {
            ErrorCode = errorCode;
            ServerMessage = serverMessage;
#if NETFRAMEWORK
            StatusCode = statusCode;
#endif
        }

#if NETFRAMEWORK
        public HttpStatusCode? StatusCode { get; }
#endif

        private static string createMessage(HttpStatusCode statusCode, int? errorCode, string? serverMessage)
        {
            var message = $"The Exchange server answered {(int)statusCode} ({statusCode})";
            if (errorCode != null) message += $" with error code {errorCode}";
            return string.IsNullOrEmpty(serverMessage) ? message + "." : message + ": " + serverMessage;
        }
    }
}
