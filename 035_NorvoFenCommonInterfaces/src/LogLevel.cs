namespace NorvoFen.CommonInterfaces
{
    /// <summary>
    /// Detail level of a message written to a log target (the build and publish logs). The callers
    /// name the normal level in several ways; all of them are the one general level.
    /// </summary>
    public enum LogLevel
    {
        General,
        Info = General,
        Information = General,
        Normal = General,
    }
}
