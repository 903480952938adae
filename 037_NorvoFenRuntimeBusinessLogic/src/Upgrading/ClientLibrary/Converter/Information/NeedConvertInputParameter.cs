namespace NorvoFen.Upgrading.ClientLibrary.Converter.Information;

/// <summary>What <see cref="Core.WebProjectUpgrader.CheckNeedConvert"/> looks at: a project folder and the program asking.</summary>
public sealed class NeedConvertInputParameter
{
    /// <summary>The version of the program that asks.</summary>
    public Version? MainVersion { get; set; }

    public string? ProjectBaseFolderPath { get; set; }

    public Func<string, string>? GetOnlineCommandUrl { get; set; }

    /// <summary>Receives what the check finds, one line each.</summary>
    public Action<string>? LogAction { get; set; }

    /// <summary>Makes sure the reader module of 32-bit project files is there (its program file); not needed for projects with a project database.</summary>
    public Func<string>? CheckNeedDownload32BitMdbVersionReaderModule { get; set; }

    public bool No32BitAccessChecking { get; set; }
}
