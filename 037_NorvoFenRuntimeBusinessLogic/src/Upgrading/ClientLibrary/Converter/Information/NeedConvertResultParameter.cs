namespace NorvoFen.Upgrading.ClientLibrary.Converter.Information;

/// <summary>Whether a project folder must be converted before the program loads it.</summary>
public sealed class NeedConvertResultParameter
{
    /// <summary>The project must go through the converter first (it may not load as it is).</summary>
    public bool NeedConvert { get; set; }

    /// <summary>The project is in the format before the project database (only the external upgrade module converts it).</summary>
    public bool NeedLegacyConverter { get; set; }

    /// <summary>The project is of an earlier major version.</summary>
    public bool IsMajorVersionUpgrade { get; set; }

    /// <summary>The project's major version when <see cref="IsMajorVersionUpgrade"/>.</summary>
    public int MajorUpgradeFromVersion { get; set; }
}
