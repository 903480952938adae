namespace NorvoFen.Main.Shop.LegalEntities
{
    partial class ShopLegalEntityCoreEditControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopLegalEntityCoreEditControl));
            this.thousandsSeparatorControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.decimalSeparatorControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.myLabelControl15 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl10 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.currencyLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.languageComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.nameLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.languageLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.currencyComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.buttonAddVatFactor = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.buttonRemoveVatFactor = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.buttonMoveDown = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.buttonMoveUp = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.buttonEditVatFactor = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            this.vatFactorsListBox = new NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.ExtendedListBox();
            this.mySimpleSvgPictureControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            this.toolTipController = new NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController(this.components);
            this.mainTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.myNormalTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.thousandsSeparatorControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.thousandsSeparatorControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.decimalSeparatorControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.decimalSeparatorControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currencyComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.currencyComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.vatFactorsListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).BeginInit();
            this.mainTablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).BeginInit();
            this.myNormalTablePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // thousandsSeparatorControl
            // 
            this.mainTablePanel.SetColumn(this.thousandsSeparatorControl, 1);
            this.thousandsSeparatorControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.thousandsSeparatorControl.EditValue = ".";
            this.thousandsSeparatorControl.Location = new System.Drawing.Point(100, 278);
            this.thousandsSeparatorControl.Margin = new System.Windows.Forms.Padding(0);
            this.thousandsSeparatorControl.Name = "thousandsSeparatorControl";
            this.thousandsSeparatorControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.thousandsSeparatorControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.thousandsSeparatorControl.Properties.Appearance.Options.UseFont = true;
            this.thousandsSeparatorControl.Properties.Appearance.Options.UseForeColor = true;
            this.thousandsSeparatorControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.thousandsSeparatorControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.thousandsSeparatorControl.Properties.AutoHeight = false;
            this.thousandsSeparatorControl.Properties.MaxLength = 1;
            this.thousandsSeparatorControl.Properties.NullValuePrompt = null;
            this.thousandsSeparatorControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.mainTablePanel.SetRow(this.thousandsSeparatorControl, 9);
            this.thousandsSeparatorControl.Size = new System.Drawing.Size(81, 30);
            this.thousandsSeparatorControl.TabIndex = 15;
            // 
            // decimalSeparatorControl
            // 
            this.mainTablePanel.SetColumn(this.decimalSeparatorControl, 1);
            this.decimalSeparatorControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.decimalSeparatorControl.EditValue = ",";
            this.decimalSeparatorControl.Location = new System.Drawing.Point(100, 242);
            this.decimalSeparatorControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.decimalSeparatorControl.Name = "decimalSeparatorControl";
            this.decimalSeparatorControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.decimalSeparatorControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.decimalSeparatorControl.Properties.Appearance.Options.UseFont = true;
            this.decimalSeparatorControl.Properties.Appearance.Options.UseForeColor = true;
            this.decimalSeparatorControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.decimalSeparatorControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.decimalSeparatorControl.Properties.AutoHeight = false;
            this.decimalSeparatorControl.Properties.MaxLength = 1;
            this.decimalSeparatorControl.Properties.NullValuePrompt = null;
            this.decimalSeparatorControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.mainTablePanel.SetRow(this.decimalSeparatorControl, 8);
            this.decimalSeparatorControl.Size = new System.Drawing.Size(81, 30);
            this.decimalSeparatorControl.TabIndex = 13;
            // 
            // myLabelControl15
            // 
            this.myLabelControl15.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl15.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelControl15.Appearance.Options.UseFont = true;
            this.myLabelControl15.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl15, 0);
            this.myLabelControl15.IsGrayed = false;
            this.myLabelControl15.Location = new System.Drawing.Point(0, 284);
            this.myLabelControl15.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.myLabelControl15.Name = "myLabelControl15";
            this.mainTablePanel.SetRow(this.myLabelControl15, 9);
            this.myLabelControl15.Size = new System.Drawing.Size(93, 17);
            this.myLabelControl15.TabIndex = 14;
            this.myLabelControl15.Text = "1000er-Trenner:";
            // 
            // myLabelControl10
            // 
            this.myLabelControl10.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl10.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelControl10.Appearance.Options.UseFont = true;
            this.myLabelControl10.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl10, 0);
            this.myLabelControl10.IsGrayed = false;
            this.myLabelControl10.Location = new System.Drawing.Point(0, 248);
            this.myLabelControl10.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.myLabelControl10.Name = "myLabelControl10";
            this.mainTablePanel.SetRow(this.myLabelControl10, 8);
            this.myLabelControl10.Size = new System.Drawing.Size(91, 17);
            this.myLabelControl10.TabIndex = 12;
            this.myLabelControl10.Text = "Dezimaltrenner:";
            // 
            // nameTextBox
            // 
            this.mainTablePanel.SetColumn(this.nameTextBox, 1);
            this.mainTablePanel.SetColumnSpan(this.nameTextBox, 4);
            this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.nameTextBox.Location = new System.Drawing.Point(100, 0);
            this.nameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.nameTextBox.Properties.Appearance.Options.UseFont = true;
            this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nameTextBox.Properties.AutoHeight = false;
            this.nameTextBox.Properties.NullValuePrompt = null;
            this.nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.mainTablePanel.SetRow(this.nameTextBox, 0);
            this.nameTextBox.Size = new System.Drawing.Size(299, 30);
            this.nameTextBox.TabIndex = 1;
            // 
            // currencyLabel
            // 
            this.currencyLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.currencyLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.currencyLabel.Appearance.Options.UseFont = true;
            this.currencyLabel.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.currencyLabel, 0);
            this.currencyLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.currencyLabel.IsGrayed = false;
            this.currencyLabel.Location = new System.Drawing.Point(0, 84);
            this.currencyLabel.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.currencyLabel.Name = "currencyLabel";
            this.mainTablePanel.SetRow(this.currencyLabel, 2);
            this.currencyLabel.Size = new System.Drawing.Size(56, 17);
            this.currencyLabel.TabIndex = 4;
            this.currencyLabel.Text = "Währung:";
            // 
            // languageComboBox
            // 
            this.mainTablePanel.SetColumn(this.languageComboBox, 1);
            this.languageComboBox.DisplayMember = null;
            this.languageComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.languageComboBox.Location = new System.Drawing.Point(100, 42);
            this.languageComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 6);
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Properties.AllowFocused = false;
            this.languageComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.languageComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.languageComboBox.Properties.Appearance.Options.UseFont = true;
            this.languageComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.languageComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.languageComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.languageComboBox.Properties.AutoHeight = false;
            this.languageComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.languageComboBox.Properties.DropDownRows = 20;
            this.languageComboBox.Properties.NullValuePrompt = null;
            this.languageComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.languageComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.mainTablePanel.SetRow(this.languageComboBox, 1);
            this.languageComboBox.Size = new System.Drawing.Size(77, 30);
            this.languageComboBox.TabIndex = 3;
            // 
            // nameLabel
            // 
            this.nameLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.nameLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.nameLabel.Appearance.Options.UseFont = true;
            this.nameLabel.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.nameLabel, 0);
            this.nameLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nameLabel.IsGrayed = false;
            this.nameLabel.Location = new System.Drawing.Point(0, 6);
            this.nameLabel.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.nameLabel.Name = "nameLabel";
            this.mainTablePanel.SetRow(this.nameLabel, 0);
            this.nameLabel.Size = new System.Drawing.Size(75, 17);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "Bezeichnung:";
            // 
            // languageLabel
            // 
            this.languageLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.languageLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.languageLabel.Appearance.Options.UseFont = true;
            this.languageLabel.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.languageLabel, 0);
            this.languageLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.languageLabel.IsGrayed = false;
            this.languageLabel.Location = new System.Drawing.Point(0, 48);
            this.languageLabel.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.languageLabel.Name = "languageLabel";
            this.mainTablePanel.SetRow(this.languageLabel, 1);
            this.languageLabel.Size = new System.Drawing.Size(50, 17);
            this.languageLabel.TabIndex = 2;
            this.languageLabel.Text = "Sprache:";
            // 
            // myLabelControl3
            // 
            this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.myLabelControl3.Appearance.Options.UseFont = true;
            this.myLabelControl3.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl3, 0);
            this.myLabelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.myLabelControl3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.myLabelControl3.IsGrayed = false;
            this.myLabelControl3.Location = new System.Drawing.Point(0, 123);
            this.myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
            this.myLabelControl3.Name = "myLabelControl3";
            this.mainTablePanel.SetRow(this.myLabelControl3, 3);
            this.myLabelControl3.Size = new System.Drawing.Size(93, 17);
            this.myLabelControl3.TabIndex = 6;
            this.myLabelControl3.Text = "MwSt.-Sätze:";
            // 
            // currencyComboBox
            // 
            this.mainTablePanel.SetColumn(this.currencyComboBox, 1);
            this.currencyComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.currencyComboBox.Location = new System.Drawing.Point(100, 78);
            this.currencyComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 12);
            this.currencyComboBox.Name = "currencyComboBox";
            this.currencyComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.currencyComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.currencyComboBox.Properties.Appearance.Options.UseFont = true;
            this.currencyComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.currencyComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.currencyComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.currencyComboBox.Properties.AutoHeight = false;
            this.currencyComboBox.Properties.NullValuePrompt = "EUR";
            this.currencyComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.mainTablePanel.SetRow(this.currencyComboBox, 2);
            this.currencyComboBox.Size = new System.Drawing.Size(77, 30);
            this.currencyComboBox.TabIndex = 5;
            this.currencyComboBox.EditValueChanged += new System.EventHandler(this.currencyComboBox_EditValueChanged);
            // 
            // buttonAddVatFactor
            // 
            this.buttonAddVatFactor.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonAddVatFactor.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonAddVatFactor, 0);
            this.buttonAddVatFactor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonAddVatFactor.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonAddVatFactor.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonAddVatFactor.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonAddVatFactor.ImageOptions.SvgImage")));
            this.buttonAddVatFactor.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonAddVatFactor.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonAddVatFactor.Location = new System.Drawing.Point(0, 0);
            this.buttonAddVatFactor.Margin = new System.Windows.Forms.Padding(0, 0, 4, 12);
            this.buttonAddVatFactor.MaximumSize = new System.Drawing.Size(23, 22);
            this.buttonAddVatFactor.MinimumSize = new System.Drawing.Size(23, 22);
            this.buttonAddVatFactor.Name = "buttonAddVatFactor";
            this.myNormalTablePanel2.SetRow(this.buttonAddVatFactor, 0);
            this.buttonAddVatFactor.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonAddVatFactor.Size = new System.Drawing.Size(23, 22);
            this.buttonAddVatFactor.TabIndex = 8;
            this.buttonAddVatFactor.TabStop = false;
            this.buttonAddVatFactor.ToolTip = "Hinzufügen";
            this.buttonAddVatFactor.Click += new System.EventHandler(this.buttonAddVatFactor_Click);
            // 
            // buttonRemoveVatFactor
            // 
            this.buttonRemoveVatFactor.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonRemoveVatFactor.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonRemoveVatFactor, 2);
            this.buttonRemoveVatFactor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonRemoveVatFactor.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonRemoveVatFactor.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonRemoveVatFactor.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonRemoveVatFactor.ImageOptions.SvgImage")));
            this.buttonRemoveVatFactor.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonRemoveVatFactor.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonRemoveVatFactor.Location = new System.Drawing.Point(54, 0);
            this.buttonRemoveVatFactor.Margin = new System.Windows.Forms.Padding(0, 0, 4, 12);
            this.buttonRemoveVatFactor.MaximumSize = new System.Drawing.Size(23, 22);
            this.buttonRemoveVatFactor.MinimumSize = new System.Drawing.Size(23, 22);
            this.buttonRemoveVatFactor.Name = "buttonRemoveVatFactor";
            this.myNormalTablePanel2.SetRow(this.buttonRemoveVatFactor, 0);
            this.buttonRemoveVatFactor.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonRemoveVatFactor.Size = new System.Drawing.Size(23, 22);
            this.buttonRemoveVatFactor.TabIndex = 9;
            this.buttonRemoveVatFactor.TabStop = false;
            this.buttonRemoveVatFactor.ToolTip = "Löschen";
            this.buttonRemoveVatFactor.Click += new System.EventHandler(this.buttonRemoveVatFactor_Click);
            // 
            // buttonMoveDown
            // 
            this.buttonMoveDown.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonMoveDown.Appearance.Options.UseFont = true;
            this.mainTablePanel.SetColumn(this.buttonMoveDown, 2);
            this.buttonMoveDown.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMoveDown.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonMoveDown.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonMoveDown.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonMoveDown.ImageOptions.SvgImage")));
            this.buttonMoveDown.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonMoveDown.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonMoveDown.Location = new System.Drawing.Point(181, 146);
            this.buttonMoveDown.Margin = new System.Windows.Forms.Padding(0);
            this.buttonMoveDown.MaximumSize = new System.Drawing.Size(23, 22);
            this.buttonMoveDown.MinimumSize = new System.Drawing.Size(23, 22);
            this.buttonMoveDown.Name = "buttonMoveDown";
            this.mainTablePanel.SetRow(this.buttonMoveDown, 4);
            this.buttonMoveDown.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonMoveDown.Size = new System.Drawing.Size(23, 22);
            this.buttonMoveDown.TabIndex = 11;
            this.buttonMoveDown.TabStop = false;
            this.buttonMoveDown.ToolTip = "Nach unten";
            this.buttonMoveDown.Click += new System.EventHandler(this.buttonMoveDown_Click);
            // 
            // buttonMoveUp
            // 
            this.buttonMoveUp.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonMoveUp.Appearance.Options.UseFont = true;
            this.mainTablePanel.SetColumn(this.buttonMoveUp, 2);
            this.buttonMoveUp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonMoveUp.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonMoveUp.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonMoveUp.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonMoveUp.ImageOptions.SvgImage")));
            this.buttonMoveUp.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonMoveUp.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonMoveUp.Location = new System.Drawing.Point(181, 120);
            this.buttonMoveUp.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.buttonMoveUp.MaximumSize = new System.Drawing.Size(23, 22);
            this.buttonMoveUp.MinimumSize = new System.Drawing.Size(23, 22);
            this.buttonMoveUp.Name = "buttonMoveUp";
            this.mainTablePanel.SetRow(this.buttonMoveUp, 3);
            this.buttonMoveUp.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonMoveUp.Size = new System.Drawing.Size(23, 22);
            this.buttonMoveUp.TabIndex = 10;
            this.buttonMoveUp.TabStop = false;
            this.buttonMoveUp.ToolTip = "Nach oben";
            this.buttonMoveUp.Click += new System.EventHandler(this.buttonMoveUp_Click);
            // 
            // buttonEditVatFactor
            // 
            this.buttonEditVatFactor.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonEditVatFactor.Appearance.Options.UseFont = true;
            this.myNormalTablePanel2.SetColumn(this.buttonEditVatFactor, 1);
            this.buttonEditVatFactor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonEditVatFactor.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonEditVatFactor.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.buttonEditVatFactor.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("buttonEditVatFactor.ImageOptions.SvgImage")));
            this.buttonEditVatFactor.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonEditVatFactor.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonEditVatFactor.Location = new System.Drawing.Point(27, 0);
            this.buttonEditVatFactor.Margin = new System.Windows.Forms.Padding(0, 0, 4, 12);
            this.buttonEditVatFactor.MaximumSize = new System.Drawing.Size(23, 22);
            this.buttonEditVatFactor.MinimumSize = new System.Drawing.Size(23, 22);
            this.buttonEditVatFactor.Name = "buttonEditVatFactor";
            this.myNormalTablePanel2.SetRow(this.buttonEditVatFactor, 0);
            this.buttonEditVatFactor.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.buttonEditVatFactor.Size = new System.Drawing.Size(23, 22);
            this.buttonEditVatFactor.TabIndex = 9;
            this.buttonEditVatFactor.TabStop = false;
            this.buttonEditVatFactor.ToolTip = "Bearbeiten";
            this.buttonEditVatFactor.Click += new System.EventHandler(this.buttonEditVatFactor_Click);
            // 
            // vatFactorsListBox
            // 
            this.vatFactorsListBox.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.vatFactorsListBox.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.vatFactorsListBox.Appearance.Options.UseFont = true;
            this.vatFactorsListBox.Appearance.Options.UseForeColor = true;
            this.vatFactorsListBox.Appearance.Options.UseTextOptions = true;
            this.vatFactorsListBox.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.vatFactorsListBox.AppearanceHighlight.BackColor = System.Drawing.Color.FromArgb(220, 233, 242);
            this.vatFactorsListBox.AppearanceHighlight.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.vatFactorsListBox.AppearanceHighlight.Options.UseBackColor = true;
            this.vatFactorsListBox.AppearanceHighlight.Options.UseForeColor = true;
            this.vatFactorsListBox.AppearanceSelected.BackColor = System.Drawing.Color.FromArgb(220, 233, 242);
            this.vatFactorsListBox.AppearanceSelected.Options.UseBackColor = true;
            this.mainTablePanel.SetColumn(this.vatFactorsListBox, 1);
            this.vatFactorsListBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.vatFactorsListBox.Location = new System.Drawing.Point(100, 120);
            this.vatFactorsListBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.vatFactorsListBox.MinimumSize = new System.Drawing.Size(77, 79);
            this.vatFactorsListBox.Name = "vatFactorsListBox";
            this.mainTablePanel.SetRow(this.vatFactorsListBox, 3);
            this.mainTablePanel.SetRowSpan(this.vatFactorsListBox, 2);
            this.vatFactorsListBox.Size = new System.Drawing.Size(77, 79);
            this.vatFactorsListBox.TabIndex = 7;
            this.vatFactorsListBox.WantDisabledBorder = false;
            this.vatFactorsListBox.SelectedIndexChanged += new System.EventHandler(this.vatFactorsListBox_SelectedIndexChanged);
            this.vatFactorsListBox.TextChanged += new System.EventHandler(this.vatFactorsListBox_TextChanged);
            this.vatFactorsListBox.DoubleClick += new System.EventHandler(this.vatFactorsListBox_DoubleClick);
            // 
            // mySimpleSvgPictureControl2
            // 
            this.mainTablePanel.SetColumn(this.mySimpleSvgPictureControl2, 2);
            this.mySimpleSvgPictureControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.mySimpleSvgPictureControl2.Dock = System.Windows.Forms.DockStyle.Left;
            this.mySimpleSvgPictureControl2.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.mySimpleSvgPictureControl2.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.mySimpleSvgPictureControl2.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            this.mySimpleSvgPictureControl2.Location = new System.Drawing.Point(181, 48);
            this.mySimpleSvgPictureControl2.Margin = new System.Windows.Forms.Padding(0, 6, 0, 6);
            this.mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
            this.mainTablePanel.SetRow(this.mySimpleSvgPictureControl2, 1);
            this.mySimpleSvgPictureControl2.Size = new System.Drawing.Size(14, 24);
            this.mySimpleSvgPictureControl2.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("mySimpleSvgPictureControl2.SvgImage")));
            this.mySimpleSvgPictureControl2.TabIndex = 114;
            this.mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
            this.toolTipController.SetToolTip(this.mySimpleSvgPictureControl2, "Die Sprache verbindet den Mandant mit einem Projektordner");
            // 
            // toolTipController
            // 
            this.toolTipController.AutoPopDelay = 50000;
            this.toolTipController.InitialDelay = 200;
            // 
            // mainTablePanel
            // 
            this.mainTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Controls.Add(this.myNormalTablePanel2);
            this.mainTablePanel.Controls.Add(this.nameLabel);
            this.mainTablePanel.Controls.Add(this.nameTextBox);
            this.mainTablePanel.Controls.Add(this.languageLabel);
            this.mainTablePanel.Controls.Add(this.languageComboBox);
            this.mainTablePanel.Controls.Add(this.mySimpleSvgPictureControl2);
            this.mainTablePanel.Controls.Add(this.currencyLabel);
            this.mainTablePanel.Controls.Add(this.buttonMoveDown);
            this.mainTablePanel.Controls.Add(this.currencyComboBox);
            this.mainTablePanel.Controls.Add(this.buttonMoveUp);
            this.mainTablePanel.Controls.Add(this.thousandsSeparatorControl);
            this.mainTablePanel.Controls.Add(this.myLabelControl3);
            this.mainTablePanel.Controls.Add(this.decimalSeparatorControl);
            this.mainTablePanel.Controls.Add(this.vatFactorsListBox);
            this.mainTablePanel.Controls.Add(this.myLabelControl15);
            this.mainTablePanel.Controls.Add(this.myLabelControl10);
            this.mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTablePanel.Location = new System.Drawing.Point(0, 0);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.mainTablePanel.Size = new System.Drawing.Size(399, 350);
            this.mainTablePanel.TabIndex = 115;
            // 
            // myNormalTablePanel2
            // 
            this.myNormalTablePanel2.AutoSize = false;
            this.myNormalTablePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.SetColumn(this.myNormalTablePanel2, 1);
            this.myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel2.Controls.Add(this.buttonAddVatFactor);
            this.myNormalTablePanel2.Controls.Add(this.buttonEditVatFactor);
            this.myNormalTablePanel2.Controls.Add(this.buttonRemoveVatFactor);
            this.myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.myNormalTablePanel2.Location = new System.Drawing.Point(100, 208);
            this.myNormalTablePanel2.Name = "myNormalTablePanel2";
            this.mainTablePanel.SetRow(this.myNormalTablePanel2, 7);
            this.myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel2.Size = new System.Drawing.Size(81, 34);
            this.myNormalTablePanel2.TabIndex = 116;
            // 
            // ShopLegalEntityCoreEditControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.mainTablePanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ShopLegalEntityCoreEditControl";
            this.Size = new System.Drawing.Size(399, 350);
            ((System.ComponentModel.ISupportInitialize)(this.thousandsSeparatorControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.thousandsSeparatorControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.decimalSeparatorControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.decimalSeparatorControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.languageComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currencyComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.currencyComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.vatFactorsListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).EndInit();
            this.mainTablePanel.ResumeLayout(false);
            this.mainTablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).EndInit();
            this.myNormalTablePanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit thousandsSeparatorControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit decimalSeparatorControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl15;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl10;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl currencyLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit languageComboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl nameLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl languageLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit currencyComboBox;
        private NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.ExtendedListBox vatFactorsListBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonAddVatFactor;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonRemoveVatFactor;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonMoveDown;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonMoveUp;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonEditVatFactor;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl2;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip.MyToolTipController toolTipController;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel mainTablePanel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;
    }
}
