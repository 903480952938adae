namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;

/// <summary>Tells the caller how far the creation of a project is.</summary>
public delegate void CreateProgressAction(CreateNotifyInfo info);

public sealed class CreateNotifyInfo
{
    public CreateNotifyInfo(string? progressText, string? footerText = null)
    {
        ProgressText = progressText;
        FooterText = footerText;
    }

    public string? ProgressText { get; }

    public string? FooterText { get; }
}

/// <summary>What the creation of a website project works with: the host's context and its progress.</summary>
public sealed partial class WebProjectCreateContext
{
    public WebProjectContext? Context { get; set; }

    public CreateProgressAction? ProgressAction { get; set; }

    /// <summary>The host's backup environment.</summary>
    public BackupAndRestore.Backup.IBackupEnvironment? BackupEnvironment { get; set; }
}
