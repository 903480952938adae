namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm;

partial class ManualFormScriptForm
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

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
        tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
        buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        buttonOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
        labelControl9 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
        urlTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
        formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
        myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
        formBottomPanel1.SuspendLayout();
        tablePanel1.BeginInit();
        tablePanel1.SuspendLayout();
        urlTextEdit.BeginInit();
        urlTextEdit.Properties.BeginInit();
        myFormMainContentTablePanel1.BeginInit();
        myFormMainContentTablePanel1.SuspendLayout();
        SuspendLayout();
        // 
        // formBottomPanel1
        // 
        formBottomPanel1.Controls.Add(tablePanel1);
        formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
        formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        formBottomPanel1.Location = new System.Drawing.Point(0, 87);
        formBottomPanel1.Name = "formBottomPanel1";
        formBottomPanel1.Size = new System.Drawing.Size(543, 44);
        formBottomPanel1.TabIndex = 1;
        // 
        // tablePanel1
        // 
        tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
        tablePanel1.Appearance.Options.UseBackColor = true;
        tablePanel1.AutoSize = false;
        tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 93F) });
        tablePanel1.Controls.Add(buttonOK);
        tablePanel1.Controls.Add(buttonCancel);
        tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        tablePanel1.Location = new System.Drawing.Point(15, 9);
        tablePanel1.Name = "tablePanel1";
        tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        tablePanel1.Size = new System.Drawing.Size(513, 26);
        tablePanel1.TabIndex = 5;
        // 
        // buttonCancel
        // 
        buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        buttonCancel.Appearance.Options.UseFont = true;
        buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonCancel, 2);
        buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
        buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
        buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
        buttonCancel.Location = new System.Drawing.Point(420, 0);
        buttonCancel.Margin = new System.Windows.Forms.Padding(0);
        buttonCancel.Name = "buttonCancel";
        tablePanel1.SetRow(buttonCancel, 0);
        buttonCancel.Size = new System.Drawing.Size(93, 26);
        buttonCancel.TabIndex = 1;
        buttonCancel.Text = "ABBRECHEN";
        buttonCancel.WantDrawFocusRectangle = true;
        // 
        // buttonOK
        // 
        buttonOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
        buttonOK.Appearance.Options.UseFont = true;
        buttonOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        buttonOK.AppearanceDisabled.Options.UseForeColor = true;
        tablePanel1.SetColumn(buttonOK, 1);
        buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
        buttonOK.Dock = System.Windows.Forms.DockStyle.Fill;
        buttonOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        buttonOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
        buttonOK.InternalImageOffset = new System.Drawing.Point(0, 0);
        buttonOK.Location = new System.Drawing.Point(322, 0);
        buttonOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
        buttonOK.Name = "buttonOK";
        tablePanel1.SetRow(buttonOK, 0);
        buttonOK.Size = new System.Drawing.Size(93, 26);
        buttonOK.TabIndex = 0;
        buttonOK.Text = "OK";
        buttonOK.WantDrawFocusRectangle = true;
        // 
        // labelControl9
        // 
        labelControl9.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        labelControl9.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        labelControl9.Appearance.Options.UseFont = true;
        labelControl9.Appearance.Options.UseForeColor = true;
        myFormMainContentTablePanel1.SetColumn(labelControl9, 0);
        labelControl9.IsGrayed = false;
        labelControl9.Location = new System.Drawing.Point(16, 16);
        labelControl9.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
        labelControl9.Name = "labelControl9";
        myFormMainContentTablePanel1.SetRow(labelControl9, 0);
        labelControl9.Size = new System.Drawing.Size(64, 17);
        labelControl9.TabIndex = 0;
        labelControl9.Text = "Skript-&URL:";
        // 
        // urlTextEdit
        // 
        myFormMainContentTablePanel1.SetColumn(urlTextEdit, 0);
        urlTextEdit.Dock = System.Windows.Forms.DockStyle.Top;
        urlTextEdit.Location = new System.Drawing.Point(16, 36);
        urlTextEdit.Margin = new System.Windows.Forms.Padding(0);
        urlTextEdit.Name = "urlTextEdit";
        urlTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        urlTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
        urlTextEdit.Properties.Appearance.Options.UseFont = true;
        urlTextEdit.Properties.Appearance.Options.UseForeColor = true;
        urlTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
        urlTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
        urlTextEdit.Properties.AutoHeight = false;
        urlTextEdit.Properties.NullValuePrompt = "Komplette, absolute URL";
        urlTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
        myFormMainContentTablePanel1.SetRow(urlTextEdit, 1);
        urlTextEdit.Size = new System.Drawing.Size(511, 30);
        urlTextEdit.TabIndex = 1;
        urlTextEdit.EditValueChanged += urlTextEdit_EditValueChanged;
        // 
        // formTopHorizontalLine
        // 
        formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
        formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
        formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
        formTopHorizontalLine.Name = "formTopHorizontalLine";
        formTopHorizontalLine.Size = new System.Drawing.Size(543, 1);
        formTopHorizontalLine.TabIndex = 3;
        // 
        // myFormMainContentTablePanel1
        // 
        myFormMainContentTablePanel1.AutoSize = true;
        myFormMainContentTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myFormMainContentTablePanel1.Controls.Add(labelControl9);
        myFormMainContentTablePanel1.Controls.Add(urlTextEdit);
        myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
        myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
        myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
        myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
        myFormMainContentTablePanel1.Size = new System.Drawing.Size(543, 86);
        myFormMainContentTablePanel1.TabIndex = 0;
        // 
        // ManualFormScriptForm
        // 
        AcceptButton = buttonOK;
        Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Appearance.Options.UseForeColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = buttonCancel;
        ClientSize = new System.Drawing.Size(543, 131);
        Controls.Add(myFormMainContentTablePanel1);
        Controls.Add(formBottomPanel1);
        Controls.Add(formTopHorizontalLine);
        FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "ManualFormScriptForm";
        ShowIcon = false;
        ShowInTaskbar = false;
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Skript";
        formBottomPanel1.ResumeLayout(false);
        formBottomPanel1.PerformLayout();
        tablePanel1.EndInit();
        tablePanel1.ResumeLayout(false);
        urlTextEdit.Properties.EndInit();
        urlTextEdit.EndInit();
        myFormMainContentTablePanel1.EndInit();
        myFormMainContentTablePanel1.ResumeLayout(false);
        myFormMainContentTablePanel1.PerformLayout();
        ResumeLayout(false);
        PerformLayout();
    }

    private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOK;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl labelControl9;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit urlTextEdit;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
    private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;

    #endregion

}
