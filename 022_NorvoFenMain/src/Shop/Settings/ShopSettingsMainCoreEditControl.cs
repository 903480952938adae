/*
 * Binds the core shop settings (shop name, both address forms, e-mail, backend password, PDF
 * invoice mode, invoice number offset and invoice logo) between a ShopEnrichedSettingsModel and a
 * table of editor controls. Initialize must run first, because it stores the model and fills the
 * PDF invoice choices. FillItemToControls then selects from those choices, and FillControlsToItem
 * reads them back. Every editor change goes through notifyNeedUpdateUI, so the host can re-check
 * CanStore, which validates the controls' current text rather than the model.
 */
using System;
using DevExpress.XtraBars;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.Main.Shop.Settings
{
    using System.Windows.Forms;
    using NorvoFen.ExtendedControls.Core.General.UIUpdating;
    using NorvoFen.Main.Tools;

    /// <summary>
    /// Der Kern des Reiters.
    /// </summary>
    public class ShopSettingsMainCoreEditControl : DevExpressXtraUserControlBase
    {
        /// <summary>
        /// Set only by Initialize. While it is null, both fill methods leave the controls and the
        /// model untouched.
        /// </summary>
        private ShopEnrichedSettingsModel _model;

        private System.ComponentModel.IContainer components;

        public ShopSettingsMainCoreEditControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initialisierung.
        /// </summary>
        public void Initialize(ShopEnrichedSettingsModel model)
        {
            _model = model;

            // Each call appends these two entries, so calling Initialize twice lists both choices
            // twice. The first Key, "manual-backend", is also the second argument used in
            // FillItemToControls.
            pdfInvoiceControl.Properties.Items.Add(new ShopOptionValueDropDownValue
            {
                Key = "manual-backend",
                Value = "Manuell per Backend versenden"
            });
            pdfInvoiceControl.Properties.Items.Add(new ShopOptionValueDropDownValue
            {
                Key = "auto-attachment",
                Value = "Automatisch als Anlage in Bestellbestätigung versenden"
            });
        }

        /// <summary>
        /// Von Controls auf Listwert.
        /// </summary>
        public override void FillControlsToItem()
        {
            // Text fields are trimmed before storing, so " Shop " becomes "Shop". The password is
            // stored as the result of Rot13Verschluesseln and passed through Rot13Entschluesseln
            // when loaded, so the model holds only the transformed form.
            base.FillControlsToItem();

            if (_model?.CoreModel != null)
            {
                _model.CoreModel.ShopName = nameTextBox.Text.Trim();
                _model.CoreModel.OwnerPostalAddressSingleLine = addressSingleLineControl.Text.Trim();
                _model.CoreModel.OwnerPostalAddressMultiLine = addressMultiLineControl.Text.Trim();
                _model.CoreModel.EMailAddress = shopEMailAddressControl.Text.Trim();
                _model.CoreModel.BackendPassword = shopPasswordTextBox.Text.Trim().Rot13Verschluesseln();
                _model.CoreModel.ShopPdfInvoice = pdfInvoiceControl.GetSelectedValue();
                // The explicit decimal-to-int cast drops any fraction toward zero. The designer
                // default of 10000 arrives as 10000.
                _model.CoreModel.ShopInvoiceNumberOffset = (int)invoiceNumberOffsetControl.Value;
                _model.CoreModel.ShopInvoiceLogoImage = (string)invoiceLogoControl.ControlValue;
            }

            // Runs even when there is no model to write to.
            ValidateItem();
        }

        /// <summary>
        /// Von Listwert auf Controls.
        /// </summary>
        public override void FillItemToControls()
        {
            base.FillItemToControls();

            if (_model?.CoreModel != null)
            {
                // Null model strings become empty, so the editors show their null-value prompts
                // instead of stale text.
                nameTextBox.Text = _model.CoreModel.ShopName ?? string.Empty;
                addressSingleLineControl.Text = _model.CoreModel.OwnerPostalAddressSingleLine ?? string.Empty;
                addressMultiLineControl.Text = _model.CoreModel.OwnerPostalAddressMultiLine ?? string.Empty;
                shopEMailAddressControl.Text = _model.CoreModel.EMailAddress ?? string.Empty;
                shopPasswordTextBox.Text = _model.CoreModel.BackendPassword.Rot13Entschluesseln();
                // The second argument, "manual-backend", matches the first item added in
                // Initialize.
                pdfInvoiceControl.SetSelectedValue(_model.CoreModel.ShopPdfInvoice, "manual-backend");
                invoiceNumberOffsetControl.Value = _model.CoreModel.ShopInvoiceNumberOffset;
                invoiceLogoControl.ControlValue = _model.CoreModel.ShopInvoiceLogoImage;
            }
        }

        /// <summary>
        /// Prüft die Eingaben.
        /// </summary>
        public bool CanStore
        {
            get
            {
                // Checks the controls, not the model, so edits that are not yet stored count. The
                // addresses, invoice mode, offset and logo are never required. For example, a name
                // of only spaces or an empty password makes this false even when the e-mail is
                // valid.
                if (string.IsNullOrWhiteSpace(nameTextBox.Text))
                    return false;
                if (!shopEMailAddressControl.Text.IsValidEMailAddress())
                    return false;
                if (string.IsNullOrWhiteSpace(shopPasswordTextBox.Text))
                    return false;

                return true;
            }
        }

        /// <summary>
        /// Flags the UI as needing an update and then performs it at once, so each edit is
        /// reflected immediately instead of only being queued.
        /// </summary>
        private void notifyNeedUpdateUI()
        {
            NotifyNeedUpdateUI();
            PerformUpdateUI();
        }

        /// <summary>
        /// Aktualisiert die UI.
        /// </summary>
        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // The base update runs only when the information allows it for this control's
            // UuiController; otherwise the call does nothing.
            if (information.CanDoUpdateUI(UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        private void nameTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void addressSingleLineControl_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void addressMultiLineControl_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void shopEMailAddressControl_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void shopPasswordTextBox_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void pdfInvoiceControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        private void invoiceNumberOffsetControl_EditValueChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        /// <summary>
        /// The logo editor reports changes through ModifyChanged rather than EditValueChanged, but
        /// takes the same route as the other editors.
        /// </summary>
        private void invoiceLogoControl_ModifyChanged(object sender, EventArgs e)
        {
            notifyNeedUpdateUI();
        }

        /// <summary>
        /// Klassenspezifische Variablen werden aufgeräumt.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Child components are released only on an explicit dispose, never from a finalizer.
            // The base call follows in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung. Der Inhalt der
        /// Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            addressSingleLineControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            addressMultiLineControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
            shopEMailAddressControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            myLabelControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            shopPasswordTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            label6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            pdfInvoiceControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            myLabelControl5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            invoiceNumberOffsetControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            myLabelControl6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            invoiceLogoControl = new NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect.ImageEnterUserControlNew();
            myLabelControl7 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressSingleLineControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressSingleLineControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressMultiLineControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shopEMailAddressControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shopEMailAddressControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shopPasswordTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.shopPasswordTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdfInvoiceControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceNumberOffsetControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceNumberOffsetControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // nameTextBox
            // 
            myNormalTablePanel1.SetColumn(nameTextBox, 1);
            nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            nameTextBox.Location = new System.Drawing.Point(148, 0);
            nameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            nameTextBox.Name = "nameTextBox";
            nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            nameTextBox.Properties.Appearance.Options.UseFont = true;
            nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            nameTextBox.Properties.AutoHeight = false;
            nameTextBox.Properties.MaxLength = 255;
            nameTextBox.Properties.NullValuePrompt = "Name Ihres Onlineshops";
            nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(nameTextBox, 0);
            nameTextBox.Size = new System.Drawing.Size(366, 30);
            nameTextBox.TabIndex = 1;
            nameTextBox.EditValueChanged += nameTextBox_EditValueChanged;
            // 
            // myLabelControl2
            // 
            myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl2.Appearance.Options.UseFont = true;
            myLabelControl2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl2, 0);
            myLabelControl2.IsGrayed = false;
            myLabelControl2.Location = new System.Drawing.Point(0, 6);
            myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            myLabelControl2.Name = "myLabelControl2";
            myNormalTablePanel1.SetRow(myLabelControl2, 0);
            myLabelControl2.Size = new System.Drawing.Size(73, 17);
            myLabelControl2.TabIndex = 0;
            myLabelControl2.Text = "Shop-&Name:";
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl1, 0);
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new System.Drawing.Point(0, 42);
            myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel1.SetRow(myLabelControl1, 1);
            myLabelControl1.Size = new System.Drawing.Size(140, 17);
            myLabelControl1.TabIndex = 2;
            myLabelControl1.Text = "Adresse für &Brieffenster:";
            // 
            // addressSingleLineControl
            // 
            myNormalTablePanel1.SetColumn(addressSingleLineControl, 1);
            addressSingleLineControl.Dock = System.Windows.Forms.DockStyle.Top;
            addressSingleLineControl.Location = new System.Drawing.Point(148, 36);
            addressSingleLineControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            addressSingleLineControl.Name = "addressSingleLineControl";
            addressSingleLineControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            addressSingleLineControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            addressSingleLineControl.Properties.Appearance.Options.UseFont = true;
            addressSingleLineControl.Properties.Appearance.Options.UseForeColor = true;
            addressSingleLineControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            addressSingleLineControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            addressSingleLineControl.Properties.AutoHeight = false;
            addressSingleLineControl.Properties.MaxLength = 255;
            addressSingleLineControl.Properties.NullValuePrompt = null;
            addressSingleLineControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(addressSingleLineControl, 1);
            addressSingleLineControl.Size = new System.Drawing.Size(366, 30);
            addressSingleLineControl.TabIndex = 3;
            addressSingleLineControl.EditValueChanged += addressSingleLineControl_EditValueChanged;
            // 
            // myLabelControl3
            // 
            myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl3.Appearance.Options.UseFont = true;
            myLabelControl3.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl3, 0);
            myLabelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            myLabelControl3.IsGrayed = false;
            myLabelControl3.Location = new System.Drawing.Point(0, 75);
            myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            myLabelControl3.Name = "myLabelControl3";
            myNormalTablePanel1.SetRow(myLabelControl3, 2);
            myLabelControl3.Size = new System.Drawing.Size(141, 17);
            myLabelControl3.TabIndex = 4;
            myLabelControl3.Text = "Adresse für &Rechnung:";
            // 
            // addressMultiLineControl
            // 
            myNormalTablePanel1.SetColumn(addressMultiLineControl, 1);
            addressMultiLineControl.Dock = System.Windows.Forms.DockStyle.Top;
            addressMultiLineControl.EditValue = "";
            addressMultiLineControl.Location = new System.Drawing.Point(148, 72);
            addressMultiLineControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            addressMultiLineControl.Name = "addressMultiLineControl";
            addressMultiLineControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            addressMultiLineControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            addressMultiLineControl.Properties.Appearance.Options.UseFont = true;
            addressMultiLineControl.Properties.Appearance.Options.UseForeColor = true;
            addressMultiLineControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            addressMultiLineControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            addressMultiLineControl.Properties.HideSelection = false;
            addressMultiLineControl.Properties.NullValuePrompt = null;
            addressMultiLineControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(addressMultiLineControl, 2);
            addressMultiLineControl.Size = new System.Drawing.Size(366, 88);
            addressMultiLineControl.TabIndex = 5;
            addressMultiLineControl.EditValueChanged += addressMultiLineControl_EditValueChanged;
            // 
            // shopEMailAddressControl
            // 
            myNormalTablePanel1.SetColumn(shopEMailAddressControl, 1);
            shopEMailAddressControl.Dock = System.Windows.Forms.DockStyle.Top;
            shopEMailAddressControl.Location = new System.Drawing.Point(148, 166);
            shopEMailAddressControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            shopEMailAddressControl.Name = "shopEMailAddressControl";
            shopEMailAddressControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            shopEMailAddressControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            shopEMailAddressControl.Properties.Appearance.Options.UseFont = true;
            shopEMailAddressControl.Properties.Appearance.Options.UseForeColor = true;
            shopEMailAddressControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            shopEMailAddressControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            shopEMailAddressControl.Properties.AutoHeight = false;
            shopEMailAddressControl.Properties.MaxLength = 255;
            shopEMailAddressControl.Properties.NullValuePrompt = "Für Empfang und Versand von Bestellungen";
            shopEMailAddressControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(shopEMailAddressControl, 3);
            shopEMailAddressControl.Size = new System.Drawing.Size(366, 30);
            shopEMailAddressControl.TabIndex = 7;
            shopEMailAddressControl.EditValueChanged += shopEMailAddressControl_EditValueChanged;
            // 
            // myLabelControl4
            // 
            myLabelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl4.Appearance.Options.UseFont = true;
            myLabelControl4.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl4, 0);
            myLabelControl4.IsGrayed = false;
            myLabelControl4.Location = new System.Drawing.Point(0, 172);
            myLabelControl4.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            myLabelControl4.Name = "myLabelControl4";
            myNormalTablePanel1.SetRow(myLabelControl4, 3);
            myLabelControl4.Size = new System.Drawing.Size(92, 17);
            myLabelControl4.TabIndex = 6;
            myLabelControl4.Text = "&E-Mail-Adresse:";
            // 
            // shopPasswordTextBox
            // 
            myNormalTablePanel1.SetColumn(shopPasswordTextBox, 1);
            shopPasswordTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            shopPasswordTextBox.Location = new System.Drawing.Point(148, 208);
            shopPasswordTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            shopPasswordTextBox.Name = "shopPasswordTextBox";
            shopPasswordTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            shopPasswordTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            shopPasswordTextBox.Properties.Appearance.Options.UseFont = true;
            shopPasswordTextBox.Properties.Appearance.Options.UseForeColor = true;
            shopPasswordTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            shopPasswordTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            shopPasswordTextBox.Properties.AutoHeight = false;
            shopPasswordTextBox.Properties.NullValuePrompt = "Kennwort für den Zugang zum Adminbereich";
            shopPasswordTextBox.Properties.PasswordChar = '●';
            shopPasswordTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(shopPasswordTextBox, 4);
            shopPasswordTextBox.Size = new System.Drawing.Size(366, 30);
            shopPasswordTextBox.TabIndex = 9;
            shopPasswordTextBox.EditValueChanged += shopPasswordTextBox_EditValueChanged;
            // 
            // label6
            // 
            label6.Appearance.BackColor = System.Drawing.Color.Transparent;
            label6.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label6.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label6.Appearance.Options.UseBackColor = true;
            label6.Appearance.Options.UseFont = true;
            label6.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(label6, 0);
            label6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            label6.IsGrayed = false;
            label6.Location = new System.Drawing.Point(0, 214);
            label6.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            label6.Name = "label6";
            myNormalTablePanel1.SetRow(label6, 4);
            label6.Size = new System.Drawing.Size(93, 17);
            label6.TabIndex = 8;
            label6.Text = "&Shop-Kennwort:";
            // 
            // pdfInvoiceControl
            // 
            myNormalTablePanel1.SetColumn(pdfInvoiceControl, 1);
            pdfInvoiceControl.DisplayMember = null;
            pdfInvoiceControl.Dock = System.Windows.Forms.DockStyle.Top;
            pdfInvoiceControl.Location = new System.Drawing.Point(148, 250);
            pdfInvoiceControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            pdfInvoiceControl.Name = "pdfInvoiceControl";
            pdfInvoiceControl.Properties.AllowFocused = false;
            pdfInvoiceControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            pdfInvoiceControl.Properties.Appearance.Options.UseFont = true;
            pdfInvoiceControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            pdfInvoiceControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            pdfInvoiceControl.Properties.AutoHeight = false;
            pdfInvoiceControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            pdfInvoiceControl.Properties.DropDownRows = 20;
            pdfInvoiceControl.Properties.NullValuePrompt = null;
            pdfInvoiceControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            pdfInvoiceControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel1.SetRow(pdfInvoiceControl, 5);
            pdfInvoiceControl.Size = new System.Drawing.Size(366, 30);
            pdfInvoiceControl.TabIndex = 11;
            pdfInvoiceControl.SelectedIndexChanged += pdfInvoiceControl_SelectedIndexChanged;
            // 
            // myLabelControl5
            // 
            myLabelControl5.Appearance.BackColor = System.Drawing.Color.Transparent;
            myLabelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl5.Appearance.Options.UseBackColor = true;
            myLabelControl5.Appearance.Options.UseFont = true;
            myLabelControl5.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl5, 0);
            myLabelControl5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl5.IsGrayed = false;
            myLabelControl5.Location = new System.Drawing.Point(0, 256);
            myLabelControl5.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            myLabelControl5.Name = "myLabelControl5";
            myNormalTablePanel1.SetRow(myLabelControl5, 5);
            myLabelControl5.Size = new System.Drawing.Size(87, 17);
            myLabelControl5.TabIndex = 10;
            myLabelControl5.Text = "&PDF-Rechnung:";
            // 
            // invoiceNumberOffsetControl
            // 
            myNormalTablePanel1.SetColumn(invoiceNumberOffsetControl, 1);
            invoiceNumberOffsetControl.Dock = System.Windows.Forms.DockStyle.Left;
            invoiceNumberOffsetControl.EditValue = new decimal(new int[] { 10000, 0, 0, 0 });
            invoiceNumberOffsetControl.Location = new System.Drawing.Point(148, 286);
            invoiceNumberOffsetControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            invoiceNumberOffsetControl.Name = "invoiceNumberOffsetControl";
            invoiceNumberOffsetControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            invoiceNumberOffsetControl.Properties.Appearance.Options.UseFont = true;
            invoiceNumberOffsetControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            invoiceNumberOffsetControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            invoiceNumberOffsetControl.Properties.AutoHeight = false;
            invoiceNumberOffsetControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            invoiceNumberOffsetControl.Properties.IsFloatValue = false;
            invoiceNumberOffsetControl.Properties.Mask.EditMask = "N00";
            myNormalTablePanel1.SetRow(invoiceNumberOffsetControl, 6);
            invoiceNumberOffsetControl.Size = new System.Drawing.Size(80, 30);
            invoiceNumberOffsetControl.TabIndex = 13;
            invoiceNumberOffsetControl.EditValueChanged += invoiceNumberOffsetControl_EditValueChanged;
            // 
            // myLabelControl6
            // 
            myLabelControl6.Appearance.BackColor = System.Drawing.Color.Transparent;
            myLabelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl6.Appearance.Options.UseBackColor = true;
            myLabelControl6.Appearance.Options.UseFont = true;
            myLabelControl6.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl6, 0);
            myLabelControl6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl6.IsGrayed = false;
            myLabelControl6.Location = new System.Drawing.Point(0, 292);
            myLabelControl6.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            myLabelControl6.Name = "myLabelControl6";
            myNormalTablePanel1.SetRow(myLabelControl6, 6);
            myLabelControl6.Size = new System.Drawing.Size(129, 17);
            myLabelControl6.TabIndex = 12;
            myLabelControl6.Text = "Rechnungs-Nr.-&Offset:";
            // 
            // invoiceLogoControl
            // 
            invoiceLogoControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            invoiceLogoControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            invoiceLogoControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            invoiceLogoControl.Appearance.Options.UseBackColor = true;
            invoiceLogoControl.Appearance.Options.UseFont = true;
            invoiceLogoControl.Appearance.Options.UseForeColor = true;
            invoiceLogoControl.AutoScrollPositionX = 0;
            invoiceLogoControl.AutoScrollPositionY = 0;
            invoiceLogoControl.AutoSize = true;
            myNormalTablePanel1.SetColumn(invoiceLogoControl, 1);
            invoiceLogoControl.Dock = System.Windows.Forms.DockStyle.Top;
            invoiceLogoControl.IsModified = false;
            invoiceLogoControl.Location = new System.Drawing.Point(148, 322);
            invoiceLogoControl.Margin = new System.Windows.Forms.Padding(0);
            invoiceLogoControl.MinimumSize = new System.Drawing.Size(0, 64);
            invoiceLogoControl.Name = "invoiceLogoControl";
            invoiceLogoControl.OwnsImage = true;
            myNormalTablePanel1.SetRow(invoiceLogoControl, 7);
            invoiceLogoControl.Size = new System.Drawing.Size(366, 64);
            invoiceLogoControl.TabIndex = 15;
            invoiceLogoControl.ModifyChanged += invoiceLogoControl_ModifyChanged;
            // 
            // myLabelControl7
            // 
            myLabelControl7.Appearance.BackColor = System.Drawing.Color.Transparent;
            myLabelControl7.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl7.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl7.Appearance.Options.UseBackColor = true;
            myLabelControl7.Appearance.Options.UseFont = true;
            myLabelControl7.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl7, 0);
            myLabelControl7.Dock = System.Windows.Forms.DockStyle.Top;
            myLabelControl7.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl7.IsGrayed = false;
            myLabelControl7.Location = new System.Drawing.Point(0, 325);
            myLabelControl7.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            myLabelControl7.Name = "myLabelControl7";
            myNormalTablePanel1.SetRow(myLabelControl7, 7);
            myLabelControl7.Size = new System.Drawing.Size(141, 17);
            myLabelControl7.TabIndex = 14;
            myLabelControl7.Text = "Logo für PDF-Rechnung:";
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(myLabelControl2);
            myNormalTablePanel1.Controls.Add(myLabelControl1);
            myNormalTablePanel1.Controls.Add(myLabelControl3);
            myNormalTablePanel1.Controls.Add(myLabelControl4);
            myNormalTablePanel1.Controls.Add(label6);
            myNormalTablePanel1.Controls.Add(myLabelControl5);
            myNormalTablePanel1.Controls.Add(myLabelControl6);
            myNormalTablePanel1.Controls.Add(shopPasswordTextBox);
            myNormalTablePanel1.Controls.Add(invoiceLogoControl);
            myNormalTablePanel1.Controls.Add(myLabelControl7);
            myNormalTablePanel1.Controls.Add(invoiceNumberOffsetControl);
            myNormalTablePanel1.Controls.Add(nameTextBox);
            myNormalTablePanel1.Controls.Add(pdfInvoiceControl);
            myNormalTablePanel1.Controls.Add(addressSingleLineControl);
            myNormalTablePanel1.Controls.Add(addressMultiLineControl);
            myNormalTablePanel1.Controls.Add(shopEMailAddressControl);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(514, 386);
            myNormalTablePanel1.TabIndex = 16;
            // 
            // ShopSettingsMainCoreEditControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = false;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel1);
            Name = "ShopSettingsMainCoreEditControl";
            Size = new System.Drawing.Size(514, 386);
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressSingleLineControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressSingleLineControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.addressMultiLineControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shopEMailAddressControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shopEMailAddressControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shopPasswordTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.shopPasswordTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pdfInvoiceControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceNumberOffsetControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.invoiceNumberOffsetControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        /// <summary>
        /// These controls are created and laid out by InitializeComponent. Each editor sits in
        /// column 1 of myNormalTablePanel1, beside its label in column 0, in rows 0 to 7.
        /// </summary>
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit addressSingleLineControl;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
        private ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit addressMultiLineControl;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit shopEMailAddressControl;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl4;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit shopPasswordTextBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label6;
        /// <summary>
        /// Its items are added in Initialize, not here. Text editing is disabled, so only those
        /// entries can be chosen.
        /// </summary>
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit pdfInvoiceControl;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl5;
        /// <summary>
        /// A whole-number spin editor (IsFloatValue false, mask "N00") that shows 10000 until
        /// FillItemToControls sets the stored offset.
        /// </summary>
        private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit invoiceNumberOffsetControl;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl6;
        /// <summary>
        /// Its ControlValue is cast to string when stored, so it must hold a string or null.
        /// </summary>
        private PageContent.Articles.ArticleDataInputs.ImageSelect.ImageEnterUserControlNew invoiceLogoControl;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl7;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
