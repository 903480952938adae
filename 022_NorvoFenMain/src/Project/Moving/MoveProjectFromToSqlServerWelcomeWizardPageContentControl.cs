/*
 * Lets the user choose whether to move the open project's database to SQL Server or to SQL Server
 * CE. DoInitialize reads the license and must run before FillItemToControls, because
 * FillItemToControls reads the stored _allowSqlServer flag when preselecting a target.
 * FillItemToControls disables the option that matches the project's current database type and
 * checks the other option. The wizard then reads the choice through CanNext, CanNextButtonText,
 * IsToSqlServer and IsToSqlCe.
 */
using System;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Database;
using NorvoFen.RuntimeBusinessLogic.Webbing.ProjectStorage;

namespace NorvoFen.Main.Project.Moving;

public class MoveProjectFromToSqlServerWelcomeWizardPageContentControl : DevExpressXtraUserControlBase
{
    private bool _allowSqlServer;
    private System.ComponentModel.IContainer components;
    private MyLabelControl currentDatabaseTypeLabel;
    private MyCheckEdit moveToSqlServerCheckEdit;
    private MyCheckEdit moveToSqlCeCheckEdit;
    private ProjectDatabaseInformationBase? _sourceDatabaseInformation;
    private MyNormalTablePanel myNormalTablePanel1;

    public MoveProjectFromToSqlServerWelcomeWizardPageContentControl()
    {
        InitializeComponent();
    }

    public void DoInitialize()
    {
        _allowSqlServer = LicenseManager.Instance.HasFeature(FeatureTypes.SQLSERVER);
        if (!_allowSqlServer)
        {
            // The designer puts the CE box at Top 23 and the server box at Top 0, so diff is 23
            // and the CE box moves up into the hidden server box's slot.
            var diff = moveToSqlCeCheckEdit.Top - moveToSqlServerCheckEdit.Top;
            moveToSqlCeCheckEdit.Top -= diff;
            moveToSqlServerCheckEdit.Visible = false;
        }

        currentDatabaseTypeLabel.MyForeColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.GrayedTextColor;
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();
        _sourceDatabaseInformation = MainHost.Instance.Project.DatabaseInformation;

        string currentDatabaseTypeText;
        // A null DatabaseInformation, or any type other than the two cases below, falls to default
        // and throws.
        switch (_sourceDatabaseInformation?.DatabaseType)
        {
            case WebDatabaseType.MSSQLSERVER:
                currentDatabaseTypeText = Resources.MoveProjectFromToSqlServerWizardForm_FillItemToControls_Microsoft_SQL_Server;
                moveToSqlServerCheckEdit.Enabled = false;
                moveToSqlCeCheckEdit.Checked = true;
                break;

            case WebDatabaseType.MSSQLSERVERCE:
                currentDatabaseTypeText = "Microsoft SQL Server CE";
                moveToSqlCeCheckEdit.Enabled = false;
                // Without the SQL Server license, neither option is checked here.
                if (_allowSqlServer)
                {
                    moveToSqlServerCheckEdit.Checked = true;
                }

                break;

            default:
                throw new ArgumentOutOfRangeException();
        }

        // Only the first call finds the {DBType} placeholder, and later calls leave the text
        // unchanged.
        currentDatabaseTypeLabel.Text = currentDatabaseTypeLabel.Text.Replace("{DBType}", currentDatabaseTypeText);
    }

    public bool CanNext()
    {
        // The option for the current database is disabled, so a box that is checked but disabled
        // does not count as a target.
        return moveToSqlServerCheckEdit.Enabled && moveToSqlServerCheckEdit.Checked ||
               moveToSqlCeCheckEdit.Enabled && moveToSqlCeCheckEdit.Checked;
    }

    public bool CanNextButtonText()
    {
        return moveToSqlCeCheckEdit.Enabled && moveToSqlCeCheckEdit.Checked;
    }

    public bool IsToSqlServer()
    {
        // Reads Checked without looking at Enabled, unlike CanNext.
        return moveToSqlServerCheckEdit.Checked;
    }

    public bool IsToSqlCe()
    {
        return moveToSqlCeCheckEdit.Checked;
    }

    /// <summary>
    /// Both boxes share RadioGroupIndex 1, so they act as a radio pair, and a change to either one
    /// runs the same UI refresh.
    /// </summary>
    private void moveToSqlServerCheckEdit_CheckedChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    private void moveToSqlCeCheckEdit_CheckedChanged(object sender, EventArgs e)
    {
        PerformUpdateUI(null);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null) components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.currentDatabaseTypeLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.moveToSqlServerCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.moveToSqlCeCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)(this.moveToSqlServerCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.moveToSqlCeCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        // 
        // currentDatabaseTypeLabel
        // 
        this.currentDatabaseTypeLabel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
        this.currentDatabaseTypeLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.currentDatabaseTypeLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.currentDatabaseTypeLabel.Appearance.Options.UseFont = true;
        this.currentDatabaseTypeLabel.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.currentDatabaseTypeLabel, 0);
        this.currentDatabaseTypeLabel.IsGrayed = true;
        this.currentDatabaseTypeLabel.Location = new System.Drawing.Point(0, 130);
        this.currentDatabaseTypeLabel.Margin = new System.Windows.Forms.Padding(0);
        this.currentDatabaseTypeLabel.Name = "currentDatabaseTypeLabel";
        this.myNormalTablePanel1.SetRow(this.currentDatabaseTypeLabel, 3);
        this.currentDatabaseTypeLabel.Size = new System.Drawing.Size(180, 17);
        this.currentDatabaseTypeLabel.TabIndex = 4;
        this.currentDatabaseTypeLabel.Text = "Datenbank ist zurzeit {DBType}.";
        // 
        // moveToSqlServerCheckEdit
        // 
        this.myNormalTablePanel1.SetColumn(this.moveToSqlServerCheckEdit, 0);
        this.moveToSqlServerCheckEdit.Location = new System.Drawing.Point(0, 0);
        this.moveToSqlServerCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
        this.moveToSqlServerCheckEdit.Name = "moveToSqlServerCheckEdit";
        this.moveToSqlServerCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.moveToSqlServerCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.moveToSqlServerCheckEdit.Properties.Appearance.Options.UseFont = true;
        this.moveToSqlServerCheckEdit.Properties.Appearance.Options.UseForeColor = true;
        this.moveToSqlServerCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.moveToSqlServerCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.moveToSqlServerCheckEdit.Properties.AutoWidth = true;
        this.moveToSqlServerCheckEdit.Properties.Caption = "In Microsoft-SQL-Server-Datenbank verschieben";
        this.moveToSqlServerCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
        this.moveToSqlServerCheckEdit.Properties.RadioGroupIndex = 1;
        this.myNormalTablePanel1.SetRow(this.moveToSqlServerCheckEdit, 0);
        this.moveToSqlServerCheckEdit.Size = new System.Drawing.Size(304, 17);
        this.moveToSqlServerCheckEdit.TabIndex = 0;
        this.moveToSqlServerCheckEdit.TabStop = false;
        this.moveToSqlServerCheckEdit.CheckedChanged += this.moveToSqlServerCheckEdit_CheckedChanged;
        // 
        // moveToSqlCeCheckEdit
        // 
        this.myNormalTablePanel1.SetColumn(this.moveToSqlCeCheckEdit, 0);
        this.moveToSqlCeCheckEdit.Location = new System.Drawing.Point(0, 23);
        this.moveToSqlCeCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
        this.moveToSqlCeCheckEdit.Name = "moveToSqlCeCheckEdit";
        this.moveToSqlCeCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.moveToSqlCeCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.moveToSqlCeCheckEdit.Properties.Appearance.Options.UseFont = true;
        this.moveToSqlCeCheckEdit.Properties.Appearance.Options.UseForeColor = true;
        this.moveToSqlCeCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.moveToSqlCeCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.moveToSqlCeCheckEdit.Properties.AutoWidth = true;
        this.moveToSqlCeCheckEdit.Properties.Caption = "In Microsoft-SQL-Server-CE-Datenbank verschieben";
        this.moveToSqlCeCheckEdit.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Default;
        this.moveToSqlCeCheckEdit.Properties.RadioGroupIndex = 1;
        this.myNormalTablePanel1.SetRow(this.moveToSqlCeCheckEdit, 1);
        this.moveToSqlCeCheckEdit.Size = new System.Drawing.Size(324, 17);
        this.moveToSqlCeCheckEdit.TabIndex = 1;
        this.moveToSqlCeCheckEdit.TabStop = false;
        this.moveToSqlCeCheckEdit.CheckedChanged += this.moveToSqlCeCheckEdit_CheckedChanged;
        // 
        // myNormalTablePanel1
        // 
        this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Controls.Add(this.currentDatabaseTypeLabel);
        this.myNormalTablePanel1.Controls.Add(this.moveToSqlServerCheckEdit);
        this.myNormalTablePanel1.Controls.Add(this.moveToSqlCeCheckEdit);
        this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
        this.myNormalTablePanel1.Size = new System.Drawing.Size(339, 147);
        this.myNormalTablePanel1.TabIndex = 0;
        // 
        // MoveProjectFromToSqlServerWelcomeWizardPageContentControl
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
        this.Name = "MoveProjectFromToSqlServerWelcomeWizardPageContentControl";
        this.Size = new System.Drawing.Size(339, 147);
        ((System.ComponentModel.ISupportInitialize)(this.moveToSqlServerCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.moveToSqlCeCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.myNormalTablePanel1.PerformLayout();
        this.ResumeLayout(false);

    }
}
