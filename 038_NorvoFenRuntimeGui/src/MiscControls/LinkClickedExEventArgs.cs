using System;
using System.Drawing;

namespace NorvoFen.RuntimeGui.MiscControls;

/// <summary>
/// A link clicked in a LoggingRichEditControl: the visible text, the address when the text is
/// one, and where the mouse was (client coordinates of the control).
/// </summary>
public class LinkClickedExEventArgs : EventArgs
{
	public LinkClickedExEventArgs(string linkText, string linkUrl, Point mouseLocation)
	{
		LinkText = linkText;
		LinkUrl = linkUrl;
		MouseLocation = mouseLocation;
	}

	public string LinkText { get; }

	/// <summary>
	/// Empty when the link text is no absolute address.
	/// </summary>
	public string LinkUrl { get; }

	public Point MouseLocation { get; }
}
