/*
 * Runs the publishing connection test on a BackgroundWorker while a progress control is shown,
 * then exposes the outcome through properties and the TestingFinished event. The caller sets
 * WwwAddressHolder and calls Initialize(server, action) before StartTest, because the worker reads
 * those stored values. The worker first tests the connection. Only when that reports no error does
 * it open a configured publishing engine, check the server requirements and format them into
 * CapabilitiesResult. The completion handler then sorts the run into cancelled, failed or
 * succeeded before raising the event.
 */
using System;
using System.ComponentModel;
using Zeta.VoyagerLibrary.Core.Common.IO;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs.WebConnectionTestControls;
using SyvaZa.Runtime.Main;
using NorvoFen.RuntimeBusinessLogic;
using NorvoFen.RuntimeBusinessLogic.Publishing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.InDialog;
using System.Threading;
using NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;
using NorvoFen.RuntimeGui.MiscControls;


namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs
{
    public class WSPConnectionTestPage : DevExpressXtraUserControlBase, IWspWizardPageContent
    {
        /// <summary>
        /// Holds the exception that escaped DoWork if there was one, otherwise the connection
        /// controller's own error. It is null when neither exists.
        /// </summary>
        private System.Exception _effectiveError;

        public WSPConnectionTestPage()
        {
            InitializeComponent();
        }
        


        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsWorking { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool TestFailed { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.Exception FailedError { get; private set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool WasCancelled { get; set; }
        
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebServerAvailableCapabilitiesResultUIFormatter.ResultItem[] CapabilitiesResult { get; private set; }

        #region IExtendedWizardPageControl
        
        /// <summary>
        /// This interface entry point does nothing. Lists are filled in the Load handler, and the
        /// real setup comes from the two-argument overload.
        /// </summary>
        public void Initialize()
        {
            
        }

        public bool OnWantNext()
        {
            return true;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebPublishingServer PublishingServer { get; set; }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        IWwwAddressHolder IWspWizardPageContent.WwwAddressHolder { get; set; }
        #endregion

        #region Public methods

        /// <summary>
        /// Only stores the values; nothing runs until StartTest. It must come before StartTest,
        /// since DoWork dereferences the stored server.
        /// </summary>
        public void Initialize(WebPublishingServer publishingServer, Action markAsRebuildAction)
        {
            _publishingServer = publishingServer;
            _markAsRebuildAction = markAsRebuildAction;
        }

        private WebPublishingServer _publishingServer;
        private ConnectionTestController _testController;
        private Action _markAsRebuildAction;

        /// <summary>
        /// Marks the page busy and clears WasCancelled before the UI refresh, so the refresh sees
        /// the running state. RunWorkerAsync throws InvalidOperationException while the worker is
        /// still busy, so a new test can start only after the previous one has completed or been
        /// stopped.
        /// </summary>
        public void StartTest()
        {
            IsWorking = true;
            WasCancelled = false;
            PerformUpdateUI();

            testingBackgroundWorker.RunWorkerAsync();
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Skipped in the designer, so the form can be edited without running the fill and refresh
        /// logic.
        /// </summary>
        private void WSPConnectionTestPage_Load(object sender, EventArgs e)
        {
            if (!DesignModeHelper.IsDesignMode)
            {
                InitiallyFillLists();
                PerformUpdateUI();
            }
        }

        #region US testingBackgroundWorker

        private void testingBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // DoWork runs on a thread-pool thread, so the application culture is applied here for
            // any texts produced during the test.
            MainHost.Instance.ApplyCulture();

            _testController = new ConnectionTestController(MainHost.Instance, _publishingServer, ((IWspWizardPageContent)this).WwwAddressHolder, new WebRequestAbstractor(this.FindForm()));
            _testController.Test(this.testingBackgroundWorker.GetCancelable(), false, false);


            // A connection failure is reported through FailedError rather than as an exception. In
            // that case the requirements check is skipped, and the completion handler reads the
            // error from the controller.
            if (_testController.FailedError == null)
            {
                var configFactory = new PublishingEngineConfigFactory(_publishingServer, ((IWspWizardPageContent)this).WwwAddressHolder, null);
                // The using block disposes the engine even when Open or the requirements test
                // throws.
                using (var publisher = configFactory.GetConfiguredPublishingEngine())
                {
                    publisher.Open(new OpenInformation());

                    var requirementsTestController = new WebServerRequirementsTestController(_publishingServer, ((IWspWizardPageContent)this).WwwAddressHolder, new WebRequestAbstractor(this.FindForm()));
                    var result = requirementsTestController.Test(_publishingServer.ServerFolder, publisher, null);
                    CapabilitiesResult = new WebServerAvailableCapabilitiesResultUIFormatter(result).Prepare(new PreparationInformation
                    {
                        SmallOkImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainRuntimeResourcesHolder.SmallOkImage,
                        SmallErrorImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.MainRuntimeResourcesHolder.SmallErrorImage,
                    });
                }
            }

            // Runs on the worker thread after a passed or failed connection test alike. It does
            // not run when an exception leaves DoWork.
            _markAsRebuildAction?.Invoke();
        }

        private void testingBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        private void testingBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread. Cancellation is checked first, so a cancelled run is never
            // logged or reported as a failure, even one that surfaced as an operation-cancelled
            // exception.
            _effectiveError = e.Error ?? _testController.FailedError;
            IsWorking = false;

            if (e.Cancelled || CancelHelper.IsOperationCanceledException(e.Error))
            {
                WasCancelled = true;
                TestFailed = false;
            }
            else if (_effectiveError != null)
            {
                LogAndTraceHelper.LogError(_effectiveError, "Error during publishing test.");
                TestFailed = true;
                FailedError = _effectiveError;
            }
            else
            {
                TestFailed = false;
            }

            // Raised in all three cases; listeners tell them apart by reading WasCancelled,
            // TestFailed and FailedError.
            TestingFinished?.Invoke(this, System.EventArgs.Empty);
        }
        public event EventHandler TestingFinished;
        #endregion
        #region US Stoppen

        /// <summary>
        /// Blocks until the worker has finished. When called on the UI thread, the loop must pump
        /// messages with DoEvents: BackgroundWorker clears IsBusy only once its completion is
        /// processed on that thread, so Sleep alone would wait forever. RunWorkerCompleted
        /// therefore runs inside this loop and raises TestingFinished before the method returns.
        /// </summary>
        public void CheckStopCreateBackupBackgroundWorker()
        {
            if (testingBackgroundWorker.IsBusy)
            {
                testingBackgroundWorker.CancelAsync();
                while (testingBackgroundWorker.IsBusy)
                {
                    System.Threading.Thread.Sleep(200);
                    System.Windows.Forms.Application.DoEvents();
                }
            }
        }

        #endregion

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private System.ComponentModel.BackgroundWorker testingBackgroundWorker;
        private NorvoFen.RuntimeGui.MiscControls.WizardProgressUserControlSimple progressControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.testingBackgroundWorker = new System.ComponentModel.BackgroundWorker();
            this.progressControl = new NorvoFen.RuntimeGui.MiscControls.WizardProgressUserControlSimple();
            this.SuspendLayout();
            // 
            // testingBackgroundWorker
            // 
            this.testingBackgroundWorker.WorkerReportsProgress = true;
            this.testingBackgroundWorker.WorkerSupportsCancellation = true;
            this.testingBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.testingBackgroundWorker_DoWork);
            this.testingBackgroundWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.testingBackgroundWorker_ProgressChanged);
            this.testingBackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.testingBackgroundWorker_RunWorkerCompleted);
            // 
            // progressControl
            // 
            this.progressControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.progressControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.progressControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.progressControl.Appearance.Options.UseBackColor = true;
            this.progressControl.Appearance.Options.UseFont = true;
            this.progressControl.Appearance.Options.UseForeColor = true;
            this.progressControl.AutoScrollPositionX = 0;
            this.progressControl.AutoScrollPositionY = 0;
            this.progressControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressControl.Location = new System.Drawing.Point(0, 0);
            this.progressControl.Name = "progressControl";
            this.progressControl.Size = new System.Drawing.Size(345, 300);
            this.progressControl.StatusText = "Verbindung wird getestet";
            this.progressControl.TabIndex = 6;
            // 
            // WSPConnectionTestPage
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.progressControl);
            this.Name = "WSPConnectionTestPage";
            this.Size = new System.Drawing.Size(345, 300);
            this.Load += new System.EventHandler(this.WSPConnectionTestPage_Load);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
