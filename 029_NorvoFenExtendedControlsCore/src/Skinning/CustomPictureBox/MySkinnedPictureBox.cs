using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;

/// <summary>
/// A picture box which colors its image automatically to match the desired skin.
/// </summary>
public class MySkinnedPictureBox : PictureBox
{

    #region Constructors

  /// <summary>
    /// Creates a new instance.
    /// </summary>
    public MySkinnedPictureBox()
    {
        // The skin is read only at runtime, so the designer never touches the skin manager; in
        // design mode ImageColor stays Color.Empty.
        if (DesignModeHelper.IsDesignMode == false)
        {
            this.ImageColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.IconNormalColor;
        }
    }

    #endregion

    #region Public Methods

    protected override Padding DefaultMargin
    {
        get
        {
            return new Padding(0, 0, 0, 0);
        }
    }

    /// <summary>
    /// Defines the image color used for all images of the button.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Color ImageColor
    {
        get
        {
            return this._imageColor;
        }
        set
        {
            this._imageColor = value;
            // A new colour recolours the image that is already shown.
            this.applyColor();
        }
    }

    /// <summary>
    /// Gets or sets the image of the picture box.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Image Image
    {
        get
        {
            return base.Image;
        }
        set
        {
            base.Image = value;
            // The image is stored first so that applyColor sees it.
            this.applyColor();
        }
    }

    #endregion

    #region Protected Methods

    /// <inheritdoc />
    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        // Recolour again once the control exists, so an image or colour set before creation is
        // tinted.
        this.applyColor();
    }

    /// <summary>
    /// Colorize the image property value.
    /// </summary>
    private void applyColor()
    {
        if (DesignModeHelper.IsDesignMode == false)
        {
            // Nothing happens without an image, or when the colour fails
            // ZetaStructuresHelper.IsOrdinaryColor or is Color.Transparent.
            if (this.Image != null && ZetaStructuresHelper.IsOrdinaryColor(this.ImageColor))
            {
                if (this.ImageColor != Color.Transparent)
                {
                    // The result is written through base.Image, so the Image setter above does not
                    // run again.
                    base.Image = ImageColorizingHelper.ColorizeImage(this.Image, this.ImageColor, null);
                }
            }
        }
    }

    #endregion

    #region Private Fields

    private Color _imageColor;

    #endregion
}
