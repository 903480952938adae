/*
 * Customizes the DevExpress ribbon for the main form: outside design mode it swaps in its own bar
 * manager and view info, recolors check-item text while drawing, and sets a few behavior options
 * once the control is created. Colors come from the current skin of
 * SkinningConfiguration.ProducerSkinManager, and layout sizes come from
 * MyMainFormRibbonAppearanceInfos.DimensionInfos. When the ribbon is placed on a form, it
 * subscribes to that form's Load event, which runs MyRibbonHelper's extension method over all
 * pages. A static method writes header and panel indents into the ribbon skin of the default look
 * and feel.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon
  {
  public class MyRibbonControl : RibbonControl
    {
    #region Constructors

    public MyRibbonControl()
      {
      // The draw hook is attached only at run time, so the designer keeps the stock look.
      if (DesignModeHelper.IsDesignMode == false)
        {
        CustomDrawItem += ribbonControl_CustomDrawItem;
        }
      }

    #endregion // Constructors

    #region Event Handler

    private void ribbonControl_CustomDrawItem(object sender, BarItemCustomDrawEventArgs e)
      {
      // Only check-item links are recolored; links of any other item type, and a null
      // RibbonItemInfo, fall through untouched.
      if (e.RibbonItemInfo?.Item is BarCheckItemLink barCheckItemLink)
        {
        BarCheckItem barCheckItem = barCheckItemLink.Item;
        if (barCheckItem != null)
          {
          // If the current skin has no appearance infos, the method returns and the item keeps
          // whatever fore color it had.
          var appInfos = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.MainFormRibbonAppearanceInfos;
          if (appInfos == null)
            return;
          // The color is written into the item's Normal appearance whatever the state, so the
          // value stays on the item until the next draw assigns it again.
          DevExpress.Utils.AppearanceObject defaultLookAndFeel = barCheckItem.ItemAppearance.Normal;

          switch (e.State)
            {
            case DevExpress.XtraBars.ViewInfo.BarLinkState.Highlighted:
              // A hovered checked item keeps the pressed color, so a checked toggle does not
              // appear to lose its checked look under the mouse; an unchecked hovered item gets
              // the hover color.
              defaultLookAndFeel.ForeColor = barCheckItem.Checked ? appInfos.ContentPressedTextColor : appInfos.ContentHoverTextColor;
              break;
            case DevExpress.XtraBars.ViewInfo.BarLinkState.Pressed:
            // Checked and Pressed share one color.
            case DevExpress.XtraBars.ViewInfo.BarLinkState.Checked:
              defaultLookAndFeel.ForeColor = appInfos.ContentPressedTextColor;
              break;
            // Normal and every other link state use the normal content text color.
            default:
              defaultLookAndFeel.ForeColor = appInfos.ContentNormalTextColor;
              break;
            }
          }
        }
      }

    #endregion // Event Handler

    #region Overwrite Properties

    /// <summary>
    /// Overwriten because of Gripper in Ribbon too low.
    /// Another possibility is to calculate the skin and change the SkinPropertly HeaderTextHeight
    /// to a lower value. But this can lead to Ok-Buttons text height problems depending of
    /// the screen scale.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override DevExpress.Utils.VertAlignment ItemsVertAlign
      {
      get => DevExpress.Utils.VertAlignment.Top;
      // The incoming value is ignored and Top is passed to the base, so the stored base value
      // always matches the getter.
      set => base.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
      }

    #endregion // Overwrite Properties

    #region Overwriten Methods

    // change the main form ribbon header label position
    internal static void SetMainFormRibbonDimensions()
      {
      // The skin comes from the default look and feel, not from this control, so the values are
      // written into that skin object rather than per ribbon.
      var skin = DevExpress.Skins.RibbonSkins.GetSkin(DevExpress.LookAndFeel.UserLookAndFeel.Default.ActiveLookAndFeel);
      // The non-public SetProperty is looked up by reflection; if it is not found, the lookup
      // yields null and every ?.Invoke fallback below does nothing.
      var setPropertyMethodInfo = skin.Properties.GetType().GetMethod("SetProperty", BindingFlags.NonPublic | BindingFlags.Instance);

      // change space left/right of Header (text)
      if (skin.Properties.ContainsProperty(DevExpress.Skins.RibbonSkins.OptTabHeaderLeftXIndent))
        skin.Properties[DevExpress.Skins.RibbonSkins.OptTabHeaderLeftXIndent] = MyMainFormRibbonAppearanceInfos.DimensionInfos.HeaderMarginLeft;
      else
        setPropertyMethodInfo?.Invoke(skin.Properties, new object[] { DevExpress.Skins.RibbonSkins.OptTabHeaderLeftXIndent, MyMainFormRibbonAppearanceInfos.DimensionInfos.HeaderMarginLeft });

      // As with the left indent: the indexer is used when the skin already has the property,
      // otherwise the reflective SetProperty is used.
      if (skin.Properties.ContainsProperty(DevExpress.Skins.RibbonSkins.OptTabHeaderRightXIndent))
        skin.Properties[DevExpress.Skins.RibbonSkins.OptTabHeaderRightXIndent] = MyMainFormRibbonAppearanceInfos.DimensionInfos.HeaderMarginRight;
      else
        setPropertyMethodInfo?.Invoke(skin.Properties, new object[] { DevExpress.Skins.RibbonSkins.OptTabHeaderRightXIndent, MyMainFormRibbonAppearanceInfos.DimensionInfos.HeaderMarginRight });

      // change the indent space between QuickAccess buttons and Ribbon content(Save, Undo, Redo standard buttons set right to Quick Access Toolbar)
      if (MyMainFormRibbonAppearanceInfos.DimensionInfos.OptButtonGroupItemIndent != null)
        {
        // This and the following optional dimensions are applied only when they have a value; null
        // leaves the skin's own value in place.
        if (skin.Properties.ContainsProperty(DevExpress.Skins.RibbonSkins.OptButtonGroupItemIndent))
          skin.Properties[DevExpress.Skins.RibbonSkins.OptButtonGroupItemIndent] = MyMainFormRibbonAppearanceInfos.DimensionInfos.OptButtonGroupItemIndent.Value;
        else
          setPropertyMethodInfo?.Invoke(skin.Properties, new object[] { DevExpress.Skins.RibbonSkins.OptButtonGroupItemIndent, MyMainFormRibbonAppearanceInfos.DimensionInfos.OptButtonGroupItemIndent.Value });
        }

      if (MyMainFormRibbonAppearanceInfos.DimensionInfos.TabPanelLeftIndent != null)
        {
        if (skin.Properties.ContainsProperty(DevExpress.Skins.RibbonSkins.SkinTabPanelLeftIndent))
          skin.Properties[DevExpress.Skins.RibbonSkins.SkinTabPanelLeftIndent] = MyMainFormRibbonAppearanceInfos.DimensionInfos.TabPanelLeftIndent.Value;
        else
          setPropertyMethodInfo?.Invoke(skin.Properties, new object[] { DevExpress.Skins.RibbonSkins.SkinTabPanelLeftIndent, MyMainFormRibbonAppearanceInfos.DimensionInfos.TabPanelLeftIndent.Value });
        }

      if (MyMainFormRibbonAppearanceInfos.DimensionInfos.TabPanelGroupLeftIndent != null)
        {
        if (skin.Properties.ContainsProperty(DevExpress.Skins.RibbonSkins.SkinTabPanelGroupLeftIndent))
          skin.Properties[DevExpress.Skins.RibbonSkins.SkinTabPanelGroupLeftIndent] = MyMainFormRibbonAppearanceInfos.DimensionInfos.TabPanelGroupLeftIndent.Value;
        else
          setPropertyMethodInfo?.Invoke(skin.Properties, new object[] { DevExpress.Skins.RibbonSkins.SkinTabPanelGroupLeftIndent, MyMainFormRibbonAppearanceInfos.DimensionInfos.TabPanelGroupLeftIndent.Value });
        }
      }

    protected override void OnCreateControl()
      {
      base.OnCreateControl();

      if (DesignModeHelper.IsDesignMode == false)
        {
        // The property setter forces Top anyway; the assignment stores it in the base once the
        // control exists.
        this.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
        // Glyph skinning lets the skin colorize item images; key tips are turned off; and both
        // animation lengths are shortened to 10.
        this.Manager.AllowGlyphSkinning = true;
        this.AllowKeyTips = false;
        this.ItemAnimationLength = 10;
        this.PageAnimationLength = 10;
        }
      }

    protected override void OnParentChanged(EventArgs e)
      {
      base.OnParentChanged(e);

      // fix ToolTip cannot be hidden
      if (ToolTipController == null)
        {
        // A controller is created only when none is assigned; its BeforeShow handler shows a
        // tooltip only when it has a non-empty title.
        ToolTipController = new DevExpress.Utils.ToolTipController();
        ToolTipController.BeforeShow += (_, args) => args.Show = !string.IsNullOrEmpty(args.Title);
        }

      // FindForm is null while the ribbon has no form ancestor; in that case no Load handler is
      // added on this parent change.
      var form = FindForm();
      if (form != null)
        {
        // On Load, the helper walks every page, group and item link that exists at that time and
        // restyles the items.
        form.Load += (c, d) => this.AttachColorHelperToDropDownButton();
        }
      }

    protected override RibbonBarManager CreateBarManager()
      {
      // The designer gets the stock manager; run time uses MyRibbonBarManager.
      if (DesignModeHelper.IsDesignMode)
        return base.CreateBarManager();
      else
        return new MyRibbonBarManager(this);
      }

    protected override DevExpress.XtraBars.Ribbon.ViewInfo.RibbonViewInfo CreateViewInfo()
      {
      // The designer gets the stock view info; run time uses MyRibbonViewInfo.
      if (DesignModeHelper.IsDesignMode)
        return base.CreateViewInfo();
      else
        return new Skinning.CustomRibbon.MyRibbonViewInfo(this);
      }
    #endregion // Overwriten Methods
    }
  }
