namespace NorvoFen.Main.Shop.ShipmentCosts
{
  partial class ShopShipmentCostSetCoreEditControl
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
      this.nameTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
      this.shipmentCostsPriceBasedControl = new NorvoFen.Main.Shop.ShipmentCosts.MainShopShipmentCostsPriceBasedControl();
      this.shipmentCostsWeightBasedControl = new NorvoFen.Main.Shop.ShipmentCosts.MainShopShipmentCostsWeightBasedControl();
      this.myLabelControl5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      this.isCatchAllCountriesCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
      this.countriesSelectControl = new NorvoFen.Main.Shop.ShipmentCosts.CountriesSelectControl();
      this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      this.vatFactorComboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
      this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
      ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.isCatchAllCountriesCheckEdit.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.vatFactorComboBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
      this.myNormalTablePanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // nameTextBox
      // 
      this.myNormalTablePanel1.SetColumn(this.nameTextBox, 1);
      this.nameTextBox.Dock = System.Windows.Forms.DockStyle.Top;
      this.nameTextBox.Location = new System.Drawing.Point(74, 0);
      this.nameTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
      this.nameTextBox.Name = "nameTextBox";
      this.nameTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.nameTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.nameTextBox.Properties.Appearance.Options.UseFont = true;
      this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
      this.nameTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.nameTextBox.Properties.AutoHeight = false;
      this.nameTextBox.Properties.NullValuePrompt = "Name";
      this.nameTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue)));
      this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
      this.nameTextBox.Size = new System.Drawing.Size(452, 30);
      this.nameTextBox.TabIndex = 1;
      this.nameTextBox.EditValueChanged += new System.EventHandler(this.nameTextBox_EditValueChanged);
      // 
      // shipmentCostsPriceBasedControl
      // 
      this.shipmentCostsPriceBasedControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.shipmentCostsPriceBasedControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.shipmentCostsPriceBasedControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
      this.shipmentCostsPriceBasedControl.Appearance.Options.UseBackColor = true;
      this.shipmentCostsPriceBasedControl.Appearance.Options.UseFont = true;
      this.shipmentCostsPriceBasedControl.Appearance.Options.UseForeColor = true;
      this.shipmentCostsPriceBasedControl.AutoScrollPositionX = 0;
      this.shipmentCostsPriceBasedControl.AutoScrollPositionY = 0;
      this.shipmentCostsPriceBasedControl.AutoSize = true;
      this.myNormalTablePanel1.SetColumn(this.shipmentCostsPriceBasedControl, 0);
      this.myNormalTablePanel1.SetColumnSpan(this.shipmentCostsPriceBasedControl, 2);
      this.shipmentCostsPriceBasedControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.shipmentCostsPriceBasedControl.Location = new System.Drawing.Point(0, 137);
      this.shipmentCostsPriceBasedControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
      this.shipmentCostsPriceBasedControl.Name = "shipmentCostsPriceBasedControl";
      this.myNormalTablePanel1.SetRow(this.shipmentCostsPriceBasedControl, 4);
      this.shipmentCostsPriceBasedControl.Size = new System.Drawing.Size(526, 200);
      this.shipmentCostsPriceBasedControl.TabIndex = 0;
      this.shipmentCostsPriceBasedControl.NeedUpdateUI += new System.EventHandler(this.shipmentCostsControl_NeedUpdateUI);
      // 
      // shipmentCostsWeightBasedControl
      // 
      this.shipmentCostsWeightBasedControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.shipmentCostsWeightBasedControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.shipmentCostsWeightBasedControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
      this.shipmentCostsWeightBasedControl.Appearance.Options.UseBackColor = true;
      this.shipmentCostsWeightBasedControl.Appearance.Options.UseFont = true;
      this.shipmentCostsWeightBasedControl.Appearance.Options.UseForeColor = true;
      this.shipmentCostsWeightBasedControl.AutoScrollPositionX = 0;
      this.shipmentCostsWeightBasedControl.AutoScrollPositionY = 0;
      this.shipmentCostsWeightBasedControl.AutoSize = true;
      this.myNormalTablePanel1.SetColumn(this.shipmentCostsWeightBasedControl, 0);
      this.myNormalTablePanel1.SetColumnSpan(this.shipmentCostsWeightBasedControl, 2);
      this.shipmentCostsWeightBasedControl.Dock = System.Windows.Forms.DockStyle.Fill;
      this.shipmentCostsWeightBasedControl.Location = new System.Drawing.Point(0, 349);
      this.shipmentCostsWeightBasedControl.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
      this.shipmentCostsWeightBasedControl.Name = "shipmentCostsWeightBasedControl";
      this.myNormalTablePanel1.SetRow(this.shipmentCostsWeightBasedControl, 5);
      this.shipmentCostsWeightBasedControl.Size = new System.Drawing.Size(526, 199);
      this.shipmentCostsWeightBasedControl.TabIndex = 1;
      this.shipmentCostsWeightBasedControl.NeedUpdateUI += new System.EventHandler(this.shipmentCostsControl_NeedUpdateUI);
      // 
      // myLabelControl5
      // 
      this.myLabelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.myLabelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.myLabelControl5.Appearance.Options.UseFont = true;
      this.myLabelControl5.Appearance.Options.UseForeColor = true;
      this.myNormalTablePanel1.SetColumn(this.myLabelControl5, 0);
      this.myLabelControl5.Dock = System.Windows.Forms.DockStyle.Left;
      this.myLabelControl5.ImeMode = System.Windows.Forms.ImeMode.Inherit;
      this.myLabelControl5.IsGrayed = false;
      this.myLabelControl5.Location = new System.Drawing.Point(0, 36);
      this.myLabelControl5.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
      this.myLabelControl5.Name = "myLabelControl5";
      this.myNormalTablePanel1.SetRow(this.myLabelControl5, 1);
      this.myLabelControl5.Size = new System.Drawing.Size(43, 30);
      this.myLabelControl5.TabIndex = 2;
      this.myLabelControl5.Text = "Länder:";
      // 
      // isCatchAllCountriesCheckEdit
      // 
      this.myNormalTablePanel1.SetColumn(this.isCatchAllCountriesCheckEdit, 1);
      this.isCatchAllCountriesCheckEdit.Dock = System.Windows.Forms.DockStyle.Top;
      this.isCatchAllCountriesCheckEdit.Location = new System.Drawing.Point(74, 72);
      this.isCatchAllCountriesCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
      this.isCatchAllCountriesCheckEdit.Name = "isCatchAllCountriesCheckEdit";
      this.isCatchAllCountriesCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.isCatchAllCountriesCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.isCatchAllCountriesCheckEdit.Properties.Appearance.Options.UseFont = true;
      this.isCatchAllCountriesCheckEdit.Properties.Appearance.Options.UseForeColor = true;
      this.isCatchAllCountriesCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.isCatchAllCountriesCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.isCatchAllCountriesCheckEdit.Properties.AutoWidth = true;
      this.isCatchAllCountriesCheckEdit.Properties.Caption = "Alle Länder, die nicht in anderen Versandarten enthalten sind";
      this.myNormalTablePanel1.SetRow(this.isCatchAllCountriesCheckEdit, 2);
      this.isCatchAllCountriesCheckEdit.Size = new System.Drawing.Size(452, 17);
      this.isCatchAllCountriesCheckEdit.TabIndex = 4;
      this.isCatchAllCountriesCheckEdit.CheckedChanged += new System.EventHandler(this.isCatchAllCountriesCheckEdit_CheckedChanged);
      // 
      // countriesSelectControl
      // 
      this.countriesSelectControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
      this.countriesSelectControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.countriesSelectControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
      this.countriesSelectControl.Appearance.Options.UseBackColor = true;
      this.countriesSelectControl.Appearance.Options.UseFont = true;
      this.countriesSelectControl.Appearance.Options.UseForeColor = true;
      this.countriesSelectControl.AutoScrollPositionX = 0;
      this.countriesSelectControl.AutoScrollPositionY = 0;
      this.myNormalTablePanel1.SetColumn(this.countriesSelectControl, 1);
      this.countriesSelectControl.Dock = System.Windows.Forms.DockStyle.Top;
      this.countriesSelectControl.Location = new System.Drawing.Point(74, 36);
      this.countriesSelectControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
      this.countriesSelectControl.MinimumSize = new System.Drawing.Size(88, 30);
      this.countriesSelectControl.Name = "countriesSelectControl";
      this.myNormalTablePanel1.SetRow(this.countriesSelectControl, 1);
      this.countriesSelectControl.Size = new System.Drawing.Size(452, 30);
      this.countriesSelectControl.TabIndex = 3;
      this.countriesSelectControl.Changed += new System.EventHandler(this.countriesSelectControl_Changed);
      // 
      // myLabelControl1
      // 
      this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.myLabelControl1.Appearance.Options.UseFont = true;
      this.myLabelControl1.Appearance.Options.UseForeColor = true;
      this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
      this.myLabelControl1.Dock = System.Windows.Forms.DockStyle.Left;
      this.myLabelControl1.ImeMode = System.Windows.Forms.ImeMode.Inherit;
      this.myLabelControl1.IsGrayed = false;
      this.myLabelControl1.Location = new System.Drawing.Point(0, 0);
      this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
      this.myLabelControl1.Name = "myLabelControl1";
      this.myNormalTablePanel1.SetRow(this.myLabelControl1, 0);
      this.myLabelControl1.Size = new System.Drawing.Size(38, 30);
      this.myLabelControl1.TabIndex = 0;
      this.myLabelControl1.Text = "Name:";
      // 
      // vatFactorComboBox
      // 
      this.myNormalTablePanel1.SetColumn(this.vatFactorComboBox, 1);
      this.vatFactorComboBox.DisplayMember = null;
      this.vatFactorComboBox.Dock = System.Windows.Forms.DockStyle.Left;
      this.vatFactorComboBox.Location = new System.Drawing.Point(74, 95);
      this.vatFactorComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
      this.vatFactorComboBox.Name = "vatFactorComboBox";
      this.vatFactorComboBox.Properties.AllowFocused = false;
      this.vatFactorComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.vatFactorComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.vatFactorComboBox.Properties.Appearance.Options.UseFont = true;
      this.vatFactorComboBox.Properties.Appearance.Options.UseForeColor = true;
      this.vatFactorComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.vatFactorComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.vatFactorComboBox.Properties.AutoHeight = false;
      this.vatFactorComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.vatFactorComboBox.Properties.DropDownRows = 20;
      this.vatFactorComboBox.Properties.NullValuePrompt = null;
      this.vatFactorComboBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue)));
      this.vatFactorComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      this.myNormalTablePanel1.SetRow(this.vatFactorComboBox, 3);
      this.vatFactorComboBox.Size = new System.Drawing.Size(77, 30);
      this.vatFactorComboBox.TabIndex = 6;
      // 
      // myLabelControl2
      // 
      this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.myLabelControl2.Appearance.Options.UseFont = true;
      this.myLabelControl2.Appearance.Options.UseForeColor = true;
      this.myNormalTablePanel1.SetColumn(this.myLabelControl2, 0);
      this.myLabelControl2.ImeMode = System.Windows.Forms.ImeMode.Inherit;
      this.myLabelControl2.IsGrayed = false;
      this.myLabelControl2.Location = new System.Drawing.Point(0, 101);
      this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
      this.myLabelControl2.Name = "myLabelControl2";
      this.myNormalTablePanel1.SetRow(this.myLabelControl2, 3);
      this.myLabelControl2.Size = new System.Drawing.Size(67, 17);
      this.myLabelControl2.TabIndex = 5;
      this.myLabelControl2.Text = "MwSt.-Satz:";
      // 
      // myNormalTablePanel1
      // 
      this.myNormalTablePanel1.AutoSize = false;
      this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 74F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel1.Controls.Add(this.shipmentCostsWeightBasedControl);
      this.myNormalTablePanel1.Controls.Add(this.shipmentCostsPriceBasedControl);
      this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
      this.myNormalTablePanel1.Controls.Add(this.vatFactorComboBox);
      this.myNormalTablePanel1.Controls.Add(this.myLabelControl5);
      this.myNormalTablePanel1.Controls.Add(this.myLabelControl2);
      this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
      this.myNormalTablePanel1.Controls.Add(this.countriesSelectControl);
      this.myNormalTablePanel1.Controls.Add(this.isCatchAllCountriesCheckEdit);
      this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
      this.myNormalTablePanel1.Name = "myNormalTablePanel1";
      this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
      this.myNormalTablePanel1.Size = new System.Drawing.Size(526, 548);
      this.myNormalTablePanel1.TabIndex = 12;
      // 
      // ShopShipmentCostSetCoreEditControl
      // 
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.Appearance.Options.UseForeColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.myNormalTablePanel1);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "ShopShipmentCostSetCoreEditControl";
      this.Size = new System.Drawing.Size(526, 548);
      ((System.ComponentModel.ISupportInitialize)(this.nameTextBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.nameTextBox)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.isCatchAllCountriesCheckEdit.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.vatFactorComboBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
      this.myNormalTablePanel1.ResumeLayout(false);
      this.myNormalTablePanel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit nameTextBox;
    private MainShopShipmentCostsWeightBasedControl shipmentCostsWeightBasedControl;
    private MainShopShipmentCostsPriceBasedControl shipmentCostsPriceBasedControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl5;
    private CountriesSelectControl countriesSelectControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit isCatchAllCountriesCheckEdit;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit vatFactorComboBox;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
  }
}
