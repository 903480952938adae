/*
 * Edits one shop legal entity model: its name, language code, currency code, decimal and thousands
 * separators, and an ordered list of VAT factors. Initialize must run first because every fill and
 * validation method dereferences the stored model. InitiallyFillLists loads the language choices,
 * FillItemToControls copies the model into the controls, and FillControlsToItem writes the trimmed
 * values back and then validates. VAT factors live in the list box as ElementWrapper items and are
 * added or edited through a dialog, removed after a confirmation, and reordered with the move
 * buttons. The change handlers funnel into notifyNeedUpdateUI, after which DoUpdateUI enables the
 * list buttons from the current selection.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MoreLinq;
using DevExpress.XtraEditors;
using ZetaAsync;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.Main.PageContent.Articles.Common.Creation.Impls;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Configuration;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.Shop.LegalEntities
{
    public partial class ShopLegalEntityCoreEditControl : DevExpressXtraUserControlBase
    {
        #region Variablen

        /// <summary>
        /// Set only by Initialize; read and written by the fill and validation methods, so it is
        /// null until Initialize has run.
        /// </summary>
        private ShopLegalEntityModel _model;
        /// <summary>
        /// True only while fillVatFactorList rebuilds the list box; the finally block resets it
        /// even when reading the model throws.
        /// </summary>
        private bool _insideFillElementList;
        /// <summary>
        /// True for the duration of a move-up or move-down click, while items and selection are
        /// being rearranged.
        /// </summary>
        private bool _ignoreSelectionChange;

        #endregion

        #region Konstruktoren und Initialisierung

        public ShopLegalEntityCoreEditControl()
        {
            InitializeComponent();

            // The grid setting is read from configuration only at runtime, so the designer keeps
            // the panel's default.
            if (!DesignModeHelper.IsDesignMode) mainTablePanel.ShowGrid = FieldCreationImplTablePanel.ConfigShowGridTyped();
        }

        /// <summary>
        /// Stores the model for later fill calls; for a simple shop the name and language rows,
        /// including the language help icon, are hidden.
        /// </summary>
        public void Initialize(ShopLegalEntityModel model, bool isSimpleShop)
        {
            _model = model;

            if (isSimpleShop)
            {
                nameLabel.Visible = false;
                nameTextBox.Visible = false;
                languageLabel.Visible = false;
                languageComboBox.Visible = false;
                mySimpleSvgPictureControl2.Visible = false;
                // Direct children whose top lies below the language box's bottom are shifted up by
                // the currency box's current top, to close the gap left by the hidden rows.
                var delta = currencyComboBox.Top;
                Controls.Cast<Control>().Where(c => c.Top > languageComboBox.Bottom).ForEach(c => c.Top -= delta);
            }
        }

        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            var shopSettingsController = new ShopSettingsController(AppHost.MainHost.Instance.ShopContext);
            var possibleTypes = shopSettingsController.GetAllLanguageCodes();
            // The codes are appended without clearing, so calling this more than once would list
            // them repeatedly.
            languageComboBox.Properties.Items.AddRange(possibleTypes.Cast<object>().ToArray());
        }

        private void fillVatFactorList()
        {
            _insideFillElementList = true;
            try
            {
                var vatFactors = _model.GetVatFactors();
                vatFactorsListBox.Items.Clear();
                // Index(0) pairs each factor with its zero-based position, so factors [0.19, 0.07]
                // become wrappers with order positions 0 and 1, in model order.
                vatFactors.Index(0).ForEach(vf =>
                    vatFactorsListBox.Items.Add(new ElementWrapper(vf.Value, vf.Key)));
            }
            finally
            {
                _insideFillElementList = false;
            }
        }

        #endregion

        #region VkDataControlBaseAbstract

        /// <summary>
        /// The VAT list is rebuilt last and the UI update follows so the button states match the
        /// freshly loaded list.
        /// </summary>
        public override void FillItemToControls()
        {
            base.FillItemToControls();

            nameTextBox.Text = _model.Name;
            languageComboBox.Text = _model.LanguageCode;
            currencyComboBox.Text = _model.CurrencyCode;
            decimalSeparatorControl.Text = _model.DecimalSeparator;
            thousandsSeparatorControl.Text = _model.ThousandsSeparator;
            fillVatFactorList();
            PerformUpdateUI();
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // The model is updated field by field before ValidateItem runs, so it already holds
            // the new values when a ValidationException is thrown.
            _model.Name = nameTextBox.Text.Trim();
            _model.LanguageCode = languageComboBox.Text.Trim();
            _model.CurrencyCode = currencyComboBox.Text.Trim();
            // The factors are taken in the list box's visual order, so moving items up or down
            // changes the stored order.
            _model.SetVatFactors(vatFactorsListBox.Items.Cast<ElementWrapper>().Select(e => e.VatFactor));
            _model.DecimalSeparator = decimalSeparatorControl.Text.Trim();
            _model.ThousandsSeparator = thousandsSeparatorControl.Text.Trim();
            ValidateItem();
        }

        public override void ValidateItem()
        {
            base.ValidateItem();

            // The first failing check throws, carrying the control to point the user at; name and
            // thousands separator are not checked here, unlike in CanStore.
            if (string.IsNullOrWhiteSpace(_model.LanguageCode)) throw new ValidationException("Bitte wählen Sie eine Sprache aus.", languageComboBox);
            if (string.IsNullOrWhiteSpace(_model.CurrencyCode)) throw new ValidationException("Bitte geben Sie eine Währung ein.", currencyComboBox);
            if (!_model.GetVatFactors().Any()) throw new ValidationException("Bitte geben Sie mindestens einen MwSt.-Satz ein.", vatFactorsListBox);
            if (string.IsNullOrWhiteSpace(_model.DecimalSeparator)) throw new ValidationException("Bitte geben Sie ein Dezimaltrennzeichen ein.", decimalSeparatorControl);
        }

        #endregion
        #region Hilfsmethoden

        /// <summary>
        /// True only when all five text inputs are non-blank after trimming and at least one VAT
        /// factor is listed.
        /// </summary>
        public bool CanStore =>
            nameTextBox.Text.Trim().Length > 0 &&
            languageComboBox.Text.Trim().Length > 0 &&
            currencyComboBox.Text.Trim().Length > 0 &&
            decimalSeparatorControl.Text.Trim().Length > 0 &&
            thousandsSeparatorControl.Text.Trim().Length > 0 &&
            vatFactorsListBox.ItemCount > 0;

        /// <summary>
        /// Runs synchronously and returns a completed task, so the async handlers can await it
        /// inside their try blocks.
        /// </summary>
        private Task notifyNeedUpdateUI()
        {
            NotifyNeedUpdateUI();
            PerformUpdateUI();
            return Task.CompletedTask;
        }

        #endregion

        #region Buttons und Elemente

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
                // Edit and remove need a selection; with three items and index 2 selected, up is
                // enabled (2 > 0) and down disabled (2 is not < 2).
                buttonRemoveVatFactor.Enabled = buttonEditVatFactor.Enabled = vatFactorsListBox.SelectedItem != null;
                buttonMoveUp.Enabled = vatFactorsListBox.SelectedItem != null && vatFactorsListBox.SelectedIndex > 0;
                buttonMoveDown.Enabled = vatFactorsListBox.SelectedItem != null && vatFactorsListBox.SelectedIndex < vatFactorsListBox.Items.Count - 1;
            }
        }

        /// <summary>
        /// The handlers are async void, so each catches its own exceptions and hands them to the
        /// host instead of letting them escape to the message loop.
        /// </summary>
        private async void currencyComboBox_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                await notifyNeedUpdateUI();
            }
            catch (Exception exc)
            {
                AppHost.MainHost.Instance.NotifyAboutException(exc);
            }
        }

        private async void buttonAddVatFactor_Click(object sender, EventArgs e)
        {
            try
            {
                using (var form = new MainShopLegalEntityVatFactorEditForm())
                {
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        // The new wrapper's order position is the current item count, so with two
                        // items it gets position 2 and is appended at the end.
                        vatFactorsListBox.Items.Add(new ElementWrapper(form.GetFactor(), vatFactorsListBox.ItemCount));
                        await notifyNeedUpdateUI();
                    }
                }
            }
            catch (Exception exc)
            {
                AppHost.MainHost.Instance.NotifyAboutException(exc);
            }
        }

        private async void buttonRemoveVatFactor_Click(object sender, EventArgs e)
        {
            try
            {
                // The No button is the default, so pressing Enter keeps the factor.
                var mbrr = AppHost.MainHost.Instance.MessageBoxShow(new MyMessageBoxInformation
                {
                    Owner = this,
                    Text = "Möchten Sie den MwSt.-Satz wirklich löschen?",
                    Caption = RuntimeBaseConfiguration.ApplicationTitle,
                    Buttons = MessageBoxButtons.YesNo,
                    Icon = MessageBoxIcon.Question,
                    DefaultButton = MessageBoxDefaultButton.Button2
                }.SetButtonText(DialogResult.Yes, "MwSt.-Satz löschen")
                    .SetButtonText(DialogResult.No, Resources.SR_Cancel));
                if (mbrr == DialogResult.Yes)
                {
                    // Only reachable with a selection, because DoUpdateUI disables this button
                    // when nothing is selected.
                    vatFactorsListBox.Items.RemoveAt(vatFactorsListBox.SelectedIndex);
                    await notifyNeedUpdateUI();
                }
            }
            catch (Exception exc)
            {
                AppHost.MainHost.Instance.NotifyAboutException(exc);
            }
        }

        private void buttonMoveUp_Click(object sender, EventArgs e)
        {
            _ignoreSelectionChange = true;
            // Order positions are synchronized with the list synchronously before the move and
            // again after it.
            vatFactorsListBox.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation
                { AsynchronousMode = AsynchronousMode.None, StoreInformation = StoreInformation.All });
            var selectedIndex = vatFactorsListBox.SelectedIndex;
            vatFactorsListBox.MoveItemUpByOne(vatFactorsListBox.SelectedIndex);
            // The selection follows the moved item: index 2 becomes 1; the button is enabled only
            // when the index is above 0, so the result is never negative.
            vatFactorsListBox.SelectedIndex = selectedIndex - 1;
            vatFactorsListBox.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation
                { AsynchronousMode = AsynchronousMode.None, StoreInformation = StoreInformation.All });
            PerformUpdateUI();
            _ignoreSelectionChange = false;
        }

        private void buttonMoveDown_Click(object sender, EventArgs e)
        {
            _ignoreSelectionChange = true;
            vatFactorsListBox.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation
                { AsynchronousMode = AsynchronousMode.None, StoreInformation = StoreInformation.All });
            var selectedIndex = vatFactorsListBox.SelectedIndex;
            vatFactorsListBox.MoveItemDownByOne(vatFactorsListBox.SelectedIndex);
            // The selection follows the moved item to index + 1, which stays in range because the
            // button is disabled on the last item.
            vatFactorsListBox.SelectedIndex = selectedIndex + 1;
            vatFactorsListBox.EnsureItemsOrderPositionsSet(new OrderPositionStoreInformation
                { AsynchronousMode = AsynchronousMode.None, StoreInformation = StoreInformation.All });
            PerformUpdateUI();
            _ignoreSelectionChange = false;
        }

        private async void vatFactorsListBox_TextChanged(object sender, EventArgs e)
        {
            try
            {
                await notifyNeedUpdateUI();
            }
            catch (Exception exc)
            {
                AppHost.MainHost.Instance.NotifyAboutException(exc);
            }
        }

        private async void vatFactorsListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                await notifyNeedUpdateUI();
            }
            catch (Exception exc)
            {
                AppHost.MainHost.Instance.NotifyAboutException(exc);
            }
        }

        private async void vatFactorsListBox_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                // Updating first makes the Edit button's Enabled state reflect the selection just
                // made, so the click is forwarded only when an item is selected.
                await notifyNeedUpdateUI();
                if (buttonEditVatFactor.Enabled)
                    buttonEditVatFactor.PerformClick();
            }
            catch (Exception exc)
            {
                AppHost.MainHost.Instance.NotifyAboutException(exc);
            }
        }
        /// <summary>
        /// The selected wrapper is changed in place rather than replaced, so its position in the
        /// list stays the same.
        /// </summary>
        private async void buttonEditVatFactor_Click(object sender, EventArgs e)
        {
            try
            {
                var vatFactor = (ElementWrapper)vatFactorsListBox.SelectedItem;
                using (var form = new MainShopLegalEntityVatFactorEditForm())
                {
                    form.Initialize(vatFactor.VatFactor);
                    if (form.ShowDialog(this) == DialogResult.OK)
                    {
                        vatFactor.VatFactor = form.GetFactor();
                        await notifyNeedUpdateUI();
                        // The item object itself is unchanged and only its displayed text differs,
                        // so the list is repainted explicitly.
                        vatFactorsListBox.Refresh();
                    }
                }
            }
            catch (Exception exc)
            {
                AppHost.MainHost.Instance.NotifyAboutException(exc);
            }
        }
        #endregion

        #region Embedded Classes

        /// <summary>
        /// Holds one VAT factor and its order position; StoreOrderPosition does nothing, so the
        /// order is kept only through the list box order read by FillControlsToItem.
        /// </summary>
        private sealed class ElementWrapper : IOrderPosition
        {
            public ElementWrapper(decimal vatFactor, int orderPosition)
            {
                VatFactor = vatFactor;
                ((IOrderPosition)this).OrderPosition = orderPosition;
            }

            public decimal VatFactor { get; set; }

            int IOrderPosition.OrderPosition { get; set; }

            void IOrderPosition.StoreOrderPosition(OrderPositionStoreInformation information)
            {
            }

            public override string ToString()
            {
                // Shows the factor as a percentage with two decimals, so 0.19 appears as 19.00 %
                // or 19,00 % depending on the current culture.
                return $"{VatFactor * 100:N2} %";
            }
        }

        #endregion
    }
}
