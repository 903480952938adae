/*
 * Provides the standard dialog drop-down button. At run time the control creates
 * MyDropDownButtonViewInfo, which picks a painter from the arrow style, the active look-and-feel
 * and the button style. Every painter here reads its colours from ProducerSkinManager's current
 * skin at paint time, so a skin switch shows on the next paint without touching the control. The
 * focus rectangle colour follows the Hot state in two painters and is fixed in the skin painter.
 * Text keeps its assigned casing and is upper-cased on read while UpperCase is true.
 */
using System.ComponentModel;
using DevExpress.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Normal;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDropDownButton.Normal;

[Designer(typeof(MyButtonCustomerDesigner))]
public class MyDropDownButton : DropDownButton
{
    protected override Padding DefaultMargin
    {
        get { return MySimpleButton.ButtonDefaultMargin; }
    }

    /// <summary>
    /// Overwrites focus rectangle, font and glyph skinning once the control is created; unlike the
    /// footer button it leaves TabStop alone.
    /// </summary>
    protected override void OnCreateControl()
    {
        base.OnCreateControl();

        ShowFocusRectangle = DefaultBoolean.True;

        Appearance.Font = ProducerSkinManager.Instance.Common.DialogButtonFont;

        AllowGlyphSkinning = DefaultBoolean.False;
    }

    protected override DevExpress.XtraEditors.ViewInfo.BaseStyleControlViewInfo CreateViewInfo()
    {
        if (DesignModeHelper.IsDesignMode) { return base.CreateViewInfo(); }
        return new MyDropDownButtonViewInfo(this);
    }

    /// <summary>
    /// Only the getter upper-cases, so base.Text keeps the original casing.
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

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool UpperCase { get; set; } = true;
}

/// <summary>
/// Decorator around another button painter that adds a focus rectangle coloured by state.
/// </summary>
public class MyDropDownButtonPainter : DropDownButtonPainter
{
    private readonly DevExpress.XtraEditors.DropDownButton _owner;

    public MyDropDownButtonPainter(EditorButtonPainter getPainter, DevExpress.XtraEditors.DropDownButton owner) : base(getPainter) { _owner = owner; }

    protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
        // Falls back to the state in the paint arguments when there is no owner; a Hot state
        // selects the hover colour, any other state the normal one.
        ObjectState state = _owner?.GetViewInfo().State ?? e.State;

        MyButtonAppearanceInfos appearances = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos;

        Color color = state.HasFlag(ObjectState.Hot) ? appearances.DialogButtonFocusRectangleHoverColor : appearances.DialogButtonFocusRectangleNormalColor;

        using (SafeForcedXPaintDpiChange.Create(e.Cache))
        {
            e.Paint.DrawFocusRectangle(e.Graphics, rect, color, Color.Empty);
        }
    }
}

public class MyDropDownButtonSkinEditorPainter : SkinEditorButtonPainter
{
    private MyDropDownButton _owner;

    public MyDropDownButtonSkinEditorPainter(DevExpress.Skins.ISkinProvider provider, MyDropDownButton owner) : base(provider) { _owner = owner; }

    /// <summary>
    /// Text and arrow colour are fixed to the skin's dialog button text colour, whatever the state.
    /// </summary>
    protected override Color GetForeColor(EditorButtonObjectInfoArgs e)
    {
        return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.DialogButtonTextColor;
    }

    protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
        if (_owner?.ShowFocusRectangle == DefaultBoolean.True) { return; }
        ObjectState state = _owner?.GetViewInfo().State ?? e.State;

        MyButtonAppearanceInfos appearances = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos;

        Color color = state.HasFlag(ObjectState.Hot) ? appearances.DialogButtonFocusRectangleHoverColor : appearances.DialogButtonFocusRectangleNormalColor;

        using (SafeForcedXPaintDpiChange.Create(e.Cache))
        {
            e.Paint.DrawFocusRectangle(e.Graphics, rect, color, Color.Empty);
        }
    }

    protected override void DrawDropDownArrow(EditorButtonObjectInfoArgs ee, Rectangle dropDownArrowRect)
    {
        // Draws the base glyph for the current state into the given rectangle without centring,
        // tinted with the fixed text colour; when the skin has no glyph nothing is drawn.
        var skinGlyph = GetDropDownArrowGlyph();
        if (skinGlyph == null) { return; }

        var attributes = DevExpress.Utils.Drawing.ImageColorizer.GetColoredAttributes(GetForeColor(ee));
        var image = skinGlyph.GetImages().Images[CalcDropDownArrowGlyphIndex(ee.State)];

        ee.Graphics.DrawImage(image, dropDownArrowRect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
    }
}

public class MyDropDownButtonViewInfo : DevExpress.XtraEditors.ViewInfo.DropDownButtonViewInfo
{
    public MyDropDownButtonViewInfo(DevExpress.XtraEditors.DropDownButton owner) : base(owner) { }

    /// <summary>
    /// The order of the checks decides the painter. SplitButton always gets the skin editor
    /// painter, even without skinning. With skin style and the default button style, Show gets the
    /// skin painter alone and any other arrow style gets it wrapped for focus drawing. Every
    /// remaining case wraps the stock painter for the button style. For example, a skinned button
    /// with DropDownArrowStyle.Hide lands in the wrapped skin painter.
    /// </summary>
    protected override EditorButtonPainter GetButtonPainter()
    {
        if (OwnerControl.DropDownArrowStyle == DropDownArrowStyle.SplitButton)
        {
            return new MyDropDownButtonSkinEditorPainter(OwnerControl.LookAndFeel, (MyDropDownButton)(object)OwnerControl);
        }

        if (OwnerControl.LookAndFeel.ActiveStyle == ActiveLookAndFeelStyle.Skin && OwnerControl.ButtonStyle == DevExpress.XtraEditors.Controls.BorderStyles.Default)
        {
            if (OwnerControl.DropDownArrowStyle == DropDownArrowStyle.Show)
            {
                return new MySkinDropDownButtonPainter(OwnerControl.LookAndFeel, (MyDropDownButton)(object)OwnerControl);
            }

            return new MyDropDownButtonPainter(new MySkinDropDownButtonPainter(OwnerControl.LookAndFeel, (MyDropDownButton)(object)OwnerControl), OwnerControl);
        }

        return new MyDropDownButtonPainter(DevExpress.XtraEditors.Controls.EditorButtonHelper.GetPainter(OwnerControl.ButtonStyle, OwnerControl.LookAndFeel), OwnerControl);
    }
}

public class MySkinDropDownButtonPainter : SkinDropDownButtonPainter
{
    private readonly MyDropDownButton _owner;

    public MySkinDropDownButtonPainter(DevExpress.Skins.ISkinProvider lookAndFeel, MyDropDownButton ownerControl) : base(lookAndFeel) { _owner = ownerControl; }

    protected override Color GetForeColor(EditorButtonObjectInfoArgs e)
    {
        return ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.DialogButtonTextColor;
    }

    /// <summary>
    /// Uses one fixed focus colour from the skin, whatever the state.
    /// </summary>
    protected override void DrawFocusRect(EditorButtonObjectInfoArgs e, Rectangle rect)
    {
        Color color = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.ButtonAppearanceInfos.ButtonFocusRectangleColor;

        using (SafeForcedXPaintDpiChange.Create(e.Cache))
        {
            e.Paint.DrawFocusRectangle(e.Graphics, rect, color, Color.Empty);
        }
    }
}
