/*
 * Normalises and checks user-entered web and FTP addresses.
 */
namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;

internal static class WwwHelper
{
    public static string MakeDisplayableWwwAddress(string wwwAddress)
    {
        if (string.IsNullOrEmpty(wwwAddress) || wwwAddress.Trim().Length <= 0)
            return string.Empty;
        wwwAddress = wwwAddress.Trim();
        if (wwwAddress.StartsWith("http://"))
        {
            string input = wwwAddress;
            int length = "http://".Length;
            return input.Substring(length, input.Length - length);
        }
        return wwwAddress;
    }

    public static bool IsValidEnteredWwwAddress(string uiWwwAddress)
    {
        if (string.IsNullOrEmpty(uiWwwAddress) || uiWwwAddress.Trim().Length <= 0)
            return false;
        // After backslashes become slashes and spaces and slashes are trimmed, an address passes
        // only if it has no space and a dot followed by two word characters, so "example.de"
        // passes and "a.b" fails.
        uiWwwAddress = uiWwwAddress.Replace('\\', '/').Trim().Trim('/');
        return uiWwwAddress.Contains(".") && !uiWwwAddress.Contains(" ") && System.Text.RegularExpressions.Regex.IsMatch(uiWwwAddress, "\\.\\w\\w");
    }

    public static bool IsValidEnteredFtpAddress(string uiFtpAddress)
    {
        if (string.IsNullOrEmpty(uiFtpAddress) || uiFtpAddress.Trim().Length <= 0)
            return false;
        uiFtpAddress = uiFtpAddress.Replace('\\', '/').Trim().Trim('/');
        // Same normalisation and rule as the web address check.
        return uiFtpAddress.Contains(".") && !uiFtpAddress.Contains(" ") && System.Text.RegularExpressions.Regex.IsMatch(uiFtpAddress, "\\.\\w\\w");
    }

    public static string MakeRealWwwAddress(string uiWwwAddress)
    {
        if (string.IsNullOrEmpty(uiWwwAddress) || uiWwwAddress.Trim().Length <= 0)
            return string.Empty;
        uiWwwAddress = uiWwwAddress.Replace('\\', '/').Trim().Trim('/');
        return uiWwwAddress.StartsWith("http://") || uiWwwAddress.StartsWith("https://") ? uiWwwAddress : "http://" + uiWwwAddress;
    }
}
