/*
 * Times a piece of work: the constructor logs a start message and starts a stopwatch, and disposal
 * stops it and logs an end message with the elapsed time, each to both Trace and
 * LogAndTraceHelper.
 */
using System;
using System.Diagnostics;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.Updating.Cumulated {
    /// <summary>
    /// Logs start and end with duration.
    /// </summary>
    public sealed class StartEndLogger : IDisposable {
        #region Private fields

        private readonly string _prefix;
        private readonly string _what;
        private readonly Stopwatch _stopwatch;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates a new StartEndLogger.
        /// </summary>
        /// <param name="prefix">"XYZ"</param>
        /// <param name="what">"Updating" etc.</param>
        public StartEndLogger(string prefix, string what) {
            _prefix = prefix;
            _what = what;
            _stopwatch = new Stopwatch();

            logStart();
        }

        #endregion

        #region Private methods

        private void logStart() {
            var logMessage = $"[{_prefix}] Beginne mit {_what}.";
            Trace.TraceInformation(logMessage);
            LogAndTraceHelper.LogInfo(logMessage);

            // The stopwatch starts after the start message is written, so that logging is not
            // counted in the duration.
            _stopwatch.Start();
        }

        private void logEnd() {
            _stopwatch.Stop();

            var logMessage = $"[{_prefix}] Beende {_what}. Dauer: {_stopwatch.Elapsed:g}.";
            Trace.TraceInformation(logMessage);
            LogAndTraceHelper.LogInfo(logMessage);
        }

        private void doDispose() {
            logEnd();
        }

        /// <summary>
        /// Runs only if the object was never disposed; the duration then reaches until
        /// finalization.
        /// </summary>
        ~StartEndLogger() {
            doDispose();
        }

        /// <summary>
        /// Callers reach this through a using block or an IDisposable cast, since the
        /// implementation is explicit. SuppressFinalize stops the finalizer from logging the end a
        /// second time.
        /// </summary>
        void IDisposable.Dispose() {
            doDispose();
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
