using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;

namespace NorvoFen.RuntimeBusinessLogic.Persistance;

/// <summary>
/// The system cache of a program: the values lie as JSON in "system-cache.json" in the global
/// settings folder of the host, so that each new instance (the hosts create one per access) and
/// each program sees the same values.
/// </summary>
public sealed class SystemCache : ISystemCache
{
    private const string FileName = @"system-cache.json";
    private static readonly object TheLock = new();

    private readonly IGlobalFolderEnvironment _host;

    public SystemCache(IGlobalFolderEnvironment host)
    {
        _host = host ?? throw new ArgumentNullException(nameof(host));
    }

    public string? Get(string key, string? fallback = null)
    {
        lock (TheLock)
        {
            return read().TryGetValue(key ?? string.Empty, out var value) ? value : fallback;
        }
    }

    public void Set(string key, string? value)
    {
        lock (TheLock)
        {
            var values = read();
            values[key ?? string.Empty] = value;
            write(values);
        }
    }

    public void Remove(string key)
    {
        lock (TheLock)
        {
            var values = read();
            if (values.Remove(key ?? string.Empty)) write(values);
        }
    }

    public void ClearCache(string? reason)
    {
        lock (TheLock)
        {
            LogAndTraceHelper.LogInfo($"System-Cache wird geleert (Grund: '{reason}').");
            var path = filePath();
            if (File.Exists(path)) File.Delete(path);
        }
    }

    private string filePath() =>
        Path.Combine(_host.FolderStorageManager.MiscSettingsFolderPath.FullName, FileName);

    private Dictionary<string, string?> read()
    {
        var path = filePath();
        if (!File.Exists(path)) return new Dictionary<string, string?>();
        return JsonConvert.DeserializeObject<Dictionary<string, string?>>(File.ReadAllText(path)) ??
               new Dictionary<string, string?>();
    }

    private void write(Dictionary<string, string?> values)
    {
        var path = filePath();
        Directory.CreateDirectory(Path.GetDirectoryName(path)!);
        File.WriteAllText(path, JsonConvert.SerializeObject(values, Formatting.Indented));
    }
}
