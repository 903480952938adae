namespace NorvoFen.Main.Shop.PaymentMethods.ViaVorkasse
{
	partial class ShopPaymentMethodViaVorkasseCoreEditControl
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

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ShopPaymentMethodViaVorkasseCoreEditControl));
			this.amountControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
			this.amountKindControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
			this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.vatFactorComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
			this.myLabelControl11 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.myLabelBoldControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
			this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl();
			this.separatorLine = new NorvoFen.ExtendedControls.Core.General.LineUserControl();
			this.myLabelBoldControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl();
			this.myLabelControl15 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.invoiceBankNameTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
			this.myLabelControl13 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.invoiceBicTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
			this.myLabelControl14 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.invoiceIbanTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
			this.mySimpleSvgPictureControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
			this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			this.myNormalTablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.amountControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.amountControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.amountKindControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.vatFactorComboBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.invoiceBankNameTextEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.invoiceBicTextEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.invoiceIbanTextEdit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).BeginInit();
			this.myNormalTablePanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// amountControl
			// 
			this.myNormalTablePanel1.SetColumn(this.amountControl, 0);
			this.amountControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.amountControl.EditValue = new decimal(new int[] { 5, 0, 0, 0 });
			this.amountControl.Location = new System.Drawing.Point(0, 20);
			this.amountControl.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
			this.amountControl.MaxWidth = 0;
			this.amountControl.MinWidth = 0;
			this.amountControl.Name = "amountControl";
			this.amountControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.amountControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.amountControl.Properties.Appearance.Options.UseFont = true;
			this.amountControl.Properties.Appearance.Options.UseForeColor = true;
			this.amountControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.amountControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.amountControl.Properties.AutoHeight = false;
			this.amountControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.myNormalTablePanel1.SetRow(this.amountControl, 1);
			this.amountControl.Size = new System.Drawing.Size(76, 30);
			this.amountControl.TabIndex = 2;
			this.amountControl.EditValueChanged += new System.EventHandler(this.amountControl_EditValueChanged);
			// 
			// amountKindControl
			// 
			this.myNormalTablePanel1.SetColumn(this.amountKindControl, 1);
			this.amountKindControl.DisplayMember = null;
			this.amountKindControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.amountKindControl.Location = new System.Drawing.Point(80, 20);
			this.amountKindControl.Margin = new System.Windows.Forms.Padding(0);
			this.amountKindControl.MaxWidth = 0;
			this.amountKindControl.MinWidth = 0;
			this.amountKindControl.Name = "amountKindControl";
			this.amountKindControl.Properties.AllowFocused = false;
			this.amountKindControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.amountKindControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.amountKindControl.Properties.Appearance.Options.UseFont = true;
			this.amountKindControl.Properties.Appearance.Options.UseForeColor = true;
			this.amountKindControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.amountKindControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.amountKindControl.Properties.AutoHeight = false;
			this.amountKindControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.amountKindControl.Properties.DropDownRows = 20;
			this.amountKindControl.Properties.NullValuePrompt = null;
			this.amountKindControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
			this.amountKindControl.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.myNormalTablePanel1.SetRow(this.amountKindControl, 1);
			this.amountKindControl.Size = new System.Drawing.Size(71, 30);
			this.amountKindControl.TabIndex = 3;
			this.amountKindControl.SelectedIndexChanged += new System.EventHandler(this.amountKindControl_SelectedIndexChanged);
			// 
			// myLabelControl1
			// 
			this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelControl1.Appearance.Options.UseFont = true;
			this.myLabelControl1.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
			this.myLabelControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelControl1.IsGrayed = false;
			this.myLabelControl1.Location = new System.Drawing.Point(0, 0);
			this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
			this.myLabelControl1.Name = "myLabelControl1";
			this.myNormalTablePanel1.SetRow(this.myLabelControl1, 0);
			this.myLabelControl1.Size = new System.Drawing.Size(43, 17);
			this.myLabelControl1.TabIndex = 1;
			this.myLabelControl1.Text = "Gebühr";
			// 
			// vatFactorComboBox
			// 
			this.myNormalTablePanel1.SetColumn(this.vatFactorComboBox, 3);
			this.vatFactorComboBox.DisplayMember = null;
			this.vatFactorComboBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.vatFactorComboBox.Location = new System.Drawing.Point(171, 20);
			this.vatFactorComboBox.Margin = new System.Windows.Forms.Padding(0);
			this.vatFactorComboBox.MaxWidth = 0;
			this.vatFactorComboBox.MinWidth = 0;
			this.vatFactorComboBox.Name = "vatFactorComboBox";
			this.vatFactorComboBox.Properties.AllowFocused = false;
			this.vatFactorComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.vatFactorComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.vatFactorComboBox.Properties.Appearance.Options.UseFont = true;
			this.vatFactorComboBox.Properties.Appearance.Options.UseForeColor = true;
			this.vatFactorComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.vatFactorComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.vatFactorComboBox.Properties.AutoHeight = false;
			this.vatFactorComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this.vatFactorComboBox.Properties.DropDownRows = 20;
			this.vatFactorComboBox.Properties.NullValuePrompt = null;
			this.vatFactorComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
			this.vatFactorComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.myNormalTablePanel1.SetRow(this.vatFactorComboBox, 1);
			this.vatFactorComboBox.Size = new System.Drawing.Size(77, 30);
			this.vatFactorComboBox.TabIndex = 5;
			// 
			// myLabelControl11
			// 
			this.myLabelControl11.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl11.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelControl11.Appearance.Options.UseFont = true;
			this.myLabelControl11.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.myLabelControl11, 3);
			this.myLabelControl11.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelControl11.IsGrayed = false;
			this.myLabelControl11.Location = new System.Drawing.Point(171, 0);
			this.myLabelControl11.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
			this.myLabelControl11.Name = "myLabelControl11";
			this.myNormalTablePanel1.SetRow(this.myLabelControl11, 0);
			this.myLabelControl11.Size = new System.Drawing.Size(64, 17);
			this.myLabelControl11.TabIndex = 4;
			this.myLabelControl11.Text = "MwSt.-Satz";
			// 
			// myLabelBoldControl1
			// 
			this.myLabelBoldControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.myLabelBoldControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelBoldControl1.Appearance.Options.UseFont = true;
			this.myLabelBoldControl1.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel2.SetColumn(this.myLabelBoldControl1, 0);
			this.myLabelBoldControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelBoldControl1.IsGrayed = false;
			this.myLabelBoldControl1.Location = new System.Drawing.Point(0, 0);
			this.myLabelBoldControl1.Margin = new System.Windows.Forms.Padding(0);
			this.myLabelBoldControl1.Name = "myLabelBoldControl1";
			this.myNormalTablePanel2.SetRow(this.myLabelBoldControl1, 0);
			this.myLabelBoldControl1.Size = new System.Drawing.Size(134, 17);
			this.myLabelBoldControl1.TabIndex = 0;
			this.myLabelBoldControl1.Text = "Zahlung per Vorkasse";
			// 
			// myLabelControl3
			// 
			this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F);
			this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			this.myLabelControl3.Appearance.Options.UseFont = true;
			this.myLabelControl3.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel2.SetColumn(this.myLabelControl3, 0);
			this.myLabelControl3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelControl3.IsGrayed = false;
			this.myLabelControl3.Location = new System.Drawing.Point(0, 351);
			this.myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
			this.myLabelControl3.Name = "myLabelControl3";
			this.myNormalTablePanel2.SetRow(this.myLabelControl3, 15);
			this.myLabelControl3.Size = new System.Drawing.Size(285, 15);
			this.myLabelControl3.TabIndex = 13;
			this.myLabelControl3.Text = "Die Bankdaten werden auf der Rechnung ausgegeben.";
			// 
			// separatorLine
			// 
			this.separatorLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.myNormalTablePanel2.SetColumn(this.separatorLine, 0);
			this.myNormalTablePanel2.SetColumnSpan(this.separatorLine, 2);
			this.separatorLine.Location = new System.Drawing.Point(0, 107);
			this.separatorLine.Margin = new System.Windows.Forms.Padding(0);
			this.separatorLine.Name = "separatorLine";
			this.myNormalTablePanel2.SetRow(this.separatorLine, 4);
			this.separatorLine.Size = new System.Drawing.Size(508, 1);
			this.separatorLine.TabIndex = 105;
			// 
			// myLabelBoldControl2
			// 
			this.myLabelBoldControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold);
			this.myLabelBoldControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelBoldControl2.Appearance.Options.UseFont = true;
			this.myLabelBoldControl2.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel2.SetColumn(this.myLabelBoldControl2, 0);
			this.myLabelBoldControl2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelBoldControl2.IsGrayed = false;
			this.myLabelBoldControl2.Location = new System.Drawing.Point(0, 129);
			this.myLabelBoldControl2.Margin = new System.Windows.Forms.Padding(0);
			this.myLabelBoldControl2.Name = "myLabelBoldControl2";
			this.myNormalTablePanel2.SetRow(this.myLabelBoldControl2, 6);
			this.myLabelBoldControl2.Size = new System.Drawing.Size(129, 17);
			this.myLabelBoldControl2.TabIndex = 6;
			this.myLabelBoldControl2.Text = "Ihre Bankverbindung";
			// 
			// myLabelControl15
			// 
			this.myLabelControl15.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl15.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelControl15.Appearance.Options.UseFont = true;
			this.myLabelControl15.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel2.SetColumn(this.myLabelControl15, 0);
			this.myLabelControl15.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelControl15.IsGrayed = false;
			this.myLabelControl15.Location = new System.Drawing.Point(0, 278);
			this.myLabelControl15.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
			this.myLabelControl15.Name = "myLabelControl15";
			this.myNormalTablePanel2.SetRow(this.myLabelControl15, 12);
			this.myLabelControl15.Size = new System.Drawing.Size(28, 17);
			this.myLabelControl15.TabIndex = 11;
			this.myLabelControl15.Text = "Bank";
			// 
			// invoiceBankNameTextEdit
			// 
			this.invoiceBankNameTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.invoiceBankNameTextEdit.BorderSkinInfo.SkinElementNameDisabled = "ZetaTextBorderDisabled";
			this.invoiceBankNameTextEdit.BorderSkinInfo.SkinElementNameFocused = "ZetaTextBorderFocused";
			this.invoiceBankNameTextEdit.BorderSkinInfo.SkinElementNameHover = "ZetaTextBorderHover";
			this.invoiceBankNameTextEdit.BorderSkinInfo.SkinElementNameNormal = "ZetaTextBorder";
			this.myNormalTablePanel2.SetColumn(this.invoiceBankNameTextEdit, 0);
			this.myNormalTablePanel2.SetColumnSpan(this.invoiceBankNameTextEdit, 2);
			this.invoiceBankNameTextEdit.Location = new System.Drawing.Point(0, 298);
			this.invoiceBankNameTextEdit.Margin = new System.Windows.Forms.Padding(0);
			this.invoiceBankNameTextEdit.Name = "invoiceBankNameTextEdit";
			this.myNormalTablePanel2.SetRow(this.invoiceBankNameTextEdit, 13);
			this.invoiceBankNameTextEdit.Size = new System.Drawing.Size(508, 30);
			this.invoiceBankNameTextEdit.TabIndex = 12;
			this.invoiceBankNameTextEdit.EditValueChanged += new System.EventHandler(this.invoiceBankNameTextEdit_EditValueChanged);
			// 
			// myLabelControl13
			// 
			this.myLabelControl13.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl13.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelControl13.Appearance.Options.UseFont = true;
			this.myLabelControl13.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel2.SetColumn(this.myLabelControl13, 0);
			this.myLabelControl13.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelControl13.IsGrayed = false;
			this.myLabelControl13.Location = new System.Drawing.Point(0, 222);
			this.myLabelControl13.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
			this.myLabelControl13.Name = "myLabelControl13";
			this.myNormalTablePanel2.SetRow(this.myLabelControl13, 10);
			this.myLabelControl13.Size = new System.Drawing.Size(18, 17);
			this.myLabelControl13.TabIndex = 9;
			this.myLabelControl13.Text = "BIC";
			// 
			// invoiceBicTextEdit
			// 
			this.invoiceBicTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.invoiceBicTextEdit.BorderSkinInfo.SkinElementNameDisabled = "ZetaTextBorderDisabled";
			this.invoiceBicTextEdit.BorderSkinInfo.SkinElementNameFocused = "ZetaTextBorderFocused";
			this.invoiceBicTextEdit.BorderSkinInfo.SkinElementNameHover = "ZetaTextBorderHover";
			this.invoiceBicTextEdit.BorderSkinInfo.SkinElementNameNormal = "ZetaTextBorder";
			this.myNormalTablePanel2.SetColumn(this.invoiceBicTextEdit, 0);
			this.myNormalTablePanel2.SetColumnSpan(this.invoiceBicTextEdit, 2);
			this.invoiceBicTextEdit.Location = new System.Drawing.Point(0, 242);
			this.invoiceBicTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.invoiceBicTextEdit.Name = "invoiceBicTextEdit";
			this.myNormalTablePanel2.SetRow(this.invoiceBicTextEdit, 11);
			this.invoiceBicTextEdit.Size = new System.Drawing.Size(508, 30);
			this.invoiceBicTextEdit.TabIndex = 10;
			this.invoiceBicTextEdit.EditValueChanged += new System.EventHandler(this.invoiceBicTextEdit_EditValueChanged);
			// 
			// myLabelControl14
			// 
			this.myLabelControl14.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl14.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelControl14.Appearance.Options.UseFont = true;
			this.myLabelControl14.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel2.SetColumn(this.myLabelControl14, 0);
			this.myLabelControl14.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelControl14.IsGrayed = false;
			this.myLabelControl14.Location = new System.Drawing.Point(0, 166);
			this.myLabelControl14.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
			this.myLabelControl14.Name = "myLabelControl14";
			this.myNormalTablePanel2.SetRow(this.myLabelControl14, 8);
			this.myLabelControl14.Size = new System.Drawing.Size(28, 17);
			this.myLabelControl14.TabIndex = 7;
			this.myLabelControl14.Text = "IBAN";
			// 
			// invoiceIbanTextEdit
			// 
			this.invoiceIbanTextEdit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.invoiceIbanTextEdit.BorderSkinInfo.SkinElementNameDisabled = "ZetaTextBorderDisabled";
			this.invoiceIbanTextEdit.BorderSkinInfo.SkinElementNameFocused = "ZetaTextBorderFocused";
			this.invoiceIbanTextEdit.BorderSkinInfo.SkinElementNameHover = "ZetaTextBorderHover";
			this.invoiceIbanTextEdit.BorderSkinInfo.SkinElementNameNormal = "ZetaTextBorder";
			this.myNormalTablePanel2.SetColumn(this.invoiceIbanTextEdit, 0);
			this.myNormalTablePanel2.SetColumnSpan(this.invoiceIbanTextEdit, 2);
			this.invoiceIbanTextEdit.Location = new System.Drawing.Point(0, 186);
			this.invoiceIbanTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
			this.invoiceIbanTextEdit.Name = "invoiceIbanTextEdit";
			this.myNormalTablePanel2.SetRow(this.invoiceIbanTextEdit, 9);
			this.invoiceIbanTextEdit.Size = new System.Drawing.Size(508, 30);
			this.invoiceIbanTextEdit.TabIndex = 8;
			this.invoiceIbanTextEdit.EditValueChanged += new System.EventHandler(this.invoiceIbanTextEdit_EditValueChanged);
			// 
			// mySimpleSvgPictureControl2
			// 
			this.mySimpleSvgPictureControl2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.myNormalTablePanel2.SetColumn(this.mySimpleSvgPictureControl2, 1);
			this.mySimpleSvgPictureControl2.Cursor = System.Windows.Forms.Cursors.Hand;
			this.mySimpleSvgPictureControl2.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.mySimpleSvgPictureControl2.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
			this.mySimpleSvgPictureControl2.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
			this.mySimpleSvgPictureControl2.Location = new System.Drawing.Point(494, 130);
			this.mySimpleSvgPictureControl2.Margin = new System.Windows.Forms.Padding(0);
			this.mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
			this.myNormalTablePanel2.SetRow(this.mySimpleSvgPictureControl2, 6);
			this.mySimpleSvgPictureControl2.Size = new System.Drawing.Size(14, 14);
			this.mySimpleSvgPictureControl2.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("mySimpleSvgPictureControl2.SvgImage")));
			this.mySimpleSvgPictureControl2.TabIndex = 106;
			this.mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
			this.mySimpleSvgPictureControl2.TryFixHighDpiErrors = true;
			this.mySimpleSvgPictureControl2.Click += new System.EventHandler(this.myInfoSmallPictureBox1_Click);
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.AutoSize = true;
			this.myNormalTablePanel2.SetColumn(this.myNormalTablePanel1, 0);
			this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 50F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel2.SetColumnSpan(this.myNormalTablePanel1, 2);
			this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
			this.myNormalTablePanel1.Controls.Add(this.amountControl);
			this.myNormalTablePanel1.Controls.Add(this.amountKindControl);
			this.myNormalTablePanel1.Controls.Add(this.myLabelControl11);
			this.myNormalTablePanel1.Controls.Add(this.vatFactorComboBox);
			this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 37);
			this.myNormalTablePanel1.Name = "myNormalTablePanel1";
			this.myNormalTablePanel2.SetRow(this.myNormalTablePanel1, 2);
			this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Size = new System.Drawing.Size(508, 50);
			this.myNormalTablePanel1.TabIndex = 107;
			// 
			// myNormalTablePanel2
			// 
			this.myNormalTablePanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.myNormalTablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
			new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F)});
			this.myNormalTablePanel2.Controls.Add(this.separatorLine);
			this.myNormalTablePanel2.Controls.Add(this.myNormalTablePanel1);
			this.myNormalTablePanel2.Controls.Add(this.mySimpleSvgPictureControl2);
			this.myNormalTablePanel2.Controls.Add(this.myLabelBoldControl2);
			this.myNormalTablePanel2.Controls.Add(this.myLabelBoldControl1);
			this.myNormalTablePanel2.Controls.Add(this.myLabelControl14);
			this.myNormalTablePanel2.Controls.Add(this.myLabelControl3);
			this.myNormalTablePanel2.Controls.Add(this.invoiceIbanTextEdit);
			this.myNormalTablePanel2.Controls.Add(this.invoiceBankNameTextEdit);
			this.myNormalTablePanel2.Controls.Add(this.myLabelControl15);
			this.myNormalTablePanel2.Controls.Add(this.myLabelControl13);
			this.myNormalTablePanel2.Controls.Add(this.invoiceBicTextEdit);
			this.myNormalTablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myNormalTablePanel2.Location = new System.Drawing.Point(21, 20);
			this.myNormalTablePanel2.Name = "myNormalTablePanel2";
			this.myNormalTablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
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
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Separator, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
			new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel2.Size = new System.Drawing.Size(508, 332);
			this.myNormalTablePanel2.TabIndex = 108;
			// 
			// ShopPaymentMethodViaVorkasseCoreEditControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowOnly;
			this.Controls.Add(this.myNormalTablePanel2);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "ShopPaymentMethodViaVorkasseCoreEditControl";
			this.Padding = new System.Windows.Forms.Padding(21, 20, 21, 20);
			this.Size = new System.Drawing.Size(550, 372);
			((System.ComponentModel.ISupportInitialize)(this.amountControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.amountControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.amountKindControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.vatFactorComboBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.invoiceBankNameTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.invoiceBicTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.invoiceIbanTextEdit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.myNormalTablePanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel2)).EndInit();
			this.myNormalTablePanel2.ResumeLayout(false);
			this.myNormalTablePanel2.PerformLayout();
			this.ResumeLayout(false);
		}

		private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit amountControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit amountKindControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit vatFactorComboBox;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl11;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl myLabelBoldControl1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelSmallControl myLabelControl3;
		private NorvoFen.ExtendedControls.Core.General.LineUserControl separatorLine;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelBoldControl myLabelBoldControl2;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl15;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit invoiceBankNameTextEdit;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl13;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit invoiceBicTextEdit;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl14;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit invoiceIbanTextEdit;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl mySimpleSvgPictureControl2;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel2;
	}
}
