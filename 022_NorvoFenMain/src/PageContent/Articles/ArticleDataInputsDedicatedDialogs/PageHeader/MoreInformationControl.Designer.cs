namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.PageHeader
{
    using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
    using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

    partial class MoreInformationControl
    {
        private System.ComponentModel.IContainer components = null;

        private MyLabelControl myLabelControl1;
        private MySpinEdit durationPerImageSpinEdit;
        private MyComboBoxEdit effectComboBox;
        private MyLabelControl myLabelControl3;
        private MyCheckEdit autoplayCheckEdit;
        private MyHyperLinkEdit buttonMoreOptions;
        private MyNormalTablePanel myNormalTablePanel1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            myLabelControl1 = new MyLabelControl();
            durationPerImageSpinEdit = new MySpinEdit();
            effectComboBox = new MyComboBoxEdit();
            myLabelControl3 = new MyLabelControl();
            autoplayCheckEdit = new MyCheckEdit();
            buttonMoreOptions = new MyHyperLinkEdit();
            myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)durationPerImageSpinEdit).BeginInit();
            ((System.ComponentModel.ISupportInitialize)durationPerImageSpinEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)effectComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)autoplayCheckEdit.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)buttonMoreOptions.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // myLabelControl1 ("Sekunden pro Bild")
            // 
            myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl1, 4);
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new System.Drawing.Point(396, 6);
            myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel1.SetRow(myLabelControl1, 0);
            myLabelControl1.Size = new System.Drawing.Size(106, 17);
            myLabelControl1.TabIndex = 4;
            myLabelControl1.Text = "Sekunden pro Bild";
            // 
            // durationPerImageSpinEdit
            // 
            myNormalTablePanel1.SetColumn(durationPerImageSpinEdit, 3);
            durationPerImageSpinEdit.Dock = System.Windows.Forms.DockStyle.Top;
            durationPerImageSpinEdit.EditValue = new decimal(new int[] { 7, 0, 0, 0 });
            durationPerImageSpinEdit.Location = new System.Drawing.Point(327, 0);
            durationPerImageSpinEdit.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            durationPerImageSpinEdit.Name = "durationPerImageSpinEdit";
            durationPerImageSpinEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            durationPerImageSpinEdit.Properties.Appearance.Options.UseFont = true;
            durationPerImageSpinEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            durationPerImageSpinEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            durationPerImageSpinEdit.Properties.AutoHeight = false;
            durationPerImageSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            durationPerImageSpinEdit.Properties.IsFloatValue = false;
            durationPerImageSpinEdit.Properties.Mask.EditMask = "N00";
            durationPerImageSpinEdit.Properties.MaxValue = new decimal(new int[] { 3600, 0, 0, 0 });
            durationPerImageSpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            myNormalTablePanel1.SetRow(durationPerImageSpinEdit, 0);
            durationPerImageSpinEdit.Size = new System.Drawing.Size(61, 30);
            durationPerImageSpinEdit.TabIndex = 3;
            // 
            // effectComboBox
            // 
            myNormalTablePanel1.SetColumn(effectComboBox, 1);
            effectComboBox.DisplayMember = null;
            effectComboBox.Dock = System.Windows.Forms.DockStyle.Top;
            effectComboBox.EditValue = "Slide in";
            effectComboBox.Location = new System.Drawing.Point(42, 0);
            effectComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            effectComboBox.Name = "effectComboBox";
            effectComboBox.Properties.AllowFocused = false;
            effectComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            effectComboBox.Properties.Appearance.Options.UseFont = true;
            effectComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            effectComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            effectComboBox.Properties.AutoHeight = false;
            effectComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            effectComboBox.Properties.DropDownRows = 20;
            effectComboBox.Properties.NullValuePrompt = null;
            effectComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            effectComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            myNormalTablePanel1.SetRow(effectComboBox, 0);
            effectComboBox.Size = new System.Drawing.Size(114, 30);
            effectComboBox.TabIndex = 1;
            // 
            // myLabelControl3 ("Effekt:")
            // 
            myLabelControl3.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            myLabelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl3.Appearance.Options.UseFont = true;
            myLabelControl3.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl3, 0);
            myLabelControl3.IsGrayed = false;
            myLabelControl3.Location = new System.Drawing.Point(0, 6);
            myLabelControl3.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            myLabelControl3.Name = "myLabelControl3";
            myNormalTablePanel1.SetRow(myLabelControl3, 0);
            myLabelControl3.Size = new System.Drawing.Size(35, 17);
            myLabelControl3.TabIndex = 0;
            myLabelControl3.Text = "Effekt:";
            // 
            // autoplayCheckEdit
            // 
            myNormalTablePanel1.SetColumn(autoplayCheckEdit, 2);
            autoplayCheckEdit.Location = new System.Drawing.Point(164, 6);
            autoplayCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 8, 0);
            autoplayCheckEdit.Name = "autoplayCheckEdit";
            autoplayCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            autoplayCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            autoplayCheckEdit.Properties.Appearance.Options.UseFont = true;
            autoplayCheckEdit.Properties.Appearance.Options.UseForeColor = true;
            autoplayCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            autoplayCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            autoplayCheckEdit.Properties.AutoWidth = true;
            autoplayCheckEdit.Properties.Caption = "Automatisch abspielen";
            myNormalTablePanel1.SetRow(autoplayCheckEdit, 0);
            autoplayCheckEdit.Size = new System.Drawing.Size(155, 17);
            autoplayCheckEdit.TabIndex = 2;
            autoplayCheckEdit.CheckedChanged += new System.EventHandler(this.autoplayCheckEdit_CheckedChanged);
            // 
            // buttonMoreOptions
            // 
            buttonMoreOptions.AllowAutoWidth = true;
            buttonMoreOptions.CausesValidation = false;
            myNormalTablePanel1.SetColumn(buttonMoreOptions, 4);
            myNormalTablePanel1.SetColumnSpan(buttonMoreOptions, 2);
            buttonMoreOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonMoreOptions.EditValue = "Mehr";
            buttonMoreOptions.HoverColor = System.Drawing.Color.Empty;
            buttonMoreOptions.Location = new System.Drawing.Point(396, 37);
            buttonMoreOptions.Margin = new System.Windows.Forms.Padding(0, 7, 0, 0);
            buttonMoreOptions.Name = "buttonMoreOptions";
            buttonMoreOptions.Properties.AllowFocused = false;
            buttonMoreOptions.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            buttonMoreOptions.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            buttonMoreOptions.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 98, 163);
            buttonMoreOptions.Properties.Appearance.Options.UseBackColor = true;
            buttonMoreOptions.Properties.Appearance.Options.UseFont = true;
            buttonMoreOptions.Properties.Appearance.Options.UseForeColor = true;
            buttonMoreOptions.Properties.Appearance.Options.UseTextOptions = true;
            buttonMoreOptions.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            buttonMoreOptions.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            buttonMoreOptions.Properties.ReadOnly = true;
            myNormalTablePanel1.SetRow(buttonMoreOptions, 1);
            buttonMoreOptions.Size = new System.Drawing.Size(113, 22);
            buttonMoreOptions.TabIndex = 6;
            buttonMoreOptions.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.buttonMoreOptions_OpenLink);
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F)});
            myNormalTablePanel1.Controls.Add(buttonMoreOptions);
            myNormalTablePanel1.Controls.Add(myLabelControl1);
            myNormalTablePanel1.Controls.Add(myLabelControl3);
            myNormalTablePanel1.Controls.Add(effectComboBox);
            myNormalTablePanel1.Controls.Add(autoplayCheckEdit);
            myNormalTablePanel1.Controls.Add(durationPerImageSpinEdit);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 100F)});
            myNormalTablePanel1.Size = new System.Drawing.Size(509, 59);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // MoreInformationControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = false;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel1);
            Name = "MoreInformationControl";
            Size = new System.Drawing.Size(509, 59);
            Load += new System.EventHandler(this.MoreInformationControl_Load);
            ((System.ComponentModel.ISupportInitialize)durationPerImageSpinEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)durationPerImageSpinEdit).EndInit();
            ((System.ComponentModel.ISupportInitialize)effectComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)autoplayCheckEdit.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)buttonMoreOptions.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
