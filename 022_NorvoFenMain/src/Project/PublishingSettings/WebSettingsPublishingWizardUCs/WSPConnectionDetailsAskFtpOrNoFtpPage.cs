/*
 * A wizard page that asks whether the user already has webspace and stores the answer in
 * HasWebspace. The "already has webspace" button sets it to true and raises OtherProtocolClick so
 * a subscriber can react. The "no webspace" button only runs an online command through the main
 * host and leaves HasWebspace as it was. ValidateContent passes once any answer is stored, while
 * OnWantNext never blocks.
 */
using System;
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs
{

    public partial class WSPConnectionDetailsAskFtpOrNoFtpPage : DevExpressXtraUserControlBase, IWspWizardPageContent
    {

        public WSPConnectionDetailsAskFtpOrNoFtpPage()
        {
            InitializeComponent();
            _ = DesignModeHelper.IsDesignMode;
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WebPublishingServer PublishingServer
        {
            get; set;
        }

        #region IWspWizardPageContent Members

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        RuntimeBusinessLogic.Publishing.Testing.IWwwAddressHolder IWspWizardPageContent.WwwAddressHolder
        {
            get;
            set;
        }

        public void Initialize()
        {
            this.InitiallyFillLists();
            this.FillItemToControls();
            PerformUpdateUI(null);
        }

        public bool OnWantNext()
        {
            return true;
        }

        public bool ValidateContent()
        {
            // Null means no choice yet; both true and false count as valid.
            return HasWebspace.HasValue;
        }

        #endregion

        public bool? HasWebspace { get; set; }


        private void buttonHasAlreadyWebspace_Click(object sender, EventArgs e)
        {
            HasWebspace = true;
            // With no subscriber, the null-conditional call does nothing.
            OtherProtocolClick?.Invoke(this, EventArgs.Empty);
        }

        private void buttonHasNoWebspace_Click(object sender, EventArgs e)
        {
            // HasWebspace is not set here, so this button alone never makes the page valid; with
            // no host instance, nothing happens.
            MainHost.Instance?.ExecuteOnlineCommand("LookingForHostingProvider", null);
        }

        public event EventHandler OtherProtocolClick;
    }

}
