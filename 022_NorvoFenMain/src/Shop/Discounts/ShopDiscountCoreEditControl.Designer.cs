namespace NorvoFen.Main.Shop.Discounts
{
    partial class ShopDiscountCoreEditControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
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
            this.legalEntityControl = new NorvoFen.Main.Shop.MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl();
            this.limitedAmountRadioButton = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.validUntilCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.validFromControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit();
            this.validUntilControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit();
            this.amountControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.valueControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            this.kindComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            this.codeTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.legalEntityLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelUnit = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.label1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
            this.separatorLine = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
            this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl();
            this.myLabelBoldControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
            this.myLabelBoldControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
            this.lineUserControl1 = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
            this.myLabelControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.unlimitedAmountRadioButton = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelBoldControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
            this.lineUserControl2 = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
            this.myLabelControl5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myLabelControl6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.childTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.myNormalTablePanel3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            this.mainTablePanel = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)this.limitedAmountRadioButton.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.validUntilCheckBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.validFromControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.validFromControl.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.validUntilControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.validUntilControl.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.amountControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.amountControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.valueControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.valueControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.kindComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.codeTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.unlimitedAmountRadioButton.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.childTablePanel)).BeginInit();
            this.childTablePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel3)).BeginInit();
            this.myNormalTablePanel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).BeginInit();
            this.mainTablePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // legalEntityControl
            // 
            this.legalEntityControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.legalEntityControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntityControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.legalEntityControl.Appearance.Options.UseBackColor = true;
            this.legalEntityControl.Appearance.Options.UseFont = true;
            this.legalEntityControl.Appearance.Options.UseForeColor = true;
            this.legalEntityControl.AutoScrollPositionX = 0;
            this.legalEntityControl.AutoScrollPositionY = 0;
            this.legalEntityControl.AutoSize = true;
            this.mainTablePanel.SetColumn(this.legalEntityControl, 0);
            this.legalEntityControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.legalEntityControl.Location = new System.Drawing.Point(0, 187);
            this.legalEntityControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
            this.legalEntityControl.MaximumSize = new System.Drawing.Size(3584, 26);
            this.legalEntityControl.MinimumSize = new System.Drawing.Size(26, 26);
            this.legalEntityControl.Name = "legalEntityControl";
            this.mainTablePanel.SetRow(this.legalEntityControl, 10);
            this.legalEntityControl.Size = new System.Drawing.Size(484, 26);
            this.legalEntityControl.TabIndex = 5;
            this.legalEntityControl.TextHasChanged += new System.EventHandler(this.legalEntityControl_TextHasChanged);
            // 
            // limitedAmountRadioButton
            // 
            this.myNormalTablePanel3.SetColumn(this.limitedAmountRadioButton, 0);
            this.limitedAmountRadioButton.Location = new System.Drawing.Point(0, 29);
            this.limitedAmountRadioButton.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.limitedAmountRadioButton.Name = "limitedAmountRadioButton";
            this.limitedAmountRadioButton.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.limitedAmountRadioButton.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.limitedAmountRadioButton.Properties.Appearance.Options.UseFont = true;
            this.limitedAmountRadioButton.Properties.Appearance.Options.UseForeColor = true;
            this.limitedAmountRadioButton.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.limitedAmountRadioButton.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.limitedAmountRadioButton.Properties.AutoWidth = true;
            this.limitedAmountRadioButton.Properties.Caption = "Begrenzt auf maximal";
            this.limitedAmountRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.limitedAmountRadioButton.Properties.RadioGroupIndex = 1;
            this.myNormalTablePanel3.SetRow(this.limitedAmountRadioButton, 1);
            this.limitedAmountRadioButton.Size = new System.Drawing.Size(149, 17);
            this.limitedAmountRadioButton.TabIndex = 13;
            this.limitedAmountRadioButton.TabStop = false;
            this.limitedAmountRadioButton.CheckedChanged += new System.EventHandler(this.amountCheckEdit_CheckedChanged);
            // 
            // validUntilCheckBox
            // 
            this.childTablePanel.SetColumn(this.validUntilCheckBox, 3);
            this.validUntilCheckBox.Location = new System.Drawing.Point(258, 26);
            this.validUntilCheckBox.Margin = new System.Windows.Forms.Padding(0);
            this.validUntilCheckBox.Name = "validUntilCheckBox";
            this.validUntilCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.validUntilCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.validUntilCheckBox.Properties.Appearance.Options.UseFont = true;
            this.validUntilCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.validUntilCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.validUntilCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.validUntilCheckBox.Properties.AutoWidth = true;
            this.validUntilCheckBox.Properties.Caption = "Kein Enddatum";
            this.childTablePanel.SetRow(this.validUntilCheckBox, 1);
            this.validUntilCheckBox.Size = new System.Drawing.Size(112, 17);
            this.validUntilCheckBox.TabIndex = 21;
            this.validUntilCheckBox.CheckedChanged += new System.EventHandler(this.validUntilCheckBox_CheckedChanged);
            // 
            // validFromControl
            // 
            this.validFromControl.BorderSkinInfo.SkinElementNameDisabled = "RalvenorTextBorderDisabled";
            this.validFromControl.BorderSkinInfo.SkinElementNameFocused = "RalvenorTextBorderFocused";
            this.validFromControl.BorderSkinInfo.SkinElementNameHover = "RalvenorTextBorderHover";
            this.validFromControl.BorderSkinInfo.SkinElementNameNormal = "RalvenorTextBorder";
            this.childTablePanel.SetColumn(this.validFromControl, 0);
            this.validFromControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.validFromControl.EditValue = new System.DateTime(2012, 4, 19, 0, 0, 0, 0);
            this.validFromControl.Location = new System.Drawing.Point(0, 20);
            this.validFromControl.Margin = new System.Windows.Forms.Padding(0);
            this.validFromControl.MinimumWidth = 10;
            this.validFromControl.Name = "validFromControl";
            this.validFromControl.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.validFromControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.validFromControl.Properties.Appearance.Options.UseFont = true;
            this.validFromControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.validFromControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.validFromControl.Properties.AutoHeight = false;
            this.validFromControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.validFromControl.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.childTablePanel.SetRow(this.validFromControl, 1);
            this.validFromControl.Size = new System.Drawing.Size(116, 30);
            this.validFromControl.TabIndex = 18;
            this.validFromControl.EditValueChanged += new System.EventHandler(this.validFromControl_EditValueChanged);
            // 
            // validUntilControl
            // 
            this.validUntilControl.BorderSkinInfo.SkinElementNameDisabled = "RalvenorTextBorderDisabled";
            this.validUntilControl.BorderSkinInfo.SkinElementNameFocused = "RalvenorTextBorderFocused";
            this.validUntilControl.BorderSkinInfo.SkinElementNameHover = "RalvenorTextBorderHover";
            this.validUntilControl.BorderSkinInfo.SkinElementNameNormal = "RalvenorTextBorder";
            this.childTablePanel.SetColumn(this.validUntilControl, 2);
            this.validUntilControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.validUntilControl.EditValue = new System.DateTime(2012, 4, 19, 0, 0, 0, 0);
            this.validUntilControl.Location = new System.Drawing.Point(136, 20);
            this.validUntilControl.Margin = new System.Windows.Forms.Padding(0, 0, 6, 0);
            this.validUntilControl.MinimumWidth = 10;
            this.validUntilControl.Name = "validUntilControl";
            this.validUntilControl.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.validUntilControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.validUntilControl.Properties.Appearance.Options.UseFont = true;
            this.validUntilControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.validUntilControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.validUntilControl.Properties.AutoHeight = false;
            this.validUntilControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.validUntilControl.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.childTablePanel.SetRow(this.validUntilControl, 1);
            this.validUntilControl.Size = new System.Drawing.Size(116, 30);
            this.validUntilControl.TabIndex = 20;
            this.validUntilControl.EditValueChanged += new System.EventHandler(this.validUntilControl_EditValueChanged);
            // 
            // amountControl
            // 
            this.myNormalTablePanel3.SetColumn(this.amountControl, 1);
            this.amountControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.amountControl.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.amountControl.Location = new System.Drawing.Point(156, 23);
            this.amountControl.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.amountControl.MaxWidth = 0;
            this.amountControl.MinWidth = 10;
            this.amountControl.Name = "amountControl";
            this.amountControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.amountControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.amountControl.Properties.Appearance.Options.UseFont = true;
            this.amountControl.Properties.Appearance.Options.UseForeColor = true;
            this.amountControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.amountControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.amountControl.Properties.AutoHeight = false;
            this.amountControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.amountControl.Properties.IsFloatValue = false;
            this.amountControl.Properties.Mask.EditMask = "N00";
            this.myNormalTablePanel3.SetRow(this.amountControl, 1);
            this.amountControl.Size = new System.Drawing.Size(76, 30);
            this.amountControl.TabIndex = 14;
            this.amountControl.EditValueChanged += new System.EventHandler(this.amountControl_EditValueChanged);
            // 
            // valueControl
            // 
            this.myNormalTablePanel1.SetColumn(this.valueControl, 2);
            this.valueControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.valueControl.EditValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.valueControl.Location = new System.Drawing.Point(244, 0);
            this.valueControl.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.valueControl.MaxWidth = 0;
            this.valueControl.MinWidth = 10;
            this.valueControl.Name = "valueControl";
            this.valueControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.valueControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.valueControl.Properties.Appearance.Options.UseFont = true;
            this.valueControl.Properties.Appearance.Options.UseForeColor = true;
            this.valueControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.valueControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.valueControl.Properties.AutoHeight = false;
            this.valueControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.myNormalTablePanel1.SetRow(this.valueControl, 0);
            this.valueControl.Size = new System.Drawing.Size(76, 30);
            this.valueControl.TabIndex = 8;
            this.valueControl.EditValueChanged += new System.EventHandler(this.valueControl_EditValueChanged);
            // 
            // kindComboBox
            // 
            this.myNormalTablePanel1.SetColumn(this.kindComboBox, 0);
            this.kindComboBox.DisplayMember = null;
            this.kindComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.kindComboBox.Location = new System.Drawing.Point(0, 0);
            this.kindComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.kindComboBox.MaxWidth = 0;
            this.kindComboBox.MinWidth = 0;
            this.kindComboBox.Name = "kindComboBox";
            this.kindComboBox.Properties.AllowFocused = false;
            this.kindComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.kindComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.kindComboBox.Properties.Appearance.Options.UseFont = true;
            this.kindComboBox.Properties.Appearance.Options.UseForeColor = true;
            this.kindComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.kindComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.kindComboBox.Properties.AutoHeight = false;
            this.kindComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.kindComboBox.Properties.DropDownRows = 20;
            this.kindComboBox.Properties.NullValuePrompt = null;
            this.kindComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            this.kindComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.myNormalTablePanel1.SetRow(this.kindComboBox, 0);
            this.kindComboBox.Size = new System.Drawing.Size(76, 30);
            this.kindComboBox.TabIndex = 6;
            this.kindComboBox.SelectedIndexChanged += new System.EventHandler(this.kindComboBox_SelectedIndexChanged);
            // 
            // codeTextBox
            // 
            this.codeTextBox.BorderSkinInfo.SkinElementNameDisabled = "RalvenorTextBorderDisabled";
            this.codeTextBox.BorderSkinInfo.SkinElementNameFocused = "RalvenorTextBorderFocused";
            this.codeTextBox.BorderSkinInfo.SkinElementNameHover = "RalvenorTextBorderHover";
            this.codeTextBox.BorderSkinInfo.SkinElementNameNormal = "RalvenorTextBorder";
            this.mainTablePanel.SetColumn(this.codeTextBox, 0);
            this.codeTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.codeTextBox.Location = new System.Drawing.Point(0, 37);
            this.codeTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.codeTextBox.Name = "codeTextBox";
            this.mainTablePanel.SetRow(this.codeTextBox, 2);
            this.codeTextBox.Size = new System.Drawing.Size(484, 30);
            this.codeTextBox.TabIndex = 1;
            this.codeTextBox.EditValueChanged += new System.EventHandler(this.codeTextBox_EditValueChanged);
            // 
            // legalEntityLabel
            // 
            this.legalEntityLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.legalEntityLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.legalEntityLabel.Appearance.Options.UseFont = true;
            this.legalEntityLabel.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.legalEntityLabel, 0);
            this.legalEntityLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.legalEntityLabel.IsGrayed = false;
            this.legalEntityLabel.Location = new System.Drawing.Point(0, 167);
            this.legalEntityLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.legalEntityLabel.Name = "legalEntityLabel";
            this.mainTablePanel.SetRow(this.legalEntityLabel, 9);
            this.legalEntityLabel.Size = new System.Drawing.Size(52, 17);
            this.legalEntityLabel.TabIndex = 4;
            this.legalEntityLabel.Text = "Mandant";
            // 
            // labelUnit
            // 
            this.labelUnit.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.labelUnit.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelUnit.Appearance.Options.UseFont = true;
            this.labelUnit.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.labelUnit, 3);
            this.labelUnit.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelUnit.IsGrayed = false;
            this.labelUnit.Location = new System.Drawing.Point(327, 6);
            this.labelUnit.Margin = new System.Windows.Forms.Padding(0);
            this.labelUnit.Name = "labelUnit";
            this.myNormalTablePanel1.SetRow(this.labelUnit, 0);
            this.labelUnit.Size = new System.Drawing.Size(118, 17);
            this.labelUnit.TabIndex = 9;
            this.labelUnit.Text = "<% oder Währung>";
            // 
            // label1
            // 
            this.label1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.label1.Appearance.Options.UseFont = true;
            this.label1.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.label1, 0);
            this.label1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label1.IsGrayed = false;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.mainTablePanel.SetRow(this.label1, 0);
            this.label1.Size = new System.Drawing.Size(97, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Gutschein-Code";
            // 
            // separatorLine
            // 
            this.mainTablePanel.SetColumn(this.separatorLine, 0);
            this.separatorLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.separatorLine.Location = new System.Drawing.Point(0, 108);
            this.separatorLine.Margin = new System.Windows.Forms.Padding(0);
            this.separatorLine.Name = "separatorLine";
            this.mainTablePanel.SetRow(this.separatorLine, 5);
            this.separatorLine.Size = new System.Drawing.Size(484, 1);
            this.separatorLine.TabIndex = 16;
            // 
            // myLabelControl3
            // 
            this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.myLabelControl3.Appearance.Options.UseFont = true;
            this.myLabelControl3.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelControl3, 0);
            this.myLabelControl3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.myLabelControl3.IsGrayed = false;
            this.myLabelControl3.Location = new System.Drawing.Point(0, 73);
            this.myLabelControl3.Margin = new System.Windows.Forms.Padding(0);
            this.myLabelControl3.Name = "myLabelControl3";
            this.mainTablePanel.SetRow(this.myLabelControl3, 3);
            this.myLabelControl3.Size = new System.Drawing.Size(309, 15);
            this.myLabelControl3.TabIndex = 2;
            this.myLabelControl3.Text = "Kunden geben diesen Gutschein-Code beim Checkout ein.";
            // 
            // myLabelBoldControl1
            // 
            this.myLabelBoldControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.myLabelBoldControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelBoldControl1.Appearance.Options.UseFont = true;
            this.myLabelBoldControl1.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelBoldControl1, 0);
            this.myLabelBoldControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.myLabelBoldControl1.IsGrayed = false;
            this.myLabelBoldControl1.Location = new System.Drawing.Point(0, 130);
            this.myLabelBoldControl1.Margin = new System.Windows.Forms.Padding(0);
            this.myLabelBoldControl1.Name = "myLabelBoldControl1";
            this.mainTablePanel.SetRow(this.myLabelBoldControl1, 7);
            this.myLabelBoldControl1.Size = new System.Drawing.Size(82, 17);
            this.myLabelBoldControl1.TabIndex = 3;
            this.myLabelBoldControl1.Text = "Bedingungen";
            // 
            // myLabelBoldControl2
            // 
            this.myLabelBoldControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.myLabelBoldControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelBoldControl2.Appearance.Options.UseFont = true;
            this.myLabelBoldControl2.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelBoldControl2, 0);
            this.myLabelBoldControl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.myLabelBoldControl2.IsGrayed = false;
            this.myLabelBoldControl2.Location = new System.Drawing.Point(0, 297);
            this.myLabelBoldControl2.Margin = new System.Windows.Forms.Padding(0);
            this.myLabelBoldControl2.Name = "myLabelBoldControl2";
            this.mainTablePanel.SetRow(this.myLabelBoldControl2, 15);
            this.myLabelBoldControl2.Size = new System.Drawing.Size(141, 17);
            this.myLabelBoldControl2.TabIndex = 10;
            this.myLabelBoldControl2.Text = "Verfügbare Gutscheine";
            // 
            // lineUserControl1
            // 
            this.mainTablePanel.SetColumn(this.lineUserControl1, 0);
            this.lineUserControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineUserControl1.Location = new System.Drawing.Point(0, 275);
            this.lineUserControl1.Margin = new System.Windows.Forms.Padding(0);
            this.lineUserControl1.Name = "lineUserControl1";
            this.mainTablePanel.SetRow(this.lineUserControl1, 13);
            this.lineUserControl1.Size = new System.Drawing.Size(484, 1);
            this.lineUserControl1.TabIndex = 16;
            // 
            // myLabelControl4
            // 
            this.myLabelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl4.Appearance.Options.UseFont = true;
            this.myLabelControl4.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl4, 1);
            this.myLabelControl4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.myLabelControl4.IsGrayed = false;
            this.myLabelControl4.Location = new System.Drawing.Point(83, 6);
            this.myLabelControl4.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            this.myLabelControl4.Name = "myLabelControl4";
            this.myNormalTablePanel1.SetRow(this.myLabelControl4, 0);
            this.myLabelControl4.Size = new System.Drawing.Size(154, 17);
            this.myLabelControl4.TabIndex = 7;
            this.myLabelControl4.Text = "reduziere Bestellungen um";
            // 
            // unlimitedAmountRadioButton
            // 
            this.myNormalTablePanel3.SetColumn(this.unlimitedAmountRadioButton, 0);
            this.unlimitedAmountRadioButton.Location = new System.Drawing.Point(0, 0);
            this.unlimitedAmountRadioButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.unlimitedAmountRadioButton.Name = "unlimitedAmountRadioButton";
            this.unlimitedAmountRadioButton.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.unlimitedAmountRadioButton.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.unlimitedAmountRadioButton.Properties.Appearance.Options.UseFont = true;
            this.unlimitedAmountRadioButton.Properties.Appearance.Options.UseForeColor = true;
            this.unlimitedAmountRadioButton.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.unlimitedAmountRadioButton.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.unlimitedAmountRadioButton.Properties.AutoWidth = true;
            this.unlimitedAmountRadioButton.Properties.Caption = "Unbegrenzt viele";
            this.unlimitedAmountRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.unlimitedAmountRadioButton.Properties.RadioGroupIndex = 1;
            this.myNormalTablePanel3.SetRow(this.unlimitedAmountRadioButton, 0);
            this.unlimitedAmountRadioButton.Size = new System.Drawing.Size(122, 17);
            this.unlimitedAmountRadioButton.TabIndex = 12;
            this.unlimitedAmountRadioButton.TabStop = false;
            this.unlimitedAmountRadioButton.CheckedChanged += new System.EventHandler(this.amountCheckEdit_CheckedChanged);
            // 
            // myLabelControl2
            // 
            this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl2.Appearance.Options.UseFont = true;
            this.myLabelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel3.SetColumn(this.myLabelControl2, 2);
            this.myLabelControl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.myLabelControl2.IsGrayed = false;
            this.myLabelControl2.Location = new System.Drawing.Point(239, 29);
            this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0);
            this.myLabelControl2.Name = "myLabelControl2";
            this.myNormalTablePanel3.SetRow(this.myLabelControl2, 1);
            this.myLabelControl2.Size = new System.Drawing.Size(87, 17);
            this.myLabelControl2.TabIndex = 15;
            this.myLabelControl2.Text = "Verwendungen";
            // 
            // myLabelBoldControl3
            // 
            this.myLabelBoldControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
            this.myLabelBoldControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelBoldControl3.Appearance.Options.UseFont = true;
            this.myLabelBoldControl3.Appearance.Options.UseForeColor = true;
            this.mainTablePanel.SetColumn(this.myLabelBoldControl3, 0);
            this.myLabelBoldControl3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.myLabelBoldControl3.IsGrayed = false;
            this.myLabelBoldControl3.Location = new System.Drawing.Point(0, 429);
            this.myLabelBoldControl3.Margin = new System.Windows.Forms.Padding(0);
            this.myLabelBoldControl3.Name = "myLabelBoldControl3";
            this.mainTablePanel.SetRow(this.myLabelBoldControl3, 21);
            this.myLabelBoldControl3.Size = new System.Drawing.Size(56, 17);
            this.myLabelBoldControl3.TabIndex = 16;
            this.myLabelBoldControl3.Text = "Zeitraum";
            // 
            // lineUserControl2
            // 
            this.mainTablePanel.SetColumn(this.lineUserControl2, 0);
            this.lineUserControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineUserControl2.Location = new System.Drawing.Point(0, 407);
            this.lineUserControl2.Margin = new System.Windows.Forms.Padding(0);
            this.lineUserControl2.Name = "lineUserControl2";
            this.mainTablePanel.SetRow(this.lineUserControl2, 19);
            this.lineUserControl2.Size = new System.Drawing.Size(484, 1);
            this.lineUserControl2.TabIndex = 16;
            // 
            // myLabelControl5
            // 
            this.myLabelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl5.Appearance.Options.UseFont = true;
            this.myLabelControl5.Appearance.Options.UseForeColor = true;
            this.childTablePanel.SetColumn(this.myLabelControl5, 0);
            this.myLabelControl5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.myLabelControl5.IsGrayed = false;
            this.myLabelControl5.Location = new System.Drawing.Point(0, 0);
            this.myLabelControl5.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            this.myLabelControl5.Name = "myLabelControl5";
            this.childTablePanel.SetRow(this.myLabelControl5, 0);
            this.myLabelControl5.Size = new System.Drawing.Size(59, 17);
            this.myLabelControl5.TabIndex = 17;
            this.myLabelControl5.Text = "Gültig von";
            // 
            // myLabelControl6
            // 
            this.myLabelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.myLabelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.myLabelControl6.Appearance.Options.UseFont = true;
            this.myLabelControl6.Appearance.Options.UseForeColor = true;
            this.childTablePanel.SetColumn(this.myLabelControl6, 2);
            this.myLabelControl6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.myLabelControl6.IsGrayed = false;
            this.myLabelControl6.Location = new System.Drawing.Point(136, 0);
            this.myLabelControl6.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            this.myLabelControl6.Name = "myLabelControl6";
            this.childTablePanel.SetRow(this.myLabelControl6, 0);
            this.myLabelControl6.Size = new System.Drawing.Size(55, 17);
            this.myLabelControl6.TabIndex = 19;
            this.myLabelControl6.Text = "Gültig bis";
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.SetColumn(this.myNormalTablePanel1, 0);
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSized, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.kindComboBox);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl4);
            this.myNormalTablePanel1.Controls.Add(this.valueControl);
            this.myNormalTablePanel1.Controls.Add(this.labelUnit);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 225);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.mainTablePanel.SetRow(this.myNormalTablePanel1, 11);
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSized, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(484, 30);
            this.myNormalTablePanel1.TabIndex = 22;
            // 
            // childTablePanel
            // 
            this.mainTablePanel.SetColumn(this.childTablePanel, 0);
            this.childTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSized, 100F)});
            this.childTablePanel.Controls.Add(this.myLabelControl5);
            this.childTablePanel.Controls.Add(this.validFromControl);
            this.childTablePanel.Controls.Add(this.myLabelControl6);
            this.childTablePanel.Controls.Add(this.validUntilControl);
            this.childTablePanel.Controls.Add(this.validUntilCheckBox);
            this.childTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.childTablePanel.Location = new System.Drawing.Point(0, 466);
            this.childTablePanel.Name = "childTablePanel";
            this.mainTablePanel.SetRow(this.childTablePanel, 23);
            this.childTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSized, 100F)});
            this.childTablePanel.Size = new System.Drawing.Size(484, 70);
            this.childTablePanel.TabIndex = 22;
            // 
            // myNormalTablePanel3
            // 
            this.myNormalTablePanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.SetColumn(this.myNormalTablePanel3, 0);
            this.myNormalTablePanel3.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSized, 100F)});
            this.myNormalTablePanel3.Controls.Add(this.unlimitedAmountRadioButton);
            this.myNormalTablePanel3.Controls.Add(this.limitedAmountRadioButton);
            this.myNormalTablePanel3.Controls.Add(this.amountControl);
            this.myNormalTablePanel3.Controls.Add(this.myLabelControl2);
            this.myNormalTablePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel3.Location = new System.Drawing.Point(0, 334);
            this.myNormalTablePanel3.Name = "myNormalTablePanel3";
            this.mainTablePanel.SetRow(this.myNormalTablePanel3, 17);
            this.myNormalTablePanel3.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSized, 100F)});
            this.myNormalTablePanel3.Size = new System.Drawing.Size(484, 53);
            this.myNormalTablePanel3.TabIndex = 23;
            // 
            // mainTablePanel
            // 
            this.mainTablePanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.mainTablePanel.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSized, 100F)});
            this.mainTablePanel.Controls.Add(this.label1);
            this.mainTablePanel.Controls.Add(this.childTablePanel);
            this.mainTablePanel.Controls.Add(this.myNormalTablePanel3);
            this.mainTablePanel.Controls.Add(this.codeTextBox);
            this.mainTablePanel.Controls.Add(this.myLabelControl3);
            this.mainTablePanel.Controls.Add(this.myLabelBoldControl3);
            this.mainTablePanel.Controls.Add(this.lineUserControl2);
            this.mainTablePanel.Controls.Add(this.myNormalTablePanel1);
            this.mainTablePanel.Controls.Add(this.myLabelBoldControl1);
            this.mainTablePanel.Controls.Add(this.legalEntityLabel);
            this.mainTablePanel.Controls.Add(this.lineUserControl1);
            this.mainTablePanel.Controls.Add(this.myLabelBoldControl2);
            this.mainTablePanel.Controls.Add(this.legalEntityControl);
            this.mainTablePanel.Controls.Add(this.separatorLine);
            this.mainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTablePanel.Location = new System.Drawing.Point(21, 20);
            this.mainTablePanel.Name = "mainTablePanel";
            this.mainTablePanel.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 2F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 2F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 2F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSized, 100F)});
            this.mainTablePanel.Size = new System.Drawing.Size(484, 547);
            this.mainTablePanel.TabIndex = 0;
            // 
            // ShopDiscountCoreEditControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.mainTablePanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ShopDiscountCoreEditControl";
            this.Padding = new System.Windows.Forms.Padding(21, 20, 21, 20);
            this.Size = new System.Drawing.Size(526, 587);
            ((System.ComponentModel.ISupportInitialize)this.limitedAmountRadioButton.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.validUntilCheckBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.validFromControl.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.validFromControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.validUntilControl.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.validUntilControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.amountControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.amountControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.valueControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.valueControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.kindComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.codeTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.unlimitedAmountRadioButton.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.childTablePanel)).EndInit();
            this.childTablePanel.ResumeLayout(false);
            this.childTablePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel3)).EndInit();
            this.myNormalTablePanel3.ResumeLayout(false);
            this.myNormalTablePanel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainTablePanel)).EndInit();
            this.mainTablePanel.ResumeLayout(false);
            this.mainTablePanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private MultiLanguageOrCurrencyEditor.LegalEntitySwitchControl legalEntityControl;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit limitedAmountRadioButton;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit validUntilCheckBox;
        private ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit validFromControl;
        private ExtendedControls.Core.Skinning.CustomDateEdit.MyDateEdit validUntilControl;
        private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit amountControl;
        private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit valueControl;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit kindComboBox;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit codeTextBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl legalEntityLabel;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelUnit;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl label1;
        private ExtendedControls.Core.General.LineUserControl separatorLine;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl myLabelControl3;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl myLabelBoldControl1;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl myLabelBoldControl2;
        private ExtendedControls.Core.General.LineUserControl lineUserControl1;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl4;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit unlimitedAmountRadioButton;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl myLabelBoldControl3;
        private ExtendedControls.Core.General.LineUserControl lineUserControl2;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl5;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl6;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel childTablePanel;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel3;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel mainTablePanel;
    }
}
