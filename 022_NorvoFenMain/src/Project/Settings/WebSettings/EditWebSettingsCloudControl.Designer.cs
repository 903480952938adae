using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;

namespace NorvoFen.Main.Project.Settings.WebSettings
{
   public partial class EditWebSettingsCloudControl
   {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private IContainer components = null;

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

      #region Vom Komponenten-Designer generierter Code


      /// <summary>
      /// Erforderliche Methode für die Designerunterstützung.
      /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditWebSettingsCloudControl));
         this.mySimpleSvgPictureControl2 = new MySimpleSvgPictureControl();
         this.isProjectLockCheckEdit = new MyCheckEdit();
         this.isCloudProjectCheckEdit = new MyCheckEdit();
         this.toolTip1 = new ToolTip(this.components);
         this.myNormalTablePanel1 = new MyNormalTablePanel();
         ((ISupportInitialize)(this.isProjectLockCheckEdit.Properties)).BeginInit();
         ((ISupportInitialize)(this.isCloudProjectCheckEdit.Properties)).BeginInit();
         ((ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
         this.myNormalTablePanel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // mySimpleSvgPictureControl2
         // 
         this.myNormalTablePanel1.SetColumn(this.mySimpleSvgPictureControl2, 1);
         this.mySimpleSvgPictureControl2.Cursor = System.Windows.Forms.Cursors.Hand;
         this.mySimpleSvgPictureControl2.Dock = System.Windows.Forms.DockStyle.Top;
         this.mySimpleSvgPictureControl2.Font = new System.Drawing.Font("Segoe UI", 10F);
         this.mySimpleSvgPictureControl2.ImageBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
         this.mySimpleSvgPictureControl2.ImageForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(106)))), ((int)(((byte)(106)))));
         this.mySimpleSvgPictureControl2.Location = new System.Drawing.Point(294, 0);
         this.mySimpleSvgPictureControl2.Margin = new System.Windows.Forms.Padding(0);
         this.mySimpleSvgPictureControl2.Name = "mySimpleSvgPictureControl2";
         this.myNormalTablePanel1.SetRow(this.mySimpleSvgPictureControl2, 0);
         this.mySimpleSvgPictureControl2.Size = new System.Drawing.Size(14, 14);
         this.mySimpleSvgPictureControl2.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("mySimpleSvgPictureControl2.SvgImage")));
         this.mySimpleSvgPictureControl2.TabIndex = 102;
         this.mySimpleSvgPictureControl2.Text = "mySimpleSvgPictureControl1";
         this.toolTip1.SetToolTip(this.mySimpleSvgPictureControl2, "Weitere Informationen");
         this.mySimpleSvgPictureControl2.Click += new System.EventHandler(this.cloudProjectInfoBox_Click);
         // 
         // isProjectLockCheckEdit
         // 
         this.myNormalTablePanel1.SetColumn(this.isProjectLockCheckEdit, 0);
         this.isProjectLockCheckEdit.Location = new System.Drawing.Point(0, 23);
         this.isProjectLockCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 0);
         this.isProjectLockCheckEdit.Name = "isProjectLockCheckEdit";
         this.isProjectLockCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
         this.isProjectLockCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
         this.isProjectLockCheckEdit.Properties.Appearance.Options.UseFont = true;
         this.isProjectLockCheckEdit.Properties.Appearance.Options.UseForeColor = true;
         this.isProjectLockCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
         this.isProjectLockCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
         this.isProjectLockCheckEdit.Properties.AutoWidth = true;
         this.isProjectLockCheckEdit.Properties.Caption = "Lokale Mehrfachbearbeitung unterbinden";
         this.myNormalTablePanel1.SetRow(this.isProjectLockCheckEdit, 1);
         this.isProjectLockCheckEdit.Size = new System.Drawing.Size(265, 17);
         this.isProjectLockCheckEdit.TabIndex = 99;
         // 
         // isCloudProjectCheckEdit
         // 
         this.myNormalTablePanel1.SetColumn(this.isCloudProjectCheckEdit, 0);
         this.isCloudProjectCheckEdit.Location = new System.Drawing.Point(0, 0);
         this.isCloudProjectCheckEdit.Margin = new System.Windows.Forms.Padding(0, 0, 4, 6);
         this.isCloudProjectCheckEdit.Name = "isCloudProjectCheckEdit";
         this.isCloudProjectCheckEdit.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
         this.isCloudProjectCheckEdit.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
         this.isCloudProjectCheckEdit.Properties.Appearance.Options.UseFont = true;
         this.isCloudProjectCheckEdit.Properties.Appearance.Options.UseForeColor = true;
         this.isCloudProjectCheckEdit.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
         this.isCloudProjectCheckEdit.Properties.AppearanceDisabled.Options.UseForeColor = true;
         this.isCloudProjectCheckEdit.Properties.AutoWidth = true;
         this.isCloudProjectCheckEdit.Properties.Caption = "Als Cloud-Projekt öffnen";
         this.myNormalTablePanel1.SetRow(this.isCloudProjectCheckEdit, 0);
         this.isCloudProjectCheckEdit.Size = new System.Drawing.Size(165, 17);
         this.isCloudProjectCheckEdit.TabIndex = 98;
         // 
         // myNormalTablePanel1
         // 
         this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F)});
         this.myNormalTablePanel1.Controls.Add(this.isCloudProjectCheckEdit);
         this.myNormalTablePanel1.Controls.Add(this.mySimpleSvgPictureControl2);
         this.myNormalTablePanel1.Controls.Add(this.isProjectLockCheckEdit);
         this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
         this.myNormalTablePanel1.Name = "myNormalTablePanel1";
         this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
         this.myNormalTablePanel1.Size = new System.Drawing.Size(308, 131);
         this.myNormalTablePanel1.TabIndex = 0;
         // 
         // EditWebSettingsCloudControl
         // 
         this.Appearance.BackColor = System.Drawing.Color.Transparent;
         this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
         this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
         this.Appearance.Options.UseBackColor = true;
         this.Appearance.Options.UseFont = true;
         this.Appearance.Options.UseForeColor = true;
         this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.myNormalTablePanel1);
         this.Name = "EditWebSettingsCloudControl";
         this.Size = new System.Drawing.Size(308, 131);
         ((ISupportInitialize)(this.isProjectLockCheckEdit.Properties)).EndInit();
         ((ISupportInitialize)(this.isCloudProjectCheckEdit.Properties)).EndInit();
         ((ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
         this.myNormalTablePanel1.ResumeLayout(false);
         this.myNormalTablePanel1.PerformLayout();
         this.ResumeLayout(false);

      }

      #endregion
      private EditWebSettingsForm _owner = null;
      private MySimpleSvgPictureControl mySimpleSvgPictureControl2;
      private MyCheckEdit isProjectLockCheckEdit;
      private MyCheckEdit isCloudProjectCheckEdit;
      private System.Windows.Forms.ToolTip toolTip1;
      private MyNormalTablePanel myNormalTablePanel1;
   }
}
