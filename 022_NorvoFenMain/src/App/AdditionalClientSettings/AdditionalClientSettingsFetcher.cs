/*
 * Fetches additional client settings from the web server on a thread-pool worker and stores the
 * returned file content when the server asks for it. The caller returns at once. The worker builds
 * the default info values for the current project and sends them through the REST access. It then
 * hands any result marked for storing to a controller, which is bound to the environment that
 * supplies the settings folder.
 */
using System.Collections.Generic;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.WebAccess;
using NorvoFen.Main.WebAccess.MiscCommunicationModels;
using NorvoFen.Main.WebNotifications;
using NorvoFen.RuntimeBase.App.AdditionalClientSettings;
using NorvoFen.RuntimeBase.ThreadPooling;

namespace NorvoFen.Main.App.AdditionalClientSettings;

internal static class AdditionalClientSettingsFetcher
{
    public static void CheckFetchAsync()
    {
        if (MainHost.Instance.IsExiting || MainHost.Instance.IsNonblockingGui)
        {
            return;
        }

        ThreadPoolManager.Instance.QueueWorkItem("Fetching additional client settings async.",
            (ThreadQueueWorkItemCallbackParameters _) =>
            {
                // Checked again because the host may start exiting between queuing the work item
                // and running it.
                if (MainHost.Instance.IsExiting || MainHost.Instance.IsNonblockingGui)
                {
                    return;
                }

                if (!InternetConnectionChecker.IsZetaWebServerAvailable(false, false))
                {
                    return;
                }

                List<InfoValue> infoValues = new(
                    WebNotificationsBuilder.GetDefaultValues(MainHost.Instance.Project, false));

                AdditionalClientSettingsResult result = new MiscRestAccess().GetAdditionalClientSettings(
                    new AdditionalClientSettingsInformation
                    {
                        AdditionalInfos = infoValues.ToArray()
                    });

                // Nothing is written unless the result asks for it.
                if (!result.ShouldStore)
                {
                    return;
                }

                AdditionalClientSettingsController
                    controller = new(new AdditionalClientSettingsEnvironment());

                controller.StoreNewFile(result.FileContent);
            });
    }
}
