namespace NorvoFen.LicensingV17;

using System;

/// <summary>
/// Builds the edition and its features from a keyer's key.
/// </summary>
internal sealed class VersionFactory
{
    /// <summary>
    /// int.MaxValue is the value that CheckFeatureLimit treats as no limit.
    /// </summary>
    private const int UnlimitedValue = int.MaxValue;

    public LicenseVersion? CreateVersionConfiguration(LicenseKeyer? licenseKeyer)
    {
        if (licenseKeyer == null || string.IsNullOrEmpty(licenseKeyer.GetKey()) || !licenseKeyer.IsKeyValid(licenseKeyer.GetKey()!))
        {
            // key is invalid - the unlicensed edition has no features, so nothing runs without a valid key.
            return new LicenseVersion(VersionTypes.Unlicensed);
        }

        // The key prefix must match a PrefixTypes member name exactly (e.g. "ZP17B").
        var prefix = licenseKeyer.GetKeyPrefixString();
        var keyPrefix = Enum.IsDefined(typeof(PrefixTypes), prefix)
            ? (PrefixTypes)Enum.Parse(typeof(PrefixTypes), prefix)
            : PrefixTypes.Unlicensed;

        return keyPrefix switch
        {
            PrefixTypes.ZP17F => createVersionConfig(VersionTypes.Freeware, licenseKeyer),
            PrefixTypes.ZP17X => createVersionConfig(VersionTypes.Express, licenseKeyer),
            PrefixTypes.ZP17B => createVersionConfig(VersionTypes.Business, licenseKeyer),
            PrefixTypes.ZP17N => createVersionConfig(VersionTypes.Entrepreneurial, licenseKeyer),
            PrefixTypes.ZP17L => createVersionConfig(VersionTypes.Lifetime, licenseKeyer),
            PrefixTypes.ZP17V => createVersionConfig(VersionTypes.Volume, licenseKeyer),
            PrefixTypes.ZP17U => createVersionConfig(VersionTypes.Edu, licenseKeyer),
            PrefixTypes.ZP17A => createVersionConfig(VersionTypes.Labs, licenseKeyer),
            PrefixTypes.ZP17T => createVersionConfig(VersionTypes.Trial, licenseKeyer),
            _ => new LicenseVersion(VersionTypes.Unlicensed)
        };
    }

    /// <summary>
    /// Each edition builds on the one below; then values coded in the key override the preset
    /// features.
    /// </summary>
    private static LicenseVersion createVersionConfig(VersionTypes versionType, LicenseKeyer keyer)
    {
        var version = new LicenseVersion(versionType);

        switch (versionType)
        {
            case VersionTypes.Freeware:
                setFeaturesFreeware(version);
                break;
            case VersionTypes.Express:
                setFeaturesExpress(version);
                break;
            case VersionTypes.Business:
                setFeaturesBusiness(version);
                break;
            default:
                // Entrepreneurial, lifetime, volume, education, labs and trial licences carry the
                // full feature set.
                setFeaturesFull(version);
                break;
        }

        setFeatureOverridesFromLicense(version, keyer);
        return version;
    }

    /// <summary>
    /// Each FeatureTypes name is looked up as a key setting; a number sets the limit, any other
    /// non-empty text turns the feature on with -1.
    /// </summary>
    private static void setFeatureOverridesFromLicense(LicenseVersion version, LicenseKeyer licenseKeyer)
    {
        foreach (var featureType in Enum.GetNames(typeof(FeatureTypes)))
        {
            var configVal = licenseKeyer.GetConfigurationValue(featureType);
            if (!string.IsNullOrEmpty(configVal))
            {
                var feature = (FeatureTypes)Enum.Parse(typeof(FeatureTypes), featureType);
                if (int.TryParse(configVal, out var value))
                {
                    version.SetFeature(feature, value);
                }
                else
                {
                    version.SetFeature(feature);
                }
            }
        }
    }

    /// <summary>
    /// Free edition is Express with a watermark and without the basic layouts, the AI functions
    /// and the start templates.
    /// </summary>
    private static void setFeaturesFreeware(LicenseVersion version)
    {
        version.SetFeature(FeatureTypes.AddWatermark);
        setFeaturesExpress(version);
        version.RemoveFeature(FeatureTypes.Piotrex96);
        version.RemoveFeature(FeatureTypes.AiFunctions);
        version.RemoveFeature(FeatureTypes.ZetaWebStart);
    }

    private static void setFeaturesExpress(LicenseVersion version)
    {
        // Express allows one project folder; Business raises this to unlimited.
        version.SetFeature(FeatureTypes.Mitbearbeiter, 1);
        version.SetFeature(FeatureTypes.Sitemap);
        version.SetFeature(FeatureTypes.RobotsTxt);
        version.SetFeature(FeatureTypes.Detail2Visibility);
        version.SetFeature(FeatureTypes.CopyWebsiteFromOneProjectToAnother);
        version.SetFeature(FeatureTypes.ZetaWebStart);
        version.SetFeature(FeatureTypes.Piotrex96);
        version.SetFeature(FeatureTypes.AiFunctions);
        version.SetFeature(FeatureTypes.NewWebsiteAndLimitedWebpagesForThisEditionOnly);
    }

    private static void setFeaturesBusiness(LicenseVersion version)
    {
        setFeaturesExpress(version);
        // Must follow the Express call so the unlimited value replaces the limit of 1.
        version.SetFeature(FeatureTypes.Mitbearbeiter, UnlimitedValue);
        version.SetFeature(FeatureTypes.Shop);
        version.SetFeature(FeatureTypes.SQLSERVER);
        version.SetFeature(FeatureTypes.Multisite);
        version.SetFeature(FeatureTypes.Piotrex97);
        version.SetFeature(FeatureTypes.LayoutsVisitorPortal);
        version.SetFeature(FeatureTypes.LayoutsConcierge);
        version.SetFeature(FeatureTypes.NewWebsiteForThisEditionOnly);
    }

    private static void setFeaturesFull(LicenseVersion version)
    {
        setFeaturesBusiness(version);
        version.SetFeature(FeatureTypes.Multiuser);
        version.SetFeature(FeatureTypes.UserManagement);
        version.SetFeature(FeatureTypes.ImportWebProject);
    }
}
