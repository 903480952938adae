using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTrackBar;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Home
{
    partial class HomeHeaderEditControl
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
            this.zoomPercentLabel = new MyLabelControl();
            this.zoomSlider = new MyTrackBarControl();
            this.buttonReset = new MySimpleButton();
            this.myNormalTablePanel1 = new MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.zoomSlider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomSlider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // zoomPercentLabel
            // 
            this.zoomPercentLabel.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.zoomPercentLabel.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.zoomPercentLabel.Appearance.Options.UseFont = true;
            this.zoomPercentLabel.Appearance.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.zoomPercentLabel, 3);
            this.zoomPercentLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.zoomPercentLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoomPercentLabel.IsGrayed = false;
            this.zoomPercentLabel.Location = new System.Drawing.Point(363, 46);
            this.zoomPercentLabel.Margin = new System.Windows.Forms.Padding(0);
            this.zoomPercentLabel.Name = "zoomPercentLabel";
            this.myNormalTablePanel1.SetRow(this.zoomPercentLabel, 1);
            this.zoomPercentLabel.Size = new System.Drawing.Size(19, 26);
            this.zoomPercentLabel.TabIndex = 9;
            this.zoomPercentLabel.Text = "{%}";
            this.zoomPercentLabel.ToolTip = "Automatisch";
            this.zoomPercentLabel.Click += new System.EventHandler(this.zoomPercentLabel_Click);
            // 
            // zoomSlider
            // 
            this.myNormalTablePanel1.SetColumn(this.zoomSlider, 2);
            this.zoomSlider.Dock = System.Windows.Forms.DockStyle.Top;
            this.zoomSlider.EditValue = 200;
            this.zoomSlider.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.zoomSlider.Location = new System.Drawing.Point(250, 50);
            this.zoomSlider.Margin = new System.Windows.Forms.Padding(7, 4, 7, 0);
            this.zoomSlider.Name = "zoomSlider";
            this.zoomSlider.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.zoomSlider.Properties.Appearance.Options.UseFont = true;
            this.zoomSlider.Properties.AutoSize = false;
            this.zoomSlider.Properties.HighlightSelectedRange = false;
            this.zoomSlider.Properties.LargeChange = 10;
            this.zoomSlider.Properties.Maximum = 800;
            this.zoomSlider.Properties.Minimum = 10;
            this.zoomSlider.Properties.SmallChange = 10;
            this.zoomSlider.Properties.TickFrequency = 10;
            this.zoomSlider.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.myNormalTablePanel1.SetRow(this.zoomSlider, 1);
            this.zoomSlider.Size = new System.Drawing.Size(106, 22);
            this.zoomSlider.TabIndex = 8;
            this.zoomSlider.ToolTip = "Vergrößerung";
            this.zoomSlider.Value = 200;
            this.zoomSlider.EditValueChanged += new System.EventHandler(this.zoomSlider_EditValueChanged);
            // 
            // buttonReset
            // 
            this.buttonReset.Appearance.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point);
            this.buttonReset.Appearance.Options.UseFont = true;
            this.buttonReset.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.buttonReset.AppearanceDisabled.Options.UseForeColor = true;
            this.myNormalTablePanel1.SetColumn(this.buttonReset, 1);
            this.buttonReset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.buttonReset.ImageOptions.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.buttonReset.InternalCaptionOffset = new System.Drawing.Point(0, 0);
            this.buttonReset.InternalImageOffset = new System.Drawing.Point(0, 0);
            this.buttonReset.Location = new System.Drawing.Point(135, 46);
            this.buttonReset.Margin = new System.Windows.Forms.Padding(0);
            this.buttonReset.Name = "buttonReset";
            this.myNormalTablePanel1.SetRow(this.buttonReset, 1);
            this.buttonReset.Size = new System.Drawing.Size(108, 26);
            this.buttonReset.TabIndex = 10;
            this.buttonReset.Text = "ZURÜCKSETZEN";
            this.buttonReset.WantDrawFocusRectangle = true;
            this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 108F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.buttonReset);
            this.myNormalTablePanel1.Controls.Add(this.zoomPercentLabel);
            this.myNormalTablePanel1.Controls.Add(this.zoomSlider);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.AutoSize, 50F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(516, 117);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // HomeHeaderEditControl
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
            this.Name = "HomeHeaderEditControl";
            this.Size = new System.Drawing.Size(516, 117);
            ((System.ComponentModel.ISupportInitialize)(this.zoomSlider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.zoomSlider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.myNormalTablePanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        private MyLabelControl zoomPercentLabel;
        private MyTrackBarControl zoomSlider;
        private MySimpleButton buttonReset;
        private MyNormalTablePanel myNormalTablePanel1;

        #endregion

    }
}
