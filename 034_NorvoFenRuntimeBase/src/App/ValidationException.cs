using System;

namespace NorvoFen.RuntimeBase.App
{
    /// <summary>
    /// Thrown when what the user entered is not valid; the message tells the user what to correct.
    /// </summary>
    [Serializable]
    public class ValidationException : Exception
    {
        public ValidationException()
        {
        }

        public ValidationException(string message)
            : base(message)
        {
        }

        public ValidationException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// With the control (or view) that holds the invalid value, so that it can be focused.
        /// </summary>
        public ValidationException(string message, object invalidControl)
            : base(message)
        {
            InvalidControl = invalidControl;
        }

        public object InvalidControl { get; }
    }
}
