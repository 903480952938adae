namespace NorvoFen.ImageEditing.UI.HeaderEditControls.Crop
{
    partial class CropHeaderEditControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "CropHeaderEditControl";
            Size = new System.Drawing.Size(495, 89);
            ResumeLayout(false);
        }
    }
}
