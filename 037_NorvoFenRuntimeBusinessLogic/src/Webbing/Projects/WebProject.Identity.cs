namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

public partial class WebProject
{
    public const string UniqueIDSettingName = @"ProjectUniqueID";

    /// <summary>
    /// The project's identity (e.g. for cache keys): kept in the dynamic settings, made on first use; a project opened
    /// read-only that never had one gets one for as long as it is loaded.
    /// </summary>
    public Guid UniqueID => AreaState(() => new UniqueIDHolder(readOrMakeUniqueID())).Value;

    private Guid readOrMakeUniqueID()
    {
        if (Guid.TryParse(SettingsDynamic[UniqueIDSettingName] as string, out var stored)) return stored;
        var made = Guid.NewGuid();
        if (ReadOnlyMode is not (ReadOnlyMode.ReadOnly or ReadOnlyMode.READ_SINGLE_FILES_FROM_DISK))
        {
            SettingsDynamic[UniqueIDSettingName] = made.ToString(@"D");
            SettingsDynamic.Flush(false);
        }

        return made;
    }

    private sealed class UniqueIDHolder
    {
        public UniqueIDHolder(Guid value) => Value = value;

        public Guid Value { get; }
    }

    /// <summary>Drops what the loaded project keeps in memory (the rows read, the areas' caches), e.g. after the layout changed.</summary>
    public void ClearLifetimeStorages() => ClearInMemoryCache();
}
