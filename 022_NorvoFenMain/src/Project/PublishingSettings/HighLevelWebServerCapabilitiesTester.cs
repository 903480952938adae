/*
 * Runs a web-server requirements test for a web project and shows its outcome. CheckCapabilities
 * builds a publishing engine from the project's publishing server and web address, opens it, and
 * passes it with the server folder to a requirements test controller. It then turns the result
 * into UI result items that carry OK and error images from the current skin. HandleResult takes an
 * array of those items and reports them to the user.
 */
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.PublishingSettings.WebServerCapabilities;
using NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Main;

namespace NorvoFen.Main.Project.PublishingSettings;

internal static class HighLevelWebServerCapabilitiesTester
{
    public static WebServerAvailableCapabilitiesResultUIFormatter.ResultItem[] CheckCapabilities(WebProject project = null, Form form = null)
    {
        // When no form is given, the active form is used; the `as Form` cast yields null if the
        // active window isn't a Form. The form is later handed to the web request wrapper.
        form ??= MainHost.GetIntelligentActiveForm() as Form;
        project ??= MainHost.Instance.Project;

        WebPublishingServer web_publishing_server = project.SettingsPublishing.PublishingServer;

        PublishingEngineConfigFactory publishing_engine_configuration = new(
            web_publishing_server,
            new SimpleWwwAddressHolder(project.SettingsGeneral.WwwAddress));

        using SyvaZa.Runtime.Protocols.Base.BasePublishingEngine publishing_engine = publishing_engine_configuration.GetConfiguredPublishingEngine();

        // The engine is opened only when the factory returned one. The `using` disposes it at
        // method end, after the test and formatting are done.
        publishing_engine?.Open(new OpenInformation());

        WebServerRequirementsTestController requirements_test_controller = new(
            web_publishing_server,
            new SimpleWwwAddressHolder(project.SettingsGeneral.WwwAddress),
            new WebRequestAbstractor(form));

        // If the publishing server is null, a null folder is passed to the test.
        WebServerAvailableCapabilities capabilities = requirements_test_controller.Test(web_publishing_server?.ServerFolder, publishing_engine);

        WebServerAvailableCapabilitiesResultUIFormatter formatter = new(capabilities);

        return formatter.Prepare(new PreparationInformation
        {
            SmallOkImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainRuntimeResourcesHolder.SmallOkImage,
            SmallErrorImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainRuntimeResourcesHolder.SmallErrorImage
        });
    }

    public static void HandleResult(WebServerAvailableCapabilitiesResultUIFormatter.ResultItem[] items, Control form = null)
    {
        form ??= MainHost.GetIntelligentActiveForm();

        // Both a null and an empty array count as every requirement being met, so only the
        // information message appears.
        if (items is not { Length: > 0 })
        {
            _ = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = form,
                Text = "Alle Anforderungen sind erfüllt.",
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.OK,
                Icon = MessageBoxIcon.Information,
                DefaultButton = MessageBoxDefaultButton.Button1
            });
        }
        else
        {
            using WebServerCapabilitiesResultForm frm = new();

            frm.Initialize(items);
            // The dialog is modal and blocks until closed; the `using` then disposes the form.
            _ = frm.ShowDialog(form);
        }
    }
}
