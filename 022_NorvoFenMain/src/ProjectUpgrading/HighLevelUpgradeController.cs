/*
 * Decides whether a web project on disk must be converted to the running application version and,
 * when it must, runs the conversion through an upgrade wizard and then reopens the converted
 * project. MustUpgrade and CheckUpgradeProjectAndDependencies both go through checkForUpgrade,
 * which asks WebProjectUpgradeController.CheckUpdate and condenses the answer into a
 * CheckForUpgradeResult. MustUpgrade only reports that decision.
 * CheckUpgradeProjectAndDependencies also takes a MustUgradeResult, such as the one MustUpgrade
 * returns, to decide whether the wizard still has to ask for confirmation. The wizard calls back
 * into a PerformUpgradeAsync delegate, which runs either a legacy converter or the linked new
 * converter on a worker thread. A MustHaveInternetConnectionException becomes a Retry/Cancel
 * prompt and another wizard pass, while other aborts are rethrown as SilentException.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Blazored.Modal.Services;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMisc;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.DynamicModules;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.RuntimeGui.MiscTools;
using NorvoFen.Main.Logging;
using NorvoFen.Main.ProjectUpgrading.UI;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Extensions;
using NorvoFen.Main.Tools;
using NorvoFen.Main.UI.MessageBoxes;
using NorvoFen.Main.UI.NotifyBars;
using NorvoFen.Main.Updating.Layout;
using NorvoFen.Main.Updating.Widget;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeApp.Upgrading;
using NorvoFen.RuntimeBusinessLogic.Gui;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles.Downloading;
using NorvoFen.RuntimeBusinessLogic.DynamicModules;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Upgrading.WebProject;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.BackupAndRestore.Backup;
using NorvoFen.Upgrading.ClientLibrary.Converter.Core;
using NorvoFen.Upgrading.ClientLibrary.Converter.Information;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaShortPaths;

namespace NorvoFen.Main.ProjectUpgrading
{
    /// <summary>
    /// Has no fields, and every member is static, so all state lives in locals and in the closures
    /// handed to the wizard.
    /// </summary>
    internal static class HighLevelUpgradeController
    {
        /// <summary>
        /// Hook that CheckUpgradeProjectAndDependencies awaits right before each wizard pass,
        /// including again after every internet retry; a null delegate is skipped.
        /// </summary>
        internal delegate Task BeforeAskDelegate();

        /// <summary>
        /// Reports whether the project at the path needs upgrading, without converting anything. If
        /// the converter library says a full conversion is needed, the check runs on the folder
        /// alone, and the folder name is reported as ProjectName. Otherwise the project is loaded
        /// read-only so that its stored title can be used. Exceptions from checkForUpgrade, such as
        /// the MessageBoxException for a project that forbids upgrading, propagate to the caller.
        /// </summary>
        internal static async Task<MustUgradeResult> MustUpgrade(Form form, ZspFileOrDirectoryInfo webProjectFileOrFolderPath, bool force, BeforeAskDelegate beforeAsk, ILayoutDownloadProcessImplementer layoutDownloader, IWidgetDownloadProcessImplementer widgetDownloader, IModalService modal = null)
        {
            // The log lambda prefixes every message so that output from the external checker can
            // be told apart in both the log and the trace listeners.
            NeedConvertResultParameter needConvertResult = WebProjectUpgrader.CheckNeedConvert(new NeedConvertInputParameter()
            {
                MainVersion = RuntimeBase.App.ProducerAssemblyInformation.EntryAssemblyVersion,
                ProjectBaseFolderPath = webProjectFileOrFolderPath?.EffectiveDirectory?.FullName,

                GetOnlineCommandUrl = (url) =>  { return RuntimeAppBaseHost.GetOnlineCommandUrl(url); },
                LogAction = (text) => { var toLog = $"[Upgrade checker extern] {text}"; LogAndTraceHelper.LogInfo(toLog); System.Diagnostics.Trace.TraceInformation(toLog); },

                CheckNeedDownload32BitMdbVersionReaderModule = null,

                No32BitAccessChecking = true
            });

            // Conversion case: the project is not loaded at all on this branch.
            if (needConvertResult.NeedConvert)
            {
                // Null paths or directories fall back to empty strings, so checkForUpgrade always
                // receives non-null folder and title text.
                CheckForUpgradeResult mustUpgradeResultFromOldWay = await checkForUpgrade(form, webProjectFileOrFolderPath?.EffectiveDirectory?.FullName ?? string.Empty, force, false, webProjectFileOrFolderPath?.EffectiveDirectory?.Name ?? string.Empty, layoutDownloader, widgetDownloader);

                bool mustUpgradeFromOldWay = mustUpgradeResultFromOldWay.NeedUpgrade;
                // The check's ErrorTolerantUpgradingForManufacturer flag is reported to callers as
                // KeepTemporaryProjectOnError.
                bool keepTemporaryProjectOnError = mustUpgradeResultFromOldWay.ErrorTolerantUpgradingForManufacturer;

                return new MustUgradeResult()
                {
                    MustUpgrade = mustUpgradeFromOldWay,
                    KeepTemporaryProjectOnError = keepTemporaryProjectOnError,
                    ConfirmationWasHandled = mustUpgradeResultFromOldWay.ConfirmationWasHandled,
                    ShouldAskConfirm = mustUpgradeResultFromOldWay.ShouldAskConfirm,
                    IsMajorUpgrade = mustUpgradeResultFromOldWay.IsMajorUpgrade,
                    MajorUpgradeFromVersion = mustUpgradeResultFromOldWay.MajorUpgradeFromVersion,
                    NeedLegacyConverter = mustUpgradeResultFromOldWay.NeedLegacyConverter,
                    ProjectName = webProjectFileOrFolderPath?.EffectiveDirectory?.Name,
                };
            }

            // Opened read-only. The GenericDisposer closes the project when the using block ends,
            // and it does so also when checkForUpgrade throws.
            WebProject webProject = MainHost.Instance.SimpleLoadWebProject(webProjectFileOrFolderPath, ReadOnlyMode.ReadOnly);
            using (GenericDisposer disposer = new GenericDisposer(() =>
            {
                webProject.Close(WaitFinishedInfo.None, false);
            }))
            {
                // On this branch the project's stored general title is passed and later returned
                // as ProjectName, instead of the folder name.
                CheckForUpgradeResult mustUpgradeResult = await checkForUpgrade(form, webProjectFileOrFolderPath?.EffectiveDirectory?.FullName ?? string.Empty, force, false, webProject.SettingsGeneral.Title, layoutDownloader, widgetDownloader);

                bool mustUpgrade = mustUpgradeResult.NeedUpgrade;
                bool keepTemporaryProjectOnError = mustUpgradeResult.ErrorTolerantUpgradingForManufacturer;

                return new MustUgradeResult()
                {
                    MustUpgrade = mustUpgrade,
                    KeepTemporaryProjectOnError = keepTemporaryProjectOnError,
                    ConfirmationWasHandled = mustUpgradeResult.ConfirmationWasHandled,
                    ShouldAskConfirm = mustUpgradeResult.ShouldAskConfirm,
                    IsMajorUpgrade = mustUpgradeResult.IsMajorUpgrade,
                    MajorUpgradeFromVersion = mustUpgradeResult.MajorUpgradeFromVersion,
                    NeedLegacyConverter = mustUpgradeResult.NeedLegacyConverter,
                    ProjectName = webProject.SettingsGeneral.Title,
                };
            }
        }

        /// <summary>
        /// Runs the whole interactive upgrade. It returns the HighLevelUpgradeResult together with
        /// the location to open afterwards: after a clean conversion, the project base path the
        /// converter reported; otherwise the original directory, or the directory containing the
        /// given file. Aborts surface as SilentException (wizard closed, user cancel, retry
        /// declined, a reported error) or as MessageBoxException when the project forbids
        /// upgrading.
        /// </summary>
        internal static async Task<Tuple<HighLevelUpgradeResult, ZspFileOrDirectoryInfo>> CheckUpgradeProjectAndDependencies(IWin32Window form, ZspFileOrDirectoryInfo webProjectFileOrFolderPath, bool force, bool silent, BeforeAskDelegate beforeAsk, ILayoutDownloadProcessImplementer layoutDownloader, IWidgetDownloadProcessImplementer widgetDownloader, MustUgradeResult mur, bool forceRealWebProjectBaseFolder = false, bool? isMajorUpgradeOverride = null, MyOverlayFormHolder overlayFormHolder = null, IModalService modal = null)
        {
            HighLevelUpgradeResult result = new HighLevelUpgradeResult();
            WebProject webProject = null;
            ZspFileOrDirectoryInfo resultFileOrFolderPath;

            // The wait cursor stays for the whole method, including the time the wizard is open.
            using (new WaitCursor(form))
            {
                string projectName = webProjectFileOrFolderPath?.EffectiveDirectory?.Name;
                string baseFolder = webProjectFileOrFolderPath?.EffectiveDirectory?.FullName;
                // A file path is reduced to its containing directory for the default result; for
                // example, a file in C:\Proj yields C:\Proj.
                resultFileOrFolderPath = (webProjectFileOrFolderPath?.IsDirectory ?? false)
                    ? webProjectFileOrFolderPath
                    : new ZspFileOrDirectoryInfo(webProjectFileOrFolderPath?.File?.Directory);

                // The finally below closes only the project that is reopened after a clean
                // conversion; webProject stays null on every other path.
                try
                {
                    // The check runs again here instead of reusing mur, so the decision reflects
                    // the disk as it is now; mur only contributes confirmation state and the
                    // project name.
                    CheckForUpgradeResult checkForUpgradeResult = await checkForUpgrade(form, webProjectFileOrFolderPath?.EffectiveDirectory?.FullName ?? string.Empty, force, silent, projectName, layoutDownloader, widgetDownloader);
                    bool mustUpgrade = checkForUpgradeResult.NeedUpgrade;
                    bool majorUpgrade = checkForUpgradeResult.IsMajorUpgrade;
                    int majorUpgradeFromVersion = checkForUpgradeResult.MajorUpgradeFromVersion;
                    bool needLegacyConverter = checkForUpgradeResult.NeedLegacyConverter;
                    // When no upgrade is needed, the method returns at once with a fresh result
                    // and the original directory.
                    if (mustUpgrade)
                    {
                        // Each pass shows the wizard once. The loop repeats only after a
                        // MustHaveInternetConnectionException that the user chose to retry; every
                        // other outcome either breaks out or throws.
                        while (true)
                        {
                            try
                            {
                                // The pauser is held for one wizard pass and is disposed before
                                // the catch handler shows its internet prompt.
                                using (new UICommandRoutingIdlePauser())
                                {
                                    if (beforeAsk != null)
                                    {
                                        await beforeAsk();
                                    }

                                    string progressTitle = Resources.UpgradeProgressText;
                                    string initialProgressText = Resources.UpgradingStatusPreparing;
                                    // A supplied override wins. For example, an override of false
                                    // gives a minor wizard and conversion even if the check
                                    // reported a major one. The rebuild decision further down
                                    // still uses majorUpgrade from the check.
                                    bool majorUpgradeLocal = isMajorUpgradeOverride.GetValueOrDefault(majorUpgrade);
                                    string webProjectBaseFolderPath = webProjectFileOrFolderPath?.EffectiveDirectory?.FullName;

                                    // Any overlay is closed before the wizard opens.
                                    overlayFormHolder?.Close();

                                    // Confirmation is asked when either mur or this check wants
                                    // it, unless mur already handled it. For example,
                                    // mur.ShouldAskConfirm true, the check false and
                                    // ConfirmationWasHandled false give true, while
                                    // ConfirmationWasHandled true always gives false. Cancelling
                                    // is offered only on the non-legacy path, and the legacy path
                                    // shows a fixed processing text instead of the combined
                                    // progress text.
                                    ProjectUpgradeWizardComponentInformation upgradeComponentInfo = new ProjectUpgradeWizardComponentInformation()
                                    {
                                        ShouldAskConfirmation = (mur.ShouldAskConfirm || checkForUpgradeResult.ShouldAskConfirm) && (!mur.ConfirmationWasHandled),
                                        IsMajorUpgrade = majorUpgradeLocal,
                                        CanCancelUpgrade = !needLegacyConverter,
                                        ProjectName = string.IsNullOrWhiteSpace(mur.ProjectName) ? projectName : mur.ProjectName,
                                        ProcessingText = (needLegacyConverter ? "Konvertierung läuft" : appendLogProgress(progressTitle, initialProgressText)),
                                        PerformUpgradeAsync = async (request) =>
                                        {
                                            // Captured once so that the worker, the post-run check
                                            // and the fallback progress object all share the same
                                            // token.
                                            CancellationToken ct = request.CancellationToken;

                                            WebProjectUpgradePerformResult upr = null;

                                            try
                                            {
                                                // Conversion runs on a thread-pool thread. Because
                                                // ct is also passed to Task.Run, a token that is
                                                // already cancelled skips the body, and the await
                                                // throws.
                                                await Task.Run(() =>
                                                {
                                                    MainHost.Instance.ApplyCulture();
                                                    // Only the legacy converter needs the proxy
                                                    // connection to be ensured first.
                                                    if (needLegacyConverter)
                                                    {
                                                        ProxyEnsurer.EnsureProxyConnected("Projekt-Konvertierung", true);
                                                    }

                                                    // Reads the active form's handle so it can be passed
                                                    // as ParentWindowHandle; with no active form,
                                                    // IntPtr.Zero is passed.
                                                    Control intelliForm = AppHost.MainHost.GetIntelligentActiveForm();
                                                    IntPtr formHandle = intelliForm?.Handle ?? IntPtr.Zero;

                                                    // The legacy information is the only one that
                                                    // carries ParentProcessID, ShowUI and a
                                                    // CachingEnvironment. Both variants download the
                                                    // upgrade dynamic module on demand with the wizard's
                                                    // cancellation token.
                                                    if (needLegacyConverter)
                                                    {
                                                        WebProjectUpgradePerformInformation upgradingInformation = new WebProjectUpgradePerformInformation()
                                                        {
                                                            WebProjectBaseFolderPath = webProjectBaseFolderPath,
                                                            QuickLoadWebProjectFunc = (path) => { return MainHost.Instance.SimpleLoadWebProject(path, ReadOnlyMode.OpenForWrite); },
                                                            Force = force,
                                                            ForceRealWebProjectBaseFolder = forceRealWebProjectBaseFolder,
                                                            Progress = request.Progress,
                                                            IsMajorUpgrade = majorUpgradeLocal,
                                                            NeedLegacyConverter = needLegacyConverter,
                                                            KeepTemporaryProjectOnError = request.ErrorTolerantUpgradingForManufacturer,
                                                            IgnoreValidationErrors = request.ErrorTolerantUpgradingForManufacturer,
                                                            MajorUpgradeFromVersion = majorUpgradeFromVersion,
                                                            LayoutDownloader = new LayoutDownloadController(),
                                                            WidgetDownloader = new WidgetDownloadController(),
                                                            BackupEnvironment = MainHost.Instance,
                                                            CachingEnvironment = MainHost.Instance,
                                                            UpgradeModuleDownloader = () => DynamicModulesHelper.CheckAndDownloadModule("upgrade", request.CancellationToken.ToCancelable()),

                                                            ParentProcessID = System.Diagnostics.Process.GetCurrentProcess().Id,
                                                            ParentWindowHandle = formHandle,
                                                            ShowUI = true,

                                                            SkinName = ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin?.InternalNameShort,

                                                            LoggingInfos = LogFileManager.LoggingInfos,
                                                        };

                                                        upr = WebProjectUpgradeController.PerformUpgradeThroughExternalUpgradeProcessInDynamicModule(upgradingInformation);

                                                    }
                                                    else
                                                    {
                                                        // In-process variant: when the wizard supplies no
                                                        // Progress, a cancelable built from ct is used
                                                        // instead. Additional environments and a read-only
                                                        // loader go to the linked new converter runtime.
                                                        WebProjectUpgradePerformInformation upgradingInformation = new WebProjectUpgradePerformInformation()
                                                        {
                                                            WebProjectBaseFolderPath = webProjectBaseFolderPath,
                                                            QuickLoadWebProjectFunc = (path) => { return MainHost.Instance.SimpleLoadWebProject(path, ReadOnlyMode.OpenForWrite); },
                                                            Force = force,
                                                            ForceRealWebProjectBaseFolder = forceRealWebProjectBaseFolder,
                                                            Progress = request.Progress ?? ct.ToCancelable(),
                                                            IsMajorUpgrade = majorUpgradeLocal,
                                                            NeedLegacyConverter = needLegacyConverter,

                                                            MajorUpgradeFromVersion = majorUpgradeFromVersion,
                                                            LayoutDownloader = new LayoutDownloadController(),
                                                            WidgetDownloader = new WidgetDownloadController(),

                                                            IgnoreValidationErrors = request.ErrorTolerantUpgradingForManufacturer,
                                                            KeepTemporaryProjectOnError = request.ErrorTolerantUpgradingForManufacturer,
                                                            UpgradeModuleDownloader = () => DynamicModulesHelper.CheckAndDownloadModule("upgrade", request.CancellationToken.ToCancelable()),

                                                            ParentWindowHandle = formHandle,
                                                            BackupEnvironment = MainHost.Instance,

                                                            SkinName = ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin?.InternalNameShort,

                                                            LoggingInfos = LogFileManager.LoggingInfos,
                                                        };

                                                        upr = RuntimeApp.Upgrading.WebProjectNewUpgradeController.PerformUpgradeWithLinkedNewConverterRuntime(upgradingInformation, new RuntimeApp.Upgrading.WebProjectNewUpgradeControllerAdditionalInformation()
                                                        {
                                                            GlobalFolderEnvironment = MainHost.Instance,
                                                            PhpCheckEnvironment = MainHost.Instance,
                                                            QuickLoadWebProjectReadOnlyFunc = (path) => { return MainHost.Instance.SimpleLoadWebProject(path, ReadOnlyMode.ReadOnly); },
                                                        });
                                                    }
                                                }, ct);

                                                // A cancelled token, or a result flagged as
                                                // Cancelled, is rethrown as
                                                // OperationCanceledException instead of being
                                                // returned as a normal result.
                                                if (ct.IsCancellationRequested || (upr != null && upr.Cancelled))
                                                {
                                                    throw new OperationCanceledException("3472389472389");
                                                }
                                            }
                                            finally
                                            {
                                                // Runs on return and on throw. A null result is
                                                // replaced by an empty one, and blank paths are
                                                // filled from baseFolder, so the returned object
                                                // carries both paths whenever baseFolder is not
                                                // blank.
                                                if (upr == null)
                                                {
                                                    upr = new WebProjectUpgradePerformResult();
                                                }
                                                completeUpgradeProjectPaths(upr, baseFolder);
                                            }

                                            return new ProjectUpgradeWizardComponentPerformResult()
                                            {
                                                UpgradePerformResult = upr
                                            };
                                        }
                                    };

                                    // The Blazored modal service is used when one is supplied;
                                    // otherwise the WinForms-hosted variant of the wizard is
                                    // shown.
                                    ProjectUpgradeWizardComponentResult wizardResult = modal != null
                                        ? await ProjectUpgradeWizardComponentHelper.ShowProjectUpgradeWizardComponent(modal, upgradeComponentInfo)
                                        : await ProjectUpgradeWizardComponentHelper.ShowProjectUpgradeWizardComponentFromWinFormsIntelli(upgradeComponentInfo, "Projekt aktualisieren.");

                                    // A non-OK close, a cancel, or a wizard that never ran the
                                    // upgrade ends the method silently. The finally still runs,
                                    // but webProject is still null at that point.
                                    if (wizardResult.Result != DialogResult.OK || wizardResult.WasCancelled || (!wizardResult.DidRunUpgrade))
                                    {
                                        throw new SilentException();
                                    }

                                    // The wizard's result may be null or carry blank paths, so it
                                    // is normalised the same way as inside PerformUpgradeAsync.
                                    WebProjectUpgradePerformResult upgradePerformResult = wizardResult.UpgradePerformResult ?? new WebProjectUpgradePerformResult();
                                    completeUpgradeProjectPaths(upgradePerformResult, baseFolder);

                                    // A missing internet connection reported by the wizard is
                                    // rethrown with the same Reason, so the catch at the end of
                                    // the loop can offer a retry.
                                    var internetCancelError = wizardResult.Exception as MustHaveInternetConnectionException;
                                    if (internetCancelError != null)
                                    {
                                        throw new MustHaveInternetConnectionException(internetCancelError.Reason);
                                    }
                                    // Any other wizard exception is logged. The manual-conversion
                                    // dialog appears only for a non-cancellation that
                                    // MustUpgradeManually accepts, and the original exception is
                                    // then wrapped in a SilentException.
                                    if (wizardResult.Exception != null)
                                    {
                                        Exception mismatch = wizardResult.Exception;

                                        LogAndTraceHelper.LogError(mismatch, "Exception during upgrading.");
                                        bool userCancel = mismatch.IsOperationCanceledException();
                                        if (!userCancel && mismatch.MustUpgradeManually())
                                        {
                                            showMustUpgradeManuallyDialog(form);
                                        }
                                        throw new SilentException(string.Empty, mismatch);
                                    }

                                    // Only a result with neither an exception nor errors counts as
                                    // a clean conversion whose project is reopened and stored.
                                    if (upgradePerformResult.GetException() == null && (!upgradePerformResult.HasErrors))
                                    {
                                        // Throws InvalidOperationException for a blank path. After
                                        // completeUpgradeProjectPaths, this can happen only if
                                        // baseFolder itself was null or blank.
                                        string webProjectPath = getRequiredUpgradeProjectBasePath(upgradePerformResult);
                                        resultFileOrFolderPath = new ZspFileOrDirectoryInfo(webProjectPath);

                                        // Exceptions is searched separately from GetException. An
                                        // internet exception found there is raised after
                                        // resultFileOrFolderPath has already been updated, and
                                        // before the project is reopened.
                                        var internetCancelErrorFromUpgradeResult = upgradePerformResult.Exceptions?.OfType<MustHaveInternetConnectionException>().FirstOrDefault();
                                        if (internetCancelErrorFromUpgradeResult != null)
                                        {
                                            throw new MustHaveInternetConnectionException(internetCancelErrorFromUpgradeResult.Reason);
                                        }

                                        // fast load
                                        webProject = MainHost.Instance.SimpleLoadWebProject(webProjectPath, ReadOnlyMode.ReadOnly);

                                        // The read-only project just loaded is handed, together
                                        // with its path, to ReopenWebProject before its settings
                                        // are stored.
                                        WebProjectCloseAndOpenController.ReopenWebProject(webProject, webProjectPath);
                                        // When the command line asked for database views, that
                                        // command runs immediately; the processor's dispatch
                                        // lambda invokes each action synchronously on the current
                                        // thread.
                                        if (RuntimeBase.App.ProducerCommandLineInfo.Current.WantCreateDatabaseViews)
                                        {
                                            CommandLineProcessor cp = new CommandLineProcessor((action) =>
                                            {
                                                action();
                                            });
                                            cp.ProcessCommand(CommandLineCommands.CreateDatabaseViews);
                                        }

                                        // The general, output and layout settings are written back
                                        // after the reopen.
                                        webProject.SettingsGeneral.Store();
                                        webProject.SettingsOutput.Store();
                                        webProject.SettingsLayout.Store();

                                        // A missing Preview directory under the base folder forces
                                        // a rebuild, and clearing majorUpgrade there keeps the
                                        // next check from setting the flag again. As a result,
                                        // MustRebuild becomes true when Preview is missing or the
                                        // check reported a major upgrade; this method sets it
                                        // nowhere else.
                                        if (webProject.BaseFolderPath.SafeGetDirectories("Preview").Length == 0)
                                        {
                                            result.MustRebuild = true;
                                            majorUpgrade = false;
                                        }
                                        if (majorUpgrade)
                                        {
                                            result.MustRebuild = true;
                                        }
                                    }

                                    // A result with end-user content raises its exception, if it
                                    // has one, as a SilentException, optionally after the
                                    // manual-conversion dialog. Content without an exception falls
                                    // through to the next check.
                                    if (upgradePerformResult.AnythingToShowToEndUser)
                                    {
                                        Exception mismatch = upgradePerformResult.GetException();
                                        if (mismatch.MustUpgradeManually())
                                        {
                                            showMustUpgradeManuallyDialog(form);
                                        }
                                        if (mismatch != null)
                                        {
                                            throw new SilentException(string.Empty, mismatch);
                                        }
                                    }

                                    // The success bar appears when there is nothing to show or
                                    // only infos. Other content without an exception still reaches
                                    // the break below, but shows no message.
                                    if ((!upgradePerformResult.AnythingToShowToEndUser) || upgradePerformResult.HasEndUserInfosOnly())
                                    {
                                        // Success message if required
                                        MainApplicationContext ac = MainHost.Instance.ApplicationContext;
                                        // Without an application context or a main window, the
                                        // loop ends here without a success message; break leaves
                                        // the while loop directly and disposes the pauser.
                                        if (ac == null) { break; }

                                        MainShellForm mainForm = ac.MainForm;
                                        if (mainForm == null) { break; }

                                        mainForm.ShowNotifyBar(new NotifyBarShowInfo()
                                        {
                                            CssInfo = NotifyBarKnownCssInfos.Success,
                                            Text = Resources.ProjectSuccessfullyUpgraded,
                                            ShowCloseButton = true,
                                            UniqueID = "ProjectSuccessfullyUpgraded",
                                            HideSimilarBefore = true,
                                        });
                                    }
                                } // using
                                // Reached after every pass that did not throw, and ends the retry
                                // loop.
                                break;
                            }
                            catch (MustHaveInternetConnectionException)
                            {
                                // form as Form gives null for an IWin32Window that is not a Form.
                                // In that case no prompt is shown, retry is false and the method
                                // aborts silently.
                                bool retry = checkAskConnectToInternet(form as Form, overlayFormHolder);
                                if (!retry) { throw new SilentException(); }

                                // The next connectivity check is forced to run anew. The loop then
                                // reruns beforeAsk and shows the wizard again.
                                InternetConnectionChecker.EnsureNextCheckForced();
                            } // try
                        } // while
                    }
                }
                finally
                {
                    // Closes with WaitFinishedInfo.All, whereas MustUpgrade closes its project
                    // with WaitFinishedInfo.None.
                    webProject?.Close(WaitFinishedInfo.All, false);
                }
            }

            // Only the returned tuple carries the new location, since the parameter is not passed
            // by ref.
            webProjectFileOrFolderPath = resultFileOrFolderPath;

            return new Tuple<HighLevelUpgradeResult, ZspFileOrDirectoryInfo>(result, webProjectFileOrFolderPath);
        }

        /// <summary>
        /// Fills each blank path from the fallback independently. For example, ProjectBasePath
        /// empty, OriginalSourceProjectBasePath D:\Old and fallback D:\Web give ProjectBasePath
        /// D:\Web and keep D:\Old. Whitespace-only values count as blank, and a null result throws
        /// NullReferenceException.
        /// </summary>
        private static void completeUpgradeProjectPaths(WebProjectUpgradePerformResult result, string fallbackProjectBasePath)
        {
            if (string.IsNullOrWhiteSpace(result.ProjectBasePath))
            {
                result.ProjectBasePath = fallbackProjectBasePath;
            }

            if (string.IsNullOrWhiteSpace(result.OriginalSourceProjectBasePath))
            {
                result.OriginalSourceProjectBasePath = fallbackProjectBasePath;
            }
        }

        /// <summary>
        /// Rejects a null, empty or whitespace ProjectBasePath. The resulting
        /// InvalidOperationException is not caught by the retry loop, so it propagates out of
        /// CheckUpgradeProjectAndDependencies as is.
        /// </summary>
        private static string getRequiredUpgradeProjectBasePath(WebProjectUpgradePerformResult result)
        {
            if (string.IsNullOrWhiteSpace(result.ProjectBasePath))
            {
                throw new InvalidOperationException("Der Projektpfad ist nach der Konvertierung leer.");
            }

            return result.ProjectBasePath;
        }

        /// <summary>
        /// Asks on the form's UI thread whether to retry without internet, and returns true only
        /// for Retry. The call blocks until the dialog closes. With a null form nothing is shown,
        /// the result keeps its initial false, and the caller aborts.
        /// </summary>
        private static bool checkAskConnectToInternet(Control form, MyOverlayFormHolder overlayFormHolder)
        {
            bool result = false;

            var control = form as Control;
            // The overlay is closed inside the UI-thread call, right before the message box opens.
            control?.InvokeBlockingOnUiThread(() =>
            {
                overlayFormHolder?.Close();

                DialogResult res = MainHost.Instance.MessageBoxShow(new MessageBoxComponentInformation()
                {
                    Owner = form,
                    Text = "Sie sind nicht mit dem Internet verbunden.",
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.RetryCancel,
                    Icon = MessageBoxIcon.Warning,
                }.SetButtonText(DialogResult.Retry, Resources.SR_Retry).SetButtonText(DialogResult.Cancel, Resources.SR_Cancel));

                result = res == DialogResult.Retry;
            });

            return result;
        }

        /// <summary>
        /// Trims both texts and joins them with a blank line between. For example, " Upgrading "
        /// and "Preparing " give "Upgrading", two newlines, then "Preparing". A null argument
        /// throws NullReferenceException at Trim.
        /// </summary>
        private static string appendLogProgress(string initialText, string add)
        {
            return $"{initialText.Trim()}{Environment.NewLine}{Environment.NewLine}{add.Trim()}";
        }

        /// <summary>
        /// Summary of one upgrade check that checkForUpgrade fills and that both entry methods
        /// translate into their own result types.
        /// </summary>
        private sealed class CheckForUpgradeResult
        {
            public bool NeedUpgrade { get; set; }
            public bool IsMajorUpgrade { get; set; }
            public int MajorUpgradeFromVersion { get; set; }
            public bool ErrorTolerantUpgradingForManufacturer { get; set; }
            public bool NeedLegacyConverter { get; set; }
            public bool ShouldAskConfirm { get; set; }
            public bool ConfirmationWasHandled { get; set; }
        }

        /// <summary>
        /// Warns that the project must be converted by hand. Cancel, relabelled as the close
        /// button, is the default. Only OK runs the "convert-project-manually" online command.
        /// </summary>
        private static void showMustUpgradeManuallyDialog(IWin32Window form)
        {
            DialogResult dr = MainHost.Instance.MessageBoxShow(new MessageBoxComponentInformation()
            {
                Owner = form,
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Text = "Das Projekt verwendet ein individuelles Layout und kann deshalb nicht automatisch konvertiert werden.",
                Icon = MessageBoxIcon.Warning,
                Buttons = MessageBoxButtons.OKCancel,
                DefaultButton = MessageBoxDefaultButton.Button2
            }.SetButtonText(DialogResult.OK, "Mehr Informationen anzeigen").SetButtonText(DialogResult.Cancel, "SCHLIESSEN"));

            if (dr == DialogResult.OK)
            {
                MainHost.Instance.ExecuteOnlineCommand("convert-project-manually", null);
            }
        }

        /// <summary>
        /// Runs synchronously and returns an already completed task. NeedLegacyConverter and
        /// ShouldAskConfirm are copied whatever the outcome, and ConfirmationWasHandled and
        /// ErrorTolerantUpgradingForManufacturer keep their false defaults.
        /// </summary>
        private static Task<CheckForUpgradeResult> checkForUpgrade(IWin32Window form, string webProjectBaseFolderPath, bool force, bool silent, string title, ILayoutDownloadProcessImplementer layoutDownloader, IWidgetDownloadProcessImplementer widgetDownloader)
        {
            CheckForUpgradeResult result = new CheckForUpgradeResult()
            {
                IsMajorUpgrade = false,
                MajorUpgradeFromVersion = 0,
                ErrorTolerantUpgradingForManufacturer = false,
            };

            // The given layout and widget downloaders are forwarded, while a new
            // DynamicModuleDownloadController is created on each call.
            WebProjectUpgradeCheckResult wres = WebProjectUpgradeController.CheckUpdate(new WebProjectUpgradeCheckInformation()
            {
                WebProjectBaseFolderPath = webProjectBaseFolderPath,
                Force = force,
                LayoutDownloader = layoutDownloader,
                WidgetDownloader = widgetDownloader,
                DynamicModuleDownloader = new DynamicModuleDownloadController(),

                GetOnlineCommandUrl = (url) =>  { return RuntimeAppBaseHost.GetOnlineCommandUrl(url); },
            });

            result.NeedLegacyConverter = wres.NeedLegacyConverter;
            result.ShouldAskConfirm = wres.ShouldAskConfirm;

            // Example: NeedUpgrade, AllowUpgrade and IsMajorVersionUpgrade with
            // MajorUpgradeFromVersion 5 give NeedUpgrade true, IsMajorUpgrade true and 5. Without
            // IsMajorVersionUpgrade, the result stays minor with version 0.
            if (wres.NeedUpgrade)
            {
                if (wres.AllowUpgrade)
                {
                    if (wres.IsMajorVersionUpgrade)
                    {
                        result.IsMajorUpgrade = true;
                        result.MajorUpgradeFromVersion = wres.MajorUpgradeFromVersion;
                    }
                }
                else
                {
                    // A needed upgrade that is not allowed stops both entry methods with this
                    // exception before any wizard is shown.
                    throw new MessageBoxException(Resources.ProjectDoesNotAllowUpgrade, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

                result.NeedUpgrade = true;
                return Task.FromResult(result);
            }

            // No upgrade needed: the major fields keep the defaults set above.
            result.NeedUpgrade = false;
            return Task.FromResult(result);
        }
    }
}
