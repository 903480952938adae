using System;
using NorvoFen;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.Main.Project.PublishingSettings;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid.Views.Layout;
using ZetaAsync;

namespace NorvoFen.Main.BuildPublish.UserInformation
{
    public class ProducerHostingQuotaExeededMessageBoxForm : DevExpressXtraFormBase
    {
        private System.ComponentModel.IContainer components = null;
        private FormBottomPanel formBottomPanel1;
        private MySimpleButton buttonClose;
        private MyLargeLabelControl myLargeLabelControl2;
        private MySimpleButton buttonConfigure;
        private FormTopHorizontalLine formTopHorizontalLine;
        private MyFooterTablePanel tablePanel1;
        public ProducerHostingQuotaExeededMessageBoxForm()
        {
            InitializeComponent();
        }
        #region Public Static Methods
        public static DialogResult ShowAsMessageBox(IWin32Window owner)
        {
            using (ProducerHostingQuotaExeededMessageBoxForm childForm = new ProducerHostingQuotaExeededMessageBoxForm())
            {
                return childForm.ShowDialog(owner);
            }
        }
        #endregion
        private void buttonConfigure_Click(object sender, EventArgs e)
        {
            Close();
            using (ConfigurePublishingSkinnedWizardForm publishingSettings = new ConfigurePublishingSkinnedWizardForm())
            {
                var result = publishingSettings.ShowDialog(this);
                if (result == DialogResult.OK)
                {
                    PerformUpdateUI();
                }
            }
        }
        #region Protected Methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            buttonConfigure = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonClose = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            myLargeLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl();
            formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = DockStyle.Bottom;
            formBottomPanel1.Font = new Font("Segoe UI", 13F);
            formBottomPanel1.Location = new Point(0, 123);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new Size(419, 44);
            formBottomPanel1.TabIndex = 0;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 198F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel1.Controls.Add(buttonClose);
            tablePanel1.Controls.Add(buttonConfigure);
            tablePanel1.Dock = DockStyle.Fill;
            tablePanel1.Location = new Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel1.Size = new Size(389, 26);
            tablePanel1.TabIndex = 0;
            // 
            // buttonConfigure
            // 
            buttonConfigure.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonConfigure.Appearance.Options.UseFont = true;
            buttonConfigure.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonConfigure.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonConfigure, 1);
            buttonConfigure.DialogResult = DialogResult.OK;
            buttonConfigure.Dock = DockStyle.Fill;
            buttonConfigure.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonConfigure.InternalCaptionOffset = new Point(0, 0);
            buttonConfigure.InternalImageOffset = new Point(0, 0);
            buttonConfigure.Location = new Point(98, 0);
            buttonConfigure.Margin = new Padding(0, 0, 5, 0);
            buttonConfigure.Name = "buttonConfigure";
            tablePanel1.SetRow(buttonConfigure, 0);
            buttonConfigure.Size = new Size(193, 26);
            buttonConfigure.TabIndex = 1;
            buttonConfigure.Text = "EIGENEN SERVER EINRICHTEN";
            buttonConfigure.WantDrawFocusRectangle = true;
            buttonConfigure.Click += buttonConfigure_Click;
            // 
            // buttonClose
            // 
            buttonClose.Appearance.Font = new Font("Segoe UI", 9F, FontStyle.Bold);
            buttonClose.Appearance.Options.UseFont = true;
            buttonClose.AppearanceDisabled.ForeColor = Color.FromArgb(185, 185, 185);
            buttonClose.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonClose, 2);
            buttonClose.DialogResult = DialogResult.Cancel;
            buttonClose.Dock = DockStyle.Fill;
            buttonClose.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            buttonClose.InternalCaptionOffset = new Point(0, 0);
            buttonClose.InternalImageOffset = new Point(0, 0);
            buttonClose.Location = new Point(296, 0);
            buttonClose.Margin = new Padding(0);
            buttonClose.Name = "buttonClose";
            tablePanel1.SetRow(buttonClose, 0);
            buttonClose.Size = new Size(93, 26);
            buttonClose.TabIndex = 0;
            buttonClose.Text = "SCHLIESSEN";
            buttonClose.WantDrawFocusRectangle = true;
            // 
            // myLargeLabelControl2
            // 
            myLargeLabelControl2.Appearance.Font = new Font("Segoe UI", 15F);
            myLargeLabelControl2.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            myLargeLabelControl2.Appearance.Options.UseFont = true;
            myLargeLabelControl2.Appearance.Options.UseForeColor = true;
            myLargeLabelControl2.Appearance.Options.UseTextOptions = true;
            myLargeLabelControl2.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            myLargeLabelControl2.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            myLargeLabelControl2.AutoSizeMode = LabelAutoSizeMode.Vertical;
            myLargeLabelControl2.Dock = DockStyle.Fill;
            myLargeLabelControl2.IsGrayed = false;
            myLargeLabelControl2.Location = new Point(0, 1);
            myLargeLabelControl2.Margin = new Padding(0);
            myLargeLabelControl2.Name = "myLargeLabelControl2";
            myLargeLabelControl2.Size = new Size(419, 122);
            myLargeLabelControl2.TabIndex = 1;
            myLargeLabelControl2.Text = "Sorry, Ihre Website ist für unseren\r\nTestserver zu groß";
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = DockStyle.Top;
            formTopHorizontalLine.Font = new Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new Size(419, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // ProducerHostingQuotaExeededMessageBoxForm
            // 
            AcceptButton = buttonClose;
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = buttonClose;
            ClientSize = new Size(419, 167);
            Controls.Add(myLargeLabelControl2);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProducerHostingQuotaExeededMessageBoxForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Information";
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ResumeLayout(false);
        } //InitializeComponent
        #endregion
        #endregion
    } //ProducerHostingQuotaExeededMessageBoxForm
} //Namespace
// EOF
