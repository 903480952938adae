/*
 * Gates developer features of WebView2 browsers on stored settings. IsF12DevToolsEnabledIntelli
 * combines the EnableF12DevTools switch, a stored default and either of two always-open keys.
 * Opening the dev tools window and reloading both return early unless it is true. When it is true,
 * the call runs through FormHelper.InvokeOnUiThread with the active form.
 */
using System.Windows.Forms;
using NorvoFen.Main.AppHost;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Html.WebView2
{
    internal static class DevToolsUIController
    {
        const string key2 = "EnableF12DevTools";
        const string legacyAlwaysOpenDevToolsKey = "alwaysOpen" + "M" + "aui" + "DevTools";
        const string alwaysOpenDevToolsKey = "alwaysOpenShellDevTools";

        public static bool IsDeveloperToolsVisible(this Microsoft.Web.WebView2.WinForms.WebView2 browser)
        {
            return NorvoFen.Main.WebAccess.WebView2Helper.AreDevToolsOpen(browser);
        }

        public static bool EnableF12DevTools
        {
            get
            {
                return ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(key2));
            }
            set
            {
                // Stored as value.ToString(), which gives "True" or "False", and read back through
                // ConvertHelper.ToBoolean.
                PersistanceHelper.SaveValue(key2, value.ToString());
            }
        }

        public static bool DisableWebSecurity
        {
            get
            {
                var r = false;
                return r;
            }
        }

        static bool defaultEnableF12DevTools
        {
            get
            {
                // Either always-open key also counts as a default enable, so turning always-open
                // on unlocks F12 without touching EnableF12DevTools.
                return ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue("defaultEnableF12DevTools")) || AlwaysOpenDevTools;
            }
        }

        public static bool AlwaysOpenDevTools
        {
            get
            {
                // Reads both alwaysOpenDevToolsKey and legacyAlwaysOpenDevToolsKey; either one
                // reading true is enough.
                return ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(alwaysOpenDevToolsKey))
                    || ConvertHelper.ToBoolean(PersistanceHelper.RestoreValue(legacyAlwaysOpenDevToolsKey));
            }
        }


        public static bool IsF12DevToolsEnabledIntelli
        {
            get
            {
                // Example: EnableF12DevTools stored as False, the default key reading false and
                // alwaysOpenShellDevTools stored as True. The first two give false,
                // AlwaysOpenDevTools gives true, so the result is true.
                return EnableF12DevTools || defaultEnableF12DevTools;
            }
        }

        public static void ShowDeveloperTools(this Microsoft.Web.WebView2.WinForms.WebView2 browser)
        {
            if (!IsF12DevToolsEnabledIntelli)
                return;

            // A null browser, or one whose CoreWebView2 has not been created yet, passes null on,
            // and the lambda in the overload below then does nothing. The gate is checked again
            // there.
            ShowDeveloperTools(browser?.CoreWebView2);
        }

        public static void ShowDeveloperTools(this Microsoft.Web.WebView2.Core.CoreWebView2 browser)
        {
            if (!IsF12DevToolsEnabledIntelli)
                return;

            // The form from GetIntelligentActiveForm is used for marshalling, with
            // InvokeIfMarshallingRequires as the mode.
            FormHelper.InvokeOnUiThread(MainHost.GetIntelligentActiveForm(), InvokeMode.InvokeIfMarshallingRequires, () =>
            {
                browser?.OpenDevToolsWindow();
            });
        }

        public static void ReloadIntelli(this Microsoft.Web.WebView2.Core.CoreWebView2 browser)
        {
            // Reloading sits behind the same dev-tools gate; with F12 tools disabled this method
            // does nothing.
            if (!IsF12DevToolsEnabledIntelli)
                return;

            FormHelper.InvokeOnUiThread(MainHost.GetIntelligentActiveForm(), InvokeMode.InvokeIfMarshallingRequires, () =>
            {
                browser?.Reload();
            });
        }


    }
}
