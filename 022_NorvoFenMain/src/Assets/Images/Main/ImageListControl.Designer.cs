using System.Drawing;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;

namespace NorvoFen.Main.Assets.Images.Main
{
    partial class ImageListControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageListControl));
            thumbnailListView = new NorvoFen.Main.Tools.ImagesListViewing.CoreImageAssetListControl();
            barManager1 = new MyBarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            buttonImageProperties = new DevExpress.XtraBars.BarButtonItem();
            buttonEditImage = new DevExpress.XtraBars.BarButtonItem();
            buttonResizeImage = new DevExpress.XtraBars.BarButtonItem();
            buttonOpenExternally = new DevExpress.XtraBars.BarButtonItem();
            buttonRotateClockwise90 = new DevExpress.XtraBars.BarButtonItem();
            buttonRotateAntiClockwise90 = new DevExpress.XtraBars.BarButtonItem();
            buttonDelete = new DevExpress.XtraBars.BarButtonItem();
            buttonMoveToAlbum = new DevExpress.XtraBars.BarButtonItem();
            buttonCopyToAlbum = new DevExpress.XtraBars.BarButtonItem();
            buttonMore = new DevExpress.XtraBars.BarSubItem();
            buttonShowReferences = new DevExpress.XtraBars.BarButtonItem();
            buttonReimportFromOtherLocation = new DevExpress.XtraBars.BarButtonItem();
            buttonReimportFromSameLocation = new DevExpress.XtraBars.BarButtonItem();
            buttonCopyImage = new DevExpress.XtraBars.BarButtonItem();
            buttonCopyFilePath = new DevExpress.XtraBars.BarButtonItem();
            buttonCopyObjectID = new DevExpress.XtraBars.BarButtonItem();
            buttonExport = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem12 = new DevExpress.XtraBars.BarButtonItem();
            buttonView = new DevExpress.XtraBars.BarSubItem();
            thumbnailsBarItem = new DevExpress.XtraBars.BarCheckItem();
            thumbnailsDetailsBarItem = new DevExpress.XtraBars.BarCheckItem();
            detailsBarItem = new DevExpress.XtraBars.BarCheckItem();
            buttonImport = new DevExpress.XtraBars.BarButtonItem();
            barButtonItem18 = new DevExpress.XtraBars.BarButtonItem();
            popupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)barManager1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu).BeginInit();
            SuspendLayout();
            // 
            // thumbnailListView
            // 
            thumbnailListView.AllowColumnClick = false;
            thumbnailListView.AllowDrag = true;
            thumbnailListView.AllowDrop = true;
            thumbnailListView.BorderStyle = BorderStyle.None;
            thumbnailListView.Colors = new Manina.Windows.Forms.ImageListViewColor(resources.GetString("thumbnailListView.Colors"));
            thumbnailListView.ColumnHeaderFont = new Font("Microsoft Sans Serif", 8.25F);

            thumbnailListView.Dock = DockStyle.Fill;
            thumbnailListView.Font = new Font("Segoe UI", 9F, FontStyle.Bold, GraphicsUnit.Point);
            thumbnailListView.GroupHeaderFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            thumbnailListView.IsOnHoverMenu = false;
            thumbnailListView.Location = new Point(0, 0);
            thumbnailListView.Name = "thumbnailListView";
            thumbnailListView.PersistentCacheDirectory = "";
            thumbnailListView.PersistentCacheSize = 100L;
            thumbnailListView.SelectedAssetCategory = null;
            thumbnailListView.ShellIconFallback = false;
            thumbnailListView.Size = new Size(202, 420);
            thumbnailListView.TabIndex = 3;
            thumbnailListView.ThumbnailSize = new Size(200, 150);
            thumbnailListView.WantHoverMenuIcon = true;
            thumbnailListView.CacheError += thumbnailListView_CacheError;
            thumbnailListView.NeedShowHoverMenu += thumbnailListView_NeedShowHoverMenu;
            thumbnailListView.SelectionChanged += thumbnailListView_SelectionChanged;
            thumbnailListView.DragDrop += thumbnailListView_DragDrop;
            thumbnailListView.MouseClick += thumbnailListView_MouseClick;
            // 
            // barManager1
            // 
            barManager1.DockControls.Add(barDockControlTop);
            barManager1.DockControls.Add(barDockControlBottom);
            barManager1.DockControls.Add(barDockControlLeft);
            barManager1.DockControls.Add(barDockControlRight);
            barManager1.Form = this;
            barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { buttonImageProperties, buttonEditImage, buttonResizeImage, buttonOpenExternally, buttonRotateClockwise90, buttonRotateAntiClockwise90, buttonDelete, buttonMoveToAlbum, buttonCopyToAlbum, buttonMore, barButtonItem12, buttonView, buttonShowReferences, buttonImport, buttonReimportFromOtherLocation, buttonReimportFromSameLocation, buttonExport, barButtonItem18, thumbnailsDetailsBarItem, thumbnailsBarItem, detailsBarItem, buttonCopyImage, buttonCopyFilePath, buttonCopyObjectID });
            barManager1.MaxItemId = 31;
            // 
            // barDockControlTop
            // 
            barDockControlTop.CausesValidation = false;
            barDockControlTop.Dock = DockStyle.Top;
            barDockControlTop.Location = new Point(0, 0);
            barDockControlTop.Manager = barManager1;
            barDockControlTop.Size = new Size(202, 0);
            // 
            // barDockControlBottom
            // 
            barDockControlBottom.CausesValidation = false;
            barDockControlBottom.Dock = DockStyle.Bottom;
            barDockControlBottom.Location = new Point(0, 420);
            barDockControlBottom.Manager = barManager1;
            barDockControlBottom.Size = new Size(202, 0);
            // 
            // barDockControlLeft
            // 
            barDockControlLeft.CausesValidation = false;
            barDockControlLeft.Dock = DockStyle.Left;
            barDockControlLeft.Location = new Point(0, 0);
            barDockControlLeft.Manager = barManager1;
            barDockControlLeft.Size = new Size(0, 420);
            // 
            // barDockControlRight
            // 
            barDockControlRight.CausesValidation = false;
            barDockControlRight.Dock = DockStyle.Right;
            barDockControlRight.Location = new Point(202, 0);
            barDockControlRight.Manager = barManager1;
            barDockControlRight.Size = new Size(0, 420);
            // 
            // buttonImageProperties
            // 
            buttonImageProperties.Caption = "Eigenschaften";
            buttonImageProperties.Id = 0;
            buttonImageProperties.Name = "buttonImageProperties";
            buttonImageProperties.ItemClick += propertiesContextToolStripMenuItem_Click;
            // 
            // buttonEditImage
            // 
            buttonEditImage.Caption = "Bearbeiten";
            buttonEditImage.Id = 1;
            buttonEditImage.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonEditImage.ImageOptions.SvgImage");
            buttonEditImage.Name = "buttonEditImage";
            buttonEditImage.ItemClick += editImageToolStripMenuItem_Click;
            // 
            // buttonResizeImage
            // 
            buttonResizeImage.Caption = "Größe ändern";
            buttonResizeImage.Id = 2;
            buttonResizeImage.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonResizeImage.ImageOptions.SvgImage");
            buttonResizeImage.Name = "buttonResizeImage";
            buttonResizeImage.ItemClick += buttonResizeImage_ItemClick;
            // 
            // buttonOpenExternally
            // 
            buttonOpenExternally.Caption = "In externer Vorschau öffnen";
            buttonOpenExternally.Id = 3;
            buttonOpenExternally.Name = "buttonOpenExternally";
            buttonOpenExternally.ItemClick += openContextToolStripMenuItem_Click;
            // 
            // buttonRotateClockwise90
            // 
            buttonRotateClockwise90.Caption = "Drehen +90°";
            buttonRotateClockwise90.Id = 6;
            buttonRotateClockwise90.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonRotateClockwise90.ImageOptions.SvgImage");
            buttonRotateClockwise90.Name = "buttonRotateClockwise90";
            buttonRotateClockwise90.ItemClick += rotateClockwise90ToolStripMenuItem_Click;
            // 
            // buttonRotateAntiClockwise90
            // 
            buttonRotateAntiClockwise90.Caption = "Drehen -90°";
            buttonRotateAntiClockwise90.Id = 7;
            buttonRotateAntiClockwise90.ImageOptions.SvgImage = (DevExpress.Utils.Svg.SvgImage)resources.GetObject("buttonRotateAntiClockwise90.ImageOptions.SvgImage");
            buttonRotateAntiClockwise90.Name = "buttonRotateAntiClockwise90";
            buttonRotateAntiClockwise90.ItemClick += rotateAnticlockwise90ToolStripMenuItem_Click;
            // 
            // buttonDelete
            // 
            buttonDelete.Caption = "Löschen";
            buttonDelete.Id = 8;
            buttonDelete.Name = "buttonDelete";
            buttonDelete.ItemClick += deleteContextToolStripMenuItem_Click;
            // 
            // buttonMoveToAlbum
            // 
            buttonMoveToAlbum.Caption = "In Album verschieben";
            buttonMoveToAlbum.Id = 9;
            buttonMoveToAlbum.Name = "buttonMoveToAlbum";
            buttonMoveToAlbum.ItemClick += moveContextToolStripMenuItem_Click;
            // 
            // buttonCopyToAlbum
            // 
            buttonCopyToAlbum.Caption = "In Album kopieren";
            buttonCopyToAlbum.Id = 10;
            buttonCopyToAlbum.Name = "buttonCopyToAlbum";
            buttonCopyToAlbum.ItemClick += copyToAlbumToolStripMenuItem_Click;
            // 
            // buttonMore
            // 
            buttonMore.Caption = "Mehr        ";
            buttonMore.Id = 11;
            buttonMore.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(buttonShowReferences), new DevExpress.XtraBars.LinkPersistInfo(buttonReimportFromOtherLocation, true), new DevExpress.XtraBars.LinkPersistInfo(buttonReimportFromSameLocation), new DevExpress.XtraBars.LinkPersistInfo(buttonCopyImage, true), new DevExpress.XtraBars.LinkPersistInfo(buttonCopyFilePath), new DevExpress.XtraBars.LinkPersistInfo(buttonCopyObjectID), new DevExpress.XtraBars.LinkPersistInfo(buttonExport, true) });
            buttonMore.Name = "buttonMore";
            // 
            // buttonShowReferences
            // 
            buttonShowReferences.Caption = "Wo wird das Bild verwendet?";
            buttonShowReferences.Id = 14;
            buttonShowReferences.Name = "buttonShowReferences";
            buttonShowReferences.ItemClick += buttonShowReferences_ItemClick;
            // 
            // buttonReimportFromOtherLocation
            // 
            buttonReimportFromOtherLocation.Caption = "Mit anderem Bild überschreiben";
            buttonReimportFromOtherLocation.Id = 16;
            buttonReimportFromOtherLocation.Name = "buttonReimportFromOtherLocation";
            buttonReimportFromOtherLocation.ItemClick += reimportFromOtherLocationContextToolStripMenuItem_Click;
            // 
            // buttonReimportFromSameLocation
            // 
            buttonReimportFromSameLocation.Caption = "Mit Ursprungsbild überschreiben";
            buttonReimportFromSameLocation.Id = 17;
            buttonReimportFromSameLocation.Name = "buttonReimportFromSameLocation";
            buttonReimportFromSameLocation.ItemClick += reimportFromSameLocationContextToolStripMenuItem_Click;
            // 
            // buttonCopyImage
            // 
            buttonCopyImage.Caption = "Bild kopieren";
            buttonCopyImage.Id = 27;
            buttonCopyImage.Name = "buttonCopyImage";
            buttonCopyImage.ItemClick += buttonCopyImage_ItemClick;
            // 
            // buttonCopyFilePath
            // 
            buttonCopyFilePath.Caption = "Dateipfad kopieren";
            buttonCopyFilePath.Id = 28;
            buttonCopyFilePath.Name = "buttonCopyFilePath";
            buttonCopyFilePath.ItemClick += buttonCopyFilePath_ItemClick;
            // 
            // buttonCopyObjectID
            // 
            buttonCopyObjectID.Caption = "Objekt-ID kopieren";
            buttonCopyObjectID.Id = 29;
            buttonCopyObjectID.Name = "buttonCopyObjectID";
            buttonCopyObjectID.ItemClick += buttonCopyObjectID_ItemClick;
            // 
            // buttonExport
            // 
            buttonExport.Caption = "Exportieren";
            buttonExport.Id = 18;
            buttonExport.Name = "buttonExport";
            buttonExport.ItemClick += exportToolStripMenuItem_Click;
            // 
            // barButtonItem12
            // 
            barButtonItem12.Caption = "View";
            barButtonItem12.Id = 12;
            barButtonItem12.Name = "barButtonItem12";
            // 
            // buttonView
            // 
            buttonView.Caption = "Ansicht    ";
            buttonView.Id = 13;
            buttonView.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(thumbnailsBarItem), new DevExpress.XtraBars.LinkPersistInfo(thumbnailsDetailsBarItem), new DevExpress.XtraBars.LinkPersistInfo(detailsBarItem) });
            buttonView.Name = "buttonView";
            buttonView.Popup += viewBarSubItem_Popup;
            // 
            // thumbnailsBarItem
            // 
            thumbnailsBarItem.Caption = "Miniaturansicht";
            thumbnailsBarItem.Id = 24;
            thumbnailsBarItem.Name = "thumbnailsBarItem";
            thumbnailsBarItem.ItemClick += viewThumbnailsToolStripMenuItem_Click;
            // 
            // thumbnailsDetailsBarItem
            // 
            thumbnailsDetailsBarItem.Caption = "Miniaturansicht mit Details";
            thumbnailsDetailsBarItem.Id = 23;
            thumbnailsDetailsBarItem.Name = "thumbnailsDetailsBarItem";
            thumbnailsDetailsBarItem.ItemClick += viewThumbnailsDetailsToolStripMenuItem_Click;
            // 
            // detailsBarItem
            // 
            detailsBarItem.Caption = "Liste";
            detailsBarItem.Id = 26;
            detailsBarItem.Name = "detailsBarItem";
            detailsBarItem.ItemClick += viewListToolStripMenuItem_Click;
            // 
            // buttonImport
            // 
            buttonImport.Caption = "Importieren";
            buttonImport.Id = 15;
            buttonImport.Name = "buttonImport";
            buttonImport.ItemClick += importContextToolStripMenuItem_Click;
            // 
            // barButtonItem18
            // 
            barButtonItem18.Caption = "barButtonItem18";
            barButtonItem18.Id = 19;
            barButtonItem18.Name = "barButtonItem18";
            // 
            // popupMenu
            // 
            popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(buttonEditImage), new DevExpress.XtraBars.LinkPersistInfo(buttonResizeImage), new DevExpress.XtraBars.LinkPersistInfo(buttonImageProperties, true), new DevExpress.XtraBars.LinkPersistInfo(buttonOpenExternally), new DevExpress.XtraBars.LinkPersistInfo(buttonRotateClockwise90, true), new DevExpress.XtraBars.LinkPersistInfo(buttonRotateAntiClockwise90), new DevExpress.XtraBars.LinkPersistInfo(buttonDelete, true), new DevExpress.XtraBars.LinkPersistInfo(buttonMoveToAlbum, true), new DevExpress.XtraBars.LinkPersistInfo(buttonCopyToAlbum), new DevExpress.XtraBars.LinkPersistInfo(buttonMore, true) });
            popupMenu.Manager = barManager1;
            popupMenu.Name = "popupMenu";
            popupMenu.BeforePopup += PopupMenu_BeforePopup;
            // 
            // ImageListControl
            // 
            Appearance.BackColor = Color.FromArgb(250, 250, 250);
            Appearance.Font = new Font("Segoe UI", 10F, FontStyle.Regular, GraphicsUnit.Point);
            Appearance.ForeColor = Color.FromArgb(54, 59, 67);
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            Appearance.Options.UseForeColor = true;
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(thumbnailListView);
            Controls.Add(barDockControlLeft);
            Controls.Add(barDockControlRight);
            Controls.Add(barDockControlBottom);
            Controls.Add(barDockControlTop);
            Name = "ImageListControl";

            Size = new Size(202, 420);
            Load += ImageListControl_Load;
            ((System.ComponentModel.ISupportInitialize)barManager1).EndInit();
            ((System.ComponentModel.ISupportInitialize)popupMenu).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private NorvoFen.Main.Tools.ImagesListViewing.CoreImageAssetListControl thumbnailListView;
        private MyBarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem buttonImageProperties;
        private DevExpress.XtraBars.BarButtonItem buttonEditImage;
        private DevExpress.XtraBars.BarButtonItem buttonResizeImage;
        private DevExpress.XtraBars.BarButtonItem buttonOpenExternally;
        private DevExpress.XtraBars.BarButtonItem buttonRotateClockwise90;
        private DevExpress.XtraBars.BarButtonItem buttonRotateAntiClockwise90;
        private DevExpress.XtraBars.BarButtonItem buttonDelete;
        private DevExpress.XtraBars.BarButtonItem buttonMoveToAlbum;
        private DevExpress.XtraBars.BarButtonItem buttonCopyToAlbum;
        private DevExpress.XtraBars.BarSubItem buttonMore;
        private DevExpress.XtraBars.BarButtonItem barButtonItem12;
        private NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu popupMenu;
        private DevExpress.XtraBars.BarButtonItem buttonShowReferences;
        private DevExpress.XtraBars.BarButtonItem buttonImport;
        private DevExpress.XtraBars.BarButtonItem buttonReimportFromOtherLocation;
        private DevExpress.XtraBars.BarButtonItem buttonReimportFromSameLocation;
        private DevExpress.XtraBars.BarButtonItem buttonExport;
        private DevExpress.XtraBars.BarSubItem buttonView;
        private DevExpress.XtraBars.BarCheckItem thumbnailsDetailsBarItem;
        private DevExpress.XtraBars.BarCheckItem thumbnailsBarItem;
        private DevExpress.XtraBars.BarCheckItem detailsBarItem;
        private DevExpress.XtraBars.BarButtonItem barButtonItem18;
        private DevExpress.XtraBars.BarButtonItem buttonCopyImage;
        private DevExpress.XtraBars.BarButtonItem buttonCopyFilePath;
        private DevExpress.XtraBars.BarButtonItem buttonCopyObjectID;
    }
}
