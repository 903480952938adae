/*
 * Shows an information dialog at most once a day before publishing to the ZipHttp hosting server,
 * unless an app setting forces it every time. The last display time is stored in the project's
 * dynamic settings. ShowAsMessageBox reads and updates that stamp, ResetUsage clears it so the
 * next call shows the dialog, and the configure button closes the dialog and opens the publishing
 * wizard.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.PublishingSettings;

namespace NorvoFen.Main.BuildPublish.UserInformation;

public partial class ProducerHostingInformationMessageBoxForm : DevExpressXtraFormBase
{
    /// <summary>
    /// Key for the last display time, in both the project's dynamic settings and PersistanceHelper.
    /// </summary>
    private const string LastShownName = "ProducerHostingInformationMessageBoxForm.LastShown";
    /// <summary>
    /// App settings key; when it converts to true, the one-day limit is ignored.
    /// </summary>
    private const string forceShowName = "producerHostingInformationMessageBoxForm.forceShow";

    public ProducerHostingInformationMessageBoxForm()
    {
        this.InitializeComponent();
    }

    /// <summary>
    /// A null publishing server makes the comparison false.
    /// </summary>
    internal static bool IsProducerHostingPublishing =>
        MainHost.Instance.Project.IsLoaded &&
        MainHost.Instance.Project.SettingsPublishing.PublishingServer?.WebPublishingProtocol ==
        RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.ZipHttp;

    internal static bool DidEverConfigureOwnPublish =>
        MainHost.Instance.Project.IsLoaded &&
        MainHost.Instance.Project.SettingsPublishing.PublishingServer != null &&
        MainHost.Instance.Project.SettingsPublishing.DidEverShowPublishDialogSuccessfully;

    /// <summary>
    /// didProcess tells whether the dialog was shown; in both skipped cases the result is Yes, so
    /// callers proceed as if confirmed.
    /// </summary>
    public static DialogResult ShowAsMessageBox(IWin32Window owner, out bool didProcess)
    {
        if (!IsProducerHostingPublishing)
        {
            didProcess = false;
            return DialogResult.Yes;
        }

        var lastShown = ConvertHelper.ToDateTime(MainHost.Instance.Project.SettingsDynamic[LastShownName]);

        // Example: last shown yesterday at 9:00, now today at 10:00, so lastShown is before now
        // minus one day and the dialog appears.
        if (lastShown <= DateTime.Now.AddDays(-1) || ConvertHelper.ToBoolean(ConfigurationManager.AppSettings[forceShowName]))
        {
            // The stamp is saved before the dialog opens, so even a cancelled dialog counts as
            // shown.
            MainHost.Instance.Project.SettingsDynamic[LastShownName] = DateTime.Now;
            MainHost.Instance.Project.SettingsDynamic.Flush();

            using var messageBoxForm = new ProducerHostingInformationMessageBoxForm();
            didProcess = true;
            var dr = messageBoxForm.ShowDialog(owner);
            return dr;
        }

        didProcess = false;
        return DialogResult.Yes;
    }

    public static void ResetUsage()
    {
        // Cleared under the same key regardless of project state.
        PersistanceHelper.SaveValue(LastShownName, null);

        // ReSharper disable once InvertIf
        if (IsProducerHostingPublishing)
        {
            MainHost.Instance.Project.SettingsDynamic[LastShownName] = null;
            MainHost.Instance.Project.SettingsDynamic.Flush();
        }
    }

    private void buttonConfigure_Click(object sender, EventArgs e)
    {
        // The button's DialogResult is Cancel, so the caller of ShowAsMessageBox gets Cancel
        // before the wizard opens.
        Close();
        using var form = new ConfigurePublishingSkinnedWizardForm();

        // The UI is refreshed only when the wizard ends with OK.
        if (form.ShowDialog(this) == DialogResult.OK)
        {
            PerformUpdateUI(null);
        }
    }
}
