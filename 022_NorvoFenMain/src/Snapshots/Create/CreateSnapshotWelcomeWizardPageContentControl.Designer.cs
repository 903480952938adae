namespace NorvoFen.Main.Snapshots.Create
{
    partial class CreateSnapshotWelcomeWizardPageContentControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            descriptionTextBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit();
            myLabelControl2 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            extendedHtmlLabel1 = new NorvoFen.RuntimeGui.ExtendedControls.ExtendedHtmlLabelAlternative();
            myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)descriptionTextBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextBox.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).BeginInit();
            myNormalTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // descriptionTextBox
            // 
            myNormalTablePanel1.SetColumn(descriptionTextBox, 0);
            descriptionTextBox.Dock = System.Windows.Forms.DockStyle.Top;
            descriptionTextBox.Location = new System.Drawing.Point(0, 114);
            descriptionTextBox.Name = "descriptionTextBox";
            descriptionTextBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            descriptionTextBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            descriptionTextBox.Properties.Appearance.Options.UseFont = true;
            descriptionTextBox.Properties.Appearance.Options.UseForeColor = true;
            descriptionTextBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            descriptionTextBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            descriptionTextBox.Properties.AutoHeight = false;
            descriptionTextBox.Properties.MaxLength = 255;
            descriptionTextBox.Properties.NullValuePrompt = "Optional";
            descriptionTextBox.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
            myNormalTablePanel1.SetRow(descriptionTextBox, 2);
            descriptionTextBox.Size = new System.Drawing.Size(448, 30);
            descriptionTextBox.TabIndex = 7;
            descriptionTextBox.EditValueChanged += descriptionTextBox_EditValueChanged;
            // 
            // myLabelControl2
            // 
            myLabelControl2.Anchor = System.Windows.Forms.AnchorStyles.Left;
            myLabelControl2.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            myLabelControl2.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            myLabelControl2.Appearance.Options.UseFont = true;
            myLabelControl2.Appearance.Options.UseForeColor = true;
            myNormalTablePanel1.SetColumn(myLabelControl2, 0);
            myLabelControl2.IsGrayed = false;
            myLabelControl2.Location = new System.Drawing.Point(0, 94);
            myLabelControl2.Margin = new System.Windows.Forms.Padding(0, 0, 8, 3);
            myLabelControl2.Name = "myLabelControl2";
            myNormalTablePanel1.SetRow(myLabelControl2, 1);
            myLabelControl2.Size = new System.Drawing.Size(152, 17);
            myLabelControl2.TabIndex = 6;
            myLabelControl2.Text = "Name oder Beschreibung:";
            // 
            // extendedHtmlLabel1
            // 
            extendedHtmlLabel1.AllowHtmlString = true;
            extendedHtmlLabel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            extendedHtmlLabel1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            extendedHtmlLabel1.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            extendedHtmlLabel1.Appearance.Options.UseBackColor = true;
            extendedHtmlLabel1.Appearance.Options.UseFont = true;
            extendedHtmlLabel1.Appearance.Options.UseForeColor = true;
            extendedHtmlLabel1.Appearance.Options.UseTextOptions = true;
            extendedHtmlLabel1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            extendedHtmlLabel1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            extendedHtmlLabel1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            extendedHtmlLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            myNormalTablePanel1.SetColumn(extendedHtmlLabel1, 0);
            extendedHtmlLabel1.ControlValue = "<size=-1>Ein Snapshot speichert den aktuellen Zustand Ihres Projekts. <a href=\"{online-command-Snapshots}\">Weitere Infos</a></size>";
            extendedHtmlLabel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            extendedHtmlLabel1.IsGrayed = false;
            extendedHtmlLabel1.Location = new System.Drawing.Point(0, 245);
            extendedHtmlLabel1.Name = "extendedHtmlLabel1";
            myNormalTablePanel1.SetRow(extendedHtmlLabel1, 4);
            extendedHtmlLabel1.Size = new System.Drawing.Size(448, 15);
            extendedHtmlLabel1.TabIndex = 8;
            extendedHtmlLabel1.Text = "<size=-1>Ein Snapshot speichert den aktuellen Zustand Ihres Projekts. <a href=\"{online-command-Snapshots}\">Weitere Infos</a></size>";
            extendedHtmlLabel1.HyperlinkClick += extendedHtmlLabel1_HyperlinkClick;
            // 
            // myNormalTablePanel1
            // 
            myNormalTablePanel1.AutoSize = false;
            myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myNormalTablePanel1.Controls.Add(extendedHtmlLabel1);
            myNormalTablePanel1.Controls.Add(myLabelControl2);
            myNormalTablePanel1.Controls.Add(descriptionTextBox);
            myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            myNormalTablePanel1.Name = "myNormalTablePanel1";
            myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F) });
            myNormalTablePanel1.Size = new System.Drawing.Size(448, 260);
            myNormalTablePanel1.TabIndex = 12;
            // 
            // CreateSnapshotWelcomeWizardPageContentControl
            // 
            Appearance.BackColor = System.Drawing.Color.Transparent;
            Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 20F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(myNormalTablePanel1);
            Name = "CreateSnapshotWelcomeWizardPageContentControl";
            Size = new System.Drawing.Size(448, 260);
            ((System.ComponentModel.ISupportInitialize)descriptionTextBox.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)descriptionTextBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)myNormalTablePanel1).EndInit();
            myNormalTablePanel1.ResumeLayout(false);
            myNormalTablePanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal.MyTextEdit descriptionTextBox;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl myLabelControl2;
        private NorvoFen.RuntimeGui.ExtendedControls.ExtendedHtmlLabelAlternative extendedHtmlLabel1;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
