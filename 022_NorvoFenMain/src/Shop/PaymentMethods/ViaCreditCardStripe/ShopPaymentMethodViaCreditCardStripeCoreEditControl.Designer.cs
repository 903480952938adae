namespace NorvoFen.Main.Shop.PaymentMethods.ViaCreditCardStripe;

partial class ShopPaymentMethodViaCreditCardStripeCoreEditControl {
    NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit amountControl;
    NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit amountKindControl;
    NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
    NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl3;
    NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl5;
    NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit stripePublicApiKeyTextBox;
    NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit stripeApiKeyTextBox;
    NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit vatFactorComboBox;
    NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl11;
    NorvoFen.ExtendedControls.Core.General.LineUserControl separatorLine;
    NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl myLabelBoldControl1;
    NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl myLabelBoldControl2;
    NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl2;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;

    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components =  null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing) {
        if(disposing && (components != null)) {
            components.Dispose();
        }

        base.Dispose(disposing);
    }


    /// <summary>
    ///  Required method for Designer support - do not modify
    ///  the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent() {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopPaymentMethodViaCreditCardStripeCoreEditControl));
        amountControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
        amountKindControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
        myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        myLabelControl5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        stripeApiKeyTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
        stripePublicApiKeyTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
        vatFactorComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
        myLabelControl11 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        separatorLine = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
        myLabelBoldControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
        myLabelBoldControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
        mySimpleSvgPictureControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
        myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        myNormalTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)amountControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)amountControl.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)amountKindControl.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)stripeApiKeyTextBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)stripeApiKeyTextBox.Properties).BeginInit();
        ((System.ComponentModel.ISupportInitialize)stripePublicApiKeyTextBox).BeginInit();
        ((System.ComponentModel.ISupportInitialize)stripePublicApiKeyTextBox.Properties).BeginInit();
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
        amountControl.EditValue = 5M;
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
        amountKindControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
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
        // myLabelControl3
        // 
        myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        myLabelControl3.Appearance.Options.UseFont = true;
        myLabelControl3.Appearance.Options.UseForeColor = true;
        myNormalTablePanel2.SetColumn(myLabelControl3, 0);
        myLabelControl3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        myLabelControl3.IsGrayed = false;
        myLabelControl3.Location = new System.Drawing.Point(0, 176);
        myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
        myLabelControl3.Name = "myLabelControl3";
        myNormalTablePanel2.SetRow(myLabelControl3, 8);
        myLabelControl3.Size = new System.Drawing.Size(123, 17);
        myLabelControl3.TabIndex = 7;
        myLabelControl3.Text = "Öffentlicher Schlüssel";
        // 
        // myLabelControl5
        // 
        myLabelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        myLabelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        myLabelControl5.Appearance.Options.UseFont = true;
        myLabelControl5.Appearance.Options.UseForeColor = true;
        myNormalTablePanel2.SetColumn(myLabelControl5, 0);
        myLabelControl5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        myLabelControl5.IsGrayed = false;
        myLabelControl5.Location = new System.Drawing.Point(0, 232);
        myLabelControl5.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
        myLabelControl5.Name = "myLabelControl5";
        myNormalTablePanel2.SetRow(myLabelControl5, 10);
        myLabelControl5.Size = new System.Drawing.Size(52, 17);
        myLabelControl5.TabIndex = 9;
        myLabelControl5.Text = "Schlüssel";
        // 
        // stripeApiKeyTextBox
        // 
        stripeApiKeyTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        myNormalTablePanel2.SetColumn(stripeApiKeyTextBox, 0);
        myNormalTablePanel2.SetColumnSpan(stripeApiKeyTextBox, 2);
        stripeApiKeyTextBox.Location = new System.Drawing.Point(0, 252);
        stripeApiKeyTextBox.Margin = new System.Windows.Forms.Padding(0);
        stripeApiKeyTextBox.Name = "stripeApiKeyTextBox";
        stripeApiKeyTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        stripeApiKeyTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        stripeApiKeyTextBox.Properties.Appearance.Options.UseFont = true;
        stripeApiKeyTextBox.Properties.Appearance.Options.UseForeColor = true;
        stripeApiKeyTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        stripeApiKeyTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        stripeApiKeyTextBox.Properties.AutoHeight = false;
        stripeApiKeyTextBox.Properties.NullValuePrompt = null;
        stripeApiKeyTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
        myNormalTablePanel2.SetRow(stripeApiKeyTextBox, 11);
        stripeApiKeyTextBox.Size = new System.Drawing.Size(516, 30);
        stripeApiKeyTextBox.TabIndex = 10;
        stripeApiKeyTextBox.EditValueChanged += stripeApiKeyTextBox_EditValueChanged;
        // 
        // stripePublicApiKeyTextBox
        // 
        stripePublicApiKeyTextBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        myNormalTablePanel2.SetColumn(stripePublicApiKeyTextBox, 0);
        myNormalTablePanel2.SetColumnSpan(stripePublicApiKeyTextBox, 2);
        stripePublicApiKeyTextBox.Location = new System.Drawing.Point(0, 196);
        stripePublicApiKeyTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
        stripePublicApiKeyTextBox.Name = "stripePublicApiKeyTextBox";
        stripePublicApiKeyTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        stripePublicApiKeyTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        stripePublicApiKeyTextBox.Properties.Appearance.Options.UseFont = true;
        stripePublicApiKeyTextBox.Properties.Appearance.Options.UseForeColor = true;
        stripePublicApiKeyTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        stripePublicApiKeyTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        stripePublicApiKeyTextBox.Properties.AutoHeight = false;
        stripePublicApiKeyTextBox.Properties.NullValuePrompt = null;
        stripePublicApiKeyTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
        myNormalTablePanel2.SetRow(stripePublicApiKeyTextBox, 9);
        stripePublicApiKeyTextBox.Size = new System.Drawing.Size(516, 30);
        stripePublicApiKeyTextBox.TabIndex = 8;
        stripePublicApiKeyTextBox.EditValueChanged += stripePublicApiKeyTextBox_EditValueChanged;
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
        vatFactorComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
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
        separatorLine.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
        myNormalTablePanel2.SetColumn(separatorLine, 0);
        myNormalTablePanel2.SetColumnSpan(separatorLine, 2);
        separatorLine.Location = new System.Drawing.Point(0, 117);
        separatorLine.Margin = new System.Windows.Forms.Padding(0);
        separatorLine.Name = "separatorLine";
        myNormalTablePanel2.SetRow(separatorLine, 4);
        separatorLine.Size = new System.Drawing.Size(516, 1);
        separatorLine.TabIndex = 20;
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
        myLabelBoldControl1.Size = new System.Drawing.Size(99, 17);
        myLabelBoldControl1.TabIndex = 6;
        myLabelBoldControl1.Text = "Ihr Stripe-Konto";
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
        myLabelBoldControl2.Size = new System.Drawing.Size(147, 17);
        myLabelBoldControl2.TabIndex = 0;
        myLabelBoldControl2.Text = "Zahlung per Kreditkarte";
        // 
        // mySimpleSvgPictureControl2
        // 
        myNormalTablePanel2.SetColumn(mySimpleSvgPictureControl2, 1);
        mySimpleSvgPictureControl2.Cursor = System.Windows.Forms.Cursors.Hand;
        mySimpleSvgPictureControl2.Dock = System.Windows.Forms.DockStyle.Left;
        mySimpleSvgPictureControl2.Font = new System.Drawing.Font("Segoe UI", 10F);
        mySimpleSvgPictureControl2.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        mySimpleSvgPictureControl2.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
        mySimpleSvgPictureControl2.Location = new System.Drawing.Point(502, 139);
        mySimpleSvgPictureControl2.Margin = new System.Windows.Forms.Padding(0);
        mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
        myNormalTablePanel2.SetRow(mySimpleSvgPictureControl2, 6);
        mySimpleSvgPictureControl2.Size = new System.Drawing.Size(14, 17);
        mySimpleSvgPictureControl2.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("mySimpleSvgPictureControl2.SvgImage");
        mySimpleSvgPictureControl2.TabIndex = 94;
        mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
        mySimpleSvgPictureControl2.Click += myInfoSmallPictureBox1_Click;
        // 
        // myNormalTablePanel1
        // 
        myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        myNormalTablePanel2.SetColumn(myNormalTablePanel1, 0);
        myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myNormalTablePanel2.SetColumnSpan(myNormalTablePanel1, 2);
        myNormalTablePanel1.Controls.Add(myLabelControl1);
        myNormalTablePanel1.Controls.Add(amountControl);
        myNormalTablePanel1.Controls.Add(amountKindControl);
        myNormalTablePanel1.Controls.Add(myLabelControl11);
        myNormalTablePanel1.Controls.Add(vatFactorComboBox);
        myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        myNormalTablePanel1.Location = new System.Drawing.Point(0, 37);
        myNormalTablePanel1.Name = "myNormalTablePanel1";
        myNormalTablePanel2.SetRow(myNormalTablePanel1, 2);
        myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myNormalTablePanel1.Size = new System.Drawing.Size(516, 60);
        myNormalTablePanel1.TabIndex = 108;
        // 
        // myNormalTablePanel2
        // 
        myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F) });
        myNormalTablePanel2.Controls.Add(myLabelBoldControl2);
        myNormalTablePanel2.Controls.Add(myNormalTablePanel1);
        myNormalTablePanel2.Controls.Add(myLabelBoldControl1);
        myNormalTablePanel2.Controls.Add(mySimpleSvgPictureControl2);
        myNormalTablePanel2.Controls.Add(myLabelControl3);
        myNormalTablePanel2.Controls.Add(separatorLine);
        myNormalTablePanel2.Controls.Add(stripePublicApiKeyTextBox);
        myNormalTablePanel2.Controls.Add(stripeApiKeyTextBox);
        myNormalTablePanel2.Controls.Add(myLabelControl5);
        myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
        myNormalTablePanel2.Location = new System.Drawing.Point(21, 20);
        myNormalTablePanel2.Name = "myNormalTablePanel2";
        myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 2F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myNormalTablePanel2.Size = new System.Drawing.Size(516, 301);
        myNormalTablePanel2.TabIndex = 109;
        // 
        // ShopPaymentMethodViaCreditCardStripeCoreEditControl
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
        Name = "ShopPaymentMethodViaCreditCardStripeCoreEditControl";
        Padding = new System.Windows.Forms.Padding(21, 20, 21, 20);
        Size = new System.Drawing.Size(558, 341);
        ((System.ComponentModel.ISupportInitialize)amountControl.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)amountControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)amountKindControl.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)stripeApiKeyTextBox.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)stripeApiKeyTextBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)stripePublicApiKeyTextBox.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)stripePublicApiKeyTextBox).EndInit();
        ((System.ComponentModel.ISupportInitialize)vatFactorComboBox.Properties).EndInit();
        ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
        myNormalTablePanel1.ResumeLayout(false);
        myNormalTablePanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)myNormalTablePanel2).EndInit();
        myNormalTablePanel2.ResumeLayout(false);
        myNormalTablePanel2.PerformLayout();
        ResumeLayout(false);

    }


}
