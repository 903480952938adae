/*
 * Appends the minimum licensing values (the pcid, l and v keys) to a URL as URL-encoded query
 * parameters.
 */
using System.Text;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Tools.Licensing;

internal static class LicensingValuesUrlHelper
{
    /// <summary>The URL with the licensing values appended as query parameters.</summary>
    public static string AddToUrl(string url, WebProject wp)
    {
        var parameters = GetAsParameters(wp);
        // Adds "&" if the URL already contains "?", and "?" otherwise; for example "page" becomes
        // "page?pcid=…&l=…&v=…".
        return string.IsNullOrEmpty(parameters) ? url : url + (url.Contains('?') ? "&" : "?") + parameters;
    }

    public static string GetAsParameters(WebProject wp)
    {
        var values = LicensingValuesHelper.GetAdditionalValues(true, wp);

        string result = string.Empty;

        foreach (string key in values.Keys)
        {
            // A separator goes only between pairs, never before the first pair.
            if (!string.IsNullOrEmpty(result))
                result += "&";

            result +=
                key + "=" +
                PathHelper.UrlEncode(ConvertHelper.ToString(values[key]), PathHelper.UrlEncoding.Forward, Encoding.Default);
        }

        return result;
    }
}
