using System;

namespace SyvaZa.Runtime.Main
{
    /// <summary>
    /// Log message data passed to listeners; the protected constructor lets derived types use
    /// object initializers.
    /// </summary>
    public class LoggingEventArgs : EventArgs
    {
        protected LoggingEventArgs()
        {
        }

        internal LoggingEventArgs(LoggingLevel level, DirectionType direction, string area, string message)
        {
            Level = level;
            Direction = direction;
            Area = area;
            Message = message;
        }

        /// <summary>
        /// Tells where a logged message originated.
        /// </summary>
        public enum DirectionType
        {
            /// <summary>
            /// Störung kommt vom Server her.
            /// </summary>
            FromServer,

            /// <summary>
            /// Störung kommt vom Client her.
            /// </summary>
            FromClient,

            /// <summary>
            /// Völlig neutrale Meldung.
            /// </summary>
            Informative,

            /// <summary>
            /// Es konnte keine genaue Aussage getroffen werden.
            /// </summary>
            Other
        }

        /// <summary>
        /// Overwritten by the engine with its LoggingUserState when the message is raised.
        /// </summary>
        public object UserState { get; set; }

        public LoggingLevel Level { get; set; }

        public DirectionType Direction { get; set; }

        public string Area { get; set; }

        public string Message { get; set; }
    }
}
