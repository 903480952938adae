/*
 * Event data that carries one BaseLayoutInfo for a layout-item event; the layout is set in the
 * constructor and is read-only afterwards.
 */
using System;
using System.Windows.Forms;

using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Frontend;

public class LayoutItemEventArgs : EventArgs
{
  public LayoutItemEventArgs(BaseLayoutInfo layout)
  {
    Layout = layout;
  }

  public BaseLayoutInfo Layout { get; }
}
