/*
 * Decides whether and how to show the first-start introduction as a Blazored modal, and supplies
 * the URL that the component loads. CheckShowFirstStartIntroductionComponent is the gated entry
 * point. It shows the modal only on a first start or when a stored flag forces it, only if the
 * host GUI is not nonblocking, and only when the web server check passes.
 * ShowFirstStartIntroductionComponent shows it without any checks.
 */
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Editors.SimpleEditors.Popups;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeApp.AppHost;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.MainMaui.Components.FirstStartIntroduction
{
    public static class FirstStartIntroductionComponentHelper
    {
        static bool alwaysShowFirstStartNotificationBar => PersistanceHelper.RestoreValue("alwaysShowFirstStartNotificationBar").ToBoolean();

        public static void CheckShowFirstStartIntroductionComponent(this IModalService modal)
        {
            if (SeoReleatedStatistics.Instance.IsFirstStart || alwaysShowFirstStartNotificationBar)
            {
                if (!MainHost.Instance.IsNonblockingGui)
                {
                    if (InternetConnectionChecker.IsZetaWebServerAvailable(false, false))
                        modal.ShowFirstStartIntroductionComponent();
                }
            }
        }

        public static void ShowFirstStartIntroductionComponent(this IModalService modal)
        {
            // A custom layout is used because the component renders its own popup, and the call
            // runs inside ModalRefCountGuard.GuardCall.
            Components.Modals.ModalRefCountGuard.GuardCall(() =>
            {
                var options = new ModalOptions
                {
                    UseCustomLayout = true,
                };
                var parameters = new ModalParameters();
                modal.Show<FirstStartIntroductionComponent>(string.Empty, parameters, options);
            });
        }

        public static string GetUrl()
        {
            // The online command URL is expanded with the host's common parameters before it is
            // returned.
            var url = RuntimeAppBaseHost.GetOnlineCommandUrl("help-firststart-introduction-url-mainform");
            url = MainHost.Instance.ExpandCommonUrlParameters(url);
            return url;
        }
    }
}
