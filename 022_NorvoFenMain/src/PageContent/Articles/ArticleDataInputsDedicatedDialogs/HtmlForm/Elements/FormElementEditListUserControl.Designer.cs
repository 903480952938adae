namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements;

public partial class FormElementEditListUserControl {
	/// <summary> 
	/// Erforderliche Designervariable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

	/// <summary> 
	/// Verwendete Ressourcen bereinigen.
	/// </summary>
	/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
	protected override void Dispose(bool disposing) {
		if (disposing && (components != null)) {
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	#region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
			this.optionsTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
			this.nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
			this.label2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.label1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.inputRequiredCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
			this.maxLengthTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
			this.maxLengthLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.multiSelectCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
			this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.defaultTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
			this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.optionsTextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.inputRequiredCheckBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maxLengthTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.maxLengthTextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.multiSelectCheckEdit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultTextBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultTextBox.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// optionsTextBox
			// 
			this.myNormalTablePanel1.SetColumn(this.optionsTextBox, 1);
			this.myNormalTablePanel1.SetColumnSpan(this.optionsTextBox, 2);
			this.optionsTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionsTextBox.Location = new System.Drawing.Point(89, 37);
			this.optionsTextBox.Name = "optionsTextBox";
			this.optionsTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.optionsTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.optionsTextBox.Properties.Appearance.Options.UseFont = true;
			this.optionsTextBox.Properties.Appearance.Options.UseForeColor = true;
			this.optionsTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.optionsTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.optionsTextBox.Properties.NullValuePrompt = "Mehrere Elemente durch Strichpunkt trennen";
			this.optionsTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
			this.myNormalTablePanel1.SetRow(this.optionsTextBox, 1);
			this.optionsTextBox.Size = new System.Drawing.Size(200, 77);
			this.optionsTextBox.TabIndex = 3;
			this.optionsTextBox.EditValueChanged += new System.EventHandler(this.optionsTextBox_EditValueChanged);
			// 
			// nameTextBox
			// 
			this.myNormalTablePanel1.SetColumn(this.nameTextBox, 1);
			this.myNormalTablePanel1.SetColumnSpan(this.nameTextBox, 2);
			this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.nameTextBox.Location = new System.Drawing.Point(89, 0);
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.nameTextBox.Properties.Appearance.Options.UseFont = true;
			this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
			this.nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.nameTextBox.Properties.AutoHeight = false;
			this.nameTextBox.Properties.NullValuePrompt = "Name";
			this.nameTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
			this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
			this.nameTextBox.Size = new System.Drawing.Size(200, 30);
			this.nameTextBox.TabIndex = 1;
			this.nameTextBox.EditValueChanged += new System.EventHandler(this.nameTextBox_EditValueChanged);
			// 
			// label2
			// 
			this.label2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.label2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.label2.Appearance.Options.UseFont = true;
			this.label2.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.label2, 0);
			this.label2.IsGrayed = false;
			this.label2.Location = new System.Drawing.Point(0, 41);
			this.label2.Name = "label2";
			this.myNormalTablePanel1.SetRow(this.label2, 1);
			this.label2.Size = new System.Drawing.Size(56, 17);
			this.label2.TabIndex = 2;
			this.label2.Text = "Elemente:";
			// 
			// label1
			// 
			this.label1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.label1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.label1.Appearance.Options.UseFont = true;
			this.label1.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.label1, 0);
			this.label1.IsGrayed = false;
			this.label1.Location = new System.Drawing.Point(0, 6);
			this.label1.Name = "label1";
			this.myNormalTablePanel1.SetRow(this.label1, 0);
			this.label1.Size = new System.Drawing.Size(75, 17);
			this.label1.TabIndex = 0;
			this.label1.Text = "Bezeichnung:";
			// 
			// inputRequiredCheckBox
			// 
			this.inputRequiredCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.myNormalTablePanel1.SetColumn(this.inputRequiredCheckBox, 1);
			this.myNormalTablePanel1.SetColumnSpan(this.inputRequiredCheckBox, 2);
			this.inputRequiredCheckBox.Location = new System.Drawing.Point(89, 158);
			this.inputRequiredCheckBox.Name = "inputRequiredCheckBox";
			this.inputRequiredCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.inputRequiredCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.inputRequiredCheckBox.Properties.Appearance.Options.UseFont = true;
			this.inputRequiredCheckBox.Properties.Appearance.Options.UseForeColor = true;
			this.inputRequiredCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.inputRequiredCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.inputRequiredCheckBox.Properties.AutoWidth = true;
			this.inputRequiredCheckBox.Properties.Caption = "Eingabe erforderlich";
			this.myNormalTablePanel1.SetRow(this.inputRequiredCheckBox, 3);
			this.inputRequiredCheckBox.Size = new System.Drawing.Size(143, 17);
			this.inputRequiredCheckBox.TabIndex = 6;
			this.inputRequiredCheckBox.CheckedChanged += new System.EventHandler(this.inputRequiredCheckBox_CheckedChanged);
			// 
			// maxLengthTextBox
			// 
			this.myNormalTablePanel1.SetColumn(this.maxLengthTextBox, 1);
			this.maxLengthTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.maxLengthTextBox.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.maxLengthTextBox.Location = new System.Drawing.Point(89, 121);
			this.maxLengthTextBox.Name = "maxLengthTextBox";
			this.maxLengthTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.maxLengthTextBox.Properties.Appearance.Options.UseFont = true;
			this.maxLengthTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.maxLengthTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.maxLengthTextBox.Properties.AutoHeight = false;
			this.maxLengthTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this.maxLengthTextBox.Properties.IsFloatValue = false;
			this.maxLengthTextBox.Properties.Mask.EditMask = "N00";
			this.maxLengthTextBox.Properties.MaxValue = new decimal(new int[] {
            50,
            0,
            0,
            0});
			this.maxLengthTextBox.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.myNormalTablePanel1.SetRow(this.maxLengthTextBox, 2);
			this.maxLengthTextBox.Size = new System.Drawing.Size(68, 30);
			this.maxLengthTextBox.TabIndex = 5;
			this.maxLengthTextBox.EditValueChanged += new System.EventHandler(this.maxLengthTextBox_EditValueChanged);
			// 
			// maxLengthLabel
			// 
			this.maxLengthLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.maxLengthLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.maxLengthLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.maxLengthLabel.Appearance.Options.UseFont = true;
			this.maxLengthLabel.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.maxLengthLabel, 0);
			this.maxLengthLabel.IsGrayed = false;
			this.maxLengthLabel.Location = new System.Drawing.Point(0, 127);
			this.maxLengthLabel.Name = "maxLengthLabel";
			this.myNormalTablePanel1.SetRow(this.maxLengthLabel, 2);
			this.maxLengthLabel.Size = new System.Drawing.Size(37, 17);
			this.maxLengthLabel.TabIndex = 4;
			this.maxLengthLabel.Text = "Zeilen:";
			// 
			// multiSelectCheckEdit
			// 
			this.multiSelectCheckEdit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.myNormalTablePanel1.SetColumn(this.multiSelectCheckEdit, 1);
			this.myNormalTablePanel1.SetColumnSpan(this.multiSelectCheckEdit, 2);
			this.multiSelectCheckEdit.Location = new System.Drawing.Point(89, 182);
			this.multiSelectCheckEdit.Name = "multiSelectCheckEdit";
			this.multiSelectCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.multiSelectCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.multiSelectCheckEdit.Properties.Appearance.Options.UseFont = true;
			this.multiSelectCheckEdit.Properties.Appearance.Options.UseForeColor = true;
			this.multiSelectCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.multiSelectCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.multiSelectCheckEdit.Properties.AutoWidth = true;
			this.multiSelectCheckEdit.Properties.Caption = "Mehrfachauswahl";
			this.myNormalTablePanel1.SetRow(this.multiSelectCheckEdit, 4);
			this.multiSelectCheckEdit.Size = new System.Drawing.Size(125, 17);
			this.multiSelectCheckEdit.TabIndex = 7;
			this.multiSelectCheckEdit.CheckedChanged += new System.EventHandler(this.multiSelectCheckEdit_CheckedChanged);
			// 
			// myLabelControl1
			// 
			this.myLabelControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.myLabelControl1.Appearance.Options.UseFont = true;
			this.myLabelControl1.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
			this.myLabelControl1.IsGrayed = false;
			this.myLabelControl1.Location = new System.Drawing.Point(0, 212);
			this.myLabelControl1.Name = "myLabelControl1";
			this.myNormalTablePanel1.SetRow(this.myLabelControl1, 5);
			this.myLabelControl1.Size = new System.Drawing.Size(81, 17);
			this.myLabelControl1.TabIndex = 8;
			this.myLabelControl1.Text = "Standardwert:";
			// 
			// defaultTextBox
			// 
			this.myNormalTablePanel1.SetColumn(this.defaultTextBox, 1);
			this.myNormalTablePanel1.SetColumnSpan(this.defaultTextBox, 2);
			this.defaultTextBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.defaultTextBox.Location = new System.Drawing.Point(89, 206);
			this.defaultTextBox.Margin = new System.Windows.Forms.Padding(0);
			this.defaultTextBox.Name = "defaultTextBox";
			this.defaultTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.defaultTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
			this.defaultTextBox.Properties.Appearance.Options.UseFont = true;
			this.defaultTextBox.Properties.Appearance.Options.UseForeColor = true;
			this.defaultTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
			this.defaultTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.defaultTextBox.Properties.AutoHeight = false;
			this.defaultTextBox.Properties.NullValuePrompt = null;
			this.defaultTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
			this.myNormalTablePanel1.SetRow(this.defaultTextBox, 5);
			this.defaultTextBox.Size = new System.Drawing.Size(200, 30);
			this.defaultTextBox.TabIndex = 9;
			this.defaultTextBox.EditValueChanged += new System.EventHandler(this.defaultTextBox_EditValueChanged);
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.AutoSize = false;
			this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 89F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Controls.Add(this.defaultTextBox);
			this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
			this.myNormalTablePanel1.Controls.Add(this.multiSelectCheckEdit);
			this.myNormalTablePanel1.Controls.Add(this.inputRequiredCheckBox);
			this.myNormalTablePanel1.Controls.Add(this.label1);
			this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
			this.myNormalTablePanel1.Controls.Add(this.optionsTextBox);
			this.myNormalTablePanel1.Controls.Add(this.label2);
			this.myNormalTablePanel1.Controls.Add(this.maxLengthLabel);
			this.myNormalTablePanel1.Controls.Add(this.maxLengthTextBox);
			this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
			this.myNormalTablePanel1.Name = "myNormalTablePanel1";
			this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 30F)});
			this.myNormalTablePanel1.Size = new System.Drawing.Size(289, 236);
			this.myNormalTablePanel1.TabIndex = 12;
			// 
			// FormElementEditListUserControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = false;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.Controls.Add(this.myNormalTablePanel1);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "FormElementEditListUserControl";
			this.Size = new System.Drawing.Size(289, 236);
			((System.ComponentModel.ISupportInitialize)(this.optionsTextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.inputRequiredCheckBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maxLengthTextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.maxLengthTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.multiSelectCheckEdit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultTextBox.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.defaultTextBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.myNormalTablePanel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

	#endregion

	private ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit optionsTextBox;
	private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
	private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label2;
	private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label1;
	private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit inputRequiredCheckBox;
	private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit maxLengthTextBox;
	private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl maxLengthLabel;
	private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit multiSelectCheckEdit;
	private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
	private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit defaultTextBox;
	private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
}
