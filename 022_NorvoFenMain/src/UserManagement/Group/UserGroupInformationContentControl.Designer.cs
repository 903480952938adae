namespace NorvoFen.Main.UserManagement.Group
{
    partial class UserGroupInformationContentControl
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
            adGuidLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            label5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            idLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            label9 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // adGuidLabel
            // 
            adGuidLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            adGuidLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            adGuidLabel.Appearance.Options.UseFont = true;
            adGuidLabel.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(adGuidLabel, 1);
            adGuidLabel.IsGrayed = false;
            adGuidLabel.Location = new System.Drawing.Point(63, 23);
            adGuidLabel.Margin = new System.Windows.Forms.Padding(0, 3, 8, 0);
            adGuidLabel.Name = "adGuidLabel";
            myNormalTablePanel1.SetRow(adGuidLabel, 1);
            adGuidLabel.Size = new System.Drawing.Size(103, 17);
            adGuidLabel.TabIndex = 2;
            adGuidLabel.Text = "<PLACEHOLDER>";
            // 
            // label5
            // 
            label5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label5.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label5.Appearance.Options.UseFont = true;
            label5.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(label5, 0);
            label5.IsGrayed = false;
            label5.Location = new System.Drawing.Point(0, 0);
            label5.Margin = new System.Windows.Forms.Padding(0, 0, 8, 3);
            label5.Name = "label5";
            myNormalTablePanel1.SetRow(label5, 0);
            label5.Size = new System.Drawing.Size(15, 17);
            label5.TabIndex = 3;
            label5.Text = "ID:";
            // 
            // idLabel
            // 
            idLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            idLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            idLabel.Appearance.Options.UseFont = true;
            idLabel.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(idLabel, 1);
            idLabel.IsGrayed = false;
            idLabel.Location = new System.Drawing.Point(63, 0);
            idLabel.Margin = new System.Windows.Forms.Padding(0, 0, 8, 3);
            idLabel.Name = "idLabel";
            myNormalTablePanel1.SetRow(idLabel, 0);
            idLabel.Size = new System.Drawing.Size(103, 17);
            idLabel.TabIndex = 4;
            idLabel.Text = "<PLACEHOLDER>";
            // 
            // label9
            // 
            label9.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            label9.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label9.Appearance.Options.UseFont = true;
            label9.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(label9, 0);
            label9.IsGrayed = false;
            label9.Location = new System.Drawing.Point(0, 23);
            label9.Margin = new System.Windows.Forms.Padding(0, 3, 8, 0);
            label9.Name = "label9";
            myNormalTablePanel1.SetRow(label9, 1);
            label9.Size = new System.Drawing.Size(55, 17);
            label9.TabIndex = 5;
            label9.Text = "AD-GUID:";
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(label5);
            myNormalTablePanel1.Controls.Add(adGuidLabel);
            myNormalTablePanel1.Controls.Add(label9);
            myNormalTablePanel1.Controls.Add(idLabel);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(248, 78);
            myNormalTablePanel1.TabIndex = 0;
            // 
            // UserGroupInformationContentControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "UserGroupInformationContentControl";
            Size = new System.Drawing.Size(248, 78);
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl adGuidLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label5;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl idLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label9;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
