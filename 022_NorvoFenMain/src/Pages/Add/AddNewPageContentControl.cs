/*
 * A dialog content panel with one text box for a page name, laid out in a single-column table
 * panel. A host fills it from an existing WebPage with Initialize, focuses it with NotifyShown,
 * checks CanOK and reads the result with GetValue. Both CanOK and GetValue use the trimmed text,
 * so input made only of spaces counts as empty.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.Main.Pages.Add
{
    public class AddNewPageContentControl : DevExpressXtraUserControlBase
    {
        private IContainer components;

        private MyTextEdit nameTextBox;

        private MyNormalTablePanel myNormalTablePanel1;

        public AddNewPageContentControl()
        {
            this.InitializeComponent();
        }

        public bool CanOK()
        {
            // Input of "   " gives false and " Home " gives true.
            return !string.IsNullOrEmpty(this.nameTextBox.Text.Trim());
        }

        /// <summary>
        /// Liefert den eingegebenen Text.
        /// </summary>
        public string GetValue()
        {
            return this.nameTextBox.Text.Trim();
        }

        public void NotifyShown()
        {
            this.nameTextBox.Focus();
        }

        public void Initialize(WebPage elementToEdit)
        {
            // elementToEdit must not be null. A null TitleOrName leaves the box empty, which makes
            // CanOK false.
            this.nameTextBox.Text = elementToEdit.TitleOrName ?? string.Empty;
        }

        private void nameTextBox_EditValueChanged_1(object sender, EventArgs e)
        {
            // Runs on every edit and calls the base class's two update methods in this order.
            this.NotifyNeedUpdateUI();
            this.PerformUpdateUI();
        }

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
            this.nameTextBox = new MyTextEdit();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((ISupportInitialize)this.nameTextBox).BeginInit();
            ((ISupportInitialize)this.nameTextBox.Properties).BeginInit();
            ((ISupportInitialize)this.myNormalTablePanel1).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // nameTextBox
            // 
            this.myNormalTablePanel1.SetColumn(this.nameTextBox, 0);
            this.nameTextBox.Dock = DockStyle.Top;
            this.nameTextBox.Location = new Point(0, 0);
            this.nameTextBox.Margin = new Padding(0);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.nameTextBox.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.nameTextBox.Properties.Appearance.Options.UseFont = true;
            this.nameTextBox.Properties.Appearance.Options.UseForeColor = true;
            this.nameTextBox.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.nameTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.nameTextBox.Properties.AutoHeight = false;
            this.nameTextBox.Properties.NullValuePrompt = "Name der Seite";
            this.nameTextBox.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            this.myNormalTablePanel1.SetRow(this.nameTextBox, 0);
            this.nameTextBox.Size = new Size(353, 30);
            this.nameTextBox.TabIndex = 2;
            this.nameTextBox.EditValueChanged += this.nameTextBox_EditValueChanged_1;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
            });
            this.myNormalTablePanel1.Controls.Add(this.nameTextBox);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            this.myNormalTablePanel1.Size = new Size(353, 38);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // AddNewPageContentControl
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 10F);
            this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "AddNewPageContentControl";
            this.Size = new Size(353, 38);
            ((ISupportInitialize)this.nameTextBox.Properties).EndInit();
            ((ISupportInitialize)this.nameTextBox).EndInit();
            ((ISupportInitialize)this.myNormalTablePanel1).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
