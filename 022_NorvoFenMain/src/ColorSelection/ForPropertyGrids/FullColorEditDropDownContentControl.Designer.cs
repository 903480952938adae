namespace NorvoFen.Main.ColorSelection.ForPropertyGrids
{
    partial class FullColorEditDropDownContentControl
    {
        private System.ComponentModel.IContainer components = null;

        private TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectControl.Frontend.CustomColorEditorUserControl colorPickerControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.colorPickerControl = new TellaRa.ColorSelectionNewControlsWithAlpha.FullFeaturedColorSelectControl.Frontend.CustomColorEditorUserControl();
            this.SuspendLayout();

            this.colorPickerControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.colorPickerControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this.colorPickerControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.colorPickerControl.Appearance.Options.UseBackColor = true;
            this.colorPickerControl.Appearance.Options.UseFont = true;
            this.colorPickerControl.Appearance.Options.UseForeColor = true;
            this.colorPickerControl.AutoScrollPositionX = 0;
            this.colorPickerControl.AutoScrollPositionY = 0;
            this.colorPickerControl.AutoSize = true;
            this.colorPickerControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPickerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.colorPickerControl.Location = new System.Drawing.Point(16, 16);
            this.colorPickerControl.Margin = new System.Windows.Forms.Padding(0);
            this.colorPickerControl.MaximumSize = new System.Drawing.Size(422, 305);
            this.colorPickerControl.MinimumSize = new System.Drawing.Size(422, 305);
            this.colorPickerControl.Name = "colorPickerControl";
            this.colorPickerControl.SelectedColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.colorPickerControl.Size = new System.Drawing.Size(422, 305);
            this.colorPickerControl.TabIndex = 2;

            this.colorPickerControl.SelectedColorChanged += new System.EventHandler(this.colorPickerControl_NeedUpdateUI);

            this.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = false;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.colorPickerControl);
            this.MaximumSize = new System.Drawing.Size(454, 337);
            this.MinimumSize = new System.Drawing.Size(454, 337);
            this.Name = "FullColorEditDropDownContentControl";
            this.Padding = new System.Windows.Forms.Padding(16);
            this.Size = new System.Drawing.Size(454, 337);

            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
