/*
 * Holds process-wide WebView2 setup: a set-once browser environment, the runtime folder beside the
 * application, the browser language and a per-instance user data folder. GetUserDataFolderPath
 * combines the user storage folder, the language and either a UI-test suffix or a two-digit
 * instance number claimed through a named mutex. InitializeForBlazorWebView passes that path and
 * the runtime folder on through environment variables. Further helpers build and run script calls,
 * log browser process crashes and apply the skin's colour scheme to a control's profile.
 * HasEnvironment and FailureReportFolderPath check the field directly, so unlike the property they
 * do not throw before assignment.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.App;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.WebAccess
{
    //////////////////////////////////////////////////////////////////////////////////

    internal static partial class WebView2Helper
    {
        //////////////////////////////////////////////////////////////////////////////////

        private static CoreWebView2Environment _coreWebView2Environment;

        /// <summary>
        /// Set-once: reading before assignment throws, assigning a second time throws, and null is
        /// rejected. This guarantees one non-null environment for the process once set.
        /// </summary>
        public static CoreWebView2Environment CoreWebView2Environment
        {
            get
            {
                if (_coreWebView2Environment == null)
                {
                    throw new InvalidOperationException(
                        $"WebView2Helper.CoreWebView2Environment wurde noch nicht gesetzt. Aktuell: '{_coreWebView2Environment}'.");
                }

                return _coreWebView2Environment;
            }
            set
            {
                if (_coreWebView2Environment != null)
                {
                    throw new InvalidOperationException(
                        $"WebView2Helper.CoreWebView2Environment wurde bereits gesetzt. Aktuell: '{_coreWebView2Environment}'.");
                }

                _coreWebView2Environment = value ?? throw new ArgumentNullException(nameof(value),
                    "WebView2-Umgebung darf nicht NULL sein.");
            }
        }

        //////////////////////////////////////////////////////////////////////////////////

        public static string GetRuntimeFolderPath()
        {
            // A fixed location beside the application, independent of user and language, unlike
            // the user data folder.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "WebView2");
        }

        //////////////////////////////////////////////////////////////////////////////////

        public static string GetBrowserLanguage()
        {
            // The persisted "WebView2.Language" setting wins when it is not empty. Otherwise the
            // UI culture's two-letter code is used, e.g. "de" for German. The result becomes part
            // of the user data folder name.
            var persistedLanguage = ConvertHelper.ToString(PersistanceHelper.RestoreValue("WebView2.Language", string.Empty));
            var usedLanguage = string.IsNullOrEmpty(persistedLanguage)
                ? CultureInfo.CurrentUICulture.TwoLetterISOLanguageName
                : persistedLanguage;

            return usedLanguage;
        }

        //////////////////////////////////////////////////////////////////////////////////

        private static bool WantStableUserDataFolder =>
            ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("WebView2.WantStableUserDataFolder"));

        //////////////////////////////////////////////////////////////////////////////////

        public static void CleanupUserDataFolder()
        {
        }

        //////////////////////////////////////////////////////////////////////////////////

        public static string GetUserDataFolderPath()
        {
            // Layout: user storage base, then UserData.WebView2_<language>, then a suffix. The
            // suffix is "uitest-<process id>" in UI test mode. Otherwise, unless a stable folder
            // is wanted, it is the instance number: language "en" and the second running instance
            // give UserData.WebView2_en/02. The UI test check comes first, so it applies even when
            // a stable folder is wanted. The first non-test call claims the instance-number mutex.
            var fb = ZetaShortPaths.ZspExtensions.CombineDirectory(MainHost.Instance.FolderStorageManager.CurrentUserStorageBaseFolderPath,
                $"UserData.WebView2_{GetBrowserLanguage()}",
                ProducerCommandLineInfo.Current.WantUiTestMode ? $"uitest-{Environment.ProcessId}" : WantStableUserDataFolder ? string.Empty : getBrowserUserDataFolderNameDynamic());
            return fb.FullName;
        }
        /// <summary>
        /// Cached after the first call, so the process keeps one folder name for its whole
        /// lifetime.
        /// </summary>
        private static string _browserUserDataFolderNameDynamic;
        private static string getBrowserUserDataFolderNameDynamic()
        {
            if (_browserUserDataFolderNameDynamic != null)
            {
                return _browserUserDataFolderNameDynamic;
            }
            string assemblyBaseName = Path.GetFileNameWithoutExtension(Environment.ProcessPath);
            // Each instance claims the lowest number not held by another running instance in this
            // session, so the first instance gets "01" and the second "02". The D2 format pads to
            // two digits.
            int count = CountInstancesByNameInMySession(assemblyBaseName);
            // The count is used only in this log line; the folder number comes from
            // claimFreeInstanceNumber.
            LogAndTraceHelper.LogInfo($"Zähle Instanzen von '{assemblyBaseName}' in meiner Session. Anzahl: {count}.");
            _browserUserDataFolderNameDynamic = $"{claimFreeInstanceNumber(assemblyBaseName):D2}";
            return _browserUserDataFolderNameDynamic;
        }
        /// <summary>
        /// Keeps the owned mutex referenced so its handle is not collected and closed, which would
        /// free the number for another instance.
        /// </summary>
        private static Mutex _instanceNumberMutex;
        private static int claimFreeInstanceNumber(string baseName)
        {
            // The mutex is held for the lifetime of the process, so the number stays taken.
            for (int number = 1; ; number++)
            {
                // The Local\ prefix scopes the name to the current Windows session. With
                // initiallyOwned true and createdNew true this process owns the name. Otherwise
                // another process already has a mutex of that name open, and the handle is
                // released before the next number is tried. Example: with 01 and 02 held the loop
                // returns 3; if the holder of 01 later exits, the next new instance gets 1 again.
                var mutex = new Mutex(true, $"Local\\{baseName}.WebView2UserData.{number:D2}", out bool createdNew);
                if (createdNew)
                {
                    _instanceNumberMutex = mutex;
                    return number;
                }
                mutex.Dispose();
            }
        }
        private static int CountInstancesByNameInMySession(string processNameWithoutExe)
        {
            // Compares session IDs so that instances of the same program in other logon sessions
            // are not counted.
            int mySid = Process.GetCurrentProcess().SessionId;
            return Process.GetProcessesByName(processNameWithoutExe)
                .Count(p => p.SessionId == mySid);
        }
        //////////////////////////////////////////////////////////////////////////////////

        public static string FailureReportFolderPath
        {
            get
            {
                // Checks the field rather than the property, so it returns null instead of
                // throwing before the environment is set.
                if (_coreWebView2Environment == null)
                {
                    return null;
                }

                try
                {
                    return _coreWebView2Environment.FailureReportFolderPath;
                }
                catch (Exception x) when (x is NotImplementedException or InvalidCastException or COMException)
                {
                    // These exceptions come from a runtime that lacks the property; null is
                    // returned so callers treat the folder as unavailable.
                    logFailureReportFolderPathNotSupported(x);
                    return null;
                }
            }
        }

        //////////////////////////////////////////////////////////////////////////////////

        public static bool HasEnvironment() => _coreWebView2Environment != null;

        //////////////////////////////////////////////////////////////////////////////////

        private static bool _alreadyLoggedFailureReportFolderPathNotSupported;

        /// <summary>
        /// The flag is static and never reset, so it covers the whole process.
        /// </summary>
        private static void logFailureReportFolderPathNotSupported(Exception ex)
        {
            // Diese Exception wird regelmäßig ausgelöst, daher nur einmal loggen, um das Log nicht zu fluten.
            if (_alreadyLoggedFailureReportFolderPathNotSupported)
            {
                return;
            }

            _alreadyLoggedFailureReportFolderPathNotSupported = true;

            LogAndTraceHelper.LogWarn(
                ex,
                "WebView2-FailureReportFolderPath wird von der installierten Runtime nicht unterstützt. Ignoriere.");
        }

        //////////////////////////////////////////////////////////////////////////////////

        public static void InitializeForBlazorWebView()
        {
            // WebView2 reads these variables when it creates its environment, so this must run
            // before the BlazorWebView initializes. They apply to the whole process, and through
            // GetUserDataFolderPath the call may also claim the instance number.
            Environment.SetEnvironmentVariable("WEBVIEW2_USER_DATA_FOLDER", GetUserDataFolderPath());
            Environment.SetEnvironmentVariable("WEBVIEW2_BROWSER_EXECUTABLE_FOLDER", GetRuntimeFolderPath());
        }

        //////////////////////////////////////////////////////////////////////////////////

        // =========================================================

        public static bool AreDevToolsOpen(this WebView2 webView)
        {
            string url = webView?.Source?.ToString();
            if (string.IsNullOrEmpty(url))
            {
                return false;
            }

            url = url.Replace("https://", string.Empty).Replace("http://", string.Empty);

            var processesWhichOwnTheSessionStorage = Array.Empty<string>();
            bool open = processesWhichOwnTheSessionStorage.Any(t => t.ContainsNoCase("DevTools") && t.ContainsNoCase(url));
            return open;
        }

        // =========================================================

        public static Task<string> ExecuteScriptFunctionAsync(this WebView2 webView2, string functionName, params object[] parameters)
        {
            // The params array is passed on as an IReadOnlyList.
            return doExecuteScriptFunctionAsync(webView2, functionName, parameters);
        }

        // =========================================================

        private static async Task<string> doExecuteScriptFunctionAsync(this WebView2 webView2, string functionName, IReadOnlyList<object> parameters)
        {
            // Builds a call of the form name(arg, ...). Each argument is JSON-serialized, so
            // strings are quoted and escaped and objects become literals. Null arguments are
            // skipped rather than passed as null, so later ones move forward: ("show", "a", null,
            // 3) gives show("a", 3);. The function name is inserted as given.
            var sb = new StringBuilder();

            sb.Append(functionName);
            sb.Append("(");

            var serializedParams = parameters
                .Where(p => p != null)
                .Select(JsonConvert.SerializeObject);
            var jsonParams = string.Join(", ", serializedParams);
            sb.Append(jsonParams);

            sb.Append(");");

            var script = sb.ToString();
            
            // The script is logged before the CoreWebView2 check, so a failed call still shows
            // what was attempted.
            LogAndTraceHelper.LogInfo("[WV2] Führe Skript aus: '" + script + "'.");
            
            // CoreWebView2 is null until the control has been initialized; the call then throws
            // instead of running the script.
            if (webView2.CoreWebView2 == null)
            {
                LogAndTraceHelper.LogInfo("[WV2] WebView2.CoreWebView2 ist NULL.");
                throw new Exception("WebView2.CoreWebView2 ist NULL.");
            }

            // ExecuteScriptAsync returns the script's result as a JSON string, e.g. "null" when
            // the function returns nothing.
            var result = await webView2.CoreWebView2.ExecuteScriptAsync(script);
            LogAndTraceHelper.LogInfo("[WV2] Gebe '" + result + "' zurück.");
            
            return result;
        }

        //////////////////////////////////////////////////////////////////////////////////

        public static void OnWebView2ProcessFailed(object sender, CoreWebView2ProcessFailedEventArgs e)
        {
            // Only logs the crash details, including each frame of the failed process numbered
            // from 0. It does not restart or recover the browser.
            LogAndTraceHelper.LogInfo("-------------------------------------------------");
            LogAndTraceHelper.LogInfo("Browser-Prozess ist abgestürzt.");
            LogAndTraceHelper.LogInfo($"Prozess: '{e.ProcessDescription}'.");
            LogAndTraceHelper.LogInfo($"Exit-Code: '{e.ExitCode}'.");
            LogAndTraceHelper.LogInfo($"Art: '{e.ProcessFailedKind}'.");
            LogAndTraceHelper.LogInfo($"Grund: '{e.Reason}'.");
            LogAndTraceHelper.LogInfo($"{e.FrameInfosForFailedProcess.Count} Frame-Infos.");

            int index = 0;
            foreach (var fi in e.FrameInfosForFailedProcess)
            {
                LogAndTraceHelper.LogInfo($"Frame-Info #{index}: '{fi}'.");
                LogAndTraceHelper.LogInfo($"    Frame-ID: '{fi.FrameId}'.");
                LogAndTraceHelper.LogInfo($"    Frame-Name: '{fi.Name}'.");
                LogAndTraceHelper.LogInfo($"    Frame-Quelle: '{fi.Source}'.");
                LogAndTraceHelper.LogInfo($"");
                index++;
            }

            LogAndTraceHelper.LogInfo("-------------------------------------------------");
            LogAndTraceHelper.LogInfo("");
        }

        //////////////////////////////////////////////////////////////////////////////////

        public static void CheckSetPreferredColorSchemeEtAl(Microsoft.Web.WebView2.WinForms.WebView2 webView2)
        {
            if (webView2 == null)
            {
                LogAndTraceHelper.LogWarn(
                    "WebView2Helper.CheckSetPreferredColorSchemeEtAl: WebView2 ist NULL.");
                return;
            }

            // The "WebView2.AllowPreferredColorScheme" setting defaults to true when missing;
            // false leaves the profile's scheme untouched.
            var wantsPreferredColorScheme =
                ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("WebView2.AllowPreferredColorScheme", true), true);

            if (wantsPreferredColorScheme)
            {
                // Light and Dark skins map directly; any other skin value selects Auto, which lets
                // the browser follow the system setting.
                var prefColorScheme = ProducerSkinManager.Instance.WhichSystemSkin switch
                {
                    ProducerSkinType.Light => CoreWebView2PreferredColorScheme.Light,
                    ProducerSkinType.Dark => CoreWebView2PreferredColorScheme.Dark,
                    _ => CoreWebView2PreferredColorScheme.Auto,
                };

                LogAndTraceHelper.LogInfo(
                    $"WebView2Helper.CheckSetPreferredColorSchemeEtAl: Setze PreferredColorScheme auf '{prefColorScheme}'."
                );
                // Requires an initialized CoreWebView2 on the control, since the profile is
                // reached through it.
                webView2.CoreWebView2.Profile.PreferredColorScheme = prefColorScheme;
            }
        }

        //////////////////////////////////////////////////////////////////////////////////
    }

    //////////////////////////////////////////////////////////////////////////////////
}
