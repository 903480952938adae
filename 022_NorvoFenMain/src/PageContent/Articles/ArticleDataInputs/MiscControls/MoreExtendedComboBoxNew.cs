/*
 * Combo box with an optional reset button and two change events. Outside design mode it adds a
 * hidden Close button and, on each value change, raises EditControlValueChanged and then
 * EditControlLiveValueChanged. It then re-evaluates the button's visibility. SetAllowReset stores
 * the reset value and enables the button. From then on the button shows whenever the trimmed text
 * differs from that value. Pressing it writes the reset value back as text.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors.Controls;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.Articles.Common.DataExchange;
using NorvoFen.RuntimeGui.ExtendedControls;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.MiscControls
{
	public class MoreExtendedComboBoxNew : ExtendedComboBoxNew
	{
		private object _resetValue;
		private bool _allowReset;

		public MoreExtendedComboBoxNew()
		{
			if (!DesignModeHelper.IsDesignMode)
			{
				EditorButton resetButton = new EditorButton(ButtonPredefines.Close);

				resetButton.ToolTip = "Zurücksetzen";

				this.Properties.Buttons.Insert(0, resetButton);
				// Inserting at index 0 shifts the existing buttons by one, so the action button
				// index moves to 1.
				this.Properties.ActionButtonIndex = 1;

				EditValueChanged += (a, b) =>
				{
					// regular callback
					this.notifyEditControlValueChanged();

					// callback for this.Text property
					this.notifyEditControlLiveValueChanged();

					PerformUpdateUI();
				};

				SelectedIndexChanged += (a, b) => { PerformUpdateUI(); };

				ButtonPressed += (_, e) =>
				{
					// A null reset value sets Text to null.
					if (e.Button.Kind == ButtonPredefines.Close)
						this.Text = _resetValue?.ToString();
				};

				// Stays hidden until SetAllowReset is called.
				this.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Close).Visible = false;
			}
		}

		public event EventHandler<EditControlValueChangedEventArgs> EditControlValueChanged;
		public event EventHandler<EditControlValueChangedEventArgs> EditControlLiveValueChanged;

		public void PerformUpdateUI()
		{
			// Skipped in design mode and while the application is exiting.
			if (!DesignModeHelper.IsDesignMode && !MainHost.Instance.IsExiting)
			{
				// Text is compared as a string, so a non-string reset value such as 5 never equals
				// "5" and keeps the button visible.
				this.Properties.Buttons.First(b => b.Kind == ButtonPredefines.Close).Visible = _allowReset && !DoValuesEqual(_resetValue, this.Text.Trim());
			}
		}

		private static bool DoValuesEqual(object v1, object v2)
		{
			// spezieller Fall: null vs. empty string gelten bei uns als gleichwertig.
			if (v1 == null && v2 is string s2 && string.IsNullOrEmpty(s2))
				return true;

			if (v2 == null && v1 is string s1 && string.IsNullOrEmpty(s1))
				return true;

			// After the null-versus-empty cases, two nulls are equal and a single null is not.
			if (v1 == null || v2 == null)
				return (v1 == null && v2 == null);

			if (v1.GetType() != v2.GetType())
				return false;

			// Values of the same type compare by their string form.
			return (v1.ToString() == v2.ToString());
		}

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

		public void SetAllowReset(object resetValue)
		{
			_resetValue = resetValue;

			_allowReset = true;

			PerformUpdateUI();
		}
	}
}
