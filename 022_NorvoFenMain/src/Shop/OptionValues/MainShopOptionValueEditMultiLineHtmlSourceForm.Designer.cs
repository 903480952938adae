using DevExpress.Utils.Layout;
using DevExpress.Utils.Svg;
using DevExpress.XtraEditors;
using System.Drawing;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor;

namespace NorvoFen.Main.Shop.OptionValues
{
    public partial class MainShopOptionValueEditMultiLineHtmlSourceForm
    {
        private System.ComponentModel.IContainer components = null;

        private MyPanelControl panel1;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton CmdCancel;
        private MySimpleButton CmdOK;
        private MyFormFooterSimpleButton buttonReset;
        private BrowserBasedSyntaxColoringEditor textTextBox;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel2;

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Bereinigung der verwendeten Ressourcen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainShopOptionValueEditMultiLineHtmlSourceForm));
            panel1 = new MyPanelControl();
            textTextBox = new BrowserBasedSyntaxColoringEditor();
            formBottomPanel1 = new FormBottomPanel();
            buttonReset = new MyFormFooterSimpleButton();
            CmdCancel = new MySimpleButton();
            CmdOK = new MySimpleButton();
            formTopHorizontalLine = new FormTopHorizontalLine();
            tablePanel2 = new MyFooterTablePanel();
            ((System.ComponentModel.ISupportInitialize)panel1).BeginInit();
            panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)textTextBox).BeginInit();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel2).BeginInit();
            tablePanel2.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Appearance.BackColor = Color.Transparent;
            panel1.Appearance.Options.UseBackColor = true;
            panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panel1.Controls.Add(textTextBox);
            panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            panel1.Location = new System.Drawing.Point(0, 1);
            panel1.Name = "panel1";
            panel1.Padding = new System.Windows.Forms.Padding(24);
            panel1.Size = new System.Drawing.Size(561, 338);
            panel1.TabIndex = 0;
            // 
            // textTextBox
            // 
            textTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            textTextBox.Font = new System.Drawing.Font("Segoe UI", 10F);
            textTextBox.IsFormMainWindow = false;
            textTextBox.Location = new System.Drawing.Point(24, 24);
            textTextBox.Name = "textTextBox";
            textTextBox.Padding = new System.Windows.Forms.Padding(1);
            textTextBox.Size = new System.Drawing.Size(513, 290);
            textTextBox.TabIndex = 0;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel2);
            formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            formBottomPanel1.Location = new System.Drawing.Point(0, 339);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(561, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // buttonReset
            // 
            buttonReset.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonReset.Appearance.Options.UseFont = true;
            tablePanel2.SetColumn(buttonReset, 0);
            buttonReset.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonReset.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            buttonReset.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.Top;
            buttonReset.ImageOptions.SvgImage = ((SvgImage)(resources.GetObject("buttonReset.ImageOptions.SvgImage")));
            buttonReset.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonReset.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonReset.Location = new System.Drawing.Point(0, 0);
            buttonReset.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonReset.Name = "buttonReset";
            tablePanel2.SetRow(buttonReset, 0);
            buttonReset.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.True;
            buttonReset.Size = new System.Drawing.Size(26, 26);
            buttonReset.TabIndex = 2;
            buttonReset.TabStop = false;
            buttonReset.ToolTip = "Zurücksetzen";
            buttonReset.Click += buttonReset_Click;
            // 
            // CmdCancel
            // 
            CmdCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            CmdCancel.Appearance.Options.UseFont = true;
            CmdCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(CmdCancel, 3);
            CmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            CmdCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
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
            CmdOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            CmdOK.Appearance.Options.UseFont = true;
            CmdOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel2.SetColumn(CmdOK, 2);
            CmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            CmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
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
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(561, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // tablePanel2
            // 
            tablePanel2.Appearance.BackColor = Color.Transparent;
            tablePanel2.Appearance.Options.UseBackColor = true;
            tablePanel2.AutoSize = false;
            tablePanel2.Columns.AddRange(new[] { new TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 31F), new TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 100F), new TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 98F), new TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel2.Controls.Add(buttonReset);
            tablePanel2.Controls.Add(CmdCancel);
            tablePanel2.Controls.Add(CmdOK);
            tablePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel2.Location = new System.Drawing.Point(15, 9);
            tablePanel2.Name = "tablePanel2";
            tablePanel2.Rows.AddRange(new[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Percent, 100F) });
            tablePanel2.Size = new System.Drawing.Size(531, 26);
            tablePanel2.TabIndex = 0;
            // 
            // MainShopOptionValueEditMultiLineHtmlSourceForm
            // 
            AcceptButton = CmdOK;
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = CmdCancel;
            ClientSize = new System.Drawing.Size(561, 383);
            Controls.Add(panel1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MainShopOptionValueEditMultiLineHtmlSourceForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Wert";
            Load += MainShopOptionValueEditSingleLineHtmlForm_Load;
            ((System.ComponentModel.ISupportInitialize)panel1).EndInit();
            panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)textTextBox).EndInit();
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel2).EndInit();
            tablePanel2.ResumeLayout(false);
            ResumeLayout(false);
        }

        #endregion
        #endregion
    }
}
