/*
 * Derives the logging state from whether a log4net config file named after the entry assembly
 * exists in the misc settings folder; an entry assembly Foo.exe gives Foo.logging.config. The
 * activation flag and LoggingInfos are each computed once on first access, so later changes to the
 * file are not seen.
 */
using System.Xml;

using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.Scheduler.AppHost;

using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;

using ZetaShortPaths;

namespace NorvoFen.Scheduler.Logging
{
	public static class LogFileManager
	{
		private static FileInfo LogConfigurationFilePath => new FileInfo(ZspPathHelper.Combine(((IGlobalFolderEnvironment)SchedulerHost.Current)?.FolderStorageManager.MiscSettingsFolderPath?.FullName, ApplicationBaseName + ".logging.config"));

		/// <summary>
		/// Kürzel (ohne Dateiendung) der Anwendung.
		/// </summary>
		private static string ApplicationBaseName
		{
			get
			{
				return ZspPathHelper.GetFileNameWithoutExtension(ProducerAssemblyInformation.EntryAssemblyLocation);
			}
		}

		private static readonly Lazy<bool> IsLoggingActivatedLazy = new Lazy<bool>(() => LogConfigurationFilePath.Exists);

		private static string DefaultLogFolderPath => @"${CurrentUserStorageBaseFolderPath}\LogFiles";

		/// <summary>
		/// Wahr, wenn das Producer-Logging aktiviert ist. Dann liegt eine log4net-XML-Datei für die Anwendung im
		/// Ordner für sonstige Einstellungen.
		/// </summary>
		public static bool IsLoggingActivated => IsLoggingActivatedLazy.Value;

		private static readonly Lazy<LoggingInfos> LoggingInfosLazy = new Lazy<LoggingInfos>(
			() => new LoggingInfos
			{
				IsActive = IsLoggingActivated,
				LogFolderBasePath = TryDetectCurrentLogFolderPath(),
			});

		public static LoggingInfos LoggingInfos => LoggingInfosLazy.Value;

		/// <summary>
		/// Takes the value of the first log4net appender param named File, turns slashes into
		/// backslashes and cuts off the file name, so logs/app.log becomes logs. A value without
		/// any separator, or a missing file or attribute, falls back to the default folder below
		/// the user storage base. Macros are expanded in both cases.
		/// </summary>
		private static string TryDetectCurrentLogFolderPath()
		{
			if (LogConfigurationFilePath.Exists)
			{
				XmlDocument document = XmlHelper.LoadXmlDocumentFromFile(LogConfigurationFilePath.FullName);
				XmlNode? node = document.SelectSingleNode("/configuration/log4net/appender/param[attribute::name=\"File\" and attribute::value]");
				if (node?.Attributes?["value"]?.Value is string filePath)
				{
					filePath = filePath.Replace('/', '\\');
					int trimmedPathLength = filePath.LastIndexOf('\\');
					if (trimmedPathLength >= 0)
					{
						filePath = filePath.Substring(0, trimmedPathLength);
						return LogCentral.ExpandFilePathMacros(filePath);
					}
				}
			}

			return LogCentral.ExpandFilePathMacros(DefaultLogFolderPath);
		}
	}
}
