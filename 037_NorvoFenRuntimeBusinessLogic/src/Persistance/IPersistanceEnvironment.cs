namespace NorvoFen.RuntimeBusinessLogic.Persistance;

/// <summary>
/// The host's persistence for a website project.
/// </summary>
public interface IPersistanceEnvironment
{
    /// <summary>The program's system cache (the hosts hand out a new <see cref="Persistance.SystemCache"/> each time).</summary>
    ISystemCache SystemCache { get; }
}
