/*
 * Writes or removes a log4net configuration file named producer-tbb.logging.config in the Settings
 * subfolder of the current user's Documents folder for the application title. SetLoggingActive
 * fills the XML template's two placeholders, pretty-prints the result and writes it as UTF-8.
 * SetLoggingInactive deletes that file. Every path property is recomputed on each access, so
 * nothing is cached between calls.
 */
using System.IO;
using System.Text;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using ZetaShortPaths;

namespace NorvoFen.RuntimeTaskBarBuddy.Logging
{
	public static class TbbLoggingHelper
    {
		public static void SetLoggingActive()
		{
			// An existing configuration file is left untouched, so a changed file is never
			// overwritten by a later call.
			if (ZspSafeFileExtensions.SafeExists(LogConfigurationFilePath)) return;
			
			// Slashes are turned into backslashes for combining and then back into forward
			// slashes. The verbatim string is not interpolated, so the ${...} tokens in the file
			// name go into the configuration as literal text.
			string logfilePathUnix = ZspPathHelper.Combine(DefaultLogFolderPath.Replace('/', '\\'), @"(${Environment.UserDomainName}#${Environment.UserName} @ ${Environment.MachineName}) zp-tbb.log").Replace('\\', '/');
			
			string logConfigContent = loggingConfigurationFileTemplate;
			// This step must come first: it inserts a path that still contains
			// ${CurrentUserStorageBaseFolderPath}, and the next line replaces that token. With the
			// order swapped, the token would stay in the file path.
			logConfigContent = logConfigContent.Replace(@"{LogFilePath}",                          logfilePathUnix);
			logConfigContent = logConfigContent.Replace(@"${CurrentUserStorageBaseFolderPath}",    CurrentUserBaseFolderPath.FullName);
			UnicodeString.WriteTextFile(LogConfigurationFilePath, NorvoFenXmlHelper.PrettyPrintXml(logConfigContent), Encoding.UTF8, true, UnicodeString.HtmlCharSetChange.DontChange);
		}
		
		public static void SetLoggingInactive()
		{
			ZspSafeFileExtensions.SafeDelete(LogConfigurationFilePath);
		}

		public static FileInfo LogConfigurationFilePath => MiscSettingsFolderPath.CombineFile(@"producer-tbb.logging.config");

        private static DirectoryInfo CurrentUserBaseFolderPath =>
            new DirectoryInfo(System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments))
                .CombineDirectory(RuntimeBaseConfiguration.ApplicationTitle);

        private static DirectoryInfo MiscSettingsFolderPath => CurrentUserBaseFolderPath.CombineDirectory(@"Settings");
		
		/// <summary>
		/// This holds a placeholder rather than a real path. It is only usable after
		/// SetLoggingActive substitutes the base folder.
		/// </summary>
		private static string DefaultLogFolderPath => @"${CurrentUserStorageBaseFolderPath}\LogFiles";

		/// <summary>
		/// The log file rolls by size at 2MB and keeps 5 backups. It logs every level and appends
		/// to an existing file.
		/// </summary>
		private static string loggingConfigurationFileTemplate =>
            @"<?xml version=""1.0"" encoding=""UTF-8"" ?>" +
            @"
<configuration>
    <log4net>
        <appender name=""RollingLogFileAppender"" type=""log4net.Appender.RollingFileAppender"">
            <param name=""File"" value=""" + @"{LogFilePath}" + @""" />
            <param name=""AppendToFile"" value=""true"" />
            <param name=""MaxSizeRollBackups"" value=""5"" />
            <param name=""MaximumFileSize"" value=""2MB"" />
            <param name=""RollingStyle"" value=""Size"" />
            <param name=""StaticLogFileName"" value=""true"" />
            <layout type=""log4net.Layout.PatternLayout"">
                <param name=""Header"" value=""&#xD;&#xA;&#xD;&#xA;----------------------------------------&#xD;&#xA;"" />
                <param name=""Footer"" value=""&#xD;&#xA;----------------------------------------&#xD;&#xA;&#xD;&#xA;"" />
                <param name=""ConversionPattern"" value=""%d [%t] %-5p - %m%n"" />
            </layout>
        </appender>

        <root>
            <level value=""ALL"" />
            <appender-ref ref=""RollingLogFileAppender"" />
        </root>
    </log4net>
</configuration>";
}
}
