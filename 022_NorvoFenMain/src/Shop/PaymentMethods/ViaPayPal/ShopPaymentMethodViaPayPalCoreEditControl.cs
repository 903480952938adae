/*
 * Edits the PayPal settings of a shop payment method model: a fee amount with its mode (currency
 * amount or percentage), a VAT rate chosen by index, and three API credentials. Initialize must
 * run before the base-class lifecycle overrides, because they read and write the stored model
 * without null checks. InitiallyFillLists builds the combo items, FillItemToControls copies model
 * values into the controls, and FillControlsToItem writes trimmed values back and then validates.
 * Each edit handler requests a UI update and performs it at once.
 */
using DevExpress.XtraEditors.Repository;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Articles;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.General;

namespace NorvoFen.Main.Shop.PaymentMethods.ViaPayPal
{
    public partial class ShopPaymentMethodViaPayPalCoreEditControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Assigned only by Initialize; every lifecycle override dereferences it.
        /// </summary>
        private ShopPaymentMethodModel _model;

        public ShopPaymentMethodViaPayPalCoreEditControl()
        {
            InitializeComponent();
        }

        // Init
        public void Initialize(ShopPaymentMethodModel model)
        {
            _model = model;
        }

        // Props
        public bool CanStore
        {
            get
            {
                // Reads the untrimmed text, but a whitespace-only field still counts as empty, so
                // this agrees with the check ValidateItem makes on the trimmed model values.
                return
                    !string.IsNullOrWhiteSpace(payPalApiPasswordTextBox.Text) &&
                    !string.IsNullOrWhiteSpace(payPalApiUserNameTextBox.Text) &&
                    !string.IsNullOrWhiteSpace(payPalSignatureTextBox.Text);
            }
        }

        private void notifyNeedUpdateUI()
        {
            // Marks the UI as needing an update, then performs the update right away with no
            // information object.
            NotifyNeedUpdateUI();
            PerformUpdateUI(null);
        }

        private void adjustVatFactorComboBox()
        {
            // Without a legal entity no VAT factors are known, and the combo box keeps whatever
            // items it already has.
            if (_model.LegalEntity == null)
            {
                return;
            }

            // old index
            int oldIndex = vatFactorComboBox.SelectedIndex;

            // adjust
            vatFactorComboBox.Properties.Items.Clear();

            // add items
            decimal[] vatFactors = _model.LegalEntity.GetVatFactors();
            // Repeated factors are skipped, so two entries of 0.19 produce a single item.
            HashSet<decimal> alreadyAdded = new HashSet<decimal>();

            foreach (decimal vatFactor in vatFactors)
            {
                // Factors rejected by IsSelectableVatFactor are left out, so an item's position
                // depends on the filtered order and not on its place in the entity's array.
                if (alreadyAdded.Contains(vatFactor) == false &&
                    vatFactor.IsSelectableVatFactor() == true)
                {
                    alreadyAdded.Add(vatFactor);
                    // Shows the rounded percentage, so a factor of 0.07 becomes 7 before rounding
                    // and is listed with a trailing " %".
                    vatFactorComboBox.Properties.Items.Add(RoundingHelper.Round(vatFactor * 100) + " %");
                }
            }

            // reset index
            vatFactorComboBox.SelectedIndex = oldIndex;
        }

        // Events

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // base
            if (information.CanDoUpdateUI(UuiController) == true)
            {
                // The base update runs only when the information permits it for this control's
                // UuiController.
                base.DoUpdateUI(information);
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            // fill adjust comboboxes
            amountKindControl.Properties.Items.Add(new MyTuple<string, ShopAmountMode>(_model.LegalEntity != null ? _model.LegalEntity.CurrencyCode : string.Empty, ShopAmountMode.Amount));
            // Item order is relied on elsewhere: index 0 is Amount (labelled with the entity's
            // currency code, or empty without an entity) and index 1 is Percentage.
            amountKindControl.Properties.Items.Add(new MyTuple<string, ShopAmountMode>("%", ShopAmountMode.Percentage));

            // fill vat factors
            adjustVatFactorComboBox();
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            amountControl.Value = _model.Amount;
            // Every mode other than Amount maps to index 1.
            amountKindControl.SelectedIndex = _model.AmountMode == ShopAmountMode.Amount ? 0 : 1;
            // VatFactorToUse is a position in the filtered combo list, not a rate.
            vatFactorComboBox.SelectedIndex = _model.VatFactorToUse;
            payPalApiUserNameTextBox.Text = _model.PayPalApiUserName;
            payPalApiPasswordTextBox.Text = _model.PayPalApiPassword;
            payPalSignatureTextBox.Text = _model.PayPalSignature;

            // update ui
            PerformUpdateUI(null);
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // fill
            _model.Type = ShopPaymentMethod.ViaPayPal;
            // The name is taken from the description of the payment type set on the line above.
            _model.Name = Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper.GetEnumDescription(_model.Type, true);
            _model.Amount = amountControl.Value;
            // Index 0 gives Amount; any other index, including -1 when nothing is selected, gives
            // Percentage.
            _model.AmountMode = amountKindControl.SelectedIndex == 0 ? ShopAmountMode.Amount : ShopAmountMode.Percentage;
            _model.VatFactorToUse = vatFactorComboBox.SelectedIndex;
            // Credentials are stored trimmed, so leading or trailing spaces typed by the user are
            // dropped.
            _model.PayPalApiUserName = payPalApiUserNameTextBox.Text.Trim();
            _model.PayPalApiPassword = payPalApiPasswordTextBox.Text.Trim();
            _model.PayPalSignature = payPalSignatureTextBox.Text.Trim();

            // verify
            ValidateItem();
        }

        public override void ValidateItem()
        {
            base.ValidateItem();

            // Prüfen
            if (string.IsNullOrWhiteSpace(_model.PayPalApiUserName) || string.IsNullOrWhiteSpace(_model.PayPalApiPassword) || string.IsNullOrWhiteSpace(_model.PayPalSignature))
            {
                // The exception always points at the user name box, even when only the password or
                // signature is empty.
                throw new ValidationException("Zahlungsart-PayPal-Informationen müssen angegeben werden.", payPalApiUserNameTextBox);
            }
        }

        private void amountControl_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void amountKindControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void payPalApiUserNameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void payPalApiPasswordTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void payPalSignatureTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void myInfoSmallPictureBox1_Click(object sender, EventArgs e)
        {
            // Clicking the info icon hands a help command to the application host.
            MainHost.Instance.ExecuteOnlineCommand("help-onlineshop-paymentmethod-paypal", null);
        }
    }
}
