using System;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;

/// <summary>
/// A text combo box that remembers what was entered: AddHistoryItem puts the current text at the
/// top of its list (once, at most MaxHistoryCount entries), SaveHistory and LoadHistory keep the
/// list between sessions under a name made of the form's and the control's names.
/// </summary>
public class HistoryComboBox : MyComboBoxEdit
{
    private const char Separator = '\n';

    [DefaultValue(20)]
    public int MaxHistoryCount { get; set; } = 20;

    /// <summary>Puts the current text at the top of the list; empty text is not kept.</summary>
    public void AddHistoryItem()
    {
        var text = Text;
        if (string.IsNullOrWhiteSpace(text))
        {
            return;
        }

        var items = Properties.Items;
        items.BeginUpdate();
        try
        {
            for (var i = items.Count - 1; i >= 0; i--)
            {
                if (string.Equals(items[i]?.ToString(), text, StringComparison.Ordinal))
                {
                    items.RemoveAt(i);
                }
            }

            items.Insert(0, text);
            while (items.Count > MaxHistoryCount)
            {
                items.RemoveAt(items.Count - 1);
            }
        }
        finally
        {
            items.EndUpdate();
        }

        Text = text;
    }

    public void SaveHistory()
    {
        var values = Properties.Items.Cast<object>().Select(i => i?.ToString()).Where(s => !string.IsNullOrEmpty(s));
        PersistanceHelper.SaveValue(storageName, string.Join(Separator, values));
    }

    /// <summary>Replaces the list by the stored one; the text is left as it is.</summary>
    public void LoadHistory()
    {
        var stored = PersistanceHelper.RestoreValue(storageName, string.Empty) as string ?? string.Empty;
        var items = Properties.Items;
        items.BeginUpdate();
        try
        {
            items.Clear();
            foreach (var value in stored.Split(Separator, StringSplitOptions.RemoveEmptyEntries).Take(MaxHistoryCount))
            {
                items.Add(value);
            }
        }
        finally
        {
            items.EndUpdate();
        }
    }

    private string storageName => $"HistoryComboBox.{FindForm()?.Name}.{Name}";
}
