namespace NorvoFen.Main.Shop.Filling
{
    partial class ShopActivateWelcomeWizardContentControl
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
			this.shopEMailAddressControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
			this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
			this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
			((System.ComponentModel.ISupportInitialize)(this.shopEMailAddressControl)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.shopEMailAddressControl.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
			this.myNormalTablePanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// shopEMailAddressControl
			// 
			this.myNormalTablePanel1.SetColumn(this.shopEMailAddressControl, 0);
			this.shopEMailAddressControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.shopEMailAddressControl.Location = new System.Drawing.Point(0, 61);
			this.shopEMailAddressControl.Margin = new System.Windows.Forms.Padding(0);
			this.shopEMailAddressControl.Name = "shopEMailAddressControl";
			this.shopEMailAddressControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.shopEMailAddressControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.shopEMailAddressControl.Properties.Appearance.Options.UseFont = true;
			this.shopEMailAddressControl.Properties.Appearance.Options.UseForeColor = true;
			this.shopEMailAddressControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
			this.shopEMailAddressControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
			this.shopEMailAddressControl.Properties.AutoHeight = false;
			this.shopEMailAddressControl.Properties.MaxLength = 255;
			this.shopEMailAddressControl.Properties.NullValuePrompt = "Für Empfang und Versand von Bestellungen";
			this.shopEMailAddressControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
			this.myNormalTablePanel1.SetRow(this.shopEMailAddressControl, 2);
			this.shopEMailAddressControl.Size = new System.Drawing.Size(393, 30);
			this.shopEMailAddressControl.TabIndex = 5;
			this.shopEMailAddressControl.EditValueChanged += new System.EventHandler(this.shopEMailAddressControl_EditValueChanged);
			// 
			// myLabelControl2
			// 
			this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelControl2.Appearance.Options.UseFont = true;
			this.myLabelControl2.Appearance.Options.UseForeColor = true;
			this.myNormalTablePanel1.SetColumn(this.myLabelControl2, 0);
			this.myLabelControl2.IsGrayed = false;
			this.myLabelControl2.Location = new System.Drawing.Point(0, 41);
			this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 7, 3);
			this.myLabelControl2.Name = "myLabelControl2";
			this.myNormalTablePanel1.SetRow(this.myLabelControl2, 1);
			this.myLabelControl2.Size = new System.Drawing.Size(118, 17);
			this.myLabelControl2.TabIndex = 4;
			this.myLabelControl2.Text = "Ihre &E-Mail-Adresse:";
			// 
			// myLabelControl1
			// 
			this.myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.myLabelControl1.Appearance.Options.UseFont = true;
			this.myLabelControl1.Appearance.Options.UseForeColor = true;
			this.myLabelControl1.Appearance.Options.UseTextOptions = true;
			this.myLabelControl1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
			this.myLabelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.myNormalTablePanel1.SetColumn(this.myLabelControl1, 0);
			this.myLabelControl1.Dock = System.Windows.Forms.DockStyle.Top;
			this.myLabelControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.myLabelControl1.IsGrayed = false;
			this.myLabelControl1.Location = new System.Drawing.Point(0, 0);
			this.myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 24);
			this.myLabelControl1.Name = "myLabelControl1";
			this.myNormalTablePanel1.SetRow(this.myLabelControl1, 0);
			this.myLabelControl1.Size = new System.Drawing.Size(393, 17);
			this.myLabelControl1.TabIndex = 3;
			this.myLabelControl1.Text = "Dieser Assistent fügt in Ihre bestehende Website einen Shop ein.";
			// 
			// myNormalTablePanel1
			// 
			this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
				new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Controls.Add(this.myLabelControl1);
			this.myNormalTablePanel1.Controls.Add(this.myLabelControl2);
			this.myNormalTablePanel1.Controls.Add(this.shopEMailAddressControl);
			this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
			this.myNormalTablePanel1.Name = "myNormalTablePanel1";
			this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
				new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
			this.myNormalTablePanel1.Size = new System.Drawing.Size(393, 148);
			this.myNormalTablePanel1.TabIndex = 12;
			// 
			// ShopActivateWelcomeWizardContentControl
			// 
			this.Appearance.BackColor = System.Drawing.Color.Transparent;
			this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
			this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
			this.Appearance.Options.UseBackColor = true;
			this.Appearance.Options.UseFont = true;
			this.Appearance.Options.UseForeColor = true;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.myNormalTablePanel1);
			this.Name = "ShopActivateWelcomeWizardContentControl";
			this.Size = new System.Drawing.Size(393, 148);
			((System.ComponentModel.ISupportInitialize)(this.shopEMailAddressControl.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.shopEMailAddressControl)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
			this.myNormalTablePanel1.ResumeLayout(false);
			this.myNormalTablePanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit shopEMailAddressControl;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
		private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
	}
}
