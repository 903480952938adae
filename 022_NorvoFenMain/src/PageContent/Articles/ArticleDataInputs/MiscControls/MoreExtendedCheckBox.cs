/*
 * A check box that re-raises each CheckedChanged as two events, EditControlValueChanged and then
 * EditControlLiveValueChanged, so edit forms can react to it like any other input control.
 */
using System;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeGui.ExtendedControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls;

public class MoreExtendedCheckBox : ExtendedCheckBox
{
	public MoreExtendedCheckBox()
	{
		// The handler is only attached at run time, so the designer never raises the two events.
		if (!NorvoFen.ExtendedControls.Core.DesignModeHelper.IsDesignMode)
		{
			base.CheckedChanged += delegate
			{
				notifyEditControlValueChanged();
				notifyEditControlLiveValueChanged();
			};
		}
	}

	public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;

	public event EventHandler<EditControlValueChangedEventArgs> EditControlLiveValueChanged;

	private void notifyEditControlLiveValueChanged()
	{
		EditControlLiveValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
	}

	private void notifyEditControlValueChanged()
	{
		this.EditControlValueChanged?.Invoke(this, new EditControlValueChangedEventArgs());
	}
}
