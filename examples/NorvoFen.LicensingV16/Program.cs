using NorvoFen.LicensingV16;

// Starts licensing the way the programs do (restore from storage, here kept in memory), shows the
// edition and some features, then checks the key given as argument.
var manager = LicenseManager.Instance;
manager.Initialize(new MemoryHost());
manager.RestoreLicenseFromPersistentStorage();
Show("Restored");

if (args.Length > 0)
{
    manager.SetLicenseKey(args[0]);
    Show("Entered key");
}

void Show(string title)
{
    Console.WriteLine($"{title}: key {manager.CurrentKey}, valid {manager.IsLicenseKeyValid}, edition {manager.CurrentVersion?.VersionType} ({manager.CurrentVersionName}), activated {manager.IsLicenseKeyActivated}");
    foreach (var feature in new[] { FeatureTypes.AddWatermark, FeatureTypes.HasSpellChecker, FeatureTypes.LayoutsLevel1, FeatureTypes.HasOnlineshop })
    {
        Console.WriteLine($"  {feature}: {manager.HasFeature(feature)}");
    }
    Console.WriteLine($"  project folders allowed: {manager.GetFeatureValue(FeatureTypes.LimitCountProjectFolders)}");
}

internal sealed class MemoryHost : ILicensingAppHostConnector
{
    private readonly Dictionary<string, object> _values = new();
    public void StoreLicenseValue(string name, object value) => _values[name] = value;
    public object RestoreLicenseValue(string name) => _values.GetValueOrDefault(name);
    public int GetCurrentFeatureValue(FeatureTypes featureType) => 0;
    public void TerminateApplicationImmediately() => Environment.Exit(1);
    public string GetSettingValue(string name) => null;
    public void SetSettingValue(string name, string value) { }
}
