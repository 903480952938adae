/*
 * Lays out wrapping rows of page template buttons, one per element, and keeps checked the button
 * that matches SelectedIndex. Initialize stores the elements, builds the buttons from the current
 * skin dimensions and selects the starting index; a DPI change rebuilds them while keeping the
 * selection. A button becoming checked flows back through SetSelectedIndex, which updates the
 * other buttons and raises SelectedIndexChanged, and a double click raises ItemDoubleClick. The
 * element array and the button order in Controls share one index, and the selection logic relies
 * on that.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using DevExpress.Utils.Svg;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Specialized.PageTemplateSelection.Button;

namespace NorvoFen.ExtendedControls.Core.Specialized.PageTemplateSelection
{
  [Designer(typeof(MySingleLineInputCustomerDesigner))]
  public class PageTemplateSelectionControl : Panel
  {
    /// <summary>
    /// Read from the current skin on every access, so a skin switch shows up the next time buttons
    /// are built or the back color is read.
    /// </summary>
    public MyPageTemplatesDimensions Dimensions
    {
      get
      {
        return SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.PageTemplatesDimensions;
      }
    }

    /// <summary>
    /// Stored in each button's Tag so that a checked change can be mapped back to its element
    /// index.
    /// </summary>
    private class ButtonTagInfo
    {
      public int Index
      {
        get; init;
      }
    }

    private PageTemplateElement[] _elements;

    /// <summary>
    /// Stays -1 until Initialize or SelectedIndex stores a value.
    /// </summary>
    private int _selectedIndex = -1;

    public PageTemplateSelectionControl()
    {
      if (!DesignModeHelper.IsDesignMode)
      {
        // Styles are applied only at run time; in design mode the panel keeps its defaults and
        // draws the dashed outline in OnPaint.
        this.BackColor = Dimensions.BackColor;
        DoubleBuffered = true;

        // Enable optimized double-buffering rendering.
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        // Enable resize redraw.
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.UserPaint, true);
        // Ignore window erase message (WM_ERASEBKGND), so less flickering
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);

        // Apply style settings.
        UpdateStyles();
      }
    }

    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
      base.OnDpiChangedAfterParent(e);
      HighDpiLogger.LogOnDpiChangedAfterParent(this, e);
      // Scaled paddings, gaps and button sizes all change with DPI, so every button is built
      // again.
      this.recreateAll();
      this.Refresh();
    }

    private void recreateAll()
    {
      this.repositionControl();
    }

    protected override Padding DefaultMargin => new Padding(0, 0, 0, 0);

    /// <summary>
    /// Always the skin's back color; any assigned value is replaced by it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public override Color BackColor
    {
      get
      {
        return Dimensions.BackColor;
      }

      set
      {
        base.BackColor = Dimensions.BackColor;
      }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      base.OnPaint(e);
      // Design mode only: draws a dashed outline 1 pixel inside the padded client area to show the
      // bounds.
      if (DesignModeHelper.IsDesignMode)
      {
        using(var b = new HatchBrush(HatchStyle.DashedVertical, SystemColors.ControlDark))
        using(var p = new Pen(b))
        {
          var usableArea = new Rectangle(
            ClientRectangle.Left + Padding.Left,
            ClientRectangle.Top + Padding.Top,
            ClientRectangle.Width - Padding.Horizontal,
            ClientRectangle.Height - Padding.Vertical);
          usableArea.Inflate(-1, -1);
          e.Graphics.DrawRectangle(p, usableArea);
        }
      }
    }

    /// <summary>
    /// The default index 0 selects the first element; with no elements the index is still stored,
    /// GetSelectedElement returns null, and SelectedIndexChanged is still raised.
    /// </summary>
    public void Initialize(PageTemplateElement[] elements, int initialIndex = 0)
    {
      this._elements = elements;
      this.recreateControls();
      this.SelectedIndex = initialIndex;
    }

    private void repositionControl()
    {
      // recreateControls leaves _selectedIndex alone but creates new unchecked buttons, so the
      // saved index is applied again to check the right one, which raises SelectedIndexChanged
      // again.
      int currentIndex = this._selectedIndex;
      this.recreateControls();
      this.SelectedIndex = currentIndex;
    }

    private void recreateControls()
    {
      // Old buttons are removed before new ones are added, because oneButtonSize relies on
      // Controls[0] being the first new button.
      this.Controls.Clear();

      // The layout origin is the scaled global padding, and every new line starts again at xStart.
      int xStart = this.scale(Dimensions.GlobalPaddingX);
      int yStart = this.scale(Dimensions.GlobalPaddingY);
      int xPos = xStart;
      int yPos = yStart;

      int tabIndex = 0;
      int relativeIndex = 0;
      bool lastItemSeparation = false;
      if(_elements != null)
      {
        foreach(var el in this._elements)
        {

          // TabIndex counts from 1, while relativeIndex, which is stored in the tag, counts from
          // 0.
          tabIndex++;

          // test if we want a separator
          if(relativeIndex > 0 && !lastItemSeparation)
          {
            // do not put a separator at start of line
            xPos += this.scale(this.Dimensions.ItemDistanceX);
          }
          // Cleared here so that only the element right after a wrap skips the gap.
          lastItemSeparation = false;

          // check if we have to make a line break
          if(xPos > this.ClientSize.Width || xPos + this.oneButtonSize.Width > this.ClientSize.Width)
          {
            xPos = xStart;
            yPos += this.scale(this.Dimensions.ItemDistanceY) + this.oneButtonSize.Height;
            lastItemSeparation = true;
          }


          var b = this.addButton(tabIndex, relativeIndex, xPos, yPos, el);
          // Advances past the new button; the check below wraps as soon as another button of the
          // first one's size would not fit. Example at 100 % with width 300, GlobalPaddingX 10,
          // ItemDistanceX 5 and buttons 80 wide: buttons go at 10, 95 and 180. After the third,
          // xPos is 260 and 260 + 80 > 300, so the next button starts at 10, one line lower by
          // ItemDistanceY plus the first button's height, with no gap.
          xPos += b.Width;

          // check if we finish the line with this element
          if(xPos > this.ClientSize.Width
            || xPos + this.oneButtonSize.Width > this.ClientSize.Width)
          {
            xPos = xStart;
            yPos += this.scale(this.Dimensions.ItemDistanceY) + this.oneButtonSize.Height;
            lastItemSeparation = true;
          }
          relativeIndex++;
        }
      }
    }

    /// <summary>
    /// The buttons also use this for their widths; the value is converted to float before it goes
    /// to the DPI helper.
    /// </summary>
    internal int scale(int value)
    {
      return HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, (float)value);
    }

    private Point scale(Point value)
    {
      return new Point(
        HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, (float)value.X),
        HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, (float)value.Y));
    }


    /// <summary>
    /// Size.Empty before the first button is added, so the first wrap checks only test xPos itself.
    /// </summary>
    private Size oneButtonSize
    {
      get
      {
        if(this.Controls.Count > 0)
        {
          return this.Controls[0].Size;
        }
        else
        {
          return Size.Empty;
        }
      }
    }

    private Control addButton(int tabIndex, int index, int xPos, int yPos, PageTemplateElement element)
    {
      // The button sizes itself from the element text in its constructor, before it is added here.
      var ctrl = new PageTemplateButton(element, this);
      this.Controls.Add(ctrl);

      ctrl.Left = xPos;
      ctrl.Top = yPos;
      // Replaces the height the button set from the unscaled SelectedHeight with the scaled value.
      ctrl.Height = this.scale(this.Dimensions.SelectedHeight);
      ctrl.Anchor = AnchorStyles.Left;
      ctrl.Tag = new ButtonTagInfo
      {
        Index = index
      };

      // All buttons share group 1 and may not all be unchecked, so the DevExpress check buttons
      // act as one exclusive group, like radio buttons.
      ctrl.GroupIndex = 1;
      ctrl.AllowAllUnchecked = false;
      ctrl.TabIndex = tabIndex;
      ctrl.TabStop = false;
      ctrl.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
      ctrl.InternalCaptionOffset = this.scale(this.Dimensions.InternalCaptionOffset);
      ctrl.InternalImageOffset = this.scale(this.Dimensions.InternalImageOffset);
      // The element's SVG bytes are cast to a DevExpress SvgImage.
      ctrl.ImageOptions.SvgImage = (SvgImage)element.SvgImage;
      ctrl.CheckedChanged += this.button_CheckedChanged;
      ctrl.DoubleClick += this.button_DoubleClick;
      return ctrl;
    }

    private void button_DoubleClick(object sender, EventArgs e)
    {
      OnItemDoubleClick(EventArgs.Empty);
    }

    private void button_CheckedChanged(object sender, EventArgs e)
    {
      var ctrl = (PageTemplateButton)sender;
      // The index falls back to 0 when the tag is missing; unchecking events return early, so only
      // the newly checked button drives the selection.
      int index = ((ButtonTagInfo)ctrl?.Tag)?.Index ?? 0;

      if(ctrl == null || !ctrl.Checked)
      {
        return;
      }

      // The sender is passed as ignore, so updateSelectedState does not set Checked again on the
      // button that raised this event.
      this.SetSelectedIndex(index, sender);
    }

    public event EventHandler SelectedIndexChanged;

    public event EventHandler ItemDoubleClick;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int SelectedIndex
    {
      get
      {
        return this._selectedIndex;
      }

      set
      {
        this.SetSelectedIndex(value, null);
      }
    }

    /// <summary>
    /// Stores the index without any range check, updates Checked on the buttons, and raises
    /// SelectedIndexChanged every time, even when the value is unchanged.
    /// </summary>
    protected void SetSelectedIndex(int value, object ignore)
    {
      this._selectedIndex = value;
      this.updateSelectedState(ignore);
      this.OnSelectedIndexChanged(EventArgs.Empty);
    }

    protected virtual void OnSelectedIndexChanged(EventArgs args)
    {
      this.SelectedIndexChanged?.Invoke(this, args);
    }

    protected virtual void OnItemDoubleClick(EventArgs args)
    {
      this.ItemDoubleClick?.Invoke(this, args);
    }
    private void updateSelectedState(object ignore)
    {
      int index = -1;
      // Counts only PageTemplateButton children so the running index follows element order; an
      // out-of-range _selectedIndex sets Checked false on every button.
      foreach(Control ctrl in this.Controls)
      {
        if(ctrl is PageTemplateButton button)
        {
          index += 1;
          if(ignore == null || ignore != ctrl)
          {
            // Clearing the other buttons fires their CheckedChanged, which returns early because
            // they are not checked.
            button.Checked = index == this._selectedIndex;
          }
        }
      }
    }

    public int ElementCount
    {
      get
      {
        return this._elements?.Length ?? 0;
      }
    }

    public PageTemplateElement GetSelectedElement()
    {
      return this.GetElementAt(this.SelectedIndex);
    }

    /// <summary>
    /// Matches by reference equality on object, stops at the first hit, and leaves the selection
    /// unchanged when nothing matches or before Initialize.
    /// </summary>
    public void SelectByTag(object t)
    {
      if(this._elements != null)
      {
        for(int i = 0; i < this._elements.Length; i++)
        {
          if(this._elements[i].Tag == t)
          {
            this.SelectedIndex = i;
            break;
          }
        }
      }
    }

    /// <summary>
    /// Returns null before Initialize and for any index outside the array, including the starting
    /// -1.
    /// </summary>
    public PageTemplateElement GetElementAt(int index)
    {
      if(this._elements == null || index < 0 || index >= this._elements.Length)
      {
        return null;
      }

      return this._elements[index];
    }
  }
}
