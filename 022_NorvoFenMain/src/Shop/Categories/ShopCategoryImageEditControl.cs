/*
 * Shows a shop category's image as a bordered preview and lets the user change it through a popup
 * menu on the picture box. Initialize stores the category model. FillItemToControls, a size
 * change, and the import, edit and clear actions all rebuild the preview from the model's ImageOid
 * through the project asset manager. Each rebuild disposes and replaces two cached bitmaps: a
 * normal one, and a hover one with a click-to-change overlay. The mouse enter and leave handlers
 * swap these two bitmaps into the picture box. Menu actions write ImageOid on the model directly,
 * then refresh the preview and raise NeedUpdateUI.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core;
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
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.Main.Shop.Categories
{
  public partial class ShopCategoryImageEditControl : DevExpressXtraUserControlBase
  {
    public ShopCategoryImageEditControl()
    {
      InitializeComponent();
      if (!DesignModeHelper.IsDesignMode)
      {
        pictureBox.SizeMode = PictureBoxSizeMode.Normal;
        buttonNoImage.Caption = "​Kein Bild";
      }
    }

    /// <summary>
    /// Stores the model that the preview reads and the menu actions write; until this is called,
    /// updateImagePreview returns without drawing anything.
    /// </summary>
    public void Initialize(ShopCategoryModel model)
    {
      _model = model;
    }

    public bool CanStore
    {
      get
      {
        return true;
      }
    }

    #region NeedUpdateUI event

    /// <summary>
    /// Raises the NeedUpdateUI notification and then runs the UI update directly with a null
    /// argument, so dependent UI reflects the new image after every preview rebuild.
    /// </summary>
    private void notifyNeedUpdateUI()
    {
        NotifyNeedUpdateUI();
        PerformUpdateUI(null);
      }

    #endregion NeedUpdateUI event

    public override void FillItemToControls()
    {
      base.FillItemToControls();

      updateImagePreview();
    }

    public override void FillControlsToItem()
    {
      base.FillControlsToItem();

      // Runs ValidateItem only after the base class has copied the control values.
      ValidateItem();
    }

    private void updateImagePreview()
    {
      if (_model == null)
      {
        return;
      }

      // If ImageOid matches no asset, the null-conditional chain yields null, and
      // doUpdateImagePreview then draws the placeholder instead of an image.
      var image =
        AppHost.MainHost.Instance.Project.AssetManager.
        GetImageAssetByObjectID(_model.ImageOid)?.
        GetImage(ImageFileVersion1.Original);

      doUpdateImagePreview(image);
    }

    /// <summary>
    /// Both bitmaps are sized from the picture box's current size. The fields own them, so the old
    /// ones are disposed before being replaced. The placeholder text area is 8 pixels smaller in
    /// each dimension, e.g. a 415x385 box gives 407x377, and it is then bordered back to the exact
    /// box size.
    /// </summary>
    private void doUpdateImagePreview(Image image)
    {
      var pictureBoxSize = pictureBox.Size;

      var loadColProfile = AppHost.MainHost.Instance.Project.SettingsImages.LoadImagesWithColorProfile;
      _normalImage.SafeDispose();
      _normalImage = image == null ?
        ImageDrawer.AddBorderWithExactImageDimensions(
          CenteredTextOnImageDrawer.DrawCenteredText(
            "​Kein Bild",
            ExtendedControls.Core.SkinningConfiguration.
              ProducerSkinManager.
              Instance.
              CurrentSkin.
              DialogElementAppearanceInfos.
              DisabledTextColor,
            ExtendedControls.Core.SkinningConfiguration.
              ProducerSkinManager.
              Instance.
              CurrentSkin.
              DialogElementAppearanceInfos.
              TextBoxAppearanceInfos.
              TextEditBackgroundColor,
            new System.Drawing.Size(pictureBoxSize.Width - 8, pictureBoxSize.Height - 8),
            null),
          pictureBoxSize,
          loadColProfile) :
        ImageDrawer.AddBorderWithExactImageDimensions(
          image,
          pictureBoxSize,
          loadColProfile);

      _hoverImage.SafeDispose();
      // The hover bitmap is drawn from the freshly built normal bitmap, so the normal one must be
      // rebuilt first.
      _hoverImage =
        LogoCanvasImageDrawingController.DrawLogoImageHover(
          _normalImage,
          _normalImage.Size,
          Resources.ClickToChange,
          0);

      // The normal bitmap is shown; the hover bitmap appears only on MouseEnter.
      pictureBox.Image = _normalImage;

      notifyNeedUpdateUI();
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
      // Imports into the asset category named "Shop-Kategorien". Only a non-null, non-empty asset
      // changes the model's ImageOid and refreshes the preview; otherwise nothing changes.
      var asset =
        AssetManagementImagesUIHelper.QuickImportImageNew(
          true,
          AppHost.MainHost.Instance.Project.AssetManager.GetAssetCategoryByName("Shop-Kategorien", true));
      if (asset != null && !EmptyHelper.IsNullOrEmpty(asset))
      {
        if (_model != null)
        {
          _model.ImageOid = WebHelper.BuildObjectIDString(asset);
        }
        updateImagePreview();
      }
    }

    private void pictureBox1_Click(object sender, EventArgs e)
    {
      // Opens the menu at the cursor's screen position; imagePopupMenu_BeforePopup decides which
      // entries are visible.
      imagePopupMenu.ShowPopup(MousePosition);
    }

    private void buttonImageManagement_ItemClick(object sender, ItemClickEventArgs e)
    {
      var filename = _model?.ImageOid;
      var imageAsset =
        AppHost.MainHost.Instance.Project.AssetManager.
        GetImageAssetByObjectID(filename);
      // The asset is looked up now, but the management dialog is opened later through the idle
      // queue, with this control as its owner.
      AppHost.MainHost.Instance.IdleQueueProcessor.Add("Bild in Bilderverwaltung anzeigen.", () =>
      {
        using (var dlg = new AssetManagementImagesForm())
        {
          dlg.SelectedAsset = imageAsset;
          dlg.ShowDialog(this);
        }
      });
    }

    private void buttonEditImage_ItemClick(object sender, ItemClickEventArgs e)
    {
      var filename = _model.ImageOid;
      var asset = AppHost.MainHost.Instance.Project.AssetManager.GetImageAssetByObjectID(filename);
      // The preview is refreshed only when EditImage returns true.
      if (AssetManagementImagesUIEditingController.EditImage(
        asset,
        null))
      {
        updateImagePreview();
      }
    }

    private void buttonNoImage_ItemClick(object sender, ItemClickEventArgs e)
    {
      // Clearing ImageOid makes the rebuilt preview show the placeholder text.
      _model.ImageOid = null;
      updateImagePreview();
    }

    private void imagePopupMenu_BeforePopup(object sender, CancelEventArgs e)
    {
      // Edit, clear and show-in-management appear only when ImageOid is non-empty; import is
      // always shown.
      var enabled = !string.IsNullOrEmpty(_model.ImageOid);
      buttonNoImage.SetVisible(enabled);
      buttonEditImage.SetVisible(enabled);
      buttonImageManagement.SetVisible(enabled);
    }

    /// <summary>
    /// Rebuilds the preview because both cached bitmaps are drawn at the picture box's exact size.
    /// </summary>
    private void pictureBox_SizeChanged(object sender, EventArgs e)
    {
      updateImagePreview();
    }
  }
}
