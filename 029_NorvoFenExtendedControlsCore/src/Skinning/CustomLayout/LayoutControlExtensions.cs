/*
 * Three extension methods for dialog, tab-content and footer layouts apply the same settings
 * through one core method. Each gives the control and its root group a transparent background, a
 * flat look-and-feel that does not follow the application default, and no sharing of that
 * look-and-feel with child controls.
 */
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraLayout;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomLayout;

public static class LayoutControlExtensions
{
  public static void ConfigureForDialogUsage(this LayoutControl control)
  {
    coreConfigureForGeneralUsage(control);
  }

  public static void ConfigureForTabContentUsage(this LayoutControl control)
  {
    coreConfigureForGeneralUsage(control);
  }

  public static void ConfigureForFooterUsage(this LayoutControl control)
  {
    coreConfigureForGeneralUsage(control);
  }

  private static void coreConfigureForGeneralUsage(LayoutControl control)
  {
    control.BackColor = Color.Transparent;
    control.LookAndFeel.UseDefaultLookAndFeel = false;
    control.LookAndFeel.Style = LookAndFeelStyle.Flat;

    control.OptionsView.EnableTransparentBackColor = true;
    control.Root.AppearanceGroup.BackColor = Color.Transparent;
    control.Root.AppearanceGroup.Options.UseBackColor = true;

    control.OptionsView.ShareLookAndFeelWithChildren = false;
  }
}
