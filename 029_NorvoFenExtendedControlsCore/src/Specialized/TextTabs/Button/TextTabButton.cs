/*
 * A check button that stands for one tab in a text tab strip. It is built from the element whose
 * text it shows and from the owning strip, whose Dimensions supply its height, width rule, font
 * and colors. Outside design mode the constructor sizes it at once by measuring the element text
 * in the owner's font. CreateViewInfo then swaps in TextTabButtonViewInfo, so painting follows the
 * strip's skin element. Focus and glyph skinning are pinned off, so a tab never takes focus.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Text;
using DevExpress.XtraEditors.ViewInfo;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;

namespace NorvoFen.ExtendedControls.Core.Specialized.TextTabs.Button;

[System.ComponentModel.DesignerAttribute(typeof(MyButtonCustomerDesigner))]
public class TextTabButton : DevExpress.XtraEditors.CheckButton
{
    #region Private Properties

    /// <summary>
    ///    Gets the associated element.
    /// </summary>
    private TextTabElement AssociatedElement { get; }

    internal TextTabsBaseControl Owner { get; }

    #endregion

    #region Public Constructor, Destructor, Initialization
    /// <summary>
    /// Both arguments are stored as given; with a null owner calcButtonWidth does nothing and the
    /// button keeps its default size.
    /// </summary>
    public TextTabButton(TextTabElement associatedElement, TextTabsBaseControl owner)
    {
        AssociatedElement = associatedElement;
        Owner = owner;

        if (!DesignModeHelper.IsDesignMode)
        {
            calcButtonWidth();
        }
    }

    /// <summary>
    ///    Calculates the width of the button.
    /// </summary>
    private void calcButtonWidth()
    {
        if (Owner != null)
        {
            var dimensions = Owner.Dimensions;
            Appearance.TextOptions.VAlignment = VertAlignment.Center;
            Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            Appearance.Options.UseTextOptions = true;

            // The strip later assigns its own ButtonHeight in its object initializer, which it
            // derives from the same SelectedHeight.
            Height = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, dimensions.SelectedHeight, 0);
            Padding = new Padding(0);
            Margin = new Padding(0);
            // Doubling each ampersand stops it from being read as a mnemonic prefix, so "Save &
            // Close" shows its ampersand; a null element gives empty text.
            Text = AssociatedElement?.Text.Replace("&", "&&") ?? string.Empty;
                   
            Width = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, 10, 0);
            // Measures the raw element text, not the escaped Text; null or empty text measures as
            // Size.Empty, so the width becomes padding alone.
            var sz = calcSize(AssociatedElement?.Text);

            // A positive scaled SelectedWidth fixes every tab's width; otherwise text width plus
            // padding on both sides is used, e.g. text 48 wide with SelectedPaddingX 8 at 100%
            // gives 48 + 8 * 2 = 64.
            int widthToUse = HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, dimensions.SelectedWidth, 0) > 0
                                 ? HighDpiFormCalculationHelper.CalculateDpiAwareSize(this, dimensions.SelectedWidth, 0)
                                 : sz.Width +
                                   HighDpiFormCalculationHelper.CalculateDpiAwareSize(
                                       this,
                                       dimensions.SelectedPaddingX,
                                       0) *
                                   2;

            Width = widthToUse;
        }
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        if (Owner != null)
        {
            var dimensions = Owner.Dimensions;

            Appearance.Font = dimensions.Font;
        }

        // These are set again at handle creation, and the overrides below force false whatever
        // value is assigned.
        AllowGlyphSkinning = DefaultBoolean.False;
        AllowFocus = false;
        TabStop = false;
    }

    /// <summary>
    ///    calculates the size of the text.
    /// </summary>
    /// <param name="text">
    ///    The text.
    /// </param>
    /// <returns>size of the text.</returns>
    private Size calcSize(string text)
    {
        // Returns before creating a Graphics, so a missing owner or text costs no device context.
        if (string.IsNullOrEmpty(text) ||
            Owner == null)
        {
            return Size.Empty;
        }

        // The Graphics comes from this control so the measurement matches its device, and it is
        // disposed right after measuring.
        using (var g = CreateGraphics())
        {
            var result = TextUtils.GetStringSize(g, text, Owner.Dimensions.Font);
            return HighDpiTools.CheckAdjustForDpiError(result, g, Owner);
        }
    }

    #endregion


    #region Event Handling Overrides
    protected override DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo CreateViewInfo()
    {
        // In design mode the stock view info is used; at runtime the custom one brings the strip's
        // skin element and painter.
        if (DesignModeHelper.IsDesignMode)
        {
            return base.CreateViewInfo();
        }
        return new TextTabButtonViewInfo(this);
    }

    #endregion


    #region Hidding Base Properties

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override bool AllowFocus
    {
        // Reads always give false, and the setter passes false to the base whatever value it
        // receives.
        get => false;
        set => base.AllowFocus = false;
    }


    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new DefaultBoolean AllowGlyphSkinning
    {
        // This is declared new, not override, so the pinning holds only when the property is
        // reached through a TextTabButton reference.
        get => DefaultBoolean.False;
        
        set => base.AllowGlyphSkinning = DefaultBoolean.False;
    }

    #endregion
}
