namespace NorvoFen.Upgrading.ClientLibrary.Converter.Information;

/// <summary>Whether a project must be converted before this version works with it.</summary>
public sealed class NeedConvertResultParameter
{
    /// <summary>The project is of an earlier version (or format) and must be upgraded first.</summary>
    public bool NeedConvert { get; set; }

    /// <summary>The project is in the format before the project database: only the external legacy converter converts it.</summary>
    public bool NeedLegacyConverter { get; set; }

    /// <summary>The project is of an earlier major version.</summary>
    public bool IsMajorVersionUpgrade { get; set; }
}
