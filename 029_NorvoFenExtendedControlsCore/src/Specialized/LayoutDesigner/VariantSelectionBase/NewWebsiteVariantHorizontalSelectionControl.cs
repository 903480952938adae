/*
 * Draws one horizontal row of colour swatches, one per BaseVariantInfo, each framed by a skin
 * image and optionally followed by a plus icon, and lets the user pick a swatch with the mouse or
 * the Left and Right keys. The control owns the variant list and SelectedIndex. Clicks, GoLeft,
 * GoRight and AddVariants all route selection through SetActiveVariant, which raises a cancellable
 * changing event, stores the index, repaints and then raises the changed event. Hit testing
 * divides the x coordinate by swatch width plus gap, the same stride OnPaint uses to place
 * swatches. DPI-dependent sizes and images are cached lazily and dropped when the DPI changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Properties;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner;


namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.VariantSelectionBase
{

  /// <summary>
  /// A horizontal selection control for website variants.
  /// </summary>
  public class NewWebsiteVariantHorizontalSelectionControl : System.Windows.Forms.Control, IEventPausable
  {

    #region Fields

    /// <summary>
    /// Win32 WM_SETFOCUS message id, intercepted in WndProc.
    /// </summary>
    private const int WmSetfocus = 0x0007;
    /// <summary>
    /// Stays null in design mode because the constructor skips creating it, which is why every use
    /// goes through the null-conditional operator.
    /// </summary>
    private ToolTipController _toolTip;
    /// <summary>
    /// True while the pointer is over the plus icon; OnPaint uses it to pick the hover image, and
    /// OnMouseMove uses it so the icon's hint is shown only when the pointer enters.
    /// </summary>
    private bool _hoverAdd;
    /// <summary>
    /// Display order equals index order: the swatch at position i is drawn at x = i * (swatch width
    /// + gap).
    /// </summary>
    private readonly List<BaseVariantInfo> _variants = new List<BaseVariantInfo>();
    /// <summary>
    /// Index whose hint is currently shown, or -1; it keeps ShowHint from being called again while
    /// the pointer stays over the same swatch.
    /// </summary>
    private int _hoverIndex = -1;
    /// <summary>
    /// Holds the rectangle from the last getPlusRect call; getPlusRect recomputes it on every call.
    /// </summary>
    private RectangleF? _plusRect;

    // Locations 
    private const int StartOffsetX = 0;
    /// <summary>
    /// Both start offsets are zero, so hitTest works directly in client coordinates.
    /// </summary>
    private const int StartOffsetY = 0;

    #region High Dpi Support

    /// <summary>
    /// Lazily filled DPI-scaled layout sizes; recreateAll sets it to null so the next read rescales
    /// for the new DPI.
    /// </summary>
    private LayoutDesignerDimensionInfosScaled? _dimensionInfosScaled;

    private LayoutDesignerDimensionInfosScaled dimensionInfosScaled =>
      _dimensionInfosScaled ?? (_dimensionInfosScaled = LayoutDesignerDimensions.ScaleForDpi(this));

    /// <summary>
    /// Lazily filled DPI-scaled images, reset together with the dimension cache.
    /// </summary>
    private ImageInfosScaled? _imageInfosScaled;

    #endregion

    #endregion

    #region Constructor

    /// <summary>
    /// In design mode, styles, tooltip and tooltip text are skipped, so only ShowAddIcon is set.
    /// </summary>
    public NewWebsiteVariantHorizontalSelectionControl()
    {
      if (!DesignModeHelper.IsDesignMode)
      {
        // Style flags

        DoubleBuffered = true;
        // ResizeRedraw repaints on every resize, because the plus icon's vertical position depends
        // on Height.
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        // Standard double-click is off, so a quick second click arrives as another click and can
        // select or open a hint again.
        SetStyle(ControlStyles.StandardDoubleClick, false);
        SetStyle(ControlStyles.StandardClick, true);

        // Applies the style flags set above to the existing window handle.
        UpdateStyles();

        // Some basic settings

        Enabled = true;
        Visible = true;
        TabStop = true;

        _toolTip = new ToolTipController();
        // This text is shown as the hint when the pointer enters the plus icon.
        AddIconToolTipText = Resources.SR_New;
      }

      ShowAddIcon = true;
    }

    #endregion

    #region Overrides

    /// <summary>
    /// After a DPI change, the cached sizes and images no longer match, so they are dropped and the
    /// control repaints at once.
    /// </summary>
    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
      base.OnDpiChangedAfterParent(e);
      HighDpiHelper.HighDpiLogger.LogOnDpiChangedAfterParent(this, e);

      recreateAll();
      this.Refresh();
    }

    #endregion

    #region Helper

    /// <summary>
    /// Drops both scaled caches so their properties rebuild them on next access, and replaces the
    /// tooltip controller with a new instance.
    /// </summary>
    private void recreateAll()
    {
      // Various caches

      _dimensionInfosScaled = null;
      _imageInfosScaled = null;

      // Re-create ToolTipController

      _toolTip?.Dispose();
      _toolTip = null;
      _toolTip = new ToolTipController();
    }

    #endregion

    #region IEventPausable Members

    /// <summary>
    /// Read by every event raise in this control; while true, no event fires, but SetActiveVariant
    /// still changes the selection.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool EventsPaused { get; set; }

    #endregion

    #region Public Members

    /// <summary>
    /// Gets the numeric index of the selected variant
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int SelectedIndex { get; private set; } = -1;

    /// <summary>
    /// Toggles whether the control can take focus and be tabbed to; OnKeyDown and WndProc also
    /// check it before handling keys or focus.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool AllowKeyboard
    {
      get => _isKeyboardActive;
      set
      {
        _isKeyboardActive = value;

        if (value)
        {
          SetStyle(ControlStyles.Selectable, true);
          TabStop = true;
          UpdateStyles();
        }
        else
        {
          SetStyle(ControlStyles.Selectable, false);
          TabStop = false;
          UpdateStyles();
        }
      }
    }

    /// <summary>
    /// Backing field for AllowKeyboard; it starts false even though the constructor sets TabStop to
    /// true.
    /// </summary>
    private bool _isKeyboardActive;

    /// <summary>
    /// Controls both drawing and hit testing of the plus icon; the constructor sets it to true.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool ShowAddIcon { get; set; }

    protected string AddIconToolTipText { get; set; }

    /// <summary>
    /// Gets a value indicating whether the <see cref="GetSelectedVariant"/> will return a selected <see cref="BaseVariantInfo"/>
    /// </summary>
    public bool HasSelectedVariant => DesignModeHelper.IsDesignMode ? false : SelectedIndex >= 0;

    /// <summary>
    /// Gets the number of variants in this control
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int VariantCount => _variants.Count;

    #endregion

    #region Protected Members

    /// <summary>
    /// Frame images scaled for the current DPI; the normal frame's size defines one swatch's width
    /// and height.
    /// </summary>
    private ImageInfosScaled imageInfosScaled => _imageInfosScaled ?? (_imageInfosScaled = ImageInfos.ScaleForDpi(this));

    /// <summary>
    /// The control is exactly one swatch tall.
    /// </summary>
    private int coreHeight => oneVariantCoreHeight;
    private int oneVariantCoreHeight => imageInfosScaled.VariantImageNormal.Height;
    private int oneVariantCoreWidth => imageInfosScaled.VariantImageNormal.Width;

    /// <summary>
    /// The height is pinned to the swatch height and the width minimum is 100; any assigned value
    /// is replaced by this size.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Size MinimumSize
    {
      get => new Size(100, coreHeight);
      set => base.MinimumSize = new Size(100, coreHeight);
    }

    /// <summary>
    /// The width maximum is 16384, and the height is again pinned to the swatch height whatever
    /// value is assigned.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Size MaximumSize
    {
      get => new Size(16384, coreHeight);
      set => base.MaximumSize = new Size(16384, coreHeight);
    }

    #endregion

    #region Events

    /// <summary>
    /// Occurs when a new variant is selected
    /// </summary>
    public event EventHandler<SelectedVariantChangedEventArgs>? SelectedVariantChanged;

    /// <summary>
    /// Occurs before a new variant is going to be selected
    /// </summary>
    public event EventHandler<SelectedVariantChangingEventArgs>? SelectedVariantChanging;

    /// <summary>
    /// Occurs when users special click a variant
    /// </summary>
    public event EventHandler<VariantSpecialClickEventArgs>? VariantSpecialClick;

    /// <summary>
    /// Occurs when user right-clicks a variant
    /// </summary>
    public event EventHandler<VariantRightClickEventArgs>? RightClick;

    /// <summary>
    /// Occurs when user clicks on the add icon.
    /// </summary>
    public event EventHandler? AddIconClicked;

    #endregion

    #region Methods

    /// <summary>
    /// Returns the <see cref="BaseVariantInfo"/> currently selected in this control
    /// </summary>
    public BaseVariantInfo? GetSelectedVariant()
    {
      // Also guards against a SelectedIndex left past the end of the list, which can happen when
      // AddVariants shrinks the list and a changing handler cancels the reset to 0.
      if (SelectedIndex >= 0 && SelectedIndex <= _variants.Count - 1)
        return _variants[SelectedIndex];

      return null;
    }

    /// <summary>
    /// Tests the current cursor position rather than an event location, so it works from places
    /// such as checkUnhover that have no mouse arguments.
    /// </summary>
    private bool isMouseOverAdd()
    {
      Point clientPoint = PointToClient(MousePosition);
      return getPlusRect()
       .IntersectsWith(new RectangleF(clientPoint.X, clientPoint.Y, 1, 1));
    }

    /// <summary>
    /// X is count*(width+gap) - gap + plus distance, matching OnPaint. Example: width 40, gap 8,
    /// plus distance 12, three variants gives 144 - 8 + 12 = 148.
    /// </summary>
    private RectangleF getPlusRect()
    {
      using Image img = getPlusImageNormal();
      _plusRect = new RectangleF(
       (oneVariantCoreWidth + dimensionInfosScaled.VariantDistanceX) * _variants.Count - (
        dimensionInfosScaled.VariantDistanceX + -dimensionInfosScaled.VariantDistancePlusX),
       (int)((Height - img.Width) / 2.0),
       (int)img.Width, (int)img.Height);

      return _plusRect.Value;
    }

    #endregion

    #region Overrides

    /// <summary>
    /// When keyboard use is on, a focus message calls Select and returns without passing the
    /// message to the base handler.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
      if (m.Msg == WmSetfocus)
        if (AllowKeyboard)
        {
          Select();
          m.Result = IntPtr.Zero;
          return;
        }

      base.WndProc(ref m);
    }

    /// <summary>
    /// Clears the plus-hover state once the pointer has left the icon, and hides the hint only if
    /// no swatch hint is active, so a swatch's hint is not dismissed.
    /// </summary>
    private void checkUnhover()
    {
      if (_hoverAdd)
        if (!isMouseOverAdd())
        {
          _hoverAdd = false;

          if (_hoverIndex < 0)
            _toolTip?.HideHint();

          Refresh();
        }
    }

    /// <summary>
    /// Resets the swatch hover before checkUnhover, so checkUnhover also hides the tooltip; the
    /// hint is then hidden again unconditionally.
    /// </summary>
    protected override void OnMouseLeave(EventArgs e)
    {
      base.OnMouseLeave(e);
      _hoverIndex = -1;
      checkUnhover();
      _toolTip?.HideHint();
      Refresh();
    }

    /// <summary>
    /// The plus icon is tested first and wins over swatches. Otherwise the swatch under the pointer
    /// decides the cursor and hint, and the control repaints so hover frames follow the pointer.
    /// </summary>
    protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
    {
      base.OnMouseMove(e);

      if (ShowAddIcon)
      {
        RectangleF rect = getPlusRect();

        if (rect.IntersectsWith(
             new RectangleF(e.Location.X, e.Location.Y, 1, 1)))
        {
          // Shows the hint only on entry, so repeated moves over the icon do not re-show it.
          if (!_hoverAdd)
            if (AddIconToolTipText != null && AddIconToolTipText.Length > 0)
              _toolTip?.ShowHint(
                AddIconToolTipText, calcToolTipLocation(e.Location));

          Cursor = System.Windows.Forms.Cursors.Hand;
          _hoverAdd = true;
          // Clearing the swatch hover means that moving back onto a swatch shows that swatch's
          // hint again.
          _hoverIndex = -1;
          Refresh();
          return;
        }
      }

      checkUnhover();
      float unitwidth = oneVariantCoreWidth + dimensionInfosScaled.VariantDistanceX;
      // The stride is truncated to an integer before dividing. Example: width 40, gap 8 gives a
      // stride of 48, and X = 100 falls on index 2.
      int index = e.Location.X / (int)unitwidth;

      if (index < 0 || index >= _variants.Count)
      {
        // Out of bounds
        Cursor = System.Windows.Forms.Cursors.Default;
      }
      else if (index == SelectedIndex)
      {
        // The selected one...

        Cursor = System.Windows.Forms.Cursors.Default;

        // The selected swatch keeps the default cursor because clicking it does nothing, but its
        // text is still shown as a hint.
        if (_hoverIndex != index)
          if (_variants[index].Text != null && _variants[index].Text.Length > 0)
          {
            _hoverIndex = index;

            _toolTip?.ShowHint(
              _variants[index].Text, calcToolTipLocation(e.Location));
          }
      }
      else
      {
        // Remainder inside one stride. The hand cursor appears only while rem < width - gap; with
        // width 40 and gap 8, that means rem below 32.
        float newrem = e.Location.X % unitwidth;
        Cursor = newrem >= oneVariantCoreWidth - dimensionInfosScaled.VariantDistanceX
          ? System.Windows.Forms.Cursors.Default
          : System.Windows.Forms.Cursors.Hand;

        if (Cursor == System.Windows.Forms.Cursors.Hand && _variants[index].Text != null &&
            _variants[index].Text.Length > 0)
        {
          if (_hoverIndex != index)
          {
            _hoverIndex = index;

            _toolTip?.ShowHint(
              _variants[index].Text, calcToolTipLocation(e.Location));
          }
        }
        else
        {
          // Over a gap, or over a swatch without text, any shown hint is hidden and the hover
          // index is reset.
          _hoverIndex = -1;
          _toolTip?.HideHint();
        }
      }

      Refresh();
    }

    /// <summary>
    /// ShowHint expects screen coordinates, so the client point is converted.
    /// </summary>
    private Point calcToolTipLocation(Point location)
    {
      return PointToScreen(location);
    }

    /// <summary>
    /// A left click on the plus icon raises AddIconClicked only. Ctrl+click raises
    /// VariantSpecialClick. A plain click on an unselected swatch selects it. A right click selects
    /// the swatch and then raises RightClick.
    /// </summary>
    protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
    {
      base.OnMouseClick(e);

      if (e.Button == MouseButtons.Left)
      {
        if (ShowAddIcon)
        {
          RectangleF rect = getPlusRect();

          if (rect.IntersectsWith(
               new RectangleF(e.Location.X, e.Location.Y, 1, 1)))
          {
            EventHandler? copy = AddIconClicked;

            if (copy != null && !EventsPaused)
              copy(this, EventArgs.Empty);

            return;
          }
        }

        // Clicking takes focus only when keyboard use is enabled, so arrow keys then work.
        if (AllowKeyboard)
          Select();
        float unitWidth = oneVariantCoreWidth + dimensionInfosScaled.VariantDistanceX;
        int index = e.Location.X / (int)unitWidth;

        if (index >= 0 && index < _variants.Count)
        {
          float rem = e.Location.X % unitWidth;

          // A remainder of at least the swatch width means the click landed in the gap after a
          // swatch, and it is ignored. Example: stride 48, X = 90 gives index 1 and rem 42, which
          // is in the gap.
          if (rem < oneVariantCoreWidth)
          {
            // The modifier state must be exactly Ctrl; Ctrl+Shift or Ctrl+Alt falls through to
            // normal selection.
            if (ModifierKeys == Keys.Control)
            {
              EventHandler<VariantSpecialClickEventArgs>? copy = VariantSpecialClick;

              if (copy != null && !EventsPaused)
                copy(this,
                  new VariantSpecialClickEventArgs
                  {
                    Index = index,
                    BaseVariant = index < _variants.Count
                      ? _variants[index]
                      : null
                  });

              return;
            }

            // Clicking the swatch that is already selected does nothing.
            if (index != SelectedIndex)
            {
              SetActiveVariant(index);
              return;
            }
          }
        }
      }
      else if (e.Button == MouseButtons.Right)
      {
        EventHandler<VariantRightClickEventArgs>? copy = RightClick;

        // With no RightClick handler, or with events paused, a right click neither selects nor
        // raises anything.
        if (copy != null && !EventsPaused)
        {
          float unitWidth = oneVariantCoreWidth + dimensionInfosScaled.VariantDistanceX;
          int index = e.Location.X / (int)unitWidth;

          if (index >= 0 && index < _variants.Count)
          {
            float rem = e.Location.X % unitWidth;

            if (rem < oneVariantCoreWidth)
            {
              // Set for the duration of the selection change and handler call, so changing and
              // changed handlers can tell the change came from a right click. The finally block
              // resets it even if a handler throws.
              InsideRightClick = true;

              try
              {
                // If a changing handler cancels here, RightClick still fires with the clicked
                // index while SelectedIndex keeps its old value.
                if (index != SelectedIndex)
                  SetActiveVariant(index);

                copy(this, new VariantRightClickEventArgs
                {
                  SelectedIndex = index,
                  SelectedBaseVariant =
                    index < _variants.Count ? _variants[index] : null
                });
              }
              finally
              {
                InsideRightClick = false;
              }
            }
          }
        }
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool InsideRightClick { get; private set; }

    /// <summary>
    /// Marks Left and Right as input keys so they reach OnKeyDown instead of moving focus to
    /// another control.
    /// </summary>
    protected override void OnPreviewKeyDown(
     System.Windows.Forms.PreviewKeyDownEventArgs e)
    {
      bool inputKey;

      switch (e.KeyCode)
      {
        case Keys.Left:
        case Keys.Right:
          inputKey = true;
          break;

        default:
          inputKey = false;
          break;
      }

      if (inputKey)
        e.IsInputKey = true;

      base.OnPreviewKeyDown(e);
    }

    /// <summary>
    /// Wraps around. Example: with three variants, from index 0 it goes to 2; from -1 it goes to
    /// -2, which wraps to 2. With an empty list the index is -1 and SetActiveVariant ignores it.
    /// </summary>
    public void GoLeft()
    {
      int index = SelectedIndex - 1;

      if (index < 0)
        index = _variants.Count - 1;

      SetActiveVariant(index);
    }

    /// <summary>
    /// Wraps past the end to 0; from -1 it goes to 0.
    /// </summary>
    public void GoRight()
    {
      int index = SelectedIndex + 1;

      if (index >= _variants.Count)
        index = 0;

      SetActiveVariant(index);
    }

    protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
    {
      base.OnKeyDown(e);

      // Arrow keys are handled only with keyboard use enabled and at least two variants, since
      // with one variant there is nothing to move to.
      if (AllowKeyboard)
        if (_variants.Count > 1)
        {
          if (e.KeyCode == Keys.Left)
          {
            GoLeft();
            e.Handled = true;
            return;
          }

          if (e.KeyCode == Keys.Right)
          {
            GoRight();
            e.Handled = true;
            return;
          }
        }
    }

    /// <summary>
    /// Adds a collection of <see cref="BaseVariantInfo"/> to this control
    /// </summary>
    /// <param name="baseVariant">The collection of <see cref="BaseVariantInfo"/> to add</param>
    public void AddVariants(params BaseVariantInfo[]? baseVariant)
    {
      // Replaces the whole list rather than appending; null or empty input leaves the control
      // empty.
      _variants.Clear();

      if (baseVariant != null && baseVariant.Length > 0)
        _variants.AddRange(baseVariant);

      // SetActiveVariant ignores -1, so the empty case has to clear SelectedIndex directly.
      if (_variants.Count == 0)
        SelectedIndex = -1;

      // When the list is not empty, SelectedIndex still holds its old value at this point. The
      // changing event therefore reports that old index, and PreviousSelectedBaseVariant is looked
      // up in the new list when the index is still in range.
      SetActiveVariant(_variants.Count > 0 ? 0 : -1);
    }

    /// <summary>
    /// Searches for a <see cref="BaseVariantInfo"/> that matches the conditions defined by the specified predicate, 
    /// and returns the zero-based index of the first occurrence within the control
    /// </summary>
    /// <param name="match">The <see cref="Predicate{T}"/> to test for a match</param>
    /// <returns>
    /// A value greater or equal than zero if a match was found, or -1 otherwise
    /// </returns>
    public int FindVariant(Predicate<BaseVariantInfo> match)
    {
      // Delegates to List<T>.FindIndex, so the result is the position used by SetActiveVariant and
      // drawing.
      return _variants.FindIndex(match);
    }

    /// <summary>
    /// Selects the specified variant in the control
    /// </summary>
    /// <param name="index">The index of the variant</param>
    public void SetActiveVariant(int index)
    {
      // Out-of-range indexes are ignored silently, with no change and no events. An index equal to
      // the current one still raises both events.
      if (index >= 0 && index < _variants.Count)
      {
        // Do event
        EventHandler<SelectedVariantChangingEventArgs>? copy = SelectedVariantChanging;

        if (copy != null && !EventsPaused)
        {
          SelectedVariantChangingEventArgs e = new SelectedVariantChangingEventArgs();

          e.NewSelectedIndex = index;
          e.PreviousSelectedIndex = SelectedIndex;
          e.NewSelectedBaseVariant = index < _variants.Count ? _variants[index] : null;

          e.PreviousSelectedBaseVariant = SelectedIndex >= 0 && SelectedIndex < _variants.Count
            ? _variants[SelectedIndex]
            : null;

          copy(this, e);

          // A handler that sets Cancel stops the change before SelectedIndex is touched, so no
          // repaint and no changed event follow.
          if (e.Cancel)
            return;
        }

        // The index is stored before repainting so the new selection frame is drawn, and both
        // happen before handlers of the changed event run.
        SelectedIndex = index;
        Refresh();

        EventHandler<SelectedVariantChangedEventArgs>? copy2 = SelectedVariantChanged;

        if (copy2 != null && !EventsPaused)
          copy2(this,
            new SelectedVariantChangedEventArgs
            {
              SelectedIndex = index,
              SelectedBaseVariant =
                index < _variants.Count ? _variants[index] : null
            });
      }
    }

    #endregion

    #region OnPaint

    /// <summary>
    /// Fills the whole client area with the skin colour first, because the swatches and icon do not
    /// cover the gaps or the space to their right.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e)
    {
      base.OnPaintBackground(e);
      e.Graphics.Clear(MyBackgroundColor);
    }

    /// <summary>
    /// Gets the background color for this control in case the image does not fill the whole area
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    protected virtual Color MyBackgroundColor => ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos
     .VariantsAreaBackgroundColor;

    /// <summary>
    /// Reads the live cursor position at paint time, so hover frames reflect where the pointer is
    /// now, not the last mouse event.
    /// </summary>
    private bool isHoverOverIndex(int forIndex)
    {
      Point clientPoint = PointToClient(MousePosition);
      int hoverIndex = hitTest(clientPoint);

      return hoverIndex == forIndex;
    }

    /// <summary>
    /// Each swatch is its colour rectangle, inset by a padding that depends on selected or hover
    /// state, with the frame image drawn on top. The x position advances by width plus gap per
    /// swatch.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);

      if (!DesignModeHelper.IsDesignMode)
        if (_variants.Count > 0)
        {
          // Copied into a local so the lazy property is read once per paint rather than once per
          // swatch.
          ImageInfosScaled imageInfosScaled1 = imageInfosScaled;
          float centerx = ClientRectangle.Left;
          float centery = ClientRectangle.Top;

          for (int i = 0; i < _variants.Count; i++)
          {
            BaseVariantInfo element = _variants[i];

            using (SolidBrush brush = new SolidBrush(makeColor(element.Color)))
            {
              bool isSelected = i == SelectedIndex;
              bool hover = isHoverOverIndex(i);
              Image template = isSelected
                ? imageInfosScaled1.VariantImageSelected
                : hover
                  ? imageInfosScaled1.VariantImageHover
                  : imageInfosScaled1.VariantImageNormal;
              float padding = isSelected || hover
                ? dimensionInfosScaled.VariantColorPaddingSelected
                : dimensionInfosScaled.VariantColorPaddingNormal;

              // The test uses the variant's own colour, not the brush colour. Transparent or Empty
              // (alpha 0) therefore gets the checkerboard, which the white brush from makeColor
              // then covers.
              if (element.Color.A < 255)
              {
                // Color is not fully opaque, we have to draw a transparent background

                using (TextureBrush tb = new TextureBrush(imageInfosScaled1.CheckerboardSkinned))
                {
                  // Shifts the texture origin by the padding so the checkerboard pattern starts at
                  // the inset corner of the colour rectangle.
                  tb.TranslateTransform(padding, padding);
                  e.Graphics.FillRectangle(tb, centerx + padding, centery + padding,
                    oneVariantCoreWidth - 2 * padding,
                    oneVariantCoreHeight - 2 * padding);
                }
              }

              // Draw color
              e.Graphics.FillRectangle(brush,
                centerx + padding, centery + padding,
                oneVariantCoreWidth - 2 * padding,
                oneVariantCoreHeight - 2 * padding);

              // Draw the frame
              e.Graphics.DrawImage(template, new Rectangle((int)centerx, (int)centery, template.Width, template.Height),
                0, 0,
                oneVariantCoreWidth, oneVariantCoreHeight, GraphicsUnit.Pixel);

              // Continue
              centerx += oneVariantCoreWidth;
              // After the loop, centerx sits one gap past the last swatch; the plus-icon step
              // below relies on this.
              centerx += dimensionInfosScaled.VariantDistanceX;
            }
          }

          // Removes the trailing gap and adds the plus distance, the same arithmetic getPlusRect
          // uses for hit testing.
          if (ShowAddIcon)
          {
            // Undo the last

            centerx -= dimensionInfosScaled.VariantDistanceX;
            centerx += dimensionInfosScaled.VariantDistancePlusX;

            // Chooses the hover or normal rendering from the state OnMouseMove maintains.
            Image img = _hoverAdd ? getPlusImageHover() : getPlusImageNormal();

            // Calc vertical placement
            centery += ((Height - img.Height) / 2.0f);

            // Drawn unscaled because the image is already rendered at the DPI scale factor.
            e.Graphics.DrawImageUnscaled(img, (int)centerx, (int)centery);
          }
        }

      // In design mode, no variants are drawn; a dashed frame shows the control's bounds instead.
      if (DesignModeHelper.IsDesignMode)
        using (HatchBrush hb = new HatchBrush(HatchStyle.DashedVertical, SystemColors.ControlDark))
        {
          using (Pen p = new Pen(hb))
          {
            Rectangle rect = ClientRectangle;
            // Shrinking by one pixel keeps the right and bottom edges of DrawRectangle inside the
            // client area.
            rect.Inflate(-1, -1);
            e.Graphics.DrawRectangle(p, rect);
          }
        }
    }

    /// <summary>
    /// Fetches the plus icon from the skin manager's cache under its own key; the factory renders
    /// the skin's SVG in the normal colour at this control's DPI scale.
    /// </summary>
    private Image getPlusImageNormal()
    {
      return ProducerSkinManager.Instance.GetCachedSvgImage(
       "Variants.PlusImageNormal", () =>
       {
         SvgHelperRenderInformation info = new SvgHelperRenderInformation
         {
           Colorize = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.AddVariantSvgImageColorNormal,
           ScaleFactor = HighDpiHelper.HighDpiFormCalculationHelper.DpiScaleFactor(this)
         };

         return SvgHelper.RenderSvgToImage((SvgImage)SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin
          .ExternalResources.LayoutDesignerResourcesHolder.AddVariantSvgImage, info);
       }, InternalCacheUsage.Bypass);
    }

    /// <summary>
    /// Same as getPlusImageNormal but with the hover colour and a separate cache key, so the two
    /// renderings do not overwrite each other.
    /// </summary>
    private Image getPlusImageHover()
    {
      return ProducerSkinManager.Instance.GetCachedSvgImage(
       "Variants.PlusImageHover", () =>
       {
         SvgHelperRenderInformation info = new SvgHelperRenderInformation
         {
           Colorize = ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.AddVariantSvgImageColorHover,
           ScaleFactor = HighDpiHelper.HighDpiFormCalculationHelper.DpiScaleFactor(this)
         };

         return SvgHelper.RenderSvgToImage((SvgImage)SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin
          .ExternalResources.LayoutDesignerResourcesHolder.AddVariantSvgImage, info);
       }, InternalCacheUsage.Bypass);
    }

    /// <summary>
    /// Maps Transparent and Empty to White so the swatch is painted opaque; any other colour is
    /// used as given.
    /// </summary>
    private static Color makeColor(Color color)
    {
      if (color == Color.Transparent || color == Color.Empty)
        return Color.White;

      return color;
    }

    /// <summary>
    /// Returns the index of the swatch under a client point, or -1 for gaps, points past the last
    /// swatch, the plus icon or points outside the client height.
    /// </summary>
    private int hitTest(Point location)
    {
      location.X += StartOffsetX;
      location.Y += StartOffsetY;

      float unitwidth = oneVariantCoreWidth + dimensionInfosScaled.VariantDistanceX;
      int index = location.X / (int)unitwidth;
      int top = ClientRectangle.Top;

      if (index >= 0 && index < _variants.Count)
      {
        float rem = location.X % unitwidth;

        // Item itself

        if (rem < oneVariantCoreWidth)
          if (location.Y >= top)
            if (location.Y <= top + ClientRectangle.Height)
              return index;
      }

      return -1;
    }

    #endregion

  }

  #region EventArgs classes

  /// <summary>
  /// Raised by SetActiveVariant before the change; setting Cancel leaves the selection unchanged.
  /// Setters are internal, so only this assembly fills the values.
  /// </summary>
  public sealed class SelectedVariantChangingEventArgs : System.ComponentModel.CancelEventArgs
  {
    /// <summary>
    /// Gets the index of the <see cref="BaseVariantInfo"/> which is going to be un-selected.
    /// </summary>
    public int PreviousSelectedIndex { get; internal set; }

    /// <summary>
    /// Gets the index of the <see cref="BaseVariantInfo"/> which is going to be selected.
    /// <para>To cancel the event, set Cancel to true.</para>
    /// </summary>
    public int NewSelectedIndex { get; internal set; }

    /// <summary>
    /// Gets the <see cref="BaseVariantInfo"/> for the index of the <see cref="PreviousSelectedIndex"/> which is going to be un-selected.
    /// </summary>
    public BaseVariantInfo? PreviousSelectedBaseVariant { get; internal set; }

    /// <summary>
    /// Gets the <see cref="BaseVariantInfo"/> for the index of the <see cref="NewSelectedIndex"/> which is going to be selected.
    /// </summary>
    public BaseVariantInfo? NewSelectedBaseVariant { get; internal set; }
  }

  /// <summary>
  /// Raised after SelectedIndex has been updated and the control has repainted.
  /// </summary>
  public sealed class SelectedVariantChangedEventArgs : System.EventArgs
  {
    /// <summary>
    /// Gets the index of the <see cref="BaseVariantInfo"/> which has been selected.
    /// </summary>
    public int SelectedIndex { get; internal set; }

    /// <summary>
    /// Gets the <see cref="BaseVariantInfo"/> for the index of the <see cref="SelectedIndex"/> which has been selected.
    /// </summary>
    public BaseVariantInfo? SelectedBaseVariant { get; internal set; }
  }

  /// <summary>
  /// Raised on a left click with exactly Ctrl held, over a swatch's drawn area; selection is not
  /// changed.
  /// </summary>
  public sealed class VariantSpecialClickEventArgs : System.EventArgs
  {
    /// <summary>
    /// Gets the index of the variant which has been special-clicked
    /// </summary>
    public int Index { get; internal set; }

    /// <summary>
    /// Gets the <see cref="BaseVariantInfo"/> for the index of the <see cref="Index"/> which has been special-clicked.
    /// </summary>
    public BaseVariantInfo? BaseVariant { get; internal set; }
  }

  /// <summary>
  /// Raised after the right-clicked swatch has been offered for selection, while InsideRightClick
  /// is true; SelectedIndex here is the clicked index even if the selection change was cancelled.
  /// </summary>
  public sealed class VariantRightClickEventArgs : System.EventArgs
  {
    /// <summary>
    /// Gets the index of the variant which has been right-clicked
    /// </summary>
    public int SelectedIndex { get; internal set; }

    /// <summary>
    /// Gets the <see cref="BaseVariantInfo"/> for the index of the <see cref="SelectedIndex"/> which has been right-clicked.
    /// </summary>
    public BaseVariantInfo? SelectedBaseVariant { get; internal set; }
  }

  #endregion
}
