using System.Drawing;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors.Controls;

using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomGroup;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.ArrowImage;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTabControl;

namespace NorvoFen.Main.Assets.Files.Edit;

partial class EditFilePropertiesForm
{
  private System.ComponentModel.IContainer components;
  private MyPanelControl panelControl1;
  private MySimpleButton buttonCancel;
  private MySimpleButton buttonOK;
  private MyArrowImageListBoxWithPaddingControl filePropertiesTabPageSelectorControl;
  private MyHelperXtraTabControl tabControl;
  private MyHelperXtraTabPage appearanceSettingsTabPage;
  private MyGroupControlForArrowDialogs groupControl1;
  private MyHelperXtraTabPage settingsTabPage;
  private MyGroupControlForArrowDialogs groupControl2;
  private MyHelperXtraTabPage locationTabPage;
  private MyGroupControlForArrowDialogs groupControl3;
  private MyHelperXtraTabPage statusInformationTabPage;
  private MyGroupControlForArrowDialogs groupControl9;
  private FormBottomPanel formBottomPanel1;
  private FormTopHorizontalLine formTopHorizontalLine;
  private EditFileNameContentControl nameContent;
  private EditFileOutputContentControl outputContent;
  private EditFileFileContentControl fileContent;
  private EditFileAdvancedContentControl advancedContent;
  private MyFooterTablePanel tablePanel1;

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
    this.filePropertiesTabPageSelectorControl = new MyArrowImageListBoxWithPaddingControl();
    this.tabControl = new MyHelperXtraTabControl();
    this.appearanceSettingsTabPage = new MyHelperXtraTabPage();
    this.groupControl1 = new MyGroupControlForArrowDialogs();
    this.nameContent = new EditFileNameContentControl();
    this.locationTabPage = new MyHelperXtraTabPage();
    this.groupControl3 = new MyGroupControlForArrowDialogs();
    this.outputContent = new EditFileOutputContentControl();
    this.statusInformationTabPage = new MyHelperXtraTabPage();
    this.groupControl9 = new MyGroupControlForArrowDialogs();
    this.fileContent = new EditFileFileContentControl();
    this.settingsTabPage = new MyHelperXtraTabPage();
    this.groupControl2 = new MyGroupControlForArrowDialogs();
    this.advancedContent = new EditFileAdvancedContentControl();
    this.panelControl1 = new MyPanelControl();
    this.formBottomPanel1 = new FormBottomPanel();
    this.tablePanel1 = new MyFooterTablePanel();
    this.buttonCancel = new MySimpleButton();
    this.buttonOK = new MySimpleButton();
    this.formTopHorizontalLine = new FormTopHorizontalLine();
    ((System.ComponentModel.ISupportInitialize)(this.filePropertiesTabPageSelectorControl)).BeginInit();
    ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
    this.tabControl.SuspendLayout();
    this.appearanceSettingsTabPage.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
    this.groupControl1.SuspendLayout();
    this.locationTabPage.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).BeginInit();
    this.groupControl3.SuspendLayout();
    this.statusInformationTabPage.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).BeginInit();
    this.groupControl9.SuspendLayout();
    this.settingsTabPage.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
    this.groupControl2.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
    this.panelControl1.SuspendLayout();
    this.formBottomPanel1.SuspendLayout();
    ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
    this.tablePanel1.SuspendLayout();
    this.SuspendLayout();
    // 
    // filePropertiesTabPageSelectorControl
    // 
    this.filePropertiesTabPageSelectorControl.Dock = DockStyle.Left;
    this.filePropertiesTabPageSelectorControl.Location = new Point(0, 0);
    this.filePropertiesTabPageSelectorControl.Margin = new Padding(3, 3, 3, 9);
    this.filePropertiesTabPageSelectorControl.Name = "filePropertiesTabPageSelectorControl";
    this.filePropertiesTabPageSelectorControl.Size = new Size(142, 387);
    this.filePropertiesTabPageSelectorControl.TabIndex = 0;
    // 
    // tabControl
    // 
    this.tabControl.Dock = DockStyle.Fill;
    this.tabControl.Location = new Point(142, 0);
    this.tabControl.Name = "tabControl";
    this.tabControl.SelectedTabPage = this.appearanceSettingsTabPage;
    this.tabControl.Size = new Size(468, 387);
    this.tabControl.TabIndex = 1;
    this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
      this.appearanceSettingsTabPage,
      this.locationTabPage,
      this.statusInformationTabPage,
      this.settingsTabPage});
    // 
    // appearanceSettingsTabPage
    // 
    this.appearanceSettingsTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
    this.appearanceSettingsTabPage.Appearance.PageClient.Options.UseBackColor = true;
    this.appearanceSettingsTabPage.Controls.Add(this.groupControl1);
    this.appearanceSettingsTabPage.Margin = new Padding(0);
    this.appearanceSettingsTabPage.Name = "appearanceSettingsTabPage";
    this.appearanceSettingsTabPage.Size = new Size(466, 362);
    this.appearanceSettingsTabPage.Text = "Name";
    // 
    // groupControl1
    // 
    this.groupControl1.Controls.Add(this.nameContent);
    this.groupControl1.Dock = DockStyle.Fill;
    this.groupControl1.Location = new Point(0, 0);
    this.groupControl1.Name = "groupControl1";
    this.groupControl1.Size = new Size(466, 362);
    this.groupControl1.TabIndex = 0;
    this.groupControl1.Text = "Name";
    // 
    // nameContent
    // 
    this.nameContent.Appearance.BackColor = Color.Transparent;
    this.nameContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
    this.nameContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
    this.nameContent.Appearance.Options.UseBackColor = true;
    this.nameContent.Appearance.Options.UseFont = true;
    this.nameContent.Appearance.Options.UseForeColor = true;
    this.nameContent.AutoScrollPositionX = 0;
    this.nameContent.AutoScrollPositionY = 0;
    this.nameContent.AutoSize = true;
    this.nameContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
    this.nameContent.Dock = DockStyle.Fill;
    this.nameContent.Location = new Point(40, 40);
    this.nameContent.Margin = new Padding(0);
    this.nameContent.Name = "nameContent";
    this.nameContent.Size = new Size(385, 281);
    this.nameContent.TabIndex = 4;
    // 
    // locationTabPage
    // 
    this.locationTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
    this.locationTabPage.Appearance.PageClient.Options.UseBackColor = true;
    this.locationTabPage.Controls.Add(this.groupControl3);
    this.locationTabPage.Margin = new Padding(0);
    this.locationTabPage.Name = "locationTabPage";
    this.locationTabPage.Size = new Size(466, 362);
    this.locationTabPage.Tag = "";
    this.locationTabPage.Text = "Speicherort";
    // 
    // groupControl3
    // 
    this.groupControl3.Controls.Add(this.outputContent);
    this.groupControl3.Dock = DockStyle.Fill;
    this.groupControl3.Location = new Point(0, 0);
    this.groupControl3.Name = "groupControl3";
    this.groupControl3.Size = new Size(466, 362);
    this.groupControl3.TabIndex = 0;
    this.groupControl3.Text = "Ausgabe";
    // 
    // outputContent
    // 
    this.outputContent.Appearance.BackColor = Color.Transparent;
    this.outputContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
    this.outputContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
    this.outputContent.Appearance.Options.UseBackColor = true;
    this.outputContent.Appearance.Options.UseFont = true;
    this.outputContent.Appearance.Options.UseForeColor = true;
    this.outputContent.AutoScrollPositionX = 0;
    this.outputContent.AutoScrollPositionY = 0;
    this.outputContent.AutoSize = true;
    this.outputContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
    this.outputContent.Dock = DockStyle.Fill;
    this.outputContent.Location = new Point(40, 40);
    this.outputContent.Margin = new Padding(0);
    this.outputContent.Name = "outputContent";
    this.outputContent.Size = new Size(385, 281);
    this.outputContent.TabIndex = 4;
    // 
    // statusInformationTabPage
    // 
    this.statusInformationTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
    this.statusInformationTabPage.Appearance.PageClient.Options.UseBackColor = true;
    this.statusInformationTabPage.Controls.Add(this.groupControl9);
    this.statusInformationTabPage.Margin = new Padding(0);
    this.statusInformationTabPage.Name = "statusInformationTabPage";
    this.statusInformationTabPage.Size = new Size(466, 362);
    this.statusInformationTabPage.Tag = "";
    this.statusInformationTabPage.Text = "Statusinformationen";
    // 
    // groupControl9
    // 
    this.groupControl9.Controls.Add(this.fileContent);
    this.groupControl9.Dock = DockStyle.Fill;
    this.groupControl9.Location = new Point(0, 0);
    this.groupControl9.Name = "groupControl9";
    this.groupControl9.Size = new Size(466, 362);
    this.groupControl9.TabIndex = 0;
    this.groupControl9.Text = "Datei";
    // 
    // fileContent
    // 
    this.fileContent.Appearance.BackColor = Color.Transparent;
    this.fileContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
    this.fileContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
    this.fileContent.Appearance.Options.UseBackColor = true;
    this.fileContent.Appearance.Options.UseFont = true;
    this.fileContent.Appearance.Options.UseForeColor = true;
    this.fileContent.AutoScrollPositionX = 0;
    this.fileContent.AutoScrollPositionY = 0;
    this.fileContent.AutoSize = true;
    this.fileContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
    this.fileContent.Dock = DockStyle.Fill;
    this.fileContent.Location = new Point(40, 40);
    this.fileContent.Margin = new Padding(0);
    this.fileContent.Name = "fileContent";
    this.fileContent.Size = new Size(385, 281);
    this.fileContent.TabIndex = 10;
    // 
    // settingsTabPage
    // 
    this.settingsTabPage.Appearance.PageClient.BackColor = Color.FromArgb(235, 236, 239);
    this.settingsTabPage.Appearance.PageClient.Options.UseBackColor = true;
    this.settingsTabPage.Controls.Add(this.groupControl2);
    this.settingsTabPage.Margin = new Padding(0);
    this.settingsTabPage.Name = "settingsTabPage";
    this.settingsTabPage.Size = new Size(466, 362);
    this.settingsTabPage.Tag = "";
    this.settingsTabPage.Text = "Einstellungen";
    // 
    // groupControl2
    // 
    this.groupControl2.Controls.Add(this.advancedContent);
    this.groupControl2.Dock = DockStyle.Fill;
    this.groupControl2.Location = new Point(0, 0);
    this.groupControl2.Name = "groupControl2";
    this.groupControl2.Size = new Size(466, 362);
    this.groupControl2.TabIndex = 0;
    this.groupControl2.Text = "Weiteres";
    // 
    // advancedContent
    // 
    this.advancedContent.Appearance.BackColor = Color.Transparent;
    this.advancedContent.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
    this.advancedContent.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
    this.advancedContent.Appearance.Options.UseBackColor = true;
    this.advancedContent.Appearance.Options.UseFont = true;
    this.advancedContent.Appearance.Options.UseForeColor = true;
    this.advancedContent.AutoScrollPositionX = 0;
    this.advancedContent.AutoScrollPositionY = 0;
    this.advancedContent.AutoSize = true;
    this.advancedContent.AutoSizeMode = AutoSizeMode.GrowAndShrink;
    this.advancedContent.Dock = DockStyle.Fill;
    this.advancedContent.Location = new Point(40, 40);
    this.advancedContent.Margin = new Padding(0);
    this.advancedContent.Name = "advancedContent";
    this.advancedContent.Size = new Size(385, 281);
    this.advancedContent.TabIndex = 4;
    // 
    // panelControl1
    // 
    this.panelControl1.Appearance.BackColor = Color.Transparent;
    this.panelControl1.Appearance.Options.UseBackColor = true;
    this.panelControl1.BorderStyle = BorderStyles.NoBorder;
    this.panelControl1.Controls.Add(this.tabControl);
    this.panelControl1.Controls.Add(this.filePropertiesTabPageSelectorControl);
    this.panelControl1.Controls.Add(this.formBottomPanel1);
    this.panelControl1.Dock = DockStyle.Fill;
    this.panelControl1.Location = new Point(0, 1);
    this.panelControl1.Name = "panelControl1";
    this.panelControl1.Size = new Size(610, 431);
    this.panelControl1.TabIndex = 1;
    // 
    // formBottomPanel1
    // 
    this.formBottomPanel1.Controls.Add(this.tablePanel1);
    this.formBottomPanel1.Dock = DockStyle.Bottom;
    this.formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
    this.formBottomPanel1.Location = new Point(0, 387);
    this.formBottomPanel1.Name = "formBottomPanel1";
    this.formBottomPanel1.Size = new Size(610, 44);
    this.formBottomPanel1.TabIndex = 1;
    // 
    // tablePanel1
    // 
    this.tablePanel1.Appearance.BackColor = Color.Transparent;
    this.tablePanel1.Appearance.Options.UseBackColor = true;
    this.tablePanel1.AutoSize = false;
    this.tablePanel1.Columns.AddRange(new TablePanelColumn[] {
      new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
      new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
      new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)});
    this.tablePanel1.Controls.Add(this.buttonOK);
    this.tablePanel1.Controls.Add(this.buttonCancel);
    this.tablePanel1.Dock = DockStyle.Fill;
    this.tablePanel1.Location = new Point(15, 9);
    this.tablePanel1.Name = "tablePanel1";
    this.tablePanel1.Rows.AddRange(new TablePanelRow[] {
      new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
      new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
    this.tablePanel1.Size = new Size(580, 26);
    this.tablePanel1.TabIndex = 0;
    // 
    // buttonCancel
    // 
    this.buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
    this.buttonCancel.Appearance.Options.UseFont = true;
    this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
    this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
    this.tablePanel1.SetColumn(this.buttonCancel, 2);
    this.buttonCancel.DialogResult = DialogResult.Cancel;
    this.buttonCancel.Dock = DockStyle.Fill;
    this.buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
    this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
    this.buttonCancel.InternalImageOffset = new Point(0, 0);
    this.buttonCancel.Location = new Point(487, 0);
    this.buttonCancel.Margin = new Padding(0);
    this.buttonCancel.Name = "buttonCancel";
    this.tablePanel1.SetRow(this.buttonCancel, 0);
    this.buttonCancel.Size = new Size(93, 26);
    this.buttonCancel.TabIndex = 3;
    this.buttonCancel.Text = "ABBRECHEN";
    this.buttonCancel.WantDrawFocusRectangle = true;
    // 
    // buttonOK
    // 
    this.buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
    this.buttonOK.Appearance.Options.UseFont = true;
    this.buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
    this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
    this.tablePanel1.SetColumn(this.buttonOK, 1);
    this.buttonOK.DialogResult = DialogResult.OK;
    this.buttonOK.Dock = DockStyle.Fill;
    this.buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
    this.buttonOK.InternalCaptionOffset = new Point(0, 0);
    this.buttonOK.InternalImageOffset = new Point(0, 0);
    this.buttonOK.Location = new Point(389, 0);
    this.buttonOK.Margin = new Padding(0, 0, 5, 0);
    this.buttonOK.Name = "buttonOK";
    this.tablePanel1.SetRow(this.buttonOK, 0);
    this.buttonOK.Size = new Size(93, 26);
    this.buttonOK.TabIndex = 2;
    this.buttonOK.Text = "OK";
    this.buttonOK.WantDrawFocusRectangle = true;
    this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
    // 
    // formTopHorizontalLine
    // 
    this.formTopHorizontalLine.Dock = DockStyle.Top;
    this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
    this.formTopHorizontalLine.Location = new Point(0, 0);
    this.formTopHorizontalLine.Name = "formTopHorizontalLine";
    this.formTopHorizontalLine.Size = new Size(610, 1);
    this.formTopHorizontalLine.TabIndex = 3;
    // 
    // EditFilePropertiesForm
    // 
    this.AcceptButton = this.buttonOK;
    this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
    this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
    this.Appearance.Options.UseBackColor = true;
    this.Appearance.Options.UseFont = true;
    this.Appearance.Options.UseForeColor = true;
    this.AutoScaleDimensions = new SizeF(7F, 17F);
    this.AutoScaleMode = AutoScaleMode.Font;
    this.CancelButton = this.buttonCancel;
    this.ClientSize = new Size(610, 432);
    this.Controls.Add(this.panelControl1);
    this.Controls.Add(this.formTopHorizontalLine);
    this.FormBorderStyle = FormBorderStyle.FixedDialog;
    this.MaximizeBox = false;
    this.MinimizeBox = false;
    this.MinimumSize = new Size(590, 460);
    this.Name = "EditFilePropertiesForm";
    this.ShowIcon = false;
    this.ShowInTaskbar = false;
    this.StartPosition = FormStartPosition.CenterParent;
    this.Text = "Datei";
    this.InitializeTabPage += new System.EventHandler<InitializeTabPageEventArgs>(this.EditFilePropertiesFormNew_InitializeTabPage);
    this.FormClosing += new FormClosingEventHandler(this.FilePropertiesForm_FormClosing);
    this.Load += new System.EventHandler(this.FilePropertiesForm_Load);
    this.Shown += new System.EventHandler(this.EditFilePropertiesFormNew_Shown);
    ((System.ComponentModel.ISupportInitialize)(this.filePropertiesTabPageSelectorControl)).EndInit();
    ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
    this.tabControl.ResumeLayout(false);
    this.appearanceSettingsTabPage.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
    this.groupControl1.ResumeLayout(false);
    this.groupControl1.PerformLayout();
    this.locationTabPage.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.groupControl3)).EndInit();
    this.groupControl3.ResumeLayout(false);
    this.groupControl3.PerformLayout();
    this.statusInformationTabPage.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.groupControl9)).EndInit();
    this.groupControl9.ResumeLayout(false);
    this.groupControl9.PerformLayout();
    this.settingsTabPage.ResumeLayout(false);
    ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
    this.groupControl2.ResumeLayout(false);
    this.groupControl2.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
    this.panelControl1.ResumeLayout(false);
    this.formBottomPanel1.ResumeLayout(false);
    this.formBottomPanel1.PerformLayout();
    ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
    this.tablePanel1.ResumeLayout(false);
    this.ResumeLayout(false);
  }
}
