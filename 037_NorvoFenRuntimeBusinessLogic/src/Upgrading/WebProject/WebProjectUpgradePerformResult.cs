using System.Text;

namespace NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

public enum WebProjectUpgradeResultRebuildType
{
    DoNotRebuild,
    Rebuild,
}

public enum WebProjectUpgradeErrorWarningType
{
    Information,
    Warning,
    Error,
}

public sealed class WebProjectUpgradeErrorWarningInfo
{
    public WebProjectUpgradeErrorWarningType Type { get; set; }

    public string? Text { get; set; }

    public Exception? Error { get; set; }
}

/// <summary>The external upgrade module's run.</summary>
public sealed class WebProjectUpgradePerformResultExternalProcessInfos
{
    public string? ExternalProcessRemarks { get; set; }

    public string? ExternalProcessPath { get; set; }

    public string? ExternalProcessArguments { get; set; }

    public string? ExternalProcessWorkingDirectory { get; set; }

    public int? ExternalProcessExitCode { get; set; }
}

/// <summary>How an upgrade went.</summary>
public sealed partial class WebProjectUpgradePerformResult
{
    public string? ProjectBasePath { get; set; }

    public string? OriginalSourceProjectBasePath { get; set; }

    public WebProjectUpgradeResultRebuildType WebProjectUpgradeResultRebuildSuggestion { get; set; }

    public bool MustRebuild => WebProjectUpgradeResultRebuildSuggestion == WebProjectUpgradeResultRebuildType.Rebuild;

    public bool Cancelled { get; set; }

    /// <summary>The backup made before the upgrade.</summary>
    public string? BackupFilePath { get; set; }

    public string? TemporaryProjectOnErrorFolderPath { get; set; }

    public string[] AdditionalFilesToSendDuringProjectReporting { get; set; } = Array.Empty<string>();

    public string? EndUserInfos { get; set; }

    public List<WebProjectUpgradeErrorWarningInfo> ErrorsAndWarnings { get; } = new();

    public List<Exception> Exceptions { get; } = new();

    public List<Exception> IgnoredValidationExceptions { get; } = new();

    public WebProjectUpgradePerformResultExternalProcessInfos? ExternalProcessInfos { get; set; }

    /// <summary>Adds a message; it goes to the program's log target (GuiAbstractor) too.</summary>
    public void AddInfo(string text)
    {
        ErrorsAndWarnings.Add(new WebProjectUpgradeErrorWarningInfo { Type = WebProjectUpgradeErrorWarningType.Information, Text = text });
        Gui.GuiAbstractor.Current.LogTarget?.Log(text);
    }

    public void AddError(Exception error)
    {
        Gui.GuiAbstractor.Current.LogTarget?.LogError(error.Message);
        Exceptions.Add(error);
        ErrorsAndWarnings.Add(new WebProjectUpgradeErrorWarningInfo { Type = WebProjectUpgradeErrorWarningType.Error, Text = error.Message, Error = error });
    }

    /// <summary>All messages, exceptions and the external run as one text (for the log).</summary>
    public string MakeFullText()
    {
        var text = new StringBuilder();
        text.AppendLine($"Projekt: {ProjectBasePath}");
        text.AppendLine($"Erfolgreich: {(this.DidSucceed() ? "ja" : "nein")}{(Cancelled ? " (abgebrochen)" : string.Empty)}, neu erstellen: {(MustRebuild ? "ja" : "nein")}");
        if (!string.IsNullOrEmpty(BackupFilePath)) text.AppendLine($"Sicherung: {BackupFilePath}");
        foreach (var message in ErrorsAndWarnings) text.AppendLine($"{message.Type}: {message.Text}");
        foreach (var exception in Exceptions.Where(e => ErrorsAndWarnings.All(m => m.Error != e))) text.AppendLine(exception.ToString());
        if (ExternalProcessInfos is { } p)
        {
            text.AppendLine($"Externer Prozess: {p.ExternalProcessPath} {p.ExternalProcessArguments} (Ordner {p.ExternalProcessWorkingDirectory}), Exit-Code {p.ExternalProcessExitCode}. {p.ExternalProcessRemarks}");
        }
        return text.ToString();
    }
}

public static class WebProjectUpgradePerformResultExtensions
{
    /// <summary>Not cancelled, no exception, no error message, and the external module (if any) ended with 0.</summary>
    public static bool DidSucceed(this WebProjectUpgradePerformResult? result) =>
        result != null && !result.Cancelled && result.Exceptions.Count == 0 &&
        result.ErrorsAndWarnings.All(m => m.Type != WebProjectUpgradeErrorWarningType.Error) &&
        (result.ExternalProcessInfos == null || result.ExternalProcessInfos.ExternalProcessExitCode == 0);
}
