namespace NorvoFen.BackendRuntime.WebApiAccessor.Models
{
    /// <summary>
    /// Receives the log messages of the web API managers.
    /// </summary>
    public interface ISimpleLoggingSink
    {
        void LogInfo(string message);

        void LogWarn(string message);

        void LogError(string message);
    }
}
