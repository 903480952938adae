using System.Net;
using NorvoFen.BackendRuntime.Helper;

namespace NorvoFen.BackendRuntime.WebApiAccessor.Models
{
    /// <summary>
    /// Where and how the managers reach the backend; read anew for every request.
    /// </summary>
    public sealed class ServerInformation
    {
        private string _baseUrl = BackendHelper.BaseUrl;

        /// <summary>
        /// Root address of the backend, by default <see cref="BackendHelper.BaseUrl"/>. A trailing
        /// slash is dropped, because the managers append their paths with a leading one.
        /// </summary>
        public string BaseUrl
        {
            get => _baseUrl;
            set => _baseUrl = value?.TrimEnd('/');
        }

        public IWebProxy Proxy { get; set; }

        /// <summary>
        /// Receives the managers' messages; null logs nothing.
        /// </summary>
        public ISimpleLoggingSink LoggingSink { get; set; }
    }
}
