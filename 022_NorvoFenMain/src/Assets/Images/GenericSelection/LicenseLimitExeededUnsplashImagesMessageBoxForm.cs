/*
 * Modal information dialog saying that Unsplash images need the Business version, with an upgrade
 * button and a not-now button. Upgrade is the accept button with result OK. The close button is
 * the cancel button, so Esc dismisses the dialog with Cancel.
 */
namespace NorvoFen.Main.Assets.Images.GenericSelection;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.LicensingV17;

public class LicenseLimitExeededUnsplashImagesMessageBoxForm : DevExpressXtraFormBase
{
    #region Properties

    #endregion

    #region Constructors and Destructor

    public LicenseLimitExeededUnsplashImagesMessageBoxForm()
    {
        this.InitializeComponent();

        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }
    }

    #endregion

    #region Events and Event Handling

    private void buttonUpgrade_Click(object sender, EventArgs e)
    {
        // A null current version counts as not trial.
        bool versionIs17Trial = NorvoFen.LicensingV17.LicenseManager.Instance.CurrentVersion?.VersionType == VersionTypes.TrialVersion;

        // Trial licences get the buy-from-freeware command and every other licence the upgrade
        // command; the dialog closes after the command is issued.
        string url = versionIs17Trial ? "buyfromfreewareversion" : "UpgradeLicense";
        AppHost.MainHost.Instance.ExecuteOnlineCommand(url, null);

        this.Close();
    }

    #endregion

    #region Methods

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion

    /// <summary>
    /// The footer table's first column stretches, so the two buttons in the fixed 208- and
    /// 103-pixel columns sit at the right edge.
    /// </summary>
    private void InitializeComponent()
    {
        this.formBottomPanel1 = new FormBottomPanel();
        this.buttonUpgrade = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        this.buttonClose = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        this.myLargeLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl();
        this.formTopHorizontalLine = new FormTopHorizontalLine();
        this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
        ((Control)this.formBottomPanel1).SuspendLayout();
        ((ISupportInitialize)this.tablePanel1).BeginInit();
        ((DevExpress.Utils.Layout.XtraLayoutPanelBase)this.tablePanel1).SuspendLayout();
        base.SuspendLayout();
        // 
        // formBottomPanel1
        // 
        ((Control)this.formBottomPanel1).Controls.Add((Control)this.tablePanel1);
        ((Control)this.formBottomPanel1).Dock = DockStyle.Bottom;
        ((Control)this.formBottomPanel1).Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
        ((Control)this.formBottomPanel1).Location = new Point(0, 123);
        ((Control)this.formBottomPanel1).Name = "formBottomPanel1";
        ((Control)this.formBottomPanel1).Size = new Size(454, 44);
        ((Control)this.formBottomPanel1).TabIndex = 0;
        // 
        // buttonUpgrade
        // 
        ((DevExpress.XtraEditors.BaseStyleControl)this.buttonUpgrade).Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        ((DevExpress.XtraEditors.BaseStyleControl)this.buttonUpgrade).Appearance.Options.UseFont = true;
        ((DevExpress.XtraEditors.BaseButton)this.buttonUpgrade).AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        ((DevExpress.XtraEditors.BaseButton)this.buttonUpgrade).AppearanceDisabled.Options.UseForeColor = true;
        ((DevExpress.Utils.Layout.TablePanel)this.tablePanel1).SetColumn((Control)this.buttonUpgrade, 1);
        ((DevExpress.XtraEditors.BaseButton)this.buttonUpgrade).DialogResult = DialogResult.OK;
        ((Control)this.buttonUpgrade).Dock = DockStyle.Fill;
        ((DevExpress.XtraEditors.SimpleButton)this.buttonUpgrade).ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonUpgrade.InternalCaptionOffset = new Point(0, 0);
        this.buttonUpgrade.InternalImageOffset = new Point(0, 0);
        ((Control)this.buttonUpgrade).Location = new Point(113, 0);
        ((Control)this.buttonUpgrade).Margin = new Padding(0, 0, 5, 0);
        ((Control)this.buttonUpgrade).Name = "buttonUpgrade";
        ((DevExpress.Utils.Layout.TablePanel)this.tablePanel1).SetRow((Control)this.buttonUpgrade, 0);
        ((Control)this.buttonUpgrade).Size = new Size(203, 26);
        ((Control)this.buttonUpgrade).TabIndex = 0;
        ((Control)this.buttonUpgrade).Text = "MEINE LIZENZ JETZT UPGRADEN";
        this.buttonUpgrade.WantDrawFocusRectangle = true;
        ((Control)this.buttonUpgrade).Click += this.buttonUpgrade_Click;
        // 
        // buttonClose
        // 
        ((DevExpress.XtraEditors.BaseStyleControl)this.buttonClose).Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
        ((DevExpress.XtraEditors.BaseStyleControl)this.buttonClose).Appearance.Options.UseFont = true;
        ((DevExpress.XtraEditors.BaseButton)this.buttonClose).AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
        ((DevExpress.XtraEditors.BaseButton)this.buttonClose).AppearanceDisabled.Options.UseForeColor = true;
        ((DevExpress.Utils.Layout.TablePanel)this.tablePanel1).SetColumn((Control)this.buttonClose, 2);
        ((DevExpress.XtraEditors.BaseButton)this.buttonClose).DialogResult = DialogResult.Cancel;
        ((Control)this.buttonClose).Dock = DockStyle.Fill;
        ((DevExpress.XtraEditors.SimpleButton)this.buttonClose).ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonClose.InternalCaptionOffset = new Point(0, 0);
        this.buttonClose.InternalImageOffset = new Point(0, 0);
        ((Control)this.buttonClose).Location = new Point(321, 0);
        ((Control)this.buttonClose).Margin = new Padding(0);
        ((Control)this.buttonClose).Name = "buttonClose";
        ((DevExpress.Utils.Layout.TablePanel)this.tablePanel1).SetRow((Control)this.buttonClose, 0);
        ((Control)this.buttonClose).Size = new Size(103, 26);
        ((Control)this.buttonClose).TabIndex = 1;
        ((Control)this.buttonClose).Text = "JETZT NICHT";
        this.buttonClose.WantDrawFocusRectangle = true;
        // 
        // myLargeLabelControl2
        // 
        ((DevExpress.Utils.AppearanceObject)((DevExpress.XtraEditors.LabelControl)this.myLargeLabelControl2).Appearance).Font = new Font("Segoe UI", 15F, FontStyle.Regular, GraphicsUnit.Point);
        ((DevExpress.Utils.AppearanceObject)((DevExpress.XtraEditors.LabelControl)this.myLargeLabelControl2).Appearance).ForeColor = Color.FromArgb(54, 59, 67);
        ((DevExpress.Utils.AppearanceOptions)((DevExpress.XtraEditors.LabelControl)this.myLargeLabelControl2).Appearance.Options).UseFont = true;
        ((DevExpress.Utils.AppearanceOptions)((DevExpress.XtraEditors.LabelControl)this.myLargeLabelControl2).Appearance.Options).UseForeColor = true;
        ((DevExpress.Utils.AppearanceOptions)((DevExpress.XtraEditors.LabelControl)this.myLargeLabelControl2).Appearance.Options).UseTextOptions = true;
        ((DevExpress.Utils.AppearanceObject)((DevExpress.XtraEditors.LabelControl)this.myLargeLabelControl2).Appearance).TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        ((DevExpress.Utils.AppearanceObject)((DevExpress.XtraEditors.LabelControl)this.myLargeLabelControl2).Appearance).TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        ((DevExpress.XtraEditors.LabelControl)this.myLargeLabelControl2).AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        ((Control)this.myLargeLabelControl2).Dock = DockStyle.Fill;
        this.myLargeLabelControl2.IsGrayed = false;
        ((Control)this.myLargeLabelControl2).Location = new Point(0, 1);
        ((Control)this.myLargeLabelControl2).Name = "myLargeLabelControl2";
        ((Control)this.myLargeLabelControl2).Size = new Size(454, 122);
        ((Control)this.myLargeLabelControl2).TabIndex = 0;
        ((Control)this.myLargeLabelControl2).Text = "Diese Unsplash-Bilder können Sie \r\nab der Business-Version nutzen";
        // 
        // formTopHorizontalLine
        // 
        ((Control)this.formTopHorizontalLine).Dock = DockStyle.Top;
        ((Control)this.formTopHorizontalLine).Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
        ((Control)this.formTopHorizontalLine).Location = new Point(0, 0);
        ((Control)this.formTopHorizontalLine).Name = "formTopHorizontalLine";
        ((Control)this.formTopHorizontalLine).Size = new Size(454, 1);
        ((Control)this.formTopHorizontalLine).TabIndex = 3;
        // 
        // tablePanel1
        // 
        ((DevExpress.XtraEditors.XtraScrollableControl)this.tablePanel1).Appearance.BackColor = Color.Transparent;
        ((DevExpress.XtraEditors.XtraScrollableControl)this.tablePanel1).Appearance.Options.UseBackColor = true;
        ((Control)this.tablePanel1).AutoSize = false;
        ((DevExpress.Utils.Base.XtraCollection<DevExpress.Utils.Layout.TablePanelColumn>)((DevExpress.Utils.Layout.TablePanel)this.tablePanel1).Columns).AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 208F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 103F),
        });
        ((Control)this.tablePanel1).Controls.Add((Control)this.buttonClose);
        ((Control)this.tablePanel1).Controls.Add((Control)this.buttonUpgrade);
        ((Control)this.tablePanel1).Dock = DockStyle.Fill;
        ((Control)this.tablePanel1).Location = new Point(15, 9);
        ((Control)this.tablePanel1).Name = "tablePanel1";
        ((DevExpress.Utils.Base.XtraCollection<DevExpress.Utils.Layout.TablePanelRow>)((DevExpress.Utils.Layout.TablePanel)this.tablePanel1).Rows).AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
        });
        ((Control)this.tablePanel1).Size = new Size(424, 26);
        ((Control)this.tablePanel1).TabIndex = 0;
        // 
        // LicenseLimitExeededUnsplashImagesMessageBoxForm
        // 
        this.AcceptButton = this.buttonUpgrade;
        this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
        this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new SizeF(7F, 17F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.buttonClose;
        this.ClientSize = new Size(454, 167);
        this.Controls.Add((Control)this.myLargeLabelControl2);
        this.Controls.Add((Control)this.formBottomPanel1);
        this.Controls.Add((Control)this.formTopHorizontalLine);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "LicenseLimitExeededUnsplashImagesMessageBoxForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "Information";
        ((Control)this.formBottomPanel1).ResumeLayout(false);
        ((Control)this.formBottomPanel1).PerformLayout();
        ((ISupportInitialize)this.tablePanel1).EndInit();
        ((DevExpress.Utils.Layout.XtraLayoutPanelBase)this.tablePanel1).ResumeLayout(false);
        base.ResumeLayout(false);
    }

    private IContainer components;
    private FormBottomPanel formBottomPanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonClose;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl myLargeLabelControl2;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonUpgrade;
    private FormTopHorizontalLine formTopHorizontalLine;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
}
