/*
 * DevExpress split container parts for the main form. The view info builds a
 * MyMainFormSplitContainerSplitter and makes the splitter one DPI-scaled pixel wide. Outside
 * design mode, the group panel's painter uses a different skin element for Panel1 than for any
 * other panel. The empty-border painter draws a named skin element from the common skin over its
 * bounds. MySimpleSplitContainerControl takes its font and back color from the current skin when
 * created and reports itself unfocused while painting.
 */
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using MoreLinq;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

#nullable disable

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomSplitContainer;

#region Inject HighDPI-capable SplitContainerViewInfo class
// This allows to control the distance between the splitter and the
// components it separates.

#region Class MyMainFormSplitContainerViewInfo
public class MyMainFormSplitContainerViewInfo : SplitContainerViewInfo
{
    public MyMainFormSplitContainerViewInfo(SplitContainerControl container)
        : base(container) { }

    protected override SplitContainerSplitter CreateSplitter() =>
        new MyMainFormSplitContainerSplitter(Container);

    protected override int GetSplitterSize()
    {
        // Graphics are acquired before the DPI calculation and released in finally, so the calls
        // stay paired even if the calculation throws.
        GInfo.AddGraphics(graphics: null);
        try
        {
            // The splitter size is one logical pixel scaled to the container's DPI.
            return HighDpiFormCalculationHelper.CalculateDpiAwareSize(Container, size: 1f);
        }
        finally
        {
            GInfo.ReleaseGraphics();
        }
    }
}
#endregion

#region Class MyMainFormSplitGroupPanel : SplitGroupPanel
public class MyMainFormSplitGroupPanel : SplitGroupPanel
{
    public MyMainFormSplitGroupPanel(SplitContainerControl owner)
        : base(owner) { }

    protected override ObjectPainter CreatePainter()
    {
        if (DesignModeHelper.IsDesignMode)
        {
            return base.CreatePainter();
        }
        // Panel1, or a panel whose Owner is null, uses skin element "ZetaMainWindowGroupPanel1";
        // every other panel uses "ZetaMainWindowGroupPanel2".
        return new MainFormSplitContainerGroupPanelPainter(
            owner: this,
            provider: LookAndFeel.ActiveLookAndFeel,
            groupPanelSkinElementName:
            object.ReferenceEquals(Owner, null) || object.ReferenceEquals(Owner.Panel1, this)
            ? "ZetaMainWindowGroupPanel1"
            : "ZetaMainWindowGroupPanel2"
        );
    }
}
#endregion

#endregion

#region Class MyMainFormSplitSkinGroupEmptyBorderPainter
public class MyMainFormSplitSkinGroupEmptyBorderPainter : SkinGroupEmptyBorderPainter
{
    /// <summary>
    /// This element name is looked up in the common skin on each DrawObject call.
    /// </summary>
    private string _skinElementName;

    public MyMainFormSplitSkinGroupEmptyBorderPainter(DevExpress.Skins.ISkinProvider provider,
                                                      string skinElementName)
        : base(provider)
    {
        _skinElementName = skinElementName;
    }

    public override void DrawObject(ObjectInfoArgs e)
    {
        if (DesignModeHelper.IsDesignMode)
        {
            base.DrawObject(e);
            return;
        }

        // The hard cast throws InvalidCastException for any args that are not StyleObjectInfoArgs.
        StyleObjectInfoArgs args = (StyleObjectInfoArgs)e;
        // The base painter's "provider" field is read through GetField to get the common skin. The
        // named element is then drawn over e.Bounds with the args' appearance as its back
        // appearance.
        DevExpress.Skins.Skin skin = DevExpress.Skins.CommonSkins.GetSkin(
                                        this.GetField<DevExpress.Skins.ISkinProvider>("provider"));
        DevExpress.Skins.SkinElementInfo info = new DevExpress.Skins.SkinElementInfo(skin[_skinElementName], e.Bounds)
        {
            BackAppearance = args.Appearance
        };
        ObjectPainter.DrawObject(e.Cache, DevExpress.Skins.SkinElementPainter.Default, info);
    }
}
#endregion

#region Class MyMainFormSplitSkinGroupObjectPainter : MainFormSplitContainerGroupPanelPainter
public class MyMainFormSplitSkinGroupObjectPainter : MainFormSplitContainerGroupPanelPainter
{
    public MyMainFormSplitSkinGroupObjectPainter(IPanelControlOwner owner,
                                                 DevExpress.Skins.ISkinProvider provider,
                                                 string groupPanelSkinElementName)
        : base(owner, provider, groupPanelSkinElementName) { }
}
#endregion

#region Class MySimpleSplitContainerControl : System.Windows.Forms.SplitContainer, System.ComponentModel.ISupportInitialize
public class MySimpleSplitContainerControl : System.Windows.Forms.SplitContainer,
                                             System.ComponentModel.ISupportInitialize
{
    private bool _painting;

    /// <summary>
    /// While OnPaint runs, Focused reads false, so the base painting draws the control as not
    /// focused.
    /// </summary>
    public override bool Focused => !_painting && base.Focused;

    /// <summary>
    /// Both ISupportInitialize members are no-ops.
    /// </summary>
    void System.ComponentModel.ISupportInitialize.BeginInit() { }

    void System.ComponentModel.ISupportInitialize.EndInit() { }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        // This runs in OnCreateControl, so a font or back color set earlier, such as in designer
        // code, is overwritten by the skin values.
        this.Font = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        this.BackColor = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
        _painting = true;
        try
        {
            base.OnPaint(e);
        }
        finally
        {
            // Resetting in finally means Focused reports normally again even if painting throws.
            _painting = false;
        }
    }
}
#endregion
