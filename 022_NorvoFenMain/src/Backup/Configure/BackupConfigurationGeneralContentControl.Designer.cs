namespace NorvoFen.Main.Backup.Configure
{
    partial class BackupConfigurationGeneralContentControl
    {
        private System.ComponentModel.IContainer components;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit BackupWantBackupControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdDefaults;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl okPictureBox;
        private System.Windows.Forms.Timer hideOKTimer;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BackupConfigurationGeneralContentControl));
            this.BackupWantBackupControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.CmdDefaults = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.okPictureBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MySimpleSvgPictureControl();
            this.hideOKTimer = new System.Windows.Forms.Timer(this.components);
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.BackupWantBackupControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BackupWantBackupControl
            // 
            this.myNormalTablePanel1.SetColumn(this.BackupWantBackupControl, 0);
            this.myNormalTablePanel1.SetColumnSpan(this.BackupWantBackupControl, 3);
            this.BackupWantBackupControl.Dock = System.Windows.Forms.DockStyle.Left;
            this.BackupWantBackupControl.EditValue = true;
            this.BackupWantBackupControl.Location = new System.Drawing.Point(0, 0);
            this.BackupWantBackupControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            this.BackupWantBackupControl.Name = "BackupWantBackupControl";
            this.BackupWantBackupControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.BackupWantBackupControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.BackupWantBackupControl.Properties.Appearance.Options.UseFont = true;
            this.BackupWantBackupControl.Properties.Appearance.Options.UseForeColor = true;
            this.BackupWantBackupControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.BackupWantBackupControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.BackupWantBackupControl.Properties.AutoWidth = true;
            this.BackupWantBackupControl.Properties.Caption = "Regelmäßig an Backups erinnern";
            this.myNormalTablePanel1.SetRow(this.BackupWantBackupControl, 0);
            this.BackupWantBackupControl.Size = new System.Drawing.Size(214, 17);
            this.BackupWantBackupControl.TabIndex = 103;
            this.BackupWantBackupControl.CheckedChanged += new System.EventHandler(this.BackupWantBackupControl_CheckedChanged);
            // 
            // CmdDefaults
            // 
            this.CmdDefaults.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.CmdDefaults.Appearance.Options.UseFont = true;
            this.CmdDefaults.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            this.CmdDefaults.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.CmdDefaults, 0);
            this.CmdDefaults.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CmdDefaults.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.CmdDefaults.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.CmdDefaults.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.CmdDefaults.Location = new System.Drawing.Point(0, 102);
            this.CmdDefaults.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
            this.CmdDefaults.MinimumSize = new System.Drawing.Size(290, 26);
            this.CmdDefaults.Name = "CmdDefaults";
            this.myNormalTablePanel1.SetRow(this.CmdDefaults, 2);
            this.CmdDefaults.Size = new System.Drawing.Size(290, 26);
            this.CmdDefaults.TabIndex = 104;
            this.CmdDefaults.Text = "EMPFOHLENE EINSTELLUNGEN VERWENDEN";
            this.CmdDefaults.WantDrawFocusRectangle = true;
            this.CmdDefaults.Click += new System.EventHandler(this.cmdDefaults_Click);
            // 
            // okPictureBox
            // 
            this.myNormalTablePanel1.SetColumn(this.okPictureBox, 1);
            this.okPictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.okPictureBox.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.okPictureBox.ImageBackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.okPictureBox.ImageForeColor = System.Drawing.Color.FromArgb(106, 106, 106);
            this.okPictureBox.Location = new System.Drawing.Point(294, 104);
            this.okPictureBox.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
            this.okPictureBox.Name = "okPictureBox";
            this.myNormalTablePanel1.SetRow(this.okPictureBox, 2);
            this.okPictureBox.Size = new System.Drawing.Size(21, 22);
            this.okPictureBox.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("okPictureBox.SvgImage");
            this.okPictureBox.TabIndex = 106;
            this.okPictureBox.Visible = false;
            // 
            // hideOKTimer
            // 
            this.hideOKTimer.Interval = 3000;
            this.hideOKTimer.Tick += new System.EventHandler(this.hideOKTimer_Tick);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 280F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 24F),
                new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.CmdDefaults);
            this.myNormalTablePanel1.Controls.Add(this.BackupWantBackupControl);
            this.myNormalTablePanel1.Controls.Add(this.okPictureBox);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
                new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(352, 128);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // BackupConfigurationGeneralContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BackupConfigurationGeneralContentControl";
            this.Size = new System.Drawing.Size(352, 128);
            ((System.ComponentModel.ISupportInitialize)(this.BackupWantBackupControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
