using System;

namespace NorvoFen.RuntimeBase.ThreadPooling
{
    /// <summary>
    /// The program that hosts the thread pool: it hears of the errors of the work items and sets the
    /// culture of the worker threads.
    /// </summary>
    public interface IThreadPoolEnvironment
    {
        void NotifyAboutException(Exception x);

        /// <summary>
        /// Applies the program's UI culture to the calling (worker) thread.
        /// </summary>
        void ApplyCulture();
    }
}
