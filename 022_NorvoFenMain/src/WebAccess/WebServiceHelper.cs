/*
 * Queries the online image service for search and download settings, and builds environment
 * descriptions for several backend models. Ping gets a proxied web client from WebServiceManager
 * and runs its requests inside GuardWebServiceCall and ProxyProtect. It copies the service's
 * answer into a PingResult and then narrows the two download permissions by the local license
 * type. A WebException is swallowed, so the caller then gets a PingResult with default values. The
 * GetEnvironmentInfo methods each fill a different model type of the same name with the same
 * license, build, culture and platform values, read at call time.
 */
using System.Globalization;
using System.Net;
using System.Windows.Forms;
using NorvoFen.BackendRuntime.Helper;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.WebAccess
{
    //////////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////////
    //////////////////////////////////////////////////////////////////////////////////

    internal static class WebServiceHelper
    {
        //////////////////////////////////////////////////////////////////////////////////

        public static PingResult Ping(Control owner)
        {
            // Created before the guarded call so it is returned even when the call fails. In that
            // case AllowMultiSelect and both download flags stay false, MinimumCharactersForSearch
            // stays 0 and UnsplashAccessKey stays null.
            var result = new PingResult();

            // The client carries the proxy from WebServiceManager.WebProxy and is disposed when
            // Ping returns.
            using (var probeClient = WebServiceManager.Current.NewWebClient())
            {
                // Only WebException is caught. The empty failure and success callbacks mean a
                // network error just leaves result at its defaults, while any other exception
                // reaches the caller.
                WebServiceManager.GuardWebServiceCall(action: () =>
                {
                    ProxyProtect.DoProxyProtect(probeClient, owner, () =>
                    {
                        probeClient.Headers[HttpRequestHeader.ContentType] = "application/json";
                        // Posts a fixed JSON login body to the backend's authenticate endpoint;
                        // TrimEnd avoids a double slash when BaseUrl ends with '/'. The reply is
                        // not read, but a WebException here ends the callback before the ping
                        // below, leaving result at its defaults.
                        probeClient.UploadString(
                            BackendHelper.BaseUrl.TrimEnd('/') + "/api/v1.0/user/authenticate",
                            "POST",
                            "{\"UserName\":\"api-client@vendor.example\",\"Password\":\"<PASSWORD>\"}");

                        // OnlineImageRestAccess is created here and is not handed probeClient. It
                        // receives only the current license key.
                        var pingAnswer = new OnlineImageRestAccess().Ping(LicenseManager.Instance.CurrentKey);

                        result.AllowMultiSelect = pingAnswer.AllowMultiSelect;
                        result.MinimumCharactersForSearch = pingAnswer.MinimumCharactersForSearch;

                        // The server's download flags are copied first and only narrowed below. A
                        // license can remove a permission but never grant one the server withheld.
                        result.CanDownloadImages = pingAnswer.CanDownloadImages;
                        result.CanDownloadUnsplashImages = pingAnswer.CanDownloadUnsplashImages;
                        result.UnsplashAccessKey = pingAnswer.UnsplashAccessKey;

                        var hasBusinessOrHigherLicense = hasBusinessOrHigherImageLicense();
                        // Example: the server allows downloads and the license type is Edu, so
                        // both flags stay true. With any other version type, or with no version at
                        // all, both become false.
                        result.CanDownloadImages &= hasBusinessOrHigherLicense;
                        result.CanDownloadUnsplashImages &= hasBusinessOrHigherLicense;
                    });
                }, onFailure: _ =>
                {
                }, onSuccess: () =>
                {
                });

                return result;
            }
        }

        //////////////////////////////////////////////////////////////////////////////////

        private static bool hasBusinessOrHigherImageLicense()
        {
            // CurrentVersion may be null. The null-conditional then yields a null verType, which
            // matches none of the six types below, so the method returns false.
            var verType = LicenseManager.Instance.CurrentVersion?.VersionType;

            var hasBusinessOrHigherLicense = (verType == VersionTypes.Business) || (verType == VersionTypes.Entrepreneurial) || (verType == VersionTypes.Lifetime) ||
                                             (verType == VersionTypes.Volume) || (verType == VersionTypes.Edu) || (verType == VersionTypes.Labs);

            return hasBusinessOrHigherLicense;
        }

        //////////////////////////////////////////////////////////////////////////////////

        internal static Updating.Cumulated.CommunicationModels.SafeApplicationEnvironmentInformation GetEnvironmentInfo2()
        {
            // Each call reads the values afresh, so a license or culture change shows up in the
            // next object. A null UsedUILanguage2 is sent as an empty string. The LCIDs are
            // numeric Windows culture identifiers, e.g. 1031 for German (Germany). The same field
            // set is repeated in GetEnvironmentInfo4, 7, 8 and 9, so a new field has to be added
            // to each of them.
            return new Updating.Cumulated.CommunicationModels.SafeApplicationEnvironmentInformation
            {
                LicenseKey = LicenseManager.Instance.CurrentKey,
                NetVersion = Environment.Version.ToString(),
                UsedUILanguage3 = MainHost.Instance.UsedUILanguage2 ?? string.Empty,
                VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
                VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
                CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
                CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
                OS = Environment.OSVersion.VersionString,
                Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
                Is64BitProcess = Environment.Is64BitProcess
            };
        }

        //////////////////////////////////////////////////////////////////////////////////

        internal static MiscCommunicationModels.SafeApplicationEnvironmentInformation GetEnvironmentInfo4()
        {
            // Same values as GetEnvironmentInfo2, built as the MiscCommunicationModels variant of
            // the type.
            return new MiscCommunicationModels.SafeApplicationEnvironmentInformation
            {
                LicenseKey = LicenseManager.Instance.CurrentKey,
                NetVersion = Environment.Version.ToString(),
                UsedUILanguage3 = MainHost.Instance.UsedUILanguage2 ?? string.Empty,
                VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
                VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
                CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
                CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
                OS = Environment.OSVersion.VersionString,
                Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
                Is64BitProcess = Environment.Is64BitProcess
            };
        }

        //////////////////////////////////////////////////////////////////////////////////

        internal static NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.SafeApplicationEnvironmentInformation GetEnvironmentInfo7()
        {
            // Same values again, for the layout-downloading variant of the model.
            return new NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.SafeApplicationEnvironmentInformation
            {
                LicenseKey = LicenseManager.Instance.CurrentKey,
                NetVersion = Environment.Version.ToString(),
                UsedUILanguage3 = MainHost.Instance.UsedUILanguage2 ?? string.Empty,
                VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
                VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
                CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
                CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
                OS = Environment.OSVersion.VersionString,
                Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
                Is64BitProcess = Environment.Is64BitProcess
            };
        }

        //////////////////////////////////////////////////////////////////////////////////

        internal static NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core.SafeApplicationEnvironmentInformation GetEnvironmentInfo8()
        {
            // Same values again, for the project-template variant of the model.
            return new NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core.SafeApplicationEnvironmentInformation
            {
                LicenseKey = LicenseManager.Instance.CurrentKey,
                NetVersion = Environment.Version.ToString(),
                UsedUILanguage3 = MainHost.Instance.UsedUILanguage2 ?? string.Empty,
                VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
                VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
                CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
                CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
                OS = Environment.OSVersion.VersionString,
                Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
                Is64BitProcess = Environment.Is64BitProcess
            };
        }

        //////////////////////////////////////////////////////////////////////////////////

        internal static NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading.SafeApplicationEnvironmentInformation GetEnvironmentInfo9()
        {
            // Same values again, for the article-style downloading variant of the model.
            return new NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading.SafeApplicationEnvironmentInformation
            {
                LicenseKey = LicenseManager.Instance.CurrentKey,
                NetVersion = Environment.Version.ToString(),
                UsedUILanguage3 = MainHost.Instance.UsedUILanguage2 ?? string.Empty,
                VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
                VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
                CurrentCultureLCID = CultureInfo.CurrentCulture.LCID,
                CurrentUICultureLCID = CultureInfo.CurrentUICulture.LCID,
                OS = Environment.OSVersion.VersionString,
                Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
                Is64BitProcess = Environment.Is64BitProcess
            };
        }

        //////////////////////////////////////////////////////////////////////////////////
		
		public class PingResult
        {
            /// <summary>
            /// Filled only by Ping; each property keeps its default when the guarded call fails.
            /// </summary>
            public bool AllowMultiSelect { get; set; }
            public int MinimumCharactersForSearch { get; set; }

            /// <summary>
            /// Already combined with the local license check, so true means both the server and the
            /// license allow downloads.
            /// </summary>
            public bool CanDownloadImages { get; set; }
            public bool CanDownloadUnsplashImages { get; set; }
            /// <summary>
            /// Copied unchanged from the ping answer; it is null when the ping did not complete.
            /// </summary>
            public string UnsplashAccessKey { get; set; }
        }
    }
}
