namespace NorvoFen.LicensingV17;

using System.Collections.Generic;

/// <summary>
/// The edition a key stands for, with its features. (Named apart from System.Version, which the
/// callers use in the same files.)
/// </summary>
public sealed class LicenseVersion
{
    /// <summary>
    /// Value -1 means present without a numeric limit; None is always present.
    /// </summary>
    private Dictionary<FeatureTypes, int> _features = new Dictionary<FeatureTypes, int>
    {
        { FeatureTypes.None, -1 }
    };

    internal LicenseVersion(VersionTypes versionType)
    {
        VersionType = versionType;
    }

    internal void RemoveFeature(FeatureTypes feature)
    {
        _features.Remove(feature);
    }

    internal void SetFeature(FeatureTypes feature)
    {
        // -1 marks a feature that is on but has no count.
        _features[feature] = -1;
    }

    internal void SetFeature(FeatureTypes feature, int value)
    {
        _features[feature] = value;
    }

    public bool HasFeature(FeatureTypes type)
    {
        return _features.ContainsKey(type);
    }

    /// <summary>
    /// A feature that is absent reads as int.MaxValue, so callers must check HasFeature as well.
    /// </summary>
    public int GetFeatureValue(FeatureTypes type)
    {
        return _features.TryGetValue(type, out int result) ? result : int.MaxValue;
    }

    public VersionTypes VersionType { get; }

    /// <summary>
    /// True for every paid or trial edition, false for the free one.
    /// </summary>
    public bool IsTypeStandard => VersionType != VersionTypes.Freeware;

    /// <summary>
    /// The free edition is shown as "Home".
    /// </summary>
    public string Name => VersionType switch
    {
        VersionTypes.Freeware => "Home",
        VersionTypes.Trial => "Trial",
        _ => VersionType.ToString()
    };
}
