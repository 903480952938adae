/*
 * Pastes a container described by the add information through the shared paste controller. On
 * success it queues a current-page rebuild for idle time and refreshes the UI at once.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.LognEek;
using Zeta.VoyagerLibrary.Core.Tools.Settings;
using NorvoFen.Main.AppShell;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBase.ThreadPooling;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.ContentOperations.Container.Paste;

namespace NorvoFen.Main.Preview.UI.Operations.Container
{
    internal sealed class PreviewContainerPasteController
    {
        private IUpdateUI _owner;

        public PreviewContainerPasteController(IUpdateUI owner)
        {
            _owner = owner;
        }

        public void PasteContainer(ContainerAddInformation addInformation)
        {
            var controller = new ContainerPasteController(_owner);

            if (controller.PasteContainer(addInformation))
            {
                // The rebuild happens only if the command is enabled when the idle item runs;
                // there is no retry.
                MainHost.Instance.IdleQueueProcessor.Add("Refresh website after pasting container", () =>
                    {
                        UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, UICommandArgs.Empty);
                    });

                // This refresh runs right away, before the queued rebuild has taken place.
                _owner.PerformUpdateUI(null);
            }
        }
    }
}
