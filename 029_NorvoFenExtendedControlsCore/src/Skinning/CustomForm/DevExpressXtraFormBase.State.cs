using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

/// <summary>
/// Keeps the state of single controls of the dialogs between two openings, in the program's
/// storage (<see cref="PersistanceHelper.Storage"/>): a splitter's position, a check box's check,
/// a drop-down list's chosen entry (or the typed text of a free-text box), a grid's column widths
/// and order. The key is the path of control names from the form down to the control.
/// </summary>
public partial class DevExpressXtraFormBase
{
    public static void SaveState(Control control)
    {
        var storage = PersistanceHelper.Storage;
        if (control == null || storage == null) return;

        var key = StateKey(control);
        switch (control)
        {
            case SplitContainerControl split:
                storage.PersistValue(key, split.SplitterPosition.ToString(CultureInfo.InvariantCulture));
                break;
            case SplitContainer split:
                storage.PersistValue(key, split.SplitterDistance.ToString(CultureInfo.InvariantCulture));
                break;
            case CheckEdit check:
                storage.PersistValue(key, check.Checked.ToString(CultureInfo.InvariantCulture));
                break;
            case ComboBoxEdit combo when combo.Properties.TextEditStyle == TextEditStyles.Standard:
                storage.PersistValue(key, combo.Text ?? string.Empty);
                break;
            case ComboBoxEdit combo:
                storage.PersistValue(key, combo.SelectedIndex.ToString(CultureInfo.InvariantCulture));
                break;
        }
    }

    /// <summary>Puts back what <see cref="SaveState(Control)"/> stored; without a stored value the control stays as it is.</summary>
    public static void RestoreState(Control control)
    {
        if (control == null || PersistanceHelper.Storage?.RetrieveValue(StateKey(control)) is not string value) return;

        var isNumber = int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var number);
        switch (control)
        {
            case SplitContainerControl split when isNumber:
                split.SplitterPosition = number;
                break;
            case SplitContainer split when isNumber && number > 0:
                split.SplitterDistance = number;
                break;
            case CheckEdit check when bool.TryParse(value, out var isChecked):
                check.Checked = isChecked;
                break;
            case ComboBoxEdit combo when combo.Properties.TextEditStyle == TextEditStyles.Standard:
                combo.Text = value;
                break;
            case ComboBoxEdit combo when isNumber && number < combo.Properties.Items.Count:
                combo.SelectedIndex = number;
                break;
        }
    }

    /// <summary>Stores the grid's column widths and visible order.</summary>
    public static void SaveState(GridView view)
    {
        var storage = PersistanceHelper.Storage;
        if (view?.GridControl == null || storage == null) return;

        var columns = view.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>()
            .Where(c => !string.IsNullOrEmpty(c.FieldName))
            .Select(c => string.Join(@":", c.FieldName, c.Width.ToString(CultureInfo.InvariantCulture), c.VisibleIndex.ToString(CultureInfo.InvariantCulture)));
        storage.PersistValue(StateKey(view.GridControl) + @".View", string.Join(@";", columns));
    }

    public static void RestoreState(GridView view)
    {
        if (view?.GridControl == null || PersistanceHelper.Storage?.RetrieveValue(StateKey(view.GridControl) + @".View") is not string value) return;

        foreach (var entry in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
        {
            var parts = entry.Split(':');
            if (parts.Length != 3) continue;
            var column = view.Columns[parts[0]];
            if (column == null) continue;
            if (int.TryParse(parts[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out var width) && width > 0) column.Width = width;
            if (int.TryParse(parts[2], NumberStyles.Integer, CultureInfo.InvariantCulture, out var index) && column.Visible) column.VisibleIndex = index;
        }
    }

    /// <summary>The names of the control and its parents, top first, e.g. "ReplaceForm.searchForComboBox".</summary>
    internal static string StateKey(Control control)
    {
        var names = new List<string>();
        for (var current = control; current != null; current = current.Parent)
        {
            if (!string.IsNullOrEmpty(current.Name)) names.Insert(0, current.Name);
        }

        return @"ControlState." + string.Join(@".", names);
    }
}
