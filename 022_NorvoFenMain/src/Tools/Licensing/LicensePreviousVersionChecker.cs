using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.App;
using ZetaShortPaths;

namespace NorvoFen.Main.Tools.Licensing;

internal static class LicensePreviousVersionChecker
{
    public static bool IsPrevVersion(string licenseKey, out string versionText)
    {
        // Keys like "ZP16..." carry the highest supported major version in characters 2 and 3;
        // with build major 17, "ZP16" yields true and "NorvoFen 16". A non-numeric pair or a key
        // shorter than four characters yields false.
        if (licenseKey.StartsWithNoCase("ZP") &&
            licenseKey.Length >= "ZP00".Length &&
            int.TryParse(licenseKey.Substring(2, 2), out int maxLicenseKeyVersion) &&
            maxLicenseKeyVersion < ProducerAssemblyInformation.ApplicationBuildVersion.Major)
        {
            versionText = $"NorvoFen {maxLicenseKeyVersion}";
            return true;
        }

        versionText = string.Empty;
        return false;
    }
}
