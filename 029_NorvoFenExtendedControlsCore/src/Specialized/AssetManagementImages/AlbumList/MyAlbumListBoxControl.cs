/*
 * Owner-draws each row of a DevExpress list box from the current skin's album-list appearance: a
 * tinted arrow image on the left and single-line, ellipsized text beside it. Mouse move and mouse
 * leave keep the hovered row index in _hoverIndex and invalidate the control. OnDrawItem then
 * combines that index with the row's selection state to pick the back, image and text colors, and
 * selection wins over hover. The view info and painter factories plug in the album-specific item
 * painters. Border style and back color are pinned: their setters ignore the assigned value.
 */
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.AssetManagementImages.AlbumList;

/// <summary>
/// A customized list box of <see cref="AlbumListItemInfo"/> items
/// </summary>
public class MyAlbumListBoxControl : ListBoxControl
{
    private readonly Image _cacheForLeftArrowImage;
    /// <summary>
    /// Index of the row under the mouse, or -1 when no row is hovered.
    /// </summary>
    private int _hoverIndex;
    private const int ImageOffsetX = 16;
    private const int ImageOffsetY = 4;
    private const int TextOffsetX = 20;
    private const int TextOffsetXRight = 8;
    private const int TextOffsetY = 1;

    public MyAlbumListBoxControl()
    {
        _hoverIndex = -1;

        DrawItem += OnDrawItem;
        MeasureItem += OnMeasureItem;

        // Skin resources are read only outside design mode.
        if (!DesignModeHelper.IsDesignMode)
        {
            // fix where imagine would need to read design mode at ctor time
            _cacheForLeftArrowImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.X18;
            BackColor = ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.BackColor;
        }
    }


    private void OnMeasureItem(object sender, MeasureItemEventArgs e)
    {
        // Each row is 28 logical pixels tall, passed through the DPI helper for the control.
        e.ItemHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 28);
    }

    /// <inheritdoc />
    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);

        // Get index under mouse
        var viewinfo = GetViewInfo() as DevExpress.XtraEditors.ViewInfo.BaseListBoxViewInfo;
        Point mousePosition = new Point(e.X, e.Y);
        var itemInfo = viewinfo.GetItemInfoByPoint(mousePosition);
        // GetItemInfoByPoint gives null over empty space below the last row, which maps to -1 so
        // no row draws as hovered.
        _hoverIndex = itemInfo?.Index ?? -1;
        Invalidate();
    }

    /// <inheritdoc />
    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        // Repaints only when a row was actually hovered, so leaving an already unhovered control
        // costs nothing.
        if (_hoverIndex != -1)
        {
            _hoverIndex = -1;

            Invalidate();
        }
    }

    private void OnDrawItem(object sender, ListBoxDrawItemEventArgs e)
    {
        var isSelected = e.State.HasFlag(DrawItemState.Selected);

        // A negative index can never match, so a missing row never counts as hovered even while
        // _hoverIndex is -1.
        bool isHovered = e.Index >= 0 && e.Index == _hoverIndex;


        // Selection is checked first, so a selected row under the mouse keeps its selected colors.
        if (isSelected)
        {
            e.Cache.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(
                ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.SelectedBackColor), e.Bounds);
        }
        else if (isHovered)
        {
            e.Cache.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(
                ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.HoverBackColor), e.Bounds);
        }
        else
        {
            e.Cache.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(
                ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.BackColor), e.Bounds);
        }

        var arrowImageRectangle = e.Bounds;
        // Shifts the arrow ImageOffsetX to the right of the row's left edge.
        arrowImageRectangle.Offset(ImageOffsetX, ImageOffsetY);

        // Centers the arrow vertically in the row: with a row height of 28 and an image height of
        // 16, Y = top + 6.
        arrowImageRectangle.Y = e.Bounds.Y + (e.Bounds.Height - _cacheForLeftArrowImage.Height) / 2;
        
        arrowImageRectangle.Width = _cacheForLeftArrowImage.Width;
        arrowImageRectangle.Height = _cacheForLeftArrowImage.Height;

        e.Cache.Graphics.DrawImage(
            _cacheForLeftArrowImage,
            arrowImageRectangle,
            0, 0,
            _cacheForLeftArrowImage.Width, _cacheForLeftArrowImage.Height,
            GraphicsUnit.Pixel,
            DevExpress.Utils.Drawing.ImageColorizer.GetColoredAttributes(isSelected
                ? ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.SelectedImageColor :
                isHovered
                    ? ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.HoverImageColor
                    : ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.NormalImageColor
            ));

        // Text starts TextOffsetX past the left edge plus the image width. For a 16-pixel image
        // the arrow spans x 16..32 and the text starts at 36, leaving a 4-pixel gap. The width
        // shrinks by 36 + 8 = 44.
        int offsetText = TextOffsetX + _cacheForLeftArrowImage.Width;

        var textRectangle = e.Bounds;

        textRectangle.Offset(offsetText, TextOffsetY);
        textRectangle.Width -= offsetText + TextOffsetXRight;
        textRectangle.Height -= TextOffsetY;
        
        using (var handle = HighDpiTools.CreateFontHighDpiFixerHolder(ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.Font, e.Cache, this))
        {
            e.Cache.DrawString(e.Item.ToString(),
                handle.Font,
                ProducerSkinManager.Instance.GetUntranslatedBrush(
                    isSelected ? ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.SelectedTextColor :
                    isHovered ? ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.HoverTextColor :
                    ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.NormalTextColor), textRectangle,
                new StringFormat()
                {
                    LineAlignment = StringAlignment.Center,
                    FormatFlags = StringFormatFlags.NoWrap,
                    Trimming = StringTrimming.EllipsisWord
                });
        }

        // Marks the row as drawn so the list box skips its default item painting.
        e.Handled = true;
    }

    /// <inheritdoc />
    protected override DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo CreateViewInfo()
    {
        // The view info chooses between the skinned and plain album item painters.
        return new MyAlbumListBoxControlViewInfo(this);
    }

    /// <inheritdoc />
    protected override DevExpress.XtraEditors.Drawing.BaseControlPainter CreatePainter()
    {
        return new MyAlbumListBoxControlPainter();
    }

    /// <inheritdoc />
    protected override void OnLoaded()
    {
        base.OnLoaded();

        if (!DesignModeHelper.IsDesignMode)
        {
            // Outside design mode the border is cleared once loading is done; the BorderStyle
            // override below forces NoBorder in any case.
            BorderStyle = BorderStyles.NoBorder;
        }
    }

    /// <summary>
    /// Gets or sets the border style
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override BorderStyles BorderStyle
    {
        get => BorderStyles.NoBorder;
        // Any assigned style is replaced by NoBorder, so the control never shows a border.
        set => base.BorderStyle = BorderStyles.NoBorder;
    }

    /// <inheritdoc />
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color BackColor
    {
        get => ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.BackColor; 
        // The assigned color is discarded and the skin's album-list back color is applied instead.
        set => base.BackColor = ProducerSkinManager.Instance.CurrentSkin.AlbumListAppearanceInfo.BackColor;
    }
}
