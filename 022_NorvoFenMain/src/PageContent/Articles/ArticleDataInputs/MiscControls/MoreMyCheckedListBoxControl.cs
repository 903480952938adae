/*
 * Checked list box that raises EditControlValueChanged and then EditControlLiveValueChanged for
 * each ItemCheck, each with new arguments. At run time it also turns off the focus rectangle. In
 * design mode neither step happens.
 */
using System;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomListBox.Checked;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls
{
	public class MoreMyCheckedListBoxControl : MyCheckedListBoxControl
	{
		public MoreMyCheckedListBoxControl()
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				// ItemCheck fires once per item whose check state changes, so each toggle produces
				// one pair of events.
				ItemCheck += (a, b) =>
				{
					// regular callback
					this.notifyEditControlValueChanged();

					// callback for this.Text property
					this.notifyEditControlLiveValueChanged();
				};

				// Set only at run time, so the designer keeps the base setting.
				ShowFocusRect = false;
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
