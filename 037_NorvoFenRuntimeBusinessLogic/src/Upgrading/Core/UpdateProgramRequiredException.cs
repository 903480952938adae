using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;

namespace NorvoFen.RuntimeBusinessLogic.Upgrading.Core;

/// <summary>
/// The project was saved by a later version of the program: it is not opened for writing (this
/// program would change its database to its own, older schema). The program must be updated first.
/// </summary>
public sealed class UpdateProgramRequiredException : Exception
{
    public UpdateProgramRequiredException(string message, int projectDbVersion)
        : base(message)
    {
        ProjectDbVersion = projectDbVersion;
    }

    /// <summary>The database version recorded in the project.</summary>
    public int ProjectDbVersion { get; }

    /// <summary>Throws when the project folder's version is later than <see cref="WebProjectUpgradeController.CurrentDbVersion"/>.</summary>
    public static void CheckThrow(DirectoryInfo projectFolder)
    {
        var version = WebProjectUpgradeController.GetDbVersion(projectFolder);
        if (version > WebProjectUpgradeController.CurrentDbVersion)
        {
            throw new UpdateProgramRequiredException(
                $"Das Webprojekt „{projectFolder.Name}“ wurde mit einer neueren Version des Programms gespeichert (Version {version}). Bitte aktualisieren Sie das Programm, um es zu bearbeiten.",
                version);
        }
    }
}
