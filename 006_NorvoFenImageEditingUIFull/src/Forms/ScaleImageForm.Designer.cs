#nullable disable
namespace NorvoFen.ImageEditing.UIFull.Forms;

partial class ScaleImageForm
{
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components;

    /// <summary>
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">true, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            this.formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            this.tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            this.buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            this.TrackWidthControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTrackBar.MyTrackBarControl();
            this.OriginalHeightControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.NewHeightControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.OriginalWidthControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.NewWidthControl = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            this.labelControl5 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl6 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.labelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            this.myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.formBottomPanel1)).BeginInit();
            this.formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrackWidthControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrackWidthControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalHeightControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalHeightControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewHeightControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewHeightControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalWidthControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalWidthControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewWidthControl.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewWidthControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.formBottomPanel1.Location = new System.Drawing.Point(0, 137);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new System.Drawing.Size(237, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Auto, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 98F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 93F)});
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tablePanel1.Location = new System.Drawing.Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Auto, 100F)});
            this.tablePanel1.Size = new System.Drawing.Size(207, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 1);
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonOK.Location = new System.Drawing.Point(16, 0);
            this.buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new System.Drawing.Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            this.buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonCancel.Location = new System.Drawing.Point(114, 0);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new System.Drawing.Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // TrackWidthControl
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.TrackWidthControl, 0);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.TrackWidthControl, 4);
            this.TrackWidthControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.TrackWidthControl.EditValue = null;
            this.TrackWidthControl.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.TrackWidthControl.Location = new System.Drawing.Point(16, 97);
            this.TrackWidthControl.Margin = new System.Windows.Forms.Padding(0);
            this.TrackWidthControl.Name = "TrackWidthControl";
            this.TrackWidthControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.TrackWidthControl.Properties.Appearance.Options.UseFont = true;
            this.TrackWidthControl.Properties.AutoSize = false;
            this.TrackWidthControl.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.myFormMainContentTablePanel1.SetRow(this.TrackWidthControl, 2);
            this.TrackWidthControl.Size = new System.Drawing.Size(202, 22);
            this.TrackWidthControl.TabIndex = 0;
            this.TrackWidthControl.EditValueChanged += new System.EventHandler(this.TrackWidthControl_Scroll);
            // 
            // OriginalHeightControl
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.OriginalHeightControl, 3);
            this.OriginalHeightControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.OriginalHeightControl.Location = new System.Drawing.Point(158, 16);
            this.OriginalHeightControl.Name = "OriginalHeightControl";
            this.OriginalHeightControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.OriginalHeightControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.OriginalHeightControl.Properties.Appearance.Options.UseFont = true;
            this.OriginalHeightControl.Properties.Appearance.Options.UseForeColor = true;
            this.OriginalHeightControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.OriginalHeightControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.OriginalHeightControl.Properties.AutoHeight = false;
            this.OriginalHeightControl.Properties.NullValuePrompt = null;
            this.OriginalHeightControl.Properties.ReadOnly = true;
            this.OriginalHeightControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditingString | DevExpress.XtraEditors.ShowNullValuePromptOptions.Focused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            this.myFormMainContentTablePanel1.SetRow(this.OriginalHeightControl, 0);
            this.OriginalHeightControl.Size = new System.Drawing.Size(60, 30);
            this.OriginalHeightControl.TabIndex = 4;
            this.OriginalHeightControl.TabStop = false;
            // 
            // NewHeightControl
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.NewHeightControl, 3);
            this.NewHeightControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.NewHeightControl.Location = new System.Drawing.Point(158, 53);
            this.NewHeightControl.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.NewHeightControl.Name = "NewHeightControl";
            this.NewHeightControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.NewHeightControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.NewHeightControl.Properties.Appearance.Options.UseFont = true;
            this.NewHeightControl.Properties.Appearance.Options.UseForeColor = true;
            this.NewHeightControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.NewHeightControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.NewHeightControl.Properties.AutoHeight = false;
            this.NewHeightControl.Properties.NullValuePrompt = null;
            this.NewHeightControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditingString | DevExpress.XtraEditors.ShowNullValuePromptOptions.Focused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            this.myFormMainContentTablePanel1.SetRow(this.NewHeightControl, 1);
            this.NewHeightControl.Size = new System.Drawing.Size(60, 30);
            this.NewHeightControl.TabIndex = 8;
            this.NewHeightControl.TextChanged += new System.EventHandler(this.NewHeightControl_TextChanged);
            // 
            // OriginalWidthControl
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.OriginalWidthControl, 1);
            this.OriginalWidthControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.OriginalWidthControl.Location = new System.Drawing.Point(73, 16);
            this.OriginalWidthControl.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            this.OriginalWidthControl.Name = "OriginalWidthControl";
            this.OriginalWidthControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.OriginalWidthControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.OriginalWidthControl.Properties.Appearance.Options.UseFont = true;
            this.OriginalWidthControl.Properties.Appearance.Options.UseForeColor = true;
            this.OriginalWidthControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.OriginalWidthControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.OriginalWidthControl.Properties.AutoHeight = false;
            this.OriginalWidthControl.Properties.NullValuePrompt = null;
            this.OriginalWidthControl.Properties.ReadOnly = true;
            this.OriginalWidthControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditingString | DevExpress.XtraEditors.ShowNullValuePromptOptions.Focused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            this.myFormMainContentTablePanel1.SetRow(this.OriginalWidthControl, 0);
            this.OriginalWidthControl.Size = new System.Drawing.Size(60, 30);
            this.OriginalWidthControl.TabIndex = 2;
            this.OriginalWidthControl.TabStop = false;
            // 
            // NewWidthControl
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.NewWidthControl, 1);
            this.NewWidthControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.NewWidthControl.Location = new System.Drawing.Point(73, 53);
            this.NewWidthControl.Margin = new System.Windows.Forms.Padding(0, 0, 8, 14);
            this.NewWidthControl.Name = "NewWidthControl";
            this.NewWidthControl.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.NewWidthControl.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.NewWidthControl.Properties.Appearance.Options.UseFont = true;
            this.NewWidthControl.Properties.Appearance.Options.UseForeColor = true;
            this.NewWidthControl.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.NewWidthControl.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.NewWidthControl.Properties.AutoHeight = false;
            this.NewWidthControl.Properties.NullValuePrompt = null;
            this.NewWidthControl.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditingString | DevExpress.XtraEditors.ShowNullValuePromptOptions.Focused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue;
            this.myFormMainContentTablePanel1.SetRow(this.NewWidthControl, 1);
            this.NewWidthControl.Size = new System.Drawing.Size(60, 30);
            this.NewWidthControl.TabIndex = 6;
            this.NewWidthControl.TextChanged += new System.EventHandler(this.NewWidthControl_TextChanged);
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.labelControl5.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl5.Appearance.Options.UseFont = true;
            this.labelControl5.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.labelControl5, 0);
            this.labelControl5.IsGrayed = false;
            this.labelControl5.Location = new System.Drawing.Point(16, 59);
            this.labelControl5.Margin = new System.Windows.Forms.Padding(0);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Padding = new System.Windows.Forms.Padding(0, 0, 8, 14);
            this.myFormMainContentTablePanel1.SetRow(this.labelControl5, 1);
            this.labelControl5.Size = new System.Drawing.Size(35, 31);
            this.labelControl5.TabIndex = 5;
            this.labelControl5.Text = "Neu:";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.labelControl6.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl6.Appearance.Options.UseFont = true;
            this.labelControl6.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.labelControl6, 2);
            this.labelControl6.IsGrayed = false;
            this.labelControl6.Location = new System.Drawing.Point(141, 59);
            this.labelControl6.Margin = new System.Windows.Forms.Padding(0, 0, 8, 14);
            this.labelControl6.Name = "labelControl6";
            this.myFormMainContentTablePanel1.SetRow(this.labelControl6, 1);
            this.labelControl6.Size = new System.Drawing.Size(9, 17);
            this.labelControl6.TabIndex = 7;
            this.labelControl6.Text = "×";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.labelControl1, 0);
            this.labelControl1.IsGrayed = false;
            this.labelControl1.Location = new System.Drawing.Point(16, 22);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            this.labelControl1.Name = "labelControl1";
            this.myFormMainContentTablePanel1.SetRow(this.labelControl1, 0);
            this.labelControl1.Size = new System.Drawing.Size(49, 17);
            this.labelControl1.TabIndex = 1;
            this.labelControl1.Text = "Original:";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.labelControl2, 2);
            this.labelControl2.IsGrayed = false;
            this.labelControl2.Location = new System.Drawing.Point(141, 22);
            this.labelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 8, 7);
            this.labelControl2.Name = "labelControl2";
            this.myFormMainContentTablePanel1.SetRow(this.labelControl2, 0);
            this.labelControl2.Size = new System.Drawing.Size(9, 17);
            this.labelControl2.TabIndex = 3;
            this.labelControl2.Text = "×";
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            this.formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new System.Drawing.Size(237, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Auto, 100F)});
            this.myFormMainContentTablePanel1.Controls.Add(this.labelControl1);
            this.myFormMainContentTablePanel1.Controls.Add(this.OriginalWidthControl);
            this.myFormMainContentTablePanel1.Controls.Add(this.labelControl2);
            this.myFormMainContentTablePanel1.Controls.Add(this.OriginalHeightControl);
            this.myFormMainContentTablePanel1.Controls.Add(this.TrackWidthControl);
            this.myFormMainContentTablePanel1.Controls.Add(this.NewHeightControl);
            this.myFormMainContentTablePanel1.Controls.Add(this.labelControl5);
            this.myFormMainContentTablePanel1.Controls.Add(this.NewWidthControl);
            this.myFormMainContentTablePanel1.Controls.Add(this.labelControl6);
            this.myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 100F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Auto, 100F)});
            this.myFormMainContentTablePanel1.Size = new System.Drawing.Size(237, 136);
            this.myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // ScaleImageForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(237, 181);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.IconOptions.ShowIcon = false;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ScaleImageForm";
            this.ShowInTaskbar = false;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Größe";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.EditImageScaleForm_FormClosing);
            this.Load += new System.EventHandler(this.EditImageScaleForm_Load);
            this.SizeChanged += new System.EventHandler(this.ScaleImageForm_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.formBottomPanel1)).EndInit();
            this.formBottomPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tablePanel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrackWidthControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TrackWidthControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalHeightControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalHeightControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewHeightControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewHeightControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalWidthControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.OriginalWidthControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewWidthControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NewWidthControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myFormMainContentTablePanel1)).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.myFormMainContentTablePanel1.PerformLayout();
            this.ResumeLayout(false);

    }

    #endregion

    private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomTrackBar.MyTrackBarControl TrackWidthControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit OriginalHeightControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit NewHeightControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit OriginalWidthControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit NewWidthControl;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl5;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl6;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl2;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;
}
