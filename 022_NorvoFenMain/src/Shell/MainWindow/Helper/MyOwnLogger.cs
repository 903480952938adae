/*
 * Adapts Microsoft.Extensions.Logging to the app's LogAndTraceHelper. Each entry is built by the
 * supplied formatter, prefixed with "[BlazorWebView] " and written with a log type mapped from the
 * ILogger level. Whether logging is enabled ignores the level and follows only
 * LogFileManager.IsLoggingActivated.
 */
using Microsoft.Extensions.Logging;
using LogLevel = Microsoft.Extensions.Logging.LogLevel;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Logging;

namespace NorvoFen.Main.Shell.MainWindow.Helper
{
	/// <summary>
	/// Logger for Microsoft's ILogging facility, which maps to the LogAndTraceHelper logging.
	/// </summary>
	public sealed class MyOwnLogger : ILogger
	{
		public MyOwnLogger( string categoryName )
		{
			CategoryName = categoryName;
		}

		public string CategoryName { get; }

		public IDisposable? BeginScope<TState>(TState state)
		{
			// Scopes are not tracked, and the nullable return lets callers skip disposing a scope.
			return null;
		}

		public bool IsEnabled(LogLevel logLevel)
		{
			return LogFileManager.IsLoggingActivated;
		}

		public void Log<TState>(LogLevel logLevel,
								EventId eventId,
								TState state,
								Exception? exception,
								Func<TState, Exception?, string> formatter)
		{
			var zetaLogLevel = translateLogLevel( logLevel );

			string message = formatter( state, exception );

			string logStr = "[BlazorWebView] " + message;
			LogAndTraceHelper.LogTyped( zetaLogLevel, exception, logStr );
		}

		/// <summary>
		/// Several levels share one type. Trace, Information, None and unknown values all become
		/// Message, and Error and Critical both become Error, so a Critical entry cannot be told
		/// apart from an Error in the log.
		/// </summary>
		private static Zeta.VoyagerLibrary.Core.Logging.LogType translateLogLevel( LogLevel logLevel )
		{
			switch( logLevel )
			{
				case LogLevel.Trace:
					return Zeta.VoyagerLibrary.Core.Logging.LogType.Message; // There is no 'Trace' type, so use that one.
				case LogLevel.Debug:
					return Zeta.VoyagerLibrary.Core.Logging.LogType.XDebug;
				case LogLevel.Information:
					return Zeta.VoyagerLibrary.Core.Logging.LogType.Message;
				case LogLevel.Warning:
					return Zeta.VoyagerLibrary.Core.Logging.LogType.Warning;
				case LogLevel.Error:
					return Zeta.VoyagerLibrary.Core.Logging.LogType.Error;
				case LogLevel.Critical:
					return Zeta.VoyagerLibrary.Core.Logging.LogType.Error;
				case LogLevel.None:
					return Zeta.VoyagerLibrary.Core.Logging.LogType.Message;
				default:
					return Zeta.VoyagerLibrary.Core.Logging.LogType.Message;
			}
		}
    }
}
