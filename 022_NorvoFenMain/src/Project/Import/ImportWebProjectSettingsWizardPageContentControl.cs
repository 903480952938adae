/*
 * Collects the object ID prefix for a web project import wizard page. The last value is restored
 * from project settings when the page is filled and saved back when it is read. The settings come
 * from the current user's general settings, or from the project's dynamic settings when those are
 * null. CanNext allows the next step only for a non-empty, valid trimmed prefix. FillInfos hands
 * that prefix to the import worker information. Each edit of the text box requests a UI update.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Project.Import;
using NorvoFen.RuntimeBase.Sys;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.Main.Project.Import { 

public class ImportWebProjectSettingsWizardPageContentControl : NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl.DevExpressXtraUserControlBase {
  public ImportWebProjectSettingsWizardPageContentControl() : base() {
    this.InitializeComponent();
  }
  public override void FillItemToControls() {
    base.FillItemToControls();
    IPersistentPairStorage settings = NorvoFen.Main.AppHost.MainHost.Instance.Project.SettingsGeneral.CurrentUser;
    if (settings == null) {
      settings = NorvoFen.Main.AppHost.MainHost.Instance.Project.SettingsDynamic;
    }

    // The current text is the default, so a missing stored value leaves the text unchanged; a
    // stored value that is not a string becomes null through the as cast.
    this.objectIDPrefixTextBox.Text = PersistanceHelper.RestoreValue(settings, "objectIDPrefixTextBox.Text", this.objectIDPrefixTextBox.Text) as string;
  }

  public override void FillControlsToItem() {
    base.FillControlsToItem();
    IPersistentPairStorage settings = NorvoFen.Main.AppHost.MainHost.Instance.Project.SettingsGeneral.CurrentUser;
    if (settings == null) {
      settings = NorvoFen.Main.AppHost.MainHost.Instance.Project.SettingsDynamic;
    }

    PersistanceHelper.SaveValue(settings, "objectIDPrefixTextBox.Text", this.objectIDPrefixTextBox.Text);
    settings.Flush();
  }
  public bool CanNext() {
    // Whitespace-only text fails before validation; for example "  fr " trims to "fr", which is
    // then checked by IsValidObjectID.
    return !string.IsNullOrEmpty(this.objectIDPrefixTextBox.Text.Trim()) && ProducerStringHelper.IsValidObjectID(this.objectIDPrefixTextBox.Text.Trim());
  }

  internal void FillInfos(ImportWebProjectSkinnedWizardForm.ImportWorkerInformation ei) {
    // The prefix is stored trimmed, the same form CanNext validated.
    ei.ObjectIDPrefix = this.objectIDPrefixTextBox.Text.Trim();
  }

  private void objectIDPrefixTextBox_EditValueChanged(object sender, EventArgs e) {
    this.PerformUpdateUI(null);
  }

  protected override void Dispose(bool disposing) {
    if (disposing && (components != null)) {
      components.Dispose();
    }

    base.Dispose(disposing);
  }

  private void InitializeComponent() {
    this.objectIDPrefixTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
    this.labelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
    this.labelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
    this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
    ((System.ComponentModel.ISupportInitialize)(this.objectIDPrefixTextBox)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.objectIDPrefixTextBox.Properties)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
    this.myNormalTablePanel1.SuspendLayout();
    this.SuspendLayout();
    // 
    // objectIDPrefixTextBox
    // 
    this.myNormalTablePanel1.SetColumn(this.objectIDPrefixTextBox, 1);
    this.objectIDPrefixTextBox.Dock = DockStyle.Top;
    this.objectIDPrefixTextBox.Location = new Point(102, 0);
    this.objectIDPrefixTextBox.Margin = new Padding(0, 0, 0, 6);
    this.objectIDPrefixTextBox.Name = "objectIDPrefixTextBox";
    this.objectIDPrefixTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
    this.objectIDPrefixTextBox.Properties.Appearance.ForeColor = Color.FromArgb((int)(((byte)(79))), (int)(((byte)(79))), (int)(((byte)(79))));
    this.objectIDPrefixTextBox.Properties.Appearance.Options.UseFont = true;
    this.objectIDPrefixTextBox.Properties.Appearance.Options.UseForeColor = true;
    this.objectIDPrefixTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb((int)(((byte)(185))), (int)(((byte)(185))), (int)(((byte)(185))));
    this.objectIDPrefixTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
    this.objectIDPrefixTextBox.Properties.AutoHeight = false;
    this.objectIDPrefixTextBox.Properties.NullValuePrompt = null;
    this.objectIDPrefixTextBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorHasNoValue)
                | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
    this.myNormalTablePanel1.SetRow(this.objectIDPrefixTextBox, 0);
    this.objectIDPrefixTextBox.Size = new Size(76, 30);
    this.objectIDPrefixTextBox.TabIndex = 7;
    this.objectIDPrefixTextBox.EditValueChanged += this.objectIDPrefixTextBox_EditValueChanged;
    // 
    // labelControl3
    // 
    this.labelControl3.Appearance.Font = new Font("Segoe UI", 10F);
    this.labelControl3.Appearance.ForeColor = Color.FromArgb((int)(((byte)(79))), (int)(((byte)(79))), (int)(((byte)(79))));
    this.labelControl3.Appearance.Options.UseFont = true;
    this.labelControl3.Appearance.Options.UseForeColor = true;
    this.labelControl3.AutoSizeMode = LabelAutoSizeMode.Vertical;
    this.myNormalTablePanel1.SetColumn(this.labelControl3, 1);
    this.myNormalTablePanel1.SetColumnSpan(this.labelControl3, 2);
    this.labelControl3.IsGrayed = true;
    this.labelControl3.Location = new Point(102, 36);
    this.labelControl3.Margin = new Padding(0);
    this.labelControl3.Name = "labelControl3";
    this.myNormalTablePanel1.SetRow(this.labelControl3, 1);
    this.labelControl3.Size = new Size(204, 17);
    this.labelControl3.TabIndex = 6;
    this.labelControl3.Text = "(Z. B. \"fr\" für Französische Website)";
    // 
    // labelControl2
    // 
    this.labelControl2.Appearance.Font = new Font("Segoe UI", 10F);
    this.labelControl2.Appearance.ForeColor = Color.FromArgb((int)(((byte)(79))), (int)(((byte)(79))), (int)(((byte)(79))));
    this.labelControl2.Appearance.Options.UseFont = true;
    this.labelControl2.Appearance.Options.UseForeColor = true;
    this.myNormalTablePanel1.SetColumn(this.labelControl2, 0);
    this.labelControl2.IsGrayed = false;
    this.labelControl2.Location = new Point(0, 6);
    this.labelControl2.Margin = new Padding(0, 3, 7, 3);
    this.labelControl2.Name = "labelControl2";
    this.myNormalTablePanel1.SetRow(this.labelControl2, 0);
    this.labelControl2.Size = new Size(95, 17);
    this.labelControl2.TabIndex = 5;
    this.labelControl2.Text = "Objekt-ID-Präfix:";
    // 
    // myNormalTablePanel1
    // 
    this.myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
    this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { 
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F), 
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F), 
        new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
    this.myNormalTablePanel1.Controls.Add(this.labelControl2);
    this.myNormalTablePanel1.Controls.Add(this.objectIDPrefixTextBox);
    this.myNormalTablePanel1.Controls.Add(this.labelControl3);
    this.myNormalTablePanel1.Dock = DockStyle.Fill;
    this.myNormalTablePanel1.Location = new Point(0, 0);
    this.myNormalTablePanel1.Name = "myNormalTablePanel1";
    this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { 
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), 
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), 
        new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
    this.myNormalTablePanel1.Size = new Size(306, 53);
    this.myNormalTablePanel1.TabIndex = 0;
    // 
    // ImportWebProjectSettingsWizardPageContentControl
    // 
    this.Appearance.BackColor = Color.Transparent;
    this.Appearance.Font = new Font("Segoe UI", 10F);
    this.Appearance.ForeColor = Color.FromArgb((int)(((byte)(79))), (int)(((byte)(79))), (int)(((byte)(79))));
    this.Appearance.Options.UseBackColor = true;
    this.Appearance.Options.UseFont = true;
    this.Appearance.Options.UseForeColor = true;
    this.AutoScaleDimensions = new SizeF(7F, 17F);
    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
    this.Controls.Add(this.myNormalTablePanel1);
    this.Margin = new Padding(0);
    this.Name = "ImportWebProjectSettingsWizardPageContentControl";
    this.Size = new Size(306, 53);
    ((System.ComponentModel.ISupportInitialize)(this.objectIDPrefixTextBox.Properties)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.objectIDPrefixTextBox)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
    this.myNormalTablePanel1.ResumeLayout(false);
    this.myNormalTablePanel1.PerformLayout();
    this.ResumeLayout(false);

  }

  private System.ComponentModel.IContainer components;

  private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit objectIDPrefixTextBox;

  private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl3;

  private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl2;

  private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
}

}
