using System.Globalization;
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomMemoEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit.Normal;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.RuntimeGui.ExtendedControls;

/// <summary>
/// The article editors' input controls: the skinned editors, each readable and settable as one
/// value (IGetSetValue), as the article data exchange reads and writes them.
/// </summary>
public class ExtendedTextBox : MyTextEdit, IGetSetValue
{
	public object ControlValue
	{
		get => Text;
		set => Text = value?.ToString() ?? string.Empty;
	}
}

public class ExtendedMemoEdit : MyMemoEdit, IGetSetValue
{
	public object ControlValue
	{
		get => Text;
		set => Text = value?.ToString() ?? string.Empty;
	}
}

public class ExtendedCheckBox : MyCheckEdit, IGetSetValue
{
	public object ControlValue
	{
		get => Checked;
		set => Checked = value is bool b ? b : bool.TryParse(value?.ToString(), out var parsed) && parsed;
	}
}

public class ExtendedComboBoxNew : ExtendedManagedCueComboBoxEdit, IGetSetValue
{
	public object ControlValue
	{
		get => EditValue;
		set => EditValue = value;
	}
}

/// <summary>
/// A date (and time) picker; an empty picker has the value null.
/// </summary>
public class ExtendedDateTimePicker : MyDateEdit, IGetSetValue
{
	public ExtendedDateTimePicker() => EditValueChanged += (_, e) => DateTimeChanged?.Invoke(this, e);

	public event EventHandler DateTimeChanged;

	public object ControlValue
	{
		get => EditValue is DateTime date ? date : null;
		set => EditValue = value is DateTime date ? date
			: DateTime.TryParse(value?.ToString(), CultureInfo.CurrentCulture, DateTimeStyles.None, out var parsed) ? parsed
			: null;
	}
}

public class ExtendedNumericUpDown : MySpinEdit, IGetSetValue
{
	public ExtendedNumericUpDown() => EditValueChanged += (_, e) => ValueChanged?.Invoke(this, e);

	public event EventHandler ValueChanged;

	public object ControlValue
	{
		get => Value;
		set => Value = value == null || value is string { Length: 0 } ? 0 : Convert.ToDecimal(value, CultureInfo.InvariantCulture);
	}
}
