/*
 * Renders items for an ImageListView. Details view always falls back to the base renderer; every
 * other view uses the thumbnail layout built here. OnLayout shrinks the item area by the inner
 * padding, and MeasureItem sizes each item as thumbnail plus padding plus optional caption and
 * description rows. DrawItem paints the state fills, content, borders and a hover gear icon.
 * MeasureItem also sets TextHeight, which DoDrawItemCore reads to place the description, so
 * measuring has to happen before drawing. Outside Details view ImageListView is cast to
 * AssetManagementImageList, so the renderer needs that owner.
 */
using Manina.Windows.Forms;
using LayoutEventArgs = Manina.Windows.Forms.LayoutEventArgs;
using View = Manina.Windows.Forms.View;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.ImageList;

/// <summary>
/// Thumbnails renderer with support for item margin
/// </summary>
public class MyThumbnailsRenderer : MyDetailsListRenderer
{
    /// <summary>
    /// Used as the inner padding whenever the owner's InnerPadding is null.
    /// </summary>
    private const int ContentPaddingLeftRight = 7;
    private const int ContentPaddingTopBottom = 10;
    /// <summary>
    /// Descriptions keyed by item Guid. Nothing in this class removes entries, so a description
    /// stays cached as long as this renderer lives.
    /// </summary>
    private readonly Dictionary<Guid, string> _descriptionCache = new();
    /// <summary>
    /// Offset of the thumbnail from the item's top-left corner; MeasureItem adds it on both sides.
    /// </summary>
    public static readonly Size OneItemPadding = new(4, 4);
    /// <summary>
    /// Vertical gap between the thumbnail and the first text row, added once when any text row is
    /// shown.
    /// </summary>
    private const int DistanceImageToText = 6;

    /// <summary>
    /// Default ctor
    /// </summary>
    public MyThumbnailsRenderer()
    {
    }

    /// <summary>
    /// Overloaded ctor
    /// </summary>
    /// <param name="showText">
    /// Shows or hides text
    /// </param>
    /// <param name="showDescription">
    /// Shows or hides description
    /// </param>
    public MyThumbnailsRenderer(bool showText, bool showDescription)
    {
        ShowText = showText;
        ShowDescription = showDescription;
    }


    /// <inheritdoc />
    public override void OnLayout(LayoutEventArgs e)
    {
        base.OnLayout(e);

        if (ImageListView.View != View.Details)
        {
            Size conPad = ((AssetManagementImageList)ImageListView).InnerPadding ??
                          new Size(ContentPaddingLeftRight, ContentPaddingTopBottom);
            Rectangle itemAreaBounds = e.ItemAreaBounds;
            // adjust top/bottom margin for titles
            itemAreaBounds.Inflate(-conPad.Width, -conPad.Height);
            e.ItemAreaBounds = itemAreaBounds;
        }
    }

    /// <inheritdoc />
    public override Size MeasureItemMargin(View view)
    {
        if (view == View.Details)
        {
            return base.MeasureItemMargin(view);
        }

        // Item margin of 16x12 logical pixels, passed through the DPI helper.
        return HighDpiFormCalculationHelper.CalculateDpiAwareSize((AssetManagementImageList)ImageListView, new Size(16, 12));
    }

    /// <inheritdoc />
    public override Size MeasureItem(View view)
    {
        if (view == View.Details)
        {
            return base.MeasureItem(view);
        }

        // Calculate the required height for text
        TextHeight = ProducerSkinManager.Instance.CurrentSkin.ImageListAppearanceInfo.CaptionFont.Height;

        Size padding = OneItemPadding;

        // Calculate the required width/height for whole item
        Size size = ImageListView.ThumbnailSize; 
        // Padding counts once on each side. A 120x90 thumbnail with padding 4 and a factor of 2
        // becomes 128x98. With a caption font height of 15 and both rows shown, the height grows
        // to 98 + 15 + 15 + 6 = 134.
        size.Height += (int)(padding.Height *
                             HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(ImageListView, 2.0f)); // 8 by default
        size.Width += (int)(padding.Width *
                            HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(ImageListView, 2.0f)); // 8 by default
        if (ShowText || ShowDescription)
        {
            if (ShowText)
            {
                size.Height += TextHeight;
            }

            if (ShowDescription)
            {
                size.Height += TextHeight;
            }
        
            size.Height += DistanceImageToText;
        }
        return size;
    }

    /// <summary>
    /// Gets the text height
    /// </summary>
    protected int TextHeight { get; set; }

    /// <summary>
    /// Gets or sets whether to show the description
    /// </summary>
    public bool ShowDescription { get; set; }

    /// <summary>
    /// Gets or sets whether to show the text
    /// </summary>
    public bool ShowText { get; set; }

    /// <inheritdoc />
    public override void DrawItem(Graphics g, ImageListViewItem item, ItemState state, Rectangle bounds)
    {
        if (ImageListView.View == View.Details)
        {
            base.DrawItem(g, item, state, bounds);
            return;
        }


        // Draw background
        using (Brush brush = new SolidBrush(
                   ImageListView.Enabled ? ImageListView.Colors.BackColor : ImageListView.Colors.DisabledBackColor))
        {
            g.FillRectangle(brush, bounds);
        }

        // The disabled overlay takes precedence over the selected one; the hover overlay below is
        // painted on top of either.
        if ((state & ItemState.Disabled) != 0)
        {
            using (Brush brush = new SolidBrush(ImageListView.Colors.DisabledColor1))
            {
                g.FillRectangle(brush, bounds);
            }
        }
        else if ((state & ItemState.Selected) != 0 || (state & ItemState.Selected) != 0 &&
                 (state & ItemState.Hovered) != 0)
        {
            using (Brush brush = new SolidBrush(ImageListView.Colors.SelectedColor1))
            {
                g.FillRectangle(brush, bounds);
            }
        }

        if ((state & ItemState.Hovered) != 0)
        {
            using (Brush brush = new SolidBrush(ImageListView.Colors.HoverColor1))
            {
                g.FillRectangle(brush, bounds);
            }
        }

        // Content is drawn after the fills so they don't cover the thumbnail, and before the
        // borders so the borders stay on top.
        DoDrawItemCore(g, item, state, bounds);

        float borderWidth =
            HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(ImageListView); // small line width is 1.0 here
        float selectionWidth =
            HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(ImageListView, 2.0f); // selection width is 2.0 here

        // Draw disabled border
        if ((state & ItemState.Disabled) != 0)
        {
            using (Pen penDisabledBorder = new Pen(ImageListView.Colors.DisabledBorderColor, borderWidth))
            {
                // The width and height shrink by one border width so the right and bottom edges
                // stay inside the item bounds.
                g.DrawRectangle(penDisabledBorder, bounds.Left, bounds.Top, bounds.Width - 1 * borderWidth,
                    bounds.Height - 1 * borderWidth);
            }
        }
        // Draw selected border
        else if ((state & ItemState.Selected) != 0)
        {
            using (Pen penSelected = new Pen(ImageListView.Colors.SelectedBorderColor, selectionWidth))
            {
                // The selection border is inset by one border width on the left and top and drawn
                // with the wider selection pen.
                g.DrawRectangle(penSelected, bounds.Left + 1 * borderWidth, bounds.Top + 1 * borderWidth,
                    bounds.Width - 2 * borderWidth, bounds.Height - 2 * borderWidth);
            }
        }

        // Draw hovered border
        if ((state & ItemState.Hovered) != 0 && (state & ItemState.Selected) == 0)
        {
            using (Pen penHovered = new Pen(ImageListView.Colors.HoverBorderColor))
            {
                g.DrawRectangle(penHovered, bounds.Left, bounds.Top, bounds.Width - 1 * borderWidth,
                    bounds.Height - 1 * borderWidth);
            }
        }

        // gear icon
        if ((state & ItemState.Hovered) != 0)
        {
            AssetManagementImageList view = (AssetManagementImageList)ImageListView;
            if (view.WantHoverMenuIcon)
            {
                var img = view.GetImageBearbeitenHover();
                var imgSize = img.Size;
                // The gear sits at the top-right corner, inset by the gear offsets. For a 16x16
                // image and offsets of 6, it starts at right - 22, top + 6. The surrounding rect
                // inflates to 28x28 at right - 28, top, touching the corner.
                var gearRect = new Rectangle(bounds.Right - imgSize.Width - GearOffsetX(ImageListView), bounds.Top + GearOffsetY(ImageListView), imgSize.Width, imgSize.Height);
                Rectangle aroundRect = gearRect;
                aroundRect.Inflate(GearOffsetX(ImageListView), GearOffsetY(ImageListView));
                
                // The live mouse position is hit-tested during painting, and the cursor is changed
                // here as a side effect of drawing.
                var clientPos = ImageListView.PointToClient(Control.MousePosition);
                bool isOverGear = aroundRect.Contains(clientPos);

                var gearToDraw = isOverGear ? view.GetImageBearbeitenHover() : view.GetImageBearbeitenNormal();
                ImageListView.Cursor = isOverGear ? Cursors.Hand : Cursors.Default;
                using (SolidBrush brush = new SolidBrush(ImageListView.Colors.HoverBorderColor))
                {
                    g.FillRectangle(brush, aroundRect);
                }
                // Drawn unscaled at the gear rect's location, on top of the filled surrounding
                // rect.
                g.DrawImageUnscaled(gearToDraw, gearRect);
            }
        }
    }

    private static int GearOffsetX(Control control)
    {
        return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 6);
    }

    private static int GearOffsetY(Control control)
    {
        return HighDpiFormCalculationHelper.CalculateDpiAwareSize(control, 6);
    }

    /// <summary>
    /// Returns the same size as the gear's surrounding rect in DrawItem: image size plus twice each
    /// offset.
    /// </summary>
    public static Size GetGearRectSize(AssetManagementImageList owner)
    {
        var img = owner.GetImageBearbeitenHover();

        var imgSize = img.Size;

        return new Size(imgSize.Width + 2 * GearOffsetX(owner), imgSize.Height + 2 * GearOffsetY(owner));
    }

    /// <summary>
    /// Draws the thumbnail, text and description of an item and returns the image bounds
    /// </summary>
    protected virtual Rectangle DoDrawItemCore(Graphics g, ImageListViewItem item, ItemState state, Rectangle bounds)
    {
        Size padding = OneItemPadding;

        // Find image to draw
        var image = item.GetCachedImage(CachedImageType.Thumbnail);
        Rectangle imageRectangle;
        if (image != null)
        {
            // Bounds are computed inside the padded thumbnail cell. An item without a cached
            // thumbnail draws no image and returns an empty rectangle.
            imageRectangle = Utility.GetSizedImageBounds(
                image, 
                new Rectangle(bounds.Location + padding, ImageListView.ThumbnailSize));

            g.DrawImage(image, imageRectangle);
        }
        else // provide fallback        
        {
            imageRectangle = Rectangle.Empty;
        }

        var appInfo = ProducerSkinManager.Instance.CurrentSkin.ImageListAppearanceInfo;
        // Draw text
        if (ShowText)
        {
            // Text color precedence is disabled, then selected, then the normal fore color.
            Color foreColor = ImageListView.Colors.ForeColor;
            if ((state & ItemState.Disabled) != 0)
            {
                foreColor = ImageListView.Colors.DisabledForeColor;
            }
            else if ((state & ItemState.Selected) != 0)
            {
                foreColor = ImageListView.Colors.SelectedForeColor;
            }

            var text = item.Text;
            var uncheckedTextSize = TextRenderer.MeasureText(text, appInfo.CaptionFont);
            var textSize = HighDpiTools.CheckAdjustForDpiError(uncheckedTextSize, g, ImageListView);
            // The caption row starts below the thumbnail plus the gap and spans the thumbnail
            // width. Its height comes from the measured text, not from TextHeight.
            Rectangle textRectangle = new Rectangle(
                bounds.Left + padding.Width, 
                bounds.Top + padding.Height + ImageListView.ThumbnailSize.Height + DistanceImageToText,
                ImageListView.ThumbnailSize.Width, 
                textSize.Height);

            using var fontHighDpiFixerHolder =
                HighDpiTools.CreateFontHighDpiFixerHolder(appInfo.CaptionFont, g, ImageListView);
            TextRenderer.DrawText(g, text, 
                fontHighDpiFixerHolder.Font,
                textRectangle, foreColor,
                TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine |
                TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
        }

        // Draw desc
        if (ShowDescription)
        {
            // Comes from the per-Guid cache; an empty description draws nothing and leaves the row
            // blank.
            var desc = getCachedDescription(item);
            if (!string.IsNullOrEmpty(desc))
            {
                Color foreColor = appInfo.DescriptionTextColor;
                if ((state & ItemState.Disabled) != 0)
                {
                    foreColor = ImageListView.Colors.DisabledForeColor;
                }

                var uncheckedDescriptionSize = TextRenderer.MeasureText(desc, appInfo.DescriptionFont);
                var descriptionSize = HighDpiTools.CheckAdjustForDpiError(uncheckedDescriptionSize, g, ImageListView);
                // The description row starts TextHeight below the caption when ShowText is on,
                // otherwise directly under the image gap.
                Rectangle descRectangle = new Rectangle(
                    bounds.Left + padding.Width, 
                    bounds.Top + padding.Height + ImageListView.ThumbnailSize.Height + DistanceImageToText + (ShowText ? TextHeight : 0),
                    ImageListView.ThumbnailSize.Width, descriptionSize.Height);
                using var handle = HighDpiTools.CreateFontHighDpiFixerHolder(appInfo.DescriptionFont, g, ImageListView);
                TextRenderer.DrawText(g, desc,
                    handle.Font, descRectangle, foreColor,
                    TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine |
                    TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter);
            }
        }

        return imageRectangle;
    }

    private string getCachedDescription(ImageListViewItem item)
    {
        if (item == null)
        {
            return string.Empty;
        }

        // The Guid is read by property name through the reflection helper and serves as the cache
        // key.
        var guid = ReflectionHelpers.GetProperty<Guid>(item, "Guid");
        if (_descriptionCache.TryGetValue(guid, out var desc))
        {
            return desc;
        }

        // Sources are tried in this order: the item's own Details, then a details provider in Tag,
        // then file information from an info provider or the file name.
        if (item is MyImageListViewItem myItem)
        {
            desc = myItem.Details;
        }
        else if (item.Tag is IImageListViewItemDetailsProvider detailsProvider)
        {
            desc = detailsProvider.Details;
        }
        else
        {
            ImageFileInformation information;
            if (item.Tag is IImageListViewItemInfoProvider infoProvider)
            {
                information = ImageFileInformationHelper.GetInformation(infoProvider);
            }
            else
            {
                //NB: fallback for normal files (load from url, don't know db stuff)
                information = ImageFileInformationHelper.GetInformation(item.FileName);
            }

            if (information == null)
            {
                // This returns before caching, so an item without information is looked up again
                // on the next draw.
                return string.Empty;
            }

            // Type always comes first, even when empty. Type "JPEG", Dimensions "800 x 600" and
            // Size "120 KB" join to "JPEG, 800 x 600, 120 KB".
            List<string> annotationItems = new List<string>()
            {
                information.Type ?? string.Empty
            };

            if (!string.IsNullOrEmpty(information.Dimensions))
            {
                annotationItems.Add(information.Dimensions);
            }

            if (!string.IsNullOrEmpty(information.Size))
            {
                annotationItems.Add(information.Size);
            }


            desc = string.Join(", ", annotationItems);
        }

        // Null details are cached as an empty string, so they are not looked up again.
        _descriptionCache[guid] = desc ?? string.Empty;
        return desc ?? string.Empty;
    }
}
