using DevExpress.Utils.Layout;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor;
using NorvoFen.RuntimeGui.ExtendedControls;

namespace NorvoFen.Main.Project.Configuration.Configure
{
    partial class ConfigureWebProjectCssContentControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigureWebProjectCssContentControl));
            this.extendedHtmlLabel1 = new ExtendedHtmlLabelAlternative();
            this.globalCssEditor = new BrowserBasedSyntaxColoringEditor();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.globalCssEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // extendedHtmlLabel1
            // 
            this.extendedHtmlLabel1.AllowHtmlString = true;
            this.extendedHtmlLabel1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.extendedHtmlLabel1.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.extendedHtmlLabel1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.extendedHtmlLabel1.Appearance.Options.UseBackColor = true;
            this.extendedHtmlLabel1.Appearance.Options.UseFont = true;
            this.extendedHtmlLabel1.Appearance.Options.UseForeColor = true;
            this.extendedHtmlLabel1.Appearance.Options.UseTextOptions = true;
            this.extendedHtmlLabel1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.extendedHtmlLabel1.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.extendedHtmlLabel1.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.extendedHtmlLabel1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.myNormalTablePanel1.SetColumn(this.extendedHtmlLabel1, 0);
            this.extendedHtmlLabel1.ControlValue = resources.GetString("extendedHtmlLabel1.ControlValue");
            this.extendedHtmlLabel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.extendedHtmlLabel1.IsGrayed = false;
            this.extendedHtmlLabel1.Location = new System.Drawing.Point(0, 0);
            this.extendedHtmlLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 0, 14);
            this.extendedHtmlLabel1.Name = "extendedHtmlLabel1";
            this.myNormalTablePanel1.SetRow(this.extendedHtmlLabel1, 0);
            this.extendedHtmlLabel1.Size = new System.Drawing.Size(364, 30);
            this.extendedHtmlLabel1.TabIndex = 96;
            this.extendedHtmlLabel1.Text = resources.GetString("extendedHtmlLabel1.Text");
            this.extendedHtmlLabel1.HyperlinkClick += new DevExpress.Utils.HyperlinkClickEventHandler(this.extendedHtmlLabel1_HyperlinkClick);
            // 
            // globalCssEditor
            // 
            this.myNormalTablePanel1.SetColumn(this.globalCssEditor, 0);
            this.globalCssEditor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.globalCssEditor.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.globalCssEditor.IsFormMainWindow = false;
            this.globalCssEditor.Location = new System.Drawing.Point(0, 44);
            this.globalCssEditor.Name = "globalCssEditor";
            this.globalCssEditor.Padding = new System.Windows.Forms.Padding(1, 1, 1, 1);
            this.myNormalTablePanel1.SetRow(this.globalCssEditor, 1);
            this.globalCssEditor.Size = new System.Drawing.Size(364, 176);
            this.globalCssEditor.TabIndex = 95;
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = false;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Controls.Add(this.extendedHtmlLabel1);
            this.myNormalTablePanel1.Controls.Add(this.globalCssEditor);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 100F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(364, 220);
            this.myNormalTablePanel1.TabIndex = 0;
            // 
            // ConfigureWebProjectCssContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "ConfigureWebProjectCssContentControl";
            this.Size = new System.Drawing.Size(364, 220);
            this.Load += new System.EventHandler(this.ConfigureWebProjectCssContentControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.globalCssEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NorvoFen.RuntimeGui.ExtendedControls.ExtendedHtmlLabelAlternative extendedHtmlLabel1;
        private BrowserBasedSyntaxColoringEditor globalCssEditor;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
    }
}
