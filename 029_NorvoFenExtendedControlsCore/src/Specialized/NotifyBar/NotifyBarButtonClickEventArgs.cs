/*
 * Click event data for notify bar buttons and links: it carries the bar's content record, and
 * WantCloseNotifyBar lets a handler ask for the bar to close.
 */
using System;

namespace NorvoFen.ExtendedControls.Core.Specialized.NotifyBar
{
  public class NotifyBarButtonClickEventArgs : EventArgs
  {
    public NotifyBarButtonClickEventArgs(NotifyBarContentInformation contentInformation)
    {
      this.ContentInformation = contentInformation;
    }

    public bool WantCloseNotifyBar
    {
      get; set;
    }

    public NotifyBarContentInformation ContentInformation
    {
      get;
    }
  }
}
