// Stand-in for the HttpServer library's logging contract (ILogWriter, LogPrio).

namespace HttpServer;

public enum LogPrio
{
    Trace,
    Debug,
    Info,
    Warning,
    Error,
    Fatal
}

public interface ILogWriter
{
    void Write(object source, LogPrio priority, string message);
}
