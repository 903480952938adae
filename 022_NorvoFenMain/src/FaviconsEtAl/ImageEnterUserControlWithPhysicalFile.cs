/*
 * A user control lets the user pick one image file, shows it as a bordered preview in a picture
 * box and exposes the path through ControlValue. The path lives in _imageFilePath. The selection
 * dialog, drag and drop, editing and clearing all end in assignFilePath, which marks the control
 * modified, rebuilds the preview through refreshGuiFields and updatePreview, and refreshes the
 * popup menu's buttons through PerformUpdateUI and DoUpdateUI. Three preview bitmaps (normal,
 * hover and drag) are cached and swapped on mouse and drag events. Calling Initialize before the
 * dialog opens selects the 32x32 PNG mode; without it the general mode is used.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using NorvoFen.BaseImaging;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.Main.Assets;
using NorvoFen.Main.Assets.Images.GenericSelection;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Tools.ImagesListViewingForShop;
using NorvoFen.RuntimeGui.MiscControls;
using ZetaShortPaths;
using Size = System.Drawing.Size;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Layout.LayoutDesigner.Main.Editors.SingleEditors;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;

namespace NorvoFen.Main.FaviconsEtAl
{
	/// <summary>
	/// A host reads and writes the path through ControlValue and listens to ModifyChanged and
	/// EditControlValueChanged.
	/// </summary>
	public class ImageEnterUserControlWithPhysicalFile:
		DevExpressXtraUserControlBase, IGetSetValue, IModifyAware, IImageEnterUserControl
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// The control bounds, clamped by limit to at least 1x1, set the preview size and position;
		/// they are recomputed before each preview rebuild.
		/// </summary>
		Rectangle _maxImageDimensions;
		/// <summary>
		/// These preview bitmaps belong to this control, and updatePreview disposes each one before
		/// replacing it.
		/// </summary>
		Image _dragImage;
		Image _normalImage;
		Image _hoverImage;
		string _imageFilePath;
		/// <summary>
		/// This flag makes the first assignment through ImageFilePath run a UI update whatever
		/// EqualsNoCase reports for the initial value.
		/// </summary>
		bool _imageFilePathSet;
		bool _isModified;
		/// <summary>
		/// This flag is true while an acceptable drag is over the picture box, and it makes mouse
		/// enter show the drag image instead of the hover image.
		/// </summary>
		bool _dragInside;
		ImageEnterConfiguration _configuration;

		public ImageEnterUserControlWithPhysicalFile()
		{
			InitializeComponent();

			// In the designer, no preview, styles or caption are set up; Load and refreshGuiFields
			// make the same check.
			if (DesignModeHelper.IsDesignMode)
				return;

			_maxImageDimensions = limit( Bounds);
			pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
			DoubleBuffered = true;
			// User painting with double buffering and a redraw on resize go together with
			// OnPaintBackground, which clears the whole surface on each paint.
			SetStyle ( ControlStyles.OptimizedDoubleBuffer, true );
			SetStyle ( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle ( ControlStyles.UserPaint, true );
			SetStyle ( ControlStyles.ResizeRedraw, true );
			UpdateStyles ( );
			buttonNoImage.Caption = "\u200BKein Bild";
		}

		public sealed class ImageEnterConfiguration
		{
			public bool Only32x32Pngs
			{
				get;
				set;
			}
		}

		string ImageFilePath
		{
			get => GetImageFilePath();
			set
			{
				// A UI update runs only when the path changes, ignoring case, or on the first set.
				// The preview refresh and IsModified = true happen on every set, including a set
				// to the same value.
				if ( !_imageFilePath.EqualsNoCase( value ) || !_imageFilePathSet )
				{
					_imageFilePathSet = true;
					_imageFilePath = value;
					PerformUpdateUI ( );
				}
				_maxImageDimensions = limit ( Bounds );
				refreshGuiFields ( );
				IsModified = true;
			}
		}

		string SelectedImageFilePath
		{
			get
			{
				// Returning null here makes updatePreview draw the no-image placeholder.
				if ( DesignModeHelper.IsDesignMode )
					return null;
				return _imageFilePath;
			}
		}

		public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;

		private void notifyEditControlValueChanged()
		{
			EditControlValueChanged?.Invoke ( this, new EditControlValueChangedEventArgs ( ) );
		}

		[ System.ComponentModel.Browsable ( false ) ]
		[ System.ComponentModel.EditorBrowsable ( System.ComponentModel.EditorBrowsableState.Never ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public object ControlValue
		{
			get => ImageFilePath;
			set => ImageFilePath = ConvertHelper.ToString ( value );
		}

		public bool IsModified
		{
			get => _isModified;
			set
			{
				// ModifyChanged is raised on every set, even when the value stays the same.
				_isModified = value;
				ModifyChanged?.Invoke ( this, EventArgs.Empty );
			}
		}

		public event EventHandler ModifyChanged;

		public override void DoUpdateUI( UpdateUIInformation information )
		{
			// The update is skipped when the update controller does not allow it at this moment.
			if ( !information.CanDoUpdateUI ( UuiController ) )
				return;
			base.DoUpdateUI ( information );
			// With no image, the clear and edit entries are hidden and the select entry's caption
			// changes to match.
			buttonNoImage.SetVisible ( !string.IsNullOrEmpty ( _imageFilePath ) );
			buttonEditImage.SetVisible ( !string.IsNullOrEmpty ( _imageFilePath ) );
			buttonImportImage.Caption = string.IsNullOrEmpty ( _imageFilePath ) ? "Auswählen" : "Anderes Bild";
			// On image edit only support non svg files
			buttonEditImage.Enabled = !Zeta.VoyagerLibrary.Core.Tools.Imaging.SvgHelper.IsSvgImage ( _imageFilePath );
		}

		private void refreshGuiFields()
		{
			if ( DesignModeHelper.IsDesignMode )
				return;
			_maxImageDimensions = limit ( Bounds );

			var imageFilePath = SelectedImageFilePath;
			// The preview is rebuilt first and listeners are notified afterwards, on every
			// refresh, resizes included.
			updatePreview ( imageFilePath );
			notifyEditControlValueChanged ( );
		}

		string GetImageFilePath()
		{
			// An empty string becomes null, so callers get either a real path or null.
			if ( !string.IsNullOrEmpty ( _imageFilePath ) )
				return _imageFilePath;
			return null;
		}

		private void pictureBox1_Click( object sender, EventArgs e )
		{
			if ( string.IsNullOrEmpty ( _imageFilePath ) )
			{
				// Click im Bild => Datei auswählen
				// Click = ItemClick
				buttonImportImage_ItemClick ( null, null );
				return;
			}
			// With an image present, a click opens the menu at the cursor instead of the selection
			// dialog.
			imagePopupMenu.ShowPopup ( MousePosition );
		}

		private void pictureBox1_MouseEnter(
			object sender,
			EventArgs e )
		{
			// The drag image wins over the hover image while a drag is in progress.
			pictureBox1.Image = _dragInside ? _dragImage : _hoverImage;
		}

		private void pictureBox1_MouseLeave(
			object sender,
			EventArgs e )
		{
			pictureBox1.Image = _normalImage;
		}

		private void ImageEnterUserControlWithPhysicalFile_Load( object sender, EventArgs e )
		{
			if ( DesignModeHelper.IsDesignMode )
				return;
			// The first preview is built on load, and drop is enabled only after that, never in
			// the designer.
			_maxImageDimensions = limit ( Bounds );
			refreshGuiFields ( );
			PerformUpdateUI ( );
			pictureBox1.AllowDrop = true;
		}

		public void Initialize(
			ImageEnterConfiguration configuration )
		{
			// This configuration is read each time the selection dialog opens; null keeps the
			// general mode.
			_configuration = configuration;
		}

		private void buttonImportImage_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			using ( GenericImageSelectionForm ownedForm = new GenericImageSelectionForm() )
			{
				GenericImageSelectionForm genericImageSelectionForm = ownedForm;
				GenericImageSelectionParameters withInitialize;
				// The property pattern matches only a non-null configuration with Only32x32Pngs
				// set. That mode shows only the computer tab and accepts a single PNG of exactly
				// 32x32, with no SVG.
				if ( _configuration is { Only32x32Pngs: true } )
				{
					withInitialize = new GenericImageSelectionParameters()
						{
							FirstTab = GenericImageSelectionTab.Computer,
							VisibleTabs = GenericImageSelectionTab.Computer,
							MultiSelect = false,
							AllowSvg = false,
							AllowOnlyPng = true,
							ExactSize = new Size ( 32, 32 ),
							AutoImportAsNewAssets = false
						};
				}
				else
				{
					// The general mode shows all tabs, allows SVG and asks for at least 512x512.
					withInitialize = new GenericImageSelectionParameters()
						{
							FirstTab = GenericImageSelectionTab.Computer,
							VisibleTabs = GenericImageSelectionTab.All,
							MultiSelect = false,
							AllowSvg = true,
							MinSize = new Size(512, 512 ),
							AutoImportAsNewAssets = false,
						};
				}
				genericImageSelectionForm.Initialize (LogoCopyAndSelectionHelper.InitOpenFileDialog( withInitialize ) );
				// Cancelling the dialog leaves the current path and modified state unchanged.
				if ( genericImageSelectionForm.ShowDialog ( MainHost.GetIntelligentActiveForm()) != DialogResult.OK )
					return;
				var result = genericImageSelectionForm.GetResult();
				var selectedFilePath = result.Result?.SelectedFilePath;
				// Raster images larger than 512 in either dimension go through the zoom and crop
				// dialog, while SVGs skip it. For example, 800x400 exceeds the width limit and is
				// cropped, while 512x512 passes as it is.
				if ( !Zeta.VoyagerLibrary.Core.Tools.Imaging.SvgHelper.IsSvgImage ( selectedFilePath ) )
				{
					var maxSize = new Size ( 512, 512 );
					var imageDimensions = Zeta.VoyagerLibrary.Core.Tools.Imaging.ImageHelper.GetImageDimensions ( selectedFilePath );
					if ( imageDimensions.Width > maxSize.Width || imageDimensions.Height > maxSize.Height )
					{
						using ( ImageEnterZoomCropSelectionForm imgForm = new ImageEnterZoomCropSelectionForm ( ) )
						{
							imgForm.Initialize ( selectedFilePath.FullName, maxSize.Width, maxSize.Height, false );
							if ( imgForm.ShowDialog ( MainHost.GetIntelligentActiveForm ( ) ) != DialogResult.OK )
								return;
							// The cropped temporary file replaces the selection; cancelling the
							// crop dialog above abandons the whole pick.
							selectedFilePath = imgForm.TemporaryImageFilePath;
						}
					}
				}

				assignFilePath ( selectedFilePath.FullName );
			}
		}

		private void assignFilePath( string imageFilePath )
		{
			// The field is set directly, not through ImageFilePath, so the modified flag, the
			// preview and the button states are refreshed here in that order.
			_imageFilePath = imageFilePath;
			IsModified = true;
			_maxImageDimensions = limit ( Bounds );
			refreshGuiFields ( );
			PerformUpdateUI ( );
		}

		/// <summary>
		/// The source is chosen as a placeholder for null, a not-found text for a missing file, or
		/// the loaded file honoring the project's colour profile setting. Normal and drag images
		/// are then bordered to the exact preview size, and the hover image is drawn over the
		/// normal one.
		/// </summary>
		private void updatePreview(
			string imageFilePath )
		{
			Image nonBorderedImage;
			var dragImage = createDragImage ( );
			var loadWithColorProfile = MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile;
			if ( imageFilePath == null )
			{
				nonBorderedImage = createNoImageImage ( );
			}
			else if ( !System.IO.File.Exists ( imageFilePath ) )
			{
				nonBorderedImage = createImageNotFoundImage ( );
			}
			else
			{
				var imageFile = new System.IO.FileInfo ( imageFilePath );
				nonBorderedImage = new ZetaImagingLoaderSaver().LoadImage ( imageFile, loadWithColorProfile );
			}

			// The new source images already exist before the old bitmaps are disposed, and
			// pictureBox1.Image is reassigned to the new normal image further down.
			_dragImage?.SafeDispose ( );
			_dragImage = ImageDrawer.AddBorderWithExactImageDimensions ( dragImage, _maxImageDimensions.Size, loadWithColorProfile );
			_normalImage?.SafeDispose ( );
			_normalImage = ImageDrawer.AddBorderWithExactImageDimensions ( nonBorderedImage, _maxImageDimensions.Size, loadWithColorProfile );
			_hoverImage?.SafeDispose ( );
			_hoverImage = LogoCanvasImageDrawingController.DrawLogoImageHover (
				_normalImage, _normalImage.Size, Resources.ClickToChange );
			pictureBox1.Image = _normalImage;
			pictureBox1.Visible = true;
			pictureBox1.Top = _maxImageDimensions.Top;
			// This centres the box horizontally; for example, a preview width of 278 and a box
			// width of 200 give Left = 0 + 39.
			pictureBox1.Left = _maxImageDimensions.Left + (_maxImageDimensions.Width - pictureBox1.Width) / 2;
			pictureBox1.Invalidate ( );
		}

		/// <summary>
		/// Text images are 8 pixels smaller than the preview in each dimension, so 278x137 gives
		/// 270x129, before updatePreview adds the border to reach the full size.
		/// </summary>
		private Image createImageNotFoundImage()
		{
			return LogoCanvasImageDrawingController.DrawTextImage (
				ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos
					.TextEditBackgroundColor,
				ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor,
				ProducerSkinManager.Instance.Common.DialogNormalControlFont.Size,
				new Size ( _maxImageDimensions.Width - 8, _maxImageDimensions.Height - 8 ),
				"Bild nicht gefunden", false, GraphicsUnit.Point );
		}

		private Image createNoImageImage()
		{
			return LogoCanvasImageDrawingController.DrawTextImage (
				ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos
					.TextEditBackgroundColor,
				ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor,
				ProducerSkinManager.Instance.Common.DialogNormalControlFont.Size,
				new Size ( _maxImageDimensions.Width - 8, _maxImageDimensions.Height - 8 ),
				"\u200BKein Bild", false, GraphicsUnit.Point );
		}
		/// <summary>
		/// The drag image uses the selection background and link colours, and its call passes no
		/// unit argument, unlike the other two text images.
		/// </summary>
		private Image createDragImage()
		{
			return LogoCanvasImageDrawingController.DrawTextImage (
				ProducerSkinManager.Instance.CurrentSkin.AssetManagementImagesAppearanceInfos.MassiveSelectionRectangleBackgroundColor,
				ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor,
				ProducerSkinManager.Instance.Common.DialogNormalControlFont.Size,
				new Size ( _maxImageDimensions.Width - 8, _maxImageDimensions.Height - 8 ),
				"Bild hier ablegen", true );
		}

		private void buttonNoImage_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			// A null path shows the placeholder and hides the clear and edit entries.
			assignFilePath ( null );
		}

		private void ImageEnterUserControlWithPhysicalFile_SizeChanged( object sender, EventArgs e )
		{
			_maxImageDimensions = limit ( Bounds );
			refreshGuiFields ( );
		}

		private static Rectangle limit( Rectangle bounds )
		{
			// Each dimension is clamped to at least 1 pixel, so a collapsed 0x0 control yields a
			// 1x1 rectangle at the same location.
			var width = Math.Max ( 1, bounds.Width );
			var height = Math.Max ( 1, bounds.Height );

			return new Rectangle ( bounds.Location, new Size ( width, height ) );
		}

		private void buttonEditImage_ItemClick( object sender, DevExpress.XtraBars.ItemClickEventArgs e )
		{
			// The editor gets the field by reference and may write a new path into it; on success,
			// assignFilePath publishes that path and marks the control modified.
			var success = AssetManagementImagesUIEditingController.EditImage ( ref _imageFilePath );
			if ( !success )
				return;
			assignFilePath ( _imageFilePath );
		}

		protected override void OnPaintBackground(
			PaintEventArgs e )
		{
			base.OnPaintBackground ( e );
			// The background is filled with the skin's header colour after the base painting.
			e.Graphics.Clear (
				ProducerSkinManager.Instance.CurrentSkin.AssetManagementImagesAppearanceInfos
					.ImageEditorContentHeaderBackgroundColor );
		}

		private void imagePopupMenu_BeforePopup( object sender, System.ComponentModel.CancelEventArgs e )
		{
			// Button visibility, enabled state and captions are refreshed just before the menu
			// appears.
			PerformUpdateUI ( );
		}

		private void pictureBox1_DragDrop( object sender, DragEventArgs e )
		{
			// Only the first dropped file is used; when there is none, the path stays the same but
			// the drag highlight still ends.
			var imageFilePath = ImageDragDropHelper.SafeGetFiles ( e, true )?.FirstOrDefault ( );
			if ( imageFilePath != null )
				assignFilePath ( imageFilePath );
			handleEndDragOver ( );
		}

		private void pictureBox1_DragEnter(
			object sender,
			DragEventArgs e )
		{
			// A rejected drag sets no effect and leaves the drag state and image unchanged.
			if ( !ImageDragDropHelper.IsValidForDrop ( e ) )
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			_dragInside = true;
			// The preview switches to the drag image as soon as a valid drag enters.
			pictureBox1.Image = _dragImage;
			this.Invalidate ( );
			e.Effect = DragDropEffects.Copy;
		}

		private void pictureBox1_DragLeave(
			object sender,
			EventArgs e )
		{
			handleEndDragOver ( );
			pictureBox1.Image = _normalImage;
		}

		private void handleEndDragOver()
		{
			// The control is invalidated only when a drag highlight was actually active.
			bool oldDragInside = _dragInside;
			_dragInside = false;
			if ( !oldDragInside )
				return;
			this.Invalidate ( );
		}

		private void pictureBox1_DragOver( object sender, DragEventArgs e )
		{
			if ( !ImageDragDropHelper.IsValidForDrop ( e ) )
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			// Each valid drag-over event marks the drag as inside and repaints.
			_dragInside = true;
			Invalidate();
			e.Effect = DragDropEffects.Copy;
		}

		private void pictureBox1_GiveFeedback( object sender, GiveFeedbackEventArgs e )
		{
		}

		private void pictureBox1_QueryContinueDrag( object sender, QueryContinueDragEventArgs e )
		{
		}

		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here.
			if ( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// This builds the picture box that fills the control, the popup menu with the edit, select
		/// and clear entries (select starting a new group), the bar manager with its four dock
		/// controls, and all event wiring.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			pictureBox1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox.MyPictureBox();
			buttonImportImage = new DevExpress.XtraBars.BarButtonItem();
			buttonNoImage = new DevExpress.XtraBars.BarButtonItem();
			buttonEditImage = new DevExpress.XtraBars.BarButtonItem();
			imagePopupMenu = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu(components);
			barManager1 = new NorvoFen.ExtendedControls.Core.Skinning.CustomBar.MyBarManager(components);
			barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(imagePopupMenu)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(barManager1)).BeginInit();
			SuspendLayout();
			// 
			// pictureBox1
			// 
			pictureBox1.Cursor = Cursors.Hand;
			pictureBox1.Dock = DockStyle.Fill;
			pictureBox1.Location = new Point(0, 0);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(278, 137);
			pictureBox1.TabIndex = 48;
			pictureBox1.TabStop = false;
			pictureBox1.Click += pictureBox1_Click;
			pictureBox1.DragDrop += pictureBox1_DragDrop;
			pictureBox1.DragEnter += pictureBox1_DragEnter;
			pictureBox1.DragOver += pictureBox1_DragOver;
			pictureBox1.DragLeave += pictureBox1_DragLeave;
			pictureBox1.GiveFeedback += pictureBox1_GiveFeedback;
			pictureBox1.QueryContinueDrag += pictureBox1_QueryContinueDrag;
			pictureBox1.MouseEnter += pictureBox1_MouseEnter;
			pictureBox1.MouseLeave += pictureBox1_MouseLeave;
			// 
			// imagePopupMenu
			// 
			imagePopupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] { new DevExpress.XtraBars.LinkPersistInfo(buttonEditImage), new DevExpress.XtraBars.LinkPersistInfo(buttonImportImage, true), new DevExpress.XtraBars.LinkPersistInfo(buttonNoImage) });
			imagePopupMenu.Manager = barManager1;
			imagePopupMenu.Name = "imagePopupMenu";
			imagePopupMenu.BeforePopup += imagePopupMenu_BeforePopup;
			// 
			// buttonImportImage
			// 
			buttonImportImage.Caption = "Auswählen";
			buttonImportImage.Id = 0;
			buttonImportImage.Name = "buttonImportImage";
			buttonImportImage.ItemClick += buttonImportImage_ItemClick;
			// 
			// buttonNoImage
			// 
			buttonNoImage.Caption = "Kein Bild";
			buttonNoImage.Id = 4;
			buttonNoImage.Name = "buttonNoImage";
			buttonNoImage.ItemClick += buttonNoImage_ItemClick;
			// 
			// buttonEditImage
			// 
			buttonEditImage.Caption = "Bearbeiten";
			buttonEditImage.Id = 5;
			buttonEditImage.Name = "buttonEditImage";
			buttonEditImage.ItemClick += buttonEditImage_ItemClick;
			// 
			// barManager1
			// 
			barManager1.DockControls.Add(barDockControlTop);
			barManager1.DockControls.Add(barDockControlBottom);
			barManager1.DockControls.Add(barDockControlLeft);
			barManager1.DockControls.Add(barDockControlRight);
			barManager1.Form = this;
			barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { buttonImportImage, buttonNoImage, buttonEditImage });
			barManager1.MaxItemId = 6;
			// 
			// barDockControlTop
			// 
			barDockControlTop.CausesValidation = false;
			barDockControlTop.Dock = DockStyle.Top;
			barDockControlTop.Location = new Point(0, 0);
			barDockControlTop.Manager = barManager1;
			barDockControlTop.Size = new Size(278, 0);
			// 
			// barDockControlBottom
			// 
			barDockControlBottom.CausesValidation = false;
			barDockControlBottom.Dock = DockStyle.Bottom;
			barDockControlBottom.Location = new Point(0, 137);
			barDockControlBottom.Manager = barManager1;
			barDockControlBottom.Size = new Size(278, 0);
			// 
			// barDockControlLeft
			// 
			barDockControlLeft.CausesValidation = false;
			barDockControlLeft.Dock = DockStyle.Left;
			barDockControlLeft.Location = new Point(0, 0);
			barDockControlLeft.Manager = barManager1;
			barDockControlLeft.Size = new Size(0, 137);
			// 
			// barDockControlRight
			// 
			barDockControlRight.CausesValidation = false;
			barDockControlRight.Dock = DockStyle.Right;
			barDockControlRight.Location = new Point(278, 0);
			barDockControlRight.Manager = barManager1;
			barDockControlRight.Size = new Size(0, 137);
			// 
			// ImageEnterUserControlWithPhysicalFile
			// 
			Appearance.BackColor = Color.Transparent;
			Appearance.Font = new Font("Segoe UI", 10F);
			Appearance.ForeColor = Color.FromArgb(54, 59, 67);
			Appearance.Options.UseBackColor = true;
			Appearance.Options.UseFont = true;
			Appearance.Options.UseForeColor = true;
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(pictureBox1);
			Controls.Add(barDockControlLeft);
			Controls.Add(barDockControlRight);
			Controls.Add(barDockControlBottom);
			Controls.Add(barDockControlTop);
			Name = "ImageEnterUserControlWithPhysicalFile";
			Size = new Size(278, 137);
			Load += ImageEnterUserControlWithPhysicalFile_Load;
			SizeChanged += ImageEnterUserControlWithPhysicalFile_SizeChanged;
			((System.ComponentModel.ISupportInitialize)(pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(imagePopupMenu)).EndInit();
			((System.ComponentModel.ISupportInitialize)(barManager1)).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}

		#region Controls

		/// <summary>
		/// These are the designer-created child controls and menu items, set up in
		/// InitializeComponent.
		/// </summary>
		private ExtendedControls.Core.Skinning.CustomPictureBox.MyPictureBox pictureBox1;
		private ExtendedControls.Core.Skinning.CustomBar.MyPopupMenu imagePopupMenu;
		private DevExpress.XtraBars.BarButtonItem buttonImportImage;
		private DevExpress.XtraBars.BarButtonItem buttonNoImage;
		private ExtendedControls.Core.Skinning.CustomBar.MyBarManager barManager1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarButtonItem buttonEditImage;

		#endregion
	}
}
