/*
 * Numeric up-down control that forwards each ValueChanged as EditControlValueChanged followed by
 * EditControlLiveValueChanged. Nothing is wired in design mode, so neither event is raised there.
 */
using System;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeGui.ExtendedControls;


namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls
{
	public class MoreExtendedNumericUpDown : ExtendedNumericUpDown
	{
		public MoreExtendedNumericUpDown()
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				// The value event is raised before the live event, so a handler on both sees them
				// in that order.
				ValueChanged += (a, b) =>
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
