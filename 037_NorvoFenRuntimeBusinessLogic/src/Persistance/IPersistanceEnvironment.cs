namespace NorvoFen.RuntimeBusinessLogic.Persistance;

/// <summary>
/// The host's persistence for a website project. (Part 1 of the core needs none of its members;
/// the areas that use the system cache add them.)
/// </summary>
public interface IPersistanceEnvironment
{
}
