/*
 * Switches log4net-based file logging on and off, using the existence of a logging configuration
 * file in the misc settings folder as the on/off state. Initialize hooks the logging framework's
 * configuration lookup to that file. SetLoggingActive writes the file from an XML template with
 * five size-rolling appenders, and SetLoggingInactive deletes it. Other members find the log
 * folder by reading the first appender's file path back from the configuration, falling back to a
 * default folder. They use that folder, together with the host's log folder, to list, open, delete
 * or send log files. The activation flag and the log folder info are computed once per process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using MoreLinq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.CommonInterfaces.Logging;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Logging.UI;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeTaskBarBuddy.Logging;
using File = System.IO.File;
using FileInfo = System.IO.FileInfo;
using DirectoryInfo = System.IO.DirectoryInfo;
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;

namespace NorvoFen.Main.Logging
{
	public static class LogFileManager
	{
		public static void Initialize()
		{
			// The handler runs when the logging framework looks for its configuration. It throws
			// if it is reached before the host has configured its storage folders, so logging that
			// early fails loudly instead of using a wrong path. The search ends even when the file
			// is missing, and no console logger is substituted.
			LogCentral.FindConfigurationFilePath += _ =>
			{
				if (MainHost.Instance?.FolderStorageManager.MiscSettingsFolderPath == null)
					throw new InvalidOperationException("LogCentral.Current.Log-Funktionen wurden zu früh aufgerufen (vor dem Konfigurieren der Ordner-Speicherorte).");

				return new LogCentralFindConfigurationFilePathResult
				{
					LogFileConfigurationPath = LogConfigurationFilePath.FullName,
					FinishSearchingEvenIfConfigurationFileDoesNotExists = true,
					WantFallbackConsoleLogger = false,
				};
			};

			Logger.GloballyDisablePasswordProtection = true;
		}

		/// <summary>
		/// Built fresh on each access from the misc settings folder and the entry assembly's file
		/// name without extension. For an entry assembly App.exe, the result is App.logging.config
		/// in that folder.
		/// </summary>
		private static FileInfo LogConfigurationFilePath
		{
			get
			{
				return new FileInfo(ZspPathHelper.Combine(MainHost.Instance?.FolderStorageManager.MiscSettingsFolderPath?.FullName, ApplicationBaseName + ".logging.config"));
			}
		}

		private static String ApplicationBaseName => ZspPathHelper.GetFileNameWithoutExtension(RuntimeBase.App.ProducerAssemblyInformation.EntryAssemblyLocation);
		/// <summary>
		/// The ${...} macro is kept unexpanded here and goes through
		/// LogCentral.ExpandFilePathMacros wherever a real directory is needed.
		/// </summary>
		private static String DefaultLogFolderPath => "${CurrentUserStorageBaseFolderPath}\\LogFiles";

		/// <summary>
		/// Evaluated once, on first access. Calling SetLoggingActive or SetLoggingInactive later in
		/// the same process therefore does not change IsLoggingActivated; the new state appears
		/// after a restart.
		/// </summary>
		private static readonly Lazy<Boolean> IsLoggingActivatedLazy = new(() => LogConfigurationFilePath.Exists);

		public static Boolean IsLoggingActivated => IsLoggingActivatedLazy.Value;

		/// <summary>
		/// Each {...} placeholder must match a Replace call in SetLoggingActive exactly, or the
		/// literal placeholder becomes the file name. Every appender rolls by size at 2MB and keeps
		/// 9 backups. The root logger writes everything to the main file, and the four named
		/// loggers each get an extra file of their own. They still reach the root appender as well,
		/// because log4net loggers are additive by default. TryDetectCurrentLogFolderPath relies on
		/// the main appender being listed first.
		/// </summary>
		private static String loggingConfigurationFileTemplate
		{
			get
			{
				return
					"""
					<?xml version="1.0" encoding="UTF-8" ?>
					<configuration>
					    <log4net>
					        <appender name="RollingLogFileAppender" type="log4net.Appender.RollingFileAppender">
					            <param name="File" value="{LogFilePath}" />
					            <param name="AppendToFile" value="true" />
					            <param name="MaxSizeRollBackups" value="9" />
					            <param name="MaximumFileSize" value="2MB" />
					            <param name="RollingStyle" value="Size" />
					            <param name="StaticLogFileName" value="true" />
					            <layout type="log4net.Layout.PatternLayout">
					                <param name="Header" value="&#xD;&#xA;&#xD;&#xA;----------------------------------------&#xD;&#xA;" />
					                <param name="Footer" value="&#xD;&#xA;----------------------------------------&#xD;&#xA;&#xD;&#xA;" />
					                <param name="ConversionPattern" value="%d [%t] %-5p - %m%n" />
					            </layout>
					        </appender>

					        <appender name="WebDepAppender" type="log4net.Appender.RollingFileAppender">
					            <param name="File" value="{LogFilePathWebDep}" />
					            <param name="AppendToFile" value="true" />
					            <param name="MaxSizeRollBackups" value="9" />
					            <param name="MaximumFileSize" value="2MB" />
					            <param name="RollingStyle" value="Size" />
					            <param name="StaticLogFileName" value="true" />
					            <layout type="log4net.Layout.PatternLayout">
					                <param name="Header" value="&#xD;&#xA;&#xD;&#xA;----------------------------------------&#xD;&#xA;" />
					                <param name="Footer" value="&#xD;&#xA;----------------------------------------&#xD;&#xA;&#xD;&#xA;" />
					                <param name="ConversionPattern" value="%d [%t] %-5p - %m%n" />
					            </layout>
					        </appender>

					        <appender name="PublishAppender" type="log4net.Appender.RollingFileAppender">
					            <param name="File" value="{LogFilePathPublish}" />
					            <param name="AppendToFile" value="true" />
					            <param name="MaxSizeRollBackups" value="9" />
					            <param name="MaximumFileSize" value="2MB" />
					            <param name="RollingStyle" value="Size" />
					            <param name="StaticLogFileName" value="true" />
					            <layout type="log4net.Layout.PatternLayout">
					                <param name="Header" value="&#xD;&#xA;&#xD;&#xA;----------------------------------------&#xD;&#xA;" />
					                <param name="Footer" value="&#xD;&#xA;----------------------------------------&#xD;&#xA;&#xD;&#xA;" />
					                <param name="ConversionPattern" value="%d [%t] %-5p - %m%n" />
					            </layout>
					        </appender>

					        <appender name="TimingAppender" type="log4net.Appender.RollingFileAppender">
					            <param name="File" value="{LogFilePathTiming}" />
					            <param name="AppendToFile" value="true" />
					            <param name="MaxSizeRollBackups" value="9" />
					            <param name="MaximumFileSize" value="2MB" />
					            <param name="RollingStyle" value="Size" />
					            <param name="StaticLogFileName" value="true" />
					            <layout type="log4net.Layout.PatternLayout">
					                <param name="Header" value="&#xD;&#xA;&#xD;&#xA;----------------------------------------&#xD;&#xA;" />
					                <param name="Footer" value="&#xD;&#xA;----------------------------------------&#xD;&#xA;&#xD;&#xA;" />
					                <param name="ConversionPattern" value="%d [%t] %-5p - %m%n" />
					            </layout>
					        </appender>

					        <appender name="SlimScriptEngineAppender" type="log4net.Appender.RollingFileAppender">
					            <param name="File" value="{LogFilePathSlimScriptEngine}" />
					            <param name="AppendToFile" value="true" />
					            <param name="MaxSizeRollBackups" value="9" />
					            <param name="MaximumFileSize" value="2MB" />
					            <param name="RollingStyle" value="Size" />
					            <param name="StaticLogFileName" value="true" />
					            <layout type="log4net.Layout.PatternLayout">
					                <param name="Header" value="&#xD;&#xA;&#xD;&#xA;----------------------------------------&#xD;&#xA;" />
					                <param name="Footer" value="&#xD;&#xA;----------------------------------------&#xD;&#xA;&#xD;&#xA;" />
					                <param name="ConversionPattern" value="%d [%t] %-5p - %m%n" />
					            </layout>
					        </appender>

					        <root>
					            <level value="ALL" />
					            <appender-ref ref="RollingLogFileAppender" />
					        </root>

					        <logger name="WebDep">
					            <level value="ALL" />
					            <appender-ref ref="WebDepAppender" />
					        </logger>

					        <logger name="Publish">
					            <level value="ALL" />
					            <appender-ref ref="PublishAppender" />
					        </logger>

					        <logger name="Timing">
					            <level value="ALL" />
					            <appender-ref ref="TimingAppender" />
					        </logger>

					        <logger name="SlimScriptEngine">
					            <level value="ALL" />
					            <appender-ref ref="SlimScriptEngineAppender" />
					        </logger>
					    </log4net>
					</configuration>
					""";
			}
		}

		/// <summary>
		/// A snapshot taken on first access and never refreshed, combining the cached activation
		/// flag with the folder detected at that moment.
		/// </summary>
		private static readonly Lazy<LoggingInfos> LoggingInfosLazy = new Lazy<LoggingInfos>(() => new LoggingInfos
		{
			IsActive = IsLoggingActivated,
			LogFolderBasePath = TryDetectCurrentLogFolderPath(),
		});

		public static LoggingInfos LoggingInfos => LoggingInfosLazy.Value;

		/// <summary>
		/// Derives the folder from the configuration file rather than assuming the default, so a
		/// hand-edited configuration that points elsewhere is still found.
		/// </summary>
		private static String TryDetectCurrentLogFolderPath()
		{
			if (LogConfigurationFilePath.Exists)
			{
				var xmlDoc = XmlHelper.LoadXmlDocumentFromFile(LogConfigurationFilePath.FullName);

				// SelectSingleNode returns the first match in document order, so with the
				// template's layout this is the main appender's File parameter.
				var xmlElement = xmlDoc.SelectSingleNode("/configuration/log4net/appender/param[attribute::name=\"File\" and attribute::value]");

				if (xmlElement?.Attributes?["value"] != null)
				{
					var path = xmlElement.Attributes["value"]?.Value;
					// Normalizes to backslashes before splitting, because SetLoggingActive stores
					// forward slashes. Example: ${CurrentUserStorageBaseFolderPath}/LogFiles/a
					// zp.log becomes ${CurrentUserStorageBaseFolderPath}\LogFiles\a zp.log.
					// Cutting at the last backslash then leaves
					// ${CurrentUserStorageBaseFolderPath}\LogFiles for macro expansion.
					path = path?.Replace('/', '\\');
					path ??= String.Empty;

					var i = path.LastIndexOf('\\');

					// A value with no separator has no folder part, so it falls through to the
					// default folder. The same happens when the file or the File parameter is
					// missing.
					if (i >= 0)
					{
						path = path.Substring(0, i);

						return LogCentral.ExpandFilePathMacros(path);
					}
				}
			}

			return LogCentral.ExpandFilePathMacros(DefaultLogFolderPath);
		}

		public static void SetLoggingActive()
		{
			var logFolderPath = DefaultLogFolderPath;

			// Creates the expanded folder up front, because the paths written into the
			// configuration keep their macros and only the expanded form is a real directory.
			new DirectoryInfo(LogCentral.ExpandFilePathMacros(logFolderPath)).CheckCreate();

			// These are verbatim strings, not interpolated ones, so ${Environment.UserDomainName}
			// and the other macros go literally into the configuration and stay there for later
			// expansion. Backslashes are turned into forward slashes for the stored value.
			var logFilePath = (ZspPathHelper.Combine(logFolderPath.Replace('/', '\\'), @"(${Environment.UserDomainName}#${Environment.UserName} @ ${Environment.MachineName}) zp.log"))?.Replace('\\', '/');
			var logFilePathWebDep = (ZspPathHelper.Combine(logFolderPath.Replace('/', '\\'), @"(${Environment.UserDomainName}#${Environment.UserName} @ ${Environment.MachineName}) zp webdep-checker.log"))?.Replace('\\', '/');
			var logFilePathPublish = (ZspPathHelper.Combine(logFolderPath.Replace('/', '\\'), @"(${Environment.UserDomainName}#${Environment.UserName} @ ${Environment.MachineName}) zp publish.log"))?.Replace('\\', '/');
			var logFilePathTiming = (ZspPathHelper.Combine(logFolderPath.Replace('/', '\\'), @"(${Environment.UserDomainName}#${Environment.UserName} @ ${Environment.MachineName}) zp timing.log"))?.Replace('\\', '/');
			var logFilePathSlimScriptEngine = (ZspPathHelper.Combine(logFolderPath.Replace('/', '\\'), @"(${Environment.UserDomainName}#${Environment.UserName} @ ${Environment.MachineName}) zp scripting.log"))?.Replace('\\', '/');

			var fileContent = loggingConfigurationFileTemplate;
			fileContent = fileContent.Replace("{LogFilePath}", logFilePath);
			fileContent = fileContent.Replace("{LogFilePathWebDep}", logFilePathWebDep);
			fileContent = fileContent.Replace("{LogFilePathPublish}", logFilePathPublish);
			fileContent = fileContent.Replace("{LogFilePathTiming}", logFilePathTiming);
			fileContent = fileContent.Replace("{LogFilePathSlimScriptEngine}", logFilePathSlimScriptEngine);

			// The template is pretty-printed before it is written. The file's existence is what
			// makes IsLoggingActivated true on the next start.
			UnicodeString.WriteTextFile(LogConfigurationFilePath, NorvoFenXmlHelper.PrettyPrintXml(fileContent), Encoding.UTF8, true);

			// TbbLoggingHelper is switched in the same call, so its logging follows the same
			// setting.
			TbbLoggingHelper.SetLoggingActive();
		}

		public static void SetLoggingInactive()
		{
			// Existing log files are left in place; only the configuration file is removed.
			LogConfigurationFilePath.SafeDelete();

			TbbLoggingHelper.SetLoggingInactive();
		}

		/// <summary>
		/// Collects current files (*.log) and rolled backups such as zp.log.1 (*.log.*) from the
		/// host's log folder and from the folder detected in the configuration. Missing folders are
		/// skipped.
		/// </summary>
		internal static FileInfo[] GetLogFilesPaths()
		{
			var result = new List<FileInfo>();

			{
				var folderPath = MainHost.Instance?.FolderStorageManager.LogFilesFolder?.FullName;

				if (folderPath.SafeDirectoryExists())
				{
					result.AddRange(new DirectoryInfo(folderPath).SafeGetFiles("*.log"));
					result.AddRange(new DirectoryInfo(folderPath).SafeGetFiles("*.log.*"));
				}
			}

			{
				var folderPath = TryDetectCurrentLogFolderPath();

				if (folderPath.SafeDirectoryExists())
				{
					result.AddRange(new DirectoryInfo(folderPath).SafeGetFiles("*.log"));
					result.AddRange(new DirectoryInfo(folderPath).SafeGetFiles("*.log.*"));
				}
			}

			return result.ToArray();
		}

		public static void SendLogFilesToElteVan(Exception exception = null)
		{
			// The work is queued on the host's idle queue processor rather than run directly, so
			// the caller returns at once. The optional exception is passed on to the dialog.
			MainHost.Instance.IdleQueueProcessor.AddAsync("Informationen senden.", async () =>
			{
				await SendLogFilesComponentHelper.ShowSendLogFilesComponentFromWinFormsIntelli(exception, "Informationen senden", "Weitere Anmerkungen", "Die Informationen wurden erfolgreich an den NorvoFen-Support gesendet. Vielen Dank!", "Informationen senden.");
			});
		}

		private static IList<String> getAllLogFileFolders()
		{
			var folderPaths = new List<String> { TryDetectCurrentLogFolderPath(), MainHost.Instance?.FolderStorageManager.LogFilesFolder?.FullName };
			// Drops null, missing and empty folders, so callers never open or clear a folder that
			// has nothing in it.
			folderPaths.RemoveAll(f => f == null || !f.SafeDirectoryExists() || new DirectoryInfo(f).IsEmpty());

			// Deduplicates with the default string comparer, which is ordinal and case-sensitive.
			// Two spellings of one folder that differ in case or in a trailing separator therefore
			// both remain.
			var distinctedfolderPaths = folderPaths.ToHashSet();

			return distinctedfolderPaths.ToList();
		}

		public static void OpenLogFilesFolders()
		{
			var distinctedfolderPaths = getAllLogFileFolders();

			distinctedfolderPaths
				.ForEach(f => MainHost.Instance.ShellExecute(f));

			// Checked after the loop, so the message appears only when no folder was opened at
			// all.
			if (distinctedfolderPaths.None())
				MainHost.Instance.MessageBoxShow(MainHost.GetIntelligentActiveForm(), "Es wurden keine Protokolldateien gefunden.", RuntimeBaseConfiguration.ApplicationTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		public static void DeleteLogFiles()
		{
			// The using block restores the cursor even if a deletion throws.
			using (new WaitCursor(MainHost.GetIntelligentActiveForm(), WaitCursorOption.Wait))
			{
				var distinctedfolderPaths = getAllLogFileFolders();

				distinctedfolderPaths
					.ForEach(f => f.SafeDeleteDirectoryContents());
			}
		}
	}
}
