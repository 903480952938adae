/*
 * Edits a pay-by-invoice payment method by forwarding each step of the base form's lifecycle to
 * the embedded edit control, always after the base step has run. On load it fills lists, then
 * copies the item into the controls, then refreshes the UI; OK copies the controls back into the
 * item before the dialog may close.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.PaymentMethods.Base;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.Shop.PaymentMethods.ViaInvoice
{
    public partial class ShopPaymentMethodViaInvoiceEditForm : PaymentMethodEditFormBase
    {
        public ShopPaymentMethodViaInvoiceEditForm()
        {
            InitializeComponent();
        }

        public override void DoInitialize()
        {
            editControl.Initialize(Model);
        }

        protected override async Task InitiallyFillLists()
        {
            await base.InitiallyFillLists();
            editControl.InitiallyFillLists();
        }

        protected override async Task FillItemToControls()
        {
            await base.FillItemToControls();
            editControl.FillItemToControls();
        }

        protected override async Task FillControlsToItem()
        {
            await base.FillControlsToItem();
            editControl.FillControlsToItem();
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                // OK stays disabled until the edit control reports that its values can be stored.
                CmdOK.Enabled = editControl.CanStore;
            }
        }

        private async void ShopPaymentMethodEditForm_Load(object sender, System.EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    CenterToParent();

                    // Lists are filled before the item is copied in, so the item's values can be
                    // matched against them.
                    await InitiallyFillLists();
                    await FillItemToControls();

                    PerformUpdateUI(null);
                }
            }
            catch (System.Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private async void buttonOK_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The OK button carries DialogResult.OK, so that result is already set by now.
                // Setting None keeps the form open during the await, and the saved result is
                // restored only if FillControlsToItem succeeds.
                var dialogResult = DialogResult;
                DialogResult = DialogResult.None;
                try
                {
                    await FillControlsToItem();
                    DialogResult = dialogResult;
                }
                catch (ValidationException)
                {
                    // The failure is rethrown so the outer catch reports it, while the dialog
                    // stays open for correction.
                    DialogResult = DialogResult.None;
                    throw;
                }
            }
            catch (System.Exception ex)
            {
                MainHost.Instance.NotifyAboutException(ex);
            }
        }

        private void legalEntityControl_NeedUpdateUI(object sender, System.EventArgs e)
        {
            // A change inside the edit control re-evaluates the UI, including whether OK is
            // enabled.
            PerformUpdateUI(null);
        }
    }
}
