/*
 * Lets the user edit the hosting connection settings of a WebPublishingServer held by the page.
 * FillItemToControls copies its ProducerHostingSettings into the editors. OnWantNext checks the
 * desired subdomain before writing the edited values back. storeToPublishingServerObject is the
 * one mapping from controls to a server object. It serves the held server and also the temporary
 * servers built for validation, the connection test and the remote cleanup. PublishingServer must
 * be set before Initialize, because filling and storing both dereference the held server.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.GenerationSettings.IndexAutoPages.TemplateUC.LoginForm;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.Main.WebAccess;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Publishing.FileUploading.Ftp;
using NorvoFen.RuntimeBusinessLogic.Publishing.ProducerHosting;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using TordaLor.ClientRuntime;

namespace NorvoFen.Main.Project.PublishingSettings.WebSettingsPublishingWizardUCs;

/// <summary>
/// Verbindungsdetails-Seite für Veröffentlichungs-Assistent - Producer Hosting
/// </summary>
public partial class WSPConnectionDetailsProducerHostingPage : DevExpressXtraUserControlBase, IWspWizardPageContent
{
    /// <summary>
    /// Server being edited, assigned from outside through PublishingServer; it must be non-null
    /// before Initialize, OnWantNext or any button handler that calls
    /// storeToPublishingServerObject.
    /// </summary>
    private WebPublishingServer _currentPublishingServer;

    public WSPConnectionDetailsProducerHostingPage()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Controls are filled before PerformUpdateUI so the cleanup button's visibility reflects the
    /// loaded e-mail and password; the account rows are hidden only afterwards.
    /// </summary>
    public void Initialize()
    {
        InitiallyFillLists();
        FillItemToControls();
        PerformUpdateUI();

        subdomainTextEdit.Focus();
            
        hideAccountControls();
    }

    /// <summary>
    /// Blendet die Konto-Steuerelemente (E-Mail, Passwort, Hinweis) aus.
    /// </summary>
    private void hideAccountControls()
    {
        // Hiding leaves the editors' text as filled in, so storeToPublishingServerObject still
        // writes the stored user name and password back.
        emailLabel.SetParentTablePanelRowVisibility(false, true);
        textBoxEMailAddress.SetParentTablePanelRowVisibility(false, true);
        passwordLabel.SetParentTablePanelRowVisibility(false, true);
        textBoxPassword.SetParentTablePanelRowVisibility(false, true);
        accountHintLabel.SetParentTablePanelRowVisibility(false, true);
    }

    /// <summary>
    /// Control values reach the held server only when the subdomain check passes; on false nothing
    /// is written back and the held server keeps its previous settings.
    /// </summary>
    public bool OnWantNext()
    {
        if (doValidateSubdomain())
        {
            FillControlsToItem();
            return true;
        }
            
        return false;
    }

    /// <summary>
    /// Validiert die Subdomain-Verfügbarkeit.
    /// </summary>
    private bool doValidateSubdomain()
    {
        // Whitespace-only input such as "   " counts as no wish and passes without contacting the
        // server.
        if (string.IsNullOrWhiteSpace(subdomainTextEdit.Text))
        {
            // Kein Subdomain-Wunsch
            return true;
        }

        // A temporary server built from the current controls lets the check run without changing
        // the held server before the user confirms.
        var publishingServer = new WebPublishingServer(MainHost.Instance.Project);
        storeToPublishingServerObject(publishingServer);

        // Three outcomes follow: success takes the returned subdomain, a non-empty
        // AlternativeSubdomains asks the user, and anything else shows a warning and fails.
        HostingSubdomainAvailabilityResult result = ProducerHostingSubdomainValidationController.Validate(publishingServer);
        if (result.IsSuccess)
        {
            // Subdomain ist verfügbar
            subdomainTextEdit.Text = result.DesiredSubdomain;
            return true;
        }
        else if (result.AlternativeSubdomains?.Length > 0)
        {
            // Subdomain nicht verfügbar, Alternative vorhanden
            var dlgResult = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = this,
                Text = result.Message?.Trim() + Environment.NewLine
                                              + Environment.NewLine
                                              + "Ihre Subdomain wird jetzt angepasst.",
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.YesNo,
                Icon = MessageBoxIcon.Information,
                DefaultButton = MessageBoxDefaultButton.Button2
            }.SetButtonText(DialogResult.Yes, "Ja, gerne")
                .SetButtonText(DialogResult.No, Resources.SR_Cancel));

            // Yes adopts result.DesiredSubdomain rather than an entry of AlternativeSubdomains; No
            // keeps the typed text and blocks progress. No is the default button.
            if (dlgResult == DialogResult.Yes)
            {
                subdomainTextEdit.Text = result.DesiredSubdomain;
                subdomainTextEdit.Focus();
                return true;
            }
            else
            {
                subdomainTextEdit.Focus();
                return false;
            }
        }
        else
        {
            // Subdomain nicht verfügbar, keine Alternative
            MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
            {
                Owner = this,
                Text = result.Message?.Trim(),
                Caption = RuntimeBaseConfiguration.ApplicationTitle,
                Buttons = MessageBoxButtons.OK,
                Icon = MessageBoxIcon.Warning,
                DefaultButton = MessageBoxDefaultButton.Button2
            });
            subdomainTextEdit.Focus();
            return false;
        }
    }
    
    /// <summary>
    /// Plain accessor for the held server; the attributes keep the designer from showing or
    /// serializing it.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public WebPublishingServer PublishingServer
    {
        get => _currentPublishingServer;
        set => _currentPublishingServer = value;
    }

    /// <summary>
    /// Address holder supplied by the host, passed on to PublishingHelper.RemoveAllFromServer by
    /// the cleanup button.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    IWwwAddressHolder IWspWizardPageContent.WwwAddressHolder { get; set; }

    #region UI

    /// <summary>
    /// Example: e-mail "a@b" with password "   " trims to an empty password, so the cleanup button
    /// is hidden; both fields need non-blank text.
    /// </summary>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            buttonCleanupRemoteData.Visible = !string.IsNullOrEmpty(textBoxEMailAddress.Text.Trim())
                                              && !string.IsNullOrEmpty(textBoxPassword.Text.Trim());
        }
    }

    /// <see cref="MyUserControl.FillItemToControls"/>
    public override void FillItemToControls()
    {
        // In the designer no server is assigned, so returning early avoids dereferencing a null
        // _currentPublishingServer.
        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }

        base.FillItemToControls();

        textBoxEMailAddress.Text = _currentPublishingServer.ProducerHostingSettings.UserName; 
        textBoxPassword.Text = _currentPublishingServer.ProducerHostingSettings.Password;
        expect100ContinueCheckBox.Checked = _currentPublishingServer.ProducerHostingSettings.Expect100Continue;
        subdomainTextEdit.Text = _currentPublishingServer.ProducerHostingSettings.DesiredSubdomain;
    }

    /// <see cref="MyUserControl.FillControlsToItem"/>
    public override void FillControlsToItem()
    {
        // in anderes Objekt
        base.FillControlsToItem();
        // Writes into the held server itself, unlike the temporary servers used by validation,
        // test and cleanup.
        storeToPublishingServerObject(_currentPublishingServer);
    }

    #endregion

    #region Events

    /// <summary>
    /// Edits the global WebServiceManager proxy, not a page field; storeToPublishingServerObject
    /// copies that proxy into each server object it fills.
    /// </summary>
    private void buttonConfigureProxyServer_Click(object sender, EventArgs e)
    {
        using var f = new ConfigureWebServiceProxyServerForm {IsStandalone = true};
        f.SetProxySettings(WebServiceManager.Current.WebProxy);
        f.CanCenterToParent = true;

        if (f.ShowDialog(this) == DialogResult.OK)
        {
            WebServiceManager.Current.SetProxySettings(f.GetWebProxy());
        }
    }

    /// <summary>
    /// Tests the connection with a temporary server built from the current controls, so unsaved
    /// edits are tested without touching the held server.
    /// </summary>
    private void buttonTestFtpConnection_Click(object sender, EventArgs e)
    {
        var publishingServer = new WebPublishingServer(MainHost.Instance.Project);
        storeToPublishingServerObject(publishingServer);

        // für Testing www-Path ermitteln
        var control = (IWwwAddressHolder)FindForm();

        if (!doValidateSubdomain())
        {
            return;
        }
        // Validation may replace the subdomain text with the server's version, so storing again
        // makes the test use the adjusted subdomain.
        storeToPublishingServerObject(publishingServer);
        
        // testen
        using var f = new TestConnectionForm();
        f.Initialize(publishingServer, control);
        f.ShowDialog(this);
    }

    #endregion

    /// <summary>
    /// Fills a server from the controls: upload blocking is off, the server folder is empty, and
    /// the protocol comes from the held server. All text is trimmed, and the e-mail address is also
    /// used as ServerName.
    /// </summary>
    private void storeToPublishingServerObject(WebPublishingServer publishingServer)
    {
        publishingServer.UploadBlockStyle = WebPublishingProtocolUploadBlockStyle.None;
        publishingServer.WebPublishingProtocol = _currentPublishingServer.WebPublishingProtocol;
        publishingServer.ServerFolder = string.Empty;
        publishingServer.ProducerHostingSettings.UserName = textBoxEMailAddress.Text.Trim();
        publishingServer.ProducerHostingSettings.Password = textBoxPassword.Text.Trim();
        publishingServer.ProducerHostingSettings.Expect100Continue = expect100ContinueCheckBox.Checked;
        publishingServer.ProducerHostingSettings.DesiredSubdomain = subdomainTextEdit.Text.Trim();

        // globale Einstellung übergeben
        publishingServer.ProducerHostingSettings.SetProxySettings(WebServiceManager.Current.WebProxy);

        // für Block Link
        publishingServer.ServerName = textBoxEMailAddress.Text.Trim();
    }

    /// <summary>
    /// Always passes; the subdomain check runs in OnWantNext instead.
    /// </summary>
    public bool ValidateContent()
    {
        return true;
    }

    /// <summary>
    /// After a confirmation whose default is No, builds a temporary server from the current
    /// controls and removes all remote data for it. The success message is shown inside the
    /// wait-cursor scope.
    /// </summary>
    private void buttonCleanupRemoteData_Click(object sender, EventArgs e)
    {
        var m = MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
        {
            Owner = this,
            Text = Resources.SR_ConfirmDeletePublicData,
            Caption = RuntimeBaseConfiguration.ApplicationTitle,
            Buttons = MessageBoxButtons.YesNo,
            Icon = MessageBoxIcon.Question,
            DefaultButton = MessageBoxDefaultButton.Button2
        }.SetButtonText( DialogResult.Yes, Resources.SR_DeleteData)
            .SetButtonText(DialogResult.No, Resources.SR_Cancel));
        if (m == DialogResult.Yes)
        {
            using (new WaitCursor())
            {
                var publishingServer = new WebPublishingServer(MainHost.Instance.Project);
                storeToPublishingServerObject(publishingServer);

                PublishingHelper.RemoveAllFromServer(publishingServer, ((IWspWizardPageContent)this).WwwAddressHolder);

                MainHost.Instance.MessageBoxShow(this,
                    Resources.WSPConnectionDetailsProducerHostingPage_buttonCleanupRemoteData_Success,
                    RuntimeBaseConfiguration.ApplicationTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }
    }

    /// <summary>
    /// The designer also wires subdomainTextEdit to this handler; each edit refreshes the UI so the
    /// cleanup button's visibility follows the fields.
    /// </summary>
    private void textBoxEMailAddress_EditValueChanged(object sender, EventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            PerformUpdateUI();
        }
    }

    /// <summary>
    /// Password edits also refresh the UI, since the cleanup button depends on both e-mail and
    /// password.
    /// </summary>
    private void textBoxPassword_EditValueChanged(object sender, EventArgs e)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            PerformUpdateUI();
        }
    }
}
