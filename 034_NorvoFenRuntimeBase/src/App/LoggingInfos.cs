namespace NorvoFen.RuntimeBase.App
{
    /// <summary>
    /// Whether a program writes log files, and below which folder.
    /// </summary>
    public sealed class LoggingInfos
    {
        public bool IsActive { get; init; }

        public string LogFolderBasePath { get; init; }
    }
}
