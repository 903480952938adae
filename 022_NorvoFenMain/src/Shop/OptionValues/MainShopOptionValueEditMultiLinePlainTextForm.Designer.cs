using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Footer;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;

namespace NorvoFen.Main.Shop.OptionValues;

partial class MainShopOptionValueEditMultiLinePlainTextForm
{
    /// <summary>
    /// Erforderliche Designervariable.
    /// </summary>
    private IContainer components = null;
    private MyPanelControl panel1;
    private FormBottomPanel formBottomPanel1;
    private MySimpleButton CmdCancel;
    private MySimpleButton CmdOK;
    private MyFormFooterSimpleButton buttonReset;
    private MyMemoEdit textTextBox;
    private FormTopHorizontalLine formTopHorizontalLine;
    /// <summary>
    /// Verwendete Ressourcen bereinigen.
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

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MainShopOptionValueEditMultiLinePlainTextForm));
            panel1 = new MyPanelControl();
            textTextBox = new MyMemoEdit();
            formBottomPanel1 = new FormBottomPanel();
            buttonReset = new MyFormFooterSimpleButton();
            CmdCancel = new MySimpleButton();
            CmdOK = new MySimpleButton();
            formTopHorizontalLine = new FormTopHorizontalLine();
            ((ISupportInitialize)panel1).BeginInit();
            panel1.SuspendLayout();
            ((ISupportInitialize)textTextBox.Properties).BeginInit();
            formBottomPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // panel1
            // 
            panel1.Appearance.BackColor = Color.Transparent;
            panel1.Appearance.Options.UseBackColor = true;
            panel1.BorderStyle = BorderStyles.NoBorder;
            panel1.Controls.Add(textTextBox);
            panel1.Dock = DockStyle.Fill;
            panel1.Location = new Point(0, 1);
            panel1.Name = "panel1";
            panel1.Padding = new Padding(24);
            panel1.Size = new Size(561, 338);
            panel1.TabIndex = 0;
            // 
            // textTextBox
            // 
            textTextBox.Dock = DockStyle.Fill;
            textTextBox.Location = new Point(24, 24);
            textTextBox.Margin = new Padding(0);
            textTextBox.Name = "textTextBox";
            textTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            textTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            textTextBox.Properties.Appearance.Options.UseFont = true;
            textTextBox.Properties.Appearance.Options.UseForeColor = true;
            textTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            textTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            textTextBox.Properties.HideSelection = false;
            textTextBox.Properties.NullValuePrompt = null;
            textTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue;
            textTextBox.Size = new Size(513, 290);
            textTextBox.TabIndex = 0;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(buttonReset);
            formBottomPanel1.Controls.Add(CmdCancel);
            formBottomPanel1.Controls.Add(CmdOK);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formBottomPanel1.Location = new Point(0, 339);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(561, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // buttonReset
            // 
            buttonReset.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            buttonReset.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonReset.Appearance.Options.UseFont = true;
            buttonReset.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonReset.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            buttonReset.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonReset.ImageOptions.SvgImage");
            buttonReset.InternalCaptionOffset = new Point(0, 0);
            buttonReset.InternalImageOffset = new Point(0, 0);
            buttonReset.Location = new Point(15, 9);
            buttonReset.Name = "buttonReset";
            buttonReset.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            buttonReset.Size = new Size(26, 26);
            buttonReset.TabIndex = 2;
            buttonReset.TabStop = false;
            buttonReset.ToolTip = "Zurücksetzen";
            buttonReset.Click += buttonReset_Click;
            // 
            // CmdCancel
            // 
            CmdCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CmdCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            CmdCancel.Appearance.Options.UseFont = true;
            CmdCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            CmdCancel.DialogResult = DialogResult.Cancel;
            CmdCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            CmdCancel.ImeMode = ImeMode.NoControl;
            CmdCancel.InternalCaptionOffset = new Point(0, 0);
            CmdCancel.InternalImageOffset = new Point(0, 0);
            CmdCancel.Location = new Point(447, 9);
            CmdCancel.Name = "CmdCancel";
            CmdCancel.Size = new Size(93, 26);
            CmdCancel.TabIndex = 1;
            CmdCancel.Text = "ABBRECHEN";
            CmdCancel.WantDrawFocusRectangle = true;
            // 
            // CmdOK
            // 
            CmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            CmdOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            CmdOK.Appearance.Options.UseFont = true;
            CmdOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            CmdOK.DialogResult = DialogResult.OK;
            CmdOK.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            CmdOK.ImeMode = ImeMode.NoControl;
            CmdOK.InternalCaptionOffset = new Point(0, 0);
            CmdOK.InternalImageOffset = new Point(0, 0);
            CmdOK.Location = new Point(348, 9);
            CmdOK.Name = "CmdOK";
            CmdOK.Size = new Size(93, 26);
            CmdOK.TabIndex = 0;
            CmdOK.Text = "OK";
            CmdOK.WantDrawFocusRectangle = true;
            CmdOK.Click += buttonOK_Click;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(561, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // MainShopOptionValueEditMultiLinePlainTextForm
            // 
            AcceptButton = CmdOK;
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = CmdCancel;
            ClientSize = new Size(561, 383);
            Controls.Add(panel1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "MainShopOptionValueEditMultiLinePlainTextForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Wert";
            Load += MainShopOptionValueEditSingleLineHtmlForm_Load;
            ((ISupportInitialize)panel1).EndInit();
            panel1.ResumeLayout(false);
            ((ISupportInitialize)textTextBox.Properties).EndInit();
            formBottomPanel1.ResumeLayout(false);
            ResumeLayout(false);
    }

    #endregion
}
