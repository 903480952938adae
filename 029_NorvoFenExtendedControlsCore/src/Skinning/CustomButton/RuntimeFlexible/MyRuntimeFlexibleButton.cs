/*
 * Flexible color-and-skin button that is configured entirely in its constructor with a skin
 * element name, text colors for the normal and hot states, and an animation switch. These
 * properties are hidden from the designer and not serialized, so their values come only from the
 * code that creates the button. The overrides hand the values back to the base class when it asks
 * for the skin element, the fore color, and whether it may animate.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils.Drawing;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButton.Flexible;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomButton.RuntimeFlexible;

[Designer(typeof(MyButtonCustomerDesigner))]
public class MyRuntimeFlexibleButton : MyFlexibleColorAndSkinButton
{
    public MyRuntimeFlexibleButton(string skinElementName, Color normalTextColor, Color hoverTextColor,
        bool allowAnimation)
    {
        SkinElementName = skinElementName;
        NormalTextColor = normalTextColor;
        HoverTextColor = hoverTextColor;
        AllowAnimation = allowAnimation;
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SkinElementName { get; set; }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color NormalTextColor { get; set; }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Color HoverTextColor { get; set; }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool AllowAnimation { get; set; }

    /// <summary>
    /// Animation needs both this flag and the base class's own condition.
    /// </summary>
    protected override bool CanAnimateCore => AllowAnimation && base.CanAnimateCore;

    protected internal override string GetSkinElementName()
    {
        // A null name falls back to the base element.
        return SkinElementName ?? base.GetSkinElementName();
    }

    protected internal override Color GetForeColor(ObjectState state)
    {
        // Any state without Hot uses the normal color, including Pressed alone and Disabled.
        if (!state.HasFlag(ObjectState.Hot))
            return NormalTextColor;
        return HoverTextColor;
    }
}
