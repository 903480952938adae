/*
 * Skin-supplied layout and color settings for the page template selection control and its buttons,
 * read through the current skin each time the control asks for them. Sizes are unscaled; the
 * control and the buttons pass them through their DPI scale helpers before use. Most values are
 * init-only, while a few can still be changed after creation.
 */
using System.Drawing;

namespace NorvoFen.ExtendedControls.Core.Specialized.PageTemplateSelection
{
  public class MyPageTemplatesDimensions
  {
    public Color BackColor
    {
      get;
      init;
    }

    public Color SelectedBackColor
    {
      get;
      set;
    }

    public Color SeparatorColor
    {
      get;
      set;
    }

    public Color SelectedNormalTextColor
    {
      get;
      init;
    }

    public Color SelectedHoverTextColor
    {
      get;
      init;
    }

    public Color UnselectedNormalTextColor
    {
      get;
      init;
    }

    public Color UnselectedHoverTextColor
    {
      get;
      init;
    }

    public Font Font
    {
      get;
      init;
    }

    public int GlobalHeight
    {
      get;
      set;
    }

    public int GlobalPaddingX
    {
      get;
      init;
    }

    public int GlobalPaddingY
    {
      get;
      init;
    }

    public int SelectedHeight
    {
      get;
      init;
    }

    public int SelectedPaddingX
    {
      get;
      set;
    }

    /// <summary>
    /// A value above zero after scaling gives every button that fixed width; otherwise the width
    /// comes from the measured caption.
    /// </summary>
    public int SelectedWidth
    {
      get;
      init;
    }

    public int ItemDistanceX
    {
      get;
      init;
    }

    public int ItemDistanceY
    {
      get;
      init;
    }

    public string SkinElementName { get; init; }

    public Point InternalCaptionOffset { get; set; } = new Point(0, 0);

    public Point InternalImageOffset { get; set; }  = new Point(0, 0);
  }
}
