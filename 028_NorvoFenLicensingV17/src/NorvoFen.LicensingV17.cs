namespace NorvoFen.LicensingV17;

using System.Collections.Generic;
using System.ComponentModel;
using System.Net;

/// <summary>
/// Key prefixes; the letter after "ZP17" names the edition the key is for.
/// </summary>
public enum PrefixTypes
{
    Unlicensed,
    ZP17F, // Freeware
    ZP17X, // Express
    ZP17B, // Business
    ZP17N, // Entrepreneurial
    ZP17L, // Lifetime
    ZP17V, // Volume
    ZP17U, // Edu
    ZP17A, // Labs
    ZP17T  // Trial
}

/// <summary>
/// Editions. The values 4, 5, 6, 8, 16 and 32 are the business tier and above; callers compare them
/// as numbers.
/// </summary>
public enum VersionTypes
{
    /// <summary>
    /// Installation is unlicensed
    /// </summary>
    Unlicensed = 1,

    Freeware = 2,
    Free = Freeware,
    LANGUAGE = Freeware,

    Express = 3,

    Business = 4,

    Entrepreneurial = 5,

    Lifetime = 6,

    Trial = 7,
    TrialVersion = Trial,

    Volume = 8,

    Edu = 16,

    Labs = 32
}

/// <summary>
/// Licensed features; several names stand for one feature (same value).
/// </summary>
public enum FeatureTypes
{
    None = 0,

    AddWatermark = 0x01,

    // Number of project folders; the only feature with a count. The description names it in limit
    // messages ("Maximale Anzahl von 1 Projektordnern erreicht").
    [Description("Projektordnern")]
    Mitbearbeiter = 0x04,
    ProjectFolders = Mitbearbeiter,
    NumberOfProjectFolders = Mitbearbeiter,
    FolderCount = Mitbearbeiter,
    Project = Mitbearbeiter,

    SQLSERVER = 0x16,
    FeatureSqlServeProjects = SQLSERVER,

    Sitemap = 0x17,
    FeaturePageEditingSitemapConfiguration = Sitemap,

    RobotsTxt = 0x19,

    Multisite = 0x33,
    CopyWebsiteFromOneProjectToAnother = 0x34,

    ImportWebProject = 0x35,
    WebsiteImport = ImportWebProject,
    CreateProjectFolderFromExternalWebsite = ImportWebProject,

    Multiuser = 0x40,
    MultiUserEnabled = Multiuser,

    UserManagement = 0x52,
    UserManagement_V17 = UserManagement,
    FE082_USER_MANAGEMENT = UserManagement,
    ProjectPermissions = UserManagement,

    Shop = 0x53,
    OnlineShop = Shop,
    Feature_Shop = Shop,
    ZetaWebShop = Shop,

    ZetaWebStart = 0x58,

    Piotrex96 = 0x60, // 96
    BasicLayoutsPermitted = Piotrex96,
    FormattedTextAndImages1 = Piotrex96,

    Piotrex97 = 0x61, // 97
    ProLayoutsPermitted = Piotrex97,
    FormattedTextAndImages2 = Piotrex97,

    LayoutsVisitorPortal = 0x62,
    LayoutsConcierge = 0x63,

    NewWebsiteForThisEditionOnly = 0x64,
    NewWebsiteAndLimitedWebpagesForThisEditionOnly = 0x65,

    AiFunctions = 0x70,

    Detail2Visibility = 0x90, // 144

    Manufacturer = 0x99 // 153
}

/// <summary>
/// What the licensing needs from the hosting application: storage, settings and feature counts.
/// </summary>
public interface ILicensingAppHostConnector
{
    void StoreLicenseValue(string name, object? value);

    object? RestoreLicenseValue(string name);

    int GetCurrentFeatureValue(FeatureTypes featureType);

    void TerminateApplicationImmediately();

    string? GetSettingValue(string name);

    void SetSettingValue(string name, string value);
}

/// <summary>
/// What an activation needs from its caller: progress display, proxy, backend address and extra
/// information to send.
/// </summary>
public interface ILicensingCallback
{
    void LicenseActivationProgress(LicenseManager sender, LicenseActivationProgressEventArgs args);

    IWebProxy GetProxy();

    string ReplaceDefaultBackendUrl(string url);

    Dictionary<string, string>? GetAdditionalValues();
}

/// <summary>
/// Gives a number that identifies this computer, part of the hardware ID.
/// </summary>
public interface ICoreHardwareIdRetriever
{
    string GetCoreHardwareId();
}
