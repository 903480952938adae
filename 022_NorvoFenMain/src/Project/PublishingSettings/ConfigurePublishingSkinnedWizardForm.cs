/*
 * Runs a multi-page wizard that sets up the project's publishing server. On load it takes the
 * stored server settings and opens either the protocol chooser or the entry page for the stored
 * protocol. Next and Previous then move between protocol-specific detail pages, a connection test
 * page, and an error or success page. Each page content implementing IWspWizardPageContent is
 * initialized once and edits the same _currentConfiguredWebPublishingServer, with this form as its
 * WWW address holder. The SelectedPageChanging handler validates and writes back the page being
 * left, but only while _validationEnabled is set. Settings reach the project only through
 * storeObjectAndExit, called from the success page's button or from "store anyway" on the error
 * page.
 */
using DevExpress.XtraTab;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.Common;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ErrorHandling;
using NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Publishing.ProducerHosting;
using NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Rendering.FileOperations;
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.UrlRewriting.Rendering;
using NorvoFen.RuntimeGui.MiscControls;

namespace NorvoFen.Main.Project.PublishingSettings
{
    public partial class ConfigurePublishingSkinnedWizardForm : DevExpressXtraFormBase, IWwwAddressHolder
    {
        /// <summary>
        /// The page that was left when the test page was entered, recorded in the
        /// SelectedPageChanging handler; Previous on the error page returns here so the user can
        /// correct the input and test again.
        /// </summary>
        private XtraTabPage _cameFromToTest;
        /// <summary>
        /// The server object every page reads and writes. It is the clone made at load, or a new
        /// FTP server when none was stored. storeObjectAndExit assigns this same reference to the
        /// project.
        /// </summary>
        private WebPublishingServer _currentConfiguredWebPublishingServer;
        /// <summary>
        /// Result of Clone on the stored server, taken at load, or null when the project had none.
        /// The protocol chooser is handed this object each time it is entered, not the object being
        /// edited.
        /// </summary>
        private WebPublishingServer _initialWebPublishingServer;
        /// <summary>
        /// True when no server was stored, or when the stored protocol is ZpHosting and the
        /// persisted manual-choice flag is false. It selects the start page at load and the
        /// Previous target of the three kinds of entry page.
        /// </summary>
        private bool _isOnlyTordaLorConfigured;
        /// <summary>
        /// Page contents already initialized; checkInitializePage consults it so each content is
        /// initialized only once per form instance, however often its page is revisited.
        /// </summary>
        private readonly List<IWspWizardPageContent> _initializedPages = new List<IWspWizardPageContent>();
        /// <summary>
        /// Set by Next and cleared by Previous and by the footer link, so only forward moves
        /// validate and write back the page being left.
        /// </summary>
        private bool _validationEnabled;
        /// <summary>
        /// Stays null in design mode because it is created only in the constructor's runtime
        /// branch, hence the null-conditional call where its text is changed.
        /// </summary>
        private readonly WizardSuccessUserControlSimple _successControl;

        public ConfigurePublishingSkinnedWizardForm()
        {
            InitializeComponent();

            if (!DesignModeHelper.IsDesignMode)
            {
                // The designer leaves the success page empty; its content is built here at runtime
                // with the initial success text.
                _successControl = WizardSuccessUserControlSimple.PutInto(wizardPageSuccess, "Erfolgreich konfiguriert");
                _successControl.LinkClicked += (sender, args) =>
                {
                    // Clicking the link in the success text passes the test page's capability
                    // result to HandleResult, with this form as owner.
                    HighLevelWebServerCapabilitiesTester.HandleResult(wspConnectionTestPage.CapabilitiesResult, this);
                };
            }
        }

        /// <summary>
        /// Read from the host on every access, not cached, so every use sees the host's current
        /// project.
        /// </summary>
        private static WebProject webProject
        {
            get { return MainHost.Instance.Project; }
        }

        /// <summary>
        /// Persisted in the project's dynamic settings under the given key and read through
        /// ConvertHelper.ToBoolean. It is written only in storeObjectAndExit, from the chooser's
        /// DidManuallyChangeProtocol.
        /// </summary>
        private static bool didManuallyChooseProtocolBefore
        {
            get { return ConvertHelper.ToBoolean(webProject.SettingsDynamic["didManuallyChoosePublishProtocol"]); }
            set { webProject.SettingsDynamic["didManuallyChoosePublishProtocol"] = value; }
        }

        /// <summary>
        /// Überprüft, ob die Seite zum Auswählen des FTP-Ordners angezeigt werden soll,
        /// oder ob sie übersprungen werden soll.
        /// </summary>
        public void CheckShowFtpFolderChooser()
        {
            // Delegates to the FTP detail page, which decides whether its folder chooser is shown.
            wspConnectionDetailsFTPPage.CheckShowFtpFolderChooser();
        }

        /// <summary>
        /// Holds the WWW address while the wizard runs. Pages receive this form as their holder,
        /// and storeObjectAndExit writes the value back to SettingsGeneral.
        /// </summary>
        string IWwwAddressHolder.WwwAddress { get; set; }

        /// <summary>
        /// Called from the Load handler before FillItemToControls, so it chooses the start page
        /// before any page content has been filled.
        /// </summary>
        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();

            // Adds the footer link that jumps back to the protocol chooser. Validation is switched
            // off first so leaving a half-filled page is not blocked.
            PublishProtocolSelectorFooterControlDisplayHelper.CheckAddRemoveSelectorLinkInFooterPanel(
                myWizardFooterPanelControl1, () =>
                {
                    _validationEnabled = false;
                    wizardControl.SelectedTabPage = wizardPageChooseProtocol;
                });
             // The link starts hidden; DoUpdateUI shows it only on protocol entry pages.
             PublishProtocolSelectorFooterControlDisplayHelper.SetVisibility(myWizardFooterPanelControl1, false);
            // Editing works on the object returned by Clone; the project's PublishingServer is
            // replaced only in storeObjectAndExit, so cancelling the wizard leaves the project's
            // setting unchanged.
            _initialWebPublishingServer = webProject.SettingsPublishing.PublishingServer?.Clone(webProject);
            // Both fields refer to the same object at this point. They diverge only when a new
            // server is created below for a project that had none.
            _currentConfiguredWebPublishingServer = _initialWebPublishingServer;
            // Example: nothing stored gives true; stored ZpHosting with the manual flag false
            // gives true; stored Ftp gives false whatever the flag.
            _isOnlyTordaLorConfigured =
                _currentConfiguredWebPublishingServer == null ||
                (_currentConfiguredWebPublishingServer.WebPublishingProtocol == WebPublishingProtocolType.ZpHosting &&
                 !didManuallyChooseProtocolBefore);
            // With no stored server a new FTP server is created, so later code can assume a
            // non-null current server.
            if (_currentConfiguredWebPublishingServer == null)
            {
                _currentConfiguredWebPublishingServer = new WebPublishingServer(webProject)
                                                            {
                                                                WebPublishingProtocol =
                                                                    WebPublishingProtocolType.Ftp
                                                            };
            }

            ((IWwwAddressHolder) this).WwwAddress = webProject.SettingsGeneral.WwwAddress;

            // First-time path. Example: stored ZpHosting, no manual choice and the dialog never
            // shown successfully: the protocol is reset to Ftp, the address is cleared and the
            // chooser opens. Otherwise a stored Sftp server opens directly on FTP1, retitled
            // "SFTP".
            if (_isOnlyTordaLorConfigured && !webProject.SettingsPublishing.DidEverShowPublishDialogSuccessfully)
            {
                _currentConfiguredWebPublishingServer.WebPublishingProtocol = WebPublishingProtocolType.Ftp;
                ((IWwwAddressHolder) this).WwwAddress = null;

                wizardControl.SelectedTabPage = wizardPageChooseProtocol;
            } else
            {
                wizardControl.SelectedTabPage = getEntryConfigurationPageForProtocol(
                    _currentConfiguredWebPublishingServer.WebPublishingProtocol);
            }
            // The chooser gets the initial server, which can be null when nothing was stored.
            wspProtocolChooserDetailPageControl.CurrentWebPublishingServer = _initialWebPublishingServer;
        }

        /// <summary>
        /// Maps a protocol to its first page. Ftp, FtpSSL and Sftp share the three FTP pages, so
        /// this call also retitles those pages as a side effect. Unknown values throw
        /// ArgumentOutOfRangeException.
        /// </summary>
        private XtraTabPage getEntryConfigurationPageForProtocol(WebPublishingProtocolType protocol)
        {
            switch (protocol)
            {
            case WebPublishingProtocolType.Ftp:
                wizardPageConfigurationFTP1.Text = "FTP";
                wizardPageConfigurationFTP2.Text = "FTP, erweitert";
                wizardPageConfigurationFTP3.Text = "FTP, erweitert";
                return wizardPageConfigurationFTP1;
            case WebPublishingProtocolType.FtpSSL:
                wizardPageConfigurationFTP1.Text = "FTP mit SSL";
                wizardPageConfigurationFTP2.Text = "FTP mit SSL, erweitert";
                wizardPageConfigurationFTP3.Text = "FTP mit SSL, erweitert";
                return wizardPageConfigurationFTP1;
            case WebPublishingProtocolType.Sftp:
                wizardPageConfigurationFTP1.Text = "SFTP";
                wizardPageConfigurationFTP2.Text = "SFTP, erweitert";
                wizardPageConfigurationFTP3.Text = "SFTP, erweitert";
                return wizardPageConfigurationFTP1;
            case WebPublishingProtocolType.FileCopy:
                return wizardPageConfigurationFileCopy;
            case WebPublishingProtocolType.ZpHosting:
                return wizardPageConfigurationZPHosting;
            default:
                throw new ArgumentOutOfRangeException("protocol", protocol, "Unbekanntes Protokoll.");
            }

     }

        /// <summary>
        /// Recomputes the wizard buttons and the footer link for one page. When UserState carries a
        /// page, as from the changing handler, the buttons match the page about to be entered
        /// rather than the one still selected.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            var informationLocal = (UpdateUIInformation) information;

            // Skips all work while CanDoUpdateUI reports false for the form's UI update
            // controller.
            if (!informationLocal.CanDoUpdateUI(UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);

            bool showPublishProtocolChooserPageButton = false;

            // Buttons are reset first, so each branch below sets only what differs from the
            // defaults.
            wizardControl.ResetButtons();

            // The header's visibility follows the currently selected page, even when UserState
            // names another page.
            wizardTopPanel.Visible = wizardControl.SelectedTabPage.WantShowTopWizardPanel();

            XtraTabPage tabPage = informationLocal.UserState as XtraTabPage ?? wizardControl.SelectedTabPage;

            // The chooser is the first step, so there is no Previous.
            if(tabPage == wizardPageChooseProtocol)
            {
                wizardControl.PreviousButton.Visible = false;
                wizardControl.NextButton.Enabled = true;
            }
            else if(tabPage == wizardPageConfigurationFTP1)
            {
                // Entry pages of each protocol show the footer link back to the chooser; deeper
                // advanced pages do not.
                showPublishProtocolChooserPageButton = true;
                wizardControl.PreviousButton.Visible = true;
                wizardControl.NextButton.Enabled = true;
            }
            else if (tabPage == wizardPageConfigurationFTP2)
            {                
                wizardControl.PreviousButton.Enabled = true;
                wizardControl.NextButton.Enabled = true;
            }
            else if (tabPage == wizardPageConfigurationFTP3)
            {
                wizardControl.PreviousButton.Enabled = true;
                wizardControl.NextButton.Enabled = true;
            }
            else if (tabPage == wizardPageConfigurationSFTP1)
            {
                showPublishProtocolChooserPageButton = true;
                wizardControl.PreviousButton.Enabled = true;
                wizardControl.NextButton.Enabled = true;
            }
            else if (tabPage == wizardPageConfigurationSFTP2)
            {
                wizardControl.PreviousButton.Enabled = true;
                wizardControl.NextButton.Enabled = true;
            }
            else if (tabPage == wizardPageConfigurationFileCopy)
            {
                showPublishProtocolChooserPageButton = true;
                wizardControl.PreviousButton.Visible = true;
            }
            else if (tabPage == wizardPageConfigurationZPHosting)
            {
                showPublishProtocolChooserPageButton = true;
                wizardControl.PreviousButton.Visible = true;
            }
            else if (tabPage == wizardPageConfigurationTest)
            {
                // During the test both navigation buttons are hidden; only Cancel remains, and on
                // this page it asks for confirmation.
                wizardControl.PreviousButton.Visible = false;
                wizardControl.NextButton.Visible = false;
            }
            else if (tabPage == wizardPageError)
            {
                wizardControl.PreviousButton.Enabled = true;
                wizardControl.NextButton.Enabled = false;
            }
            else if (tabPage == wizardPageSuccess)
            {
                // On success the cancel button becomes Close, and clicking it saves through
                // wizardControl_CancelButtonClick.
                wizardControl.PreviousButton.Visible = false;
                wizardControl.NextButton.Visible = false;
                wizardControl.CancelButton.Text = Resources.Close;
            }
            else
            {
                // A page not handled above throws, so each new wizard page needs its own branch
                // here.
                throw new ZpMainException();
            }

            // Visible only when the branch above set the flag, that is on the entry pages of FTP1,
            // SFTP1, file copy and hosting.
            PublishProtocolSelectorFooterControlDisplayHelper.SetVisibility(myWizardFooterPanelControl1, showPublishProtocolChooserPageButton);

        }

        /// <summary>
        /// Commits the wizard in a fixed order: server, WWW address and manual-choice flag first,
        /// then marking for rebuild, then storing copy jobs and settings, then an asynchronous
        /// hosting fetch, then closing with OK.
        /// </summary>
        private void storeObjectAndExit()
        {
            webProject.SettingsPublishing.PublishingServer = _currentConfiguredWebPublishingServer;

            webProject.SettingsGeneral.WwwAddress = ((IWwwAddressHolder)this).WwwAddress;

            // Persisting this flag lets a stored ZpHosting server that was picked by hand make
            // _isOnlyTordaLorConfigured false on the next run.
            didManuallyChooseProtocolBefore = wspProtocolChooserDetailPageControl.DidManuallyChangeProtocol;

            //Rebuild
            new UrlRewritingRenderingGenerator(webProject, null, null, null).LatestBuildDate = DateTime.MinValue;
            // The build date is reset to DateTime.MinValue and all pages and resources are marked
            // dirty, so the next render regenerates everything for the new target.
            webProject.DependencyManager.SetAllPagesDirty(
                reason: "Veröffentlichungs-Konfigurations-Assistent wurde erfolgreich abgeschlossen.",
                mode:
                PageSetDirtyMode.UpdateAllPages | PageSetDirtyMode.UpdateAllResources | PageSetDirtyMode.ResetAllPages);

            // Copy-all jobs are generated and each one is stored, so the complete site is queued
            // for transfer to the new server.
            var renderFileOperationManager = new RenderFileOperationManager(MainHost.Instance, webProject,
                                                                            StoreInformation.All);
            renderFileOperationManager.GenerateTodoJobCopyAll().ForEach(j =>
                {
                    j.Store();
                });

            webProject.SettingsGeneral.Store();
            webProject.SettingsPublishing.Store();
             
            // Starts a threaded fetch using the desired subdomain; the null-conditional on
            // PublishingServer yields an empty string when no server is set.
            new ProducerHostingServerInformationFetcher(webProject).FetchAsynchronously(AsynchronousMode.Threaded, webProject.SettingsPublishing.PublishingServer?.ProducerHostingSettings.DesiredSubdomain ?? string.Empty);

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Treats the first child control as the page content and refreshes it. Pages whose first
        /// child does not implement IWspWizardPageContent are ignored.
        /// </summary>
        private static void checkUpdatePage(Control wizardPage)
        {
            var wsPage = wizardPage.Controls[0] as IWspWizardPageContent;
            if (wsPage != null)
            {
                wsPage.PerformUpdateUI(null);
            }
        }

        /// <summary>
        /// A move counts as forward when the previous page's TabIndex is lower than the target
        /// page's TabIndex; only then may the previous content veto it through OnWantNext. Backward
        /// moves, first selections and contents without the interface always pass.
        /// </summary>
        private static bool checkCanNext(TabPageChangedEventArgs args)
        {
            if (args.PrevPage != null && args.PrevPage.TabIndex < args.Page.TabIndex)
            {
                var wsPage = args.PrevPage.Controls[0] as IWspWizardPageContent;
                return wsPage == null || wsPage.OnWantNext();
            }
            return true;
        }

        /// <summary>
        /// On its first visit a page's content gets the shared server and this form as address
        /// holder before Initialize runs, followed by one UI refresh. Later visits skip all of this
        /// because of _initializedPages.
        /// </summary>
        private void checkInitializePage(Control wizardPage)
        {
            var wsPage = wizardPage.Controls[0] as IWspWizardPageContent;
            if (wsPage != null && !_initializedPages.Contains(wsPage))
            {
                _initializedPages.Add(wsPage);

                wsPage.PublishingServer = _currentConfiguredWebPublishingServer;
                wsPage.WwwAddressHolder = this;
                wsPage.Initialize();
                wsPage.PerformUpdateUI(null);


            }
        }

        /// <summary>
        /// Exceptions are caught here and passed to NotifyAboutException because this is an async
        /// void event handler. Initial lists come before filling the controls because
        /// InitiallyFillLists selects the start page.
        /// </summary>
        private async void ConfigurePublishingWizardForm_Load(object sender, EventArgs e)
        {
            try
            {
                CenterToParent();

                await InitiallyFillLists();

                await FillItemToControls();

                PerformUpdateUI();
            }
            catch (Exception exception)
            {
                MainHost.Instance.NotifyAboutException(exception);
            }
        }

        /// <summary>
        /// A user close while the test is still running is cancelled and DialogResult is reset so
        /// the form stays open. A close from any other source during the test stops the background
        /// worker instead.
        /// </summary>
        private void ConfigurePublishingWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing && wizardControl.SelectedTabPage == wizardPageConfigurationTest && wspConnectionTestPage.IsWorking)
            {
                e.Cancel = true;
                DialogResult = DialogResult.None;
                return;
            }

            if (wizardControl.SelectedTabPage == wizardPageConfigurationTest && wspConnectionTestPage.IsWorking)
            {
                wspConnectionTestPage.CheckStopCreateBackupBackgroundWorker();
            }
        }

        /// <summary>
        /// Passed to the test page as a callback. It marks the project as never published, records
        /// that the dialog was shown successfully, which disables the first-time path at the next
        /// load, and flags a full rebuild.
        /// </summary>
        private static void markAsRebuild()
        {
            var webProject = MainHost.Instance.Project;
            webProject.MarkAsNeverPublished();
            webProject.SettingsPublishing.DidEverShowPublishDialogSuccessfully = true;
            RebuildHelper.SetWebProjectRebuildAll(webProject, StoreInformation.All);
        }

        /// <summary>
        /// On the test page Cancel needs a Yes (default No); No resets DialogResult to None to keep
        /// the form open, and Yes stops the running worker. On the success page Cancel is the Close
        /// button and saves everything.
        /// </summary>
        private void wizardControl_CancelButtonClick(object sender, EventArgs e)
        {
            if (wizardControl.SelectedTabPage == wizardPageConfigurationTest)
            {
                if (MainHost.Instance.MessageBoxShow(this,
                                                     Resources.ConfirmCancel,
                                                     RuntimeBaseConfiguration.ApplicationTitle,
                                                     MessageBoxButtons.YesNo,
                                                     MessageBoxIcon.Question,
                                                     MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    wspConnectionTestPage.CheckStopCreateBackupBackgroundWorker();
                }
                else
                {
                    DialogResult = DialogResult.None;
                }
                return;
            }
            if (wizardControl.SelectedTabPage == wizardPageSuccess)
            {
                storeObjectAndExit(); 
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        /// <summary>
        /// Forwards the chooser's current selection, which can differ from the protocol of the
        /// server being edited until Next is pressed on the chooser.
        /// </summary>
        public WebPublishingProtocolType SelectedPublishingProtocol => wspProtocolChooserDetailPageControl.SelectedPublishingProtocol;

        /// <summary>
        /// Enables validation and then selects the next page. Setting SelectedTabPage fires the
        /// changing handler, which validates and may cancel the move, and then the changed handler.
        /// </summary>
        private void wizardControl_NextButtonClick(object sender, EventArgs e)
        {
            _validationEnabled = true;
            XtraTabPage selectedTabPage = wizardControl.SelectedTabPage;
            if (selectedTabPage == wizardPageChooseProtocol)
            {
                // Retitles and selects the entry page for the chosen protocol and copies that
                // protocol into the edited server.
                var page = getEntryConfigurationPageForProtocol(wspProtocolChooserDetailPageControl.SelectedPublishingProtocol);
                if (_currentConfiguredWebPublishingServer != null)
                {
                    _currentConfiguredWebPublishingServer.WebPublishingProtocol = 
                        wspProtocolChooserDetailPageControl.SelectedPublishingProtocol;
                }
                wizardControl.SelectedTabPage = page;
            }
            else if (selectedTabPage == wizardPageConfigurationFTP1)
            {
                // Route example: Ftp runs FTP1, FTP2, Test; FtpSSL runs FTP1, FTP2, FTP3, Test;
                // Sftp runs FTP1, SFTP1, SFTP2, Test. Without advanced options each goes from FTP1
                // straight to the test.
                if (wspConnectionDetailsFTPPage.ConfigureAdvancedOptions)
                {
                    // FTP1 serves only the three FTP-family protocols, so any other selection
                    // throws.
                    wizardControl.SelectedTabPage =
                        wspProtocolChooserDetailPageControl.SelectedPublishingProtocol == WebPublishingProtocolType.Ftp
                            ? wizardPageConfigurationFTP2
                            : wspProtocolChooserDetailPageControl.SelectedPublishingProtocol ==
                                WebPublishingProtocolType.FtpSSL
                                ? wizardPageConfigurationFTP2
                                : wspProtocolChooserDetailPageControl.SelectedPublishingProtocol ==
                                  WebPublishingProtocolType.Sftp
                                    ? wizardPageConfigurationSFTP1
                                    : throw new ArgumentOutOfRangeException();
                }
                else
                {
                    wizardControl.SelectedTabPage =
                        wspProtocolChooserDetailPageControl.SelectedPublishingProtocol == WebPublishingProtocolType.Ftp
                            ? wizardPageConfigurationTest
                            : wspProtocolChooserDetailPageControl.SelectedPublishingProtocol ==
                                WebPublishingProtocolType.FtpSSL
                                ? wizardPageConfigurationTest
                                : wspProtocolChooserDetailPageControl.SelectedPublishingProtocol ==
                                  WebPublishingProtocolType.Sftp
                                    ? wizardPageConfigurationTest
                                    : throw new ArgumentOutOfRangeException();
                }
            }
            else if (selectedTabPage == wizardPageConfigurationFTP2)  //advanced
            {
                // Plain FTP ends its advanced pages here, while FTP with SSL has a second advanced
                // page.
                wizardControl.SelectedTabPage = wspProtocolChooserDetailPageControl.SelectedPublishingProtocol ==
                                                WebPublishingProtocolType.Ftp
                                                    ? wizardPageConfigurationTest
                                                    : wspProtocolChooserDetailPageControl.SelectedPublishingProtocol ==
                                                        WebPublishingProtocolType.FtpSSL
                                                            ? wizardPageConfigurationFTP3
                                                            : throw new ArgumentOutOfRangeException();
            }
            else if (selectedTabPage == wizardPageConfigurationFTP3)
            {
                wizardControl.SelectedTabPage = wspProtocolChooserDetailPageControl.SelectedPublishingProtocol ==
                                                WebPublishingProtocolType.FtpSSL
                                                    ? wizardPageConfigurationTest
                                                    : throw new ArgumentOutOfRangeException();
            }
            else if (selectedTabPage == wizardPageConfigurationSFTP1)  //Advanced
            {
                wizardControl.SelectedTabPage = wspProtocolChooserDetailPageControl.SelectedPublishingProtocol ==
                                                WebPublishingProtocolType.Sftp
                                                    ? wizardPageConfigurationSFTP2
                                                    : throw new ArgumentOutOfRangeException();
            } else if (selectedTabPage == wizardPageConfigurationSFTP2)
            {
                wizardControl.SelectedTabPage = wspProtocolChooserDetailPageControl.SelectedPublishingProtocol ==
                                                WebPublishingProtocolType.Sftp
                                                    ? wizardPageConfigurationTest
                                                    : throw new ArgumentOutOfRangeException();
            } else if (selectedTabPage == wizardPageConfigurationFileCopy)
            {
                // File copy and hosting each have a single detail page, so Next goes straight to
                // the test.
                wizardControl.SelectedTabPage = wizardPageConfigurationTest;
            }
            else if (selectedTabPage == wizardPageConfigurationZPHosting)
            {
                wizardControl.SelectedTabPage = wizardPageConfigurationTest;
            }
            else if (selectedTabPage == wizardPageConfigurationTest)
            {
                // These pages have Next hidden or disabled in DoUpdateUI, so reaching Next from
                // them throws.
                throw new ZpMainException();
            }
            else if (selectedTabPage == wizardPageError)
            {
                throw new ZpMainException();
            }
            else if (selectedTabPage == wizardPageSuccess)
            {
                throw new ZpMainException();
            }
            else
            {
                throw new ZpMainException();
            }

            // Refreshes buttons for the page now selected, or for the unchanged page when the move
            // was cancelled.
            PerformUpdateUI();
        }

        /// <summary>
        /// Validation is switched off first, so going back never blocks on invalid input; the page
        /// being left is not written to the server either, since that happens only after
        /// validation.
        /// </summary>
        private void wizardControl_PreviousButtonClick(object sender, EventArgs e)
        {
            _validationEnabled = false;
            XtraTabPage selectedTabPage = wizardControl.SelectedTabPage;
            if (selectedTabPage == wizardPageChooseProtocol)
            {
                throw new ZpMainException();
            }
            else if (selectedTabPage == wizardPageConfigurationFTP1)
            {
                // Target is wizardPageConfigurationFTP1 when _isOnlyTordaLorConfigured is set,
                // otherwise the protocol chooser.
                wizardControl.SelectedTabPage = _isOnlyTordaLorConfigured ? wizardPageConfigurationFTP1 : wizardPageChooseProtocol;
            }
            else if (selectedTabPage == wizardPageConfigurationFTP2)
            {
                wizardControl.SelectedTabPage = wizardPageConfigurationFTP1;
            }
            else if (selectedTabPage == wizardPageConfigurationFTP3)
            {
                wizardControl.SelectedTabPage = wizardPageConfigurationFTP2;
            }
            else if (selectedTabPage == wizardPageConfigurationSFTP1)
            {
                // SFTP shares FTP1 as its entry page, so its first advanced page steps back there.
                wizardControl.SelectedTabPage = wizardPageConfigurationFTP1;
            }
            else if (selectedTabPage == wizardPageConfigurationSFTP2)
            {
                wizardControl.SelectedTabPage = wizardPageConfigurationSFTP1;
            }
            else if (selectedTabPage == wizardPageConfigurationFileCopy)
            {
                wizardControl.SelectedTabPage = _isOnlyTordaLorConfigured ? wizardPageConfigurationFTP1 : wizardPageChooseProtocol;
            }
            else if (selectedTabPage == wizardPageConfigurationZPHosting)
            {
                wizardControl.SelectedTabPage = _isOnlyTordaLorConfigured ? wizardPageConfigurationFTP1 : wizardPageChooseProtocol;
            }
            else if (selectedTabPage == wizardPageConfigurationTest)
            {
                throw new ZpMainException();
            }
            else if (selectedTabPage == wizardPageError)
            {
                // Returns to the page that led into the test, as recorded by the changing handler.
                wizardControl.SelectedTabPage = _cameFromToTest;
            }
            else if (selectedTabPage == wizardPageSuccess)
            {
                throw new ZpMainException();
            }
            else
            {
                throw new ZpMainException();
            }

            PerformUpdateUI();
        }

        /// <summary>
        /// Runs after the selection has changed. It initializes and refreshes the new page, does
        /// any page-specific work, then refreshes the form and the page again.
        /// </summary>
        private void wizardControl_SelectedTabPageChanged(object sender, TabPageChangedEventArgs e)
        {
            PerformUpdateUI();

            XtraTabPage xtraTabPage = e.Page;
            checkInitializePage(xtraTabPage);
            checkUpdatePage(xtraTabPage);

            if (xtraTabPage == wizardPageChooseProtocol)
            {
            }
            else if (xtraTabPage == wizardPageConfigurationFTP1)
            {
                // Places the cursor in the first field of the FTP detail page.
                wspConnectionDetailsFTPPage.FocusFirstField();
            }
            else if (xtraTabPage == wizardPageConfigurationFTP2 )
            {
            }
            else if (xtraTabPage == wizardPageConfigurationFTP3)
            {
            }
            else if (xtraTabPage == wizardPageConfigurationSFTP1)
            {
            }
            else if (xtraTabPage == wizardPageConfigurationSFTP2)
            {
            }

            else if (xtraTabPage == wizardPageConfigurationFileCopy)
            {
            }
            else if (xtraTabPage == wizardPageConfigurationZPHosting)
            {
            }
            else if (xtraTabPage == wizardPageConfigurationTest)
            {
                // When the test ends, the wizard moves to the error or success page.
                wspConnectionTestPage.TestingFinished += (sender2, args) =>
                {
                    wizardControl.SelectedTabPage = wspConnectionTestPage.TestFailed ? wizardPageError : wizardPageSuccess;
                    if (!wspConnectionTestPage.TestFailed)
                    {
                        WebServerAvailableCapabilitiesResultUIFormatter.ResultItem[] capabilitiesResult =
                            wspConnectionTestPage.CapabilitiesResult;
                        // A null result makes the expression null, and ?? turns that into false,
                        // so the text changes only when a result exists and IsSuccessful reports
                        // false. Its link is handled by the constructor's LinkClicked handler.
                        if (!capabilitiesResult?.IsSuccessful() ?? false)
                        {
                            _successControl?.ChangeText("Erfolgreich konfiguriert.\r\n\r\n" +
                                                        "<b>⚠\uFE0F Serveranforderungen <a href=erroneous>nicht erfüllt</a>.</b>");
                        }
                    }
                };

                // The test receives the edited server and markAsRebuild before it is started.
                wspConnectionTestPage.Initialize(_currentConfiguredWebPublishingServer, markAsRebuild);
                wspConnectionTestPage.StartTest();
            }
            else if (xtraTabPage == wizardPageError)
            {

            }
            else if (xtraTabPage == wizardPageSuccess)
            {

            }
            else
            {
                throw new ZpMainException();
            }

            PerformUpdateUI();

            // Refreshes the page content a second time, after the page-specific work above.
            checkUpdatePage(xtraTabPage);
        }

        /// <summary>
        /// Runs before the selection changes. The update with e.Page sets buttons for the target,
        /// then the page being left is validated, then the target is initialized and may still be
        /// vetoed through checkCanNext.
        /// </summary>
        private void wizardControl_SelectedTabPageChanging(object sender, TabPageChangingEventArgs e)
        {
            PerformUpdateUI(e.Page);

            XtraTabPage prevPage = e.PrevPage;
            // prevPage is null when no page was selected before this change; with validation off,
            // the checks below are skipped entirely.
            if (_validationEnabled && prevPage != null)
            {
                bool validationSuccessfull;

                if (prevPage == wizardPageChooseProtocol)
                {
                    validationSuccessfull = true;
                }
                else if (prevPage == wizardPageConfigurationFTP1)
                {
                    // Page contents are written into the shared server only after they validate,
                    // so invalid input never reaches the object that may be stored.
                    validationSuccessfull = wspConnectionDetailsFTPPage.ValidateContent();
                    if (validationSuccessfull)
                    {
                        wspConnectionDetailsFTPPage.FillControlsToItem();
                    }
                }
                else if (prevPage == wizardPageConfigurationFTP2)
                {
                    validationSuccessfull = wspConnectionDetailsFTPAdvancedPage1.ValidateContent();
                    if (validationSuccessfull)
                    {
                        wspConnectionDetailsFTPAdvancedPage1.FillControlsToItem();
                    }
                }
                else if (prevPage == wizardPageConfigurationFTP3)
                {
                    validationSuccessfull = wspConnectionDetailsFTPAdvancedPage2.ValidateContent();
                    if (validationSuccessfull)
                    {
                        wspConnectionDetailsFTPAdvancedPage2.FillControlsToItem();
                    }
                }
                else if (prevPage == wizardPageConfigurationSFTP1)
                {
                    validationSuccessfull = wspConnectionDetailsSFTPAdvancedPage1.ValidateContent();
                    if (validationSuccessfull)
                    {
                        wspConnectionDetailsSFTPAdvancedPage1.FillControlsToItem();
                    }
                }
                else if (prevPage == wizardPageConfigurationSFTP2)
                {
                    validationSuccessfull = wspConnectionDetailsSFTPAdvancedPage2.ValidateContent();
                    if (validationSuccessfull)
                    {
                        wspConnectionDetailsSFTPAdvancedPage2.FillControlsToItem();
                    }
                }

                else if (prevPage == wizardPageConfigurationFileCopy)
                {
                    validationSuccessfull = wspConnectionDetailsFileCopyPage.ValidateContent();
                    if (validationSuccessfull)
                    {
                        wspConnectionDetailsFileCopyPage.FillControlsToItem();
                    }
                }
                else if (prevPage == wizardPageConfigurationZPHosting)
                {
                    validationSuccessfull = wspConnectionDetailsProducerHostingPage.ValidateContent();
                    if (validationSuccessfull)
                    {
                        wspConnectionDetailsProducerHostingPage.FillControlsToItem();
                    }
                }
                else if (prevPage == wizardPageConfigurationTest)
                {
                    // Test, error and success pages have no input, so leaving them always
                    // validates.
                    validationSuccessfull = true;
                }
                else if (prevPage == wizardPageError)
                {
                    validationSuccessfull = true;
                }
                else if (prevPage == wizardPageSuccess)
                {
                    validationSuccessfull = true;
                }
                else
                {
                    throw new ZpMainException();
                }

                // Cancelling keeps the user on the invalid page; the update then resets the
                // buttons to the current page, since the first update used the target.
                if (!validationSuccessfull)
                {
                    e.Cancel = true;
                    PerformUpdateUI();
                    return;
                }
            }

            XtraTabPage xtraTabPage = e.Page;
            // Initialization runs before checkCanNext, so a target page can be initialized even
            // when the move is then cancelled.
            checkInitializePage(xtraTabPage);
            checkUpdatePage(xtraTabPage);

            if (!checkCanNext(e))
            {
                e.Cancel = true;
                return;
            }

            if (xtraTabPage == wizardPageChooseProtocol)
            {
                // Each time the chooser is entered it is handed the initial server again.
                wspProtocolChooserDetailPageControl.CurrentWebPublishingServer = _initialWebPublishingServer;
            } else if (xtraTabPage == wizardPageConfigurationFTP1)
            {
            }
            else if (xtraTabPage == wizardPageConfigurationFTP2)
            {
            }
            else if (xtraTabPage == wizardPageConfigurationFTP3)
            {
            }
            else if (xtraTabPage == wizardPageConfigurationSFTP1)
            {
            }
            else if (xtraTabPage == wizardPageConfigurationSFTP2)
            {
            }
             
            else if (xtraTabPage == wizardPageConfigurationFileCopy)
            {
            }
            else if (xtraTabPage == wizardPageConfigurationZPHosting)
            {
            }
            else if (xtraTabPage == wizardPageConfigurationTest)
            {
                // Remembers where the test was started from, so Previous on the error page can
                // return there.
                _cameFromToTest = e.PrevPage;
            }
            else if (xtraTabPage == wizardPageError)
            {
                // Passes the failure message, or null when no error object exists, together with
                // the callbacks for showing details and for storing anyway.
                wspConnectionErrorPage.Connect(wspConnectionTestPage.FailedError?.Message, showErrorDetails, storeOnError);
            }
            else if (xtraTabPage == wizardPageSuccess)
            {
            }
            else
            {
                throw new ZpMainException();
            }

            checkUpdatePage(xtraTabPage);
            PerformUpdateUI();

        }

        /// <summary>
        /// Builds a trace message from the failed test's error and shows it in a modal text box
        /// owned by the form; the box is disposed after it closes.
        /// </summary>
        private void showErrorDetails()
        {
            string message = Logger.MakeTraceMessage(wspConnectionTestPage.FailedError);

            using (var textBoxForm = new TextBoxForm(message, Resources.SR_ErrorMessage, 0, null))
            {
                textBoxForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Asks, with custom Yes/No texts and No as default, whether to save although the test
        /// failed; only Yes leads to storeObjectAndExit.
        /// </summary>
        private void storeOnError()
        {
            if (MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
                                                 {
                                                     Owner = this,
                                                     Text = Resources.StoreAnyway,
                                                     Caption = RuntimeBaseConfiguration.ApplicationTitle,
                                                     Buttons = MessageBoxButtons.YesNo,
                                                     Icon = MessageBoxIcon.Question,
                                                     DefaultButton = MessageBoxDefaultButton.Button2
                                                 }.SetButtonText(DialogResult.Yes, Resources.SR_StoreAnyway)
                                                  .SetButtonText(DialogResult.No, Resources.SR_Cancel)) ==
                DialogResult.Yes)
            {
                storeObjectAndExit();
            }
        }

        /// <summary>
        /// Forwards the SFTP certificate toggle from the first SFTP advanced page to the FTP1 page,
        /// which also serves as the entry page for SFTP.
        /// </summary>
        private void wspConnectionDetailsSFTPAdvancedPage1_SftpCertificateCheckChanged(object sender, WSPConnectionDetailsAdvancedSFTPPage1.SftpCertificateCheckChangedEventArgs e)
        {
            wspConnectionDetailsFTPPage.NotifySftpChanged(e.UseCertificate);
        }
    }
}
