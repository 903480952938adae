/*
 * Memo editor that turns every TextChanged into EditControlValueChanged and then
 * EditControlLiveValueChanged, each with new arguments. The subscription is made only outside
 * design mode.
 */
using System;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeGui.ExtendedControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls
{
	public class MoreExtendedMemoEdit : ExtendedMemoEdit
	{
		public MoreExtendedMemoEdit()
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				// Fires on every text change, including each keystroke, so both events can be
				// raised often while typing.
				TextChanged += (a, b) =>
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
