/*
 * Paint style named SomeNorvoFenSkin that sets up the custom painters, draw parameters and view
 * infos for sub-menus, popup container forms and check items.
 */
using DevExpress.XtraBars.Forms;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

public class MySkinBarManagerPaintStyle : SkinBarManagerPaintStyle
{
    /// <summary>
    /// Returned by Name, so it identifies this paint style.
    /// </summary>
    public const string SkinName = "SomeNorvoFenSkin";

    #region ctor

    public MySkinBarManagerPaintStyle(BarManagerPaintStyleCollection collection) : base(collection)
    {
    }

    #endregion

    #region props

    public override string Name => SkinName;

    #endregion

    #region methods

    public override BarButtonLinkPainter CreateButtonItemLinkPainter()
    {
        return new MyBarButtonLinkPainter(this);
    }

    /// <summary>
    /// Base creation runs first; the two fields are then replaced, so the custom objects stay in
    /// effect.
    /// </summary>
    protected override void CreatePainters()
    {
        base.CreatePainters();
        fDrawParameters = new MySkinBarDrawParameters(this);
        fPrimitivesPainter = new MyRibbonPrimitivesPrimitivesPainter(this);
    }

    /// <summary>
    /// The custom sub-menu form, popup container form and sub-menu entries are added before the
    /// base registration runs.
    /// </summary>
    protected override void RegisterBarInfo()
    {
        //ref: https://supportcenter.devexpress.com/ticket/details/a4114

        BarInfoCollection.Add(new BarControlInfo("SubMenuControlForm", typeof(SubMenuControlForm),
            typeof(MyControlFormViewInfo), new Skinning.CustomBar.MySkinControlFormPainter(this)));

        BarInfoCollection.Add(new BarControlInfo("PopupContainerControlForm", typeof(PopupContainerForm),
            typeof(Skinning.CustomBar.MyNormalPopupContainerFormViewInfo),
            new Skinning.CustomBar.MySkinControlFormPainter(this)));

        BarInfoCollection.Add(new BarControlInfo("SubMenuControl", typeof(SubMenuBarControl),
            typeof(MySubMenuBarControlViewInfo),
            new SkinBarSubMenuPainter(this)));

        base.RegisterBarInfo();
    }

    /// <summary>
    /// Base registration must come first so the standard BarCheckItem entry exists to be removed
    /// and added again with the custom painter.
    /// </summary>
    protected override void RegisterItemInfo()
    {
        base.RegisterItemInfo();
        ItemInfoCollection.Remove(ItemInfoCollection["BarCheckItem"]);
        ItemInfoCollection.Add(new BarItemInfo("BarCheckItem", "Check", 9, typeof(BarCheckItem),
            typeof(BarCheckItemLink), typeof(BarBaseButtonLinkViewInfo),
            new MyBarBaseButtonOffice2003LinkPainter(this), true, true));
    }

    #endregion
}
