/*
 * A fixed-size delete button made of a single picture box. It shows the skin's delete SVG tinted
 * with the skin's normal or hover color and raises DeleteClick on mouse down. Entering, hovering
 * over or moving on the picture box switches to the hover color, and leaving switches back. The
 * pixel size comes from the SVG's DPI-aware width and height times the skin's scale factor.
 * Minimum and maximum size both return that size, so the control cannot be resized.
 */
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

using NorvoFen.Main.PageContent.Articles.Styles.EditStyleField;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;

/// <summary>
/// Delete-button-control.
/// </summary>
public class DeleteHoverButtonControl : UserControl
{
  private System.ComponentModel.IContainer components;
  private PictureBox pictureBox;

  #region constructor

  /// <summary>
  /// Constructor.
  /// </summary>
  public DeleteHoverButtonControl()
  {
    // InitializeComponent must run first, because the tooltip setter and checkShowImages both use
    // pictureBox.
    InitializeComponent();

    this._toolTipController = ArticleStyleFieldEditForm.CreateToolTipController();
    this.ToolTipText = "Wert löschen";

    // Outside the designer, the button starts in its normal, non-hover color.
    if (!DesignModeHelper.IsDesignMode)
      checkShowImages(false);
  }
  #endregion

  #region getImage
  private readonly MyToolTipController _toolTipController;
  /// <summary>
  /// A static cache shared by every instance. It is computed from the first instance's DPI and the
  /// skin active at that time, and nothing in this class ever resets it.
  /// </summary>
  private static Size? _size;

  private Size getSize()
  {
    if (!_size.HasValue)
    {
      var skinManager = ProducerSkinManager.Instance;
      var externalResources = skinManager.CurrentSkin.ExternalResources;
      var padding4Resource = externalResources.Padding4ResourcesHolder;
      var image = (DevExpress.Utils.Svg.SvgImage)padding4Resource.DeleteImage;

      // The DPI-aware width and height are each multiplied by the scale factor and then truncated
      // to int. For example, 24.0 × 1.25 gives 30.
      _size = new Size(
        (int)(HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(this, image.Width, 0) * padding4Resource.DeleteImageScaleFactor),
        (int)(HighDpiFormCalculationHelper.CalculateDpiAwareSizeF(this, image.Height, 0) * padding4Resource.DeleteImageScaleFactor));
    }

    return _size.Value;
  }

  private Image getImage(Color color)
  {
    var skinManager = ProducerSkinManager.Instance;
    var externalResources = skinManager.CurrentSkin.ExternalResources;
    var padding4Resource = externalResources.Padding4ResourcesHolder;
    
    // The cache key includes all four ARGB components, so each color is rendered once and then
    // reused under the current-skin cache usage.
    return ProducerSkinManager.Instance.GetCachedSvgImage(
      $"{nameof(DeleteHoverButtonControl)}.Image.{color.A}-{color.R}-{color.G}-{color.B}",
      () => SvgHelper.RenderSvgToImage(
        padding4Resource.DeleteImage,
        new SvgHelperRenderInformation
        {
          Colorize = color,
          Size = getSize()
        }),
      InternalCacheUsage.CurrentSkin);
  }
  #endregion

  /// <summary>
  /// The default minimum and maximum sizes both return getSize, so the control keeps one fixed
  /// size.
  /// </summary>
  protected override Size DefaultMinimumSize
  {
    get
    {
      return getSize();
    }
  }

  protected override Size DefaultMaximumSize
  {
    get
    {
      return getSize();
    }
  }

  /// <inheritdoc />
  public override Size MinimumSize
  {
    get
    {
      return getSize();
    }
    // The value passed in is ignored and the computed size is applied again.
    set
    {
      // ignore, is readonly
      base.MinimumSize = getSize();
    }
  }

  /// <summary>
  /// We use a picture-box.
  /// </summary>
  public string ToolTipText
  {
    get
    {
      return _toolTipController.GetToolTip(pictureBox);
    }
    set
    {
      _toolTipController.SetToolTip(pictureBox, value);
    }
  }

  /// <inheritdoc />
  public override Size MaximumSize
  {
    get
    {
      return getSize();
    }
    set
    {
      // ignore, is readonly
      base.MaximumSize = getSize();
    }
  }

  #region event DeleteClick
  /// <summary>
  /// Event when the clear-button was clicked.
  /// </summary>
  public event EventHandler DeleteClick;
  private void notifyClick()
  {
    this.DeleteClick?.Invoke(this, EventArgs.Empty);
  }
  #endregion

  #region mouse handling
  /// <summary>
  /// The click fires on mouse down rather than on release.
  /// </summary>
  private void pictureBox_MouseDown(object sender, MouseEventArgs e)
  {
    if (!DesignModeHelper.IsDesignMode)
    {
      notifyClick();
    }
  }

  private void pictureBox_MouseEnter(object sender, EventArgs e)
  {
    if (!DesignModeHelper.IsDesignMode)
    {
      checkShowImages(true);
    }
  }

  private void pictureBox_MouseHover(object sender, EventArgs e)
  {
    if (!DesignModeHelper.IsDesignMode)
    {
      checkShowImages(true);
    }
  }

  private void pictureBox_MouseLeave(object sender, EventArgs e)
  {
    if (!DesignModeHelper.IsDesignMode)
    {
      checkShowImages(false);
    }
  }

  /// <summary>
  /// Mouse move and hover also set the hover image, so the highlight comes back even if no enter
  /// event arrived.
  /// </summary>
  private void pictureBox_MouseMove(object sender, MouseEventArgs e)
  {
    if (!DesignModeHelper.IsDesignMode)
    {
      checkShowImages(true);
    }
  }

  private void checkShowImages(
    bool mouseOver)
  {
    var skinManager = ProducerSkinManager.Instance;
    var skin = skinManager.CurrentSkin;
    var padding4AppearanceInfo = skin.Padding4AppearanceInfos;
    pictureBox.Image = getImage(mouseOver ? padding4AppearanceInfo.DeleteColorHover : padding4AppearanceInfo.DeleteColorNormal);
  }
  #endregion

  #region Dispose
  protected override void Dispose(bool disposing)
  {
    if (disposing && (components != null)) { components.Dispose(); }
    base.Dispose(disposing);
  }
  #endregion

  #region InitializeComponent
  private void InitializeComponent()
  {
    this.pictureBox = new PictureBox();
    ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
    this.SuspendLayout();
    // 
    // pictureBox
    // 
    this.pictureBox.BackColor = Color.Transparent;
    this.pictureBox.Location = new Point(0, 0);
    this.pictureBox.Name = "pictureBox";
    this.pictureBox.Size = new Size(16, 16);
    this.pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
    this.pictureBox.TabIndex = 11;
    this.pictureBox.TabStop = false;
    this.pictureBox.MouseDown += pictureBox_MouseDown;
    this.pictureBox.MouseEnter += pictureBox_MouseEnter;
    this.pictureBox.MouseLeave += pictureBox_MouseLeave;
    this.pictureBox.MouseHover += pictureBox_MouseHover;
    this.pictureBox.MouseMove += pictureBox_MouseMove;
    // 
    // DeleteHoverButtonControl
    // 
    this.AutoScaleMode = AutoScaleMode.Font;
    this.BackColor = Color.Transparent;
    this.Controls.Add(this.pictureBox);
    this.Cursor = Cursors.Hand;
    this.Name = "DeleteHoverButtonControl";
    this.Size = new Size(16, 16);
    ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
    this.ResumeLayout(false);
    this.PerformLayout();
  }
  #endregion
}
