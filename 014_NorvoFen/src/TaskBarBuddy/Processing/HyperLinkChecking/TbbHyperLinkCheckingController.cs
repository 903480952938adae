/*
 * Supplies the link checker with cancellation, proxy handling and progress callbacks while it runs
 * for one project, and offers a static check of whether a project needs upgrading. The Cancelable
 * handed to the constructor is shared with the caller, and the interface members consult it to
 * decide when to stop. TbbHyperLinkCheckingManager creates a new instance for each project it
 * scans.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Net;
using System.ServiceModel;
using System.Web;
using System.Runtime.CompilerServices;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeGui;
using NorvoFen.TaskBarBuddy.App;
using NorvoFen.TaskBarBuddy.Main;
using NorvoFen.TaskBarBuddy.WebAccess;
using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.TaskBarBuddy.Processing.HyperLinkChecking;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;

namespace NorvoFen.TaskBarBuddy.Processing.HyperLinkChecking
{
    public sealed partial class TbbHyperLinkCheckingController : ILinkCheckerEnvironment
    {
        #region Private fields.
        /// <summary>
        /// The caller's cancellation delegate, read by the Cancelable property and by both progress
        /// callbacks.
        /// </summary>
        Zeta.VoyagerLibrary.Core.Common.IO.Cancelable _cancelable;
        /// <summary>
        /// Project folder used by the cancellation delegate for its lock check. While it is null,
        /// that delegate never asks to cancel.
        /// </summary>
        DirectoryInfo _projectBaseFolderPath;
        #endregion

        #region Public constructor.
        public TbbHyperLinkCheckingController(Zeta.VoyagerLibrary.Core.Common.IO.Cancelable cancelable)
        {
            _cancelable = cancelable;
        }
        #endregion

        #region Private members.
        /// <summary>
        /// Main window, passed as owner to the proxy handling.
        /// </summary>
        static global::System.Windows.Forms.Form form
        {
            get { return MainForm.Instance; }
        }

        internal static bool MustBeUpgraded(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project)
        {
            // 32-bit access checking is switched off and the 32-bit module download check is left
            // null.
            var res = NorvoFen.Upgrading.ClientLibrary.Converter.Core.WebProjectUpgrader.CheckNeedConvert(new NorvoFen.Upgrading.ClientLibrary.Converter.Information.NeedConvertInputParameter
            {
                MainVersion = NorvoFen.RuntimeBase.App.ProducerAssemblyInformation.EntryAssemblyVersion,
                ProjectBaseFolderPath = project.BaseFolderPath?.FullName,
                GetOnlineCommandUrl = NorvoFen.RuntimeApp.AppHost.RuntimeAppBaseHost.GetOnlineCommandUrl,
                LogAction = text =>
                {
                    // Log lines get a fixed prefix and go both to the central log and to trace
                    // output.
                    const string prefix = "[Upgrade checker extern] ";
                    text = prefix + text;
                    Zeta.VoyagerLibrary.Core.Logging.LogCentral.SafeLogInfo(text);
                    global::System.Diagnostics.Trace.TraceInformation(text);
                },
                CheckNeedDownload32BitMdbVersionReaderModule = null,
                No32BitAccessChecking = true,
            });
            // Any one of the three flags counts as needing an upgrade.
            return res.NeedConvert || res.NeedLegacyConverter || res.IsMajorVersionUpgrade;
        }
        #endregion

        #region Implementation of interface ILinkCheckerEnvironment.
        Zeta.VoyagerLibrary.Core.Common.IO.Cancelable ILinkCheckerEnvironment.Cancelable
        {
            get
            {
                // The caller's delegate is sampled once here. If it already asks to cancel, the
                // returned delegate cancels on every call without consulting it again.
                if (_cancelable != null && _cancelable(null) == Zeta.VoyagerLibrary.Core.Common.IO.CancelMode.DoCancel)
                {
                    return _ => Zeta.VoyagerLibrary.Core.Common.IO.CancelMode.DoCancel;
                }
                else
                {
                    // Otherwise each call decides anew. No project folder means continue, and no
                    // reachable public HTTP server means cancel. With connectivity, it cancels
                    // only when the project lock is held by another party.
                    return _ => _projectBaseFolderPath == null ? Zeta.VoyagerLibrary.Core.Common.IO.CancelMode.DoNotCancel : InternetConnectionChecker.IsAnyPublicHttpAvailable(false, false) ? new NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking.ProjectLockManager(null, _projectBaseFolderPath).IsLockedByOther() ? Zeta.VoyagerLibrary.Core.Common.IO.CancelMode.DoCancel : Zeta.VoyagerLibrary.Core.Common.IO.CancelMode.DoNotCancel : Zeta.VoyagerLibrary.Core.Common.IO.CancelMode.DoCancel;
                }
            }
        }

        void ILinkCheckerEnvironment.DoProxyProtect(Action<IWebProxy> methodToProtect)
        {
            // The callback receives the web service manager's proxy and runs inside ProxyProtect2
            // with the main form. A null callback is skipped.
            ProxyProtect2.DoProxyProtect(TbbHyperLinkCheckingController.form, () =>
            {
                methodToProtect?.Invoke(NorvoFen.TaskBarBuddy.WebAccess.WebServiceManager.Current.WebProxy);
            });
        }

        void ILinkCheckerEnvironment.ReportProgress(ProgressInfo progressInfo)
        {
            // The progress details are not used. The call only gives the caller's cancellation
            // check a chance to stop the run.
            _cancelable.CheckThrowCancel();
        }

        void ILinkCheckerEnvironment.ReportProgressSimple(string text)
        {
            _cancelable.CheckThrowCancel();
            // After the cancellation check, the text is written to the central log with a fixed
            // prefix.
            Zeta.VoyagerLibrary.Core.Logging.LogCentral.SafeLogInfo("Link checker progress: " + text);
        }
        #endregion
    }
}
