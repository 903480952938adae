using System;
using Rebex;
using SyvaZa.Runtime.Main;
using SyvaZa.Runtime.Protocols.Base;

namespace SyvaZa.Runtime.Helper
{
    /// <summary>
    /// Passes the FTP/SFTP client's communication log on to the engine: to the Logging event and to
    /// the event sink. Commands count as coming from the client, replies as coming from the server.
    /// </summary>
    internal class FtpLogWriter : ILogWriter
    {
        private readonly BasePublishingEngine _engine;

        public FtpLogWriter(BasePublishingEngine engine)
        {
            _engine = engine ?? throw new ArgumentNullException(nameof(engine));
        }

        public LogLevel Level { get; set; } = LogLevel.Info;

        public void Write(LogLevel level, Type objectType, string area, string message)
        {
            var loggingLevel = level >= LogLevel.Error ? LoggingLevel.Error : LoggingLevel.Info;
            var direction = area switch
            {
                "Command" => LoggingEventArgs.DirectionType.FromClient,
                "Response" => LoggingEventArgs.DirectionType.FromServer,
                _ => LoggingEventArgs.DirectionType.Informative
            };

            _engine.NotifyLogging(new LoggingEventArgs(loggingLevel, direction, area, message));
            _engine.LogToSink(message, area, loggingLevel, direction);
        }
    }
}
