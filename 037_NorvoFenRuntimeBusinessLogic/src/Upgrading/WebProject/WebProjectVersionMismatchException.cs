namespace NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

/// <summary>
/// The project is of an earlier major version than the program and can't be converted to the
/// current one automatically: it uses an individual layout (one of its own, in the project's
/// layouts folder), which the conversion doesn't carry over. The user converts it by hand
/// (<see cref="WebProjectVersionMismatchExceptionExtensions.MustUpgradeManually"/>).
/// </summary>
public sealed class WebProjectVersionMismatchException : Exception
{
    public WebProjectVersionMismatchException(string message, int projectDbVersion, string? individualLayoutName)
        : base(message)
    {
        ProjectDbVersion = projectDbVersion;
        IndividualLayoutName = individualLayoutName;
    }

    /// <summary>The database version recorded in the project.</summary>
    public int ProjectDbVersion { get; }

    /// <summary>The folder name of the project's own layout that stops the automatic conversion.</summary>
    public string? IndividualLayoutName { get; }

    /// <summary>The project has to be converted by hand.</summary>
    public bool MustUpgradeManually => !string.IsNullOrEmpty(IndividualLayoutName);
}
