/*
 * Form top panel that sets the base Custom9X9ImagePanel's image and margins from the current skin
 * in its constructor; the bottom margin is 4 and the others are 2.
 */
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core.Specialized.Custom;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

public class FormTopPanel : Custom9X9ImagePanel
{
    public FormTopPanel()
    {
        IntelligentBackgroundImage = ProducerSkinManager.Instance.CurrentSkin.ExternalResources.SkinningResourcesHolder.X02;

        IntelligentMargins = new Padding(2, 2, 2, 4);
    }

    /// <summary>
    /// Hidden from the designer and not serialized, so the form designer writes no value for it and
    /// the constructor's image and margins apply each time a panel is built.
    /// </summary>
    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Image IntelligentBackgroundImage
    {
        get { return base.IntelligentBackgroundImage; }
        set { base.IntelligentBackgroundImage = value; }
    }

    [Browsable(false), EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Padding IntelligentMargins
    {
        get { return base.IntelligentMargins; }
        set { base.IntelligentMargins = value; }
    }
}
