#nullable disable
namespace NorvoFen.Main.Project.Creation
{
   partial class ImportSelectUserControl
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
         this.components = new System.ComponentModel.Container();
         this.importSourceLocationTextEdit = new NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Large.MyLargeTextEdit();
         this.myLargeLabelControl1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl();
         this.ctrlKeyTimer = new System.Windows.Forms.Timer(this.components);
         this.myHyperLinkEdit1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit();
         this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
         ((System.ComponentModel.ISupportInitialize)(this.importSourceLocationTextEdit.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.myHyperLinkEdit1.Properties)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
         this.myNormalTablePanel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // importSourceLocationTextEdit
         // 
         this.myNormalTablePanel1.SetColumn(this.importSourceLocationTextEdit, 1);
         this.importSourceLocationTextEdit.Dock = System.Windows.Forms.DockStyle.Fill;
         this.importSourceLocationTextEdit.EditValue = "www.";
         this.importSourceLocationTextEdit.Location = new System.Drawing.Point(28, 143);
         this.importSourceLocationTextEdit.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
         this.importSourceLocationTextEdit.MinimumWidth = 380;
         this.importSourceLocationTextEdit.Name = "importSourceLocationTextEdit";
         this.importSourceLocationTextEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 15F);
         this.importSourceLocationTextEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
         this.importSourceLocationTextEdit.Properties.Appearance.Options.UseFont = true;
         this.importSourceLocationTextEdit.Properties.Appearance.Options.UseForeColor = true;
         this.importSourceLocationTextEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(189)))), ((int)(((byte)(191)))), ((int)(((byte)(193)))));
         this.importSourceLocationTextEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
         this.importSourceLocationTextEdit.Properties.AutoHeight = false;
         this.importSourceLocationTextEdit.Properties.NullValuePrompt = "www.";
         this.importSourceLocationTextEdit.Properties.ShowNullValuePrompt = DevExpress.XtraEditors.ShowNullValuePromptOptions.NullValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EmptyValue | DevExpress.XtraEditors.ShowNullValuePromptOptions.EditorFocused;
         this.myNormalTablePanel1.SetRow(this.importSourceLocationTextEdit, 2);
         this.importSourceLocationTextEdit.Size = new System.Drawing.Size(380, 43);
         this.importSourceLocationTextEdit.TabIndex = 1;
         this.importSourceLocationTextEdit.EditValueChanged += new System.EventHandler(this.importSourceLocationTextEdit_EditValueChanged);
         // 
         // myLargeLabelControl1
         // 
         this.myLargeLabelControl1.Anchor = System.Windows.Forms.AnchorStyles.None;
         this.myLargeLabelControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 15F);
         this.myLargeLabelControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
         this.myLargeLabelControl1.Appearance.Options.UseFont = true;
         this.myLargeLabelControl1.Appearance.Options.UseForeColor = true;
         this.myNormalTablePanel1.SetColumn(this.myLargeLabelControl1, 1);
         this.myLargeLabelControl1.IsGrayed = false;
         this.myLargeLabelControl1.Location = new System.Drawing.Point(28, 111);
         this.myLargeLabelControl1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
         this.myLargeLabelControl1.Name = "myLargeLabelControl1";
         this.myNormalTablePanel1.SetRow(this.myLargeLabelControl1, 1);
         this.myLargeLabelControl1.Size = new System.Drawing.Size(141, 28);
         this.myLargeLabelControl1.TabIndex = 0;
         this.myLargeLabelControl1.Text = "Importieren von";
         // 
         // ctrlKeyTimer
         // 
         this.ctrlKeyTimer.Tick += new System.EventHandler(this.ctrlKeyTimer_Tick);
         // 
         // myHyperLinkEdit1
         // 
         this.myHyperLinkEdit1.AllowAutoWidth = true;
         this.myHyperLinkEdit1.CausesValidation = false;
         this.myNormalTablePanel1.SetColumn(this.myHyperLinkEdit1, 1);
         this.myHyperLinkEdit1.Dock = System.Windows.Forms.DockStyle.Top;
         this.myHyperLinkEdit1.EditValue = "Was kann ich alles importieren?";
         this.myHyperLinkEdit1.HoverColor = System.Drawing.Color.Empty;
         this.myHyperLinkEdit1.Location = new System.Drawing.Point(28, 194);
         this.myHyperLinkEdit1.Margin = new System.Windows.Forms.Padding(0);
         this.myHyperLinkEdit1.Name = "myHyperLinkEdit1";
         this.myHyperLinkEdit1.Properties.AllowFocused = false;
         this.myHyperLinkEdit1.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
         this.myHyperLinkEdit1.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
         this.myHyperLinkEdit1.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(98)))), ((int)(((byte)(163)))));
         this.myHyperLinkEdit1.Properties.Appearance.Options.UseBackColor = true;
         this.myHyperLinkEdit1.Properties.Appearance.Options.UseFont = true;
         this.myHyperLinkEdit1.Properties.Appearance.Options.UseForeColor = true;
         this.myHyperLinkEdit1.Properties.Appearance.Options.UseTextOptions = true;
         this.myHyperLinkEdit1.Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
         this.myHyperLinkEdit1.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
         this.myHyperLinkEdit1.Properties.ReadOnly = true;
         this.myNormalTablePanel1.SetRow(this.myHyperLinkEdit1, 3);
         this.myHyperLinkEdit1.Size = new System.Drawing.Size(380, 22);
         this.myHyperLinkEdit1.TabIndex = 15;
         this.myHyperLinkEdit1.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.myHyperLinkEdit1_OpenLink);
         // 
         // myNormalTablePanel1
         // 
         this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
         this.myNormalTablePanel1.Controls.Add(this.myLargeLabelControl1);
         this.myNormalTablePanel1.Controls.Add(this.myHyperLinkEdit1);
         this.myNormalTablePanel1.Controls.Add(this.importSourceLocationTextEdit);
         this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
         this.myNormalTablePanel1.Name = "myNormalTablePanel1";
         this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
         this.myNormalTablePanel1.Size = new System.Drawing.Size(435, 327);
         this.myNormalTablePanel1.TabIndex = 16;
         // 
         // ImportSelectUserControl
         // 
         this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
         this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
         this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
         this.Appearance.Options.UseBackColor = true;
         this.Appearance.Options.UseFont = true;
         this.Appearance.Options.UseForeColor = true;
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.myNormalTablePanel1);
         this.Name = "ImportSelectUserControl";
         this.Size = new System.Drawing.Size(435, 327);
         this.Load += new System.EventHandler(this.ImportSelectUserControl_Load);
         this.VisibleChanged += new System.EventHandler(this.ImportSelectUserControl_VisibleChanged);
         ((System.ComponentModel.ISupportInitialize)(this.importSourceLocationTextEdit.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.myHyperLinkEdit1.Properties)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
         this.myNormalTablePanel1.ResumeLayout(false);
         this.myNormalTablePanel1.PerformLayout();
         this.ResumeLayout(false);
      }

      #endregion

      private ExtendedControls.Core.Skinning.CustomTextEdit.Large.MyLargeTextEdit importSourceLocationTextEdit;
      private ExtendedControls.Core.Skinning.CustomLabelEdit.MyLargeLabelControl myLargeLabelControl1;
      private System.Windows.Forms.Timer ctrlKeyTimer;
      private ExtendedControls.Core.Skinning.CustomHyperLinkEdit.MyHyperLinkEdit myHyperLinkEdit1;
      private ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
   }
}
