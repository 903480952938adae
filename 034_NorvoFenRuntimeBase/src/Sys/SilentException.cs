using System;

namespace NorvoFen.RuntimeBase.Sys
{
    /// <summary>
    /// Stops an operation without a further error message: the user has been told already (or
    /// cancelled), so the central exception handling neither shows nor logs it as an error.
    /// </summary>
    [Serializable]
    public class SilentException : Exception
    {
        public SilentException()
        {
        }

        public SilentException(string message)
            : base(message)
        {
        }

        public SilentException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
