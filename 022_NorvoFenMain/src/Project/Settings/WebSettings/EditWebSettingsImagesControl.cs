/*
 * Copies the current web project's image settings to and from this panel's editors: the maximum
 * import width, the default compression for new images and the color-profile loading flag.
 * InitiallyFillLists fills the compression combo from ImageCompressionType, FillItemToControls
 * reads SettingsImages into the editors and FillControlsToItem writes them back. Outside design
 * mode the constructor hides the second row and the color-profile checkbox.
 */
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.PaymentMethods;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Project.Settings.WebSettings;

public class EditWebSettingsImagesControl : DevExpressXtraUserControlBase
{
    private EditWebSettingsForm _owner;

    private IContainer components;

    private MySpinEdit maxSmallImagesWithTextEdit;

    private MyLabelControl myLabelControl5;

    private MySpinEdit maxImportImageWidthPixelTextBox;

    private MyLabelControl myLabelControl4;

    private MyLabelControl myLabelControl3;

    private MyLabelControl myLabelControl2;

    private EnumComboBox compressionTypeComboBox;

    private MyLabelControl compressionTypeLabel;

    private MyCheckEdit useImageColorProfileCheckEdit;

    private MyNormalTablePanel myNormalTablePanel1;
    /// <summary>
    /// Resolved on every access, so each read and write goes to whatever project MainHost holds at
    /// that moment.
    /// </summary>
    private static WebProject webProject => MainHost.Instance.Project;

    public EditWebSettingsImagesControl()
    {
        InitializeComponent();
        if (!DesignModeHelper.IsDesignMode)
        {
            maxSmallImagesWithTextEdit.SetParentTablePanelRowVisibility(false, true);
            // Measures the gap left by the hidden row; with the designer positions it is 78 - 36 -
            // 17 = 25, so the controls below move up by 25.
            int num = compressionTypeLabel.Top - maxSmallImagesWithTextEdit.Top - compressionTypeLabel.Height;
            compressionTypeLabel.Top -= num;
            compressionTypeComboBox.Top -= num;
            useImageColorProfileCheckEdit.Top -= num;
            // The checkbox is hidden but still read and written by the fill methods, so the stored
            // flag passes through unchanged.
            useImageColorProfileCheckEdit.Visible = false;
        }
    }

    public void Initialize(EditWebSettingsForm owner)
    {
        _owner = owner;
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
        // Base update runs only when CanDoUpdateUI allows it for this control's controller.
        if (information.CanDoUpdateUI(base.UuiController))
        {
            base.DoUpdateUI(information);
        }
    }

    public override void InitiallyFillLists()
    {
        base.InitiallyFillLists();
        compressionTypeComboBox.FillList<ImageCompressionType>(false);
    }

    public override void FillControlsToItem()
    {
        base.FillControlsToItem();
        // The spin edit only accepts whole numbers from 10 to 4096, so the cast to int cannot
        // overflow.
        webProject.SettingsImages.MaxOriginalImageWidth = (int)maxImportImageWidthPixelTextBox.Value;
        // With no item selected, GetValueOrDefault stores the enum's default value.
        webProject.SettingsImages.DefaultCompression = compressionTypeComboBox.GetValue<ImageCompressionType>().GetValueOrDefault();
        webProject.SettingsImages.LoadImagesWithColorProfile = useImageColorProfileCheckEdit.Checked;
    }

    public override void FillItemToControls()
    {
        base.FillItemToControls();
        maxImportImageWidthPixelTextBox.Value = webProject.SettingsImages.MaxOriginalImageWidth;
        compressionTypeComboBox.SetValue(webProject.SettingsImages.DefaultCompression);
        useImageColorProfileCheckEdit.Checked = webProject.SettingsImages.LoadImagesWithColorProfile;
    }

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
        this.maxSmallImagesWithTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
        this.myLabelControl5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.maxImportImageWidthPixelTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit.MySpinEdit();
        this.myLabelControl4 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.myLabelControl3 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.compressionTypeComboBox = new NorvoFen.Main.Shop.PaymentMethods.EnumComboBox();
        this.compressionTypeLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        this.useImageColorProfileCheckEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
        this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
        ((System.ComponentModel.ISupportInitialize)(this.maxSmallImagesWithTextEdit)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.maxSmallImagesWithTextEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.maxImportImageWidthPixelTextBox)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.maxImportImageWidthPixelTextBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.compressionTypeComboBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.useImageColorProfileCheckEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
        this.myNormalTablePanel1.SuspendLayout();
        this.SuspendLayout();
        this.myNormalTablePanel1.SetColumn(this.maxSmallImagesWithTextEdit, 1);
        this.maxSmallImagesWithTextEdit.EditValue = new decimal(new int[] {
            200,
            0,
            0,
            0});
        this.maxSmallImagesWithTextEdit.Location = new System.Drawing.Point(115, 36);
        this.maxSmallImagesWithTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
        this.maxSmallImagesWithTextEdit.MaxWidth = 0;
        this.maxSmallImagesWithTextEdit.MinWidth = 0;
        this.maxSmallImagesWithTextEdit.Name = "maxSmallImagesWithTextEdit";
        this.maxSmallImagesWithTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.maxSmallImagesWithTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.maxSmallImagesWithTextEdit.Properties.Appearance.Options.UseFont = true;
        this.maxSmallImagesWithTextEdit.Properties.Appearance.Options.UseForeColor = true;
        this.maxSmallImagesWithTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.maxSmallImagesWithTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.maxSmallImagesWithTextEdit.Properties.AutoHeight = false;
        this.maxSmallImagesWithTextEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.maxSmallImagesWithTextEdit.Properties.IsFloatValue = false;
        this.maxSmallImagesWithTextEdit.Properties.Mask.EditMask = "N00";
        this.maxSmallImagesWithTextEdit.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
        this.maxSmallImagesWithTextEdit.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
        this.myNormalTablePanel1.SetRow(this.maxSmallImagesWithTextEdit, 1);
        this.maxSmallImagesWithTextEdit.Size = new System.Drawing.Size(70, 30);
        this.maxSmallImagesWithTextEdit.TabIndex = 4;
        this.maxSmallImagesWithTextEdit.Visible = false;
        this.myLabelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.myLabelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.myLabelControl5.Appearance.Options.UseFont = true;
        this.myLabelControl5.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.myLabelControl5, 2);
        this.myLabelControl5.Dock = System.Windows.Forms.DockStyle.Left;
        this.myLabelControl5.IsGrayed = false;
        this.myLabelControl5.Location = new System.Drawing.Point(189, 36);
        this.myLabelControl5.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
        this.myLabelControl5.Name = "myLabelControl5";
        this.myNormalTablePanel1.SetRow(this.myLabelControl5, 1);
        this.myLabelControl5.Size = new System.Drawing.Size(26, 30);
        this.myLabelControl5.TabIndex = 5;
        this.myLabelControl5.Text = "Pixel";
        this.myLabelControl5.Visible = false;
        this.myNormalTablePanel1.SetColumn(this.maxImportImageWidthPixelTextBox, 1);
        this.maxImportImageWidthPixelTextBox.EditValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
        this.maxImportImageWidthPixelTextBox.Location = new System.Drawing.Point(115, 0);
        this.maxImportImageWidthPixelTextBox.Margin = new System.Windows.Forms.Padding(0, 0, 4, 6);
        this.maxImportImageWidthPixelTextBox.MaxWidth = 0;
        this.maxImportImageWidthPixelTextBox.MinWidth = 0;
        this.maxImportImageWidthPixelTextBox.Name = "maxImportImageWidthPixelTextBox";
        this.maxImportImageWidthPixelTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.maxImportImageWidthPixelTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.maxImportImageWidthPixelTextBox.Properties.Appearance.Options.UseFont = true;
        this.maxImportImageWidthPixelTextBox.Properties.Appearance.Options.UseForeColor = true;
        this.maxImportImageWidthPixelTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.maxImportImageWidthPixelTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.maxImportImageWidthPixelTextBox.Properties.AutoHeight = false;
        this.maxImportImageWidthPixelTextBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.maxImportImageWidthPixelTextBox.Properties.IsFloatValue = false;
        this.maxImportImageWidthPixelTextBox.Properties.Mask.EditMask = "N00";
        this.maxImportImageWidthPixelTextBox.Properties.MaxValue = new decimal(new int[] {
            4096,
            0,
            0,
            0});
        this.maxImportImageWidthPixelTextBox.Properties.MinValue = new decimal(new int[] {
            10,
            0,
            0,
            0});
        this.myNormalTablePanel1.SetRow(this.maxImportImageWidthPixelTextBox, 0);
        this.maxImportImageWidthPixelTextBox.Size = new System.Drawing.Size(70, 30);
        this.maxImportImageWidthPixelTextBox.TabIndex = 1;
        this.myLabelControl4.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.myLabelControl4.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.myLabelControl4.Appearance.Options.UseFont = true;
        this.myLabelControl4.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.myLabelControl4, 0);
        this.myLabelControl4.IsGrayed = false;
        this.myLabelControl4.Location = new System.Drawing.Point(0, 42);
        this.myLabelControl4.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
        this.myLabelControl4.Name = "myLabelControl4";
        this.myNormalTablePanel1.SetRow(this.myLabelControl4, 1);
        this.myLabelControl4.Size = new System.Drawing.Size(108, 17);
        this.myLabelControl4.TabIndex = 3;
        this.myLabelControl4.Text = "Max. Breite \"klein\":";
        this.myLabelControl4.Visible = false;
        this.myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.myLabelControl3.Appearance.Options.UseFont = true;
        this.myLabelControl3.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.myLabelControl3, 2);
        this.myLabelControl3.Dock = System.Windows.Forms.DockStyle.Left;
        this.myLabelControl3.IsGrayed = false;
        this.myLabelControl3.Location = new System.Drawing.Point(189, 0);
        this.myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 7, 6);
        this.myLabelControl3.Name = "myLabelControl3";
        this.myNormalTablePanel1.SetRow(this.myLabelControl3, 0);
        this.myLabelControl3.Size = new System.Drawing.Size(26, 30);
        this.myLabelControl3.TabIndex = 2;
        this.myLabelControl3.Text = "Pixel";
        this.myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.myLabelControl2.Appearance.Options.UseFont = true;
        this.myLabelControl2.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.myLabelControl2, 0);
        this.myLabelControl2.IsGrayed = false;
        this.myLabelControl2.Location = new System.Drawing.Point(0, 6);
        this.myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 3, 7, 3);
        this.myLabelControl2.Name = "myLabelControl2";
        this.myNormalTablePanel1.SetRow(this.myLabelControl2, 0);
        this.myLabelControl2.Size = new System.Drawing.Size(108, 17);
        this.myLabelControl2.TabIndex = 0;
        this.myLabelControl2.Text = "Max. Importbreite:";
        this.myNormalTablePanel1.SetColumn(this.compressionTypeComboBox, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.compressionTypeComboBox, 4);
        this.compressionTypeComboBox.DisplayMember = null;
        this.compressionTypeComboBox.Dock = System.Windows.Forms.DockStyle.Top;
        this.compressionTypeComboBox.Location = new System.Drawing.Point(0, 98);
        this.compressionTypeComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 12);
        this.compressionTypeComboBox.MaxWidth = 0;
        this.compressionTypeComboBox.MinWidth = 0;
        this.compressionTypeComboBox.Name = "compressionTypeComboBox";
        this.compressionTypeComboBox.Properties.AllowFocused = false;
        this.compressionTypeComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.compressionTypeComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.compressionTypeComboBox.Properties.Appearance.Options.UseFont = true;
        this.compressionTypeComboBox.Properties.Appearance.Options.UseForeColor = true;
        this.compressionTypeComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.compressionTypeComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.compressionTypeComboBox.Properties.AutoHeight = false;
        this.compressionTypeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.compressionTypeComboBox.Properties.DropDownRows = 20;
        this.compressionTypeComboBox.Properties.NullValuePrompt = null;
        this.compressionTypeComboBox.Properties.ShowNullValuePrompt = ((DevExpress.XtraEditors.ShowNullValuePromptOptions)(((DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused) 
            | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly)));
        this.compressionTypeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
        this.myNormalTablePanel1.SetRow(this.compressionTypeComboBox, 3);
        this.compressionTypeComboBox.Size = new System.Drawing.Size(242, 30);
        this.compressionTypeComboBox.TabIndex = 7;
        this.compressionTypeLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.compressionTypeLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.compressionTypeLabel.Appearance.Options.UseFont = true;
        this.compressionTypeLabel.Appearance.Options.UseForeColor = true;
        this.myNormalTablePanel1.SetColumn(this.compressionTypeLabel, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.compressionTypeLabel, 4);
        this.compressionTypeLabel.IsGrayed = false;
        this.compressionTypeLabel.Location = new System.Drawing.Point(0, 78);
        this.compressionTypeLabel.Margin = new System.Windows.Forms.Padding(0, 6, 7, 3);
        this.compressionTypeLabel.Name = "compressionTypeLabel";
        this.myNormalTablePanel1.SetRow(this.compressionTypeLabel, 2);
        this.compressionTypeLabel.Size = new System.Drawing.Size(183, 17);
        this.compressionTypeLabel.TabIndex = 6;
        this.compressionTypeLabel.Text = "&Komprimierung für neue Bilder:";
        this.myNormalTablePanel1.SetColumn(this.useImageColorProfileCheckEdit, 0);
        this.myNormalTablePanel1.SetColumnSpan(this.useImageColorProfileCheckEdit, 4);
        this.useImageColorProfileCheckEdit.Location = new System.Drawing.Point(0, 140);
        this.useImageColorProfileCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
        this.useImageColorProfileCheckEdit.Name = "useImageColorProfileCheckEdit";
        this.useImageColorProfileCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.useImageColorProfileCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.useImageColorProfileCheckEdit.Properties.Appearance.Options.UseFont = true;
        this.useImageColorProfileCheckEdit.Properties.Appearance.Options.UseForeColor = true;
        this.useImageColorProfileCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
        this.useImageColorProfileCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        this.useImageColorProfileCheckEdit.Properties.AutoWidth = true;
        this.useImageColorProfileCheckEdit.Properties.Caption = "Bilder mit Farbprofil laden (langsam)";
        this.myNormalTablePanel1.SetRow(this.useImageColorProfileCheckEdit, 4);
        this.useImageColorProfileCheckEdit.Size = new System.Drawing.Size(237, 17);
        this.useImageColorProfileCheckEdit.TabIndex = 8;
        this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Controls.Add(this.myLabelControl2);
        this.myNormalTablePanel1.Controls.Add(this.maxImportImageWidthPixelTextBox);
        this.myNormalTablePanel1.Controls.Add(this.useImageColorProfileCheckEdit);
        this.myNormalTablePanel1.Controls.Add(this.myLabelControl3);
        this.myNormalTablePanel1.Controls.Add(this.compressionTypeComboBox);
        this.myNormalTablePanel1.Controls.Add(this.myLabelControl5);
        this.myNormalTablePanel1.Controls.Add(this.compressionTypeLabel);
        this.myNormalTablePanel1.Controls.Add(this.myLabelControl4);
        this.myNormalTablePanel1.Controls.Add(this.maxSmallImagesWithTextEdit);
        this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
        this.myNormalTablePanel1.Name = "myNormalTablePanel1";
        this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
        this.myNormalTablePanel1.Size = new System.Drawing.Size(242, 178);
        this.myNormalTablePanel1.TabIndex = 0;
        this.Appearance.BackColor = System.Drawing.Color.Transparent;
        this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.Appearance.Options.UseForeColor = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.myNormalTablePanel1);
        this.Name = "EditWebSettingsImagesControl";
        this.Size = new System.Drawing.Size(242, 178);
        ((System.ComponentModel.ISupportInitialize)(this.maxSmallImagesWithTextEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.maxSmallImagesWithTextEdit)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.maxImportImageWidthPixelTextBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.maxImportImageWidthPixelTextBox)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.compressionTypeComboBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.useImageColorProfileCheckEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
        this.myNormalTablePanel1.ResumeLayout(false);
        this.myNormalTablePanel1.PerformLayout();
        this.ResumeLayout(false);
    }
}
