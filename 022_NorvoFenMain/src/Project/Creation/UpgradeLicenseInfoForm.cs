/*
 * Dialog that shows a fixed message built from a template. The label's designer text is kept as
 * that template, and its {Type} and {License} placeholders are refilled from the enum descriptions
 * whenever Mode or License is set. The upgrade button runs an online command, choosing a different
 * key for trial versions, and then closes the form. The close button only carries
 * DialogResult.Cancel.
 */
using System;
using DevExpress.Utils;
using NorvoFen.LicensingV17;
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;

namespace NorvoFen.Main.Project.Creation;

public class UpgradeLicenseInfoForm : DevExpressXtraFormBase
{
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonClose;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonUpgrade;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl myLargeLabelControl2;
    private LicenseNotifyHelper.InfoMode _mode;
    /// <summary>
    /// Set only at construction outside design mode; stays null in design mode.
    /// </summary>
    private readonly string _initialString;
    private MinimumLayoutLicense _license;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
    private System.ComponentModel.IContainer components;

    public UpgradeLicenseInfoForm()
    {
        InitializeComponent();

        if (!DesignModeHelper.IsDesignMode)
        {
            // Captured before Mode and License are assigned, because each setter overwrites the
            // label text with the filled-in result.
            _initialString = myLargeLabelControl2.Text;
            Mode = LicenseNotifyHelper.InfoMode.Design;
            License = MinimumLayoutLicense.Professional;
        }
    }

    public LicenseNotifyHelper.InfoMode Mode
    {
        get { return _mode; }
        set
        {
            _mode = value;
            buildText();
        }
    }

    public MinimumLayoutLicense License
    {
        get
        {
            return _license;
        }
        set
        {
            _license = value;
            buildText();
        }
    }

    private void buildText()
    {
        // The ?? only covers a null template, which gives an empty label. Both replacements always
        // start from the untouched template, so repeated setter calls never lose the placeholders.
        myLargeLabelControl2.Text = _initialString?.Replace("{Type}", _mode.GetEnumDescription(true))
                                                 .Replace("{License}", _license.GetEnumDescription(true)) ?? string.Empty;
    }

    private void buttonUpgrade_Click(object sender, EventArgs e)
    {
        // A null CurrentVersion counts as not trial and leads to the "UpgradeLicense" key.
        bool lTrial = LicenseManager.Instance.CurrentVersion?.VersionType == VersionTypes.Trial;

        var key = lTrial ? "buyfromfreewareversion" : "UpgradeLicense";

        MainHost.Instance.ExecuteOnlineCommand(key);

        Close();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The footer table has a relative filler column followed by fixed 208 and 93 pixel columns for
    /// the upgrade and close buttons. The filler takes any extra width, which keeps both buttons at
    /// the right edge.
    /// </summary>
    private void InitializeComponent()
    {
        this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
        this.buttonUpgrade = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        this.buttonClose = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        this.myLargeLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl();
        this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
        this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
        this.formBottomPanel1.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
        this.tablePanel1.SuspendLayout();
        this.SuspendLayout();
        //
        // formBottomPanel1
        //
        this.formBottomPanel1.Controls.Add(this.tablePanel1);
        this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.formBottomPanel1.Location = new System.Drawing.Point(0, 123);
        this.formBottomPanel1.Name = "formBottomPanel1";
        this.formBottomPanel1.Size = new System.Drawing.Size(454, 44);
        this.formBottomPanel1.TabIndex = 1;
        //
        // buttonUpgrade
        //
        this.buttonUpgrade.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.buttonUpgrade.Appearance.Options.UseFont = true;
        this.buttonUpgrade.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.buttonUpgrade.AppearanceDisabled.Options.UseForeColor = true;
        this.tablePanel1.SetColumn(this.buttonUpgrade, 1);
        this.buttonUpgrade.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.buttonUpgrade.Dock = System.Windows.Forms.DockStyle.Fill;
        this.buttonUpgrade.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonUpgrade.InternalCaptionOffset = new System.Drawing.Point(0, 0);
        this.buttonUpgrade.InternalImageOffset = new System.Drawing.Point(0, 0);
        this.buttonUpgrade.Location = new System.Drawing.Point(123, 0);
        this.buttonUpgrade.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
        this.buttonUpgrade.Name = "buttonUpgrade";
        this.tablePanel1.SetRow(this.buttonUpgrade, 0);
        this.buttonUpgrade.Size = new System.Drawing.Size(203, 26);
        this.buttonUpgrade.TabIndex = 0;
        this.buttonUpgrade.Text = "MEINE LIZENZ JETZT UPGRADEN";
        this.buttonUpgrade.WantDrawFocusRectangle = true;
        this.buttonUpgrade.Click += new System.EventHandler(this.buttonUpgrade_Click);
        //
        // buttonClose
        //
        this.buttonClose.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        this.buttonClose.Appearance.Options.UseFont = true;
        this.buttonClose.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        this.buttonClose.AppearanceDisabled.Options.UseForeColor = true;
        this.tablePanel1.SetColumn(this.buttonClose, 2);
        this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonClose.Dock = System.Windows.Forms.DockStyle.Fill;
        this.buttonClose.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonClose.InternalCaptionOffset = new System.Drawing.Point(0, 0);
        this.buttonClose.InternalImageOffset = new System.Drawing.Point(0, 0);
        this.buttonClose.Location = new System.Drawing.Point(331, 0);
        this.buttonClose.Margin = new System.Windows.Forms.Padding(0);
        this.buttonClose.Name = "buttonClose";
        this.tablePanel1.SetRow(this.buttonClose, 0);
        this.buttonClose.Size = new System.Drawing.Size(93, 26);
        this.buttonClose.TabIndex = 1;
        this.buttonClose.Text = "JETZT NICHT";
        this.buttonClose.WantDrawFocusRectangle = true;
        //
        // myLargeLabelControl2
        //
        this.myLargeLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.myLargeLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        this.myLargeLabelControl2.Appearance.Options.UseFont = true;
        this.myLargeLabelControl2.Appearance.Options.UseForeColor = true;
        this.myLargeLabelControl2.Appearance.Options.UseTextOptions = true;
        this.myLargeLabelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
        this.myLargeLabelControl2.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        this.myLargeLabelControl2.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
        this.myLargeLabelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
        this.myLargeLabelControl2.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myLargeLabelControl2.IsGrayed = false;
        this.myLargeLabelControl2.Location = new System.Drawing.Point(0, 1);
        this.myLargeLabelControl2.Margin = new System.Windows.Forms.Padding(0);
        this.myLargeLabelControl2.Name = "myLargeLabelControl2";
        this.myLargeLabelControl2.Padding = new System.Windows.Forms.Padding(24);
        this.myLargeLabelControl2.Size = new System.Drawing.Size(454, 122);
        this.myLargeLabelControl2.TabIndex = 0;
        this.myLargeLabelControl2.Text = "Dieses {Type} ist in der {License}-Version von NorvoFen enthalten";
        //
        // formTopHorizontalLine
        //
        this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
        this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
        this.formTopHorizontalLine.Name = "formTopHorizontalLine";
        this.formTopHorizontalLine.Size = new System.Drawing.Size(454, 1);
        this.formTopHorizontalLine.TabIndex = 3;
        //
        // tablePanel1
        //
        this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.tablePanel1.Appearance.Options.UseBackColor = true;
        this.tablePanel1.AutoSize = false;
        this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 208F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F)});
        this.tablePanel1.Controls.Add(this.buttonUpgrade);
        this.tablePanel1.Controls.Add(this.buttonClose);
        this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.tablePanel1.Location = new System.Drawing.Point(15, 9);
        this.tablePanel1.Name = "tablePanel1";
        this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.tablePanel1.Size = new System.Drawing.Size(424, 26);
        this.tablePanel1.TabIndex = 0;
        //
        // UpgradeLicenseInfoForm
        //
        this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(454, 167);
        this.Controls.Add(this.myLargeLabelControl2);
        this.Controls.Add(this.formBottomPanel1);
        this.Controls.Add(this.formTopHorizontalLine);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "UpgradeLicenseInfoForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Information";
        this.formBottomPanel1.ResumeLayout(false);
        this.formBottomPanel1.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
        this.tablePanel1.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
