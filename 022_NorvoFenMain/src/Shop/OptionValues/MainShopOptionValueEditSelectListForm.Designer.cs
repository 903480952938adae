namespace NorvoFen.Main.Shop.OptionValues
{
    partial class MainShopOptionValueEditSelectListForm
    {
        private System.ComponentModel.IContainer components = null;

        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl panel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdCancel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton CmdOK;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonReset;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit comboBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainShopOptionValueEditSelectListForm));
            panel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyPanelControl();
            comboBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            buttonReset = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            CmdCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            CmdOK = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            ((System.ComponentModel.ISupportInitialize)panel1).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)comboBox.Properties).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel2).BeginInit();
            tablePanel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            panel1.Appearance.Options.UseBackColor = true;
            panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panel1.Controls.Add(comboBox);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 1);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(24);
            panel1.Size = new System.Drawing.Size(561, 79);
            panel1.TabIndex = 0;
            // 
            // comboBox
            // 
            comboBox.DisplayMember = null;
            comboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            comboBox.Location = new System.Drawing.Point(24, 24);
            comboBox.Name = "comboBox";
            comboBox.Properties.AllowFocused = false;
            comboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            comboBox.Properties.Appearance.Options.UseFont = true;
            comboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            comboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            comboBox.Properties.AutoHeight = false;
            comboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            comboBox.Properties.DropDownRows = 20;
            comboBox.Properties.NullValuePrompt = null;
            comboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorNotFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.ValueIsNull;
            comboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            comboBox.Size = new System.Drawing.Size(513, 30);
            comboBox.TabIndex = 0;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel2);
            formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            formBottomPanel1.Location = new System.Drawing.Point(0, 80);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(561, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel2
            // 
            tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel2.Appearance.Options.UseBackColor = true;
            tablePanel2.AutoSize = false;
            tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel2.Controls.Add(buttonReset);
            tablePanel2.Controls.Add(CmdCancel);
            tablePanel2.Controls.Add(CmdOK);
            tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel2.Location = new System.Drawing.Point(15, 9);
            tablePanel2.Name = "tablePanel2";
            tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel2.Size = new System.Drawing.Size(531, 26);
            tablePanel2.TabIndex = 7;
            // 
            // buttonReset
            // 
            buttonReset.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            buttonReset.Appearance.Options.UseFont = true;
            tablePanel2.SetColumn(buttonReset, 0);
            buttonReset.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonReset.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonReset.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonReset.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonReset.ImageOptions.SvgImage");
            buttonReset.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonReset.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonReset.Location = new System.Drawing.Point(0, 0);
            buttonReset.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonReset.Name = "buttonReset";
            tablePanel2.SetRow(buttonReset, 0);
            buttonReset.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonReset.Size = new System.Drawing.Size(26, 26);
            buttonReset.TabIndex = 2;
            buttonReset.TabStop = false;
            buttonReset.ToolTip = "Zurücksetzen";
            buttonReset.Click += buttonReset_Click;
            // 
            // CmdCancel
            // 
            CmdCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            CmdCancel.Appearance.Options.UseFont = true;
            CmdCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(CmdCancel, 3);
            CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            CmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            CmdCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CmdCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdCancel.Location = new System.Drawing.Point(438, 0);
            CmdCancel.Margin = new System.Windows.Forms.Padding(0);
            CmdCancel.Name = "CmdCancel";
            tablePanel2.SetRow(CmdCancel, 0);
            CmdCancel.Size = new System.Drawing.Size(93, 26);
            CmdCancel.TabIndex = 1;
            CmdCancel.Text = "ABBRECHEN";
            CmdCancel.WantDrawFocusRectangle = true;
            // 
            // CmdOK
            // 
            CmdOK.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            CmdOK.Appearance.Options.UseFont = true;
            CmdOK.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(CmdOK, 2);
            CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            CmdOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            CmdOK.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            CmdOK.InternalImageOffset = new System.Drawing.Point(0, 0);
            CmdOK.Location = new System.Drawing.Point(340, 0);
            CmdOK.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            CmdOK.Name = "CmdOK";
            tablePanel2.SetRow(CmdOK, 0);
            CmdOK.Size = new System.Drawing.Size(93, 26);
            CmdOK.TabIndex = 0;
            CmdOK.Text = "OK";
            CmdOK.WantDrawFocusRectangle = true;
            CmdOK.Click += buttonOK_Click;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(561, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // MainShopOptionValueEditSelectListForm
            // 
            AcceptButton = CmdOK;
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = CmdCancel;
            ClientSize = new System.Drawing.Size(561, 124);
            Controls.Add(panel1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MainShopOptionValueEditSelectListForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Wert";
            Load += MainShopOptionValueEditSingleLineHtmlForm_Load;
            ((System.ComponentModel.ISupportInitialize)panel1).EndInit();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)comboBox.Properties).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel2).EndInit();
            tablePanel2.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
