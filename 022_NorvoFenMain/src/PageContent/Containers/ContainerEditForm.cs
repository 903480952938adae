/*
 * Edits the CSS class and inline CSS of one WebContainer in a modal dialog. Initialize stores the
 * container, fills the base lists and copies its values into the two editors. OK copies the
 * trimmed text back and stores the container, and the form closes only if that succeeds. Closing
 * any other way resets the container's live changes through the live-changing controller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.PageContent.Articles.Common.LiveChanging;
using NorvoFen.Main.PageContent.Articles.Styles.Css;
using NorvoFen.Main.PageContent.ParagraphColumns;
using NorvoFen.Main.PageContent.Symlink;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBase.App;

namespace NorvoFen.Main.PageContent.Containers
{
    public class ContainerEditForm : ParagraphAndColumEditFormBase
    {
        /// <summary>
        /// Set only by Initialize; while it is null, both fill methods skip copying values.
        /// </summary>
        WebContainer _container;

        private IContainer components;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton buttonCancel;
        private MySimpleButton buttonOK;
        private InlineCssTextEditBase ContainerInlineCssTextEdit;
        private CssClassTextEditBase ContainerCssClassTextEdit;
        private MyLabelControl ContainerInlineCssLabel;
        private MyLabelControl ContainerCssClassLabel;
        private FormTopHorizontalLine formTopHorizontalLine;
        private SymlinkInfoControl symlinkInfoControl1;
        private MyFooterTablePanel tablePanel1;
        private MyFormMainContentTablePanel myFormMainContentTablePanel2;

        public ContainerEditForm()
        {
            InitializeComponent();

            // Symlink
            if (DesignModeHelper.IsDesignMode==false)
            { this.symlinkInfoControl1.AttachedType = SymlinkInfoControl.ElementType.Container; }
        }

        /// <summary>
        /// Null CssClass or InlineCss values show as empty text rather than leaving the previous
        /// editor contents in place.
        /// </summary>
        protected async override Task FillItemToControls()
        {
            await base.FillItemToControls();

            if (DesignModeHelper.IsDesignMode) return;

            if (_container != null)
            {
                ContainerCssClassTextEdit.Text = _container.CssClass ?? String.Empty;
                ContainerInlineCssTextEdit.Text = _container.InlineCss ?? String.Empty;
            }
        }

        /// <summary>
        /// Whitespace is trimmed, so an editor holding only spaces stores an empty string.
        /// </summary>
        protected async override Task FillControlsToItem()
        {
            await base.FillControlsToItem();

            if (DesignModeHelper.IsDesignMode) return;

            if (_container != null)
            {
                _container.CssClass = ContainerCssClassTextEdit.Text.Trim();
                _container.InlineCss = ContainerInlineCssTextEdit.Text.Trim();
            }
        }


        /// <summary>
        /// The field is assigned before FillItemToControls because that method reads it; the lists
        /// are filled first, then the values are copied into the editors.
        /// </summary>
        public async Task Initialize(WebContainer container)
        {
            this.ShowHideSymlinkControl(container);

            _container = container;
            
            await InitiallyFillLists();

            await FillItemToControls();
        }

        private void ContainerEditForm_Load(object sender, EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode) return;

            PerformUpdateUI(null);
        }

        internal const int AddToFix = 8;

        /// <summary>
        /// buttonOK carries DialogResult.OK, so "bevor" normally holds OK. Setting None keeps the
        /// dialog open while the values are written and stored. On any exception DialogResult stays
        /// None, the error is reported and the form stays open for correction. Only a successful
        /// Store restores OK and lets the form close.
        /// </summary>
        private async void buttonOK_Click(object sender, EventArgs e)
        {
            try
            {
                var bevor=this.DialogResult;
                this.DialogResult = DialogResult.None;
                try
                {
                    await this.FillControlsToItem();

                    this._container.Store(null);

                    this.DialogResult = bevor;
                }
                catch (ValidationException)
                {
                    this.DialogResult = DialogResult.None;
                    throw;
                }


            }
            catch (Exception ex)
            {
                AppHost.MainHost.Instance.NotifyAboutException(ex);
            }

        }

        /// <summary>
        /// Puts the caret in the CSS class editor, the first field in tab order.
        /// </summary>
        private void ContainerEditForm_Shown(object sender, EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode) return;

            ContainerCssClassTextEdit.Select();
            ContainerCssClassTextEdit.Focus();
        }

        /// <summary>
        /// Cancel, Escape (CancelButton) and the title-bar close all arrive here without OK, so
        /// live changes for this container's ID are reset.
        /// </summary>
        private void ContainerEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DesignModeHelper.IsDesignMode) return;

            if (this.DialogResult != DialogResult.OK)
            {
                new ControlValueLiveChangingController().HandleWantReset(new LiveChangingContext()
                {
                    ContextID = _container.ID,
                    ContextType = LiveChangingContextType.Container,

                });
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out two label and editor rows above a footer with OK and Cancel in fixed-width
        /// columns; AcceptButton and CancelButton map Enter and Escape to them.
        /// </summary>
        private void InitializeComponent()
        {
            this.formBottomPanel1 = new FormBottomPanel();
            this.tablePanel1 = new MyFooterTablePanel();
            this.buttonOK = new MySimpleButton();
            this.buttonCancel = new MySimpleButton();
            this.ContainerInlineCssTextEdit = new InlineCssTextEditBase();
            this.ContainerCssClassTextEdit = new CssClassTextEditBase();
            this.ContainerInlineCssLabel = new MyLabelControl();
            this.ContainerCssClassLabel = new MyLabelControl();
            this.formTopHorizontalLine = new FormTopHorizontalLine();
            this.symlinkInfoControl1 = new SymlinkInfoControl();
            this.myFormMainContentTablePanel2 = new MyFormMainContentTablePanel();
            this.formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)(this.tablePanel1)).BeginInit();
            this.tablePanel1.SuspendLayout();
            ((ISupportInitialize)(this.ContainerInlineCssTextEdit)).BeginInit();
            ((ISupportInitialize)(this.ContainerInlineCssTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.ContainerCssClassTextEdit)).BeginInit();
            ((ISupportInitialize)(this.ContainerCssClassTextEdit.Properties)).BeginInit();
            ((ISupportInitialize)(this.myFormMainContentTablePanel2)).BeginInit();
            this.myFormMainContentTablePanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // formBottomPanel1
            // 
            this.formBottomPanel1.Controls.Add(this.tablePanel1);
            this.formBottomPanel1.Dock = DockStyle.Bottom;
            this.formBottomPanel1.Font = new Font("Segoe UI", 13F);
            this.formBottomPanel1.Location = new Point(0, 135);
            this.formBottomPanel1.Name = "formBottomPanel1";
            this.formBottomPanel1.Size = new Size(590, 44);
            this.formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            this.tablePanel1.Appearance.BackColor = Color.Transparent;
            this.tablePanel1.Appearance.Options.UseBackColor = true;
            this.tablePanel1.AutoSize = false;
            this.tablePanel1.Columns.AddRange(new TablePanelColumn[] {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)});
            this.tablePanel1.Controls.Add(this.buttonOK);
            this.tablePanel1.Controls.Add(this.buttonCancel);
            this.tablePanel1.Dock = DockStyle.Fill;
            this.tablePanel1.Location = new Point(15, 9);
            this.tablePanel1.Name = "tablePanel1";
            this.tablePanel1.Rows.AddRange(new TablePanelRow[] {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
            this.tablePanel1.Size = new Size(560, 26);
            this.tablePanel1.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.buttonOK.Appearance.Options.UseFont = true;
            this.buttonOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonOK.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonOK, 1);
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Dock = DockStyle.Fill;
            this.buttonOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonOK.ImeMode = ImeMode.NoControl;
            this.buttonOK.InternalCaptionOffset = new Point(0, 0);
            this.buttonOK.InternalImageOffset = new Point(0, 0);
            this.buttonOK.Location = new Point(369, 0);
            this.buttonOK.Margin = new Padding(0, 0, 5, 0);
            this.buttonOK.Name = "buttonOK";
            this.tablePanel1.SetRow(this.buttonOK, 0);
            this.buttonOK.Size = new Size(93, 26);
            this.buttonOK.TabIndex = 0;
            this.buttonOK.Text = "OK";
            this.buttonOK.WantDrawFocusRectangle = true;
            this.buttonOK.Click += new EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            this.buttonCancel.Appearance.Options.UseFont = true;
            this.buttonCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            this.tablePanel1.SetColumn(this.buttonCancel, 2);
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Dock = DockStyle.Fill;
            this.buttonCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            this.buttonCancel.ImeMode = ImeMode.NoControl;
            this.buttonCancel.InternalCaptionOffset = new Point(0, 0);
            this.buttonCancel.InternalImageOffset = new Point(0, 0);
            this.buttonCancel.Location = new Point(467, 0);
            this.buttonCancel.Margin = new Padding(0);
            this.buttonCancel.Name = "buttonCancel";
            this.tablePanel1.SetRow(this.buttonCancel, 0);
            this.buttonCancel.Size = new Size(93, 26);
            this.buttonCancel.TabIndex = 1;
            this.buttonCancel.Text = "ABBRECHEN";
            this.buttonCancel.WantDrawFocusRectangle = true;
            // 
            // ContainerInlineCssTextEdit
            // 
            this.ContainerInlineCssTextEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.myFormMainContentTablePanel2.SetColumn(this.ContainerInlineCssTextEdit, 1);
            this.ContainerInlineCssTextEdit.Location = new Point(91, 53);
            this.ContainerInlineCssTextEdit.Margin = new Padding(0);
            this.ContainerInlineCssTextEdit.Name = "ContainerInlineCssTextEdit";
            this.ContainerInlineCssTextEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.ContainerInlineCssTextEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.ContainerInlineCssTextEdit.Properties.Appearance.Options.UseFont = true;
            this.ContainerInlineCssTextEdit.Properties.Appearance.Options.UseForeColor = true;
            this.ContainerInlineCssTextEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.ContainerInlineCssTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.ContainerInlineCssTextEdit.Properties.AutoHeight = false;
            this.ContainerInlineCssTextEdit.Properties.NullValuePrompt = null;
            this.ContainerInlineCssTextEdit.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            this.myFormMainContentTablePanel2.SetRow(this.ContainerInlineCssTextEdit, 1);
            this.ContainerInlineCssTextEdit.Size = new Size(483, 30);
            this.ContainerInlineCssTextEdit.TabIndex = 3;
            // 
            // ContainerCssClassTextEdit
            // 
            this.ContainerCssClassTextEdit.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.myFormMainContentTablePanel2.SetColumn(this.ContainerCssClassTextEdit, 1);
            this.ContainerCssClassTextEdit.Location = new Point(91, 16);
            this.ContainerCssClassTextEdit.Name = "ContainerCssClassTextEdit";
            this.ContainerCssClassTextEdit.Properties.Appearance.Font = new Font("Segoe UI", 10F);
            this.ContainerCssClassTextEdit.Properties.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.ContainerCssClassTextEdit.Properties.Appearance.Options.UseFont = true;
            this.ContainerCssClassTextEdit.Properties.Appearance.Options.UseForeColor = true;
            this.ContainerCssClassTextEdit.Properties.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            this.ContainerCssClassTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.ContainerCssClassTextEdit.Properties.AutoHeight = false;
            this.ContainerCssClassTextEdit.Properties.NullValuePrompt = null;
            this.ContainerCssClassTextEdit.Properties.ShowNullValuePrompt = ShowNullValuePromptOptions.EmptyValue | ShowNullValuePromptOptions.EditorFocused | ShowNullValuePromptOptions.EditorReadOnly;
            this.myFormMainContentTablePanel2.SetRow(this.ContainerCssClassTextEdit, 0);
            this.ContainerCssClassTextEdit.Size = new Size(483, 30);
            this.ContainerCssClassTextEdit.TabIndex = 1;
            // 
            // ContainerInlineCssLabel
            // 
            this.ContainerInlineCssLabel.Appearance.Font = new Font("Segoe UI", 10F);
            this.ContainerInlineCssLabel.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.ContainerInlineCssLabel.Appearance.Options.UseFont = true;
            this.ContainerInlineCssLabel.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel2.SetColumn(this.ContainerInlineCssLabel, 0);
            this.ContainerInlineCssLabel.IsGrayed = false;
            this.ContainerInlineCssLabel.Location = new Point(16, 59);
            this.ContainerInlineCssLabel.Name = "ContainerInlineCssLabel";
            this.myFormMainContentTablePanel2.SetRow(this.ContainerInlineCssLabel, 1);
            this.ContainerInlineCssLabel.Size = new Size(60, 17);
            this.ContainerInlineCssLabel.TabIndex = 2;
            this.ContainerInlineCssLabel.Text = "&Inline-CSS:";
            // 
            // ContainerCssClassLabel
            // 
            this.ContainerCssClassLabel.Appearance.Font = new Font("Segoe UI", 10F);
            this.ContainerCssClassLabel.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.ContainerCssClassLabel.Appearance.Options.UseFont = true;
            this.ContainerCssClassLabel.Appearance.Options.UseForeColor = true;
            this.myFormMainContentTablePanel2.SetColumn(this.ContainerCssClassLabel, 0);
            this.ContainerCssClassLabel.IsGrayed = false;
            this.ContainerCssClassLabel.Location = new Point(16, 22);
            this.ContainerCssClassLabel.Name = "ContainerCssClassLabel";
            this.myFormMainContentTablePanel2.SetRow(this.ContainerCssClassLabel, 0);
            this.ContainerCssClassLabel.Size = new Size(67, 17);
            this.ContainerCssClassLabel.TabIndex = 0;
            this.ContainerCssClassLabel.Text = "CSS-&Klasse:";
            // 
            // formTopHorizontalLine
            // 
            this.formTopHorizontalLine.Dock = DockStyle.Top;
            this.formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F);
            this.formTopHorizontalLine.Location = new Point(0, 0);
            this.formTopHorizontalLine.Name = "formTopHorizontalLine";
            this.formTopHorizontalLine.Size = new Size(590, 1);
            this.formTopHorizontalLine.TabIndex = 3;
            // 
            // symlinkInfoControl1
            // 
            this.symlinkInfoControl1.BackColor = Color.White;
            this.symlinkInfoControl1.DidAdjustHeight = false;
            this.symlinkInfoControl1.Dock = DockStyle.Top;
            this.symlinkInfoControl1.Location = new Point(0, 1);
            this.symlinkInfoControl1.Name = "symlinkInfoControl1";
            this.symlinkInfoControl1.Size = new Size(590, 33);
            this.symlinkInfoControl1.TabIndex = 2;
            this.symlinkInfoControl1.TabStop = false;
            // 
            // myFormMainContentTablePanel2
            // 
            this.myFormMainContentTablePanel2.Columns.AddRange(new TablePanelColumn[] {
                new TablePanelColumn(TablePanelEntityStyle.AutoSize, 5F),
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel2.Controls.Add(this.ContainerCssClassLabel);
            this.myFormMainContentTablePanel2.Controls.Add(this.ContainerInlineCssLabel);
            this.myFormMainContentTablePanel2.Controls.Add(this.ContainerInlineCssTextEdit);
            this.myFormMainContentTablePanel2.Controls.Add(this.ContainerCssClassTextEdit);
            this.myFormMainContentTablePanel2.Dock = DockStyle.Fill;
            this.myFormMainContentTablePanel2.Location = new Point(0, 34);
            this.myFormMainContentTablePanel2.Name = "myFormMainContentTablePanel2";
            this.myFormMainContentTablePanel2.Rows.AddRange(new TablePanelRow[] {
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.AutoSize, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)});
            this.myFormMainContentTablePanel2.Size = new Size(590, 101);
            this.myFormMainContentTablePanel2.TabIndex = 0;
            // 
            // ContainerEditForm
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
            this.ClientSize = new Size(590, 179);
            this.Controls.Add(this.myFormMainContentTablePanel2);
            this.Controls.Add(this.symlinkInfoControl1);
            this.Controls.Add(this.formBottomPanel1);
            this.Controls.Add(this.formTopHorizontalLine);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ContainerEditForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Container";
            this.FormClosing += new FormClosingEventHandler(this.ContainerEditForm_FormClosing);
            this.Load += new EventHandler(this.ContainerEditForm_Load);
            this.Shown += new EventHandler(this.ContainerEditForm_Shown);
            this.formBottomPanel1.ResumeLayout(false);
            this.formBottomPanel1.PerformLayout();
            ((ISupportInitialize)(this.tablePanel1)).EndInit();
            this.tablePanel1.ResumeLayout(false);
            ((ISupportInitialize)(this.ContainerInlineCssTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.ContainerInlineCssTextEdit)).EndInit();
            ((ISupportInitialize)(this.ContainerCssClassTextEdit.Properties)).EndInit();
            ((ISupportInitialize)(this.ContainerCssClassTextEdit)).EndInit();
            ((ISupportInitialize)(this.myFormMainContentTablePanel2)).EndInit();
            this.myFormMainContentTablePanel2.ResumeLayout(false);
            this.myFormMainContentTablePanel2.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
