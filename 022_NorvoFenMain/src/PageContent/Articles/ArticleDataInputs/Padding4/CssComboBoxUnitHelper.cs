/*
 * Helpers that split a CSS length between a numeric spin edit and a unit combo box and join the
 * two back together. FillCssUnits fills the unit list, with an optional blank entry and an
 * optional "auto" entry. SetValue reads the unit back from that list, so FillCssUnits must run
 * first. BindEnsureUnitHandler picks the default unit once a non-zero number is typed without one,
 * and GetValue rebuilds the string from the number and the unit text.
 */
namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Padding4;
using System.Globalization;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;

/// <summary>
/// Helper method for combinations of unit number and unit value.
/// </summary>
public static class CssComboBoxUnitHelper
{
  /// <summary>
  /// Fill css units to the unit combobox edit.
  /// </summary>
  public static void FillCssUnits(this MyComboBoxEdit comboBox, bool emptyToo = true, bool autoToo = false)
  {
    if (comboBox != null)
    {
      // Clearing first means calling this again replaces the list instead of adding duplicate
      // entries.
      comboBox.Properties.Items.Clear();

      if (emptyToo)
        comboBox.Properties.Items.Add(string.Empty);

      // AddRange takes an object array, so each unit is cast to object.
      comboBox.Properties.Items.AddRange(CssUnitHelper.AllowedCssUnits.Select(x => (object)x).ToArray());

      if (autoToo)
        comboBox.Properties.Items.Add("auto");
    }
  }

  /// <summary>
  /// Bind Ensure unit handler.
  /// </summary>
  public static void BindEnsureUnitHandler(this MySpinEdit valueControl, MyComboBoxEdit unitControl)
  {
    valueControl.EditValueChanged += (a, b) =>
    {
      var value = valueControl.Value;
      // A zero value is left without a unit, so "0" stays valid with no suffix.
      if (value != decimal.Zero)
      {
        var currentUnit = unitControl.Text?.Trim();
        if (string.IsNullOrEmpty(currentUnit))
          unitControl.SelectedItem = CssUnitHelper.DefaultUnit;
      }
    };
  }

  /// <summary>
  /// Get the value.
  /// </summary>
  public static string GetValue(MySpinEdit valueControl, MyComboBoxEdit unitControl)
  {
    // The invariant culture keeps the decimal point as ".", so 1.5 and "em" give "1.5em". An empty
    // unit gives just "1.5".
    return string.Format(CultureInfo.InvariantCulture, "{0}{1}", valueControl.Value, unitControl.Text);
  }

  /// <summary>
  /// Set the value.
  /// </summary>
  public static void SetValue(MySpinEdit valueControl, MyComboBoxEdit unitControl, string value)
  {
    if (string.IsNullOrEmpty(value))
    {
      // An empty input resets the number to the spin edit's minimum and clears the unit.
      valueControl.Value = valueControl.Properties.MinValue;
      unitControl.Text = null;
    }
    else
    {
      // Descending order tries longer suffixes that share an ending first. If the list held "em"
      // and "rem", "rem" would sort first, so "1.5rem" is not split as "1.5r" plus "em".
      var items = unitControl.Properties.Items.Cast<string>().OrderByDescending(i => i).ToList();

      foreach (var item in items)
      {
        if (!string.IsNullOrEmpty(item))
        {
          if (value.EndsWith(item))
          {
            valueControl.Value = ConvertHelper.ToDecimal(value.Substring(0, value.Length - item.Length), CultureInfo.InvariantCulture, NumberStyles.Number | NumberStyles.AllowExponent);
            unitControl.Text = item;
            return;
          }
        }
      }

      // No listed unit matched, so the whole string is read as a number. "5" gets the default
      // unit, while "0" gets no unit.
      valueControl.Value = ConvertHelper.ToDecimal(value, CultureInfo.InvariantCulture, NumberStyles.Number | NumberStyles.AllowExponent);
      unitControl.SelectedItem = valueControl.Value == decimal.Zero ? null : CssUnitHelper.DefaultUnit;
    }
  }
}
