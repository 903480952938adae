using System.Collections.Generic;
using NorvoFen.LicensingV16;

namespace NorvoFen.LicensingV16.Tests;

public class LicenseManagerTests
{
    private sealed class MemoryHost : ILicensingAppHostConnector
    {
        public Dictionary<string, object> Values { get; } = new();
        public int FolderCount { get; set; }
        public void StoreLicenseValue(string name, object value) => Values[name] = value;
        public object RestoreLicenseValue(string name) => Values.TryGetValue(name, out var value) ? value : null;
        public int GetCurrentFeatureValue(FeatureTypes featureType) => FolderCount;
        public void TerminateApplicationImmediately() => throw new InvalidOperationException();
        public string GetSettingValue(string name) => null;
        public void SetSettingValue(string name, string value) { }
    }

    private static LicenseManager Create(MemoryHost host)
    {
        var manager = new LicenseManager();
        manager.Initialize(host);
        return manager;
    }

    [Fact]
    public void Wrong_or_altered_keys_are_refused()
    {
        var manager = Create(new MemoryHost());
        var freeware = LicenseManager.GetFreewareLicense();
        var altered = freeware.Substring(0, freeware.Length - 1) + (freeware.EndsWith("A") ? "B" : "A");

        foreach (var key in new[] { "ZP16B-AAAA-BBBB-CCCC-DDDD", altered, "NOT-A-KEY" })
        {
            manager.SetLicenseKey(key);
            Assert.False(manager.IsLicenseKeyValid);
            Assert.Equal(VersionTypes.Unlicensed, manager.CurrentVersion.VersionType);
            Assert.False(manager.HasFeature(FeatureTypes.HasSpellChecker));
            Assert.False(manager.IsLicenseKeyActivated);
        }
    }

    [Fact]
    public void Restoring_without_a_stored_key_sets_and_stores_the_freeware_licence()
    {
        var host = new MemoryHost();
        var manager = Create(host);

        manager.RestoreLicenseFromPersistentStorage();

        Assert.True(manager.IsLicenseKeyValid && manager.IsFreeware);
        Assert.StartsWith("ZP16F-", manager.CurrentKey);
        Assert.Equal(manager.CurrentKey, host.Values["LicenseKey"]);
        Assert.Equal("ZP16F", manager.ApplicationLicenseShortName);
        Assert.Equal("Home", manager.CurrentVersionName);
        Assert.True(manager.HasFeature(FeatureTypes.AddWatermark));
        Assert.True(manager.HasFeature(FeatureTypes.HasSpellChecker));
        Assert.False(manager.HasFeature(FeatureTypes.LayoutsLevel1));
        Assert.False(manager.HasFeature(FeatureTypes.HasOnlineshop));
        Assert.False(manager.IsManufacturerInstallation);
    }

    [Fact]
    public void Freeware_allows_a_single_project_folder()
    {
        var host = new MemoryHost();
        var manager = Create(host);
        manager.CreateSetAndStoreFreewareLicense();

        Assert.True(manager.CheckFeatureLimit(FeatureTypes.LimitCountProjectFolders));
        host.FolderCount = 1;
        var refused = Assert.Throws<LicensingException>(() => manager.CheckFeatureLimit(FeatureTypes.LimitCountProjectFolders));
        Assert.Equal(LicensingException.LicensingExceptionTypes.LicenseLimitExceeded, refused.Type);
        Assert.False(manager.CheckFeatureLimit(FeatureTypes.HasUserManagement));
    }
}
