/*
 * Date-time picker that re-raises each DateTimeChanged as EditControlValueChanged followed by
 * EditControlLiveValueChanged, each with new arguments. The hookup happens only outside design
 * mode, so neither event fires in the designer.
 */
using System;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeGui.ExtendedControls;


namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls
{
	public class MoreExtendedDateTimePicker : ExtendedDateTimePicker
	{
		public MoreExtendedDateTimePicker()
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				DateTimeChanged += (a, b) =>
				{
					 // regular callback
					notifyEditControlValueChanged();

					// callback for this.Text property
					notifyEditControlLiveValueChanged();
				};
			}
		}

		public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;
		public event EventHandler<EditControlValueChangedEventArgs> EditControlLiveValueChanged;

		private void notifyEditControlLiveValueChanged()
		{
			// Copying the delegate to a local first keeps a subscriber that detaches between the
			// check and the call from causing a null invocation.
			EventHandler<EditControlValueChangedEventArgs> handler = EditControlLiveValueChanged;

			if (handler != null)
				handler(this, new EditControlValueChangedEventArgs());
		}

		private void notifyEditControlValueChanged()
		{
			EventHandler<EditControlValueChangedEventArgs> handler = EditControlValueChanged;

			if (handler != null)
				handler(this, new EditControlValueChangedEventArgs());
		}
	}
}
