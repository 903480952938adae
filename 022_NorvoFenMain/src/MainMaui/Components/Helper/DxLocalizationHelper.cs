/*
 * Hooks the DevExpress localizer so the Blazor grid's empty-data string becomes the German message
 * and every other string is left alone. Only the first Connect call subscribes the handler,
 * because a static flag stops repeated subscriptions.
 */
using DevExpress.Blazor.Localization;
using DevExpress.Utils.Localization;
using NorvoFen.CommonInterfaces;

namespace NorvoFen.Main.MainMaui.Components.Helper
{
    public static class DxLocalizationHelper
    {
        private static bool _didConnect;

        public static void Connect()
        {
            if (_didConnect) return;
            _didConnect = true;

            XtraLocalizer.HandleAllThreadEvents();
            XtraLocalizer.QueryLocalizedString += XtraLocalizer_QueryLocalizedString;
        }

        private static void XtraLocalizer_QueryLocalizedString(object? sender, XtraLocalizer.QueryLocalizedStringEventArgs e)
        {
            if (e.StringIDType == typeof(DxBlazorStringId)
                && (DxBlazorStringId)e.StringID == DxBlazorStringId.DataGridEmpty)
            {
                e.Value = "Keine Daten verfügbar.";
            }
        }
    }
}
