using Zeta.VoyagerLibrary.Core.Logging;

namespace Zeta.VoyagerLibrary.Core.Tests;

public class LoggingTests
{
    [Fact]
    public void LogCentralWritesToTheFileOfTheConfigurationTheHandlerNames()
    {
        var folder = Path.Combine(Path.GetTempPath(), "zvl-log-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        var configPath = Path.Combine(folder, "app.logging.config");
        // The same kind of file the task bar buddy writes, with a macro in the log file name.
        File.WriteAllText(configPath, $@"<?xml version=""1.0"" encoding=""UTF-8"" ?>
<configuration><log4net>
  <appender name=""File"" type=""log4net.Appender.RollingFileAppender"">
    <param name=""File"" value=""{folder}/(${{Environment.MachineName}}) app.log"" />
    <param name=""AppendToFile"" value=""true"" />
    <layout type=""log4net.Layout.PatternLayout""><param name=""ConversionPattern"" value=""%-5p - %m%n"" /></layout>
  </appender>
  <root><level value=""ALL"" /><appender-ref ref=""File"" /></root>
</log4net></configuration>");

        LogCentral.FindConfigurationFilePath += _ => new LogCentralFindConfigurationFilePathResult
        {
            LogFileConfigurationPath = configPath,
            FinishSearchingEvenIfConfigurationFileDoesNotExists = true,
        };

        LogCentral.SafeLogInfo("Program started.");
        LogCentral.Current["WebDep"].Warn("Page {0} is dirty.", 12);
        LogCentral.SafeLogError(new InvalidOperationException("Broken"), "Build failed.");
        LogCentral.Current.Flush();

        var logFile = Path.Combine(folder, $"({Environment.MachineName}) app.log");
        Assert.Equal(logFile, LogCentral.LogFilePath);
        string text;
        using (var stream = new FileStream(logFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
        using (var reader = new StreamReader(stream))
        {
            text = reader.ReadToEnd();
        }

        Assert.Contains("INFO  - Program started.", text);
        Assert.Contains("WARN  - Page 12 is dirty.", text);
        Assert.Contains("ERROR - Build failed.", text);
        Assert.Contains("InvalidOperationException: Broken", text);
    }

    [Fact]
    public void ExpandFilePathMacrosReplacesKnownMacrosAndKeepsUnknownOnes()
    {
        var expanded = LogCentral.ExpandFilePathMacros("${Environment.UserName}/${basedir}/${NoSuchMacro_4711}");

        Assert.Equal($"{Environment.UserName}/{AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar)}/${{NoSuchMacro_4711}}", expanded);
    }
}
