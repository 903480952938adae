/*
 * A settable record describing one notify bar: its icon, text and close button, plus two buttons,
 * a right link and a right button, each with a title and click handler, and most with a primary
 * flag.
 */
using System;

namespace NorvoFen.ExtendedControls.Core.Specialized.NotifyBar
{
  public sealed class NotifyBarContentInformation
  {
    public object Tag { get; set; }

    public string UniqueID { get; set; }

    public NotifyBarIcon Icon { get; set; }

    public string Text { get; set; }

    public bool ShowCloseButton { get; set; }

    public string Button1Title { get; set; }

    /// <summary>
    /// The first button defaults to primary; every other primary flag starts false.
    /// </summary>
    public bool Button1IsPrimary { get; set; } = true;

    public EventHandler<NotifyBarButtonClickEventArgs> Button1Click { get; set; }

    public bool Button2IsPrimary { get; set; }

    public string Button2Title { get; set; }

    public EventHandler<NotifyBarButtonClickEventArgs> Button2Click { get; set; }

    public string RightLinkTitle { get; set; }

    public EventHandler<NotifyBarButtonClickEventArgs> RightLinkClick { get; set; }

    public bool ButtonRightIsPrimary { get; set; }

    public string RightButtonTitle { get; set; }

    public EventHandler<NotifyBarButtonClickEventArgs> RightButtonClick { get; set; }
  }
}
