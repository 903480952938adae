using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm
{
    partial class FieldOptionsControl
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
            if (disposing && (components != null))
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
            myLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            attributesTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)attributesTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)attributesTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel1).SuspendLayout();
            SuspendLayout();
            // 
            // myLabelControl1
            // 
            myLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            myLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl1.Appearance.Options.UseFont = true;
            myLabelControl1.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl1, 0);
            myLabelControl1.IsGrayed = false;
            myLabelControl1.Location = new System.Drawing.Point(0, 0);
            myLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            myLabelControl1.Name = "myLabelControl1";
            myNormalTablePanel1.SetRow(myLabelControl1, 0);
            myLabelControl1.Size = new System.Drawing.Size(159, 17);
            myLabelControl1.TabIndex = 0;
            myLabelControl1.Text = "Zusätzliche HTML-Attribute:";
            // 
            // attributesTextBox
            // 
            myNormalTablePanel1.SetColumn(attributesTextBox, 0);
            attributesTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            attributesTextBox.Location = new System.Drawing.Point(0, 20);
            attributesTextBox.Margin = new System.Windows.Forms.Padding(0);
            attributesTextBox.Name = "attributesTextBox";
            attributesTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            attributesTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            attributesTextBox.Properties.Appearance.Options.UseFont = true;
            attributesTextBox.Properties.Appearance.Options.UseForeColor = true;
            attributesTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            attributesTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            attributesTextBox.Properties.AutoHeight = false;
            attributesTextBox.Properties.NullValuePrompt = "attribute1=\"value1\" attribute2=\"value2\" ...";
            attributesTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(attributesTextBox, 1);
            attributesTextBox.Size = new System.Drawing.Size(389, 30);
            attributesTextBox.TabIndex = 1;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(myLabelControl1);
            myNormalTablePanel1.Controls.Add(attributesTextBox);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(16, 16);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(389, 50);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // FieldOptionsControl
            // 
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            AutoSize = false;
            AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            Controls.Add(myNormalTablePanel1);
            Name = "FieldOptionsControl";
            Padding = new System.Windows.Forms.Padding(16);
            Size = new System.Drawing.Size(421, 82);
            ((System.ComponentModel.ISupportInitialize)attributesTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)attributesTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            ((DevExpress.Utils.Layout.XtraLayoutPanelBase)myNormalTablePanel1).ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        public string Attributes
        {
            get
            {
                return attributesTextBox.Text.Trim();
            }
            set
            {
                attributesTextBox.Text = value;
            }
        }

        #endregion
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit attributesTextBox;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
