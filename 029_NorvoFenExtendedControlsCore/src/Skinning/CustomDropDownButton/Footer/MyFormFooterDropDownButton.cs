/*
 * Builds a footer-styled drop-down button. Outside design mode the control creates
 * MyFormFooterDropDownButtonViewInfo, which hands painting to
 * MyFormFooterDropDownButtonSkinEditorPainter. That painter draws with the "ButtonZetaFooter" skin
 * element and its own arrow glyph. The painters take the text colour from the owner control's
 * view-info state, not from the per-button state in the paint arguments. The control and its
 * painter share the owner's WantCenterDropDownArrow and ShowFocusRectangle values, which
 * OnCreateControl sets when the control is created. Text is stored as assigned and is upper-cased
 * only when read.
 */
using System.ComponentModel;
using DevExpress.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.FooterCheck;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Footer;

[Designer(typeof(MyButtonCustomerDesigner))]
public class MyFormFooterDropDownButton : DropDownButton
{
    /// <summary>
    /// Shares the margin constant with MySimpleButton, so changing it there changes this button
    /// too.
    /// </summary>
    protected override Padding DefaultMargin
    {
        get { return MySimpleButton.ButtonDefaultMargin; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool WantCenterDropDownArrow { get; set; }

    /// <summary>
    /// Runs after base creation and overwrites focus rectangle, tab stop, font, glyph skinning and
    /// arrow centring, so values set for these in the designer or before creation do not survive;
    /// change them after the control exists.
    /// </summary>
    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        ShowFocusRectangle = DefaultBoolean.True;
        TabStop = false;
        Appearance.Font = ProducerSkinManager.Instance.Common.DialogButtonFont;
        AllowGlyphSkinning = DefaultBoolean.False;
        WantCenterDropDownArrow = true;
    }

    /// <summary>
    /// In design mode the stock view info is returned, so the designer draws a standard button; at
    /// run time the custom view info routes painting to the footer painter.
    /// </summary>
    protected override DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo CreateViewInfo()
    {
        if (DesignModeHelper.IsDesignMode) { return base.CreateViewInfo(); }
        return new MyFormFooterDropDownButtonViewInfo(this);
    }

    /// <summary>
    /// The setter keeps the assigned casing in base.Text and only the getter converts, so switching
    /// UpperCase off shows the original text again.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override string Text
    {
        get
        {
            if (UpperCase == false) { return base.Text; }
            return MySimpleButton.MakeUpperIntelligent(base.Text);
        }
        set
        {
            base.Text = value;
        }
    }

    /// <summary>
    /// Defaults to true and is hidden from the property grid and from serialization, so it can only
    /// be changed from code.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UpperCase { get; set; } = true;
}

/// <summary>
/// Wraps another editor button painter, takes its text colour from the owner's view-info state and
/// draws no focus rectangle.
/// </summary>
public class MyFormFooterDropDownButtonPainter : DropDownButtonPainter
{
    private DevExpress.XtraEditors.DropDownButton _owner;

    public MyFormFooterDropDownButtonPainter(EditorButtonPainter getPainter, DevExpress.XtraEditors.DropDownButton owner) : base(getPainter) { _owner = owner; }
    protected override Color GetForeColor(EditorButtonObjectInfoArgs e) { return MyFormFooterCheckButtonSkinEditorButtonPainter.DoGetForeColor(_owner.GetViewInfo().State); }
    protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect) { }
}

/// <summary>
/// The painter that MyFormFooterDropDownButtonViewInfo creates; it replaces the skin element, text
/// colour, focus rectangle, and the arrow glyph size and position of the stock skin editor button
/// painter.
/// </summary>
public class MyFormFooterDropDownButtonSkinEditorPainter : SkinEditorButtonPainter
{
    private MyFormFooterDropDownButton _owner;

    public MyFormFooterDropDownButtonSkinEditorPainter(DevExpress.Skins.ISkinProvider provider, MyFormFooterDropDownButton owner) : base(provider) { _owner = owner; }

    protected override Color GetForeColor(EditorButtonObjectInfoArgs e) { return MyFormFooterCheckButtonSkinEditorButtonPainter.DoGetForeColor(_owner.GetViewInfo().State); }

    protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
        if (_owner?.ShowFocusRectangle == DefaultBoolean.True) { return; }

        ObjectState state = _owner.GetViewInfo().State;

        // Uses the hover focus colour when the owner's state has the Hot flag and the normal
        // colour otherwise; drawing happens inside a SafeForcedXPaintDpiChange scope created from
        // the paint cache.
        Color color = state.HasFlag(ObjectState.Hot) ? ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.DialogButtonFocusRectangleHoverColor : ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.DialogButtonFocusRectangleNormalColor;

        using (SafeForcedXPaintDpiChange.Create(e.Cache))
        {
            e.Paint.DrawFocusRectangle(e.Graphics, rect, color, Color.Empty);
        }
    }

    protected override SkinElement GetSkinElement(EditorButtonObjectInfoArgs e, DevExpress.XtraEditors.Controls.ButtonPredefines kind)
    {
        // Outside design mode the element comes from the default look-and-feel's common skin, not
        // from the Provider passed to the constructor; in design mode the base element is used.
        if (DesignModeHelper.IsDesignMode) { return base.GetSkinElement(e, kind); }
        return CommonSkins.GetSkin(UserLookAndFeel.Default.ActiveLookAndFeel)["ButtonZetaFooter"];
    }

    protected override Size CalcDropDownArrowSize(EditorButtonObjectInfoArgs e)
    {
        // Reads DrawDropDownArrow from the argument object by reflection, by name. When it is
        // false the base size applies; otherwise the size comes from the footer glyph.
        bool drawDropDownArrow = ReflectionHelpers.GetProperty<bool>(e, "DrawDropDownArrow");
        if (drawDropDownArrow == false) { return base.CalcDropDownArrowSize(e); }
        return MyCalcDropDownArrowSizeCore(e);
    }

    /// <summary>
    /// Looks up "ButtonZetaFooter" plus the library's drop-down button suffix in the Provider's
    /// common skin, and returns null when the skin has no such element.
    /// </summary>
    private SkinGlyph MyGetDropDownArrowGlyph()
    {
        // ReSharper disable once UseNullPropagation
        var skinElement = CommonSkins.GetSkin(Provider)["ButtonZetaFooter" + CommonSkins.SkinDropDownButton2];
        if (skinElement == null) { return null; }

        return skinElement.Glyph;
    }

    private Size MyCalcDropDownArrowSizeCore(EditorButtonObjectInfoArgs ee)
    {
        var skinGlyph = MyGetDropDownArrowGlyph();
        // The image index comes from the button state, so each state's frame supplies its own
        // size; with no glyph the arrow takes no space.
        if (skinGlyph != null) { return skinGlyph.GetImageBounds(CalcDropDownArrowGlyphIndex(ee.State)).Size; }
        return Size.Empty;
    }

    protected override void DrawDropDownArrow(EditorButtonObjectInfoArgs ee, Rectangle dropDownArrowRect)
    {
        var skinGlyph = MyGetDropDownArrowGlyph();
        if (skinGlyph == null) { return; }

        // The arrow is tinted with the same state-based colour as the text.
        var attributes = DevExpress.Utils.Drawing.ImageColorizer.GetColoredAttributes(GetForeColor(ee));
        var image = skinGlyph.GetImages().Images[CalcDropDownArrowGlyphIndex(ee.State)];

        if (_owner.WantCenterDropDownArrow)
        {
            Size size = CalcDropDownArrowSize(ee);
            Rectangle rect = GetObjectClientRectangle(ee);

            // Offsets come from the incoming arrow rectangle's width and height, and the drawn
            // size comes from the glyph. For example, with a client rectangle at X 0 and 100 wide
            // and an arrow rectangle 8 wide, X = 0 + (100 - 8) / 2 = 46; integer division drops
            // any half pixel.
            dropDownArrowRect = new Rectangle(rect.X + (rect.Width - dropDownArrowRect.Width) / 2, rect.Y + (rect.Height - dropDownArrowRect.Height) / 2, size.Width, size.Height);
        }

        ee.Graphics.DrawImage(image, dropDownArrowRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
    }
}

/// <summary>
/// Always supplies the footer skin editor painter. The cast through object throws
/// InvalidCastException unless the owner is a MyFormFooterDropDownButton, and the instance built by
/// that control's CreateViewInfo always is one.
/// </summary>
public class MyFormFooterDropDownButtonViewInfo : DevExpress.XtraEditors.ViewInfo.DropDownButtonViewInfo
{
    public MyFormFooterDropDownButtonViewInfo(DevExpress.XtraEditors.DropDownButton owner) : base(owner) { }
    protected override EditorButtonPainter GetButtonPainter() { return new MyFormFooterDropDownButtonSkinEditorPainter(OwnerControl.LookAndFeel, (MyFormFooterDropDownButton)(object)OwnerControl); }
}

/// <summary>
/// Skin drop-down painter with footer text colours taken from the owner's view-info state and no
/// focus rectangle.
/// </summary>
public class MyFormFooterSkinDropDownButtonPainter : SkinDropDownButtonPainter
{
    private MyFormFooterDropDownButton _owner;

    public MyFormFooterSkinDropDownButtonPainter(DevExpress.Skins.ISkinProvider lookAndFeel, MyFormFooterDropDownButton ownerControl) : base(lookAndFeel) { _owner = ownerControl; }
    protected override Color GetForeColor(EditorButtonObjectInfoArgs e) { return MyFormFooterCheckButtonSkinEditorButtonPainter.DoGetForeColor(_owner.GetViewInfo().State); }
    protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect) { }
}
