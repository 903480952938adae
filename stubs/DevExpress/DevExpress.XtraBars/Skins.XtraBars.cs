// Stand-in for the bar and ribbon skin names of DevExpress.Skins (DevExpress WinForms, paid, not served): element and property names and the skins they live in.
using DevExpress.LookAndFeel;

namespace DevExpress.Skins
{
    public static class BarSkins
    {
        public const string SkinPopupMenu = "PopupMenu", SkinPopupMenuCheck = "PopupMenuCheck", SkinPopupMenuSeparator = "PopupMenuSeparator",
            SkinBar = "Bar", SkinMainMenu = "MainMenu", SkinStatusBar = "StatusBar", SkinLinkSelected = "LinkSelected";
        public static Skin GetSkin(ISkinProvider provider) => SkinManager.Default.GetSkin(SkinProductId.Bars, provider);
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => GetSkin((ISkinProvider)lookAndFeel);
    }

    public static class RibbonSkins
    {
        public const string OptTabHeaderLeftXIndent = "TabHeaderLeftXIndent", OptTabHeaderRightXIndent = "TabHeaderRightXIndent",
            OptButtonGroupItemIndent = "ButtonGroupItemIndent", SkinTabPanelLeftIndent = "TabPanelLeftIndent",
            SkinTabPanelGroupLeftIndent = "TabPanelGroupLeftIndent", SkinTabPanel = "TabPanel", SkinTab = "Tab",
            SkinButton = "Button", SkinPageGroup = "PageGroup", SkinStatusBarBackground = "StatusBarBackground";
        public static Skin GetSkin(ISkinProvider provider) => SkinManager.Default.GetSkin(SkinProductId.Ribbon, provider);
        public static Skin GetSkin(UserLookAndFeel lookAndFeel) => GetSkin((ISkinProvider)lookAndFeel);
    }
}
