/*
 * Provides the editor for the pay-by-invoice payment method. It copies a ShopPaymentMethodModel
 * into a fee spin edit, an amount-mode combo, a VAT-rate combo, IBAN, BIC and bank-name text edits
 * and a due-days spin edit, and writes them back. Initialize must hand over the model before
 * InitiallyFillLists, FillItemToControls or FillControlsToItem run, because each of them
 * dereferences it. InitiallyFillLists fills both combos, so that the indexes FillItemToControls
 * later sets point at real entries. Editing any input except the VAT combo funnels into
 * notifyNeedUpdateUI, and saving ends in ValidateItem, which throws a ValidationException that
 * names the offending control.
 */
using System;
using System.Collections.Generic;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.Shop.Articles;
using NorvoFen.Main.Shop.Validation;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using Zeta.VoyagerLibrary.Core.Tools.Text;

namespace NorvoFen.Main.Shop.PaymentMethods.ViaInvoice
{
    public class ShopPaymentMethodViaInvoiceCoreEditControl :
        NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set only by Initialize and null until then; the control reads and writes this instance
        /// directly rather than a copy.
        /// </summary>
        private NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopPaymentMethodModel _model;

        #region Initialize

        public ShopPaymentMethodViaInvoiceCoreEditControl()
        {
            InitializeComponent();

            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }
        }

        public void Initialize(NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary.ShopPaymentMethodModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Checks the live editor text, not the model, so it reflects unsaved edits; it only
        /// requires non-blank values, so true here does not mean the IBAN and BIC formats will pass
        /// ValidateItem.
        /// </summary>
        public bool CanStore => !string.IsNullOrWhiteSpace(invoiceIbanTextEdit.Text) &&
                                !string.IsNullOrWhiteSpace(invoiceBicTextEdit.Text) &&
                                !string.IsNullOrWhiteSpace(invoiceBankNameTextEdit.Text);
        #endregion // Initialize

        #region UpdateUI

        /// <summary>
        /// Raises the need-update signal and then runs the update at once, so dependent UI state
        /// follows each keystroke.
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            NotifyNeedUpdateUI();
            PerformUpdateUI(null);
        }

        /// <summary>
        /// Rebuilds the VAT items from the legal entity's factors, skipping repeats and factors
        /// that are not selectable, and labels each as the factor times 100, rounded, plus " %".
        /// For factors 0.19, 0.07, 0.19 the HashSet drops the second 0.19, leaving two items.
        /// </summary>
        private void adjustVatFactorComboBox()
        {
            // Without a legal entity the combo keeps whatever items it already had.
            if (_model.LegalEntity == null)
            {
                return;
            }

            // The selection is restored by position, not by rate, so if the filtered list changes
            // order or length the old index may point at a different rate or past the end.
            var oldSelectedIndex =
                vatFactorComboBox.SelectedIndex;

            vatFactorComboBox.Properties.Items.Clear();

            var vatFactors =
                _model.LegalEntity.GetVatFactors();

            var hashSet =
                new HashSet<decimal>();

            foreach (var vatFactor in vatFactors)
            {
                if (hashSet.Contains(vatFactor))
                {
                    continue;
                }

                if (!vatFactor.IsSelectableVatFactor())
                {
                    continue;
                }

                hashSet.Add(vatFactor);
                vatFactorComboBox.Properties.Items.Add(
                    (vatFactor * 100m).Round() + " %");
            }

            vatFactorComboBox.SelectedIndex =
                oldSelectedIndex;
        }

        /// <summary>
        /// Updates pass to the base class only when the information allows it for this control's
        /// UuiController.
        /// </summary>
        public override void DoUpdateUI(NorvoFen.ExtendedControls.Core.General.UIUpdating.UpdateUIInformation information)
        {
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        /// <summary>
        /// Item order is a contract: index 0 means Value and index 1 means Percentage, and both
        /// FillItemToControls and FillControlsToItem convert by index.
        /// </summary>
        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            // Without a legal entity (as in adjustVatFactorComboBox) the currency label stays empty.
            amountKindControl.Properties.Items.Add(
                new MyTuple<string, NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper.ShopAmountMode>(
                    _model.LegalEntity?.CurrencyCode ?? string.Empty,
                    ShopAmountMode.Value));

            amountKindControl.Properties.Items.Add(
                new MyTuple<string, NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper.ShopAmountMode>(
                    "%",
                    ShopAmountMode.Percentage)
            );

            // The VAT list is built here, before FillItemToControls selects an index in it.
            adjustVatFactorComboBox();
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();

            amountControl.Value =
                _model.Amount;

            // Any AmountMode other than Value selects index 1, which saving maps back to
            // Percentage.
            amountKindControl.SelectedIndex =
                _model.AmountMode != ShopAmountMode.Value ? 1 : 0;

            // VatFactorToUse holds a combo index, not a rate, so its meaning depends on the
            // filtered, de-duplicated order that adjustVatFactorComboBox produces.
            vatFactorComboBox.SelectedIndex =
                _model.VatFactorToUse;

            invoiceIbanTextEdit.Text =
                _model.InvoiceIban;

            invoiceBicTextEdit.Text =
                _model.InvoiceBic;

            invoiceBankNameTextEdit.Text =
                _model.InvoiceBankName;

            invoiceDueDaysControl.Value =
                _model.InvoiceDueDays;

            // Refreshes dependent UI once all fields are loaded.
            PerformUpdateUI(null);
        }

        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // Type and name are overwritten on every save, the name coming from the enum's
            // description.
            _model.Type =
                NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper.ShopPaymentMethod.ViaInvoice;

            _model.Name =
                _model.Type.GetEnumDescription(true);

            _model.Amount =
                amountControl.Value;

            _model.AmountMode =
                amountKindControl.SelectedIndex == 0 ? ShopAmountMode.Value : ShopAmountMode.Percentage;

            _model.VatFactorToUse =
                vatFactorComboBox.SelectedIndex;

            // Trimming turns whitespace-only input into an empty string, which ValidateItem then
            // rejects.
            _model.InvoiceIban =
                invoiceIbanTextEdit.Text.Trim();

            _model.InvoiceBic =
                invoiceBicTextEdit.Text.Trim();

            _model.InvoiceBankName =
                invoiceBankNameTextEdit.Text.Trim();

            // The spin edit is set to whole numbers from 1 to 365, so the cast keeps that range.
            _model.InvoiceDueDays =
                (int)invoiceDueDaysControl.Value;

            // Validation runs after the model has been written, so a failing save leaves the model
            // already holding the invalid values.
            ValidateItem();
        }

        public override void ValidateItem()
        {
            base.ValidateItem();

            // Checks run in order (missing fields, then IBAN format, then BIC format) and only the
            // first failure is thrown; the missing-fields error points at the IBAN box even when
            // only BIC or bank is empty.
            if (string.IsNullOrWhiteSpace(_model.InvoiceIban) ||
                string.IsNullOrWhiteSpace(_model.InvoiceBic) ||
                string.IsNullOrWhiteSpace(_model.InvoiceBankName))
            {
                throw
                    new ValidationException("Rechnungs-Informationen müssen angegeben werden.", invoiceIbanTextEdit);
            }
            
            if (!_model.InvoiceIban.IsIbanValid())
            {
                throw
                    new ValidationException("IBAN in Rechnungs-Informationen ist ungültig.", invoiceIbanTextEdit);
            }
            
            if (!_model.InvoiceBic.IsBicValid())
            {
                throw
                    new ValidationException("BIC in Rechnungs-Informationen ist ungültig.", invoiceBicTextEdit);
            }
        }
        #endregion // UpdateUI

        #region Control events

        /// <summary>
        /// The due-days spin edit is also wired to this handler in InitializeComponent; the VAT
        /// combo has no change handler at all.
        /// </summary>
        private void amountControl_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void amountKindControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void invoiceIbanTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void invoiceBicTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void invoiceBankNameTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }


        /// <summary>
        /// The help icon next to the bank-details heading opens the invoice payment-method help
        /// topic.
        /// </summary>
        private void myInfoSmallPictureBox1_Click(object sender, EventArgs e)
        {
            NorvoFen.Main.AppHost.MainHost.Instance.ExecuteOnlineCommand("help-onlineshop-paymentmethod-invoice", null);
        }
        #endregion // Control events

        #region Designer

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in the code shown, so this guard skips it and only the
            // base disposal runs.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopPaymentMethodViaInvoiceCoreEditControl));
            amountControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            amountKindControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            vatFactorComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            myLabelControl11 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            invoiceDueDaysLabel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myLabelControl15 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            invoiceBankNameTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            myLabelControl13 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            invoiceDueDaysControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            invoiceBicTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            invoiceDueDaysLabel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myLabelControl14 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            invoiceIbanTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            separatorLine = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
            myLabelBoldControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
            myLabelBoldControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
            myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl();
            mySimpleSvgPictureControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            myNormalTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(amountControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(amountControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(amountKindControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(vatFactorComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceBankNameTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceBankNameTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceDueDaysControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceDueDaysControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceBicTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceBicTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceIbanTextEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceIbanTextEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel2)).BeginInit();
            myNormalTablePanel2.SuspendLayout();
            SuspendLayout();
            // 
            // amountControl
            // 
            myNormalTablePanel1.SetColumn(amountControl, 0);
            amountControl.Dock = System.Windows.Forms.DockStyle.Top;
            amountControl.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
            amountControl.Location = new System.Drawing.Point(0, 20);
            amountControl.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            amountControl.MaxWidth = 0;
            amountControl.MinWidth = 0;
            amountControl.Name = "amountControl";
            amountControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            amountControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            amountControl.Properties.Appearance.Options.UseFont = true;
            amountControl.Properties.Appearance.Options.UseForeColor = true;
            amountControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            amountControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            amountControl.Properties.AutoHeight = false;
            amountControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            myNormalTablePanel1.SetRow(amountControl, 1);
            amountControl.Size = new System.Drawing.Size(76, 30);
            amountControl.TabIndex = 2;
            amountControl.EditValueChanged += amountControl_EditValueChanged;
            // 
            // amountKindControl
            // 
            myNormalTablePanel1.SetColumn(amountKindControl, 1);
            amountKindControl.DisplayMember = null;
            amountKindControl.Dock = System.Windows.Forms.DockStyle.Top;
            amountKindControl.Location = new System.Drawing.Point(80, 20);
            amountKindControl.Margin = new System.Windows.Forms.Padding(0);
            amountKindControl.MaxWidth = 0;
            amountKindControl.MinWidth = 0;
            amountKindControl.Name = "amountKindControl";
            amountKindControl.Properties.AllowFocused = false;
            amountKindControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            amountKindControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            amountKindControl.Properties.Appearance.Options.UseFont = true;
            amountKindControl.Properties.Appearance.Options.UseForeColor = true;
            amountKindControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            amountKindControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            amountKindControl.Properties.AutoHeight = false;
            amountKindControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            amountKindControl.Properties.DropDownRows = 20;
            amountKindControl.Properties.NullValuePrompt = null;
            amountKindControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            amountKindControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel1.SetRow(amountKindControl, 1);
            amountKindControl.Size = new System.Drawing.Size(71, 30);
            amountKindControl.TabIndex = 3;
            amountKindControl.SelectedIndexChanged += amountKindControl_SelectedIndexChanged;
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl1, 0);
            myLabelControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new System.Drawing.Point(0, 0);
            myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel1.SetRow(myLabelControl1, 0);
            myLabelControl1.Size = new System.Drawing.Size(43, 17);
            myLabelControl1.TabIndex = 1;
            myLabelControl1.Text = "Gebühr";
            // 
            // vatFactorComboBox
            // 
            myNormalTablePanel1.SetColumn(vatFactorComboBox, 3);
            vatFactorComboBox.DisplayMember = null;
            vatFactorComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            vatFactorComboBox.Location = new System.Drawing.Point(161, 20);
            vatFactorComboBox.Margin = new System.Windows.Forms.Padding(0);
            vatFactorComboBox.MaxWidth = 0;
            vatFactorComboBox.MinWidth = 0;
            vatFactorComboBox.Name = "vatFactorComboBox";
            vatFactorComboBox.Properties.AllowFocused = false;
            vatFactorComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            vatFactorComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            vatFactorComboBox.Properties.Appearance.Options.UseFont = true;
            vatFactorComboBox.Properties.Appearance.Options.UseForeColor = true;
            vatFactorComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            vatFactorComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            vatFactorComboBox.Properties.AutoHeight = false;
            vatFactorComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            vatFactorComboBox.Properties.DropDownRows = 20;
            vatFactorComboBox.Properties.NullValuePrompt = null;
            vatFactorComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            vatFactorComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel1.SetRow(vatFactorComboBox, 1);
            vatFactorComboBox.Size = new System.Drawing.Size(77, 30);
            vatFactorComboBox.TabIndex = 5;
            // 
            // myLabelControl11
            // 
            myLabelControl11.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl11.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl11.Appearance.Options.UseFont = true;
            myLabelControl11.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl11, 3);
            myLabelControl11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl11.IsGrayed = false;
            myLabelControl11.Location = new System.Drawing.Point(161, 0);
            myLabelControl11.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            myLabelControl11.Name = "myLabelControl11";
            myNormalTablePanel1.SetRow(myLabelControl11, 0);
            myLabelControl11.Size = new System.Drawing.Size(64, 17);
            myLabelControl11.TabIndex = 4;
            myLabelControl11.Text = "MwSt.-Satz";
            // 
            // invoiceDueDaysLabel1
            // 
            invoiceDueDaysLabel1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            invoiceDueDaysLabel1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            invoiceDueDaysLabel1.Appearance.Options.UseFont = true;
            invoiceDueDaysLabel1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(invoiceDueDaysLabel1, 0);
            invoiceDueDaysLabel1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            invoiceDueDaysLabel1.IsGrayed = false;
            invoiceDueDaysLabel1.Location = new System.Drawing.Point(0, 70);
            invoiceDueDaysLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            invoiceDueDaysLabel1.Name = "invoiceDueDaysLabel1";
            myNormalTablePanel1.SetRow(invoiceDueDaysLabel1, 3);
            invoiceDueDaysLabel1.Size = new System.Drawing.Size(71, 17);
            invoiceDueDaysLabel1.TabIndex = 6;
            invoiceDueDaysLabel1.Text = "Zahlungsziel";
            // 
            // myLabelControl15
            // 
            myLabelControl15.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl15.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl15.Appearance.Options.UseFont = true;
            myLabelControl15.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(myLabelControl15, 0);
            myLabelControl15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl15.IsGrayed = false;
            myLabelControl15.Location = new System.Drawing.Point(0, 347);
            myLabelControl15.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            myLabelControl15.Name = "myLabelControl15";
            myNormalTablePanel2.SetRow(myLabelControl15, 12);
            myLabelControl15.Size = new System.Drawing.Size(28, 17);
            myLabelControl15.TabIndex = 14;
            myLabelControl15.Text = "Bank";
            // 
            // invoiceBankNameTextEdit
            // 
            myNormalTablePanel2.SetColumn(invoiceBankNameTextEdit, 0);
            myNormalTablePanel2.SetColumnSpan(invoiceBankNameTextEdit, 2);
            invoiceBankNameTextEdit.Dock = System.Windows.Forms.DockStyle.Top;
            invoiceBankNameTextEdit.Location = new System.Drawing.Point(0, 367);
            invoiceBankNameTextEdit.Margin = new System.Windows.Forms.Padding(0);
            invoiceBankNameTextEdit.Name = "invoiceBankNameTextEdit";
            invoiceBankNameTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            invoiceBankNameTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            invoiceBankNameTextEdit.Properties.Appearance.Options.UseFont = true;
            invoiceBankNameTextEdit.Properties.Appearance.Options.UseForeColor = true;
            invoiceBankNameTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            invoiceBankNameTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            invoiceBankNameTextEdit.Properties.AutoHeight = false;
            invoiceBankNameTextEdit.Properties.NullValuePrompt = "Name Ihrer Bank";
            invoiceBankNameTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            myNormalTablePanel2.SetRow(invoiceBankNameTextEdit, 13);
            invoiceBankNameTextEdit.Size = new System.Drawing.Size(340, 30);
            invoiceBankNameTextEdit.TabIndex = 15;
            invoiceBankNameTextEdit.EditValueChanged += invoiceBankNameTextEdit_EditValueChanged;
            // 
            // myLabelControl13
            // 
            myLabelControl13.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl13.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl13.Appearance.Options.UseFont = true;
            myLabelControl13.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(myLabelControl13, 0);
            myLabelControl13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl13.IsGrayed = false;
            myLabelControl13.Location = new System.Drawing.Point(0, 291);
            myLabelControl13.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            myLabelControl13.Name = "myLabelControl13";
            myNormalTablePanel2.SetRow(myLabelControl13, 10);
            myLabelControl13.Size = new System.Drawing.Size(18, 17);
            myLabelControl13.TabIndex = 12;
            myLabelControl13.Text = "BIC";
            // 
            // invoiceDueDaysControl
            // 
            myNormalTablePanel1.SetColumn(invoiceDueDaysControl, 0);
            invoiceDueDaysControl.Dock = System.Windows.Forms.DockStyle.Top;
            invoiceDueDaysControl.EditValue = new decimal(new int[] { 14, 0, 0, 0 });
            invoiceDueDaysControl.Location = new System.Drawing.Point(0, 90);
            invoiceDueDaysControl.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            invoiceDueDaysControl.MaxWidth = 0;
            invoiceDueDaysControl.MinWidth = 0;
            invoiceDueDaysControl.Name = "invoiceDueDaysControl";
            invoiceDueDaysControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            invoiceDueDaysControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            invoiceDueDaysControl.Properties.Appearance.Options.UseFont = true;
            invoiceDueDaysControl.Properties.Appearance.Options.UseForeColor = true;
            invoiceDueDaysControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            invoiceDueDaysControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            invoiceDueDaysControl.Properties.AutoHeight = false;
            invoiceDueDaysControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            invoiceDueDaysControl.Properties.IsFloatValue = false;
            invoiceDueDaysControl.Properties.Mask.EditMask = "N00";
            invoiceDueDaysControl.Properties.MaxValue = new decimal(new int[] { 365, 0, 0, 0 });
            invoiceDueDaysControl.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            myNormalTablePanel1.SetRow(invoiceDueDaysControl, 4);
            invoiceDueDaysControl.Size = new System.Drawing.Size(76, 30);
            invoiceDueDaysControl.TabIndex = 7;
            invoiceDueDaysControl.EditValueChanged += amountControl_EditValueChanged;
            // 
            // invoiceBicTextEdit
            // 
            myNormalTablePanel2.SetColumn(invoiceBicTextEdit, 0);
            myNormalTablePanel2.SetColumnSpan(invoiceBicTextEdit, 2);
            invoiceBicTextEdit.Dock = System.Windows.Forms.DockStyle.Top;
            invoiceBicTextEdit.Location = new System.Drawing.Point(0, 311);
            invoiceBicTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            invoiceBicTextEdit.Name = "invoiceBicTextEdit";
            invoiceBicTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            invoiceBicTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            invoiceBicTextEdit.Properties.Appearance.Options.UseFont = true;
            invoiceBicTextEdit.Properties.Appearance.Options.UseForeColor = true;
            invoiceBicTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            invoiceBicTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            invoiceBicTextEdit.Properties.AutoHeight = false;
            invoiceBicTextEdit.Properties.NullValuePrompt = "BIC-Nummer Ihrer Bank";
            invoiceBicTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            myNormalTablePanel2.SetRow(invoiceBicTextEdit, 11);
            invoiceBicTextEdit.Size = new System.Drawing.Size(340, 30);
            invoiceBicTextEdit.TabIndex = 13;
            invoiceBicTextEdit.EditValueChanged += invoiceBicTextEdit_EditValueChanged;
            // 
            // invoiceDueDaysLabel2
            // 
            invoiceDueDaysLabel2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            invoiceDueDaysLabel2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            invoiceDueDaysLabel2.Appearance.Options.UseFont = true;
            invoiceDueDaysLabel2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(invoiceDueDaysLabel2, 1);
            invoiceDueDaysLabel2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            invoiceDueDaysLabel2.IsGrayed = false;
            invoiceDueDaysLabel2.Location = new System.Drawing.Point(80, 96);
            invoiceDueDaysLabel2.Margin = new System.Windows.Forms.Padding(0);
            invoiceDueDaysLabel2.Name = "invoiceDueDaysLabel2";
            myNormalTablePanel1.SetRow(invoiceDueDaysLabel2, 4);
            invoiceDueDaysLabel2.Size = new System.Drawing.Size(29, 17);
            invoiceDueDaysLabel2.TabIndex = 8;
            invoiceDueDaysLabel2.Text = "Tage";
            // 
            // myLabelControl14
            // 
            myLabelControl14.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl14.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl14.Appearance.Options.UseFont = true;
            myLabelControl14.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(myLabelControl14, 0);
            myLabelControl14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl14.IsGrayed = false;
            myLabelControl14.Location = new System.Drawing.Point(0, 235);
            myLabelControl14.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            myLabelControl14.Name = "myLabelControl14";
            myNormalTablePanel2.SetRow(myLabelControl14, 8);
            myLabelControl14.Size = new System.Drawing.Size(28, 17);
            myLabelControl14.TabIndex = 10;
            myLabelControl14.Text = "IBAN";
            // 
            // invoiceIbanTextEdit
            // 
            myNormalTablePanel2.SetColumn(invoiceIbanTextEdit, 0);
            myNormalTablePanel2.SetColumnSpan(invoiceIbanTextEdit, 2);
            invoiceIbanTextEdit.Dock = System.Windows.Forms.DockStyle.Top;
            invoiceIbanTextEdit.Location = new System.Drawing.Point(0, 255);
            invoiceIbanTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            invoiceIbanTextEdit.Name = "invoiceIbanTextEdit";
            invoiceIbanTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            invoiceIbanTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            invoiceIbanTextEdit.Properties.Appearance.Options.UseFont = true;
            invoiceIbanTextEdit.Properties.Appearance.Options.UseForeColor = true;
            invoiceIbanTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            invoiceIbanTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            invoiceIbanTextEdit.Properties.AutoHeight = false;
            invoiceIbanTextEdit.Properties.NullValuePrompt = "IBAN-Nummer Ihres Kontos";
            invoiceIbanTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            myNormalTablePanel2.SetRow(invoiceIbanTextEdit, 9);
            invoiceIbanTextEdit.Size = new System.Drawing.Size(340, 30);
            invoiceIbanTextEdit.TabIndex = 11;
            invoiceIbanTextEdit.EditValueChanged += invoiceIbanTextEdit_EditValueChanged;
            // 
            // separatorLine
            // 
            separatorLine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            myNormalTablePanel2.SetColumn(separatorLine, 0);
            myNormalTablePanel2.SetColumnSpan(separatorLine, 2);
            separatorLine.Location = new System.Drawing.Point(0, 176);
            separatorLine.Margin = new System.Windows.Forms.Padding(0);
            separatorLine.Name = "separatorLine";
            myNormalTablePanel2.SetRow(separatorLine, 4);
            separatorLine.Size = new System.Drawing.Size(340, 1);
            separatorLine.TabIndex = 18;
            // 
            // myLabelBoldControl1
            // 
            myLabelBoldControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            myLabelBoldControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelBoldControl1.Appearance.Options.UseFont = true;
            myLabelBoldControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(myLabelBoldControl1, 0);
            myLabelBoldControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelBoldControl1.IsGrayed = false;
            myLabelBoldControl1.Location = new System.Drawing.Point(0, 198);
            myLabelBoldControl1.Margin = new System.Windows.Forms.Padding(0);
            myLabelBoldControl1.Name = "myLabelBoldControl1";
            myNormalTablePanel2.SetRow(myLabelBoldControl1, 6);
            myLabelBoldControl1.Size = new System.Drawing.Size(129, 17);
            myLabelBoldControl1.TabIndex = 9;
            myLabelBoldControl1.Text = "Ihre Bankverbindung";
            // 
            // myLabelBoldControl2
            // 
            myLabelBoldControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            myLabelBoldControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelBoldControl2.Appearance.Options.UseFont = true;
            myLabelBoldControl2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(myLabelBoldControl2, 0);
            myLabelBoldControl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelBoldControl2.IsGrayed = false;
            myLabelBoldControl2.Location = new System.Drawing.Point(0, 0);
            myLabelBoldControl2.Margin = new System.Windows.Forms.Padding(0);
            myLabelBoldControl2.Name = "myLabelBoldControl2";
            myNormalTablePanel2.SetRow(myLabelBoldControl2, 0);
            myLabelBoldControl2.Size = new System.Drawing.Size(140, 17);
            myLabelBoldControl2.TabIndex = 0;
            myLabelBoldControl2.Text = "Zahlung auf Rechnung";
            // 
            // myLabelControl3
            // 
            myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            myLabelControl3.Appearance.Options.UseFont = true;
            myLabelControl3.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(myLabelControl3, 0);
            myLabelControl3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl3.IsGrayed = false;
            myLabelControl3.Location = new System.Drawing.Point(0, 417);
            myLabelControl3.Margin = new System.Windows.Forms.Padding(0);
            myLabelControl3.Name = "myLabelControl3";
            myNormalTablePanel2.SetRow(myLabelControl3, 15);
            myLabelControl3.Size = new System.Drawing.Size(285, 15);
            myLabelControl3.TabIndex = 16;
            myLabelControl3.Text = "Die Bankdaten werden auf der Rechnung ausgegeben.";
            // 
            // mySimpleSvgPictureControl2
            // 
            myNormalTablePanel2.SetColumn(mySimpleSvgPictureControl2, 1);
            mySimpleSvgPictureControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            mySimpleSvgPictureControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            mySimpleSvgPictureControl2.Font = new System.Drawing.Font("Segoe UI", 10F);
            mySimpleSvgPictureControl2.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            mySimpleSvgPictureControl2.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            mySimpleSvgPictureControl2.Location = new System.Drawing.Point(326, 198);
            mySimpleSvgPictureControl2.Margin = new System.Windows.Forms.Padding(0);
            mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
            myNormalTablePanel2.SetRow(mySimpleSvgPictureControl2, 6);
            mySimpleSvgPictureControl2.Size = new System.Drawing.Size(14, 17);
            mySimpleSvgPictureControl2.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("mySimpleSvgPictureControl2.SvgImage");
            mySimpleSvgPictureControl2.TabIndex = 95;
            mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
            mySimpleSvgPictureControl2.Click += myInfoSmallPictureBox1_Click;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel2.SetColumn(myNormalTablePanel1, 0);
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel2.SetColumnSpan(myNormalTablePanel1, 2);
            myNormalTablePanel1.Controls.Add(myLabelControl1);
            myNormalTablePanel1.Controls.Add(amountControl);
            myNormalTablePanel1.Controls.Add(invoiceDueDaysLabel1);
            myNormalTablePanel1.Controls.Add(amountKindControl);
            myNormalTablePanel1.Controls.Add(myLabelControl11);
            myNormalTablePanel1.Controls.Add(vatFactorComboBox);
            myNormalTablePanel1.Controls.Add(invoiceDueDaysControl);
            myNormalTablePanel1.Controls.Add(invoiceDueDaysLabel2);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 37);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel2.SetRow(myNormalTablePanel1, 2);
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(340, 119);
            myNormalTablePanel1.TabIndex = 108;
            // 
            // myNormalTablePanel2
            // 
            myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F) });
            myNormalTablePanel2.Controls.Add(myLabelBoldControl2);
            myNormalTablePanel2.Controls.Add(myNormalTablePanel1);
            myNormalTablePanel2.Controls.Add(myLabelBoldControl1);
            myNormalTablePanel2.Controls.Add(mySimpleSvgPictureControl2);
            myNormalTablePanel2.Controls.Add(separatorLine);
            myNormalTablePanel2.Controls.Add(myLabelControl14);
            myNormalTablePanel2.Controls.Add(myLabelControl3);
            myNormalTablePanel2.Controls.Add(invoiceIbanTextEdit);
            myNormalTablePanel2.Controls.Add(invoiceBankNameTextEdit);
            myNormalTablePanel2.Controls.Add(myLabelControl15);
            myNormalTablePanel2.Controls.Add(myLabelControl13);
            myNormalTablePanel2.Controls.Add(invoiceBicTextEdit);
            myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel2.Location = new System.Drawing.Point(21, 20);
            myNormalTablePanel2.Name = "myNormalTablePanel2";
            myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 2F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel2.Size = new System.Drawing.Size(340, 448);
            myNormalTablePanel2.TabIndex = 0;
            // 
            // ShopPaymentMethodViaInvoiceCoreEditControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel2);
            Margin = new System.Windows.Forms.Padding(0);
            Name = "ShopPaymentMethodViaInvoiceCoreEditControl";
            Padding = new System.Windows.Forms.Padding(21, 20, 21, 20);
            Size = new System.Drawing.Size(382, 488);
            ((System.ComponentModel.ISupportInitialize)(amountControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(amountControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(amountKindControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(vatFactorComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceBankNameTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceBankNameTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceDueDaysControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceDueDaysControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceBicTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceBicTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceIbanTextEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(invoiceIbanTextEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel1)).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(myNormalTablePanel2)).EndInit();
            myNormalTablePanel2.ResumeLayout(false);
            myNormalTablePanel2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit amountControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit amountKindControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit vatFactorComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl11;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl13;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit invoiceBicTextEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl14;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit invoiceIbanTextEdit;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl invoiceDueDaysLabel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl15;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit invoiceBankNameTextEdit;
        /// <summary>
        /// The designer defaults this to 14 days and the fee in amountControl to 5, so a model with
        /// no values loaded still shows those numbers.
        /// </summary>
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit invoiceDueDaysControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl invoiceDueDaysLabel2;
        private NorvoFen.ExtendedControls.Core.General.LineUserControl separatorLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl myLabelBoldControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl myLabelBoldControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl myLabelControl3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;
        #endregion // Designer
    }
}
