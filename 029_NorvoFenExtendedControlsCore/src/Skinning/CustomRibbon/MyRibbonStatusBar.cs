using NorvoFen.ExtendedControls.Core.Skinning.CustomBar;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

/// <summary>
/// Status bar whose item links take the skin's status bar font and state colours.
/// </summary>
public class MyRibbonStatusBar : RibbonStatusBar
{
    #region methods

    /// <summary>
    /// In design mode the stock view info is kept, because a custom one makes the Designer drop the
    /// form's part controls.
    /// </summary>
    protected override RibbonStatusBarViewInfo CreateViewInfo()
    {
        //Hack: For some reason the Designer removes all part controls of the form after
        //ribbonControl.StatusBar is set if the app starts in design mode or if it
        //is set with a custom RibbonStatusBarViewInfo; see https://www.devexpress.com/Support/Question/Details/Q312062
        if (!DesignModeHelper.IsDesignMode)
            return new MyRibbonStatusBarViewInfo(this);
        return base.CreateViewInfo();
    }

    #endregion

    private int _adjustItemLinksCount = 0;

    protected override void OnParentChanged(EventArgs e)
    {
        base.OnParentChanged(e);
        // A controller is created only when none is assigned; its tooltips show only when a title
        // is set.
        if (ToolTipController == null)
        {
            ToolTipController = new ToolTipController();
            //ref: https://supportcenter.devexpress.com/ticket/details/t175136
            ToolTipController.BeforeShow += (_, args) => args.Show = !string.IsNullOrEmpty(args.Title);
        }


        Form form = FindForm();
        if (form != null)
        {
            //hack: item links can't be set sooner than Form.Load event, because the parent might not be
            //set yet (Parent is null), so no chance to be able to set correct Fonts and Colors for each item and each links
            form.Load += (c, d) =>
            {
                adjustItemLinks();
            };
        }

        // Collection changes restyle links only after the first Load pass, so no styling runs
        // before the parent is ready.
        ItemLinks.CollectionChanged += (_, _) =>
        {
            if (_adjustItemLinksCount > 0)
            {
                //ref: https://supportcenter.devexpress.com/ticket/details/t611492
                adjustItemLinks();
            }
        };
    }

    private void adjustItemLinks()
    {
        foreach (BarItemLink item in ItemLinks)
        {
            adjustItem(item.Item);
        }

        // The counter only marks that the first pass has run; its exact value is not used.
        _adjustItemLinksCount++;
    }

    private static void adjustItem(BarItem item)
    {
        var mainFormRibbonSkinInfo = ProducerSkinManager.Instance.CurrentSkin.MainFormRibbonAppearanceInfos;

        adjustAppearances(item.Appearance, mainFormRibbonSkinInfo.StatusBarNormalTextColor);
        adjustAppearances(item.AppearanceDisabled, mainFormRibbonSkinInfo.StatusBarDisabledTextColor);
        adjustAppearances(item.ItemAppearance.Disabled, mainFormRibbonSkinInfo.StatusBarDisabledTextColor);
        adjustAppearances(item.ItemAppearance.Normal, mainFormRibbonSkinInfo.StatusBarNormalTextColor);
        adjustAppearances(item.ItemAppearance.Hovered, mainFormRibbonSkinInfo.StatusBarHoverTextColor);
        adjustAppearances(item.ItemAppearance.Pressed, mainFormRibbonSkinInfo.StatusBarPressedTextColor);
    }

    /// <summary>
    /// The Use flags are required, or the assigned font and colour are ignored in favour of the
    /// defaults.
    /// </summary>
    private static void adjustAppearances(AppearanceObject app, Color foreColor)
    {
        app.Font = ProducerSkinManager.Instance.Common.MainFormStatusBarFont;
        app.ForeColor = foreColor;
        app.Options.UseFont = true;
        app.Options.UseForeColor = true;
    }
}
