/*
 * Provides an editor for a manual payment method: a name, a fee given either as a fixed currency
 * amount or as a percentage, a VAT rate, and two texts shown to the customer. Initialize stores
 * the ShopPaymentMethodModel that all other members read and write, so it must run before any fill
 * method, each of which dereferences _model. InitiallyFillLists builds the amount-kind and VAT
 * lists, FillItemToControls copies the model into the editors, and FillControlsToItem copies the
 * editors back and then calls ValidateItem. Every edit handler triggers an immediate UI refresh
 * through notifyNeedUpdateUI.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;

using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Articles;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

namespace NorvoFen.Main.Shop.PaymentMethods.ViaManual
{
    public class ShopPaymentMethodViaManualCoreEditControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Holds the edited model; it stays null until Initialize is called.
        /// </summary>
        private ShopPaymentMethodModel _model;

        private IContainer components;
        private MyTextEdit nameTextBox;
        private MyLabelControl myLabelControl2;
        private MySpinEdit amountControl;
        private MyComboBoxEdit amountKindControl;
        private MyLabelControl myLabelControl1;
        private MyComboBoxEdit vatFactorComboBox;
        private MyLabelControl myLabelControl11;
        private LineUserControl separatorLine;
        private MyLabelBoldControl myLabelBoldControl1;
        private MyLabelBoldControl myLabelBoldControl2;
        private MyMemoEdit additionalRemarksTextBox;
        private MyLabelControl myLabelControl3;
        private MyLabelControl myLabelControl4;
        private MyMemoEdit paymentInstructionsControl;
        private MyLabelSmallControl myLabelSmallControl1;
        private MyLabelSmallControl myLabelSmallControl2;
        private MySimpleSvgPictureControl mySimpleSvgPictureControl2;
        private MyNormalTablePanel myNormalTablePanel1;
        private MyNormalTablePanel myNormalTablePanel2;

        public ShopPaymentMethodViaManualCoreEditControl()
        {
            InitializeComponent();

            var designMode = DesignModeHelper.IsDesignMode;
        }

        public void Initialize(ShopPaymentMethodModel model)
        {
            _model = model;
        }

        /// <summary>
        /// Whitespace-only names such as "  " count as empty, matching the Trim applied when the
        /// name is stored.
        /// </summary>
        public bool CanStore => !string.IsNullOrWhiteSpace(nameTextBox.Text);

        /// <summary>
        /// Flags the control as needing a refresh and then runs the refresh at once with no
        /// UpdateUIInformation.
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            NotifyNeedUpdateUI();
            PerformUpdateUI(null);
        }

        /// <summary>
        /// Rebuilds the VAT list from the legal entity's factors, dropping duplicates and
        /// non-selectable ones, and shows each as a percentage. For example, 0.19 becomes 19 after
        /// multiplying by 100, is rounded by RoundingHelper and gets " %" appended.
        /// </summary>
        private void adjustVatFactorComboBox()
        {
            // Without a legal entity the existing entries are left untouched.
            if (_model.LegalEntity == null)
            {
                return;
            }

            // Only the selected position survives the rebuild, not the rate itself, so the same
            // index can point at another rate if the list changes.
            var selIndex = vatFactorComboBox.SelectedIndex;
            vatFactorComboBox.Properties.Items.Clear();

            var vatFactors = _model.LegalEntity.GetVatFactors();
            var vatFactorList = new HashSet<decimal>();

            foreach (var vatFactor in vatFactors)
            {
                // Only the first occurrence of a factor is kept, so list positions follow the
                // order of first appearance.
                if (vatFactorList.Contains(vatFactor) ||
                    !vatFactor.IsSelectableVatFactor())
                {
                    continue;
                }

                vatFactorList.Add(vatFactor);
                vatFactorComboBox.Properties.Items.Add(RoundingHelper.Round(vatFactor * 100m) + " %");
            }

            vatFactorComboBox.SelectedIndex = selIndex;
        }

        /// <summary>
        /// wird von der Basis aufgerufen
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Passes the update to the base only when CanDoUpdateUI accepts it for UuiController.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }
	
        public override void InitiallyFillLists()
        {
            base.InitiallyFillLists();

            // The fixed-amount entry is labelled with the legal entity's currency code; without a
            // legal entity the label stays empty.
            amountKindControl.Properties.Items.Add(new MyTuple<string, ShopAmountMode>(_model.LegalEntity?.CurrencyCode ?? string.Empty, ShopAmountMode.FixedCurrency));
            // Both FillItemToControls and FillControlsToItem depend on this order: index 0 is
            // FixedCurrency and index 1 is Percentual.
            amountKindControl.Properties.Items.Add(new MyTuple<string, ShopAmountMode>("%", ShopAmountMode.Percentual));

            adjustVatFactorComboBox();
        }

        public override void FillItemToControls()
        {
            base.FillItemToControls();
            nameTextBox.Text = _model.Name;
            additionalRemarksTextBox.Text = _model.AdditionalDetails;
            paymentInstructionsControl.Text = _model.PaymentInstructions;
            amountControl.Value = _model.Amount;
            // Any mode other than FixedCurrency is shown as the percentage entry.
            amountKindControl.SelectedIndex = _model.AmountMode != ShopAmountMode.FixedCurrency ? 1 : 0;
            // VatFactorToUse holds a position in the VAT list rather than a rate value.
            vatFactorComboBox.SelectedIndex = _model.VatFactorToUse;

            PerformUpdateUI(null);
        }

        /// <summary>
        /// Daten aus den Controls ins Model einlesen
        /// </summary>
        public override void FillControlsToItem()
        {
            base.FillControlsToItem();

            // The type is forced to Manual whatever the model held before.
            _model.Type = ShopPaymentMethod.Manual;
            _model.Name = nameTextBox.Text.Trim();
            _model.AdditionalDetails = additionalRemarksTextBox.Text.Trim();
            _model.PaymentInstructions = paymentInstructionsControl.Text.Trim();
            _model.Amount = amountControl.Value;
            _model.AmountMode = amountKindControl.SelectedIndex == 0 ? ShopAmountMode.FixedCurrency : ShopAmountMode.Percentual;
            _model.VatFactorToUse = vatFactorComboBox.SelectedIndex;

            // Validation runs only after every field has been copied, so it sees the complete new
            // state.
            ValidateItem();
        }

        /// <summary>
        /// This handler and the change handlers below all route into notifyNeedUpdateUI.
        /// </summary>
        private void nameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void amountControl_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void amountKindControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void additionalRemarksTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void paymentInstructionsControl_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void myInfoSmallPictureBox1_Click(object sender, EventArgs e)
        {
            // Runs when the info icon at the top right of the form is clicked.
            MainHost.Instance.ExecuteOnlineCommand("help-onlineshop-paymentmethod-manual");
        }

        /// <summary>
        /// Disposes the designer container, when one exists, before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a single-column outer table panel holding a nested panel for the fee and VAT
        /// row. The amount editor starts at 5 until FillItemToControls overwrites it.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ShopPaymentMethodViaManualCoreEditControl));
            nameTextBox = new MyTextEdit();
            myLabelControl2 = new MyLabelControl();
            amountControl = new MySpinEdit();
            amountKindControl = new MyComboBoxEdit();
            myLabelControl1 = new MyLabelControl();
            vatFactorComboBox = new MyComboBoxEdit();
            myLabelControl11 = new MyLabelControl();
            separatorLine = new LineUserControl();
            myLabelBoldControl1 = new MyLabelBoldControl();
            myLabelBoldControl2 = new MyLabelBoldControl();
            additionalRemarksTextBox = new MyMemoEdit();
            myLabelControl3 = new MyLabelControl();
            myLabelControl4 = new MyLabelControl();
            paymentInstructionsControl = new MyMemoEdit();
            myLabelSmallControl1 = new MyLabelSmallControl();
            myLabelSmallControl2 = new MyLabelSmallControl();
            mySimpleSvgPictureControl2 = new MySimpleSvgPictureControl();
            myNormalTablePanel1 = new MyNormalTablePanel();
            myNormalTablePanel2 = new MyNormalTablePanel();
            ((ISupportInitialize)nameTextBox).BeginInit();
            ((ISupportInitialize)nameTextBox.Properties).BeginInit();
            ((ISupportInitialize)amountControl).BeginInit();
            ((ISupportInitialize)amountControl.Properties).BeginInit();
            ((ISupportInitialize)amountKindControl.Properties).BeginInit();
            ((ISupportInitialize)vatFactorComboBox.Properties).BeginInit();
            ((ISupportInitialize)additionalRemarksTextBox).BeginInit();
            ((ISupportInitialize)additionalRemarksTextBox.Properties).BeginInit();
            ((ISupportInitialize)paymentInstructionsControl).BeginInit();
            ((ISupportInitialize)paymentInstructionsControl.Properties).BeginInit();
            ((ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            ((ISupportInitialize)myNormalTablePanel2).BeginInit();
            myNormalTablePanel2.SuspendLayout();
            SuspendLayout();
            // 
            // nameTextBox
            // 
            myNormalTablePanel1.SetColumn(nameTextBox, 0);
            myNormalTablePanel1.SetColumnSpan(nameTextBox, 2);
            nameTextBox.Dock = DockStyle.Top;
            nameTextBox.Location = new Point(0, 60);
            nameTextBox.Margin = new Padding(0);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            nameTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            nameTextBox.Properties.Appearance.Options.UseFont = true;
            nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            nameTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            nameTextBox.Properties.AutoHeight = false;
            nameTextBox.Properties.NullValuePrompt = null;
            nameTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly | ShowNullValuePromptOptions.NoPrompt;
            myNormalTablePanel1.SetRow(nameTextBox, 3);
            nameTextBox.Size = new Size(371, 30);
            nameTextBox.TabIndex = 2;
            nameTextBox.EditValueChanged += nameTextBox_EditValueChanged;
            // 
            // myLabelControl2
            // 
            myLabelControl2.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl2.Appearance.Options.UseFont = true;
            myLabelControl2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl2, 0);
            myLabelControl2.ImeMode = ImeMode.NoControl;
            myLabelControl2.IsGrayed = false;
            myLabelControl2.Location = new Point(0, 40);
            myLabelControl2.Margin = new Padding(0, 3, 7, 3);
            myLabelControl2.Name = "myLabelControl2";
            myNormalTablePanel1.SetRow(myLabelControl2, 2);
            myLabelControl2.Size = new Size(72, 17);
            myLabelControl2.TabIndex = 1;
            myLabelControl2.Text = "Bezeichnung";
            // 
            // amountControl
            // 
            myNormalTablePanel2.SetColumn(amountControl, 0);
            amountControl.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
            amountControl.Location = new Point(0, 23);
            amountControl.Margin = new Padding(0, 0, 4, 0);
            amountControl.MaxWidth = 0;
            amountControl.MinWidth = 0;
            amountControl.Name = "amountControl";
            amountControl.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            amountControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            amountControl.Properties.Appearance.Options.UseFont = true;
            amountControl.Properties.Appearance.Options.UseForeColor = true;
            amountControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            amountControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            amountControl.Properties.AutoHeight = false;
            amountControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            myNormalTablePanel2.SetRow(amountControl, 1);
            amountControl.Size = new Size(76, 30);
            amountControl.TabIndex = 4;
            amountControl.EditValueChanged += amountControl_EditValueChanged;
            // 
            // amountKindControl
            // 
            myNormalTablePanel2.SetColumn(amountKindControl, 1);
            amountKindControl.DisplayMember = null;
            amountKindControl.Location = new Point(80, 23);
            amountKindControl.Margin = new Padding(0);
            amountKindControl.MaxWidth = 0;
            amountKindControl.MinWidth = 0;
            amountKindControl.Name = "amountKindControl";
            amountKindControl.Properties.AllowFocused = false;
            amountKindControl.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            amountKindControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            amountKindControl.Properties.Appearance.Options.UseFont = true;
            amountKindControl.Properties.Appearance.Options.UseForeColor = true;
            amountKindControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            amountKindControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            amountKindControl.Properties.AutoHeight = false;
            amountKindControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            amountKindControl.Properties.DropDownRows = 20;
            amountKindControl.Properties.NullValuePrompt = null;
            amountKindControl.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly | ShowNullValuePromptOptions.NoPrompt;
            amountKindControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel2.SetRow(amountKindControl, 1);
            amountKindControl.Size = new Size(71, 30);
            amountKindControl.TabIndex = 5;
            amountKindControl.SelectedIndexChanged += amountKindControl_SelectedIndexChanged;
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(myLabelControl1, 0);
            myLabelControl1.ImeMode = ImeMode.NoControl;
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new Point(0, 1);
            myLabelControl1.Margin = new Padding(0, 0, 7, 3);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel2.SetRow(myLabelControl1, 0);
            myLabelControl1.Size = new Size(43, 17);
            myLabelControl1.TabIndex = 3;
            myLabelControl1.Text = "Gebühr";
            // 
            // vatFactorComboBox
            // 
            myNormalTablePanel2.SetColumn(vatFactorComboBox, 3);
            vatFactorComboBox.DisplayMember = null;
            vatFactorComboBox.Location = new Point(161, 23);
            vatFactorComboBox.Margin = new Padding(0);
            vatFactorComboBox.MaxWidth = 0;
            vatFactorComboBox.MinWidth = 0;
            vatFactorComboBox.Name = "vatFactorComboBox";
            vatFactorComboBox.Properties.AllowFocused = false;
            vatFactorComboBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            vatFactorComboBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            vatFactorComboBox.Properties.Appearance.Options.UseFont = true;
            vatFactorComboBox.Properties.Appearance.Options.UseForeColor = true;
            vatFactorComboBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            vatFactorComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            vatFactorComboBox.Properties.AutoHeight = false;
            vatFactorComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            vatFactorComboBox.Properties.DropDownRows = 20;
            vatFactorComboBox.Properties.NullValuePrompt = null;
            vatFactorComboBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly | ShowNullValuePromptOptions.NoPrompt;
            vatFactorComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel2.SetRow(vatFactorComboBox, 1);
            vatFactorComboBox.Size = new Size(77, 30);
            vatFactorComboBox.TabIndex = 7;
            // 
            // myLabelControl11
            // 
            myLabelControl11.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl11.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl11.Appearance.Options.UseFont = true;
            myLabelControl11.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(myLabelControl11, 3);
            myLabelControl11.ImeMode = ImeMode.NoControl;
            myLabelControl11.IsGrayed = false;
            myLabelControl11.Location = new Point(161, 3);
            myLabelControl11.Margin = new Padding(0, 3, 7, 3);
            myLabelControl11.Name = "myLabelControl11";
            myNormalTablePanel2.SetRow(myLabelControl11, 0);
            myLabelControl11.Size = new Size(64, 17);
            myLabelControl11.TabIndex = 6;
            myLabelControl11.Text = "MwSt.-Satz";
            // 
            // separatorLine
            // 
            myNormalTablePanel1.SetColumn(separatorLine, 0);
            myNormalTablePanel1.SetColumnSpan(separatorLine, 2);
            separatorLine.Dock = DockStyle.Fill;
            separatorLine.Location = new Point(0, 193);
            separatorLine.Margin = new Padding(0, 1, 0, 1);
            separatorLine.Name = "separatorLine";
            myNormalTablePanel1.SetRow(separatorLine, 7);
            separatorLine.Size = new Size(371, 1);
            separatorLine.TabIndex = 22;
            // 
            // myLabelBoldControl1
            // 
            myLabelBoldControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            myLabelBoldControl1.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelBoldControl1.Appearance.Options.UseFont = true;
            myLabelBoldControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelBoldControl1, 0);
            myLabelBoldControl1.ImeMode = ImeMode.NoControl;
            myLabelBoldControl1.IsGrayed = false;
            myLabelBoldControl1.Location = new Point(0, 217);
            myLabelBoldControl1.Margin = new Padding(0, 3, 7, 3);
            myLabelBoldControl1.Name = "myLabelBoldControl1";
            myNormalTablePanel1.SetRow(myLabelBoldControl1, 9);
            myLabelBoldControl1.Size = new Size(89, 17);
            myLabelBoldControl1.TabIndex = 8;
            myLabelBoldControl1.Text = "Informationen";
            // 
            // myLabelBoldControl2
            // 
            myLabelBoldControl2.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Bold);
            myLabelBoldControl2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelBoldControl2.Appearance.Options.UseFont = true;
            myLabelBoldControl2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelBoldControl2, 0);
            myLabelBoldControl2.ImeMode = ImeMode.NoControl;
            myLabelBoldControl2.IsGrayed = false;
            myLabelBoldControl2.Location = new Point(0, 0);
            myLabelBoldControl2.Margin = new Padding(0, 0, 7, 0);
            myLabelBoldControl2.Name = "myLabelBoldControl2";
            myNormalTablePanel1.SetRow(myLabelBoldControl2, 0);
            myLabelBoldControl2.Size = new Size(112, 17);
            myLabelBoldControl2.TabIndex = 0;
            myLabelBoldControl2.Text = "Manuelle Zahlung";
            // 
            // additionalRemarksTextBox
            // 
            myNormalTablePanel1.SetColumn(additionalRemarksTextBox, 0);
            myNormalTablePanel1.SetColumnSpan(additionalRemarksTextBox, 2);
            additionalRemarksTextBox.Dock = DockStyle.Fill;
            additionalRemarksTextBox.Location = new Point(0, 277);
            additionalRemarksTextBox.Margin = new Padding(0, 0, 0, 6);
            additionalRemarksTextBox.Name = "additionalRemarksTextBox";
            additionalRemarksTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            additionalRemarksTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            additionalRemarksTextBox.Properties.Appearance.Options.UseFont = true;
            additionalRemarksTextBox.Properties.Appearance.Options.UseForeColor = true;
            additionalRemarksTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            additionalRemarksTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            additionalRemarksTextBox.Properties.NullValuePrompt = null;
            additionalRemarksTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly | ShowNullValuePromptOptions.NoPrompt;
            myNormalTablePanel1.SetRow(additionalRemarksTextBox, 12);
            additionalRemarksTextBox.Size = new Size(371, 71);
            additionalRemarksTextBox.TabIndex = 10;
            additionalRemarksTextBox.EditValueChanged += additionalRemarksTextBox_EditValueChanged;
            // 
            // myLabelControl3
            // 
            myLabelControl3.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl3.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl3.Appearance.Options.UseFont = true;
            myLabelControl3.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl3, 0);
            myLabelControl3.ImeMode = ImeMode.NoControl;
            myLabelControl3.IsGrayed = false;
            myLabelControl3.Location = new Point(0, 257);
            myLabelControl3.Margin = new Padding(0, 0, 7, 3);
            myLabelControl3.Name = "myLabelControl3";
            myNormalTablePanel1.SetRow(myLabelControl3, 11);
            myLabelControl3.Size = new Size(106, 17);
            myLabelControl3.TabIndex = 9;
            myLabelControl3.Text = "Zusätzliche Details";
            // 
            // myLabelControl4
            // 
            myLabelControl4.Appearance.Font = new Font("Segoe UI", 10F);
            myLabelControl4.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            myLabelControl4.Appearance.Options.UseFont = true;
            myLabelControl4.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl4, 0);
            myLabelControl4.ImeMode = ImeMode.NoControl;
            myLabelControl4.IsGrayed = false;
            myLabelControl4.Location = new Point(0, 389);
            myLabelControl4.Margin = new Padding(0, 0, 7, 3);
            myLabelControl4.Name = "myLabelControl4";
            myNormalTablePanel1.SetRow(myLabelControl4, 15);
            myLabelControl4.Size = new Size(127, 17);
            myLabelControl4.TabIndex = 12;
            myLabelControl4.Text = "Zahlungsanweisungen";
            // 
            // paymentInstructionsControl
            // 
            myNormalTablePanel1.SetColumn(paymentInstructionsControl, 0);
            myNormalTablePanel1.SetColumnSpan(paymentInstructionsControl, 2);
            paymentInstructionsControl.Dock = DockStyle.Fill;
            paymentInstructionsControl.Location = new Point(0, 409);
            paymentInstructionsControl.Margin = new Padding(0, 0, 0, 6);
            paymentInstructionsControl.Name = "paymentInstructionsControl";
            paymentInstructionsControl.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            paymentInstructionsControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            paymentInstructionsControl.Properties.Appearance.Options.UseFont = true;
            paymentInstructionsControl.Properties.Appearance.Options.UseForeColor = true;
            paymentInstructionsControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            paymentInstructionsControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            paymentInstructionsControl.Properties.NullValuePrompt = null;
            paymentInstructionsControl.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly | ShowNullValuePromptOptions.NoPrompt;
            myNormalTablePanel1.SetRow(paymentInstructionsControl, 16);
            paymentInstructionsControl.Size = new Size(371, 71);
            paymentInstructionsControl.TabIndex = 13;
            paymentInstructionsControl.EditValueChanged += paymentInstructionsControl_EditValueChanged;
            // 
            // myLabelSmallControl1
            // 
            myLabelSmallControl1.Appearance.Font = new Font("Segoe UI", 9F);
            myLabelSmallControl1.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            myLabelSmallControl1.Appearance.Options.UseFont = true;
            myLabelSmallControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelSmallControl1, 0);
            myLabelSmallControl1.ImeMode = ImeMode.NoControl;
            myLabelSmallControl1.IsGrayed = false;
            myLabelSmallControl1.Location = new Point(0, 354);
            myLabelSmallControl1.Margin = new Padding(0);
            myLabelSmallControl1.Name = "myLabelSmallControl1";
            myNormalTablePanel1.SetRow(myLabelSmallControl1, 13);
            myLabelSmallControl1.Size = new Size(291, 15);
            myLabelSmallControl1.TabIndex = 11;
            myLabelSmallControl1.Text = "Wird dem Kunden auf der \"Zahlungart\"-Seite angezeigt";
            // 
            // myLabelSmallControl2
            // 
            myLabelSmallControl2.Appearance.Font = new Font("Segoe UI", 9F);
            myLabelSmallControl2.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            myLabelSmallControl2.Appearance.Options.UseFont = true;
            myLabelSmallControl2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelSmallControl2, 0);
            myLabelSmallControl2.ImeMode = ImeMode.NoControl;
            myLabelSmallControl2.IsGrayed = false;
            myLabelSmallControl2.Location = new Point(0, 486);
            myLabelSmallControl2.Margin = new Padding(0);
            myLabelSmallControl2.Name = "myLabelSmallControl2";
            myNormalTablePanel1.SetRow(myLabelSmallControl2, 17);
            myLabelSmallControl2.Size = new Size(327, 15);
            myLabelSmallControl2.TabIndex = 14;
            myLabelSmallControl2.Text = "Wird dem Kunden nach Abschluss seiner Bestellung angezeigt";
            // 
            // mySimpleSvgPictureControl2
            // 
            mySimpleSvgPictureControl2.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            myNormalTablePanel1.SetColumn(mySimpleSvgPictureControl2, 1);
            mySimpleSvgPictureControl2.Cursor = Cursors.Hand;
            mySimpleSvgPictureControl2.Font = new Font("Segoe UI", 10F);
            mySimpleSvgPictureControl2.ImageBackColor = Color.FromArgb(250, 250, 250);
            mySimpleSvgPictureControl2.ImageForeColor = Color.FromArgb(106, 106, 106);
            mySimpleSvgPictureControl2.Location = new Point(357, 1);
            mySimpleSvgPictureControl2.Margin = new Padding(0);
            mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
            myNormalTablePanel1.SetRow(mySimpleSvgPictureControl2, 0);
            mySimpleSvgPictureControl2.Size = new Size(14, 14);
            mySimpleSvgPictureControl2.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("mySimpleSvgPictureControl2.SvgImage");
            mySimpleSvgPictureControl2.TabIndex = 23;
            mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
            mySimpleSvgPictureControl2.Click += myInfoSmallPictureBox1_Click;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F)});
            myNormalTablePanel1.Controls.Add(myNormalTablePanel2);
            myNormalTablePanel1.Controls.Add(myLabelBoldControl2);
            myNormalTablePanel1.Controls.Add(mySimpleSvgPictureControl2);
            myNormalTablePanel1.Controls.Add(myLabelControl2);
            myNormalTablePanel1.Controls.Add(nameTextBox);
            myNormalTablePanel1.Controls.Add(separatorLine);
            myNormalTablePanel1.Controls.Add(myLabelSmallControl2);
            myNormalTablePanel1.Controls.Add(myLabelBoldControl1);
            myNormalTablePanel1.Controls.Add(paymentInstructionsControl);
            myNormalTablePanel1.Controls.Add(myLabelSmallControl1);
            myNormalTablePanel1.Controls.Add(myLabelControl4);
            myNormalTablePanel1.Controls.Add(myLabelControl3);
            myNormalTablePanel1.Controls.Add(additionalRemarksTextBox);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(21, 20);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 2F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel1.Size = new Size(371, 475);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // myNormalTablePanel2
            // 
            myNormalTablePanel2.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.SetColumn(myNormalTablePanel2, 0);
            myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel1.SetColumnSpan(myNormalTablePanel2, 2);
            myNormalTablePanel2.Controls.Add(myLabelControl1);
            myNormalTablePanel2.Controls.Add(amountControl);
            myNormalTablePanel2.Controls.Add(amountKindControl);
            myNormalTablePanel2.Controls.Add(myLabelControl11);
            myNormalTablePanel2.Controls.Add(vatFactorComboBox);
            myNormalTablePanel2.Dock = DockStyle.Fill;
            myNormalTablePanel2.Location = new Point(0, 110);
            myNormalTablePanel2.Name = "myNormalTablePanel2";
            myNormalTablePanel1.SetRow(myNormalTablePanel2, 5);
            myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            myNormalTablePanel2.Size = new Size(371, 62);
            myNormalTablePanel2.TabIndex = 25;
            // 
            // ShopPaymentMethodViaManualCoreEditControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel1);
            Margin = new Padding(0);
            Name = "ShopPaymentMethodViaManualCoreEditControl";
            Padding = new Padding(21, 20, 21, 20);
            Size = new Size(413, 515);
            ((ISupportInitialize)nameTextBox.Properties).EndInit();
            ((ISupportInitialize)nameTextBox).EndInit();
            ((ISupportInitialize)amountControl.Properties).EndInit();
            ((ISupportInitialize)amountControl).EndInit();
            ((ISupportInitialize)amountKindControl.Properties).EndInit();
            ((ISupportInitialize)vatFactorComboBox.Properties).EndInit();
            ((ISupportInitialize)additionalRemarksTextBox.Properties).EndInit();
            ((ISupportInitialize)additionalRemarksTextBox).EndInit();
            ((ISupportInitialize)paymentInstructionsControl.Properties).EndInit();
            ((ISupportInitialize)paymentInstructionsControl).EndInit();
            ((ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ((ISupportInitialize)myNormalTablePanel2).EndInit();
            myNormalTablePanel2.ResumeLayout(false);
            myNormalTablePanel2.PerformLayout();
            ResumeLayout(false);
        }
    }
}
