namespace NorvoFen.RuntimeBase.ThreadPooling
{
    /// <summary>
    /// Whether follow-up work runs in the thread pool or right away on the calling thread. The
    /// callers name the second case in several ways; all of them are the one value.
    /// </summary>
    public enum ThreadPoolUsage
    {
        /// <summary>Queue the work in the thread pool (ThreadPoolManager).</summary>
        UseDefault,

        /// <summary>Do the work on the calling thread, before returning.</summary>
        CurrentThread,
        None = CurrentThread,
        NoPool = CurrentThread,
        DontUseThreadPool = CurrentThread,
        Foreground = CurrentThread,
    }
}
