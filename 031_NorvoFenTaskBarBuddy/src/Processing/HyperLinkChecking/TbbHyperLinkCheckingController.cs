/*
 * Supplies the link checker with its cancellation, proxy and progress callbacks, all bound to the
 * Cancelable passed to the constructor. The explicit Cancelable property first asks that outer
 * Cancelable. If it has not cancelled, the property returns a delegate that, once
 * _projectBaseFolderPath is set, cancels when no public HTTP is reachable or the project is locked
 * by someone else. Progress callbacks serve only as cancellation points. MustBeUpgraded is a
 * separate static helper that asks the upgrader whether a project needs converting.
 */
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.ProjectLocking;
using NorvoFen.Upgrading.ClientLibrary.Converter.Core;
using NorvoFen.Upgrading.ClientLibrary.Converter.Information;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.TaskBarBuddy.Main;
using NorvoFen.TaskBarBuddy.WebAccess;
using Zeta.VoyagerLibrary.Core.Common.IO;
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace NorvoFen.TaskBarBuddy.Processing.HyperLinkChecking
{
    public sealed partial class TbbHyperLinkCheckingController : ILinkCheckerEnvironment
    {
        /// <summary>
        /// Outer cancellation source; when null, the Cancelable getter skips straight to the
        /// folder-based delegate.
        /// </summary>
        private Cancelable cancelable;

        /// <summary>
        /// Initializes a new instance of the TbbHyperLinkCheckingController class.
        /// </summary>
        public TbbHyperLinkCheckingController(Cancelable cancelable)
        {
            this.cancelable = cancelable;
        }

        /// <summary>
        /// While this stays null, the cancellation delegate always continues and skips the internet
        /// and lock checks.
        /// </summary>
        private DirectoryInfo _projectBaseFolderPath;

        /// <summary>
        /// Owner window handed to the proxy protection helper.
        /// </summary>
        private static Form form
        {
            get
            {
                return MainForm.Instance;
            }
        }

        internal static bool MustBeUpgraded(WebProject project)
        {
            // A project without a base folder passes null as its path; the upgrader's log lines go
            // to both the app log and Trace with a fixed prefix.
            var should = WebProjectUpgrader.CheckNeedConvert(new NeedConvertInputParameter {
                    MainVersion = ProducerAssemblyInformation.EntryAssemblyVersion,
                    ProjectBaseFolderPath = project.BaseFolderPath?.FullName,
                    GetOnlineCommandUrl = RuntimeAppBaseHost.GetOnlineCommandUrl,
                    LogAction = text => {
                                    var txt = "[Upgrade checker extern] " + text;
                                    LogAndTraceHelper.LogInfo(txt);
                                    Trace.TraceInformation(txt);
                    },
                    CheckNeedDownload32BitMdbVersionReaderModule = null,
                    No32BitAccessChecking = true
            });

            // Any one of the three flags is enough, so a major version jump with NeedConvert false
            // still returns true.
            return should.NeedConvert || should.NeedLegacyConverter || should.IsMajorVersionUpgrade;
        }

        /// <summary>
        /// The outer Cancelable is checked only when this getter runs; if it says Cancel, the
        /// caller gets a delegate that cancels on every call.
        /// </summary>
        Cancelable ILinkCheckerEnvironment.Cancelable
        {
            get
            {
                if (cancelable != null && cancelable.Invoke(null) == CancelMode.Cancel) {
                    return new Cancelable(o => CancelMode.Cancel);
                }

                return new Cancelable(o => {
                                          if (_projectBaseFolderPath == null) {
                                              return CancelMode.Continue;
                                          }

                                          // Runs on every invocation, so a lost connection stops
                                          // the checker at its next cancellation check.
                                          if (!InternetConnectionChecker.IsAnyPublicHttpAvailable(false, false)) {
                                              return CancelMode.Cancel;
                                          }

                                          // A new lock manager is built on each call, so the lock
                                          // state is read fresh each time.
                                          var projectLockManager = new ProjectLockManager(null, _projectBaseFolderPath);

                                          return projectLockManager.IsLockedByOther()
                                                  ? CancelMode.Cancel
                                                  : CancelMode.Continue;
                });
            }
        }

        Task ILinkCheckerEnvironment.DoProxyProtect(Func<IWebProxy, Task> methodToProtect)
        {
            // The proxy is read from WebServiceManager.Current only when the protected action
            // actually runs.
            return ProxyProtect.DoProxyProtectAsync(form, () => methodToProtect.Invoke(WebServiceManager.Current.WebProxy));
        }

        void ILinkCheckerEnvironment.ReportProgress(ProgressInfo progressInfo)
        {
            // The progress details are ignored; this call only lets the outer Cancelable abort the
            // check by throwing.
            CancelHelper.CheckThrowCancel(cancelable, null);
        }

        void ILinkCheckerEnvironment.ReportProgressSimple(string text)
        {
            CancelHelper.CheckThrowCancel(cancelable, null);

            LogAndTraceHelper.LogInfo("Link checker progress: " + text);
        }
    }
}
