namespace NorvoFen.RuntimeBusinessLogic.Persistance;

/// <summary>
/// The host's persistence for a website project.
/// </summary>
public interface IPersistanceEnvironment
{
    /// <summary>The host's key/value cache (the preview scripts keep their values in it).</summary>
    ISystemCache SystemCache { get; }
}
