namespace NorvoFen.Main.UserManagement.Import;

partial class ActiveDirectoryImportOptionsContentControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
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
        this.connectUsersWithGroupsCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.deactivateNotFoundUsersCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.disconnectUsersFromNonMemberGroupsCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)(this.connectUsersWithGroupsCheckBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.deactivateNotFoundUsersCheckBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.disconnectUsersFromNonMemberGroupsCheckBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // connectUsersWithGroupsCheckBox
        // 
        this.myNormalTablePanel1.SetColumn(this.connectUsersWithGroupsCheckBox, 0);
        this.connectUsersWithGroupsCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.connectUsersWithGroupsCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.connectUsersWithGroupsCheckBox.Location = new System.Drawing.Point(0, 0);
        this.connectUsersWithGroupsCheckBox.Name = "connectUsersWithGroupsCheckBox";
        this.connectUsersWithGroupsCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.connectUsersWithGroupsCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.connectUsersWithGroupsCheckBox.Properties.Appearance.Options.UseFont = true;
        this.connectUsersWithGroupsCheckBox.Properties.Appearance.Options.UseForeColor = true;
        this.connectUsersWithGroupsCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.connectUsersWithGroupsCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.connectUsersWithGroupsCheckBox.Properties.AutoWidth = true;
        this.connectUsersWithGroupsCheckBox.Properties.Caption = "Benutzer mit Gruppen wie in Active Directory verbinden";
        this.myNormalTablePanel1.SetRow(this.connectUsersWithGroupsCheckBox, 0);
        this.connectUsersWithGroupsCheckBox.Size = new System.Drawing.Size(375, 17);
        this.connectUsersWithGroupsCheckBox.TabIndex = 3;
        // 
        // deactivateNotFoundUsersCheckBox
        // 
        this.myNormalTablePanel1.SetColumn(this.deactivateNotFoundUsersCheckBox, 0);
        this.deactivateNotFoundUsersCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.deactivateNotFoundUsersCheckBox.Location = new System.Drawing.Point(0, 24);
        this.deactivateNotFoundUsersCheckBox.Name = "deactivateNotFoundUsersCheckBox";
        this.deactivateNotFoundUsersCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.deactivateNotFoundUsersCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.deactivateNotFoundUsersCheckBox.Properties.Appearance.Options.UseFont = true;
        this.deactivateNotFoundUsersCheckBox.Properties.Appearance.Options.UseForeColor = true;
        this.deactivateNotFoundUsersCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.deactivateNotFoundUsersCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.deactivateNotFoundUsersCheckBox.Properties.AutoWidth = true;
        this.deactivateNotFoundUsersCheckBox.Properties.Caption = "Benutzer deaktivieren, die nicht mehr in Active Directory sind";
        this.myNormalTablePanel1.SetRow(this.deactivateNotFoundUsersCheckBox, 1);
        this.deactivateNotFoundUsersCheckBox.Size = new System.Drawing.Size(375, 17);
        this.deactivateNotFoundUsersCheckBox.TabIndex = 4;
        // 
        // disconnectUsersFromNonMemberGroupsCheckBox
        // 
        this.myNormalTablePanel1.SetColumn(this.disconnectUsersFromNonMemberGroupsCheckBox, 0);
        this.disconnectUsersFromNonMemberGroupsCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
        this.disconnectUsersFromNonMemberGroupsCheckBox.ImeMode = System.Windows.Forms.ImeMode.NoControl;
        this.disconnectUsersFromNonMemberGroupsCheckBox.Location = new System.Drawing.Point(0, 48);
        this.disconnectUsersFromNonMemberGroupsCheckBox.Name = "disconnectUsersFromNonMemberGroupsCheckBox";
        this.disconnectUsersFromNonMemberGroupsCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.disconnectUsersFromNonMemberGroupsCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.disconnectUsersFromNonMemberGroupsCheckBox.Properties.Appearance.Options.UseFont = true;
        this.disconnectUsersFromNonMemberGroupsCheckBox.Properties.Appearance.Options.UseForeColor = true;
        this.disconnectUsersFromNonMemberGroupsCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.disconnectUsersFromNonMemberGroupsCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.disconnectUsersFromNonMemberGroupsCheckBox.Properties.AutoWidth = true;
        this.disconnectUsersFromNonMemberGroupsCheckBox.Properties.Caption = "Benutzer aus nicht mehr verbundenen Gruppen entfernen";
        this.myNormalTablePanel1.SetRow(this.disconnectUsersFromNonMemberGroupsCheckBox, 2);
        this.disconnectUsersFromNonMemberGroupsCheckBox.Size = new System.Drawing.Size(375, 17);
        this.disconnectUsersFromNonMemberGroupsCheckBox.TabIndex = 5;
        // 
        // myNormalTablePanel1
        // 
        this.myNormalTablePanel1.AutoSize = true;
        this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Controls.Add(this.connectUsersWithGroupsCheckBox);
        this.myNormalTablePanel1.Controls.Add(this.disconnectUsersFromNonMemberGroupsCheckBox);
        this.myNormalTablePanel1.Controls.Add(this.deactivateNotFoundUsersCheckBox);
        this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Size = new System.Drawing.Size(416, 82);
        this.myNormalTablePanel1.TabIndex = 0;
        // 
        // ActiveDirectoryImportOptionsContentControl
        // 
        this.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.myNormalTablePanel1);
        this.Name = "ActiveDirectoryImportOptionsContentControl";
        this.Size = new System.Drawing.Size(416, 82);
        ((System.ComponentModel.ISupportInitialize)(this.connectUsersWithGroupsCheckBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.deactivateNotFoundUsersCheckBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.disconnectUsersFromNonMemberGroupsCheckBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.myNormalTablePanel1.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }

    #endregion

    private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit connectUsersWithGroupsCheckBox;
    private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit deactivateNotFoundUsersCheckBox;
    private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit disconnectUsersFromNonMemberGroupsCheckBox;
    private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
}
