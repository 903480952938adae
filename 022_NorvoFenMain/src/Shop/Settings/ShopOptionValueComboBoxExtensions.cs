using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues;
using ZetaShortPaths;

namespace NorvoFen.Main.Shop.Settings;

/// <summary>A combo box whose items are <see cref="ShopOptionValueDropDownValue"/>s, read and set by their keys.</summary>
internal static class ShopOptionValueComboBoxExtensions
{
    /// <summary>The key of the selected item; null without a selection.</summary>
    public static string? GetSelectedValue(this MyComboBoxEdit comboBox) =>
        (comboBox.SelectedItem as ShopOptionValueDropDownValue)?.Key;

    /// <summary>
    /// Selects the item with the key (ignoring case and surrounding spaces); an empty or unknown
    /// key selects the item of <paramref name="defaultValue"/>, or none.
    /// </summary>
    public static void SetSelectedValue(this MyComboBoxEdit comboBox, string? value, string? defaultValue)
    {
        if (!select(comboBox, value) && !select(comboBox, defaultValue))
        {
            comboBox.SelectedIndex = -1;
        }
    }

    private static bool select(MyComboBoxEdit comboBox, string? value)
    {
        value = (value ?? string.Empty).Trim();
        if (value.Length == 0) return false;

        foreach (var item in comboBox.Properties.Items)
        {
            if (item is ShopOptionValueDropDownValue dropDownValue && value.EqualsNoCase(dropDownValue.Key))
            {
                comboBox.SelectedItem = dropDownValue;
                return true;
            }
        }

        return false;
    }
}
