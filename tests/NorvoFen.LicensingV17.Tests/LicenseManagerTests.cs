using System;
using System.Collections.Generic;
using System.Net;
using NorvoFen.LicensingV17;

namespace NorvoFen.LicensingV17.Tests;

public class LicenseManagerTests
{
    private sealed class MemoryHost : ILicensingAppHostConnector
    {
        public Dictionary<string, object?> Values { get; } = new();
        public int FolderCount { get; set; }
        public void StoreLicenseValue(string name, object? value) => Values[name] = value;
        public object? RestoreLicenseValue(string name) => Values.TryGetValue(name, out var v) ? v : null;
        public int GetCurrentFeatureValue(FeatureTypes featureType) => FolderCount;
        public void TerminateApplicationImmediately() => throw new InvalidOperationException();
        public string? GetSettingValue(string name) => null;
        public void SetSettingValue(string name, string value) { }
    }

    private sealed class LoopbackCallback : ILicensingCallback
    {
        public List<string> Progress { get; } = new();
        public void LicenseActivationProgress(LicenseManager sender, LicenseActivationProgressEventArgs args) => Progress.Add(args.Status);
        public IWebProxy GetProxy() => null!;
        public string ReplaceDefaultBackendUrl(string url) => "http://127.0.0.1:9/LicensingAndActivationService.asmx";
        public Dictionary<string, string>? GetAdditionalValues() => null;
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

        foreach (var key in new[] { "ZP17B-AAAA-BBBB-CCCC-DDDD", altered, "NOT-A-KEY" })
        {
            manager.SetLicenseKey(key);
            Assert.False(manager.IsLicenseKeyValid);
            Assert.Equal(VersionTypes.Unlicensed, manager.CurrentVersion!.VersionType);
            Assert.False(manager.HasFeature(FeatureTypes.Piotrex96));
        }
    }

    [Fact]
    public void Restoring_without_a_stored_key_sets_and_stores_the_freeware_licence()
    {
        var host = new MemoryHost();
        var manager = Create(host);

        manager.RestoreLicenseFromPersistentStorage();

        Assert.True(manager.IsLicenseKeyValid && manager.IsFreeware);
        Assert.False(manager.IsActivationRequired);
        Assert.Equal(manager.CurrentKey, host.Values["LicenseKey"]);
        Assert.StartsWith("ZP17F-", manager.CurrentKey);
        Assert.Equal("Home", manager.CurrentVersionName);
        Assert.True(manager.HasFeature(FeatureTypes.AddWatermark));
        Assert.True(manager.HasFeature(FeatureTypes.RobotsTxt));
        Assert.False(manager.HasFeature(FeatureTypes.Shop));
        Assert.False(manager.HasFeature(FeatureTypes.UserManagement));
    }

    [Fact]
    public void Freeware_allows_a_single_project_folder()
    {
        var host = new MemoryHost();
        var manager = Create(host);
        manager.CreateSetAndStoreFreewareLicense();

        Assert.True(manager.CheckFeatureLimit(FeatureTypes.ProjectFolders));

        host.FolderCount = 1;
        var x = Assert.Throws<LicensingException>(() => manager.CheckFeatureLimit(FeatureTypes.NumberOfProjectFolders));
        Assert.Equal(LicensingException.LicensingExceptionTypes.LicenseLimitExceeded, x.Type);
        Assert.Equal(1, x.Args.LicenseLimitCount);
        Assert.Equal("Projektordnern", x.Args.FeatureTypeUIName);
    }

    [Fact]
    public void Activation_is_refused_without_a_licensing_server()
    {
        var manager = Create(new MemoryHost());
        manager.CreateSetAndStoreFreewareLicense();
        var callback = new LoopbackCallback();

        var x = Assert.Throws<LicenseActivationFailedException>(() => manager.ActivateLicense(callback));

        Assert.Equal(LicenseActivationFailedException.LicenseActivationFailedErrorCode.NoInternetConnection, x.ErrorCode);
        Assert.Contains("Activation failed.", callback.Progress);
        manager.SetActivationKey("ABCD-EFGH");
        Assert.False(manager.IsLicenseKeyActivated);
    }
}
