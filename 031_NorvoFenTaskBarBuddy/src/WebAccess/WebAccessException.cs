/*
 * General exception type for web access failures, offering the three usual constructors.
 */
using System;

namespace NorvoFen.TaskBarBuddy.WebAccess
{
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
