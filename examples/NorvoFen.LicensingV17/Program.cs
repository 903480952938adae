using System.Net;
using NorvoFen.LicensingV17;

// Starts licensing the way the programs do (restore from storage, here kept in memory), shows the
// edition and some features, then checks the key given as argument and tries to activate it.
var manager = LicenseManager.Instance;
manager.Initialize(new MemoryHost());
manager.RestoreLicenseFromPersistentStorage();
Show("Restored");

if (args.Length > 0)
{
    manager.SetLicenseKey(args[0]);
    Show("Entered key");
}

try
{
    manager.ActivateLicense(new ConsoleCallback());
}
catch (LicenseActivationFailedException x)
{
    Console.WriteLine($"Activation refused: {x.ErrorCode}");
}
Console.WriteLine($"Activated: {manager.IsLicenseKeyActivated}");

void Show(string title)
{
    Console.WriteLine($"{title}: key {manager.CurrentKey}, valid {manager.IsLicenseKeyValid}, edition {manager.CurrentVersion?.VersionType} ({manager.CurrentVersionName})");
    foreach (var (name, feature) in new[] { ("watermark", FeatureTypes.AddWatermark), ("robots.txt", FeatureTypes.RobotsTxt), ("shop", FeatureTypes.Shop), ("user management", FeatureTypes.UserManagement) })
    {
        Console.WriteLine($"  {name}: {manager.HasFeature(feature)}");
    }
    Console.WriteLine($"  project folders allowed: {manager.GetFeatureValue(FeatureTypes.Mitbearbeiter)}");
}

internal sealed class MemoryHost : ILicensingAppHostConnector
{
    private readonly Dictionary<string, object?> _values = new();
    public void StoreLicenseValue(string name, object? value) => _values[name] = value;
    public object? RestoreLicenseValue(string name) => _values.GetValueOrDefault(name);
    public int GetCurrentFeatureValue(FeatureTypes featureType) => 0;
    public void TerminateApplicationImmediately() => Environment.Exit(1);
    public string? GetSettingValue(string name) => null;
    public void SetSettingValue(string name, string value) { }
}

internal sealed class ConsoleCallback : ILicensingCallback
{
    public void LicenseActivationProgress(LicenseManager sender, LicenseActivationProgressEventArgs args) => Console.WriteLine("  activation: " + args.Status);
    public IWebProxy GetProxy() => WebRequest.DefaultWebProxy!;
    public string ReplaceDefaultBackendUrl(string url) => "http://127.0.0.1:9/LicensingAndActivationService.asmx";
    public Dictionary<string, string>? GetAdditionalValues() => new() { ["PCID"] = LicenseManager.Instance.CurrentHardwareID ?? "" };
}
