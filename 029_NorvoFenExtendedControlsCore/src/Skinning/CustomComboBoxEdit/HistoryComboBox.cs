using System.ComponentModel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;

/// <summary>
/// A free-text drop-down that offers the texts entered before: the last entered text comes first,
/// each text once, at most <see cref="MaxHistoryCount"/> of them. The history is kept in the
/// program's storage (<see cref="PersistanceHelper.Storage"/>) under the control's name path.
/// </summary>
public class HistoryComboBox : MyComboBoxEdit
{
    private const char HistorySeparator = '\n';

    [DefaultValue(20)]
    public int MaxHistoryCount { get; set; } = 20;

    /// <summary>Puts the current text at the top of the history (an empty text is not kept).</summary>
    public void AddHistoryItem()
    {
        var text = Text;
        if (string.IsNullOrWhiteSpace(text)) return;

        var items = Properties.Items;
        for (var i = items.Count - 1; i >= 0; i--)
        {
            if (string.Equals(Convert.ToString(items[i]), text, StringComparison.Ordinal)) items.RemoveAt(i);
        }

        items.Insert(0, text);
        while (items.Count > MaxHistoryCount) items.RemoveAt(items.Count - 1);
        Text = text;
    }

    public void SaveHistory()
    {
        PersistanceHelper.Storage?.PersistValue(historyKey(),
            string.Join(HistorySeparator.ToString(), Properties.Items.Cast<object>().Select(Convert.ToString)));
    }

    /// <summary>Fills the list from the stored history; the current text stays.</summary>
    public void LoadHistory()
    {
        if (PersistanceHelper.Storage?.RetrieveValue(historyKey()) is not string value) return;

        var text = Text;
        Properties.Items.Clear();
        foreach (var item in value.Split(new[] { HistorySeparator }, StringSplitOptions.RemoveEmptyEntries).Take(MaxHistoryCount))
        {
            Properties.Items.Add(item);
        }

        Text = text;
    }

    private string historyKey() => DevExpressXtraFormBase.StateKey(this) + @".History";
}
