/*
 * Edits a prepayment payment method held in a ShopPaymentMethodModel: a fee amount with fixed or
 * percentage mode, a VAT rate and the bank details printed on invoices. Initialize must run before
 * the fill methods, because InitiallyFillLists, FillItemToControls and FillControlsToItem all read
 * _model. FillItemToControls copies the model into the controls, and FillControlsToItem writes the
 * controls back and then runs ValidateItem. Each edit handler requests and immediately performs a
 * UI update.
 */
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.Main.Shop.Articles;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.App;
using NorvoFen.Main.Tools;
using NorvoFen.Main.AppHost;

namespace NorvoFen.Main.Shop.PaymentMethods.ViaVorkasse
{
	public partial class ShopPaymentMethodViaVorkasseCoreEditControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
	{
		private ShopPaymentMethodModel _model;

		public ShopPaymentMethodViaVorkasseCoreEditControl()
		{
			InitializeComponent();
		}

		public void Initialize(ShopPaymentMethodModel model)
		{
			_model = model;
		}

        /// <summary>
        /// True only when IBAN, BIC and bank name all hold non-whitespace text, read straight from
        /// the editors rather than the model.
        /// </summary>
        public bool CanStore
		{
			get { return !string.IsNullOrWhiteSpace(invoiceIbanTextEdit.Text) && !string.IsNullOrWhiteSpace(invoiceBicTextEdit.Text) && !string.IsNullOrWhiteSpace(invoiceBankNameTextEdit.Text); }
		}

		/// <summary>
		/// Marks the UI as stale, then refreshes it right away.
		/// </summary>
		private void notifyNeedUpdateUI()
		{
			NotifyNeedUpdateUI();
			PerformUpdateUI(null);
		}

		/// <summary>
		/// Rebuilds the VAT list from the legal entity, skipping duplicate and non-selectable
		/// factors. For factors 0.19, 0.07 and 0.19, with both rates selectable, the list gets two
		/// entries in that order. Without a legal entity the list is left unchanged.
		/// </summary>
		private void adjustVatFactorComboBox()
		{
			if (_model.LegalEntity == null)
				return;

			int selectedIndex = vatFactorComboBox.SelectedIndex;

			vatFactorComboBox.Properties.Items.Clear();

			decimal[] vatFactors = _model.LegalEntity.GetVatFactors();
			HashSet<decimal> alreadyAdded = new HashSet<decimal>();
			foreach (decimal vatFactor in vatFactors)
			{
				if (alreadyAdded.Contains(vatFactor))
					continue;
				if (!vatFactor.IsSelectableVatFactor())
					continue;

				alreadyAdded.Add(vatFactor);

				vatFactorComboBox.Properties.Items.Add(RoundingHelper.Round(vatFactor * 100) + " %");
			}

			// Restores the earlier position, not the earlier rate, so it can point to another rate
			// if the list changed.
			vatFactorComboBox.SelectedIndex = selectedIndex;
		}

        public override void DoUpdateUI(UpdateUIInformation information)
		{
			// Skips the base update unless the information allows an update under this control's
			// UuiController.
			if (information.CanDoUpdateUI(UuiController))
			{
				base.DoUpdateUI(information);
			}
		}

		public override void InitiallyFillLists()
		{
			base.InitiallyFillLists();

			// Index 0 means Fixed, labelled with the currency code or empty; index 1 means
			// percentage. Both fill methods rely on this order.
			amountKindControl.Properties.Items.Add(new MyTuple<string, ShopAmountMode>(_model.LegalEntity == null ? string.Empty : _model.LegalEntity.CurrencyCode, ShopAmountMode.Fixed));
			amountKindControl.Properties.Items.Add(new MyTuple<string, ShopAmountMode>("%", ShopAmountMode.RelationalAmountToPrice));

			adjustVatFactorComboBox();
		}

		public override void FillItemToControls()
		{
			base.FillItemToControls();

			amountControl.Value = _model.Amount;
			// Any mode other than Fixed selects the percentage entry.
			amountKindControl.SelectedIndex = _model.AmountMode != ShopAmountMode.Fixed ? 1 : 0;
			// VatFactorToUse is an index into the filtered VAT list.
			vatFactorComboBox.SelectedIndex = _model.VatFactorToUse;

			invoiceIbanTextEdit.Text = _model.InvoiceIban;
			invoiceBicTextEdit.Text = _model.InvoiceBic;
			invoiceBankNameTextEdit.Text = _model.InvoiceBankName;

			PerformUpdateUI(null);
		}

		public override void FillControlsToItem()
		{
			base.FillControlsToItem();

			// Type and name are overwritten on every save.
			_model.Type = ShopPaymentMethod.ViaVorkasse;
			_model.Name = StringHelper.GetEnumDescription(_model.Type, true);
			_model.Amount = amountControl.Value;
			_model.AmountMode = amountKindControl.SelectedIndex == 0 ? ShopAmountMode.Fixed : ShopAmountMode.RelationalAmountToPrice;
			_model.VatFactorToUse = vatFactorComboBox.SelectedIndex;

			// The values are trimmed before storing, so ValidateItem checks the trimmed text.
			_model.InvoiceIban = invoiceIbanTextEdit.Text.Trim();
			_model.InvoiceBic = invoiceBicTextEdit.Text.Trim();
			_model.InvoiceBankName = invoiceBankNameTextEdit.Text.Trim();

			ValidateItem();
		}

		public override void ValidateItem()
		{
			base.ValidateItem();

			if (string.IsNullOrWhiteSpace(_model.InvoiceIban) || string.IsNullOrWhiteSpace(_model.InvoiceBic) || string.IsNullOrWhiteSpace(_model.InvoiceBankName))
			{
				// The exception points to the IBAN field even when only BIC or bank name is blank.
				throw new ValidationException("Vorkasse-Informationen müssen angegeben werden.", invoiceIbanTextEdit);
			}
		}

		private void amountControl_EditValueChanged(object sender, System.EventArgs e)
		{
			notifyNeedUpdateUI();
		}

		private void amountKindControl_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			notifyNeedUpdateUI();
		}

        private void invoiceIbanTextEdit_EditValueChanged(object sender, System.EventArgs e)
		{
			notifyNeedUpdateUI();
		}

        private void invoiceBicTextEdit_EditValueChanged(object sender, System.EventArgs e)
		{
			notifyNeedUpdateUI();
		}

        private void invoiceBankNameTextEdit_EditValueChanged(object sender, System.EventArgs e)
		{
			notifyNeedUpdateUI();
		}

		private void myInfoSmallPictureBox1_Click(object sender, System.EventArgs e)
		{
            // Opens the online help for this payment method.
            AppHost.MainHost.Instance.ExecuteOnlineCommand("help-onlineshop-paymentmethod-vorkasse", null);
		}
    }
}
