using System;
using System.Net;
using System.Net.Sockets;
using System.Text.RegularExpressions;

namespace NorvoFen.Main.Project.PublishingSettings
{
    internal static class WwwHelper
    {
        #region Operations

        public static string MakeDisplayableWwwAddress(string wwwAddress)
        {
            // Null, empty and whitespace-only input all give an empty string.
            if (string.IsNullOrEmpty(wwwAddress))
            {
                return string.Empty;
            }

            if (wwwAddress.Trim().Length <= 0)
            {
                return string.Empty;
            }

            wwwAddress = wwwAddress.Trim();

            if (wwwAddress.StartsWith("http://"))
            {
                wwwAddress = wwwAddress.Substring(@"http://".Length);
            }

            return wwwAddress;
        }

        public static bool IsValidEnteredWwwAddress(string uiWwwAddress)
        {
            if (string.IsNullOrEmpty(uiWwwAddress))
            {
                return false;
            }

            if (uiWwwAddress.Trim().Length <= 0)
            {
                return false;
            }

            // Normalising first means input such as " /site.org/ " or "\site.org\" is checked as
            // "site.org".
            uiWwwAddress = uiWwwAddress.Replace('\\',
                                                '/');
            uiWwwAddress = uiWwwAddress.Trim();
            uiWwwAddress = uiWwwAddress.Trim('/');

            if (uiWwwAddress.Contains(".") == false)
            {
                return false;
            }

            if (uiWwwAddress.Contains(" "))
            {
                return false;
            }

            // The pattern matches anywhere in the string: "site.org" passes on ".or", while
            // "site.x" fails because only one word character follows the dot.
            if (Regex.IsMatch(uiWwwAddress,
                              @"\.\w\w"))
            {
                return true;
            }

            return false;
        }

        public static bool IsValidEnteredFtpAddress(string uiFtpAddress)
        {
            if (string.IsNullOrEmpty(uiFtpAddress))
            {
                return false;
            }

            if (uiFtpAddress.Trim().Length <= 0)
            {
                return false;
            }

            uiFtpAddress = uiFtpAddress.Replace('\\',
                                                '/');
            uiFtpAddress = uiFtpAddress.Trim();
            uiFtpAddress = uiFtpAddress.Trim('/');

            // localhost matches regardless of case and skips the dot and pattern checks that
            // follow.
            if (string.Equals(uiFtpAddress,
                              "localhost",
                              StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            if (IPAddress.TryParse(uiFtpAddress,
                                   out IPAddress parsedIpAddress))
            {
                return (parsedIpAddress.AddressFamily == AddressFamily.InterNetwork) || (parsedIpAddress.AddressFamily == AddressFamily.InterNetworkV6);
            }

            // Names that are neither localhost nor an IP literal go through the same dot, space
            // and pattern rules as web addresses.
            if (uiFtpAddress.Contains(".") == false)
            {
                return false;
            }

            if (uiFtpAddress.Contains(" "))
            {
                return false;
            }

            if (Regex.IsMatch(uiFtpAddress,
                              @"\.\w\w"))
            {
                return true;
            }

            return false;
        }

        public static string MakeRealWwwAddress(string uiWwwAddress)
        {
            if (string.IsNullOrEmpty(uiWwwAddress))
            {
                return string.Empty;
            }

            if (uiWwwAddress.Trim().Length <= 0)
            {
                return string.Empty;
            }

            uiWwwAddress = uiWwwAddress.Replace('\\',
                                                '/');
            uiWwwAddress = uiWwwAddress.Trim();
            uiWwwAddress = uiWwwAddress.Trim('/');

            if (uiWwwAddress.StartsWith("http://"))
            {
                return uiWwwAddress;
            }

            if (uiWwwAddress.StartsWith("https://"))
            {
                return uiWwwAddress;
            }

            return "http://" + uiWwwAddress;
        }

        #endregion
    }
}
