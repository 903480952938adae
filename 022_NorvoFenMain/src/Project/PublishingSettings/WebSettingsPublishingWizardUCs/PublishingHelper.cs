/*
 * Wipes a project's content from an SFTP publishing server. It sends a "RemoveAll" command through
 * a configured publishing engine and then resets the project's published state.
 */
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using SyvaZa.Runtime.Main;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs {

    internal static class PublishingHelper {

        /// <summary>
        /// Throws for a null server or any protocol other than SFTP. The engine is opened before
        /// the command runs and is disposed at the end of the method. The project is marked as
        /// never published only if the command returns without throwing.
        /// </summary>
        public static void RemoveAllFromServer(WebPublishingServer publishingServer, NorvoFen.RuntimeBusinessLogic.Publishing.Testing.IWwwAddressHolder wwwAddressHolder)
        {
            if (publishingServer == null) {
                throw new ArgumentNullException(nameof(publishingServer));
            }
            if (publishingServer.WebPublishingProtocol != NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings.WebPublishingProtocolType.SftpUpload) {
                throw new ArgumentOutOfRangeException(nameof(publishingServer));
            }
            var publishingEngineConfigFactory = new PublishingEngineConfigFactory(publishingServer, wwwAddressHolder, null);
            using var publishingEngine = publishingEngineConfigFactory.GetConfiguredPublishingEngine();
            publishingEngine.Open(new OpenInformation());
            ExecuteCommandInformation aci = new ExecuteCommandInformation();
            aci.Commands.Add("RemoveAll");
            publishingEngine.ExecuteCommand(aci);
            publishingServer.WebProject.MarkAsNeverPublished();
        }

    }
}
