/*
 * A WinForms user control lets the user choose, replace, edit or clear the image for an article
 * field, and shows a bordered preview of it. The selection is stored as a bare object ID in
 * _imageObjectID. ControlValue reads it as a full image object ID string and accepts either form
 * when written. The ImageObjectID setter, assignAsset, Load and SizeChanged all recompute
 * _maxImageDimensions from Bounds and then call refreshGuiFields, which rebuilds the preview
 * bitmaps in updatePreview and raises EditControlValueChanged. Clicking the picture opens the
 * import directly when nothing is selected; otherwise it opens a popup menu whose items DoUpdateUI
 * shows, hides and relabels from the current ID.
 */
using DevExpress.XtraBars;
using Size = System.Drawing.Size;
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.Main.App;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.Main.Properties;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Standards.ImageSelect;
using NorvoFen.RuntimeGui.MiscControls;
using NorvoFen.Main.Tools;
using NorvoFen.BaseImaging;
using NorvoFen.Main.Tools.ImagesListViewingForShop;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect
{
    /// <summary>
    /// Serves as a value editor for the surrounding data-input framework: ControlValue carries the
    /// value, IsModified and ModifyChanged track edits, and the Before/After dialog events surround
    /// the import call.
    /// </summary>
    public class ImageEnterUserControlNew : DevExpressXtraUserControlBase, IParentPopupButtonAdditionalDialogNotifer, IGetSetValue, IModifyAware, IImageEnterUserControl
    {
        /// <summary>
        ///     Use this to identify no image value text for other controls and in resource texts.
        /// </summary>
        public const string NoImageText = "\u200BKein Bild";

        /// <summary>
        /// Holds the control's own Bounds with width and height clamped to at least 1 by limit. It
        /// sets the size of every preview bitmap and the position of pictureBox1, so it must be
        /// refreshed before any preview rebuild.
        /// </summary>
        private Rectangle _maxImageDimensions;

        /// <summary>
        /// Holds three cached preview bitmaps, each disposed and replaced in updatePreview. The
        /// drag image shows during a valid drag, the hover image while the mouse is over the
        /// picture, and the normal image otherwise.
        /// </summary>
        private Image _dragImage;
        private Image _normalImage;
        private Image _hoverImage;
        /// <summary>
        /// Holds the bare ID, without the image type prefix, or null or empty when no image is
        /// selected.
        /// </summary>
        private string _imageObjectID;
        /// <summary>
        /// Makes the first ImageObjectID assignment trigger a UI update even when the new ID equals
        /// the current, possibly null, field.
        /// </summary>
        private bool _imageObjectIDSet;
        /// <summary>
        /// Is true from a valid DragEnter or DragOver until DragLeave or DragDrop, so that
        /// MouseEnter shows the drag image instead of the hover image.
        /// </summary>
        private bool _dragInside;

        private bool _isModified;
        /// <summary>
        /// When true, replacing or clearing the image through assignAsset deletes the previous
        /// image's model from the project first.
        /// </summary>
        public bool OwnsImage { get; set; } = true;
        private System.ComponentModel.IContainer components;
        private MyPictureBox pictureBox1;
        private MyPopupMenu imagePopupMenu;
        private DevExpress.XtraBars.BarButtonItem buttonImportImage;
        private DevExpress.XtraBars.BarButtonItem buttonNoImage;
        private MyBarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private BarButtonItem buttonEditImage;

        public ImageEnterUserControlNew()
        {
            InitializeComponent();

            // In the designer, returns right after InitializeComponent, so no project, asset or
            // skin lookups run.
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            _maxImageDimensions = limit(Bounds);

            // Needs to be set to SizeMode because ImageScale in design mode does not allow proper
            // editing. And in code it does not allow direct assignment via _pictureBox.ImageStretch = true
            // for some reason.
            pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;

            // Enables double buffering with full repaint on resize, so the skin-colored background
            // from OnPaintBackground redraws without flicker.
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();

            // Replaces the designer caption with the constant, so menu text and other controls
            // compare against the same zero-width-space-prefixed string.
            buttonNoImage.Caption = NoImageText;
        }

        /// <summary>
        /// The getter returns the full typed ID string built by GetImageObjectID(true), which is
        /// null when nothing is selected despite the null-forgiving operator.
        /// </summary>
        private string ImageObjectID
        {
            get =>
                GetImageObjectID(true)!;
            set
            {
                // Accepts either form of the value. If DetectObjectType recognizes an image ID,
                // the extracted bare ID is used. If it yields an ID of some other type,
                // ZpMainException is thrown. If it yields no ID at all, the value is taken as a
                // bare ID.
                if (NorvoFen.RuntimeBusinessLogic.Webbing.Misc.WebHelper.DetectObjectType(value, out var objectID) != NorvoFen.RuntimeBusinessLogic.Webbing.Misc.ObjectType.Image)
                {
                    if (!string.IsNullOrEmpty(objectID))
                    {
                        throw new ZpMainException();
                    }

                    objectID = value;
                }

                // Updates the menu state only when the ID actually changes, or on the first
                // assignment.
                if (_imageObjectID != objectID || !_imageObjectIDSet)
                {
                    _imageObjectIDSet = true;
                    _imageObjectID = objectID;
                    PerformUpdateUI(null);
                }

                // The preview rebuild and IsModified = true run even when the ID is unchanged.
                // Unlike assignAsset, this path never deletes the previous model.
                _maxImageDimensions = limit(Bounds);
                refreshGuiFields();

                IsModified = true;
            }
        }

        /// <summary>
        /// Looks up the asset by the bare ID. It is null in design mode and null when the project
        /// has no asset with that ID.
        /// </summary>
        private WebImageAsset? SelectedImage =>
            DesignModeHelper.IsDesignMode
                ? null
                : MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(_imageObjectID);

        public event EventHandler<EditControlValueChangedEventArgs>? EditControlValueChanged;
        public event EventHandler<EditControlValueChangedEventArgs>? EditControlLiveValueChanged;

        private void notifyEditControlLiveValueChanged()
        {
            // Copies the delegate to a local so that the null check and the invoke see the same
            // subscriber list.
            var handler = EditControlLiveValueChanged;
            handler?.Invoke(this, new EditControlValueChangedEventArgs());
        }

        private void notifyEditControlValueChanged()
        {
            var handler = EditControlValueChanged;
            handler?.Invoke(this, new EditControlValueChangedEventArgs());
        }

        /// <summary>
        /// Is hidden from the property grid and from designer serialization, so the value is only
        /// set at runtime.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object? ControlValue
        {
            get => ImageObjectID;

            // Is converted to a string first, then parsed by the ImageObjectID setter, which may
            // throw for an ID of a non-image type.
            set =>
                ImageObjectID = ConvertHelper.ToString(value)!;
        }

        public bool IsModified
        {
            get => _isModified;

            // Raises ModifyChanged on every assignment, even when the value is unchanged.
            set
            {
                _isModified = value;
                ModifyChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler? ModifyChanged;

        public override void DoUpdateUI(UpdateUIInformation information)
        {
            // Skips the refresh whenever the update controller does not permit one.
            if (!information.CanDoUpdateUI(UuiController))
            {
                return;
            }

            base.DoUpdateUI(information);

            // Shows "no image" and "edit" only when an ID is set. The import caption switches
            // between choosing an image and choosing a different one.
            buttonNoImage.SetVisible(!string.IsNullOrEmpty(_imageObjectID));
            buttonEditImage.SetVisible(!string.IsNullOrEmpty(_imageObjectID));
            buttonImportImage.Caption = string.IsNullOrEmpty(_imageObjectID) ? "Auswählen" : "Anderes Bild";

            var image = MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(_imageObjectID);
            // Disables editing when the ID no longer resolves to an asset, or when the asset is an
            // SVG.
            buttonEditImage.Enabled = image != null && !image.IsSvgImage;
        }

        /// <summary>
        /// Also runs on Load and on every resize, so EditControlValueChanged fires even when the
        /// value itself did not change.
        /// </summary>
        private void refreshGuiFields()
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            _maxImageDimensions = limit(Bounds);

            var asset = SelectedImage;
            updatePreview(asset);

            notifyEditControlValueChanged();
        }

        /// <summary>
        /// With full set to false it returns the stored bare ID. With full set to true it builds
        /// the typed image ID string. Either way it returns null when nothing is selected.
        /// </summary>
        private string? GetImageObjectID(bool full)
        {
            if (string.IsNullOrEmpty(_imageObjectID))
            {
                return null;
            }

            if (!full)
            {
                return _imageObjectID;
            }

            return WebHelper.BuildObjectIDString(_imageObjectID, ObjectType.Image);
        }

        private void pictureBox1_Click(object? sender, EventArgs e)
        {
            // Refreshes the menu items first, so the popup reflects the current selection.
            PerformUpdateUI(null);

            if (string.IsNullOrEmpty(_imageObjectID))
            {
                buttonImportImage_ItemClick(null, null);
                return;
            }

            // Opens the popup at the cursor's screen position, taken from the static
            // Control.MousePosition.
            imagePopupMenu.ShowPopup(MousePosition);
        }

        private void pictureBox1_MouseEnter(object? sender, EventArgs e)
        {
            pictureBox1.Image = _dragInside ? _dragImage : _hoverImage;
        }

        private void pictureBox1_MouseLeave(object? sender, EventArgs e)
        {
            pictureBox1.Image = _normalImage;
        }

        private void ImageEnterUserControlNew_Load(object? sender, EventArgs e)
        {
            if (DesignModeHelper.IsDesignMode)
            {
                return;
            }

            _maxImageDimensions = limit(Bounds);

            refreshGuiFields();
            PerformUpdateUI(null);

            // Drops are enabled only at runtime, after the first preview has been built.
            pictureBox1.AllowDrop = true;
        }

        public event EventHandler? BeforeShowAdditionalDialog;
        public event EventHandler? AfterShowAdditionalDialog;

        private void buttonImportImage_ItemClick(object? sender, ItemClickEventArgs? e)
        {
            // Raises the two notification events around the import call, so listeners can react
            // before and after it.
            BeforeShowAdditionalDialog?.Invoke(this, EventArgs.Empty);

            // A null result means the import yielded nothing, so the current image is kept.
            var asset = AssetManagementImagesUIHelper.QuickImportImageNew(true);

            AfterShowAdditionalDialog?.Invoke(this, EventArgs.Empty);

            if (asset == null)
            {
                return;
            }

            assignAsset(asset);
        }

        /// <summary>
        /// A null asset clears the selection and shows the "no image" placeholder.
        /// </summary>
        private void assignAsset(WebImageAsset? asset)
        {
            if (OwnsImage)
            {
                // Must run before the ID is overwritten, because the old ID is the only reference
                // to the model being deleted.
                ImageSelectController.DeleteModel(_imageObjectID, MainHost.Instance.Project);
            }

            // Writes the field directly, bypassing the ImageObjectID setter's parsing.
            // Modification is still flagged on the next line.
            _imageObjectID = asset?.ObjectID!;
            IsModified = true;

            _maxImageDimensions = limit(Bounds);

            refreshGuiFields();

            PerformUpdateUI(null);
        }

        /// <summary>
        /// Chooses the content in order: a "no image" placeholder when the asset is null, a "not
        /// found" placeholder when its preview file is missing, and otherwise the loaded preview
        /// file, honoring the project's color-profile setting.
        /// </summary>
        private void updatePreview(WebImageAsset? asset)
        {
            Image normalContent;
            var image = createDragImage();

            var colorProfile = asset?.WebProject?.SettingsImages?.LoadImagesWithColorProfile == true;

            if (asset == null)
            {
                normalContent = createNoImageImage();
            }
            else if (!asset.DoesFileExist(ImageFileVersion1.Preview))
            {
                normalContent = createImageNotFoundImage();
            }
            else
            {
                normalContent = new ZetaImagingLoaderSaver().LoadImage(new FileInfo(asset.GetFilePath(ImageFileVersion1.Preview)), colorProfile);
            }

            // Disposes each old bitmap before replacing it. The hover image is drawn from the new
            // normal image, so that image has to be built first.
            _dragImage.SafeDispose();
            _dragImage = ImageDrawer.AddBorderWithExactImageDimensions(image, _maxImageDimensions.Size, colorProfile);

            _normalImage.SafeDispose();
            _normalImage = ImageDrawer.AddBorderWithExactImageDimensions(normalContent, _maxImageDimensions.Size, colorProfile);

            _hoverImage.SafeDispose();
            _hoverImage = LogoCanvasImageDrawingController.DrawLogoImageHover(_normalImage, _normalImage.Size, Resources.ClickToChange);

            pictureBox1.Image = _normalImage;
            pictureBox1.Visible = true;
            pictureBox1.Top = _maxImageDimensions.Top;
            // Centers the picture box horizontally within the stored bounds. For example, a width
            // of 300 and a picture width of 278 give Left + (300 - 278) / 2 = Left + 11.
            pictureBox1.Left = _maxImageDimensions.Left + (_maxImageDimensions.Width - pictureBox1.Width) / 2;
            pictureBox1.Invalidate();
        }

        /// <summary>
        /// Sizes the placeholder 8 pixels smaller in each dimension than the bounds. For example,
        /// 278x137 gives 270x129. The same rule applies to createNoImageImage and createDragImage.
        /// </summary>
        private Image createImageNotFoundImage()
        {
            return LogoCanvasImageDrawingController.DrawTextImage(
                ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.TextEditBackgroundColor,
                ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor,
                ProducerSkinManager.Instance.Common.DialogNormalControlFont.Size,
                new Size(_maxImageDimensions.Width - 8,
                    _maxImageDimensions.Height - 8), "Bild nicht gefunden", false);
        }

        private Image createNoImageImage()
        {
            return LogoCanvasImageDrawingController.DrawTextImage(
                ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.TextEditBackgroundColor,
                ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor,
                ProducerSkinManager.Instance.Common.DialogNormalControlFont.Size,
                new Size(_maxImageDimensions.Width - 8,
                    _maxImageDimensions.Height - 8), NoImageText, false);
        }

        /// <summary>
        /// Renders the drop hint in the skin's selection background and link colors, so it stands
        /// apart from the two placeholders.
        /// </summary>
        private Image createDragImage()
        {
            return LogoCanvasImageDrawingController.DrawTextImage(
                ProducerSkinManager.Instance.CurrentSkin.AssetManagementImagesAppearanceInfos.MassiveSelectionRectangleBackgroundColor,
                ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor,
                ProducerSkinManager.Instance.Common.DialogNormalControlFont.Size,
                new Size(_maxImageDimensions.Width - 8,
                    _maxImageDimensions.Height - 8), "Bild hier ablegen", true);
        }

        private void buttonNoImage_ItemClick(object? sender, ItemClickEventArgs? e)
        {
            // Clears the selection. With OwnsImage set, this also deletes the current image's
            // model.
            assignAsset(null);
        }

        private void ImageEnterUserControlNew_SizeChanged(object? sender, EventArgs e)
        {
            // Rebuilds all previews at the new size and raises EditControlValueChanged.
            _maxImageDimensions = limit(Bounds);
            refreshGuiFields();
        }

        /// <summary>
        /// Keeps the location and clamps the size to at least 1 by 1. For example, 0x0 at (10,20)
        /// becomes 1x1 at (10,20).
        /// </summary>
        private static Rectangle limit(Rectangle bounds)
        {
            var maxX = Math.Max(1, bounds.Width);
            var maxY = Math.Max(1, bounds.Height);
            var limitedRect = bounds;
            limitedRect.Width = maxX;
            limitedRect.Height = maxY;
            return limitedRect;
        }

        private void buttonEditImage_ItemClick(object? sender, ItemClickEventArgs? e)
        {
            var asset = SelectedImage;

            // Rebuilds the preview only when editing reports a change. This path sets neither
            // IsModified nor raises EditControlValueChanged.
            if (AssetManagementImagesUIEditingController.EditImage(asset, null))
            {
                updatePreview(asset);
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            // Paints over the transparent designer BackColor with the current skin's header
            // background color.
            e.Graphics.Clear(ProducerSkinManager.Instance.CurrentSkin.AssetManagementImagesAppearanceInfos.ImageEditorContentHeaderBackgroundColor);
        }

        private void imagePopupMenu_BeforePopup(object? sender, CancelEventArgs e)
        {
            // Re-evaluates item visibility, captions and the enabled state each time the menu
            // opens.
            PerformUpdateUI(null);
        }

        private void pictureBox1_DragDrop(object? sender, DragEventArgs e)
        {
            // Only the first dropped file path is imported. Any other files are ignored.
            var files = e.SafeGetFiles(true, true);
            var path = files?.FirstOrDefault();

            if (path != null)
            {
                var asset = AssetManagementImagesUIHelper.QuickImportImageNew(new FileInfo(path));
                assignAsset(asset);
            }

            // Resets the drag flag whether or not a file was imported.
            handleEndDragOver();
        }

        private void pictureBox1_DragEnter(object? sender, DragEventArgs e)
        {
            // Accepts a valid drop as a copy and swaps in the drag image. An invalid drop gets
            // None, which refuses it.
            if (e.IsValidForDrop(true, true))
            {
                _dragInside = true;
                pictureBox1.Image = _dragImage;
                Invalidate();
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Clears the flag first, then restores the normal image, so the picture no longer shows
        /// the drop hint.
        /// </summary>
        private void pictureBox1_DragLeave(object? sender, EventArgs e)
        {
            handleEndDragOver();
            pictureBox1.Image = _normalImage;
        }

        private void handleEndDragOver()
        {
            // Reads the flag before clearing it, so the repaint happens only if a drag was
            // actually inside.
            var dragInside = _dragInside;
            _dragInside = false;

            if (dragInside)
            {
                Invalidate();
            }
        }

        private void pictureBox1_DragOver(object sender, DragEventArgs e)
        {
            // Runs on every move during the drag. It renews the drop effect without swapping the
            // image again.
            if (e.IsValidForDrop(true, true))
            {
                _dragInside = true;
                Invalidate();
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void pictureBox1_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
        }

        private void pictureBox1_QueryContinueDrag(object sender, QueryContinueDragEventArgs e)
        {
        }

        /// <summary>
        ///     Clean up any resources being used.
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
            this.components = new System.ComponentModel.Container();
            this.pictureBox1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MyPictureBox();
            this.imagePopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(this.components);
            this.buttonEditImage = new DevExpress.XtraBars.BarButtonItem();
            this.buttonImportImage = new DevExpress.XtraBars.BarButtonItem();
            this.buttonNoImage = new DevExpress.XtraBars.BarButtonItem();
            this.barManager1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePopupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(278, 137);
            this.pictureBox1.TabIndex = 48;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.DragDrop += new System.Windows.Forms.DragEventHandler(this.pictureBox1_DragDrop);
            this.pictureBox1.DragEnter += new System.Windows.Forms.DragEventHandler(this.pictureBox1_DragEnter);
            this.pictureBox1.DragOver += new System.Windows.Forms.DragEventHandler(this.pictureBox1_DragOver);
            this.pictureBox1.DragLeave += new System.EventHandler(this.pictureBox1_DragLeave);
            this.pictureBox1.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.pictureBox1_GiveFeedback);
            this.pictureBox1.QueryContinueDrag += new System.Windows.Forms.QueryContinueDragEventHandler(this.pictureBox1_QueryContinueDrag);
            this.pictureBox1.MouseEnter += new System.EventHandler(this.pictureBox1_MouseEnter);
            this.pictureBox1.MouseLeave += new System.EventHandler(this.pictureBox1_MouseLeave);
            // 
            // imagePopupMenu
            // 
            this.imagePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonEditImage),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonImportImage, true),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonNoImage)});
            this.imagePopupMenu.Manager = this.barManager1;
            this.imagePopupMenu.Name = "imagePopupMenu";
            this.imagePopupMenu.BeforePopup += new System.ComponentModel.CancelEventHandler(this.imagePopupMenu_BeforePopup);
            // 
            // buttonEditImage
            // 
            this.buttonEditImage.Caption = "Bearbeiten";
            this.buttonEditImage.Id = 5;
            this.buttonEditImage.Name = "buttonEditImage";
            this.buttonEditImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonEditImage_ItemClick);
            // 
            // buttonImportImage
            // 
            this.buttonImportImage.Caption = "Auswählen";
            this.buttonImportImage.Id = 0;
            this.buttonImportImage.Name = "buttonImportImage";
            this.buttonImportImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonImportImage_ItemClick);
            // 
            // buttonNoImage
            // 
            this.buttonNoImage.Caption = "Kein Bild";
            this.buttonNoImage.Id = 4;
            this.buttonNoImage.Name = "buttonNoImage";
            this.buttonNoImage.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNoImage_ItemClick);
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.buttonImportImage,
            this.buttonNoImage,
            this.buttonEditImage});
            this.barManager1.MaxItemId = 6;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(278, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 137);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(278, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 137);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(278, 0);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 137);
            // 
            // ImageEnterUserControlNew
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(54)))), ((int)(((byte)(59)))), ((int)(((byte)(67)))));
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "ImageEnterUserControlNew";
            this.Size = new System.Drawing.Size(278, 137);
            this.Load += new System.EventHandler(this.ImageEnterUserControlNew_Load);
            this.SizeChanged += new System.EventHandler(this.ImageEnterUserControlNew_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imagePopupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
