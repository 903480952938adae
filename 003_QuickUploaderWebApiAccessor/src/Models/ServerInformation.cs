using System.Net;

namespace QuickUploader.WebApiAccessor.Models
{
    /// <summary>
    /// Where and as whom the managers talk to the upload server; read anew for every request.
    /// </summary>
    public sealed class ServerInformation
    {
        private string _baseUrl;

        /// <summary>
        /// Root address of the server. A trailing slash is dropped, because the managers append
        /// their paths with a leading one ("https://host/" gives "https://host/v1.0/...").
        /// </summary>
        public string BaseUrl
        {
            get => _baseUrl;
            set => _baseUrl = value?.TrimEnd('/');
        }

        public string ApiKey { get; set; }

        public string EMail { get; set; }

        public IWebProxy Proxy { get; set; }

        public ICredentials Credentials { get; set; }

        /// <summary>
        /// Zero or less keeps the HTTP client's default timeout.
        /// </summary>
        public int RequestTimeoutSeconds { get; set; }

        /// <summary>
        /// Receives the managers' messages; null logs nothing.
        /// </summary>
        public ISimpleLoggingSink LoggingSink { get; set; }
    }
}
