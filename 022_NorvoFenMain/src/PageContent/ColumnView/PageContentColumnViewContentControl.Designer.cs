namespace NorvoFen.Main.PageContent.ColumnView
{
    partial class PageContentColumnViewContentControl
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
        this.combinedAreaListsControl = new Implementation.CombinedAreaListsUserControl();
        this.SuspendLayout();

        this.combinedAreaListsControl.Appearance.BackColor = System.Drawing.Color.FromArgb(250, 250, 250);
        this.combinedAreaListsControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
        this.combinedAreaListsControl.Appearance.ForeColor = System.Drawing.Color.FromArgb(54, 59, 67);
        this.combinedAreaListsControl.Appearance.Options.UseBackColor = true;
        this.combinedAreaListsControl.Appearance.Options.UseFont = true;
        this.combinedAreaListsControl.Appearance.Options.UseForeColor = true;
            this.combinedAreaListsControl.AutoScrollPositionX = 0;
            this.combinedAreaListsControl.AutoScrollPositionY = 0;
            this.combinedAreaListsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.combinedAreaListsControl.Location = new System.Drawing.Point(0, 0);
            this.combinedAreaListsControl.Margin = new System.Windows.Forms.Padding(0);
            this.combinedAreaListsControl.Name = "combinedAreaListsControl";
            this.combinedAreaListsControl.Size = new System.Drawing.Size(323, 352);
            this.combinedAreaListsControl.TabIndex = 0;
            this.combinedAreaListsControl.AllFilled += new System.EventHandler(this.combinedAreaListsControl_AllFilled);

            // this
            // 

            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(79, 79, 79);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.combinedAreaListsControl);
            this.Name = "PageContentColumnViewContentControl";
            this.Size = new System.Drawing.Size(323, 352);
            this.Load += new System.EventHandler(this.PageContentColumnViewContentControl_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private Implementation.CombinedAreaListsUserControl combinedAreaListsControl;
    }
}
