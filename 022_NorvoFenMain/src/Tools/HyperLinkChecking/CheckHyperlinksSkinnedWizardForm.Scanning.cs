using System.ComponentModel;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;

namespace NorvoFen.Main.Tools.HyperLinkChecking
{
    public partial class CheckHyperlinksSkinnedWizardForm
    {
        /// <summary>
        /// Runs the link check of the current project with the options of the welcome page, on the
        /// worker's thread. The broken links come in through ReportProgress; a cancel request ends
        /// the run as cancelled.
        /// </summary>
        private void scanningBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The worker thread does not carry the UI culture of the program.
            MainHost.Instance.ApplyCulture();

            var scanInfo = (ScanInfo)e.Argument;
            var controller = new LinkCheckingController(this, MainHost.Instance.Project);
            _result = controller.Process(new LinkCheckingProcessInformation
            {
                CheckInternalHyperLinks = scanInfo.CheckInternalHyperLinks,
                CheckExternalHyperLinks = scanInfo.CheckExternalHyperLinks,
            }).GetAwaiter().GetResult();

            if (scanningBackgroundWorker.CancellationPending)
            {
                e.Cancel = true;
            }
        }
    }
}
