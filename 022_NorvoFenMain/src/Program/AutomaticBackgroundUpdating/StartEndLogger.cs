/*
 * Writes a start message when constructed and an end message with the elapsed time when disposed,
 * so a using block brackets a task. Each message goes to both Trace and the shared log helper.
 */
namespace NorvoFen.Main.Program.AutomaticBackgroundUpdating;

/// <summary>
/// Helper zum (un-)komplizierten Ausgeben von Start- und Ende-Meldungen.
/// </summary>
public sealed class StartEndLogger
    :
    System.IDisposable
{
    #region Private readonly fields
    private readonly string _prefix;
    private readonly string _what;
    private readonly System.Diagnostics.Stopwatch _stopwatch;
    #endregion

    #region Constructor
    public StartEndLogger(string prefix, string what)
    {
        _prefix = prefix;
        _what = what;
        _stopwatch = new System.Diagnostics.Stopwatch();
        logStart();
    }
    #endregion

    #region Private implementation
    private void logStart()
    {
        var msg = $"[{_prefix}] Beginne mit {_what}.";
        System.Diagnostics.Trace.TraceInformation(msg);
        NorvoFen.CommonInterfaces.LogAndTraceHelper.LogInfo(msg);
        // Timing starts after both messages are written, so their cost is left out of the reported
        // duration.
        _stopwatch.Start();
    }

    private void logEnd()
    {
        _stopwatch.Stop();
        // The g format gives a short time span, for example 0:00:01.5 for one and a half seconds.
        var msg = $"[{_prefix}] Beende {_what}. Dauer: {_stopwatch.Elapsed:g}.";
        System.Diagnostics.Trace.TraceInformation(msg);
        NorvoFen.CommonInterfaces.LogAndTraceHelper.LogInfo(msg);
    }

    private void doDispose()
    {
        logEnd();
    }
    #endregion

    #region IDisposable
    /// <summary>
    /// Without Dispose, the end message appears only at finalization, and the duration runs until
    /// then.
    /// </summary>
    ~StartEndLogger()
    {
        doDispose();
    }

    /// <summary>
    /// This is an explicit implementation, so it is reachable only through a using block or an
    /// IDisposable cast.
    /// </summary>
    void System.IDisposable.Dispose()
    {
        doDispose();
        // This keeps the finalizer from writing a second end message.
        System.GC.SuppressFinalize(this);
    }
    #endregion
}
