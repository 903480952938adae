/*
 * Provides a bar-and-docking controller that registers a custom paint style and applies a skin's
 * fonts and colors to ribbons, menus, the status bar and backstage buttons. Both constructors
 * register the paint style, so it is already selected before any caller runs Apply. Apply first
 * sets the global skin and palette, then may disable form skinning, then copies fonts and colors.
 * The static copy step can be run against any controller, not only this one.
 */
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraBars.ViewInfo;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration.Skins;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

public class MyDefaultBarAndDockingController : DefaultBarAndDockingController
{
    public MyDefaultBarAndDockingController(IContainer container)
        : base(container)
    {
        // Construction with a container also registers the paint style, matching the parameterless
        // path.
        addPainter();
    }

    public MyDefaultBarAndDockingController()
    {
        addPainter();
    }

    private void addPainter()
    {
        // Registration has to come before the name selection on the next line, because
        // PaintStyleName picks from the styles already in the collection.
        Controller.PaintStyles.Add(new MySkinBarManagerPaintStyle(Controller.PaintStyles));
        Controller.PaintStyleName = "SomeNorvoFenSkin";
    }

    public void Apply(ProducerCommonSkinInfo common, ProducerSingleSkinInfoBase skin)
    {
        // Sets the skin on the default look-and-feel, which affects every control that uses it,
        // not only this controller.
        UserLookAndFeel.Default.SetSkinStyle(skin.DevExpressSkinName, skin.DevExpressPaletteName);

        // When the skin doesn't want form skinning, form skins are switched off globally. Nothing
        // here switches them back on.
        if (!skin.WantFormSkinning)
        {
            SkinManager.DisableFormSkins();
        }

        DoApplyFontsAndColors(Controller, common, skin);
    }

    internal static void DoApplyFontsAndColors(BarAndDockingController controller, ProducerCommonSkinInfo common, ProducerSingleSkinInfoBase skin)
    {
        // All three header states get HeaderFont and HeaderNormalTextColor, so a selected or
        // hovered page header keeps the normal color. Items, in contrast, get a separate color for
        // each state.
        var infos = skin.MainFormRibbonAppearanceInfos;

        controller.AppearancesRibbon.PageHeader.Font = infos.HeaderFont;
        controller.AppearancesRibbon.PageHeader.ForeColor = infos.HeaderNormalTextColor;
        // Each Use flag makes the value set above take effect; without the flag, the default
        // appearance wins.
        controller.AppearancesRibbon.PageHeader.Options.UseFont = true;
        controller.AppearancesRibbon.PageHeader.Options.UseForeColor = true;

        controller.AppearancesRibbon.PageHeaderSelected.Font = infos.HeaderFont;
        controller.AppearancesRibbon.PageHeaderSelected.ForeColor = infos.HeaderNormalTextColor;
        controller.AppearancesRibbon.PageHeaderSelected.Options.UseFont = true;
        controller.AppearancesRibbon.PageHeaderSelected.Options.UseForeColor = true;

        controller.AppearancesRibbon.PageHeaderHovered.Font = infos.HeaderFont;
        controller.AppearancesRibbon.PageHeaderHovered.ForeColor = infos.HeaderNormalTextColor;
        controller.AppearancesRibbon.PageHeaderHovered.Options.UseFont = true;
        controller.AppearancesRibbon.PageHeaderHovered.Options.UseForeColor = true;

        controller.AppearancesRibbon.PageGroupCaption.Font = common.DialogNormalControlFont;
        controller.AppearancesRibbon.Item.Font = infos.ContentFont;
        controller.AppearancesRibbon.Item.ForeColor = infos.ContentNormalTextColor;
        controller.AppearancesRibbon.Item.Options.UseFont = true;
        controller.AppearancesRibbon.Item.Options.UseForeColor = true;

        controller.AppearancesRibbon.ItemHovered.Font = infos.ContentFont;
        controller.AppearancesRibbon.ItemHovered.ForeColor = infos.ContentHoverTextColor;
        controller.AppearancesRibbon.ItemHovered.Options.UseFont = true;
        controller.AppearancesRibbon.ItemHovered.Options.UseForeColor = true;

        controller.AppearancesRibbon.ItemDisabled.Font = infos.ContentFont;
        controller.AppearancesRibbon.ItemDisabled.ForeColor = infos.ContentDisabledTextColor;
        controller.AppearancesRibbon.ItemDisabled.Options.UseFont = true;
        controller.AppearancesRibbon.ItemDisabled.Options.UseForeColor = true;

        controller.AppearancesRibbon.ItemPressed.Font = infos.ContentFont;
        controller.AppearancesRibbon.ItemPressed.ForeColor = infos.ContentPressedTextColor;
        controller.AppearancesRibbon.ItemPressed.Options.UseFont = true;
        controller.AppearancesRibbon.ItemPressed.Options.UseForeColor = true;

        controller.AppearancesBar.ItemsFont = infos.SubMenuFont; // parent menu main font

        // popup menu appearance
        controller.AppearancesBar.SubMenu.AppearanceMenu.Normal.ForeColor = infos.SubMenuNormalTextColor;
        controller.AppearancesBar.SubMenu.AppearanceMenu.Hovered.ForeColor = infos.SubMenuHoverTextColor;
        controller.AppearancesBar.SubMenu.AppearanceMenu.Disabled.ForeColor = infos.SubMenuDisabledTextColor;
        controller.AppearancesBar.SubMenu.Menu.Font = infos.SubMenuFont;
        controller.AppearancesBar.SubMenu.MenuBar.Font = infos.SubMenuFont;
        controller.AppearancesBar.SubMenu.MenuCaption.Font = infos.SubMenuFont;
        controller.AppearancesBar.SubMenu.SideStrip.Font = infos.SubMenuFont;
        controller.AppearancesBar.SubMenu.SideStripNonRecent.Font = infos.SubMenuFont;
        controller.AppearancesBar.Bar.Font = infos.SubMenuFont;
        controller.AppearancesBar.MainMenu.Font = infos.SubMenuFont;

        // status bar
        controller.AppearancesBar.StatusBar.Font = common.MainFormStatusBarFont;
        // The status bar font comes from the common infos, not from the ribbon infos used above.
        controller.AppearancesBar.StatusBar.Options.UseFont = true;

        controller.AppearancesBackstageView.Button.Font = common.DialogNormalControlFont;

        controller.PropertiesBar.ScaleEditors = true;
        controller.PropertiesRibbon.ScaleEditors = true;
    }
}
