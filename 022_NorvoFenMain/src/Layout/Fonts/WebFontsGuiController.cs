/*
 * Serves the Google web font list and turns a font's regular TTF file into a GDI+ FontFamily. The
 * shared instance creates a WebFontsBusinessController on first use and passes itself as that
 * controller's IBackendServerCaller. List requests and raw file downloads made by the business
 * layer therefore come back through CallServer and DirectDownloadData here. Font files are loaded
 * into a PrivateFontCollection, also created on first use, and the resulting families are cached
 * by file name. A font that cannot be loaded falls back to Arial.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using Blazored.Modal;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App.AdditionalClientSettings;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Http;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Google;
using System.Windows.Forms;
using ZetaShortPaths;

namespace NorvoFen.Main.Layout.Fonts
{
    internal sealed class WebFontsGuiController : IBackendServerCaller, IWebFontsProvider
    {
        /// <summary>
        /// Created on first access through the field-backed property; fonts loaded without an
        /// alternative collection are added here.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.AllowNull]
        [System.Diagnostics.CodeAnalysis.MaybeNull]
        private PrivateFontCollection pfc => field ??= new PrivateFontCollection();

        [System.Diagnostics.CodeAnalysis.AllowNull]
        [System.Diagnostics.CodeAnalysis.MaybeNull]
        private WebFontsBusinessController wfc => field ??= new WebFontsBusinessController(new AdditionalClientSettingsEnvironment(), MainHost.Instance, this);

        public IEnumerable<GoogleFontModel> AllFonts => wfc.AllFonts;

        public FileInfo? GetRawTtfFontFile(GoogleFontModel? item)
        {
            // A null item, a model without a regular file, or a blank file name yields null
            // without asking the business controller.
            var file = item?.GetRegularFile()?.File;
            if (!string.IsNullOrWhiteSpace(file))
                return wfc.GetRawTtfFontFile(file!);
            return null;
        }

        public static WebFontsGuiController Instance => LazyInstance.Value;

        private static readonly Lazy<WebFontsGuiController> LazyInstance = new(() => new WebFontsGuiController());

        IEnumerable<Tuple<string, object?>>? IBackendServerCaller.CallServer(IEnumerable<Tuple<string, object?>> information, bool allowOffline)
        {
            // With allowOffline an unreachable server just yields null; without it the check
            // helper throws with the given message.
            if (allowOffline)
            {
                if (!InternetConnectionChecker.IsZetaWebServerAvailable())
                    return null; // cannot download anything
            }
            else
            {
                InternetConnectionCheckerHelper.CheckOrThrowZetaWebServerNotAvailable(@"Für den Download der Webfonts-Liste müssen Sie mit dem Internet verbunden sein.");
            }

            return new WebFontsRestAccess().CallServer(MainHost.GetIntelligentActiveForm(), information);
        }

        byte[]? IBackendServerCaller.DirectDownloadData(string url, string userAgent)
        {
            using (var wc = WebServiceManager.Current.NewWebClient())
            {
                byte[]? result = null;
                // The download runs inside DoProxyProtect with the active form as owner; result
                // stays null unless the delegate reaches its assignment.
                wc.DoProxyProtect(MainHost.GetIntelligentActiveForm(), () =>
                {
                    LogAndTraceHelper.LogInfo(@"Downloading from URL „" + url + @"“.");
                    wc.Headers.Add("user-agent", userAgent);
                    result = wc.DownloadData(url);
                });
                return result;
            }
        }

        bool IBackendServerCaller.IsOnline => InternetConnectionChecker.IsZetaWebServerAvailable();

        /// <summary>
        /// Maps a font file name to the family loaded for it, so GetFontFamily adds each file to a
        /// collection at most once.
        /// </summary>
        private readonly Dictionary<string, FontFamily> _addedFonts = new Dictionary<string, FontFamily>();
        public WebFontsGuiController()
        {
        }

        /// <summary>
        /// Looked up among installed families by case-insensitive name and kept once found.
        /// </summary>
        public FontFamily DefaultFamily
            => field ??= FontFamily.Families.FirstOrDefault(ff => ff.Name.EqualsNoCase(@"Arial"));

        /// <summary>
        /// Get the font family of the given font and adds it to the PrivateFontCollection.
        /// </summary>
        /// <param name="item"></param>
        /// <param name="isFallback">Information if a fallback font than the given was returned.</param>
        /// <param name="alternativePfc">Provide a different <see cref="PrivateFontCollection"/>, if you need another one than the default one provided by this controller.</param>
        /// <returns>A font family.</returns>
        public FontFamily GetFontFamily(GoogleFontModel item, [System.Diagnostics.CodeAnalysis.NotNullWhen(true)] out bool isFallback, PrivateFontCollection? alternativePfc = null)
        {
            var fontFileName = item.GetRegularFile()?.File;
            if (string.IsNullOrEmpty(fontFileName))
            {
                isFallback = true;
                return DefaultFamily;
            }

            // A file loaded before returns its cached family without touching any collection
            // again.
            if (_addedFonts.TryGetValue(fontFileName, out var ff))
            {
                isFallback = false;
                return ff;
            }

            var fontFile = wfc.GetRawTtfFontFile(fontFileName);
            // Refresh drops cached file state so that Exists reflects the disk now.
            fontFile?.Refresh();
            // A missing file or a full path longer than 247 characters gives the default family
            // with isFallback set.
            if (fontFile is null || !fontFile.Exists || fontFile.FullName.Length > 247)
            {
                 isFallback = true;
                 return DefaultFamily;
            }

            var actualPfc = alternativePfc ?? pfc;
            // Names are captured before AddFontFile so the new family can be found afterwards; if
            // the file's family name was already present, none is new and the last family in the
            // list is used instead.
            var namesBefore = actualPfc.Families.Select(f => f.Name).ToList();
            actualPfc.AddFontFile(fontFile.FullName);
            // Families is sorted by name, so the family just added is the one whose name was not
            // in the collection before.
            ff = actualPfc.Families.FirstOrDefault(f => !namesBefore.Contains(f.Name)) ?? actualPfc.Families[^1];
            // Cached under the file name, so the next call for the same file skips the load.
            _addedFonts[fontFileName] = ff;
            isFallback = false;
            return ff;
        }
    }
}
