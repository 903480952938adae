namespace NorvoFen.Main.Layout.Create;
using NorvoFen.Main.PageContent.Articles.Styles.Storing;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ExtendedControls.Core.Skinning.CustomButton.Normal;
using ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using ExtendedControls.Core.Skinning.CustomForm;
using ExtendedControls.Core.Skinning.CustomLabelEdit;
using ExtendedControls.Core.Skinning.CustomPanel;
using ExtendedControls.Core.Skinning.CustomTextEdit.Normal;

partial class CreateNewLayoutForm
{
    private IContainer components = null;

    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        this.folderScopeComboBox = new MyComboBoxEdit();
        this.nameLabel = new MyLabelControl();
        this.nameTextBox = new MyTextEdit();
        this.label2 = new MyLabelControl();
        this.formBottomPanel1 = new FormBottomPanel();
        this.tablePanel1 = new MyFooterTablePanel();
        this.buttonCancel = new MySimpleButton();
        this.buttonOK = new MySimpleButton();
        this.formTopHorizontalLine = new FormTopHorizontalLine();
        this.myFormMainContentTablePanel2 = new MyFormMainContentTablePanel();

        ((ISupportInitialize)this.folderScopeComboBox.Properties).BeginInit();
        ((ISupportInitialize)this.nameTextBox).BeginInit();
        ((ISupportInitialize)this.nameTextBox.Properties).BeginInit();
        this.formBottomPanel1.SuspendLayout();
        ((ISupportInitialize)this.tablePanel1).BeginInit();
        this.tablePanel1.SuspendLayout();
        ((ISupportInitialize)this.myFormMainContentTablePanel2)
            .BeginInit();
        this.myFormMainContentTablePanel2.SuspendLayout();
        this.SuspendLayout();

        this.myFormMainContentTablePanel2
            .SetColumn(this.folderScopeComboBox, 1);
        this.folderScopeComboBox.DisplayMember = null;
        this.folderScopeComboBox.Dock = DockStyle.Top;
        this.folderScopeComboBox.Location = new Point(98, 53);
        this.folderScopeComboBox.Margin = new Padding(0);
        this.folderScopeComboBox.Name = "folderScopeComboBox";
        this.folderScopeComboBox
            .Properties.AllowFocused = false;
        this.folderScopeComboBox
            .Properties.Appearance.Font = new Font(
            "Segoe UI",
            10F,
            FontStyle.Regular,
            GraphicsUnit.Point);
        this.folderScopeComboBox
            .Properties.Appearance.Options.UseFont
            = true;
        this.folderScopeComboBox.Properties.AppearanceDisabled
            .ForeColor = Color.FromArgb(185, 185, 185);
        this.folderScopeComboBox.Properties.AppearanceDisabled
            .Options.UseForeColor = true;
        this.folderScopeComboBox
            .Properties.AutoHeight = false;
        this.folderScopeComboBox.Properties
            .Buttons.AddRange(new DevExpress.XtraEditors
            .Controls.EditorButton[]
        {
            new(DevExpress.XtraEditors.Controls
                .ButtonPredefines.Combo)
        });
        this.folderScopeComboBox
            .Properties.DropDownRows = 20;
        this.folderScopeComboBox
            .Properties.NullValuePrompt = null;
        this.folderScopeComboBox
            .Properties.ShowNullValuePrompt
            = DevExpress.XtraEditors.ShowNullValuePromptOptions
                .EmptyValue |
              DevExpress.XtraEditors.ShowNullValuePromptOptions
                .Focused |
              DevExpress.XtraEditors.ShowNullValuePromptOptions
                .NullText;
        this.folderScopeComboBox
            .Properties.TextEditStyle
            = DevExpress.XtraEditors.Controls
                .TextEditStyles.DisableTextEditor;
        this.myFormMainContentTablePanel2
            .SetRow(this.folderScopeComboBox, 1);
        this.folderScopeComboBox.Size = new Size(322, 30);
        this.folderScopeComboBox.TabIndex = 3;
        this.folderScopeComboBox
            .SelectedIndexChanged += this
            .folderScopeComboBox_SelectedIndexChanged;

        this.nameLabel.Appearance.Font
            = new Font(
                "Segoe UI",
                10F,
                FontStyle.Regular,
                GraphicsUnit.Point);
        this.nameLabel.Appearance.ForeColor
            = Color.FromArgb(79, 79, 79);
        this.nameLabel.Appearance.Options.UseFont
            = true;
        this.nameLabel.Appearance.Options.UseForeColor
            = true;
        this.myFormMainContentTablePanel2
            .SetColumn(this.nameLabel, 0);
        this.nameLabel.IsGrayed = false;
        this.nameLabel.Location = new Point(16, 22);
        this.nameLabel.Margin = new Padding(0, 0, 8, 0);
        this.nameLabel.Name = "nameLabel";
        this.myFormMainContentTablePanel2
            .SetRow(this.nameLabel, 0);
        this.nameLabel.Size = new Size(38, 17);
        this.nameLabel.TabIndex = 0;
        this.nameLabel.Text = "&Name:";

        this.myFormMainContentTablePanel2
            .SetColumn(this.nameTextBox, 1);
        this.nameTextBox.Dock = DockStyle.Top;
        this.nameTextBox.Location = new Point(98, 16);
        this.nameTextBox.Name = "nameTextBox";
        this.nameTextBox.Properties.Appearance.Font
            = new Font(
                "Segoe UI",
                10F,
                FontStyle.Regular,
                GraphicsUnit.Point);
        this.nameTextBox.Properties.Appearance.ForeColor
            = Color.FromArgb(79, 79, 79);
        this.nameTextBox.Properties.Appearance.Options.UseFont
            = true;
        this.nameTextBox.Properties.Appearance.Options.UseForeColor
            = true;
        this.nameTextBox.Properties.AppearanceDisabled
            .ForeColor = Color.FromArgb(185, 185, 185);
        this.nameTextBox.Properties.AppearanceDisabled
            .Options.UseForeColor = true;
        this.nameTextBox.Properties.AutoHeight = false;
        this.nameTextBox.Properties.NullValuePrompt = null;
        this.nameTextBox.Properties.ShowNullValuePrompt
            = DevExpress.XtraEditors.ShowNullValuePromptOptions
                .EmptyValue |
              DevExpress.XtraEditors.ShowNullValuePromptOptions
                .Focused |
              DevExpress.XtraEditors.ShowNullValuePromptOptions
                .NullText;
        this.myFormMainContentTablePanel2
            .SetRow(this.nameTextBox, 0);
        this.nameTextBox.Size = new Size(322, 30);
        this.nameTextBox.TabIndex = 1;
        this.nameTextBox.EditValueChanged += this
            .nameTextBox_EditValueChanged;

        this.label2.Appearance.Font
            = new Font(
                "Segoe UI",
                10F,
                FontStyle.Regular,
                GraphicsUnit.Point);
        this.label2.Appearance.ForeColor
            = Color.FromArgb(79, 79, 79);
        this.label2.Appearance.Options.UseFont
            = true;
        this.label2.Appearance.Options.UseForeColor
            = true;
        this.myFormMainContentTablePanel2
            .SetColumn(this.label2, 0);
        this.label2.IsGrayed = false;
        this.label2.Location = new Point(16, 59);
        this.label2.Margin = new Padding(0, 0, 8, 0);
        this.label2.Name = "label2";
        this.myFormMainContentTablePanel2
            .SetRow(this.label2, 1);
        this.label2.Size = new Size(74, 17);
        this.label2.TabIndex = 2;
        this.label2.Text = "&Speichern in:";

        this.formBottomPanel1.Controls.Add(this.tablePanel1);
        this.formBottomPanel1.Dock = DockStyle.Bottom;
        this.formBottomPanel1.Font = new Font(
            "Segoe UI",
            13F,
            FontStyle.Regular,
            GraphicsUnit.Point);
        this.formBottomPanel1.Location = new Point(0, 103);
        this.formBottomPanel1.Name = "formBottomPanel1";
        this.formBottomPanel1.Size = new Size(436, 44);
        this.formBottomPanel1.TabIndex = 1;

        this.tablePanel1.Appearance.BackColor
            = Color.Transparent;
        this.tablePanel1.Appearance.Options.UseBackColor
            = true;
        this.tablePanel1.AutoSize = false;
        this.tablePanel1.Columns.AddRange(new DevExpress
            .Utils.Layout.TablePanelColumn[]
        {
            new DevExpress.Utils.Layout.TablePanelColumn(
                DevExpress.Utils.Layout
                    .TablePanelEntityStyle.Relative,
                100F),
            new DevExpress.Utils.Layout.TablePanelColumn(
                DevExpress.Utils.Layout
                    .TablePanelEntityStyle.Absolute,
                98F),
            new DevExpress.Utils.Layout.TablePanelColumn(
                DevExpress.Utils.Layout
                    .TablePanelEntityStyle.Absolute,
                93F)
        });
        this.tablePanel1.Controls.Add(this.buttonOK);
        this.tablePanel1.Controls.Add(this.buttonCancel);
        this.tablePanel1.Dock = DockStyle.Fill;
        this.tablePanel1.Location = new Point(15, 9);
        this.tablePanel1.Name = "tablePanel1";
        this.tablePanel1.Rows.AddRange(new DevExpress
            .Utils.Layout.TablePanelRow[]
        {
            new DevExpress.Utils.Layout.TablePanelRow(
                DevExpress.Utils.Layout
                    .TablePanelEntityStyle.Absolute,
                26F),
            new DevExpress.Utils.Layout.TablePanelRow(
                DevExpress.Utils.Layout
                    .TablePanelEntityStyle.Relative,
                100F)
        });
        this.tablePanel1.Size = new Size(406, 26);
        this.tablePanel1.TabIndex = 0;

        this.buttonCancel.Appearance.Font = new Font(
            "Segoe UI",
            9F,
            FontStyle.Bold,
            GraphicsUnit.Point);
        this.buttonCancel.Appearance.Options.UseFont
            = true;
        this.buttonCancel.AppearanceDisabled.ForeColor
            = Color.FromArgb(185, 185, 185);
        this.buttonCancel.AppearanceDisabled
            .Options.UseForeColor = true;
        this.tablePanel1.SetColumn(this.buttonCancel, 2);
        this.buttonCancel.DialogResult
            = DialogResult.Cancel;
        this.buttonCancel.Dock = DockStyle.Fill;
        this.buttonCancel.ImageOptions
            .AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonCancel.InternalCaptionOffset
            = new Point(0, 0);
        this.buttonCancel.InternalImageOffset
            = new Point(0, 0);
        this.buttonCancel.Location = new Point(313, 0);
        this.buttonCancel.Margin = new Padding(0);
        this.buttonCancel.Name = "buttonCancel";
        this.tablePanel1.SetRow(this.buttonCancel, 0);
        this.buttonCancel.Size = new Size(93, 26);
        this.buttonCancel.TabIndex = 1;
        this.buttonCancel.Text = "ABBRECHEN";
        this.buttonCancel.WantDrawFocusRectangle = true;

        this.buttonOK.Appearance.Font = new Font(
            "Segoe UI",
            9F,
            FontStyle.Bold,
            GraphicsUnit.Point);
        this.buttonOK.Appearance.Options.UseFont
            = true;
        this.buttonOK.AppearanceDisabled.ForeColor
            = Color.FromArgb(185, 185, 185);
        this.buttonOK.AppearanceDisabled
            .Options.UseForeColor = true;
        this.tablePanel1.SetColumn(this.buttonOK, 1);
        this.buttonOK.DialogResult = DialogResult.OK;
        this.buttonOK.Dock = DockStyle.Fill;
        this.buttonOK.ImageOptions
            .AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
        this.buttonOK.InternalCaptionOffset
            = new Point(0, 0);
        this.buttonOK.InternalImageOffset
            = new Point(0, 0);
        this.buttonOK.Location = new Point(215, 0);
        this.buttonOK.Margin = new Padding(0, 0, 5, 0);
        this.buttonOK.Name = "buttonOK";
        this.tablePanel1.SetRow(this.buttonOK, 0);
        this.buttonOK.Size = new Size(93, 26);
        this.buttonOK.TabIndex = 0;
        this.buttonOK.Text = "ERSTELLEN";
        this.buttonOK.WantDrawFocusRectangle = true;
        this.buttonOK.Click += new EventHandler(
            this.buttonOK_Click);

        this.formTopHorizontalLine.Dock = DockStyle.Top;
        this.formTopHorizontalLine.Font = new Font(
            "Segoe UI Semibold",
            13F,
            FontStyle.Regular,
            GraphicsUnit.Point);
        this.formTopHorizontalLine.Location = new Point(0, 0);
        this.formTopHorizontalLine.Name
            = "formTopHorizontalLine";
        this.formTopHorizontalLine.Size
            = new Size(436, 1);
        this.formTopHorizontalLine.TabIndex = 3;

        this.myFormMainContentTablePanel2.AutoSize = true;
        this.myFormMainContentTablePanel2.Columns.AddRange(new DevExpress
            .Utils.Layout.TablePanelColumn[]
        {
            new DevExpress.Utils.Layout.TablePanelColumn(
                DevExpress.Utils.Layout
                    .TablePanelEntityStyle.AutoSize,
                5F),
            new DevExpress.Utils.Layout.TablePanelColumn(
                DevExpress.Utils.Layout
                    .TablePanelEntityStyle.Relative,
                100F)
        });
        this.myFormMainContentTablePanel2.Controls.Add(
            this.nameLabel);
        this.myFormMainContentTablePanel2.Controls.Add(
            this.nameTextBox);
        this.myFormMainContentTablePanel2.Controls.Add(
            this.label2);
        this.myFormMainContentTablePanel2.Controls.Add(
            this.folderScopeComboBox);
        this.myFormMainContentTablePanel2.Dock = DockStyle.Fill;
        this.myFormMainContentTablePanel2.Location = new Point(0, 1);
        this.myFormMainContentTablePanel2.Name
            = "myFormMainContentTablePanel2";
        this.myFormMainContentTablePanel2.Rows.AddRange(new DevExpress
            .Utils.Layout.TablePanelRow[]
        {
            new DevExpress.Utils.Layout.TablePanelRow(
                DevExpress.Utils.Layout
                    .TablePanelEntityStyle.AutoSize,
                26F),
            new DevExpress.Utils.Layout.TablePanelRow(
                DevExpress.Utils.Layout
                    .TablePanelEntityStyle.AutoSize,
                26F),
            new DevExpress.Utils.Layout.TablePanelRow(
                DevExpress.Utils.Layout
                    .TablePanelEntityStyle.Relative,
                100F)
        });
        this.myFormMainContentTablePanel2.Size
            = new Size(436, 102);
        this.myFormMainContentTablePanel2.TabIndex = 0;

        this.AcceptButton = this.buttonOK;
        this.Appearance.BackColor
            = Color.FromArgb(250, 250, 250);
        this.Appearance.ForeColor
            = Color.FromArgb(54, 59, 67);
        this.Appearance.Options.UseBackColor
            = true;
        this.Appearance.Options.UseFont
            = true;
        this.Appearance.Options.UseForeColor
            = true;
        this.AutoScaleDimensions = new SizeF(7F, 17F);
        this.AutoScaleMode = AutoScaleMode.Font;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new Size(436, 147);
        this.Controls.Add(this.myFormMainContentTablePanel2);
        this.Controls.Add(this.formBottomPanel1);
        this.Controls.Add(this.formTopHorizontalLine);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "CreateNewLayoutForm";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition
            = FormStartPosition.CenterParent;
        this.Text = "Neues Layout";
        this.Load += new EventHandler(
            this.CreateNewLayoutForm_Load);

        ((ISupportInitialize)this.folderScopeComboBox.Properties)
            .EndInit();
        ((ISupportInitialize)this.nameTextBox.Properties)
            .EndInit();
        ((ISupportInitialize)this.nameTextBox).EndInit();
        this.formBottomPanel1.ResumeLayout(false);
        this.formBottomPanel1.PerformLayout();
        ((ISupportInitialize)this.tablePanel1).EndInit();
        this.tablePanel1.ResumeLayout(false);
        ((ISupportInitialize)this.myFormMainContentTablePanel2)
            .EndInit();
        this.myFormMainContentTablePanel2.ResumeLayout(false);
        this.myFormMainContentTablePanel2.PerformLayout();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
