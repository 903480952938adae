using System;
using System.Net;

namespace NorvoFen.RuntimeBase.Http
{
    /// <summary>
    /// The web client the programs use for plain downloads and uploads: it accepts compressed
    /// answers, keeps the cookies of a session and gives up after a timeout instead of waiting
    /// endlessly.
    /// </summary>
    public class WebClientEnhanced : WebClient
    {
        private readonly CookieContainer _cookies = new();

        /// <summary>
        /// How long a request may take; 100 seconds as the framework's default.
        /// </summary>
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(100);

        protected override WebRequest GetWebRequest(Uri address)
        {
            var request = base.GetWebRequest(address);

            if (request != null)
            {
                request.Timeout = (int)Timeout.TotalMilliseconds;
            }

            if (request is HttpWebRequest http)
            {
                http.AutomaticDecompression = DecompressionMethods.GZip | DecompressionMethods.Deflate;
                http.CookieContainer = _cookies;
                http.ReadWriteTimeout = (int)Timeout.TotalMilliseconds;
            }

            return request;
        }
    }
}
