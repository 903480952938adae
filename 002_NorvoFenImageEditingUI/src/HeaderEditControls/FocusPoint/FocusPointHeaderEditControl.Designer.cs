using DevExpress.Utils.Layout;

namespace NorvoFen.ImageEditing.UI.HeaderEditControls.FocusPoint
{
    partial class FocusPointHeaderEditControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FocusPointHeaderEditControl));
            this.focusPointHeaderSizeInputControl1 = new FocusPointHeaderSizeInputControl();
            this.myNormalTablePanel1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel();
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).BeginInit();
            this.myNormalTablePanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // focusPointHeaderSizeInputControl1
            // 
            this.focusPointHeaderSizeInputControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.focusPointHeaderSizeInputControl1.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.focusPointHeaderSizeInputControl1.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.focusPointHeaderSizeInputControl1.Appearance.Options.UseBackColor = true;
            this.focusPointHeaderSizeInputControl1.Appearance.Options.UseFont = true;
            this.focusPointHeaderSizeInputControl1.Appearance.Options.UseForeColor = true;
            this.focusPointHeaderSizeInputControl1.AutoScrollPositionX = 0;
            this.focusPointHeaderSizeInputControl1.AutoScrollPositionY = 0;
            this.myNormalTablePanel1.SetColumn(this.focusPointHeaderSizeInputControl1, 1);
            this.focusPointHeaderSizeInputControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.focusPointHeaderSizeInputControl1.EnteredFocusPoint = ((System.Drawing.PointF)(resources.GetObject("focusPointHeaderSizeInputControl1.EnteredFocusPoint")));
            this.focusPointHeaderSizeInputControl1.Location = new System.Drawing.Point(34, 17);
            this.focusPointHeaderSizeInputControl1.Name = "focusPointHeaderSizeInputControl1";
            this.myNormalTablePanel1.SetRow(this.focusPointHeaderSizeInputControl1, 1);
            this.focusPointHeaderSizeInputControl1.Size = new System.Drawing.Size(334, 65);
            this.focusPointHeaderSizeInputControl1.TabIndex = 0;
            this.focusPointHeaderSizeInputControl1.ValueChanged += new System.EventHandler(this.focusPointHeaderSizeInputControl1_ValueChanged);
            // 
            // myNormalTablePanel1
            // 
            this.myNormalTablePanel1.AutoSize = true;
            this.myNormalTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.myNormalTablePanel1.Columns.AddRange(new DevExpress.Utils.Layout.TablePanelColumn[] {
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 5F),
            new DevExpress.Utils.Layout.TablePanelColumn(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel1.Controls.Add(this.focusPointHeaderSizeInputControl1);
            this.myNormalTablePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myNormalTablePanel1.Location = new System.Drawing.Point(0, 0);
            this.myNormalTablePanel1.Name = "myNormalTablePanel1";
            this.myNormalTablePanel1.Rows.AddRange(new DevExpress.Utils.Layout.TablePanelRow[] {
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Absolute, 26F),
            new DevExpress.Utils.Layout.TablePanelRow(DevExpress.Utils.Layout.TablePanelEntityStyle.Relative, 50F)});
            this.myNormalTablePanel1.Size = new System.Drawing.Size(401, 98);
            this.myNormalTablePanel1.TabIndex = 12;
            // 
            // FocusPointHeaderEditControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.myNormalTablePanel1);
            this.Name = "FocusPointHeaderEditControl";
            this.Size = new System.Drawing.Size(401, 98);
            ((System.ComponentModel.ISupportInitialize)(this.myNormalTablePanel1)).EndInit();
            this.myNormalTablePanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private NorvoFen.ExtendedControls.Core.Skinning.CustomPanel.MyNormalTablePanel myNormalTablePanel1;
        private FocusPointHeaderSizeInputControl focusPointHeaderSizeInputControl1;
    }
}
