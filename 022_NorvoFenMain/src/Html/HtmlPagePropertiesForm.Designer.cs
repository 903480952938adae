using System.Windows.Forms;
namespace NorvoFen.Main.Html
{
    partial class HtmlPagePropertiesForm
    {
        private System.ComponentModel.IContainer components;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
        private ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit pathTextBox;
        private ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonOpenUrl;
        private ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;
        private ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;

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
            pathTextBox = new ExtendedControls.Core.Skinning.CustomMemoEdit.MyMemoEdit();
            buttonCancel = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            formBottomPanel1 = new ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            buttonOpenUrl = new ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            tablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            myFormMainContentTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            formTopHorizontalLine = new ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            ((System.ComponentModel.ISupportInitialize)pathTextBox.Properties).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
            myFormMainContentTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // pathTextBox
            // 
            myFormMainContentTablePanel1.SetColumn(pathTextBox, 0);
            pathTextBox.Dock = DockStyle.Fill;
            pathTextBox.Location = new Point(16, 16);
            pathTextBox.Name = "pathTextBox";
            pathTextBox.Margin = new Padding(0, 0, 0, 0);
            pathTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            pathTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            pathTextBox.Properties.Appearance.Options.UseFont = true;
            pathTextBox.Properties.Appearance.Options.UseForeColor = true;
            pathTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            pathTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            pathTextBox.Properties.NullValuePrompt = null;
            pathTextBox.Properties.ReadOnly = true;
            pathTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myFormMainContentTablePanel1.SetRow(pathTextBox, 0);
            pathTextBox.Size = new Size(367, 97);
            pathTextBox.TabIndex = 0;
            // 
            // buttonCancel
            // 
            buttonCancel.Appearance.Font = new Font("Segoe UI", 9.0F, FontStyle.Bold, GraphicsUnit.Point);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonCancel, 2);
            buttonCancel.DialogResult = DialogResult.Cancel;
            buttonCancel.Dock = DockStyle.Fill;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            buttonCancel.InternalCaptionOffset = new Point(0, 0);
            buttonCancel.InternalImageOffset = new Point(0, 0);
            buttonCancel.Location = new Point(276, 0);
            buttonCancel.Margin = new Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel1.SetRow(buttonCancel, 0);
            buttonCancel.Size = new Size(93, 26);
            buttonCancel.TabIndex = 1;
            buttonCancel.Text = "SCHLIESSEN";
            buttonCancel.WantDrawFocusRectangle = true;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            formBottomPanel1.Location = new Point(0, 137);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(399, 44);
            formBottomPanel1.TabIndex = 0;
            // 
            // buttonOpenUrl
            // 
            buttonOpenUrl.Appearance.Font = new Font("Segoe UI", 9.0F, FontStyle.Bold, GraphicsUnit.Point);
            buttonOpenUrl.Appearance.Options.UseFont = true;
            buttonOpenUrl.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonOpenUrl.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonOpenUrl, 1);
            buttonOpenUrl.Dock = DockStyle.Fill;
            buttonOpenUrl.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            buttonOpenUrl.InternalCaptionOffset = new Point(0, 0);
            buttonOpenUrl.InternalImageOffset = new Point(0, 0);
            buttonOpenUrl.Location = new Point(178, 0);
            buttonOpenUrl.Margin = new Padding(0, 0, 5, 0);
            buttonOpenUrl.Name = "buttonOpenUrl";
            tablePanel1.SetRow(buttonOpenUrl, 0);
            buttonOpenUrl.Size = new Size(93, 26);
            buttonOpenUrl.TabIndex = 0;
            buttonOpenUrl.Text = "URL ÖFFNEN";
            buttonOpenUrl.WantDrawFocusRectangle = true;
            buttonOpenUrl.Click += buttonOpenUrl_Click;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel1.Controls.Add(buttonCancel);
            tablePanel1.Controls.Add(buttonOpenUrl);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel1.Size = new Size(369, 26);
            tablePanel1.TabIndex = 0;
            // 
            // myFormMainContentTablePanel1
            // 
            myFormMainContentTablePanel1.AutoSize = true;
            myFormMainContentTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F) });
            myFormMainContentTablePanel1.Controls.Add(pathTextBox);
            myFormMainContentTablePanel1.Dock = DockStyle.Fill;
            myFormMainContentTablePanel1.Location = new Point(0, 1);
            myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myFormMainContentTablePanel1.Size = new Size(399, 136);
            myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(399, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // HtmlPagePropertiesForm
            // 
            AcceptButton = buttonCancel;
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Dpi;
            CancelButton = buttonCancel;
            ClientSize = new Size(399, 181);
            Controls.Add(myFormMainContentTablePanel1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(334, 172);
            Name = "HtmlPagePropertiesForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "URL";
            Load += HtmlPagePropertiesForm_Load;
            ((System.ComponentModel.ISupportInitialize)pathTextBox.Properties).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).EndInit();
            myFormMainContentTablePanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
