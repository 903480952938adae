using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.Main.Shop.Articles
{
    partial class ShopArticleCategoriesControl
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
            mainShopCategoriesReadOnlySelectControl1 = new NorvoFen.Main.Shop.Categories.MainShopCategoriesReadOnlySelectControl();
            SuspendLayout();
            // 
            // mainShopCategoriesReadOnlySelectControl1
            // 
            mainShopCategoriesReadOnlySelectControl1.Appearance.BackColor = Color.Transparent;
            mainShopCategoriesReadOnlySelectControl1.Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            mainShopCategoriesReadOnlySelectControl1.Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            mainShopCategoriesReadOnlySelectControl1.Appearance.Options.UseBackColor = true;
            mainShopCategoriesReadOnlySelectControl1.Appearance.Options.UseFont = true;
            mainShopCategoriesReadOnlySelectControl1.Appearance.Options.UseForeColor = true;
            mainShopCategoriesReadOnlySelectControl1.AutoScrollPositionX = 0;
            mainShopCategoriesReadOnlySelectControl1.AutoScrollPositionY = 0;
            mainShopCategoriesReadOnlySelectControl1.AutoSize = true;
            mainShopCategoriesReadOnlySelectControl1.Dock = DockStyle.Fill;
            mainShopCategoriesReadOnlySelectControl1.Location = new Point(0, 0);
            mainShopCategoriesReadOnlySelectControl1.Margin = new Padding(0);
            mainShopCategoriesReadOnlySelectControl1.Name = "mainShopCategoriesReadOnlySelectControl1";
            mainShopCategoriesReadOnlySelectControl1.Size = new Size(309, 256);
            mainShopCategoriesReadOnlySelectControl1.TabIndex = 0;
            mainShopCategoriesReadOnlySelectControl1.NeedUpdateUI += mainShopCategoriesReadOnlySelectControl1_NeedUpdateUI;
            // 
            // ShopArticleCategoriesControl
            // 
            Appearance.BackColor = Color.Transparent;
            Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleDimensions = new SizeF(7F, 17F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(mainShopCategoriesReadOnlySelectControl1);
            Name = "ShopArticleCategoriesControl";
            Size = new Size(309, 256);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
