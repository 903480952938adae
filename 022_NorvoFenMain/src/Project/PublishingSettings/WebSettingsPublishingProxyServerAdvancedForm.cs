/*
 * Edits the proxy settings of the WebPublishingServer held in PublishingServer, which must be set
 * before the form loads. On load, the type combo is filled with every ProxyType value, the
 * server's fields are copied into the controls, and the enabled state is refreshed. Toggling the
 * use-proxy checkbox reruns DoUpdateUI, which enables or disables all proxy fields together. OK
 * validates first and writes the trimmed control values back to PublishingServer only on success;
 * on failure it keeps the dialog open.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;
using NorvoFen.RuntimeGui.MiscTools;
using SyvaZa.Runtime.Proxy;

namespace NorvoFen.Main.Project.PublishingSettings;

/// <summary>
///   Advanced Proxy server settings on website publishing tab
/// </summary>
public partial class WebSettingsPublishingProxyServerAdvancedForm : DevExpressXtraFormBase
{
    /// <summary>
    ///   Minimal constructor
    /// </summary>
    public WebSettingsPublishingProxyServerAdvancedForm()
    {
        InitializeComponent();
    }

    /// <summary>
    ///   Sets/gets the publishing server
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public WebPublishingServer PublishingServer { get; set; }

    /// <summary>
    ///   Initial fill of lists
    /// </summary>
    protected override async Task InitiallyFillLists()
    {
        await base.InitiallyFillLists();

        // Each enum value is wrapped in a combo item, and the methods below cast item.Value back
        // to ProxyType, so the items must stay DescriptionEnabledEnumInComboBox.
        foreach (ProxyType proxyType in (ProxyType[])Enum.GetValues(typeof(ProxyType)))
        {
            comboBoxProxyServerType.Properties.Items.Add(new DescriptionEnabledEnumInComboBox(proxyType));
        }

        // Preselecting the first item keeps SelectedItem non-null when the server's type matches
        // no item, because FillControlsToItem and validateContent cast it without a null check.
        comboBoxProxyServerType.SelectedIndex = 0;
    }

    /// <summary>
    ///   Fills the properties of the item to the controls
    /// </summary>
    protected override async Task FillItemToControls()
    {
        await base.FillItemToControls();

        // A null PublishingServer throws here, and the Load handler's catch reports it.
        textBoxServerPort.Text = Convert.ToString(PublishingServer.ProxyPort);
        // If no item matches, the selection made in InitiallyFillLists stays in place.
        foreach (DescriptionEnabledEnumInComboBox item in comboBoxProxyServerType.Properties.Items)
        {
            if ((ProxyType)item.Value == PublishingServer.ProxyType)
            {
                comboBoxProxyServerType.SelectedItem = item;
                break;
            }
        }
        checkEditUseProxyServer.Checked = PublishingServer.UseProxy;
        textBoxServerName.Text = PublishingServer.ProxyName;
        textBoxUserName.Text = PublishingServer.ProxyUserName;
        textBoxPassword.Text = PublishingServer.ProxyPassword;
    }

    /// <summary>
    ///   Updates the state of the form depending on all other dialog control elements
    /// </summary>
    /// <param name="information">UpdateUI information</param>
    public override void DoUpdateUI(UpdateUIInformation information)
    {
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);

            bool proxyServerActivated = checkEditUseProxyServer.Checked;

            // One chained assignment gives the five labels and five editors the checkbox state;
            // the checkbox itself is left enabled so the user can turn the proxy back on.
            label1.Enabled = label2.Enabled = label8.Enabled = label16.Enabled = label18.Enabled =
            comboBoxProxyServerType.Enabled = textBoxServerName.Enabled = textBoxServerPort.Enabled =
                textBoxUserName.Enabled = textBoxPassword.Enabled = proxyServerActivated;
        }
    }


    /// <summary>
    ///   Fills the controls of the dialog to the item
    /// </summary>
    protected override async Task FillControlsToItem()
    {
        await base.FillControlsToItem();

        // Every field is written even when the proxy is off, so the disabled fields' contents are
        // still stored.
        PublishingServer.ProxyType = (ProxyType)((DescriptionEnabledEnumInComboBox)comboBoxProxyServerType.SelectedItem).Value;
        PublishingServer.ProxyName = textBoxServerName.Text.Trim();
        PublishingServer.ProxyPort = ConvertHelper.ToInt32(textBoxServerPort.Text.Trim());
        PublishingServer.ProxyUserName = textBoxUserName.Text.Trim();
        PublishingServer.ProxyPassword = textBoxPassword.Text.Trim();
        PublishingServer.UseProxy = checkEditUseProxyServer.Checked;
    }

    /// <summary>
    ///   Validates the contents of the form
    /// </summary>
    private bool validateContent()
    {
        bool validated = true;

        // When the proxy is off, nothing is checked and validation passes.
        if (checkEditUseProxyServer.Checked)
        {
            // The port is checked for any proxy type, None included.
            if (ConvertHelper.IsInteger(textBoxServerPort.Text) == false)
            {
                validated = false;
                notifyAboutValidationError(Properties.Resources.Str_WebSettingsForm_EnterPositivePort);
            }

            // The later checks run only while validated is still true, so at most one message box
            // appears per OK press.
            if (validated)
            {
                var proxyType = (ProxyType)((DescriptionEnabledEnumInComboBox)comboBoxProxyServerType.SelectedItem).Value;
                if (proxyType != ProxyType.None)
                {
                    if (textBoxServerName.Text.Trim().Length <= 0)
                    {
                        validated = false;
                        notifyAboutValidationError(Properties.Resources.Str_WebSettingsForm_EnterProxyName);
                    }

                    if (validated && ConvertHelper.IsInteger(textBoxServerPort.Text) == false)
                    {
                        validated = false;
                        notifyAboutValidationError(Properties.Resources.WebSettingsPublishingProxyServerAdvancedForm_ValidateContent_Please_enter_a_postive_port_number_);
                    }
                }
            }
        }
        return validated;
    }

    private void notifyAboutValidationError(string message)
    {
        MainHost.Instance.MessageBoxShow(this, message, RuntimeBaseConfiguration.ApplicationTitle,
                                         MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
    }

    /// <summary>
    /// Lists are filled before the controls because FillItemToControls searches the combo items,
    /// and the UI update comes last so the enabled state follows the loaded UseProxy; async void
    /// needs the catch here.
    /// </summary>
    private async void WebSettingsFtpProxyServerForm_Load(object sender, EventArgs e)
    {
        try
        {
            CenterToParent();
            await InitiallyFillLists();
            await FillItemToControls();
            PerformUpdateUI(null);
        }
        catch (Exception exception)
        {
            MainHost.Instance.NotifyAboutException(exception);
        }
    }


    private void WebSettingsFtpProxyServerForm_FormClosing(object sender, FormClosingEventArgs e)
    {
    }


    private async void cmdOK_Click(object sender, EventArgs e)
    {
        try
        {
            if (validateContent())
            {
                // CmdOK's DialogResult has already set the form's result to OK. Setting it to None
                // keeps the form open during the await, and restoring it afterwards closes the
                // form. If FillControlsToItem throws, the result stays None and the dialog stays
                // open.
                var result = DialogResult;
                DialogResult = DialogResult.None;
                await FillControlsToItem();
                DialogResult = result;
            }
            else
                DialogResult = DialogResult.None;
        }
        catch (Exception exception)
        {
            MainHost.Instance.NotifyAboutException(exception);
        }
    }


    /// <summary>
    /// Enabling or disabling the fields depends only on this checkbox, so each toggle reruns
    /// DoUpdateUI.
    /// </summary>
    private void checkEditUseProxyServer_CheckedChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

}
