/*
 * A wizard page lets the user choose to check links within their own website, links to other
 * websites, or both. Both check boxes start checked. Saved choices are restored into them and
 * written back through PersistanceHelper. Every check change and the reset button trigger a UI
 * update. That update shows the reset button only when a box is cleared, and when no internet
 * connection is detected it clears and disables the external option and reveals labelInfo.
 * FillInfos hands the final choices to the scan settings.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
#region Using

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.WebAccess;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

#endregion

namespace NorvoFen.Main.Tools.HyperLinkChecking
{
  public class CheckHyperlinksWelcomeWizardContentControl : DevExpressXtraUserControlBase
  {
    #region Contructor
    public CheckHyperlinksWelcomeWizardContentControl()
    {
      InitializeComponent();
    }
    #endregion
    #region Methods
    public void Init()
    {
    }
    /// <summary>
    /// Next is allowed only while at least one kind of link is selected; with both boxes cleared
    /// this returns false.
    /// </summary>
    public bool CanNext()
    {
      return internalHyperlinksCheckBox.Checked || externalHyperlinksCheckBox.Checked;
    }
    public override void DoUpdateUI(UpdateUIInformation information)
    {
      if (information.CanDoUpdateUI(UuiController))
      {
        base.DoUpdateUI(information);
        // Visible unless both boxes are checked, that is, whenever the choice differs from the
        // state CmdDefaults_Click restores.
        CmdDefaults.Visible = !internalHyperlinksCheckBox.Checked || !externalHyperlinksCheckBox.Checked;

        // This branch only turns the external option off and locks it; nothing in this control
        // re-enables it or hides the label again.
        if (!InternetConnectionChecker.IsConnectedToInternet(false))
        {
          externalHyperlinksCheckBox.Checked = false;
          externalHyperlinksCheckBox.Enabled = false;
          labelInfo.Visible = true;
        }
      }
    }
    public override void FillItemToControls()
    {
      base.FillItemToControls();

      // The current check state is the fallback, so on a first run with nothing saved the designer
      // default of true is kept.
      internalHyperlinksCheckBox.Checked = ConvertHelper.ToBoolean(
        PersistanceHelper.RestoreValue(internalHyperlinksCheckBox.Name,
        internalHyperlinksCheckBox.Checked));
      externalHyperlinksCheckBox.Checked = ConvertHelper.ToBoolean(
        PersistanceHelper.RestoreValue(externalHyperlinksCheckBox.Name,
        externalHyperlinksCheckBox.Checked));
    }
    public override void FillControlsToItem()
    {
      base.FillControlsToItem();

      // Saved under the same Name keys that FillItemToControls reads back.
      PersistanceHelper.SaveValue(internalHyperlinksCheckBox.Name,
        internalHyperlinksCheckBox.Checked);
      PersistanceHelper.SaveValue(externalHyperlinksCheckBox.Name,
        externalHyperlinksCheckBox.Checked);
    }
    /// <summary>
    /// Reads the boxes as they are now, so an external option cleared for lack of a connection is
    /// passed on as false.
    /// </summary>
    internal void FillInfos(CheckHyperlinksSkinnedWizardForm.ScanInfo infos)
    {
      infos.CheckInternalHyperLinks = internalHyperlinksCheckBox.Checked;
      infos.CheckExternalHyperLinks = externalHyperlinksCheckBox.Checked;
    }
    #endregion

    #region Event Handlers
    private void internalHyperlinksCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      PerformUpdateUI(null);
    }

    private void externalHyperlinksCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      PerformUpdateUI(null);
    }

    /// <summary>
    /// The explicit update covers the case where both boxes were already checked, since no
    /// CheckedChanged is raised then.
    /// </summary>
    private void CmdDefaults_Click(object sender, EventArgs e)
    {
      internalHyperlinksCheckBox.Checked = true;
      externalHyperlinksCheckBox.Checked = true;
      PerformUpdateUI(null);
    }
    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.labelInfo = new MyLabelControl();
      this.CmdDefaults = new MySimpleButton();
      this.internalHyperlinksCheckBox = new MyCheckEdit();
      this.externalHyperlinksCheckBox = new MyCheckEdit();
      this.myNormalTablePanel1 = new MyNormalTablePanel();
      ((System.ComponentModel.ISupportInitialize)(this.internalHyperlinksCheckBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.externalHyperlinksCheckBox.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
      this.myNormalTablePanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // labelInfo
      // 
      this.labelInfo.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.labelInfo.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.labelInfo.Appearance.Options.UseFont = true;
      this.labelInfo.Appearance.Options.UseForeColor = true;
      this.myNormalTablePanel1.SetColumn(this.labelInfo, 0);
      this.myNormalTablePanel1.SetColumnSpan(this.labelInfo, 2);
      this.labelInfo.Enabled = false;
      this.labelInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
      this.labelInfo.IsGrayed = true;
      this.labelInfo.Location = new System.Drawing.Point(18, 43);
      this.labelInfo.Margin = new System.Windows.Forms.Padding(18, 0, 0, 7);
      this.labelInfo.Name = "labelInfo";
      this.myNormalTablePanel1.SetRow(this.labelInfo, 2);
      this.labelInfo.Size = new System.Drawing.Size(212, 17);
      this.labelInfo.TabIndex = 18;
      this.labelInfo.Text = "(Keine Verbindung mit dem Internet)";
      this.labelInfo.Visible = false;
      // 
      // CmdDefaults
      // 
      this.CmdDefaults.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
      this.CmdDefaults.Appearance.Options.UseFont = true;
      this.CmdDefaults.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.CmdDefaults.AppearanceDisabled.Options.UseForeColor = true;
      this.myNormalTablePanel1.SetColumn(this.CmdDefaults, 0);
      this.CmdDefaults.Dock = System.Windows.Forms.DockStyle.Fill;
      this.CmdDefaults.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
      this.CmdDefaults.InternalCaptionOffset = new System.Drawing.Point(0, 0);
      this.CmdDefaults.InternalImageOffset = new System.Drawing.Point(0, 0);
      this.CmdDefaults.Location = new System.Drawing.Point(0, 67);
      this.CmdDefaults.Margin = new System.Windows.Forms.Padding(0);
      this.CmdDefaults.MinimumSize = new System.Drawing.Size(93, 26);
      this.CmdDefaults.Name = "CmdDefaults";
      this.myNormalTablePanel1.SetRow(this.CmdDefaults, 4);
      this.CmdDefaults.Size = new System.Drawing.Size(93, 26);
      this.CmdDefaults.TabIndex = 17;
      this.CmdDefaults.Text = "STANDARD";
      this.CmdDefaults.WantDrawFocusRectangle = true;
      this.CmdDefaults.Click += new System.EventHandler(this.CmdDefaults_Click);
      // 
      // internalHyperlinksCheckBox
      // 
      this.myNormalTablePanel1.SetColumn(this.internalHyperlinksCheckBox, 0);
      this.myNormalTablePanel1.SetColumnSpan(this.internalHyperlinksCheckBox, 2);
      this.internalHyperlinksCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
      this.internalHyperlinksCheckBox.EditValue = true;
      this.internalHyperlinksCheckBox.Location = new System.Drawing.Point(0, 0);
      this.internalHyperlinksCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
      this.internalHyperlinksCheckBox.Name = "internalHyperlinksCheckBox";
      this.internalHyperlinksCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.internalHyperlinksCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.internalHyperlinksCheckBox.Properties.Appearance.Options.UseFont = true;
      this.internalHyperlinksCheckBox.Properties.Appearance.Options.UseForeColor = true;
      this.internalHyperlinksCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.internalHyperlinksCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.internalHyperlinksCheckBox.Properties.AutoWidth = true;
      this.internalHyperlinksCheckBox.Properties.Caption = "Links auf meiner Website prüfen";
      this.myNormalTablePanel1.SetRow(this.internalHyperlinksCheckBox, 0);
      this.internalHyperlinksCheckBox.Size = new System.Drawing.Size(230, 17);
      this.internalHyperlinksCheckBox.TabIndex = 15;
      this.internalHyperlinksCheckBox.CheckedChanged += new System.EventHandler(this.internalHyperlinksCheckBox_CheckedChanged);
      // 
      // externalHyperlinksCheckBox
      // 
      this.myNormalTablePanel1.SetColumn(this.externalHyperlinksCheckBox, 0);
      this.myNormalTablePanel1.SetColumnSpan(this.externalHyperlinksCheckBox, 2);
      this.externalHyperlinksCheckBox.Dock = System.Windows.Forms.DockStyle.Top;
      this.externalHyperlinksCheckBox.EditValue = true;
      this.externalHyperlinksCheckBox.Location = new System.Drawing.Point(0, 23);
      this.externalHyperlinksCheckBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
      this.externalHyperlinksCheckBox.Name = "externalHyperlinksCheckBox";
      this.externalHyperlinksCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.externalHyperlinksCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.externalHyperlinksCheckBox.Properties.Appearance.Options.UseFont = true;
      this.externalHyperlinksCheckBox.Properties.Appearance.Options.UseForeColor = true;
      this.externalHyperlinksCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
      this.externalHyperlinksCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
      this.externalHyperlinksCheckBox.Properties.AutoWidth = true;
      this.externalHyperlinksCheckBox.Properties.Caption = "Links zu anderen Websites prüfen";
      this.myNormalTablePanel1.SetRow(this.externalHyperlinksCheckBox, 1);
      this.externalHyperlinksCheckBox.Size = new System.Drawing.Size(230, 17);
      this.externalHyperlinksCheckBox.TabIndex = 16;
      this.externalHyperlinksCheckBox.CheckedChanged += new System.EventHandler(this.externalHyperlinksCheckBox_CheckedChanged);
      // 
      // myNormalTablePanel1
      // 
      this.myNormalTablePanel1.AutoSize = false;
      this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
      this.myNormalTablePanel1.Controls.Add(this.internalHyperlinksCheckBox);
      this.myNormalTablePanel1.Controls.Add(this.CmdDefaults);
      this.myNormalTablePanel1.Controls.Add(this.labelInfo);
      this.myNormalTablePanel1.Controls.Add(this.externalHyperlinksCheckBox);
      this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
      this.myNormalTablePanel1.Name = "myNormalTablePanel1";
      this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F)});
      this.myNormalTablePanel1.Size = new System.Drawing.Size(230, 93);
      this.myNormalTablePanel1.TabIndex = 0;
      // 
      // CheckHyperlinksWelcomeWizardContentControl
      // 
      this.Appearance.BackColor = System.Drawing.Color.Transparent;
      this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
      this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
      this.Appearance.Options.UseBackColor = true;
      this.Appearance.Options.UseFont = true;
      this.Appearance.Options.UseForeColor = true;
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.AutoSize = false;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.Controls.Add(this.myNormalTablePanel1);
      this.Margin = new System.Windows.Forms.Padding(0);
      this.Name = "CheckHyperlinksWelcomeWizardContentControl";
      this.Size = new System.Drawing.Size(230, 93);
      ((System.ComponentModel.ISupportInitialize)(this.internalHyperlinksCheckBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.externalHyperlinksCheckBox.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
      this.myNormalTablePanel1.ResumeLayout(false);
      this.myNormalTablePanel1.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
    #region Fields
    private IContainer components;
    private MyLabelControl labelInfo;
    private MySimpleButton CmdDefaults;
    /// <summary>
    /// The Name strings of these check boxes double as persistence keys, so renaming them drops
    /// previously saved choices.
    /// </summary>
    private MyCheckEdit internalHyperlinksCheckBox;
    private MyCheckEdit externalHyperlinksCheckBox;
    private MyNormalTablePanel myNormalTablePanel1;
    #endregion
  }
}
