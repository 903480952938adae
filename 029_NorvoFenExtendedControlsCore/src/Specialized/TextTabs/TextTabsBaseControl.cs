using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.Specialized.TextTabs.Button;
using NorvoFen.ExtendedControls.Core.Specialized.TextTabs.Separator;

namespace NorvoFen.ExtendedControls.Core.Specialized.TextTabs;

/// <summary>
///    Represents a control which can be used as a tab control replacement.
/// </summary>
public class TextTabsBaseControl : Panel
{
    #region Private Fields

    /// <summary>
    ///    The elements.
    /// </summary>
    private TextTabElement[] _elements;

    /// <summary>
    ///    The selected index.
    /// </summary>
    private int _selectedIndex = -1;

    #endregion

    #region Constructor and Destructor

    /// <summary>
    ///    Initializes a new instance of the <see cref="TextTabsBaseControl" /> class.
    /// </summary>
    protected TextTabsBaseControl(MyTextTabsDimensions dimensions)
    {
        // Dimensions must be set before anything else, because the Height and BackColor overrides
        // read it and would throw on null.
        Dimensions = dimensions;
        // Whatever is assigned, Height always resolves to the DPI-scaled GlobalHeight; the
        // argument is ignored by the override.
        Height = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
            this,
            dimensions.GlobalHeight,
            0);

        BackColor = Dimensions.BackColor;

        ButtonHeight = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
            this,
            dimensions.SelectedHeight,
            0);

        // Custom paint styles are applied only at run time; the designer keeps default painting so
        // the hatch outline in OnPaint can show.
        if (!DesignModeHelper.IsDesignMode)
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            UpdateStyles();
        }
    }

    #endregion

    #region High DPI Handling

    /// <inheritdoc />
    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
        base.OnDpiChangedAfterParent(e);
        HighDpiLogger.LogOnDpiChangedAfterParent(this, e);

    #region Recreating all

        // recreateAll is empty, so a DPI change only repaints; buttons keep the sizes computed at
        // the old DPI.
        recreateAll();

        Refresh();

    #endregion
    }

    /// <summary>
    ///    Recreate control at a possibly different DPI.
    /// </summary>
    private void recreateAll()
    {
    }

    #endregion

    #region Public Overrides

    /// <summary>
    ///    Gets or sets a value indicating whether this control is enabled.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public new bool Enabled
    {
        get => base.Enabled;
        set
        {
            base.Enabled = value;
            // Child controls are not disabled by the base setter here, so each button and
            // separator is set explicitly.
            propagateEnabled();
        }
    }

    /// <summary>
    ///    Forwards the enabled setting to all controls.
    /// </summary>
    private void propagateEnabled()
    {
        foreach (Control control in Controls)
        {
            control.Enabled = Enabled;
        }
    }

    /// <summary>
    ///    Gets or sets the height.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new int Height
    {
        // Both accessors ignore the stored height and return the skin height scaled for the
        // current DPI, so the control cannot be resized vertically from outside.
        get => HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, Dimensions.GlobalHeight, 0);
        set => base.Height = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, Dimensions.GlobalHeight, 0);
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color BackColor
    {
        // BackColor is fixed by the skin dimensions; assigned values are discarded.
        get => Dimensions.BackColor;
        set => base.BackColor = Dimensions.BackColor;
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MyTextTabsDimensions Dimensions { get; }

    /// <summary>
    ///    Gets or sets the height of the buttons.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int ButtonHeight { get; set; }

    /// <inheritdoc />
    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        // The hatch frame is drawn only in the designer, as a placeholder where no tabs exist yet.
        if (!DesignModeHelper.IsDesignMode)
        {
            return;
        }

        using (var brush = new HatchBrush(HatchStyle.DiagonalBrick, SystemColors.ControlDark))
        using (var pen = new Pen(brush))
        {
            var rectangle = new Rectangle(
                ClientRectangle.Left + Padding.Left,
                ClientRectangle.Top + Padding.Top,
                ClientRectangle.Width - Padding.Horizontal,
                ClientRectangle.Height - Padding.Vertical)
                            {
                                Width = ClientRectangle.Width - Padding.Horizontal,
                                Height = ClientRectangle.Height - Padding.Vertical
                            };
            // Shrinks by one pixel on each side so the right and bottom edges of the pen stay
            // inside the client area.
            rectangle.Inflate(-1, -1);
            e.Graphics.DrawRectangle(pen, rectangle);
        }
    }

    #endregion

    #region Public General

    /// <summary>
    ///    Initializes the control.
    /// </summary>
    /// <param name="elements">The elements.</param>
    /// <param name="initialIndex">The initial index.</param>
    public void Initialize(TextTabElement[] elements, int initialIndex = 0)
    {
        _elements = elements;
        // Controls are rebuilt before selecting, because SelectedIndex works by walking the button
        // children.
        recreateControls();

        // An out-of-range or negative initialIndex leaves every button unchecked and raises no
        // SelectedIndexChanged.
        if (_elements != null && initialIndex >= 0 && initialIndex < _elements.Length)
        {
            SelectedIndex = initialIndex;
        }
    }

    /// <summary>
    /// Recreates the controls.
    /// </summary>
    private void recreateControls()
    {
        // Old buttons are removed without being disposed and keep their CheckedChanged
        // subscription.
        Controls.Clear();

        int xPos = HighDpiFormCalculationHelper.CalculateDpiAwareSize(
            this,
            Dimensions.GlobalPaddingX,
            0);
        int tabIndex = 0;
        int index = 0;

        if (_elements != null)
        {
            foreach (var element in _elements)
            {
                // TabIndex starts at 1 and is shared by buttons and separators, so three tabs with
                // separators get 1, 2, 3, 4, 5.
                tabIndex++;

                // Gap and separator go only between items, never before the first one.
                if (Controls.Count > 0)
                {
                    xPos += HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                        this,
                        Dimensions.ItemSeparatorDistanceX,
                        0);

                    // A separator is added only when the skin defines a separator colour;
                    // otherwise items are just spaced by ItemSeparatorDistanceX.
                    if (Dimensions.SeparatorColor != Color.Empty)
                    {
                        //add separator
                        var separator = addSeparator(tabIndex, xPos);

                        //update xPos
                        xPos += separator.Width +
                                HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                                    this,
                                    Dimensions.ItemSeparatorDistanceX,
                                    0);

                        //separator takes a tabIndex.
                        tabIndex++;
                    }
                }

                // index counts buttons only, so it matches the element index even when separators
                // sit between them.
                var button = addButton(tabIndex, index, xPos, element);

                xPos += button.Width;

                index++;
            }
        }

        // Left alignment keeps the positions computed above; the other modes re-place every child
        // from a new start point.
        if (Dimensions.GlobalAlignment != TextTabAlignment.Left)
        {
            // Perform item layout according to the alignment
            switch (Dimensions.GlobalAlignment)
            {
                case TextTabAlignment.Center:
                    centerControls();
                    break;
                case TextTabAlignment.Right:
                    rightAlignControls();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }

    /// <summary>
    /// Gets the width of the total controls.
    /// </summary>
    /// <returns></returns>
    private int getTotalControlsWidth()
    {
        return Controls.Cast<Control>().Sum(control => control.Width);
    }

    /// <summary>
    /// Gets the total controls width plus spacing.
    /// </summary>
    /// <returns></returns>
    private int getTotalControlsWidthPlusSpacing()
    {
        // Count includes separators, so every gap between any two children is counted once.
        // Example: widths 60, 1, 80 with gap 8 give 141 + 2*8 = 157.
        return getTotalControlsWidth() +
               ((Controls.Count - 1) *
                HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, Dimensions.ItemSeparatorDistanceX, 0));
    }

    /// <summary>
    /// Centers the controls.
    /// </summary>
    private void centerControls()
    {
        // Uses the current Width; if the control is resized later, the AnchorStyles.None anchor
        // keeps the group centred.
        int xPos = (Width - getTotalControlsWidthPlusSpacing()) / 2;
        repositionControls(xPos);
    }

    /// <summary>
    /// Rights the align controls.
    /// </summary>
    private void rightAlignControls()
    {
        // Right padding is kept; a row wider than the control gives a negative start and overflows
        // on the left.
        int xPos = (Width -
                    HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                        this,
                        Dimensions.GlobalPaddingX,
                        0)) - getTotalControlsWidthPlusSpacing();
        repositionControls(xPos);
    }

    /// <summary>
    /// Repositions the controls.
    /// </summary>
    /// <param name="startX">The start X.</param>
    private void repositionControls(int startX)
    {
        foreach (Control control in Controls)
        {
            control.Left = startX;
            // Spacing here is one gap per child; this matches getTotalControlsWidthPlusSpacing but
            // not the double gap around separators used for Left alignment.
            startX = control.Right +
                     HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                         this,
                         Dimensions.ItemSeparatorDistanceX,
                         0);
        }
    }

    /// <summary>
    ///    Adds the separator.
    /// </summary>
    /// <returns></returns>
    private Control addSeparator(
        int tabIndex,
        int xPos)
    {
        // Vertically centred within the scaled global height. Example: height 40, button height 30
        // give Top 5.
        var textTabSeparator = new TextTabSeparator(this)
                               {
                                   Left = xPos,
                                   Top = (HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                                              this,
                                              Dimensions.GlobalHeight,
                                              0) - ButtonHeight) / 2,
                                   Height = ButtonHeight,
                                   Anchor = getAnchor(),
                                   TabIndex = tabIndex,
                                   TabStop = false
                               };
        Controls.Add(textTabSeparator);
        return textTabSeparator;
    }

    /// <summary>
    ///    Creates and initializes the associatedControl.
    /// </summary>
    /// <param name="tabIndex">
    /// The tab index.
    /// </param>
    /// <param name="index">
    ///    The associatedControl.
    /// </param>
    /// <param name="xPos">
    ///    The controls position.
    /// </param>
    /// <param name="element">
    ///    The element.
    /// </param>
    /// <returns>
    ///    The associatedControl.
    /// </returns>
    private Control addButton(
        int tabIndex,
        int index,
        int xPos,
        TextTabElement element)
    {
        // GroupIndex groups the buttons so only one is checked; AllowAllUnchecked false stops a
        // click from unchecking the current tab.
        var button = new TextTabButton(element, this)
                     {
                         Left = xPos,
                         Top = (ClientRectangle.Height - ButtonHeight) / 2,
                         Height = ButtonHeight,
                         Anchor = getAnchor(),
                         Tag = new ButtonTagInfo
                               {
                                   Index = index
                               },
                         GroupIndex = 2,
                         AllowAllUnchecked = false,
                         TabIndex = tabIndex,
                         TabStop = false
                     };

        button.CheckedChanged += button_CheckedChanged;
        Controls.Add(button);
        return button;
    }

    /// <summary>
    ///    Raises the <see cref="E:System.Windows.Forms.Control.SizeChanged" /> event.
    /// </summary>
    /// <param name="e">An <see cref="T:System.EventArgs" /> that contains the event data.</param>
    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);

        foreach (Control control in Controls)
        {
            // Only buttons are re-centred; separators keep the Top set when they were created.
            if (control is TextTabButton button)
            {
                button.Top = (ClientRectangle.Height - ButtonHeight) / 2;
            }
        }
    }

    /// <summary>
    ///    Called when the value of <see cref="P:ToggleButton.Checked" /> changes.
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="e">The <see cref="T:System.EventArgs" /> instance containing the event data.</param>
    private void button_CheckedChanged(object sender, EventArgs e)
    {
        var button = (TextTabButton)sender;
        // Index is read before the null check; a null sender still fails at the cast to Checked
        // below.
        int index = ((ButtonTagInfo)button?.Tag)?.Index ?? -1;

        // Unchecking in the group also fires this event; only the newly checked button counts.
        if (button == null ||
            button.Checked == false)
        {
            return;
        }

        // The sender is passed as ignore so its Checked state is not set again from inside its own
        // handler.
        SetSelectedIndex(index, sender);

        // With no CheckedFont, fonts stay as they are and the selected tab is shown by colour
        // only.
        if (Dimensions.CheckedFont != null)
        {
            // Redraw is paused so all font changes, which can change text metrics, appear in one
            // repaint.
            using (new ControlRedrawPauser(this))
            {
                foreach (Control control in Controls)
                {
                    if (control is TextTabButton childButton)
                    {
                        childButton.Appearance.Font = childButton == button
                                                          ? Dimensions.CheckedFont
                                                          : Dimensions.Font;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Gets the anchor.
    /// </summary>
    /// <returns></returns>
    private AnchorStyles getAnchor()
    {
        AnchorStyles result;

        switch (Dimensions.GlobalAlignment)
        {
            case TextTabAlignment.Left:
                result = AnchorStyles.Left;
                break;
            case TextTabAlignment.Center:
                result = AnchorStyles.None;
                break;
            case TextTabAlignment.Right:
                result = AnchorStyles.Right;
                break;
            default:
                // Any alignment value outside the three known ones is rejected.
                throw new ArgumentOutOfRangeException();
        }

        return result;
    }

    /// <summary>
    ///    Gets or sets the index of the selected.
    /// </summary>
    /// <value>
    ///    The index of the selected.
    /// </value>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public int SelectedIndex
    {
        get => _selectedIndex;

        set => SetSelectedIndex(value, null);
    }

    /// <summary>
    /// Sets the index of the selected and update all.
    /// </summary>
    /// <param name="value">The value.</param>
    /// <param name="ignore">The ignore.</param>
    protected void SetSelectedIndex(
        int value,
        object ignore)
    {
        // No range check or equality check: the event fires even when the index is unchanged, and
        // -1 unchecks all buttons.
        _selectedIndex = value;

        updateSelectedState(ignore);

        OnSelectedIndexChanged(EventArgs.Empty);
    }

    /// <summary>
    /// Raises the <see cref="E:SelectedIndexChanged" /> event.
    /// </summary>
    /// <param name="args">The <see cref="EventArgs"/> instance containing the event data.</param>
    protected virtual void OnSelectedIndexChanged(EventArgs args)
    {
        SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// Updates the state of the internal control.
    /// </summary>
    /// <param name="ignore"></param>
    private void updateSelectedState(object ignore)
    {
        int index = -1;
        foreach (Control control in Controls)
        {
            if (!(control is TextTabButton button))
            {
                continue;
            }

            index++;                // No matter if suppressed, to keep correspondence between button index and element index

            if (ignore == null ||
                ignore != control)
            {
                // Setting Checked raises button_CheckedChanged again, which calls SetSelectedIndex
                // with that button as the sender to ignore.
                button.Checked = index == _selectedIndex;
            }
        }
    }

    /// <summary>
    ///    Gets the number of elements.
    /// </summary>
    /// <value>
    ///    The number of elements.
    /// </value>
    public int ElementCount => _elements?.Length ?? 0;

    /// <summary>
    /// Gets the currently selected element.
    /// </summary>
    /// <returns></returns>
    public TextTabElement GetSelectedElement()
    {
        return GetElementAt(SelectedIndex);
    }

    /// <summary>
    /// Selects the element by tag.
    /// </summary>
    /// <param name="t">The tag.</param>
    public void SelectByTag(object t)
    {
        if (_elements != null)
        {
            for (int index = 0; index < _elements.Length; index++)
            {
                var element = _elements[index];

                // Tags are compared by reference, so equal but separate boxed values or strings do
                // not match; the first match wins.
                if (element.Tag == t)
                {
                    SelectedIndex = index;
                    return;
                }
            }
        }
    }

    /// <summary>
    /// Gets the element at given index.
    /// </summary>
    /// <param name="index">The index.</param>
    /// <returns></returns>
    public TextTabElement GetElementAt(int index)
    {
        // Returns null rather than throwing for no elements or an index outside the range,
        // including -1.
        if (_elements == null ||
            index < 0 ||
            index >= _elements.Length)
        {
            return null;
        }

        return _elements[index];
    }

    /// <summary>
    ///    Occurs when the SelectedIndex property changes.
    /// </summary>
    public event EventHandler SelectedIndexChanged;

    #endregion

    #region Internal Classes

    /// <summary>
    /// Stored in each button's Tag to map it back to its element index.
    /// </summary>
    internal class ButtonTagInfo
    {
        public int Index { get; set; }
    }

    #endregion
}
