/*
 * Describes where a notify bar is placed: its parent, position, docking, auto-hide delay, z-order
 * reference and the controls below it. AddControlBelow appends to ControlsBelow and returns the
 * same instance so calls chain.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Specialized.NotifyBar;

public sealed class NotifyBarLocationInformation
{
	public Control ParentControl { get; set; }

	public Point LocationInParent { get; set; }

	public bool DockTop { get; set; }

	public TimeSpan HideAfterTime { get; set; }

	public ControlBelowBehaviour ControlBelowBehaviour { get; set; }

	public Control ZIndexBeforeControl{ get; set; }

	/// <summary>
	/// The signature requires at least one control per call; the rest are appended in the order
	/// given.
	/// </summary>
	public NotifyBarLocationInformation AddControlBelow(Control control, params Control[] moreControls)
	{
		ControlsBelow.Add(control);

		foreach(Control controlMore in moreControls)
		{
			ControlsBelow.Add(controlMore);
		}

		return this;
	}

	/// <summary>
	/// Created once per instance and get-only. Callers add to it directly or through
	/// AddControlBelow, and duplicates and nulls are not filtered.
	/// </summary>
	public List<Control> ControlsBelow { get; } = new List<Control>();
}
