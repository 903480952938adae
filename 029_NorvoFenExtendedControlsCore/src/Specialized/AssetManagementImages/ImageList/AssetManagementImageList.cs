/*
 * Extends an image list view with skin-driven font, colors, placeholder images and a DPI-scaled
 * thumbnail size, all applied once in OnCreateControl and only outside design mode. The base
 * view's private renderer field is read by reflection and replaced with a MyThumbnailsRenderer
 * when needed. Initialize changes only that renderer, so it has an effect only once a renderer is
 * installed. When WantHoverMenuIcon is on, mouse moves repaint the item under the pointer, and a
 * left click in the gear square at an item's top-right corner selects that item and raises
 * NeedShowHoverMenu.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Manina.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using ImageListView = Manina.Windows.Forms.ImageListView;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList
{
    public partial class AssetManagementImageList : ZetaImageListView
    {
        public AssetManagementImageList()
        {
            ShellIconFallback = false;
            _ = DesignModeHelper.IsDesignMode;
        }

        public void ApplySysImages()
        {
            // Both getters return images from the skin manager's cache, so clones are assigned to
            // give the control its own copies instead of the cached instances.
            DefaultImage = (Image)getDefaultImage().Clone();
            ErrorImage = (Image)getErrorImage().Clone();
        }

        private Image getDefaultImage()
        {
            // The factory renders the skin's default SVG, tinted with the default image color and
            // scaled by this control's DPI factor.
            return ProducerSkinManager.Instance.GetCachedSvgImage("ImageList.DefaultImage", () =>
            {
                var image = SvgHelper.RenderSvgToImage(
                    ProducerSkinManager.Instance.CurrentSkin.ExternalResources.ImageListResourcesHolder.DefaultSvgImage,
                    new SvgHelperRenderInformation()
                    {
                        Colorize = ProducerSkinManager.Instance.CurrentSkin.ImageListAppearanceInfo.DefaultImageColor,
                        ScaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(this),
                    });
                return image;
            }, InternalCacheUsage.Bypass);
        }

        private Image getErrorImage()
        {
            return ProducerSkinManager.Instance.GetCachedSvgImage("ImageList.ErrorImage", () =>
            {
                var image = SvgHelper.RenderSvgToImage(
                    ProducerSkinManager.Instance.CurrentSkin.ExternalResources.ImageListResourcesHolder.ErrorSvgImage,
                    new SvgHelperRenderInformation()
                    {
                        Colorize = ProducerSkinManager.Instance.CurrentSkin.ImageListAppearanceInfo.ErrorImageColor,
                        ScaleFactor = HighDpiFormCalculationHelper.DpiScaleFactor(this),
                    });
                return image;
            }, InternalCacheUsage.Bypass);

        }

        public static Size GetDefaultThumbnailSize(Control owner)
        {
            // The base size of 200 by 150 goes through the DPI helper with owner, so the result
            // depends on the owner's display scaling.
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(owner, new Size(200, 150));
        }

        protected override Padding DefaultMargin
        {
            get
            {
                return new Padding(0, 0, 0, 0);
            }
        }

        public void Initialize(bool showDescription)
        {
            // If no MyThumbnailsRenderer is installed yet, for example before OnCreateControl has
            // run EnsureRenderer, the setting is dropped without effect.
            var renderer = GetRenderer();
            if (renderer != null)
            {
                renderer.ShowDescription = showDescription;
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size? InnerPadding { get; set; }

        [DefaultValue(false)]
        public bool WantHoverMenuIcon { get; set; }

        public event EventHandler<NeedShowHoverMenuEventArgs> NeedShowHoverMenu;

        public MyThumbnailsRenderer EnsureRenderer()
        {
            // A renderer of another type also makes GetRenderer return null, so it is replaced
            // here as well.
            var renderer = GetRenderer();
            if (renderer == null)
            {
                renderer = new MyThumbnailsRenderer(true, true);
                SetRenderer(renderer);
            }

            return renderer;
        }

        public MyThumbnailsRenderer GetRenderer()
        {
            // The as cast returns null when the renderer stored in the base view's mRenderer field
            // is not a MyThumbnailsRenderer.
            return ReflectionHelpers.GetField<ImageListViewRenderer>(this, "mRenderer") as MyThumbnailsRenderer;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // In design mode, none of the following runs, so the font, colors and gear images stay
            // unset and both gear getters return null.
            if (!DesignModeHelper.IsDesignMode)
            {
                Font = ProducerSkinManager.Instance.CurrentSkin.ImageListAppearanceInfo.CaptionFont;

                ThumbnailSize = GetDefaultThumbnailSize(this);

                EnsureRenderer();

                // SetColors reads GetAlternativeBackColor. A color set later through
                // SetAlternativeBackColor changes BackColor but not the item colors assigned here.
                this.SetColors();

                ApplySysImages();

                var skin = ProducerSkinManager.Instance.CurrentSkin;
                var myImageListAppearanceInfo = skin.ImageListAppearanceInfo;
                // The same skin gear image is colorized twice: once with the normal and once with
                // the hover foreground color, both at this control's DPI factor.
                _imageBearbeitenNormal = ImageColorizingHelper.ColorizeImage(
                    skin.ExternalResources.MainFormResourcesHolder.HeadlineGearDown,
                    myImageListAppearanceInfo.IconNormalForegroundColor,
                    Color.Transparent,
                    HighDpiFormCalculationHelper.DpiScaleFactor(this));
                _imageBearbeitenHover = ImageColorizingHelper.ColorizeImage(
                    skin.ExternalResources.MainFormResourcesHolder.HeadlineGearDown,
                    myImageListAppearanceInfo.IconHoverForegroundColor,
                    Color.Transparent,
                    HighDpiFormCalculationHelper.DpiScaleFactor(this));
            }
        }

        internal Image GetImageBearbeitenNormal()
        {
            return _imageBearbeitenNormal;
        }

        internal Image GetImageBearbeitenHover()
        {
            return _imageBearbeitenHover;
        }

        private Image _imageBearbeitenNormal;
        private Image _imageBearbeitenHover;

        /// <summary>
        /// Only the stored field and the base back color change. The Colors set by SetColors keep
        /// the old value until SetColors runs again.
        /// </summary>
        public void SetAlternativeBackColor(Color color)
        {
            _altBackColor = color;
            base.BackColor = color;
        }

        public Color GetAlternativeBackColor()
        {
            return _altBackColor;
        }

        private Color _altBackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;

        /// <summary>
        /// The getter always returns the stored color, and the setter re-applies it regardless of
        /// the value passed. Only SetAlternativeBackColor changes the color.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Color BackColor { get { return _altBackColor; } set { base.BackColor = _altBackColor; } }


        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (WantHoverMenuIcon)
            {
                ImageListView.HitInfo info;
                // Only the bounds of the item under the pointer are invalidated, so just that item
                // is redrawn as the pointer moves.
                HitTest(e.Location, out info);
                if (info.ItemHit)
                {
                    int index = info.ItemIndex;
                    var rect = GetItemBounds(index);
                    this.Invalidate(rect);
                }
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (WantHoverMenuIcon)
            {
                if (e.Button == MouseButtons.Left)
                {
                    ImageListView.HitInfo info;
                    HitTest(e.Location, out info);
                    if (info.ItemHit)
                    {
                        int index = info.ItemIndex;
                        var rect = GetItemBounds(index);

                        // The gear hit area is a square of the renderer's gear size at the item's
                        // top-right corner. For item bounds at (10, 20) with width 200 and a 24 by
                        // 24 gear, it spans x 186 to 209 and y 20 to 43, and the menu point is
                        // (186, 44) before conversion to screen coordinates.
                        var gSize = MyThumbnailsRenderer.GetGearRectSize(this);
                        var gRect = new Rectangle(rect.Right - gSize.Width, rect.Top, gSize.Width, gSize.Height);
                        if (gRect.Contains(e.Location))
                        {
                            // The clicked item is selected and focused before the event is raised,
                            // so handlers see it as the current item.
                            var item = this.Items[index];
                            item.Selected = true;
                            item.Focused = true;
                            this.IsOnHoverMenu = false;
                            var pt = new Point(gRect.X, gRect.Y + gRect.Height);
                            NeedShowHoverMenu?.Invoke(this, new NeedShowHoverMenuEventArgs(this.PointToScreen(pt)));
                        }
                    }
                }
            }
            // The base handler runs last and for every mouse-up, whether or not the gear was hit.
            base.OnMouseUp(e);
        }
    }
}
