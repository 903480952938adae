/*
 * A fixed-size modal dialog with one text box whose trimmed text is read and written through
 * AdditionalHtmlAttributes. OK and Cancel close it with DialogResult.OK or DialogResult.Cancel,
 * and AcceptButton and CancelButton map Enter and Escape to them. Each edit of the text calls
 * PerformUpdateUI, and DoUpdateUI passes an update to the base only when the information allows it
 * for this form's UuiController.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using NorvoFen.Main.Tools;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link
{
    public class MoreLinkSettingsForm : DevExpressXtraFormBase
    {
        #region Private fields

        private IContainer components;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private MyLabelControl labelControl9;
        private MyTextEdit urlTextEdit;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel1;
        private MyFormMainContentTablePanel myFormMainContentTablePanel1;

        #endregion

        #region Constructors

        public MoreLinkSettingsForm()
            : base()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Public properties

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AdditionalHtmlAttributes
        {
            get
            {
                // Whitespace is trimmed on read, not on write, so setting "  a=b " and reading
                // back gives "a=b".
                return this.urlTextEdit.Text.Trim();
            }
            set
            {
                this.urlTextEdit.Text = value;
            }
        }

        #endregion

        #region Public methods

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Updates that CanDoUpdateUI rejects for this controller are dropped silently.
            if (information.CanDoUpdateUI(this.UuiController))
            {
                base.DoUpdateUI(information);
            }
        }

        #endregion

        #region Event handlers

        private void urlTextEdit_EditValueChanged(object sender, EventArgs e)
        {
            this.PerformUpdateUI();
        }

        #endregion

        #region Overridden methods

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null here and this check
            // avoids a null dereference.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer code

        /// <summary>
        /// The fill panel is added before the bottom and top panels, so docking lays it out last
        /// and it takes whatever space those two leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.formBottomPanel1 = new FormBottomPanel();
            this.tablePanel1 = new MyFooterTablePanel();
            this.buttonCancel = new MySimpleButton();
            this.buttonOK = new MySimpleButton();
            this.labelControl9 = new MyLabelControl();
            this.urlTextEdit = new MyTextEdit();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
            this.formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)this.tablePanel1).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((ISupportInitialize)this.urlTextEdit).BeginInit();
            ((ISupportInitialize)this.urlTextEdit.Properties).BeginInit();
            ((ISupportInitialize)this.myFormMainContentTablePanel1).BeginInit();
            this.myFormMainContentTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = DockStyle.Bottom;
            this.formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formBottomPanel1.Location = new Point(0, 87);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new Size(543, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
            });
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Dock = DockStyle.Fill;
            this.tablePanel1.Location = new Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            this.tablePanel1.Size = new Size(513, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Dock = DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
            this.buttonCancel.InternalImageOffset = new Point(0, 0);
            this.buttonCancel.Location = new Point(420, 0);
            this.buttonCancel.Margin = new Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 1);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Dock = DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonOK.InternalCaptionOffset = new Point(0, 0);
            this.buttonOK.InternalImageOffset = new Point(0, 0);
            this.buttonOK.Location = new Point(322, 0);
            this.buttonOK.Margin = new Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            // 
            // labelControl9
            // 
            this.labelControl9.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.labelControl9.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.labelControl9.Appearance.Options.UseFont = true;
            this.labelControl9.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel1.SetColumn(this.labelControl9, 0);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.labelControl9, 2);
            this.labelControl9.IsGrayed = false;
            this.labelControl9.Location = new Point(16, 16);
            this.labelControl9.Margin = new Padding(0, 0, 0, 4);
            this.labelControl9.Name = "labelControl9";
            this.myFormMainContentTablePanel1.SetRow(this.labelControl9, 0);
            this.labelControl9.Size = new Size(159, 17);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "Zusätzliche HTML-Attribute:";
            // 
            // urlTextEdit
            // 
            this.myFormMainContentTablePanel1.SetColumn(this.urlTextEdit, 0);
            this.myFormMainContentTablePanel1.SetColumnSpan(this.urlTextEdit, 2);
            this.urlTextEdit.Dock = DockStyle.Top;
            this.urlTextEdit.Location = new Point(16, 37);
            this.urlTextEdit.Margin = new Padding(0);
            this.urlTextEdit.Name = "urlTextEdit";
            this.urlTextEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.urlTextEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.urlTextEdit.Properties.Appearance.Options.UseFont = true;
            this.urlTextEdit.Properties.Appearance.Options.UseForeColor = true;
            this.urlTextEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.urlTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.urlTextEdit.Properties.AutoHeight = false;
            this.urlTextEdit.Properties.NullValuePrompt = null;
            this.urlTextEdit.Properties.ShowNullValuePrompt =
                ShowNullValuePromptOptions.NullValue |
                ShowNullValuePromptOptions.EmptyValue |
                ShowNullValuePromptOptions.EditorFocused;
            this.myFormMainContentTablePanel1.SetRow(this.urlTextEdit, 1);
            this.urlTextEdit.Size = new Size(511, 30);
            this.urlTextEdit.TabIndex = 1;
            this.urlTextEdit.EditValueChanged += new EventHandler(this.urlTextEdit_EditValueChanged);
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = DockStyle.Top;
            this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            this.formTopHorizontalLine.Location = new Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new Size(543, 1);
            this.formTopHorizontalLine.TabIndex = 0;
            // 
            // myFormMainContentTablePanel1
            // 
            this.myFormMainContentTablePanel1.AutoSize = true;
            this.myFormMainContentTablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
            });
            this.myFormMainContentTablePanel1.Controls.Add(this.urlTextEdit);
            this.myFormMainContentTablePanel1.Controls.Add(this.labelControl9);
            this.myFormMainContentTablePanel1.Dock = DockStyle.Fill;
            this.myFormMainContentTablePanel1.Location = new Point(0, 1);
            this.myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            this.myFormMainContentTablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            this.myFormMainContentTablePanel1.Size = new Size(543, 86);
            this.myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // MoreLinkSettingsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            this.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new SizeF(7F, 17F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new Size(543, 131);
            this.Controls.Add(this.myFormMainContentTablePanel1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MoreLinkSettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Mehr";
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((ISupportInitialize)this.tablePanel1).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((ISupportInitialize)this.urlTextEdit.Properties).EndInit();
            ((ISupportInitialize)this.urlTextEdit).EndInit();
            ((ISupportInitialize)this.myFormMainContentTablePanel1).EndInit();
            this.myFormMainContentTablePanel1.ResumeLayout(false);
            this.myFormMainContentTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
