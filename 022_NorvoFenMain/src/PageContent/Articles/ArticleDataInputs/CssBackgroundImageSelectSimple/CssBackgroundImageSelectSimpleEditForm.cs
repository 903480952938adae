/*
 * Hosts the simple background image content control in a fixed dialog with a bottom button bar.
 * Callers call SetInformation before showing the form and read the result with GetModel
 * afterwards. On Load, the form positions itself, fills its lists, fills the controls and
 * refreshes its UI state, in that order. When the form is set up without a cancel button,
 * FormClosing turns a Cancel result into OK, so any way of closing it counts as accepting.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.CssBackgroundImageSelectSimple
{
    public class CssBackgroundImageSelectSimpleEditForm : DevExpressXtraFormBase
    {
        private bool _haveCancelButton;
        private IContainer components;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton CmdCancel;
        private MySimpleButton CmdOK;
        private FormTopHorizontalLine formTopHorizontalLine;
        private CssBackgroundImageSelectSimpleUserControlContentControl cssBackgroundImageSelectSimpleUserControlContentControl1;
        private MyFooterTablePanel tablePanel1;
        private MyFormMainContentTablePanel myFormMainContentTablePanel1;

        public CssBackgroundImageSelectSimpleEditForm()
        {
            InitializeComponent();

            _ = DesignModeHelper.IsDesignMode;
        }

        /// <summary>
        /// Forwards the data to the content control without that control's own OK button. Edits are
        /// relayed to valueChanged, which may be null.
        /// </summary>
        public void SetInformation(StringObjectDictionary values, string fieldName,
            IArticleStyleLike style, bool isNew, ISimpleLiveNameValueStorage storage,
            Action<CssBackgroundImageSelectSimpleModel> valueChanged, bool haveCancelButton)
        {
            cssBackgroundImageSelectSimpleUserControlContentControl1
                .SetInformation(values, fieldName, style, isNew, storage, showOKButton: false,
                    value => { valueChanged?.Invoke(value); });

            // Stored for FormClosing, which uses it to decide whether Cancel becomes OK.
            _haveCancelButton = haveCancelButton;

            // Without a cancel button, the single remaining button is relabelled and returns OK.
            // Because both Enter and Escape map to it, every keyboard close also counts as
            // accepting.
            if (haveCancelButton) return;

            CancelButton = CmdCancel;
            AcceptButton = CmdCancel;
            CmdOK.Visible = false;
            CmdCancel.Text = "Schließen";
            CmdCancel.DialogResult = DialogResult.OK;
        }

        public CssBackgroundImageSelectSimpleModel GetModel()
        {
            return cssBackgroundImageSelectSimpleUserControlContentControl1.GetModel();
        }

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Skips the refresh when the UI update controller refuses it.
            if (!information.CanDoUpdateUI(UuiController)) return;

            base.DoUpdateUI(information);

            CmdOK.Enabled = true;
        }

        /// <summary>
        /// The handler is async void, so any exception it lets escape could not be caught by a
        /// caller; it is therefore caught here and reported to the host. The design-mode check
        /// keeps the positioning and list filling out of the designer.
        /// </summary>
        private async void CssBackgroundImageSelectSimpleEditForm_Load(object sender, EventArgs e)
        {
            try
            {
                if (!DesignModeHelper.IsDesignMode)
                {
                    CheckDoPositionAtRecommendedPositionOrCenterToParent();

                    // The lists are awaited before the item is written to the controls, and the UI
                    // refresh runs only after both have finished.
                    await InitiallyFillLists();
                    await FillItemToControls();
                    PerformUpdateUI();
                }
            }
            catch (Exception exc)
            {
                MainHost.Instance.NotifyAboutException(exc);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            doStore();
        }

        private void doStore()
        {
        }

        private void CssBackgroundImageSelectEditForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing by the title bar or by Escape sets Cancel. When no cancel button is offered,
            // the result is switched to OK so the caller still receives the model.
            if (!_haveCancelButton && DialogResult == DialogResult.Cancel)
            {
                doStore();
                DialogResult = DialogResult.OK;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The footer table has a stretching first column followed by fixed
        /// columns 1 and 2, which pushes the OK and cancel buttons to the right edge.
        /// </summary>
        private void InitializeComponent()
        {
            cssBackgroundImageSelectSimpleUserControlContentControl1 = new CssBackgroundImageSelectSimpleUserControlContentControl();
            formBottomPanel1 = new FormBottomPanel();
            tablePanel1 = new MyFooterTablePanel();
            CmdOK = new MySimpleButton();
            CmdCancel = new MySimpleButton();
            formTopHorizontalLine = new FormTopHorizontalLine();
            myFormMainContentTablePanel1 = new MyFormMainContentTablePanel();
            formBottomPanel1.SuspendLayout();
            ((ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
            myFormMainContentTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // cssBackgroundImageSelectSimpleUserControlContentControl1
            // 
            cssBackgroundImageSelectSimpleUserControlContentControl1.Appearance.BackColor = Color.FromArgb(250, 250, 250);
            cssBackgroundImageSelectSimpleUserControlContentControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            cssBackgroundImageSelectSimpleUserControlContentControl1.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            cssBackgroundImageSelectSimpleUserControlContentControl1.Appearance.Options.UseBackColor = true;
            cssBackgroundImageSelectSimpleUserControlContentControl1.Appearance.Options.UseFont = true;
            cssBackgroundImageSelectSimpleUserControlContentControl1.Appearance.Options.UseForeColor = true;
            cssBackgroundImageSelectSimpleUserControlContentControl1.AutoScrollPositionX = 0;
            cssBackgroundImageSelectSimpleUserControlContentControl1.AutoScrollPositionY = 0;
            cssBackgroundImageSelectSimpleUserControlContentControl1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            myFormMainContentTablePanel1.SetColumn(cssBackgroundImageSelectSimpleUserControlContentControl1, 0);
            cssBackgroundImageSelectSimpleUserControlContentControl1.Dock = DockStyle.Fill;
            cssBackgroundImageSelectSimpleUserControlContentControl1.Location = new Point(16, 16);
            cssBackgroundImageSelectSimpleUserControlContentControl1.Margin = new Padding(0);
            cssBackgroundImageSelectSimpleUserControlContentControl1.Name = "cssBackgroundImageSelectSimpleUserControlContentControl1";
            myFormMainContentTablePanel1.SetRow(cssBackgroundImageSelectSimpleUserControlContentControl1, 0);
            cssBackgroundImageSelectSimpleUserControlContentControl1.Size = new Size(763, 360);
            cssBackgroundImageSelectSimpleUserControlContentControl1.TabIndex = 1;
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formBottomPanel1.Location = new Point(0, 393);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(795, 44);
            formBottomPanel1.TabIndex = 1;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 98F),
                new TablePanelColumn(TablePanelEntityStyle.Absolute, 93F)
            });
            tablePanel1.Controls.Add(CmdOK);
            tablePanel1.Controls.Add(CmdCancel);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            tablePanel1.Size = new Size(765, 26);
            tablePanel1.TabIndex = 0;
            // 
            // CmdOK
            // 
            CmdOK.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            CmdOK.Appearance.Options.UseFont = true;
            CmdOK.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            CmdOK.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdOK, 1);
            CmdOK.DialogResult = DialogResult.OK;
            CmdOK.Dock = DockStyle.Fill;
            CmdOK.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            CmdOK.ImeMode = ImeMode.NoControl;
            CmdOK.InternalCaptionOffset = new Point(0, 0);
            CmdOK.InternalImageOffset = new Point(0, 0);
            CmdOK.Location = new Point(574, 0);
            CmdOK.Margin = new Padding(0, 0, 5, 0);
            CmdOK.Name = "CmdOK";
            tablePanel1.SetRow(CmdOK, 0);
            CmdOK.Size = new Size(93, 26);
            CmdOK.TabIndex = 0;
            CmdOK.Text = "OK";
            CmdOK.WantDrawFocusRectangle = true;
            CmdOK.Click += buttonOK_Click;
            // 
            // CmdCancel
            // 
            CmdCancel.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            CmdCancel.Appearance.Options.UseFont = true;
            CmdCancel.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            CmdCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(CmdCancel, 2);
            CmdCancel.DialogResult = DialogResult.Cancel;
            CmdCancel.Dock = DockStyle.Fill;
            CmdCancel.ImageOptions.AllowGlyphSkinning = DefaultBoolean.True;
            CmdCancel.ImeMode = ImeMode.NoControl;
            CmdCancel.InternalCaptionOffset = new Point(0, 0);
            CmdCancel.InternalImageOffset = new Point(0, 0);
            CmdCancel.Location = new Point(672, 0);
            CmdCancel.Margin = new Padding(0);
            CmdCancel.Name = "CmdCancel";
            tablePanel1.SetRow(CmdCancel, 0);
            CmdCancel.Size = new Size(93, 26);
            CmdCancel.TabIndex = 1;
            CmdCancel.Text = "ABBRECHEN";
            CmdCancel.WantDrawFocusRectangle = true;
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F, FontStyle.Regular, GraphicsUnit.Point);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(795, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            myFormMainContentTablePanel1.AutoSize = true;
            myFormMainContentTablePanel1.Columns.AddRange(new TablePanelColumn[]
            {
                new TablePanelColumn(TablePanelEntityStyle.Relative, 100F)
            });
            myFormMainContentTablePanel1.Controls.Add(cssBackgroundImageSelectSimpleUserControlContentControl1);
            myFormMainContentTablePanel1.Dock = DockStyle.Fill;
            myFormMainContentTablePanel1.Location = new Point(0, 1);
            myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            myFormMainContentTablePanel1.Rows.AddRange(new TablePanelRow[]
            {
                new TablePanelRow(TablePanelEntityStyle.Relative, 100F)
            });
            myFormMainContentTablePanel1.Size = new Size(795, 392);
            myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // CssBackgroundImageSelectSimpleEditForm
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
            ClientSize = new Size(795, 437);
            Controls.Add(myFormMainContentTablePanel1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "CssBackgroundImageSelectSimpleEditForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Hintergrundbild";
            FormClosing += CssBackgroundImageSelectEditForm_FormClosing;
            Load += CssBackgroundImageSelectSimpleEditForm_Load;
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ((ISupportInitialize)myFormMainContentTablePanel1).EndInit();
            myFormMainContentTablePanel1.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
