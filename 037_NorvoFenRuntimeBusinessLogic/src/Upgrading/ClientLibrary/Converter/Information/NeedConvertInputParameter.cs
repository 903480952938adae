namespace NorvoFen.Upgrading.ClientLibrary.Converter.Information;

/// <summary>What <see cref="Core.WebProjectUpgrader.CheckNeedConvert"/> looks at: a project folder (closed or opened read-only).</summary>
public sealed class NeedConvertInputParameter
{
    /// <summary>The version of the asking program (logged).</summary>
    public Version? MainVersion { get; set; }

    public string? ProjectBaseFolderPath { get; set; }

    /// <summary>The address of a command on the backend (handed to the core's check).</summary>
    public Func<string, string>? GetOnlineCommandUrl { get; set; }

    /// <summary>Receives the check's messages.</summary>
    public Action<string>? LogAction { get; set; }

    /// <summary>Asked whether the module that reads the oldest (32-bit Access) projects may be downloaded; null: never.</summary>
    public Func<bool>? CheckNeedDownload32BitMdbVersionReaderModule { get; set; }

    /// <summary>Don't look for the 32-bit Access runtime (projects in Access format are then left to the legacy converter).</summary>
    public bool No32BitAccessChecking { get; set; }
}
