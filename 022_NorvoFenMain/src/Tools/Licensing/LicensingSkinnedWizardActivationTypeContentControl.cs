/*
 * Lets the user choose between online activation and activation by e-mail. The choice is made with
 * two check edits that share RadioGroupIndex 1, and callers read it through IsOnline and IsPhone.
 * The proxy button edits the proxy stored in WebServiceManager.Current, which the licensing
 * callback also reads. Each change to a check box triggers a UI update.
 */
using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.WebAccess;

namespace NorvoFen.Main.Tools.Licensing;

public partial class LicensingSkinnedWizardActivationTypeContentControl : DevExpressXtraUserControlBase
{
    public LicensingSkinnedWizardActivationTypeContentControl()
    {
        InitializeComponent();
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // The base update runs only when the information allows it for this control's
        // UuiController.
        if (information.CanDoUpdateUI(UuiController))
            base.DoUpdateUI(information);
    }

    public void Init()
    {
    }

    public void SetEnableDisable(bool canEMail)
    {
        if (canEMail)
        {
            checkEditActivateEmailTelephone.Enabled = true;
            checkEditActivateOnline.Visible = true;
            checkEditActivateEmailTelephone.Visible = true;
        }
        else
        {
            // Online is checked before both options are hidden, so IsOnline reports true even
            // though the user cannot see or change the choice.
            checkEditActivateOnline.Checked = true;
            checkEditActivateEmailTelephone.Enabled = false;
            checkEditActivateOnline.Visible = false;
            checkEditActivateEmailTelephone.Visible = false;
        }
    }

    public void SetWantEMail(bool? wantEMailRadioButton)
    {
        // Null keeps the current selection. True selects e-mail and false selects online.
        if (wantEMailRadioButton != null)
        {
            if (wantEMailRadioButton.Value)
                checkEditActivateEmailTelephone.Checked = true;
            else
                checkEditActivateOnline.Checked = true;
        }
    }

    public bool IsOnline()
    {
        return checkEditActivateOnline.Checked;
    }

    public bool IsPhone()
    {
        return checkEditActivateEmailTelephone.Checked;
    }

    private void buttonConfigureProxyServer_Click(object sender, EventArgs e)
    {
        using (ConfigureWebServiceProxyServerForm dialog = new ConfigureWebServiceProxyServerForm())
        {
            dialog.IsStandalone = true;
            // The dialog starts with the current proxy, and only an OK result writes the edited
            // proxy back to WebServiceManager.Current.
            dialog.SetProxySettings(WebServiceManager.Current.WebProxy);
            dialog.CanCenterToParent = true;
            if (dialog.ShowDialog(this) == DialogResult.OK)
                WebServiceManager.Current.SetProxySettings(dialog.GetWebProxy());
        }
    }

    #region UpdateUI

    private void checkEditActivateOnline_CheckedChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void checkEditActivateEmailTelephone_CheckedChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    #endregion

    #region Dispose

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    #endregion
}
