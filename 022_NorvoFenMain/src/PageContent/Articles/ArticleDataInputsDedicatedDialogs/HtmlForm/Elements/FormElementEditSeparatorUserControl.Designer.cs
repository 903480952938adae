namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements
{
    partial class FormElementEditSeparatorUserControl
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
            this.noElementPlaceholderLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();

            // noElementPlaceholderLabel
            this.noElementPlaceholderLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.noElementPlaceholderLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.noElementPlaceholderLabel.Appearance.Options.UseFont = true;
            this.noElementPlaceholderLabel.Appearance.Options.UseForeColor = true;
            this.noElementPlaceholderLabel.Appearance.Options.UseTextOptions = true;
            this.noElementPlaceholderLabel.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.noElementPlaceholderLabel.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.noElementPlaceholderLabel.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.noElementPlaceholderLabel.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.myNormalTablePanel1.SetColumn(this.noElementPlaceholderLabel, 0);
            this.noElementPlaceholderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.noElementPlaceholderLabel.IsGrayed = false;
            this.noElementPlaceholderLabel.Location = new System.Drawing.Point(0, 0);
            this.noElementPlaceholderLabel.Margin = new System.Windows.Forms.Padding(0);
            this.noElementPlaceholderLabel.Name = "noElementPlaceholderLabel";
            this.myNormalTablePanel1.SetRow(this.noElementPlaceholderLabel, 0);
            this.noElementPlaceholderLabel.Size = new System.Drawing.Size(91, 70);
            this.noElementPlaceholderLabel.TabIndex = 0;
            this.noElementPlaceholderLabel.Text = "Trennlinie";

            // myNormalTablePanel1
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            this.myNormalTablePanel1.Controls.Add(this.noElementPlaceholderLabel);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            this.myNormalTablePanel1.Size = new System.Drawing.Size(91, 70);
            this.myNormalTablePanel1.TabIndex = 12;

            // FormElementEditSeparatorUserControl
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "FormElementEditSeparatorUserControl";
            this.Size = new System.Drawing.Size(91, 70);
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl noElementPlaceholderLabel;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
