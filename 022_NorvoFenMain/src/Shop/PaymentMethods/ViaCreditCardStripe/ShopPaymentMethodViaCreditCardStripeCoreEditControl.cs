/*
 * Edits a Stripe credit card payment method model: a fee amount with its kind, a VAT rate, and the
 * public and secret Stripe keys. Initialize must supply the model first, because
 * InitiallyFillLists, FillItemToControls and FillControlsToItem all dereference it without a null
 * check. InitiallyFillLists builds the combo items before FillItemToControls selects entries by
 * index, and FillControlsToItem writes the index-based choices back and then validates. Each edit
 * handler triggers an immediate UI update pass through the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Shop.PaymentMethods.ViaCreditCardStripe;

public partial class ShopPaymentMethodViaCreditCardStripeCoreEditControl : DevExpressXtraUserControlBase {

    /// <summary>
    /// Model being edited; assigned only by Initialize and shared by every fill and validation
    /// step.
    /// </summary>
    private ShopPaymentMethodModel _model;

    public ShopPaymentMethodViaCreditCardStripeCoreEditControl() {
        this.InitializeComponent();

        bool isDesignMode = DesignModeHelper.IsDesignMode;
    }

    public void Initialize(ShopPaymentMethodModel model) {
        _model = model;
    }

    /// <summary>
    /// Reads the live text of both key boxes, while ValidateItem checks the trimmed values already
    /// written to the model.
    /// </summary>
    public bool CanStore {
        get {
            return !string.IsNullOrWhiteSpace(this.stripePublicApiKeyTextBox.Text) &&
                   !string.IsNullOrWhiteSpace(this.stripeApiKeyTextBox.Text);
        }
    }

    /// <summary>
    /// Flags the UI as stale and runs the update pass at once rather than waiting for a later
    /// cycle.
    /// </summary>
    private void notifyNeedUpdateUI() {
        base.NotifyNeedUpdateUI();
        base.PerformUpdateUI(null);
    }

    /// <summary>
    /// The model keeps a list index, so this list must be built the same way each time: duplicates
    /// and unselectable factors are dropped in source order. A factor of 0.19 is multiplied to 19,
    /// rounded, and shown as "19 %". Without a legal entity the list stays as it was.
    /// </summary>
    private void adjustVatFactorComboBox() {
        if (_model.LegalEntity == null) {
            return;
        }

        int selectedIndexOld = this.vatFactorComboBox.SelectedIndex;

        this.vatFactorComboBox.Properties.Items.Clear();

        decimal[] vatFactors = _model.LegalEntity.GetVatFactors();
        var valueAdded = new HashSet<decimal>();
        foreach (var f in vatFactors) {
            if (!valueAdded.Contains(f) && f.IsSelectableVatFactor()) {
                valueAdded.Add(f);
                this.vatFactorComboBox.Properties.Items.Add(NorvoFen.Main.Shop.Articles.RoundingHelper.Round(f * 100M) + " %");
            }
        }

        // Restores the previous position, not the previous rate, so a changed factor list can move
        // the selection to a different rate.
        this.vatFactorComboBox.SelectedIndex = selectedIndexOld;
    }
    public override void DoUpdateUI(UpdateUIInformation information) {
        if (information.CanDoUpdateUI(this.UuiController)) {
            base.DoUpdateUI(information);
        }
    }
    public override void InitiallyFillLists() {
        base.InitiallyFillLists();

        // Insertion order defines the index mapping used by both fill methods: index 0 is a fixed
        // amount in the entity's currency (empty text without an entity), index 1 is a percentage.
        this.amountKindControl.Properties.Items.Add(new RuntimeBase.Collections.MyTuple<string, NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper.ShopAmountMode>(_model.LegalEntity?.CurrencyCode ?? string.Empty, NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper.ShopAmountMode.Fix));
        this.amountKindControl.Properties.Items.Add(new RuntimeBase.Collections.MyTuple<string, NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper.ShopAmountMode>("%", NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper.ShopAmountMode.Percentage));

        this.adjustVatFactorComboBox();
    }

    public override void FillItemToControls() {
        base.FillItemToControls();

        this.amountControl.Value = _model.Amount;
        // Mode 0 selects the first entry; every other mode value selects the percentage entry.
        this.amountKindControl.SelectedIndex = _model.AmountMode == 0 ? 0 : 1;

        // The stored value is a position in the filtered VAT list built above.
        this.vatFactorComboBox.SelectedIndex = _model.VatFactorToUse;

        this.stripeApiKeyTextBox.Text = _model.StripeApiKey;
        this.stripePublicApiKeyTextBox.Text = _model.StripePublicApiKey;

        base.PerformUpdateUI(null);
    }

    public override void FillControlsToItem() {
        base.FillControlsToItem();

        // Type and display name are overwritten on every save, whatever the model held before.
        _model.Type = ShopPaymentMethod.CreditCardStripe;
        _model.Name = Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper.GetEnumDescription(_model.Type, true);
        _model.Amount = this.amountControl.Value;
        _model.AmountMode = this.amountKindControl.SelectedIndex == 0 ? NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper.ShopAmountMode.Fix : NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper.ShopAmountMode.Percentage;
        _model.VatFactorToUse = this.vatFactorComboBox.SelectedIndex;
        _model.StripeApiKey = this.stripeApiKeyTextBox.Text.Trim();
        _model.StripePublicApiKey = this.stripePublicApiKeyTextBox.Text.Trim();

        // Runs after all fields are written, so a validation failure leaves the model already
        // updated.
        this.ValidateItem();
    }

    public override void ValidateItem() {
        base.ValidateItem();

        if (string.IsNullOrWhiteSpace(_model.StripePublicApiKey) || string.IsNullOrWhiteSpace(_model.StripeApiKey)) {
            // Names the public key box as the error's control even when only the secret key is
            // blank.
            throw new RuntimeBase.App.ValidationException("Stripe-Informationen müssen angegeben werden.", this.stripePublicApiKeyTextBox);
        }
    }

    private void amountControl_EditValueChanged(object sender, EventArgs e) {
        this.notifyNeedUpdateUI();
    }

    private void amountKindControl_SelectedIndexChanged(object sender, EventArgs e) {
        this.notifyNeedUpdateUI();
    }
    private void stripePublicApiKeyTextBox_EditValueChanged(object sender, EventArgs e) {
        this.notifyNeedUpdateUI();
    }
    private void stripeApiKeyTextBox_EditValueChanged(object sender, EventArgs e) {
        this.notifyNeedUpdateUI();
    }
    private void myInfoSmallPictureBox1_Click(object sender, EventArgs e) {
        MainHost.Instance.ExecuteOnlineCommand("help-onlineshop-paymentmethod-creditcard-stripe", null);
    }
}
