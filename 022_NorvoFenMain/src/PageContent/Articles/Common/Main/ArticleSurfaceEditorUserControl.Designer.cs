using System;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.Main.PageContent.Articles.Common.Main
{
    partial class ArticleSurfaceEditorUserControl
    {
        private void InitializeComponent()
        {
            SuspendLayout();
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            AutoScaleMode = AutoScaleMode.Font;
            Appearance.ForeColor = Color.FromArgb(79, 79, 79);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            Name = "ArticleSurfaceEditorUserControl";
            Load += new EventHandler(ArticleSurfaceEditorUserControl_Load);
            ResumeLayout(false);
        }
    }
}
