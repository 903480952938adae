using System;
using System.Collections.Generic;
using NorvoFen.RuntimeBase.Configuration;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.RuntimeApp.AppHost
{
    /// <summary>
    /// The host's settings of the running program, and error messages that lead to their exception: a
    /// message made for the user keeps its exception under a number, and the link
    /// "app:ShowExceptionContextMenu(number)" in the message (handled by the program's link handling)
    /// finds it again.
    /// </summary>
    public abstract partial class RuntimeAppBaseHost
    {
        private const int MaxStoredLinkExceptions = 100;

        private readonly object _storedLinkExceptionsLock = new();
        private readonly Dictionary<int, Exception> _storedLinkExceptions = new();
        private int _lastStoredLinkExceptionID;

        /// <summary>
        /// The settings of the running program (e.g. what it shows when it starts).
        /// </summary>
        public RuntimeBaseConfiguration RuntimeBaseConfiguration { get; } = new();

        /// <summary>
        /// The message of the exception as the user should read it; with the link, followed by the link
        /// to the exception's details.
        /// </summary>
        public string GetFormattedMessagePlusHelpLink(Exception exception, bool withDetailsLink)
        {
            if (exception == null) return string.Empty;

            var message = exception.GetMessageIntelligent();
            if (!withDetailsLink) return message;

            return $@"{message}{Environment.NewLine}Details: app:ShowExceptionContextMenu({storeExceptionForLink(exception)})";
        }

        /// <summary>
        /// The exception kept under the number of a link; null when there is none (any more).
        /// </summary>
        public Exception GetExceptionForStoredLinkID(int id)
        {
            lock (_storedLinkExceptionsLock)
            {
                return _storedLinkExceptions.TryGetValue(id, out var exception) ? exception : null;
            }
        }

        private int storeExceptionForLink(Exception exception)
        {
            lock (_storedLinkExceptionsLock)
            {
                var id = ++_lastStoredLinkExceptionID;
                _storedLinkExceptions[id] = exception;
                _storedLinkExceptions.Remove(id - MaxStoredLinkExceptions);
                return id;
            }
        }
    }
}
