/*
 * Adds one hyperlink label to the form that hosts a ribbon, keeps it near the ribbon's top-right
 * corner, and can remove it again. Labels are found later only through their Tag string, so the
 * check, add and remove methods all depend on the same constant. The ribbon must already be on a
 * form when a label is added.
 */
using DevExpress.XtraBars.Ribbon;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomHyperLinkEdit;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomRibbon;

public static class LicensingInRibbonDisplayHelper
{
    /// <summary>
    /// Marker stored in the label's Tag. Lookups compare Tag.ToString() against it, so a label
    /// tagged with any other string is not recognized.
    /// </summary>
    private const string Magic = "597436587435675497435764387568756435743567396";

    public static void CheckAddLicensingInRibbonDisplay(RibbonControl ribbonControl, string text, Action clickHandler)
    {
        // Returns early when a marked label already exists, so repeated calls don't stack labels
        // or click handlers.
        if (hasLicensingInRibbonDisplay(ribbonControl))
        {
            return;
        }

        var owner = ribbonControl.FindForm();
        // A ribbon that is not yet on a form makes this method throw, while the lookup helper just
        // reports false in that case.
        if (owner == null)
        {
            throw new Exception("Owner form not found.");
        }
        var x = new MySmallTransparentHyperLinkEdit
                    {
                        Text = text,
                        Tag = Magic,
                        BackColor = ProducerSkinManager.Instance.CurrentSkin.MainFormTabsAppearanceInfos.EmptyAreaBackgroundColor,
                        AutoSize = true,
                        LinkBehavior = LinkBehavior.HoverUnderline,
                        Anchor = AnchorStyles.Top | AnchorStyles.Right
                    };
        owner.Controls.Add(x);
        x.LinkClicked += (_, _) => clickHandler();

        // The offsets are computed once here, from the ribbon at add time, and the LocationChanged
        // handler below reuses them.
        var deltaX = HighDpiFormCalculationHelper.CalculateDpiAwareSize(ribbonControl, 10f, 0f);
        var deltaY = HighDpiFormCalculationHelper.CalculateDpiAwareSize(ribbonControl, 11f, 0f);

        // Right-aligns the label inside the ribbon. With Right 800, a label width of 120 and a
        // deltaX of 10, X comes out as 670.
        x.Location = new Point(ribbonControl.Right - x.Width - deltaX, ribbonControl.Top + deltaY);
        x.BringToFront();
        // Index 0 puts the label at the top of the form's child order, so the ribbon doesn't paint
        // over it.
        owner.Controls.SetChildIndex(x, 0);

        ribbonControl.LocationChanged += (_, _) =>
                            {
                                x.Location = new Point(ribbonControl.Right - x.Width - deltaX, ribbonControl.Top + deltaY);
                                x.BringToFront();
                                owner.Controls.SetChildIndex(x, 0);
                            };
    }

    private static bool hasLicensingInRibbonDisplay(RibbonControl ribbonControl)
    {
        var owner = ribbonControl.FindForm();
        if (owner == null)
        {
            return false;
        }

        return owner.Controls.OfType<MySmallTransparentHyperLinkEdit>().Any(x => x.Tag != null && x.Tag.ToString() == Magic);
    }

    public static void RemoveLicensingInRibbonDisplay(RibbonControl ribbonControl)
    {
        var owner = ribbonControl.FindForm();
        // Only the first marked label is removed. When there is no form or no such label, nothing
        // happens.
        var control = owner?.Controls.OfType<MySmallTransparentHyperLinkEdit>().FirstOrDefault(x => x.Tag != null && x.Tag.ToString() == Magic);
        if (control != null)
        {
            owner!.Controls.Remove(control);
        }
    }
}
