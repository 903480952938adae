using Newtonsoft.Json;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

public sealed partial class ActiveDirectoryImportConfigurationCollection
{
    /// <summary>The project whose general settings keep the list (store them to keep a change).</summary>
    [JsonIgnore]
    public WebProject? WebProject { get; internal set; }
}

public sealed partial class ActiveDirectoryImportConfiguration : ICloneable
{
    /// <summary>The list the configuration belongs to (also a new one that is not added yet).</summary>
    [JsonIgnore]
    public ActiveDirectoryImportConfigurationCollection OwningCollection =>
        Owner ?? throw new InvalidOperationException("Die Konfiguration gehört zu keiner Liste.");

    /// <summary>A copy with a new unique ID that belongs to the same list (not added to it).</summary>
    public object Clone()
    {
        var copy = JsonConvert.DeserializeObject<ActiveDirectoryImportConfiguration>(JsonConvert.SerializeObject(this))!;
        copy.UniqueID = Guid.NewGuid();
        copy.Owner = Owner;
        return copy;
    }
}
