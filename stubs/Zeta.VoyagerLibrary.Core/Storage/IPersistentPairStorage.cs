// Stand-in for Zeta.VoyagerLibrary.Core.Tools.Storage.IPersistentPairStorage of the maker's library
// (written from its callers): a store of named values.
namespace Zeta.VoyagerLibrary.Core.Tools.Storage;

public interface IPersistentPairStorage
{
    void PersistValue(string name, object? value);

    object? RetrieveValue(string name);

    object? RetrieveValue(string name, object? defaultValue);

    void DeleteValue(string name);

    void Clear();

    /// <summary>
    /// Writes out what is not yet stored.
    /// </summary>
    void Flush();
}
