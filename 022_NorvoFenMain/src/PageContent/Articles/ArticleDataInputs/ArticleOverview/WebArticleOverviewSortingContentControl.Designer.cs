namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ArticleOverview
{
    partial class WebArticleOverviewSortingContentControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            sortArticlesByComboBox = new ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit();
            label9 = new ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            sortDescendingRadioButton = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            sortAscendingRadioButton = new ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            myNormalTablePanel1 = new ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)this.sortArticlesByComboBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.sortDescendingRadioButton.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.sortAscendingRadioButton.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // sortArticlesByComboBox
            // 
            sortArticlesByComboBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            myNormalTablePanel1.SetColumn(sortArticlesByComboBox, 1);
            sortArticlesByComboBox.DisplayMember = null;
            sortArticlesByComboBox.Location = new System.Drawing.Point(133, 0);
            sortArticlesByComboBox.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            sortArticlesByComboBox.MaxWidth = 0;
            sortArticlesByComboBox.MinWidth = 0;
            sortArticlesByComboBox.Name = "sortArticlesByComboBox";
            sortArticlesByComboBox.Properties.AllowFocused = false;
            sortArticlesByComboBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            sortArticlesByComboBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            sortArticlesByComboBox.Properties.Appearance.Options.UseFont = true;
            sortArticlesByComboBox.Properties.Appearance.Options.UseForeColor = true;
            sortArticlesByComboBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            sortArticlesByComboBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            sortArticlesByComboBox.Properties.AutoHeight = false;
            sortArticlesByComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo) });
            sortArticlesByComboBox.Properties.DropDownRows = 20;
            sortArticlesByComboBox.Properties.NullValuePrompt = null;
            sortArticlesByComboBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            sortArticlesByComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            myNormalTablePanel1.SetRow(sortArticlesByComboBox, 0);
            sortArticlesByComboBox.Size = new System.Drawing.Size(198, 30);
            sortArticlesByComboBox.TabIndex = 5;
            // 
            // label9
            // 
            label9.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            label9.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            label9.Appearance.Options.UseFont = true;
            label9.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(label9, 0);
            label9.IsGrayed = false;
            label9.Location = new System.Drawing.Point(0, 6);
            label9.Margin = new System.Windows.Forms.Padding(0, 0, 7, 0);
            label9.Name = "label9";
            myNormalTablePanel1.SetRow(label9, 0);
            label9.Size = new System.Drawing.Size(126, 17);
            label9.TabIndex = 4;
            label9.Text = "Artikel sortieren nach:";
            // 
            // sortDescendingRadioButton
            // 
            myNormalTablePanel1.SetColumn(sortDescendingRadioButton, 1);
            sortDescendingRadioButton.Location = new System.Drawing.Point(133, 59);
            sortDescendingRadioButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            sortDescendingRadioButton.Name = "sortDescendingRadioButton";
            sortDescendingRadioButton.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            sortDescendingRadioButton.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            sortDescendingRadioButton.Properties.Appearance.Options.UseFont = true;
            sortDescendingRadioButton.Properties.Appearance.Options.UseForeColor = true;
            sortDescendingRadioButton.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            sortDescendingRadioButton.Properties.AppearanceDisabled.Options.UseForeColor = true;
            sortDescendingRadioButton.Properties.AutoWidth = true;
            sortDescendingRadioButton.Properties.Caption = "Absteigend sortieren";
            sortDescendingRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            sortDescendingRadioButton.Properties.RadioGroupIndex = 1;
            myNormalTablePanel1.SetRow(sortDescendingRadioButton, 2);
            sortDescendingRadioButton.Size = new System.Drawing.Size(146, 17);
            sortDescendingRadioButton.TabIndex = 7;
            sortDescendingRadioButton.TabStop = false;
            // 
            // sortAscendingRadioButton
            // 
            myNormalTablePanel1.SetColumn(sortAscendingRadioButton, 1);
            sortAscendingRadioButton.Location = new System.Drawing.Point(133, 36);
            sortAscendingRadioButton.Margin = new System.Windows.Forms.Padding(0, 0, 0, 6);
            sortAscendingRadioButton.Name = "sortAscendingRadioButton";
            sortAscendingRadioButton.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            sortAscendingRadioButton.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            sortAscendingRadioButton.Properties.Appearance.Options.UseFont = true;
            sortAscendingRadioButton.Properties.Appearance.Options.UseForeColor = true;
            sortAscendingRadioButton.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            sortAscendingRadioButton.Properties.AppearanceDisabled.Options.UseForeColor = true;
            sortAscendingRadioButton.Properties.AutoWidth = true;
            sortAscendingRadioButton.Properties.Caption = "Aufsteigend sortieren";
            sortAscendingRadioButton.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            sortAscendingRadioButton.Properties.RadioGroupIndex = 1;
            myNormalTablePanel1.SetRow(sortAscendingRadioButton, 1);
            sortAscendingRadioButton.Size = new System.Drawing.Size(149, 17);
            sortAscendingRadioButton.TabIndex = 6;
            sortAscendingRadioButton.TabStop = false;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 133F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(label9);
            myNormalTablePanel1.Controls.Add(sortArticlesByComboBox);
            myNormalTablePanel1.Controls.Add(sortDescendingRadioButton);
            myNormalTablePanel1.Controls.Add(sortAscendingRadioButton);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(331, 105);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // WebArticleOverviewSortingContentControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "WebArticleOverviewSortingContentControl";
            Size = new System.Drawing.Size(331, 105);
            ((System.ComponentModel.ISupportInitialize)this.sortArticlesByComboBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.sortDescendingRadioButton.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.sortAscendingRadioButton.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
        private ExtendedControls.Core.Skinning.CustomComboBoxEdit.MyComboBoxEdit sortArticlesByComboBox;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl label9;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit sortDescendingRadioButton;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit sortAscendingRadioButton;
        private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
