/*
 * Shows a shop article variant's image as a clickable preview and writes the chosen image's object
 * ID into the model's ImageOid. Until Initialize supplies a model, updateImagePreview does
 * nothing. FillItemToControls and every resize of the picture box resolve ImageOid through the
 * project's asset manager and rebuild three cached bitmaps: normal, hover and drag. Mouse and drag
 * events only swap pictureBox.Image among these cached bitmaps. Clicking opens a popup menu whose
 * actions (import, edit, clear, show in image management) change or use ImageOid; imported and
 * dropped images both pass through assignAsset, which stores the ID and redraws.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ImageEditing.Core.MemoryLeaks;
using NorvoFen.Main.Assets.Images.Other;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.SingleImage;
using NorvoFen.Main.Project.Configuration;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Tools;
using NorvoFen.Main.Tools.ImagesListViewingForShop;
using NorvoFen.RuntimeBase.Model;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.Shop.ArticleVariants;

public partial class ShopArticleVariantImageEditControl : DevExpressXtraUserControlBase
{
	/// <summary>
	/// Variant being edited; menu and drop handlers write its ImageOid directly, and "Kein Bild"
	/// sets it to null.
	/// </summary>
	private ShopArticleVariantModel _model;
	/// <summary>
	/// Preview bitmaps are rebuilt together in doUpdateImagePreview, and each old one is disposed
	/// before it is replaced.
	/// </summary>
	private Image _normalImage;
	private Image _hoverImage;
	private Image _dragImage;
	/// <summary>
	/// True while valid drag data is over the picture; handleEndDragOver clears it.
	/// </summary>
	private bool _dragInside;

	public ShopArticleVariantImageEditControl()
	{
		InitializeComponent();

		if (!DesignModeHelper.IsDesignMode)
		{
			// The bitmaps are already drawn at the box's own size, so no scaling mode is needed.
			pictureBox.SizeMode = PictureBoxSizeMode.Normal;
			pictureBox.AllowDrop = true;
			buttonNoImage.Caption = "\u200BKein Bild"; // ZERO WIDTH
		}
	}

	public void Initialize(ShopArticleVariantModel model)
	{
		_model = model;
	}

	public bool CanStore
	{
		get { return true; }
	}

	private void notifyNeedUpdateUI()
	{
		base.NotifyNeedUpdateUI();
		PerformUpdateUI(null);
	}

	public override void FillItemToControls()
	{
		base.FillItemToControls();
		updateImagePreview();
	}

	/// <summary>
	/// ImageOid is already written to the model by the menu and drop handlers, so this override
	/// only adds ValidateItem after the base step.
	/// </summary>
	public override void FillControlsToItem()
	{
		base.FillControlsToItem();
		ValidateItem();
	}

	#region "Events"

	private void updateImagePreview()
	{
		if (_model == null)
		{
			return;
		}
		
		var webImageAsset = AppHost.MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(_model.ImageOid);
		// If no asset is found, the null-conditional passes null, and doUpdateImagePreview draws
		// the "Kein Bild" placeholder.
		doUpdateImagePreview(webImageAsset?.GetImage(ImageFileVersion1.SourceImg));
	}

	private void doUpdateImagePreview(Image image)
	{
		var size = normalizeSize(pictureBox.Size);
		var colorProfile = AppHost.MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile;

		_normalImage.SafeDispose();
		// The placeholder text is drawn 8 px smaller per side and then bordered out to the full
		// size; for a 415×385 box the text image is 407×377.
		_normalImage = image == null
			? ImageDrawer.AddBorderWithExactImageDimensions(CenteredTextOnImageDrawer.DrawCenteredText("\u200BKein Bild", SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DisabledTextColor, SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.TextBoxAppearanceInfos.TextEditBackgroundColor, normalizeSize(new Size(size.Width - 8, size.Height - 8)), null), size, colorProfile)
			: ImageDrawer.AddBorderWithExactImageDimensions(image, size, colorProfile);

		_dragImage.SafeDispose();
		// With an image present, the drag bitmap matches the normal one; only the empty state
		// shows the drop prompt.
		_dragImage = image == null
			? ImageDrawer.AddBorderWithExactImageDimensions(CenteredTextOnImageDrawer.DrawCenteredText("Bild hier ablegen", SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.LinkColor, SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.AssetManagementImagesAppearanceInfos.MassiveSelectionRectangleBackgroundColor, normalizeSize(new Size(size.Width - 8, size.Height - 8)), null), size, colorProfile)
			: ImageDrawer.AddBorderWithExactImageDimensions(image, size, colorProfile);
		
		_hoverImage.SafeDispose();
		// Derived from the new _normalImage, so it must be built after it.
		_hoverImage = LogoCanvasImageDrawingController.DrawLogoImageHover(_normalImage, _normalImage.Size, Resources.ClickToChange, 0);
		pictureBox.Image = _normalImage;
		notifyNeedUpdateUI();
	}

	/// <summary>
	/// Clamps each side to 1..1000 so bitmap sizes stay valid; 415×385 stays unchanged, 0×2000
	/// becomes 1×1000.
	/// </summary>
	private static Size normalizeSize(Size size)
	{
		var width = Math.Min(1000, Math.Max(1, size.Width));
		var height = Math.Min(1000, Math.Max(1, size.Height));
		return new Size(width, height);
	}

	private void pictureBox1_MouseEnter(object sender, EventArgs e)
	{
		pictureBox.Image = _hoverImage;
	}

	private void pictureBox1_MouseLeave(object sender, EventArgs e)
	{
		pictureBox.Image = _normalImage;
	}

	private void buttonImportImage_ItemClick(object sender, ItemClickEventArgs e)
	{
		// A null or empty import result leaves the model unchanged because assignAsset checks for
		// it.
		var assetCategory = AppHost.MainHost.Instance.Project.AssetManager.GetAssetCategoryByName("Shop-Varianten", true);
		var asset = AssetManagementImagesUIHelper.QuickImportImageNew(true, assetCategory);

		assignAsset(asset);
	}

	private void assignAsset(WebImageAsset asset)
	{
		// Null or empty assets are ignored, so ImageOid keeps its previous value.
		if (asset != null && !EmptyHelper.IsNullOrEmpty(asset))
		{
			_model.ImageOid = WebHelper.BuildObjectIDString(asset);
			updateImagePreview();
		}
	}

	private void pictureBox1_Click(Object sender, EventArgs e)
	{
		imagePopupMenu.ShowPopup(Control.MousePosition);
	}

	private void buttonImageManagement_ItemClick(object sender, ItemClickEventArgs e)
	{
		// The asset is resolved now, but the dialog opens later, when the idle queue runs the
		// action with this control as owner.
		var oid = _model?.ImageOid;
		var imageAsset = AppHost.MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(oid);
		
		AppHost.MainHost.Instance.IdleQueueProcessor.Add("Bild in Bilderverwaltung anzeigen.", new Action(() =>
		{
			using var dialog = new Assets.Images.Main.AssetManagementImagesForm();
			dialog.SelectedAsset = imageAsset;
			dialog.ShowDialog(this);
		}));
	}

	private void buttonEditImage_ItemClick(object sender, ItemClickEventArgs e)
	{
		var oid = _model.ImageOid;
		var imageAsset = AppHost.MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(oid);
		var changed = AssetManagementImagesUIEditingController.EditImage(imageAsset, null);

		// The preview is redrawn only when EditImage reports a change.
		if (changed)
		{
			updateImagePreview();
		}
	}

	private void buttonNoImage_ItemClick(object sender, ItemClickEventArgs e)
	{
		_model.ImageOid = null;
		updateImagePreview();
	}

	private void imagePopupMenu_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
	{
		// This tests only that ImageOid is non-empty, not that the asset still exists.
		var hasImage = !string.IsNullOrEmpty(_model.ImageOid);
		buttonNoImage.SetVisible(hasImage);
		buttonEditImage.SetVisible(hasImage);
		buttonImageManagement.SetVisible(hasImage);
	}

	private void pictureBox_SizeChanged(object sender, EventArgs e)
	{
		updateImagePreview();
	}

	protected override void OnPaint(PaintEventArgs e)
	{
		base.OnPaint(e);

		if (DesignModeHelper.IsDesignMode)
		{
			using var brush = new HatchBrush(HatchStyle.Percent25, SystemColors.ControlDark);
			using var pen = new Pen(brush);
			var bounds = new Rectangle(
				ClientRectangle.Left + Padding.Left,
				ClientRectangle.Top + Padding.Top,
				ClientRectangle.Width - Padding.Horizontal,
				ClientRectangle.Height - Padding.Vertical);
			
			bounds.Inflate(-1, -1);
			e.Graphics.DrawRectangle(pen, bounds);
		}
	}

	private void pictureBox_DragDrop(object sender, DragEventArgs e)
	{
		// Only the first dropped file is imported, with no asset category.
		var files = ImageDragDropHelper.SafeGetFiles(e, true, true);
		string file;

		if (files != null)
		{
			file = files.FirstOrDefault();
		}
		else
		{
			file = null;
		}

		if (file != null)
		{
			var imageAsset = AssetManagementImagesUIHelper.QuickImportImageNew(new System.IO.FileInfo(file), null);
			assignAsset(imageAsset);
		}
		
		// Drag state is cleared whether or not anything was imported.
		handleEndDragOver();
	}

	private void pictureBox_DragEnter(object sender, DragEventArgs e)
	{
		// Shows the drop prompt and accepts Copy only for valid data; None blocks the drop.
		if (ImageDragDropHelper.IsValidForDrop(e, true, true))
		{
			_dragInside = true;
			pictureBox.Image = _dragImage;
			Invalidate();
			e.Effect = DragDropEffects.Copy;
		}
		else
		{
			e.Effect = DragDropEffects.None;
		}
	}

	private void pictureBox_DragLeave(object sender, EventArgs e)
	{
		handleEndDragOver();
		// Restores the normal bitmap after the drag-enter swap.
		pictureBox.Image = _normalImage;
	}

	private void handleEndDragOver()
	{
		// The old value is read before clearing, so Invalidate runs only when the state actually
		// changed.
		var hasChanged = _dragInside;
		_dragInside = false;
		if (hasChanged)
		{
			Invalidate();
		}
	}

	private void pictureBox_DragOver(object sender, DragEventArgs e)
	{
		// Validation repeats on every move; unlike DragEnter, this handler keeps the current
		// bitmap.
		if (ImageDragDropHelper.IsValidForDrop(e, true, true))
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

	#endregion
}
