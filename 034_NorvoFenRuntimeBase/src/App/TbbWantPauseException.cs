using System;

namespace NorvoFen.RuntimeBase.App
{
    /// <summary>
    /// Thrown when the taskbar buddy is asked to pause its work on a project; the buddy's workers
    /// catch it and stop the current run.
    /// </summary>
    [Serializable]
    public class TbbWantPauseException : Exception
    {
        public TbbWantPauseException(string message)
            : base(message)
        {
        }
    }
}
