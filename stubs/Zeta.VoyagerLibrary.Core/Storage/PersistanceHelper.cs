// Stand-in for Zeta.VoyagerLibrary.Core.Tools.Storage.PersistanceHelper of the maker's library
// (written from its callers): saves and restores named values, in a given storage or in the
// program's default storage (Storage; kept in memory unless the program sets another).
namespace Zeta.VoyagerLibrary.Core.Tools.Storage;

public static class PersistanceHelper
{
    private static IPersistentPairStorage? _storage;

    /// <summary>
    /// The default storage of the program.
    /// </summary>
    public static IPersistentPairStorage Storage
    {
        get => _storage ??= new PersistentInMemoryPairStorage();
        set => _storage = value;
    }

    public static void SaveValue(string name, object? value) => SaveValue(Storage, name, value);

    public static void SaveValue(this IPersistentPairStorage? storage, string name, object? value)
    {
        if (storage == null) return;

        if (value == null)
        {
            storage.DeleteValue(name);
        }
        else
        {
            storage.PersistValue(name, value);
        }
    }

    public static object? RestoreValue(string name) => RestoreValue(Storage, name, null);

    public static object? RestoreValue(string name, object? defaultValue) => RestoreValue(Storage, name, defaultValue);

    public static object? RestoreValue(this IPersistentPairStorage? storage, string name) => RestoreValue(storage, name, null);

    public static object? RestoreValue(this IPersistentPairStorage? storage, string name, object? defaultValue)
        => storage == null ? defaultValue : storage.RetrieveValue(name, defaultValue);

    public static void DeleteValue(string name) => Storage.DeleteValue(name);

    public static void DeleteValue(this IPersistentPairStorage? storage, string name) => storage?.DeleteValue(name);

    /// <summary>
    /// Stores a value of any type (arrays included); the storage keeps its type.
    /// </summary>
    public static void SerializeValue(string name, object? value) => SaveValue(Storage, name, value);

    public static void SerializeValue(this IPersistentPairStorage? storage, string name, object? value) => SaveValue(storage, name, value);

    public static object? DeserializeValue(string name) => RestoreValue(Storage, name, null);

    public static object? DeserializeValue(this IPersistentPairStorage? storage, string name) => RestoreValue(storage, name, null);
}
