namespace SyvaZa.Runtime.Main
{
    /// <summary>
    /// Severity of a logged message.
    /// </summary>
    public enum LoggingLevel
    {
        Info,
        Error
    }
}
