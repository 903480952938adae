/*
 * Edits a shop discount: its code, whether the reduction is a money amount or a percentage and its
 * value, an optional cap on uses, and a validity period. Initialize must run with the model first,
 * because FillItemToControls and FillControlsToItem copy between the controls and that model and
 * do nothing while it is null. Every editor's change event goes through notifyNeedUpdateUI to
 * DoUpdateUI. DoUpdateUI enables or disables the end-date and usage-count editors, limits the
 * value and refreshes the unit label. CanStore checks the current input without touching the
 * model.
 */
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.Main.Shop.Discounts
{
    public partial class ShopDiscountCoreEditControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set only by Initialize; until then the fill methods skip copying and CanStore checks the
        /// code against id 0.
        /// </summary>
        private ShopDiscountModel _model;

        public ShopDiscountCoreEditControl()
        {
            this.InitializeComponent();
            if (!DesignModeHelper.IsDesignMode)
            {
                // Grid lines come from a setting and are read only at run time.
                mainTablePanel.ShowGrid = PageContent.Articles.Common.Creation.Impls.FieldCreationImplTablePanel.ConfigShowGridTyped();
                childTablePanel.ShowGrid = PageContent.Articles.Common.Creation.Impls.FieldCreationImplTablePanel.ConfigShowGridTyped();
            }
        }
        public void Initialize(ShopDiscountModel model)
        {
            if (DesignModeHelper.IsDesignMode)
                return;

            this._model = model;

            // Binds valueControl to the "Amount" entry of the model's multi-language text, so the
            // legal-entity switch holds a separate value per entity. updateUnitLabel is called
            // again whenever the selected entity changes.
            legalEntityControl.ConnectWith(new()
            {
                BindingInformation = [
                        new()
                        {
                            BindedControl = valueControl,
                            BindedText = _model.ToMultiLanguageText(MainHost.Instance.ShopContext)["Amount"],
                            PropertyMode = MultiLanguageOrCurrencyEditor.PropertyMode.LanguageCode
                        }
                    ],
                OnSelectedLegalEntityChanged = updateUnitLabel,
                DisplayKind = MultiLanguageOrCurrencyEditor.DisplayKind.All
            });

            ShopSettingsController shopSettings = new(MainHost.Instance.ShopContext);
            // In simple shop mode the entity rows are hidden, so a selection change is simulated
            // to load the bound value and give the unit label a currency.
            if (shopSettings.CalculatedUseSimpleOnlineShop)
            {
                legalEntityLabel.SetParentTablePanelRowVisibility(false, true);
                legalEntityControl.SetParentTablePanelRowVisibility(false, true);

                legalEntityControl.SimulateSelectedIndexChanged();
                updateUnitLabel();
            }
        }
        /// <summary>
        /// Returns 90% of the screen-pixel distance from the bottom of validFromControl to the
        /// bottom of the main panel, less its DPI-scaled bottom padding. For example, a panel
        /// bottom of 800 with a scaled padding of 10 gives 790; with the date editor ending at 500
        /// the gap is 290, truncated to 261.
        /// </summary>
        public int GetGap()
        {
            int heightOverall = mainTablePanel
                .RectangleToScreen(mainTablePanel.ClientRectangle).Bottom;
            heightOverall -= ExtendedControls.Core.General.HighDpiHelper.HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, mainTablePanel.Padding.Bottom);

            int heightFrom = validFromControl
                .RectangleToScreen(validFromControl.ClientRectangle).Bottom;
            int gap = heightOverall - heightFrom;

            gap = (int)(gap * 0.9);

            return gap;
        }
        /// <summary>
        /// Index 0 is money, so the label shows the selected entity's currency code, or empty if no
        /// entity is selected. Any other index, including -1 when nothing is selected, shows "%".
        /// </summary>
        private void updateUnitLabel()
        {
            labelUnit.Text = kindComboBox.SelectedIndex != 0
                ? "%"
                : legalEntityControl.SelectedLegalEntity?.CurrencyCode ?? string.Empty;
        }
        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            // The order sets the indices that the other methods test: 0 means Money and 1 means
            // Percent.
            kindComboBox.Properties.Items.Add(new MyTuple<string, ShopAmountMode>("Betrag", ShopAmountMode.Money));
            kindComboBox.Properties.Items.Add(new MyTuple<string, ShopAmountMode>("%", ShopAmountMode.Percent));
        }
        public override void FillItemToControls()
        {
            base.FillItemToControls();

            if (this._model.IsNotNull())
            {
                codeTextBox.Text = this._model.Code ?? string.Empty;
                // Any mode other than Money maps to the percent entry.
                kindComboBox.SelectedIndex = this._model.AmountMode != ShopAmountMode.Money ? 1 : 0;
                // The box means "no end date", the inverse of LimitValidUntil.
                validUntilCheckBox.Checked = !this._model.LimitValidUntil;
                validFromControl.DateTime = this._model.ValidFrom;
                validUntilControl.DateTime = this._model.ValidUntil;
                limitedAmountRadioButton.Checked = this._model.LimitCount;
                unlimitedAmountRadioButton.Checked = !this._model.LimitCount;
                amountControl.Value = this._model.UsageCount;
            }
        }
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            if (this._model.IsNotNull())
            {
                // The discount value reaches the model through the entity's bound text group, not
                // straight from valueControl.
                this._model.FromMultiLanguageText(legalEntityControl.GetBindedTextGroup(true), MainHost.Instance.ShopContext);
                this._model.Code = codeTextBox.Text.Trim();
                // An unselected combo (-1) is also stored as Percent.
                this._model.AmountMode = kindComboBox.SelectedIndex == 0 ? ShopAmountMode.Money : ShopAmountMode.Percent;
                this._model.LimitValidFrom = true;
                this._model.LimitValidUntil = !validUntilCheckBox.Checked;
                this._model.ValidFrom = validFromControl.DateTime;
                this._model.ValidUntil = validUntilControl.DateTime;
                this._model.LimitCount = limitedAmountRadioButton.Checked;
                // The cast drops any fraction; the integer mask on amountControl normally keeps
                // the value whole.
                this._model.UsageCount = (int)amountControl.Value;
            }

            // Runs even when no model is set.
            ValidateItem();
        }
        /// <summary>
        /// Storable only when all of these hold: the trimmed code is non-empty, the value is above
        /// 0, a limited count allows at least 1 use, and the code is not used by another discount
        /// (this model's id is excluded). When an end date applies, both dates must also lie after
        /// MinValue and the start must come strictly before the end. For example, 1 May to 1 May
        /// fails.
        /// </summary>
        public bool CanStore => !DesignModeHelper.IsDesignMode && codeTextBox.Text.Trim().Length > 0 && valueControl.Value > 0M
                        && (!limitedAmountRadioButton.Checked || amountControl.Value >= 1)
                        && !(!validUntilCheckBox.Checked && (validFromControl.DateTime <= System.DateTime.MinValue
                                || validUntilControl.DateTime <= System.DateTime.MinValue
                                || validFromControl.DateTime >= validUntilControl.DateTime))
                        && !DiscountCertCodeGenerator.ExistsDiscountCode(codeTextBox.Text.Trim(),
                            MainHost.Instance.ShopContext, this._model?.Id ?? 0);

        /// <summary>
        /// Marks the control as stale and applies the update at once, so enabled states follow
        /// every edit.
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            if (DesignModeHelper.IsDesignMode)
                return;

            this.NotifyNeedUpdateUI();
            this.PerformUpdateUI();
        }

        public override void DoUpdateUI(ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
                validUntilControl.Enabled = !validUntilCheckBox.Checked;
                amountControl.Enabled = limitedAmountRadioButton.Checked;
                // Money leaves the maximum at 0, which together with the default minimum of 0
                // leaves a DevExpress spin editor unbounded; percent caps the value at 100.
                valueControl.Properties.MaxValue = kindComboBox.SelectedIndex == 0 ? 0 : 100;
                updateUnitLabel();
            }
        }

        /// <summary>
        /// Each change handler below only asks for a UI refresh; state changes happen in
        /// DoUpdateUI.
        /// </summary>
        private void codeTextBox_EditValueChanged(object sender, System.EventArgs e)
        {
            this.notifyNeedUpdateUI();
        }
        private void kindComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            notifyNeedUpdateUI();
        }
        private void legalEntityControl_TextHasChanged(object sender, System.EventArgs e)
        {
            notifyNeedUpdateUI();
        }
        private void valueControl_EditValueChanged(object sender, System.EventArgs e)
        {
            notifyNeedUpdateUI();
        }
        private void amountCheckEdit_CheckedChanged(object sender, System.EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void validUntilCheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void validFromControl_EditValueChanged(object sender, System.EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void validUntilControl_EditValueChanged(object sender, System.EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void amountControl_EditValueChanged(object sender, System.EventArgs e)
        {
            notifyNeedUpdateUI();
        }
        
    }
}
