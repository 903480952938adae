namespace NorvoFen.Main.ProjectUpgrading {
    partial class UpgradeResultForm {
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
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
            formBottomPanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel();
            tablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel();
            buttonSendProject = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            buttonCancel = new NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton();
            linkLabel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit();
            nettoLabel = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl();
            formTopHorizontalLine = new NorvoFen.ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine();
            myFormMainContentTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel();
            formBottomPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).BeginInit();
            tablePanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)linkLabel1.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).BeginInit();
            myFormMainContentTablePanel1.SuspendLayout();
            SuspendLayout();
            // 
            // formBottomPanel1
            // 
            formBottomPanel1.Controls.Add(tablePanel1);
            formBottomPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            formBottomPanel1.Font = new System.Drawing.Font("Segoe UI", 13F);
            formBottomPanel1.Location = new System.Drawing.Point(0, 90);
            formBottomPanel1.Name = "formBottomPanel1";
            formBottomPanel1.Size = new System.Drawing.Size(353, 44);
            formBottomPanel1.TabIndex = 0;
            // 
            // tablePanel1
            // 
            tablePanel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            tablePanel1.Appearance.Options.UseBackColor = true;
            tablePanel1.AutoSize = false;
            tablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 198F), new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 93F) });
            tablePanel1.Controls.Add(buttonSendProject);
            tablePanel1.Controls.Add(buttonCancel);
            tablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            tablePanel1.Location = new System.Drawing.Point(15, 9);
            tablePanel1.Name = "tablePanel1";
            tablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            tablePanel1.Size = new System.Drawing.Size(323, 26);
            tablePanel1.TabIndex = 0;
            // 
            // buttonSendProject
            // 
            buttonSendProject.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonSendProject.Appearance.Options.UseFont = true;
            buttonSendProject.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonSendProject.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonSendProject, 1);
            buttonSendProject.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonSendProject.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            buttonSendProject.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonSendProject.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonSendProject.Location = new System.Drawing.Point(32, 0);
            buttonSendProject.Margin = new System.Windows.Forms.Padding(0, 0, 5, 0);
            buttonSendProject.Name = "buttonSendProject";
            tablePanel1.SetRow(buttonSendProject, 0);
            buttonSendProject.Size = new System.Drawing.Size(193, 26);
            buttonSendProject.TabIndex = 1;
            buttonSendProject.Text = "PROJEKT AN SUPPORT SENDEN";
            buttonSendProject.WantDrawFocusRectangle = true;
            buttonSendProject.Click += buttonSendProject_Click;
            // 
            // buttonCancel
            // 
            buttonCancel.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            buttonCancel.Appearance.Options.UseFont = true;
            buttonCancel.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(185, 185, 185);
            buttonCancel.AppearanceDisabled.Options.UseForeColor = true;
            tablePanel1.SetColumn(buttonCancel, 2);
            buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            buttonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            buttonCancel.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            buttonCancel.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            buttonCancel.InternalImageOffset = new System.Drawing.Point(0, 0);
            buttonCancel.Location = new System.Drawing.Point(230, 0);
            buttonCancel.Margin = new System.Windows.Forms.Padding(0);
            buttonCancel.Name = "buttonCancel";
            tablePanel1.SetRow(buttonCancel, 0);
            buttonCancel.Size = new System.Drawing.Size(93, 26);
            buttonCancel.TabIndex = 0;
            buttonCancel.Text = "SCHLIESSEN";
            buttonCancel.WantDrawFocusRectangle = true;
            // 
            // linkLabel1
            // 
            linkLabel1.AllowAutoWidth = true;
            linkLabel1.CausesValidation = false;
            myFormMainContentTablePanel1.SetColumn(linkLabel1, 0);
            linkLabel1.EditValue = "Details anzeigen";
            linkLabel1.HoverColor = System.Drawing.Color.Empty;
            linkLabel1.Location = new System.Drawing.Point(16, 47);
            linkLabel1.Margin = new System.Windows.Forms.Padding(0);
            linkLabel1.Name = "linkLabel1";
            linkLabel1.Properties.AllowFocused = false;
            linkLabel1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            linkLabel1.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            linkLabel1.Properties.Appearance.ForeColor = System.Drawing.Color.Maroon;
            linkLabel1.Properties.Appearance.Options.UseBackColor = true;
            linkLabel1.Properties.Appearance.Options.UseFont = true;
            linkLabel1.Properties.Appearance.Options.UseForeColor = true;
            linkLabel1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            linkLabel1.Properties.ReadOnly = true;
            myFormMainContentTablePanel1.SetRow(linkLabel1, 1);
            linkLabel1.Size = new System.Drawing.Size(321, 22);
            linkLabel1.TabIndex = 1;
            linkLabel1.OpenLink += linkLabel1_OpenLink;
            // 
            // nettoLabel
            // 
            nettoLabel.AllowHtmlString = true;
            nettoLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            nettoLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            nettoLabel.Appearance.Options.UseFont = true;
            nettoLabel.Appearance.Options.UseForeColor = true;
            myFormMainContentTablePanel1.SetColumn(nettoLabel, 0);
            nettoLabel.IsGrayed = false;
            nettoLabel.Location = new System.Drawing.Point(16, 16);
            nettoLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            nettoLabel.Name = "nettoLabel";
            myFormMainContentTablePanel1.SetRow(nettoLabel, 0);
            nettoLabel.Size = new System.Drawing.Size(226, 17);
            nettoLabel.TabIndex = 0;
            nettoLabel.Text = "[Projekt wurde/wurde nicht aktualisiert]";
            // 
            // formTopHorizontalLine
            // 
            formTopHorizontalLine.Dock = System.Windows.Forms.DockStyle.Top;
            formTopHorizontalLine.Font = new System.Drawing.Font("Segoe UI Semibold", 13F);
            formTopHorizontalLine.Location = new System.Drawing.Point(0, 0);
            formTopHorizontalLine.Name = "formTopHorizontalLine";
            formTopHorizontalLine.Size = new System.Drawing.Size(353, 1);
            formTopHorizontalLine.TabIndex = 3;
            // 
            // myFormMainContentTablePanel1
            // 
            myFormMainContentTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] { new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myFormMainContentTablePanel1.Controls.Add(linkLabel1);
            myFormMainContentTablePanel1.Controls.Add(nettoLabel);
            myFormMainContentTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            myFormMainContentTablePanel1.Location = new System.Drawing.Point(0, 1);
            myFormMainContentTablePanel1.Name = "myFormMainContentTablePanel1";
            myFormMainContentTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] { new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F), new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F) });
            myFormMainContentTablePanel1.Size = new System.Drawing.Size(353, 89);
            myFormMainContentTablePanel1.TabIndex = 0;
            // 
            // UpgradeResultForm
            // 
            Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(353, 134);
            Controls.Add(myFormMainContentTablePanel1);
            Controls.Add(formBottomPanel1);
            Controls.Add(formTopHorizontalLine);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "UpgradeResultForm";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Aktualisierung abgeschlossen";
            Load += UpgradeResultForm_Load;
            formBottomPanel1.ResumeLayout(false);
            formBottomPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)tablePanel1).EndInit();
            tablePanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)linkLabel1.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)myFormMainContentTablePanel1).EndInit();
            myFormMainContentTablePanel1.ResumeLayout(false);
            myFormMainContentTablePanel1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private ExtendedControls.Core.Skinning.CustomForm.FormBottomPanel formBottomPanel1;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonCancel;
        private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLabelControl nettoLabel;
        private ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyColoredHyperLinkEdit linkLabel1;
        private ExtendedControls.Core.Skinning.CustomButton.Normal.MySimpleButton buttonSendProject;
        private ExtendedControls.Core.Skinning.CustomForm.FormTopHorizontalLine formTopHorizontalLine;
        private ExtendedControls.Core.Skinning.CustomPanel.MyFooterTablePanel tablePanel1;
        private ExtendedControls.Core.Skinning.CustomPanel.MyFormMainContentTablePanel myFormMainContentTablePanel1;
    }
}
