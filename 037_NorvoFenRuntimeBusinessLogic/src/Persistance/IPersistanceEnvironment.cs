namespace NorvoFen.RuntimeBusinessLogic.Persistance;

/// <summary>
/// The host's persistence for a website project.
/// </summary>
public interface IPersistanceEnvironment
{
    /// <summary>
    /// The program-wide cache of named values (the preview pages' script caching).
    /// </summary>
    ISystemCache SystemCache { get; }
}
