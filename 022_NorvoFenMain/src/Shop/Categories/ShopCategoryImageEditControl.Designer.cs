using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.Images.Main;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.Shop.Categories
{
public partial class ShopCategoryImageEditControl : DevExpressXtraUserControlBase
{
    // Referenzmodell, wird verwendet
    private ShopCategoryModel _model;

    // Merker
    private System.Drawing.Image _normalImage, _hoverImage;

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
            this.pictureBox = new MyPictureBox();
            this.imagePopupMenu = new MyPopupMenu(this.components);
            this.buttonEditImage = new DevExpress.XtraBars.BarButtonItem();
            this.buttonImportImage = new DevExpress.XtraBars.BarButtonItem();
            this.buttonNoImage = new DevExpress.XtraBars.BarButtonItem();
            this.buttonImageManagement = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox
            // 
            this.pictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox.Location = new System.Drawing.Point(0, 0);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(415, 385);
            this.pictureBox.TabIndex = 63;
            this.pictureBox.TabStop = false;
            this.pictureBox.SizeChanged += new System.EventHandler(this.pictureBox_SizeChanged);
            this.pictureBox.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            this.pictureBox.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            // 
            // imagePopupMenu
            // 
            this.imagePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonEditImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonImportImage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonNoImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonImageManagement, true)});
            this.imagePopupMenu.Manager = this.barManager;
            this.imagePopupMenu.Name = "imagePopupMenu";
            this.imagePopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.imagePopupMenu_BeforePopup);
            // 
            // buttonEditImage
            // 
            this.buttonEditImage.Caption = "Bearbeiten";
            this.buttonEditImage.Id = 7;
            this.buttonEditImage.Name = "buttonEditImage";
            this.buttonEditImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonEditImage_ItemClick);
            // 
            // buttonImportImage
            // 
            this.buttonImportImage.Caption = "Bild auswählen";
            this.buttonImportImage.Id = 5;
            this.buttonImportImage.Name = "buttonImportImage";
            this.buttonImportImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonImportImage_ItemClick);
            // 
            // buttonNoImage
            // 
            this.buttonNoImage.Caption = "Kein Bild";
            this.buttonNoImage.Id = 9;
            this.buttonNoImage.Name = "buttonNoImage";
            this.buttonNoImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNoImage_ItemClick);
            // 
            // buttonImageManagement
            // 
            this.buttonImageManagement.Caption = "In Bilderverwaltung anzeigen";
            this.buttonImageManagement.Id = 8;
            this.buttonImageManagement.Name = "buttonImageManagement";
            this.buttonImageManagement.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonImageManagement_ItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonImportImage,
            this.buttonEditImage,
            this.buttonImageManagement,
            this.buttonNoImage});
            this.barManager.MaxItemId = 10;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager;
            this.barDockControlTop.Size = new System.Drawing.Size(415, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 385);
            this.barDockControlBottom.Manager = this.barManager;
            this.barDockControlBottom.Size = new System.Drawing.Size(415, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 385);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(415, 0);
            this.barDockControlRight.Manager = this.barManager;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 385);
            // 
            // ShopCategoryImageEditControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;            
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ShopCategoryImageEditControl";
            this.Size = new System.Drawing.Size(415, 385);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private MyPictureBox pictureBox;
    private MyPopupMenu imagePopupMenu;
    private DevExpress.XtraBars.BarButtonItem buttonEditImage;
    private DevExpress.XtraBars.BarButtonItem buttonImportImage;
    private DevExpress.XtraBars.BarButtonItem buttonImageManagement;
    private MyBarManager barManager;
    private DevExpress.XtraBars.BarDockControl barDockControlTop;
    private DevExpress.XtraBars.BarDockControl barDockControlBottom;
    private DevExpress.XtraBars.BarDockControl barDockControlLeft;
    private DevExpress.XtraBars.BarDockControl barDockControlRight;
    private DevExpress.XtraBars.BarButtonItem buttonNoImage;

}
}
