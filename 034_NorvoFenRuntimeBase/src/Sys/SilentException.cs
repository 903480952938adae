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

        /// <summary>What is still to be done after the silent stop (e.g. show a place), if anything.</summary>
        public Action Action { get; set; }

        /// <summary>Runs <see cref="Action"/>; the central exception handling calls it once it has caught the exception.</summary>
        public void PerformAction() => Action?.Invoke();
    }
}
