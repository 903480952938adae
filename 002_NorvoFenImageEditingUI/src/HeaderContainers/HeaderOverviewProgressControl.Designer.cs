using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Layout;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

namespace NorvoFen.ImageEditing.UI.HeaderContainers
{
    partial class HeaderOverviewProgressControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        private MyLabelControl myLabelControl2;
        private MyLoadingLightSmallForHeadPictureBox processingPictureBox;
        private MyNormalTablePanel myNormalTablePanel1;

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
            this.myLabelControl2 = new MyLabelControl();
            this.processingPictureBox = new MyLoadingLightSmallForHeadPictureBox();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.processingPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myLabelControl2
            // 
            this.myLabelControl2.Anchor = AnchorStyles.None;
            this.myLabelControl2.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            this.myLabelControl2.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.myLabelControl2.Appearance.Options.UseFont = true;
            this.myLabelControl2.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.myLabelControl2, 2);
            this.myLabelControl2.IsGrayed = false;
            this.myLabelControl2.Location = new Point(183, 40);
            this.myLabelControl2.Margin = new Padding(8, 0, 0, 0);
            this.myLabelControl2.Name = "myLabelControl2";
            this.myNormalTablePanel1.SetRow(this.myLabelControl2, 1);
            this.myLabelControl2.Size = new Size(68, 17);
            this.myLabelControl2.TabIndex = 16;
            this.myLabelControl2.Text = "Bitte warten";
            // 
            // processingPictureBox
            // 
            this.processingPictureBox.Anchor = AnchorStyles.None;
            this.myNormalTablePanel1.SetColumn(this.processingPictureBox, 1);
            this.processingPictureBox.ImeMode = ImeMode.NoControl;
            this.processingPictureBox.Location = new Point(151, 37);
            this.processingPictureBox.Margin = new Padding(0);
            this.processingPictureBox.Name = "processingPictureBox";
            this.myNormalTablePanel1.SetRow(this.processingPictureBox, 1);
            this.processingPictureBox.Size = new Size(24, 24);
            this.processingPictureBox.TabIndex = 48;
            this.processingPictureBox.TabStop = false;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new TablePanelColumn[] {
            new TablePanelColumn(TablePanelEntityStyle.Relative, 50F),
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 5F),
            new TablePanelColumn(TablePanelEntityStyle.Absolute, 50F),
            new TablePanelColumn(TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.processingPictureBox);
            this.myNormalTablePanel1.Controls.Add(this.myLabelControl2);
            this.myNormalTablePanel1.Dock = DockStyle.Fill;
            this.myNormalTablePanel1.Location = new Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new TablePanelRow[] {
            new TablePanelRow(TablePanelEntityStyle.Relative, 50F),
            new TablePanelRow(TablePanelEntityStyle.Absolute, 26F),
            new TablePanelRow(TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel1.Size = new Size(402, 98);
            this.myNormalTablePanel1.TabIndex = 49;
            // 
            // HeaderOverviewProgressControl
            // 
            this.Appearance.BackColor = Color.Transparent;
            this.Appearance.Font = new Font("Segoe UI", 13F, FontStyle.Regular, GraphicsUnit.Pixel);
            this.Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new Padding(0);
            this.Name = "HeaderOverviewProgressControl";
            this.Size = new System.Drawing.Size(402, 98);
            ((System.ComponentModel.ISupportInitialize)(this.processingPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
