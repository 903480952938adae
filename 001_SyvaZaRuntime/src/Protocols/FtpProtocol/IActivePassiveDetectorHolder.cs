using Rebex.Net;
using SyvaZa.Runtime.Main;
using SyvaZa.Runtime.Protocols.Base;

namespace SyvaZa.Runtime.Protocols.FtpProtocol
{
    /// <summary>
    /// What the active/passive detector needs from its engine: the FTP client, the configured and
    /// the currently working mode, and the log.
    /// </summary>
    internal interface IActivePassiveDetectorHolder
    {
        PassiveMode CurrentPassiveMode { get; set; }

        PassiveMode OriginalPassiveMode { get; }

        Ftp Ftp { get; }

        void LogToSink(string message, string area, LoggingLevel level, LoggingEventArgs.DirectionType direction);
    }

    /// <summary>
    /// The FTP action the detector runs.
    /// </summary>
    internal delegate void ActivePassiveGuardDelegate();
}
