using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

namespace NorvoFen.Main.Pages.Edit
{
    partial class PageEditAttributesContentControl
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
            this.alwaysBuildCheckBox = new NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit();
            this.attributesEditControl = new NorvoFen.Main.Attributes.AttributesEditUserControl();
            this.keyTimer = new System.Windows.Forms.Timer( this.components);
            ((System.ComponentModel.ISupportInitialize)(this.alwaysBuildCheckBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // alwaysBuildCheckBox
            // 
            this.alwaysBuildCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.alwaysBuildCheckBox.AutoSizeInLayoutControl = true;
            this.alwaysBuildCheckBox.Location = new System.Drawing.Point(231, 386);
            this.alwaysBuildCheckBox.Margin = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.alwaysBuildCheckBox.Name = "alwaysBuildCheckBox";
            this.alwaysBuildCheckBox.Properties.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.alwaysBuildCheckBox.Properties.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.alwaysBuildCheckBox.Properties.Appearance.Options.UseFont = true;
            this.alwaysBuildCheckBox.Properties.Appearance.Options.UseForeColor = true;
            this.alwaysBuildCheckBox.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(185)))), ((int)(((byte)(185)))), ((int)(((byte)(185)))));
            this.alwaysBuildCheckBox.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.alwaysBuildCheckBox.Properties.AutoWidth = true;
            this.alwaysBuildCheckBox.Properties.Caption = "Diese Seite (ID {ID}) jedes mal erstellen";
            this.alwaysBuildCheckBox.Size = new System.Drawing.Size(249, 17);
            this.alwaysBuildCheckBox.TabIndex = 6;
            this.alwaysBuildCheckBox.Visible = false;
            // 
            // attributesEditControl
            // 
            this.attributesEditControl.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.attributesEditControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.attributesEditControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.attributesEditControl.Appearance.Options.UseBackColor = true;
            this.attributesEditControl.Appearance.Options.UseFont = true;
            this.attributesEditControl.Appearance.Options.UseForeColor = true;
            this.attributesEditControl.AutoScrollPositionX = 0;
            this.attributesEditControl.AutoScrollPositionY = 0;
            this.attributesEditControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.attributesEditControl.Location = new System.Drawing.Point(0, 0);
            this.attributesEditControl.Margin = new System.Windows.Forms.Padding(0);
            this.attributesEditControl.Name = "attributesEditControl";
            this.attributesEditControl.Size = new System.Drawing.Size(488, 412);
            this.attributesEditControl.TabIndex = 5;
            // 
            // keyTimer
            //
            this.keyTimer.Enabled = true;
            this.keyTimer.Tick += new System.EventHandler(this.keyTimer_Tick);
            // 
            // PageEditAttributesContentControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(79)))), ((int)(((byte)(79)))), ((int)(((byte)(79)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.alwaysBuildCheckBox);
            this.Controls.Add(this.attributesEditControl);
            this.Name = "PageEditAttributesContentControl";
            this.Size = new System.Drawing.Size(488, 412);
            ((System.ComponentModel.ISupportInitialize)(this.alwaysBuildCheckBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private Attributes.AttributesEditUserControl attributesEditControl;
        private ExtendedControls.Core.Skinning.CustomCheckEdit.MyCheckEdit alwaysBuildCheckBox;
        private System.Windows.Forms.Timer keyTimer;
    }
}
