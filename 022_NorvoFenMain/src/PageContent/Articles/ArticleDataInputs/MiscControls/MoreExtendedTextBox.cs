/*
 * Single-line text box that raises EditControlValueChanged and then EditControlLiveValueChanged on
 * every TextChanged, each with new arguments. In design mode no handler is attached. The Designer
 * attribute selects MySingleLineInputCustomerDesigner for design-time support.
 */
using System;
using System.ComponentModel;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeGui.ExtendedControls;


namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls
{
	[Designer(typeof(MySingleLineInputCustomerDesigner))]
	public class MoreExtendedTextBox : ExtendedTextBox
	{
		public MoreExtendedTextBox()
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				// Runs for each text change, not only when editing ends.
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
