/*
 * Paints one layout tile at a given location, using the DPI-scaled dimensions, the image positions
 * and the current skin's layout-selection appearance. Layers are drawn in a fixed order, so later
 * ones sit on top: shadow, preview image, title, the preview button while hovered, the selection
 * frame, then the badge. The wrapper doubles as a cache: the painter writes the cropped preview
 * into ImageCache and the measured button size into PreviewButtonSize, and RecreateAll on the
 * wrapper clears both. All positions are offsets from the location passed in, so the caller
 * decides where each tile sits.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Specialized.MessageBox;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;

using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendPainters;

internal static class OneLayoutPainter
{
    public static void Paint(
        Graphics graphics,
        BackendLayoutWrapper info,
        Point start,
        Control control)
    {
        // Paints with the wrapper's current State.
        doPaint(graphics, info, start, info.State, control);
    }

    private static void doPaint(
        Graphics graphics,
        BackendLayoutWrapper info,
        Point location,
        ItemState state,
        Control control)
    {
        DimensionInfosScaled scales = DimensionInfos.ScaleForDpi(info.Holder.OwningControl);

        ImageInfosScaled imagePositions = ImageInfos.ScaleForDpi(info.Holder.OwningControl);

        MyLayoutSelectionAppearanceInfos mail = ProducerSkinManager.Instance.CurrentSkin.LayoutSelectionAppearanceInfos;

        bool selected = state.HasFlag(ItemState.Selected);
        bool hover = state.HasFlag(ItemState.Hover);

        var inhaltPadding = imagePositions.LayoutInhaltPadding;

        var shadowImageHalfway = imagePositions.ShadowAroundScreenshot;
        // Drawn first and at its natural size, so every later layer overlays the shadow.
        graphics.DrawImage(
            shadowImageHalfway,
            new Rectangle(location, shadowImageHalfway.Size),
            new Rectangle(0, 0, shadowImageHalfway.Width, shadowImageHalfway.Height),
            GraphicsUnit.Pixel);

        Image? offlineImagePreview = info.GetImage();

        if (offlineImagePreview != null)
        {
            Rectangle destRect = new(
                location.X + inhaltPadding.Left,
                location.Y + inhaltPadding.Top,
                imagePositions.LayoutInhaltSize.Width,
                imagePositions.LayoutInhaltSize.Height);

            // Without AllowCrop, or when the preview already matches the target size, the image is
            // drawn straight into the content rectangle and is stretched if the sizes differ.
            if (info.UnderlyingInfo?.AllowCrop != true || destRect.Size == offlineImagePreview.Size)
            {
                graphics.DrawImage(offlineImagePreview, destRect, new Rectangle(0, 0, offlineImagePreview.Width, offlineImagePreview.Height), GraphicsUnit.Pixel);
            }
            else
            {
                Image? imageCache = info.ImageCache;

                // The cropped copy is rebuilt only when it is missing or was made for another
                // size, e.g. after a DPI change alters LayoutInhaltSize; otherwise each repaint
                // reuses the cached bitmap.
                if (imageCache == null || imageCache.Size != destRect.Size)
                {
                    // The scaler receives a clone, so whatever it does with its argument leaves
                    // UnderlyingInfo.PreviewImage untouched.
                    info.ImageCache = LocalProducerImageScaler.ScaleAndCropImageBoundingBox((Bitmap)offlineImagePreview.Clone(), destRect.Width, destRect.Height, false, true, false);
                    imageCache = info.ImageCache;
                }

                graphics.DrawImage(imageCache, destRect, new Rectangle(0, 0, imageCache.Width, imageCache.Height), GraphicsUnit.Pixel);
            }
        }

        Rectangle usedInhaltTextRect;

        // Shifted by the title offsets but sized like the content area; with NoWrap and
        // EllipsisCharacter, a long title stays on one line and ends in an ellipsis.
        usedInhaltTextRect = new Rectangle(
            location.X + inhaltPadding.Left + scales.LayoutTitleOffsetX,
            location.Y + inhaltPadding.Top + scales.LayoutTitleOffsetY,
            imagePositions.LayoutInhaltSize.Width,
            imagePositions.LayoutInhaltSize.Height);

        StringFormat sf = new(StringFormatFlags.NoWrap)
        {
            Alignment = StringAlignment.Near,
            LineAlignment = StringAlignment.Near,
            Trimming = StringTrimming.EllipsisCharacter
        };

        using (SolidBrush drawingBrush = new(mail.TitleColor))
        using (HighDpiFontFixerHolder titleFontHolder = HighDpiTools.CreateFontHighDpiFixerHolder(mail.TitleFont, graphics, control))
        {
            // Hyphens are swapped for en dashes only in the drawn string; the stored Text is
            // unchanged.
            graphics.DrawString(
                info.UnderlyingInfo?.Text?.Replace("-", "–"),
                titleFontHolder.Font,
                drawingBrush,
                usedInhaltTextRect,
                sf);
        }

        // The preview button appears only on a hovered tile whose configuration has
        // ShowHoverButton set.
        if (hover)
        {
            if (info.UnderlyingInfo?.ShowHoverButton == true)
            {
                string text = "Vorschau".ToUpperInvariant();

                StringFormat buttonTextFormat = new(StringFormatFlags.NoWrap)
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Near,
                    Trimming = StringTrimming.EllipsisCharacter
                };

                double dpiZoomFactor =
                    HighDpiFormCalculationHelper.DpiScaleFactor(info.Holder.OwningControl);

                // The eye icon is recoloured to the button text colour at the current DPI factor,
                // and the using block disposes this copy after drawing.
                using (Image usedImage = ImageColorizingHelper.ColorizeImage(
                    imagePositions.ButtonEye,
                    mail.ButtonTextColor,
                    null,
                    dpiZoomFactor))
                {
                    // Pressed takes priority over hover on the button, which takes priority over
                    // the normal colour.
                    Color buttonBackgroundColor = info.State.HasFlag(ItemState.PressedPreviewButton)
                        ? mail.ButtonPreviewColorPressed
                        : info.State.HasFlag(ItemState.HoverPreviewButton)
                            ? mail.ButtonPreviewColorHover
                            : mail.ButtonPreviewColorNormal;

                    // Measured once and stored through the wrapper. Width is the text width plus
                    // padding on both sides plus icon width and gap, e.g. 60 + 2×10 + 16 + 6 =
                    // 102; height is ButtonHeight. Resetting it to Size.Empty forces a new
                    // measurement.
                    if (info.PreviewButtonSize == Size.Empty)
                    {
                        int previewButtonWidth = TextMeasurer.MeasureDisplayStringWidth(graphics, text, mail.ButtonFont, buttonTextFormat);
                        previewButtonWidth = HighDpiTools.CheckAdjustForDpiError(previewButtonWidth, graphics, control);

                        info.PreviewButtonSize = new Size(
                            previewButtonWidth + (2 * scales.ButtonInnerPaddingLeftAndRight) +
                            usedImage.Width + scales.ButtonInnerDistanceImageToTextX, scales.ButtonHeight);
                    }

                    Rectangle usedButtonRect = info.PreviewButtonRect;
                    // PreviewButtonRect is content-relative, so it is moved by the tile location
                    // plus the content padding into control coordinates.
                    usedButtonRect.Offset(location.X + inhaltPadding.Left, location.Y + inhaltPadding.Top);

                    System.Drawing.Imaging.ImageAttributes colorizeImageAttributesButton =
                        DevExpress.Utils.Drawing.ImageColorizer.GetColoredAttributes(buttonBackgroundColor);

                    // Draws the generic button image into the button rectangle with its cut
                    // margins, tinted by the chosen background colour.
                    ScaledImageDrawHelper.DrawImage(
                        graphics,
                        imagePositions.GenericButton,
                        imagePositions.GenericButtonCutMargins,
                        usedButtonRect,
                        colorizeImageAttributesButton);

                    // Text starts after the left padding, the icon and the gap.
                    Rectangle usedButtonRect2 = new(
                        usedButtonRect.Left + scales.ButtonInnerPaddingLeftAndRight + usedImage.Width + scales.ButtonInnerDistanceImageToTextX,
                        usedButtonRect.Top + scales.ButtonInnerPaddingTop,
                        info.PreviewButtonSize.Width,
                        info.PreviewButtonSize.Height);

                    Brush textBrush =
                        ProducerSkinManager.Instance.GetUntranslatedBrush(
                            mail.ButtonTextColor);

                    using (HighDpiFontFixerHolder buttonFontHolder = HighDpiTools.CreateFontHighDpiFixerHolder(mail.ButtonFont, graphics, control))
                    {
                        graphics.DrawString(
                            text,
                            buttonFontHolder.Font,
                            textBrush,
                            usedButtonRect2,
                            buttonTextFormat);

                        // The icon sits after the left padding and is centred vertically, e.g. a
                        // 32-pixel button with a 16-pixel icon puts it 8 pixels below the top.
                        Rectangle usedImageRect = new(
                            usedButtonRect.Left + scales.ButtonInnerPaddingLeftAndRight,
                            usedButtonRect.Top + ((usedButtonRect.Height - usedImage.Height) / 2),
                            usedImage.Width,
                            usedImage.Height);

                        graphics.DrawImage(
                            usedImage,
                            usedImageRect,
                            0,
                            0,
                            usedImage.Width,
                            usedImage.Height,
                            GraphicsUnit.Pixel);
                    }
                }
            }
        }

        // Drawn after content and button so it overlays them, positioned by
        // SelectionLeftUpperOffset from the tile location.
        if (selected)
        {
            var rahmenImage = imagePositions.SelectionFrame;

            graphics.DrawImage(
                rahmenImage,
                new Rectangle(
                    location.X + imagePositions.SelectionLeftUpperOffset.X,
                    location.Y + imagePositions.SelectionLeftUpperOffset.Y,
                    rahmenImage.Width,
                    rahmenImage.Height),
                0,
                0,
                rahmenImage.Width,
                rahmenImage.Height,
                GraphicsUnit.Pixel);
        }

        // Drawn last and anchored to the tile's top-right: x = location.X + LayoutRahmenWidth −
        // BadgeRightUpperOffset.X − badge width, e.g. 300 − 10 − 40 = 250 from the tile's left
        // edge.
        Image? badgeImage = info.GetBadgeImage();

        if (badgeImage != null)
        {
            graphics.DrawImage(
                badgeImage,
                new Rectangle(
                    location.X + imagePositions.LayoutRahmenWidth - imagePositions.BadgeRightUpperOffset.X - badgeImage.Width,
                    location.Y + imagePositions.BadgeRightUpperOffset.Y,
                    badgeImage.Width,
                    badgeImage.Height),
                0,
                0,
                badgeImage.Width,
                badgeImage.Height,
                GraphicsUnit.Pixel);
        }
    }
}
