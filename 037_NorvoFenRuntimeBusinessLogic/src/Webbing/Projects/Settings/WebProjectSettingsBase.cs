using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Settings;

/// <summary>
/// One group of a website project's settings, kept as name/value pairs in one XML file in the
/// sub-folder "settings" of the project folder (e.g. settings/general.xml). Load reads the file,
/// Store writes it and notifies ItemStored.
/// </summary>
public abstract class WebProjectSettingsBase
{
    public const string SettingsFolderName = @"settings";

    private readonly PersistentXmlFilePairStorage _storage = new();

    protected WebProjectSettingsBase(WebProject webProject, string fileName)
    {
        WebProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
        FileName = fileName;
    }

    public WebProject WebProject { get; }

    public string FileName { get; }

    /// <summary>Notified after each Store.</summary>
    public WebProjectEventList<EventArgs> ItemStored { get; } = new();

    public FileInfo? FilePath =>
        WebProject.BaseFolderPath == null
            ? null
            : new FileInfo(Path.Combine(WebProject.BaseFolderPath.FullName, SettingsFolderName, FileName));

    public void Load()
    {
        var file = FilePath ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
        _storage.FilePath = file.FullName;
        _storage.RefreshFromFile();
        Read(_storage);
    }

    public void Store()
    {
        WebProject.CheckThrowCanStoreSettings();
        var file = FilePath ?? throw new InvalidOperationException("Das Webprojekt ist nicht geladen.");
        Directory.CreateDirectory(file.DirectoryName!);
        _storage.FilePath = file.FullName;
        Write(_storage);
        _storage.Flush();
        ItemStored.Raise(this, EventArgs.Empty);
    }

    /// <summary>Reads the properties from the stored pairs (defaults where none is stored).</summary>
    protected abstract void Read(IPersistentPairStorage storage);

    protected abstract void Write(IPersistentPairStorage storage);

    protected static string? ReadString(IPersistentPairStorage storage, string name, string? defaultValue = null) =>
        storage.RetrieveValue(name, defaultValue) as string ?? defaultValue;

    protected static bool ReadBool(IPersistentPairStorage storage, string name, bool defaultValue)
    {
        var value = storage.RetrieveValue(name, null);
        return value switch
        {
            bool b => b,
            string s when bool.TryParse(s, out var parsed) => parsed,
            _ => defaultValue,
        };
    }

    protected static int ReadInt(IPersistentPairStorage storage, string name, int defaultValue)
    {
        var value = storage.RetrieveValue(name, null);
        return value switch
        {
            int i => i,
            string s when int.TryParse(s, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out var parsed) => parsed,
            _ => defaultValue,
        };
    }
}
