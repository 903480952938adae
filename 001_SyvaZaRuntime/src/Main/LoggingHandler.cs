namespace SyvaZa.Runtime.Main
{
    /// <summary>
    /// Handler of the engine's Logging event.
    /// </summary>
    public delegate void LoggingHandler(object sender, LoggingEventArgs e);
}
