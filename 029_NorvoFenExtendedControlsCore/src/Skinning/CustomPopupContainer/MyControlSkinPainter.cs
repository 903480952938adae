using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomPopupContainer;

/// <summary>
/// Group painter that forces the dialog background colour while drawing popup container content.
/// </summary>
internal class MyControlSkinPainter : SkinGroupObjectPainter
{
    #region ctor

    public MyControlSkinPainter(IPanelControlOwner owner, ISkinProvider provider, string groupPanelSkinElementName) :
        base(owner, provider, groupPanelSkinElementName)
    {
    }

    public MyControlSkinPainter(IPanelControlOwner owner, ISkinProvider provider) : base(owner, provider)
    {
    }

    #endregion

    #region methods

    public override void DrawObject(ObjectInfoArgs e)
    {
        GroupObjectInfoArgs args = (GroupObjectInfoArgs)e;
        // The original colour is kept so it can be restored after drawing and the shared
        // appearance stays unchanged for other users.
        Color origBgColor = args.Appearance.BackColor;

        //ref: https://supportcenter.devexpress.com/ticket/details/t831852
        MyDialogElementAppearanceInfos dailogInfo =
            ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos;
        args.Appearance.BackColor = dailogInfo.DialogBackgroundColor;
        //NOTE: we have to set Options property, because if we would
        //only set the BackColor, the original BackColor would also be set again (reset to original BackColor)
        //after we (the Skin designer) had chosen the BackColor, which makes no sense and is not what we want.
        args.Appearance.Options.UseBackColor = true;


        base.DrawObject(e);

        // Only BackColor is restored; UseBackColor stays true afterwards.
        args.Appearance.BackColor = origBgColor;
    }

    #endregion
}
