namespace NorvoFen.Main.Shop.PaymentMethods.ViaPayPal
{
    partial class ShopPaymentMethodViaPayPalCoreEditControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopPaymentMethodViaPayPalCoreEditControl));
            amountControl = new ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            amountKindControl = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            myLabelControl1 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myLabelControl10 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            payPalSignatureTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            myLabelControl8 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            payPalApiPasswordTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            myLabelControl9 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            payPalApiUserNameTextBox = new ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            vatFactorComboBox = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            myLabelControl11 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            separatorLine = new ExtendedControls.Core.General.LineUserControl();
            myLabelBoldControl1 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
            myLabelBoldControl2 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
            mySimpleSvgPictureControl2 = new ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            myNormalTablePanel2 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)amountControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)amountControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)amountKindControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)payPalSignatureTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)payPalSignatureTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)payPalApiPasswordTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)payPalApiPasswordTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)payPalApiUserNameTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)payPalApiUserNameTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)vatFactorComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel2).BeginInit();
            myNormalTablePanel2.SuspendLayout();
            SuspendLayout();
            // 
            // amountControl
            // 
            myNormalTablePanel1.SetColumn(amountControl, 0);
            amountControl.EditValue = 5m;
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
            amountKindControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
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
            // myLabelControl10
            // 
            myLabelControl10.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl10.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl10.Appearance.Options.UseFont = true;
            myLabelControl10.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(myLabelControl10, 0);
            myLabelControl10.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl10.IsGrayed = false;
            myLabelControl10.Location = new System.Drawing.Point(0, 288);
            myLabelControl10.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            myLabelControl10.Name = "myLabelControl10";
            myNormalTablePanel2.SetRow(myLabelControl10, 12);
            myLabelControl10.Size = new System.Drawing.Size(48, 17);
            myLabelControl10.TabIndex = 11;
            myLabelControl10.Text = "Signatur";
            // 
            // payPalSignatureTextBox
            // 
            myNormalTablePanel2.SetColumn(payPalSignatureTextBox, 0);
            myNormalTablePanel2.SetColumnSpan(payPalSignatureTextBox, 2);
            payPalSignatureTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            payPalSignatureTextBox.Location = new System.Drawing.Point(0, 308);
            payPalSignatureTextBox.Margin = new System.Windows.Forms.Padding(0);
            payPalSignatureTextBox.Name = "payPalSignatureTextBox";
            payPalSignatureTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            payPalSignatureTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            payPalSignatureTextBox.Properties.Appearance.Options.UseFont = true;
            payPalSignatureTextBox.Properties.Appearance.Options.UseForeColor = true;
            payPalSignatureTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            payPalSignatureTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            payPalSignatureTextBox.Properties.AutoHeight = false;
            payPalSignatureTextBox.Properties.NullValuePrompt = null;
            payPalSignatureTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            myNormalTablePanel2.SetRow(payPalSignatureTextBox, 13);
            payPalSignatureTextBox.Size = new System.Drawing.Size(538, 30);
            payPalSignatureTextBox.TabIndex = 12;
            payPalSignatureTextBox.EditValueChanged += payPalSignatureTextBox_EditValueChanged;
            // 
            // myLabelControl8
            // 
            myLabelControl8.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl8.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl8.Appearance.Options.UseFont = true;
            myLabelControl8.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(myLabelControl8, 0);
            myLabelControl8.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl8.IsGrayed = false;
            myLabelControl8.Location = new System.Drawing.Point(0, 232);
            myLabelControl8.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            myLabelControl8.Name = "myLabelControl8";
            myNormalTablePanel2.SetRow(myLabelControl8, 10);
            myLabelControl8.Size = new System.Drawing.Size(78, 17);
            myLabelControl8.TabIndex = 9;
            myLabelControl8.Text = "API-Kennwort";
            // 
            // payPalApiPasswordTextBox
            // 
            myNormalTablePanel2.SetColumn(payPalApiPasswordTextBox, 0);
            myNormalTablePanel2.SetColumnSpan(payPalApiPasswordTextBox, 2);
            payPalApiPasswordTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            payPalApiPasswordTextBox.Location = new System.Drawing.Point(0, 252);
            payPalApiPasswordTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            payPalApiPasswordTextBox.Name = "payPalApiPasswordTextBox";
            payPalApiPasswordTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            payPalApiPasswordTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            payPalApiPasswordTextBox.Properties.Appearance.Options.UseFont = true;
            payPalApiPasswordTextBox.Properties.Appearance.Options.UseForeColor = true;
            payPalApiPasswordTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            payPalApiPasswordTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            payPalApiPasswordTextBox.Properties.AutoHeight = false;
            payPalApiPasswordTextBox.Properties.NullValuePrompt = null;
            payPalApiPasswordTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            myNormalTablePanel2.SetRow(payPalApiPasswordTextBox, 11);
            payPalApiPasswordTextBox.Size = new System.Drawing.Size(538, 30);
            payPalApiPasswordTextBox.TabIndex = 10;
            payPalApiPasswordTextBox.EditValueChanged += payPalApiPasswordTextBox_EditValueChanged;
            // 
            // myLabelControl9
            // 
            myLabelControl9.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl9.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl9.Appearance.Options.UseFont = true;
            myLabelControl9.Appearance.Options.UseForeColor = true;
            myNormalTablePanel2.SetColumn(myLabelControl9, 0);
            myLabelControl9.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            myLabelControl9.IsGrayed = false;
            myLabelControl9.Location = new System.Drawing.Point(0, 176);
            myLabelControl9.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
            myLabelControl9.Name = "myLabelControl9";
            myNormalTablePanel2.SetRow(myLabelControl9, 8);
            myLabelControl9.Size = new System.Drawing.Size(105, 17);
            myLabelControl9.TabIndex = 7;
            myLabelControl9.Text = "API-Benutzername";
            // 
            // payPalApiUserNameTextBox
            // 
            myNormalTablePanel2.SetColumn(payPalApiUserNameTextBox, 0);
            myNormalTablePanel2.SetColumnSpan(payPalApiUserNameTextBox, 2);
            payPalApiUserNameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            payPalApiUserNameTextBox.Location = new System.Drawing.Point(0, 196);
            payPalApiUserNameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            payPalApiUserNameTextBox.Name = "payPalApiUserNameTextBox";
            payPalApiUserNameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            payPalApiUserNameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            payPalApiUserNameTextBox.Properties.Appearance.Options.UseFont = true;
            payPalApiUserNameTextBox.Properties.Appearance.Options.UseForeColor = true;
            payPalApiUserNameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            payPalApiUserNameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            payPalApiUserNameTextBox.Properties.AutoHeight = false;
            payPalApiUserNameTextBox.Properties.NullValuePrompt = null;
            payPalApiUserNameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            myNormalTablePanel2.SetRow(payPalApiUserNameTextBox, 9);
            payPalApiUserNameTextBox.Size = new System.Drawing.Size(538, 30);
            payPalApiUserNameTextBox.TabIndex = 8;
            payPalApiUserNameTextBox.EditValueChanged += payPalApiUserNameTextBox_EditValueChanged;
            // 
            // vatFactorComboBox
            // 
            myNormalTablePanel1.SetColumn(vatFactorComboBox, 3);
            vatFactorComboBox.DisplayMember = null;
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
            vatFactorComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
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
            // separatorLine
            // 
            myNormalTablePanel2.SetColumn(separatorLine, 0);
            myNormalTablePanel2.SetColumnSpan(separatorLine, 2);
            separatorLine.Dock = System.Windows.Forms.DockStyle.Top;
            separatorLine.Location = new System.Drawing.Point(0, 117);
            separatorLine.Margin = new System.Windows.Forms.Padding(0);
            separatorLine.Name = "separatorLine";
            myNormalTablePanel2.SetRow(separatorLine, 4);
            separatorLine.Size = new System.Drawing.Size(538, 1);
            separatorLine.TabIndex = 22;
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
            myLabelBoldControl1.Location = new System.Drawing.Point(0, 139);
            myLabelBoldControl1.Margin = new System.Windows.Forms.Padding(0);
            myLabelBoldControl1.Name = "myLabelBoldControl1";
            myNormalTablePanel2.SetRow(myLabelBoldControl1, 6);
            myLabelBoldControl1.Size = new System.Drawing.Size(104, 17);
            myLabelBoldControl1.TabIndex = 6;
            myLabelBoldControl1.Text = "Ihr PayPal-Konto";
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
            myLabelBoldControl2.Size = new System.Drawing.Size(121, 17);
            myLabelBoldControl2.TabIndex = 0;
            myLabelBoldControl2.Text = "Zahlung mit PayPal";
            // 
            // mySimpleSvgPictureControl2
            // 
            myNormalTablePanel2.SetColumn(mySimpleSvgPictureControl2, 1);
            mySimpleSvgPictureControl2.Cursor = System.Windows.Forms.Cursors.Hand;
            mySimpleSvgPictureControl2.Dock = System.Windows.Forms.DockStyle.Left;
            mySimpleSvgPictureControl2.Font = new System.Drawing.Font("Segoe UI", 10F);
            mySimpleSvgPictureControl2.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            mySimpleSvgPictureControl2.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            mySimpleSvgPictureControl2.Location = new System.Drawing.Point(524, 139);
            mySimpleSvgPictureControl2.Margin = new System.Windows.Forms.Padding(0);
            mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
            myNormalTablePanel2.SetRow(mySimpleSvgPictureControl2, 6);
            mySimpleSvgPictureControl2.Size = new System.Drawing.Size(14, 17);
            mySimpleSvgPictureControl2.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("mySimpleSvgPictureControl2.SvgImage");
            mySimpleSvgPictureControl2.TabIndex = 23;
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
            myNormalTablePanel1.Controls.Add(myLabelControl11);
            myNormalTablePanel1.Controls.Add(amountControl);
            myNormalTablePanel1.Controls.Add(amountKindControl);
            myNormalTablePanel1.Controls.Add(vatFactorComboBox);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 37);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel2.SetRow(myNormalTablePanel1, 2);
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(538, 60);
            myNormalTablePanel1.TabIndex = 24;
            // 
            // myNormalTablePanel2
            // 
            myNormalTablePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F) });
            myNormalTablePanel2.Controls.Add(separatorLine);
            myNormalTablePanel2.Controls.Add(myNormalTablePanel1);
            myNormalTablePanel2.Controls.Add(myLabelBoldControl2);
            myNormalTablePanel2.Controls.Add(mySimpleSvgPictureControl2);
            myNormalTablePanel2.Controls.Add(myLabelBoldControl1);
            myNormalTablePanel2.Controls.Add(myLabelControl9);
            myNormalTablePanel2.Controls.Add(payPalSignatureTextBox);
            myNormalTablePanel2.Controls.Add(myLabelControl10);
            myNormalTablePanel2.Controls.Add(payPalApiUserNameTextBox);
            myNormalTablePanel2.Controls.Add(myLabelControl8);
            myNormalTablePanel2.Controls.Add(payPalApiPasswordTextBox);
            myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel2.Location = new System.Drawing.Point(21, 20);
            myNormalTablePanel2.Name = "myNormalTablePanel2";
            myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 2F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel2.Size = new System.Drawing.Size(538, 354);
            myNormalTablePanel2.TabIndex = 25;
            // 
            // ShopPaymentMethodViaPayPalCoreEditControl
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
            Name = "ShopPaymentMethodViaPayPalCoreEditControl";
            Padding = new System.Windows.Forms.Padding(21, 20, 21, 20);
            Size = new System.Drawing.Size(580, 394);
            ((System.ComponentModel.ISupportInitialize)amountControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)amountControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)amountKindControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)payPalSignatureTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)payPalSignatureTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)payPalApiPasswordTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)payPalApiPasswordTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)payPalApiUserNameTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)payPalApiUserNameTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)vatFactorComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel2).EndInit();
            myNormalTablePanel2.ResumeLayout(false);
            myNormalTablePanel2.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit amountControl;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit amountKindControl;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl10;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit payPalSignatureTextBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl8;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit payPalApiPasswordTextBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl9;
        private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit payPalApiUserNameTextBox;
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit vatFactorComboBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl11;
        private ExtendedControls.Core.General.LineUserControl separatorLine;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl myLabelBoldControl1;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl myLabelBoldControl2;
        private ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl2;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;
    }
}
