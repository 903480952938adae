using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;

namespace NorvoFen.Main.ErrorHandling
{
    partial class TextBoxForm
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
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextBoxForm));
            textTextBox = new MyNonSelectingMemoEdit();
            button1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            formBottomPanel1 = new FormBottomPanel();
            tablePanel2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            buttonOptions = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton();
            formTopHorizontalLine = new FormTopHorizontalLine();
            ((System.ComponentModel.ISupportInitialize)textTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)textTextBox.Properties).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel2).BeginInit();
            tablePanel2.SuspendLayout();
            SuspendLayout();
            // 
            // textTextBox
            // 
            textTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            textTextBox.EditValue = "";
            textTextBox.Location = new System.Drawing.Point(0, 1);
            textTextBox.Name = "textTextBox";
            textTextBox.Properties.Appearance.BackColor = System.Drawing.SystemColors.Window;
            textTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            textTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            textTextBox.Properties.Appearance.Options.UseBackColor = true;
            textTextBox.Properties.Appearance.Options.UseFont = true;
            textTextBox.Properties.Appearance.Options.UseForeColor = true;
            textTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            textTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textTextBox.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            textTextBox.Properties.HideSelection = false;
            textTextBox.Properties.MaxLength = 2147483640;
            textTextBox.Properties.NullValuePrompt = null;
            textTextBox.Properties.ReadOnly = true;
            textTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorReadOnly;
            textTextBox.Size = new System.Drawing.Size(441, 393);
            textTextBox.TabIndex = 0;
            textTextBox.EditValueChanged += textBox1_TextChanged;
            textTextBox.KeyDown += textBox1_KeyDown;
            // 
            // button1
            // 
            button1.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            button1.Appearance.Options.UseFont = true;
            button1.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            button1.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(button1, 2);
            button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            button1.Dock = System.Windows.Forms.DockStyle.Fill;
            button1.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            button1.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            button1.InternalImageOffset = new System.Drawing.Point(0, 0);
            button1.Location = new System.Drawing.Point(318, 0);
            button1.Margin = new System.Windows.Forms.Padding(0);
            button1.Name = "button1";
            tablePanel2.SetRow(button1, 0);
            button1.Size = new System.Drawing.Size(93, 26);
            button1.TabIndex = 0;
            button1.Text = "SCHLIESSEN";
            button1.WantDrawFocusRectangle = true;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel2);
            formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            formBottomPanel1.Location = new System.Drawing.Point(0, 394);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(441, 44);
            formBottomPanel1.TabIndex = 0;
            // 
            // tablePanel2
            // 
            tablePanel2.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel2.Appearance.Options.UseBackColor = true;
            tablePanel2.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel2.Controls.Add(button1);
            tablePanel2.Controls.Add(buttonOptions);
            tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel2.Location = new System.Drawing.Point(15, 9);
            tablePanel2.Name = "tablePanel2";
            tablePanel2.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel2.Size = new System.Drawing.Size(411, 26);
            tablePanel2.TabIndex = 0;
            // 
            // buttonOptions
            // 
            buttonOptions.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonOptions.Appearance.Options.UseFont = true;
            tablePanel2.SetColumn(buttonOptions, 0);
            buttonOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonOptions.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonOptions.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonOptions.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonOptions.ImageOptions.SvgImage");
            buttonOptions.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonOptions.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonOptions.Location = new System.Drawing.Point(0, 0);
            buttonOptions.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonOptions.Name = "buttonOptions";
            tablePanel2.SetRow(buttonOptions, 0);
            buttonOptions.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonOptions.Size = new System.Drawing.Size(26, 26);
            buttonOptions.TabIndex = 7;
            buttonOptions.TabStop = false;
            buttonOptions.ToolTip = "Details";
            buttonOptions.Visible = false;
            buttonOptions.Click += buttonOptions_Click;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(441, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // TextBoxForm
            // 
            AcceptButton = button1;
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = button1;
            ClientSize = new System.Drawing.Size(441, 438);
            Controls.Add(textTextBox);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            IconOptions.Icon = (System.Drawing.Icon)resources.GetObject("TextBoxForm.IconOptions.Icon");
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(443, 470);
            Name = "TextBoxForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Text";
            FormClosing += TextBoxForm_FormClosing;
            Load += TextBoxForm_Load;
            ((System.ComponentModel.ISupportInitialize)textTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)textTextBox).EndInit();
            formBottomPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)tablePanel2).EndInit();
            tablePanel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        private MyNonSelectingMemoEdit textTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton button1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer.MyFormFooterSimpleButton buttonOptions;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel2;
        #endregion
    }
}
