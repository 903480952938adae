/*
 * Data shapes exchanged with the program update server. UpdatePresentCheckInformation is the
 * request, carrying SafeApplicationEnvironmentInformation and InfoValue pairs.
 * UpdatePresentCheckResult is the check answer, with optional maintenance and major offers.
 * UpdatePresentDownloadResult2 describes a setup download. ProgramUpdateOffer is the immutable
 * record the setup downloader checks that descriptor against. The types hold data only; the
 * processors fill and read them.
 */
using System;
using JetBrains.Annotations;

#pragma warning disable IDE1006 // upper camel case  

namespace NorvoFen.Main.Program.ManualUpdating.Logic;

[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "InconsistentNaming")]
public sealed class InfoValue
{
    public string Key { get; set; }
    public string Value { get; set; }
}

[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "InconsistentNaming")]
public sealed class SafeApplicationEnvironmentInformation
{
    /// <summary>
    /// Numeric culture identifiers taken from CultureInfo.CurrentCulture and CurrentUICulture.
    /// </summary>
    public int CurrentCultureLCID { get; set; }
    public int CurrentUICultureLCID { get; set; }
    public bool Is64BitOperatingSystem { get; set; }

    public bool Is64BitProcess
    {
        get;
        set;
    }

    public string? LicenseKey
    {
        get;
        set;
    }

    public string? LicenseName
    {
        get;
        set;
    }

    public string NetVersion
    {
        get;
        set;
    }

    public string? OS
    {
        get;
        set;
    }

    public string? PCID
    {
        get;
        set;
    }

    public string? UsedUILanguage3
    {
        get;
        set;
    }

    /// <summary>
    /// Set from the application's build date, next to VersionNo from the build version.
    /// </summary>
    public DateTime VersionDate
    {
        get;
        set;
    }

    public string VersionNo
    {
        get;
        set;
    }
}

[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "InconsistentNaming")]
public sealed class UpdatePresentCheckInformation
{
    /// <summary>
    /// Defaults match a manual check; getUpdateCheckInfoAll overwrites both values anyway.
    /// </summary>
    public string CheckMode
    {
        get;
        set;
    } = "manual";

    public int ProtocolVersion
    {
        get;
        set;
    } = 2;

    /// <summary>
    /// Set only by the setup downloader, so it stays null for a plain update check.
    /// </summary>
    [CanBeNull]
    public string SelectedReleaseId
    {
        get;
        set;
    }

    [CanBeNull]
    public string ApiKey
    {
        get;
        set;
    }

    [CanBeNull]
    public string CurrentVersionStringToCheckAgainst
    {
        get;
        set;
    }

    [CanBeNull]
    public InfoValue[] CustomValues
    {
        get;
        set;
    }

    public SafeApplicationEnvironmentInformation EnvironmentInfo
    {
        get;
        set;
    }
}

[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "InconsistentNaming")]
public sealed class UpdatePresentCheckResult
{
    public bool CheckFailed
    {
        get;
        set;
    }

    public int CatalogProtocolVersion
    {
        get;
        set;
    }

    [CanBeNull]
    public ProgramUpdateOffer MaintenanceUpdate
    {
        get;
        set;
    }

    [CanBeNull]
    public ProgramUpdateOffer MajorUpgrade
    {
        get;
        set;
    }

    [CanBeNull]
    public string ApiKey
    {
        get;
        set;
    }

    [CanBeNull]
    public InfoValue[] CustomValues
    {
        get;
        set;
    }

    [CanBeNull]
    public string DirectDownloadUrl
    {
        get;
        set;
    }

    [CanBeNull]
    public string DownloadWebsiteUrl
    {
        get;
        set;
    }

    public bool IsMajorUpdate
    {
        get;
        set;
    }

    public bool IsMinorUpdate
    {
        get;
        set;
    }

    public bool IsPresent
    {
        get;
        set;
    }

    [CanBeNull]
    public string NewVersionNumber
    {
        get;
        set;
    }

    [CanBeNull]
    public string UpdateAvailableInfoMinDialogHeight
    {
        get;
        set;
    }

    [CanBeNull]
    public string UpdateAvailableInfoMinDialogWidth
    {
        get;
        set;
    }

    [CanBeNull]
    public string UpdateInformationHtmlContent
    {
        get;
        set;
    }

    [CanBeNull]
    public string UpdateInformationUrl
    {
        get;
        set;
    }
}

[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "InconsistentNaming")]
public sealed class UpdatePresentDownloadResult2
{
    public string ReleaseId
    {
        get;
        set;
    }

    public string VersionNumber
    {
        get;
        set;
    }

    public string Sha256
    {
        get;
        set;
    }

    public string AlternativeFallbackDownloadUrl
    {
        get;
        set;
    }

    public string ApiKey
    {
        get;
        set;
    }

    public InfoValue[] CustomValues
    {
        get;
        set;
    }

    public string DirectDownloadFromUrl
    {
        get;
        set;
    }

    public string FileName
    {
        get;
        set;
    }

    public long FileSize
    {
        get;
        set;
    }

    public bool IsPresent
    {
        get;
        set;
    }
}

[System.Diagnostics.CodeAnalysis.SuppressMessage("ReSharper", "InconsistentNaming")]
public sealed record ProgramUpdateOffer
{
    public string ReleaseId
    {
        get;
        init;
    }

    public string VersionNumber
    {
        get;
        init;
    }

    /// <summary>
    /// For the browser fallback, this URL is tried first and DirectDownloadUrl second.
    /// </summary>
    public string DownloadWebsiteUrl
    {
        get;
        init;
    }

    public string DirectDownloadUrl
    {
        get;
        init;
    }

    public string UpdateInformationUrl
    {
        get;
        init;
    }

    public string FileName
    {
        get;
        init;
    }

    public string Sha256
    {
        get;
        init;
    }

    public long FileSize
    {
        get;
        init;
    }
}
