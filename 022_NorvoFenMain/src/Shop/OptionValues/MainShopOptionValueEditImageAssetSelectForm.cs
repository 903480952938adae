/*
 * Lets the user pick an image for one shop option value. Initialize must run before the form is
 * shown, because Load and OK both read _model. On Load the model's value goes into the image
 * control. On OK the control's value is written back to the model. Reset clears the image and then
 * clicks OK, so the cleared value is saved right away.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.Shop.OptionValues;

public partial class MainShopOptionValueEditImageAssetSelectForm : DevExpressXtraFormBase
{
    private ShopOptionValueViewModel _model;

    public MainShopOptionValueEditImageAssetSelectForm()
    {
        InitializeComponent();
    }

    public void Initialize(ShopOptionValueViewModel model)
    {
        _model = model;
        ShopContext context = MainHost.Instance.ShopContext;
        _model.Model.Initialize(context);
    }

    protected override async Task FillItemToControls()
    {
        await base.FillItemToControls();
        Text = _model.Name;
        textTextBox.ControlValue = _model.ValueFullIntelli;
    }

    protected override async Task FillControlsToItem()
    {
        await base.FillControlsToItem();
        ShopContext context = MainHost.Instance.ShopContext;
        // A null control value, as after reset, leaves Value null through the null-conditional
        // call.
        _model.Model.Value = textTextBox.ControlValue?.ToString();
        _model.Model.CheckResetIfDefault(context, false);
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // The base update runs only when the information allows it for this form's UuiController.
        if (information.CanDoUpdateUI(UuiController))
        {
            base.DoUpdateUI(information);
        }
    }

    private async void MainShopOptionValueEditSingleLineHtmlForm_Load(object sender, EventArgs e)
    {
        try
        {
            CenterToParent();
            await InitiallyFillLists();
            await FillItemToControls();
            PerformUpdateUI(null);
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private async void buttonOK_Click(object sender, EventArgs e)
    {
        try
        {
            // The button has already set DialogResult, which would close the form. So the value is
            // held here and None is set, keeping the dialog open while the async save runs.
            DialogResult dialogResult = DialogResult;
            DialogResult = DialogResult.None;
            try
            {
                await FillControlsToItem();
                // The saved result is restored only after a successful save, which then closes the
                // form.
                DialogResult = dialogResult;
            }
            catch (ValidationException)
            {
                // On a failed validation the dialog stays open, and the exception is rethrown to
                // be reported below.
                DialogResult = DialogResult.None;
                throw;
            }
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
        }
    }

    private void myTextEdit1_EditValueChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void buttonReset_Click(object sender, EventArgs e)
    {
        using WaitCursor waitCursor = new WaitCursor(this, WaitCursorOption.ShortSleep);
        textTextBox.ControlValue = null;
        CmdOK.PerformClick();
    }
}
