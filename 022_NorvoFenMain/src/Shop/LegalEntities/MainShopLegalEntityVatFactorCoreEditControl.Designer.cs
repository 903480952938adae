namespace NorvoFen.Main.Shop.LegalEntities
{
  partial class MainShopLegalEntityVatFactorCoreEditControl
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
      this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      this.myLabelControl10 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
      this.vatFactorControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
      this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
      ((System.ComponentModel.ISupportInitialize)(this.vatFactorControl)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.vatFactorControl.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
      this.myNormalTablePanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // myLabelControl1
      // 
      this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.myLabelControl1.Appearance.Options.UseFont = true;
      this.myLabelControl1.Appearance.Options.UseForeColor = true;
      this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
      this.myLabelControl1.Dock = System.Windows.Forms.DockStyle.Left;
      this.myLabelControl1.IsGrayed = false;
      this.myLabelControl1.Location = new System.Drawing.Point(0, 0);
      this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
      this.myLabelControl1.Name = "myLabelControl1";
      this.myNormalTablePanel1.SetRow(this.myLabelControl1, 0);
      this.myLabelControl1.Size = new System.Drawing.Size(67, 30);
      this.myLabelControl1.TabIndex = 3;
      this.myLabelControl1.Text = "MwSt.-Satz:";
      // 
      // myLabelControl10
      // 
      this.myLabelControl10.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.myLabelControl10.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.myLabelControl10.Appearance.Options.UseFont = true;
      this.myLabelControl10.Appearance.Options.UseForeColor = true;
      this.myNormalTablePanel1.SetColumn(this.myLabelControl10, 2);
      this.myLabelControl10.Dock = System.Windows.Forms.DockStyle.Left;
      this.myLabelControl10.IsGrayed = false;
      this.myLabelControl10.Location = new System.Drawing.Point(152, 0);
      this.myLabelControl10.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
      this.myLabelControl10.Name = "myLabelControl10";
      this.myNormalTablePanel1.SetRow(this.myLabelControl10, 0);
      this.myLabelControl10.Size = new System.Drawing.Size(11, 30);
      this.myLabelControl10.TabIndex = 5;
      this.myLabelControl10.Text = "%";
      // 
      // vatFactorControl
      // 
      this.myNormalTablePanel1.SetColumn(this.vatFactorControl, 1);
      this.vatFactorControl.EditValue = new decimal(new int[] {
      0,
      0,
      0,
      0});
      this.vatFactorControl.Location = new System.Drawing.Point(74, 0);
      this.vatFactorControl.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
      this.vatFactorControl.MaxWidth = 0;
      this.vatFactorControl.MinWidth = 0;
      this.vatFactorControl.Name = "vatFactorControl";
      this.vatFactorControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.vatFactorControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.vatFactorControl.Properties.Appearance.Options.UseFont = true;
      this.vatFactorControl.Properties.Appearance.Options.UseForeColor = true;
      this.vatFactorControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.vatFactorControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.vatFactorControl.Properties.AutoHeight = false;
      this.vatFactorControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
      new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
      this.vatFactorControl.Properties.MaxValue = new decimal(new int[] {
      100,
      0,
      0,
      0});
      this.myNormalTablePanel1.SetRow(this.vatFactorControl, 0);
      this.vatFactorControl.Size = new System.Drawing.Size(71, 30);
      this.vatFactorControl.TabIndex = 4;
      this.vatFactorControl.EditValueChanged += new System.EventHandler(this.vatFactorControl_EditValueChanged);
      // 
      // myNormalTablePanel1
      // 
      this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
      new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F),
      new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
      new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
      new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F)});
      this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
      this.myNormalTablePanel1.Controls.Add(this.myLabelControl10);
      this.myNormalTablePanel1.Controls.Add(this.vatFactorControl);
      this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
      this.myNormalTablePanel1.Name = "myNormalTablePanel1";
      this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
      new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
      new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F)});
      this.myNormalTablePanel1.Size = new System.Drawing.Size(178, 42);
      this.myNormalTablePanel1.TabIndex = 12;
      // 
      // MainShopLegalEntityVatFactorCoreEditControl
      // 
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
      this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.Appearance.Options.UseForeColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.myNormalTablePanel1);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "MainShopLegalEntityVatFactorCoreEditControl";
      this.Size = new System.Drawing.Size(178, 42);
      ((System.ComponentModel.ISupportInitialize)(this.vatFactorControl.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.vatFactorControl)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
      this.myNormalTablePanel1.ResumeLayout(false);
      this.myNormalTablePanel1.PerformLayout();
      this.ResumeLayout(false);
    }

    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
    private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl10;
    private ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit vatFactorControl;
    private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
  }
}
