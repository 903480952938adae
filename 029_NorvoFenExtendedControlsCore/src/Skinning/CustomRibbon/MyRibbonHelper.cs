/*
 * Restyles every item linked in the ribbon's page groups. For each link it forces the large ribbon
 * style and sets the text color and word wrap of the Disabled, Normal, Hovered and Pressed
 * appearances. The colors come from the current skin's main form ribbon appearance infos.
 * MyRibbonControl calls the public extension when its form loads.
 */
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars.Ribbon.Drawing;
using DevExpress.XtraBars.Ribbon.Handler;
using DevExpress.XtraBars.Ribbon.Painters;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors.Popup;
using System.Drawing;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon
  {
  public static class MyRibbonHelper
    {
    /// <summary>
    /// Attach Color Helper must be attached to DropDownButton.
    /// We change the main form ribbon appearance(header texts).
    /// </summary>
    /// <param name="ribbon"></param>
    public static void AttachColorHelperToDropDownButton(this MyRibbonControl ribbon)
      {
      // Only links inside page groups are visited; the loops do not reach page header items or
      // other ribbon areas.
      foreach (DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage in ribbon.Pages)
        {
        foreach (DevExpress.XtraBars.Ribbon.RibbonPageGroup pageGroup in ribbonPage.Groups)
          {
          foreach (DevExpress.XtraBars.BarItemLink itemLink in pageGroup.ItemLinks)
            {
            DevExpress.XtraBars.BarItem item = itemLink.Item;
            if (item is DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem)
              AttachColorHelperToDropDownButton(barLinkContainerItem);

            // An item with several links is adjusted once per link, each time with the same
            // values.
            adjustItem(item);
            }
          }
        }
      }

    private static void adjustItem(DevExpress.XtraBars.BarItem item)
      {
      // The large style is applied even when the skin has no appearance infos; only the colors
      // depend on them.
      item.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonItemStyles.Large;

      var appInfos = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.MainFormRibbonAppearanceInfos;
      if (appInfos != null)
        {
        adjustAppearances(item.ItemAppearance.Disabled, appInfos.HeaderDisabledTextColor);
        adjustAppearances(item.ItemAppearance.Normal, appInfos.HeaderNormalTextColor);
        adjustAppearances(item.ItemAppearance.Hovered, appInfos.HeaderHoverTextColor);
        adjustAppearances(item.ItemAppearance.Pressed, appInfos.HeaderPressedTextColor);
        }
      }

    private static void adjustAppearances(AppearanceObject app, Color textColor)
      {
      app.ForeColor = textColor;
      app.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
      // The Use flags must be set, or the appearance keeps using its defaults instead of the
      // assigned color and wrap option.
      app.Options.UseForeColor = true;
      app.Options.UseTextOptions = true;
      }

    private static void AttachColorHelperToDropDownButton(this DevExpress.XtraBars.BarLinkContainerItem barLinkContainerItem)
      {
      }
    }
  }
