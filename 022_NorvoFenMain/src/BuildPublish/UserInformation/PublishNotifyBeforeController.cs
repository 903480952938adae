/*
 * Decides whether to show a notice before publishing to the producer-hosting test server, and
 * shows the matching message boxes. Manual publishes show the notice at most once a day per
 * project, stamped in the project's dynamic settings. Other callers show it up to ShowCount times
 * per lookup key, counted in user persistent storage. Any box that offers "set up own server"
 * queues the publishing-configuration dialog on the idle queue.
 */
namespace NorvoFen.Main.BuildPublish.UserInformation;

using System.Windows.Forms;
using System.Configuration;
using Blazored.Modal.Services;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.EditProject;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.RuntimeBase.Configuration;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

static class PublishNotifyBeforeController
{
    const string ProducerHostingNoticeLastShownKey = "ProducerHostingPublishNotice.LastShown";
    /// <summary>
    /// Maximum number of times CheckNotifyProducerHosting shows the notice for one lookup key.
    /// </summary>
    const int ShowCount = 3;

    internal static bool IsProducerHostingPublishing
    {
        get
        {
            if (MainHost.Instance.Project.IsLoaded)
            {
                // When PublishingServer is null, the null-conditional result is compared to the
                // enum and gives false.
                return MainHost.Instance.Project.SettingsPublishing.PublishingServer?.WebPublishingProtocol ==
                       NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.ProducerHosting;
            }

            return false;
        }
    }

    internal static bool DidEverConfigureOwnPublish
    {
        get
        {
            return MainHost.Instance.Project.IsLoaded
                   && MainHost.Instance.Project.SettingsPublishing.PublishingServer != null
                   && MainHost.Instance.Project.SettingsPublishing.DidEverShowPublishDialogSuccessfully;
        }
    }

    public static DialogResult NotifyBeforeManualPublish(IWin32Window owner)
    {
        // Shows either the hosting notice or the normal confirmation, never both. The caller
        // receives that box's result.
        if (TryPrepareProducerHostingNoticeForManualPublish())
        {
            return ShowProducerHostingFallbackMessageBox(owner);
        }

        return ShowPublishConfirmationMessageBox(owner);
    }

    public static bool CheckNotifyProducerHosting(string countLookupKey)
    {
        if (TryPrepareProducerHostingNoticeByCount(countLookupKey))
        {
            // True means the caller may go on. Choosing "set up own server" returns No and
            // therefore false, after queuing the configuration dialog.
            return ShowProducerHostingFallbackMessageBox(MainHost.Instance.ApplicationContext?.MainForm) == DialogResult.Yes;
        }

        return true;
    }

    internal static bool TryPrepareProducerHostingNoticeForManualPublish()
    {
        if (!IsProducerHostingPublishing)
        {
            return false;
        }

        DateTime dateTime = ConvertHelper.ToDateTime(MainHost.Instance.Project.SettingsDynamic[ProducerHostingNoticeLastShownKey]);
        // Suppresses the notice within 24 hours of the last stamp. For example, stamped yesterday
        // at 10:00, it stays hidden until 10:00 today. The forceShow app setting overrides this.
        if (dateTime > DateTime.Now.AddDays(-1) &&
            !ConvertHelper.ToBoolean(ConfigurationManager.AppSettings["producerHostingInformationMessageBoxForm.forceShow"]))
        {
            return false;
        }

        // The stamp is written and flushed before the box is shown, so it counts even if the user
        // declines.
        MainHost.Instance.Project.SettingsDynamic[ProducerHostingNoticeLastShownKey] = DateTime.Now;
        MainHost.Instance.Project.SettingsDynamic.Flush();
        return true;
    }

    internal static bool TryPrepareProducerHostingNoticeByCount(string countLookupKey)
    {
        if (!IsProducerHostingPublishing)
        {
            return false;
        }

        if (getCount(countLookupKey) >= ShowCount)
        {
            return false;
        }

        // Counted before the box is shown, so counts 0, 1 and 2 each show it, and from 3 on it
        // stays hidden whatever the answers were.
        incCount(countLookupKey);
        return true;
    }

    internal static void ResetUsage()
    {
        // Clears the last-shown stamp in both user storage and the loaded project, so the next
        // manual publish shows the notice again. The per-key counts are left unchanged.
        PersistanceHelper.SaveValue(ProducerHostingNoticeLastShownKey, null);
        if (IsProducerHostingPublishing)
        {
            MainHost.Instance.Project.SettingsDynamic[ProducerHostingNoticeLastShownKey] = null;
            MainHost.Instance.Project.SettingsDynamic.Flush();
        }
    }

    internal static void ShowQuotaExceededFallbackMessageBox(IWin32Window owner)
    {
        MessageBoxComponentInformation messageBoxInformation = new MessageBoxComponentInformation
        {
            Owner = owner,
            Text = "Sorry, Ihre Website ist für unseren\r\nTestserver zu groß",
            Caption = "Information",
            Buttons = MessageBoxButtons.YesNo,
            Icon = MessageBoxIcon.Information,
            DefaultButton = MessageBoxDefaultButton.Button2
        };
        _ = messageBoxInformation.SetButtonText(DialogResult.Yes, "Eigenen Server einrichten")
            .SetButtonText(DialogResult.No, "Schließen");

        if (MainHost.Instance.MessageBoxShow(messageBoxInformation) == DialogResult.Yes)
        {
            // Queued rather than opened directly, so the message box has closed before the
            // configuration dialog opens.
            ScheduleOpenPublishingConfiguration();
        }
    }

    internal static void ScheduleOpenPublishingConfiguration()
    {
        MainHost.Instance.IdleQueueProcessor.AddAsync("Configure publishing from producer-hosting notice.", async () =>
        {
            MainShellForm mainShellForm = MainHost.Instance.ApplicationContext?.MainForm;
            // Returns without opening anything when the main form or the modal service is
            // unavailable by the time the queued action runs.
            if (mainShellForm == null)
            {
                return;
            }

            IModalService modalService = mainShellForm.Context.Communication.OnGetModalService?.Invoke();
            if (modalService == null)
            {
                return;
            }

            EditProjectController editProjectController = new EditProjectController(mainShellForm, modalService);
            await editProjectController.ConfigurePublishing(null);
        });
    }

    static DialogResult ShowPublishConfirmationMessageBox(IWin32Window owner)
    {
        MessageBoxComponentInformation messageBoxInformation = new MessageBoxComponentInformation
        {
            Owner = owner,
            Text = Resources.SR_ConfirmPublish,
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Buttons = MessageBoxButtons.YesNo,
            Icon = MessageBoxIcon.Question,
            DefaultButton = MessageBoxDefaultButton.Button2
        };
        _ = messageBoxInformation.SetButtonText(DialogResult.Yes, Resources.SR_Publish)
            .SetButtonText(DialogResult.No, Resources.SR_Cancel);
        return MainHost.Instance.MessageBoxShow(messageBoxInformation);
    }

    static DialogResult ShowProducerHostingFallbackMessageBox(IWin32Window owner)
    {
        MessageBoxComponentInformation messageBoxInformation = new MessageBoxComponentInformation
        {
            Owner = owner,
            Text = "Ihre Website wird jetzt auf\r\nunseren Testserver veröffentlicht",
            Caption = "Veröffentlichen",
            Buttons = MessageBoxButtons.YesNo,
            Icon = MessageBoxIcon.Information,
            DefaultButton = MessageBoxDefaultButton.Button1
        };
        _ = messageBoxInformation.SetButtonText(DialogResult.Yes, "Start")
            .SetButtonText(DialogResult.No, "Eigenen Server einrichten");

        DialogResult result = MainHost.Instance.MessageBoxShow(messageBoxInformation);
        // No means "set up own server" here. It queues configuration and still returns No, so
        // callers treat it as not publishing now.
        if (result == DialogResult.No)
        {
            ScheduleOpenPublishingConfiguration();
        }

        return result;
    }

    /// <summary>
    /// Passes 0 as the default for keys that have not been stored yet.
    /// </summary>
    static int getCount(string lookupKey) => ConvertHelper.ToInt32(MainHost.Instance.UserPersistentStorage?.RetrieveValue(makeKey(lookupKey), 0));

    static void incCount(string lookupKey)
    {
        int count = getCount(lookupKey);
        // Read then write, not atomic. When UserPersistentStorage is null nothing is stored, and
        // the count stays unchanged.
        MainHost.Instance.UserPersistentStorage?.PersistValue(makeKey(lookupKey), count + 1);
    }

    const string cstrZpHostingShopCountBase = "zp-hosting-shop-count-";

    /// <summary>
    /// For example, the lookup key "x" becomes "zp-hosting-shop-count-x", which keeps these
    /// counters apart from other stored values.
    /// </summary>
    static string makeKey(string lookupKey) => cstrZpHostingShopCountBase + lookupKey;
}
