/*
 * Opens a URL for the user. When the main form's context supplies a modal service, the display is
 * queued on the idle queue as a popup showing the URL. Otherwise the URL goes straight to
 * ShellExecute.
 */
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Html.UI.PageProperties;
using System;
using System.Windows.Forms;

namespace NorvoFen.Main.Html
{
    public static class HtmlPagePropertiesController
    {
        public static void Show(string url, IWin32Window owner = null)
        {
            var f = MainHost.Instance.ApplicationContext?.MainForm;
            var modal = f?.Context.Communication.OnGetModalService?.Invoke();
            if (modal != null)
            {
                MainHost.Instance.IdleQueueProcessor.AddAsync("URL anzeigen.", async () =>
                {
                    await HtmlPagePropertiesComponentHelper.ShowHtmlPagePropertiesComponent(modal, url);
                });
            }
            else
            {
                // Without a modal service there is no popup, so a blank or whitespace URL leads to
                // nothing at all.
                if (!string.IsNullOrWhiteSpace(url))
                    MainHost.Instance.ShellExecute(url);
            }
        }
    }
}
