using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.Main.Backup.Configure
{
    partial class BackupConfigurationIntervalContentControl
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
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            BackupFrequencyDaysControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
            BackupDeleteOldBackupsControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            label6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            label5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)BackupFrequencyDaysControl).BeginInit();
            ((System.ComponentModel.ISupportInitialize)BackupFrequencyDaysControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)BackupDeleteOldBackupsControl.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // BackupFrequencyDaysControl
            // 
            myNormalTablePanel1.SetColumn(BackupFrequencyDaysControl, 1);
            BackupFrequencyDaysControl.Dock = DockStyle.Fill;
            BackupFrequencyDaysControl.EditValue = new decimal(new int[] { 7, 0, 0, 0 });
            BackupFrequencyDaysControl.Location = new Point(73, 0);
            BackupFrequencyDaysControl.Margin = new Padding(0, 0, 8, 7);
            BackupFrequencyDaysControl.Name = "BackupFrequencyDaysControl";
            BackupFrequencyDaysControl.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            BackupFrequencyDaysControl.Properties.Appearance.Options.UseFont = true;
            BackupFrequencyDaysControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            BackupFrequencyDaysControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            BackupFrequencyDaysControl.Properties.AutoHeight = false;
            BackupFrequencyDaysControl.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            BackupFrequencyDaysControl.Properties.IsFloatValue = false;
            BackupFrequencyDaysControl.Properties.Mask.EditMask = "N00";
            BackupFrequencyDaysControl.Properties.MaxValue = new decimal(new int[] { 50, 0, 0, 0 });
            BackupFrequencyDaysControl.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            myNormalTablePanel1.SetRow(BackupFrequencyDaysControl, 0);
            BackupFrequencyDaysControl.Size = new Size(54, 30);
            BackupFrequencyDaysControl.TabIndex = 5;
            BackupFrequencyDaysControl.TextChanged += backupFrequencyDaysControl_TextChanged;
            // 
            // BackupDeleteOldBackupsControl
            // 
            myNormalTablePanel1.SetColumn(BackupDeleteOldBackupsControl, 0);
            myNormalTablePanel1.SetColumnSpan(BackupDeleteOldBackupsControl, 3);
            BackupDeleteOldBackupsControl.Location = new Point(0, 37);
            BackupDeleteOldBackupsControl.Name = "BackupDeleteOldBackupsControl";
            BackupDeleteOldBackupsControl.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            BackupDeleteOldBackupsControl.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            BackupDeleteOldBackupsControl.Properties.Appearance.Options.UseFont = true;
            BackupDeleteOldBackupsControl.Properties.Appearance.Options.UseForeColor = true;
            BackupDeleteOldBackupsControl.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            BackupDeleteOldBackupsControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            BackupDeleteOldBackupsControl.Properties.AutoWidth = true;
            BackupDeleteOldBackupsControl.Properties.Caption = "Vorherige Backups löschen";
            myNormalTablePanel1.SetRow(BackupDeleteOldBackupsControl, 1);
            BackupDeleteOldBackupsControl.Size = new Size(181, 17);
            BackupDeleteOldBackupsControl.TabIndex = 7;
            BackupDeleteOldBackupsControl.CheckedChanged += BackupDeleteOldBackupsControl_CheckedChanged;
            // 
            // label6
            // 
            label6.Appearance.Font = new Font("Segoe UI", 10F);
            label6.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            label6.Appearance.Options.UseFont = true;
            label6.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(label6, 2);
            label6.Dock = DockStyle.Top;
            label6.IsGrayed = false;
            label6.Location = new Point(135, 6);
            label6.Margin = new Padding(0, 6, 0, 0);
            label6.Name = "label6";
            myNormalTablePanel1.SetRow(label6, 0);
            label6.Size = new Size(234, 17);
            label6.TabIndex = 6;
            label6.Text = "Tage erstellen";
            // 
            // label5
            // 
            label5.Appearance.Font = new Font("Segoe UI", 10F);
            label5.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            label5.Appearance.Options.UseFont = true;
            label5.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(label5, 0);
            label5.Dock = DockStyle.Top;
            label5.IsGrayed = false;
            label5.Location = new Point(0, 6);
            label5.Margin = new Padding(0, 6, 8, 0);
            label5.Name = "label5";
            myNormalTablePanel1.SetRow(label5, 0);
            label5.Size = new Size(65, 17);
            label5.TabIndex = 4;
            label5.Text = "Backup alle";
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 73F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 55F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(BackupDeleteOldBackupsControl);
            myNormalTablePanel1.Controls.Add(label6);
            myNormalTablePanel1.Controls.Add(BackupFrequencyDaysControl);
            myNormalTablePanel1.Controls.Add(label5);
            myNormalTablePanel1.Dock = DockStyle.Fill;
            myNormalTablePanel1.Location = new Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new Size(369, 192);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // BackupConfigurationIntervalContentControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F);
            Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(8F, 20F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "BackupConfigurationIntervalContentControl";
            Size = new Size(369, 192);
            ((System.ComponentModel.ISupportInitialize)BackupFrequencyDaysControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)BackupFrequencyDaysControl).EndInit();
            ((System.ComponentModel.ISupportInitialize)BackupDeleteOldBackupsControl.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit BackupFrequencyDaysControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit BackupDeleteOldBackupsControl;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label6;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label5;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
