using System;

namespace NorvoFen.Main.WebAccess
{
    /// <summary>
    /// A web call through <see cref="WebServiceManager"/> failed; the WebException that caused it is
    /// the inner exception.
    /// </summary>
    [Serializable]
    public class WebAccessException : Exception
    {
        public WebAccessException()
        {
        }

        public WebAccessException(string message)
            : base(message)
        {
        }

        public WebAccessException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
