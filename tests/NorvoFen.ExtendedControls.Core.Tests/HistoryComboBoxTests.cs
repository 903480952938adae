using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;

namespace NorvoFen.ExtendedControls.Core.Tests;

public class HistoryComboBoxTests
{
    [Fact]
    public void Entries_go_to_the_top_once_and_survive_save_and_load()
    {
        using var form = new Form { Name = "SearchFindForm" };
        var combo = new HistoryComboBox { Name = "searchForComboBox", MaxHistoryCount = 3 };
        form.Controls.Add(combo);

        foreach (var text in new[] { "a", "b", "a", " ", "c", "d" })
        {
            combo.Text = text;
            combo.AddHistoryItem();
        }

        // "a" was entered again (moved to the top, not doubled), blank text is not kept, the oldest falls off.
        Assert.Equal(["d", "c", "a"], combo.Properties.Items.Cast<object>().Select(i => i.ToString()).ToArray());

        combo.SaveHistory();
        combo.Properties.Items.Clear();
        combo.Text = "typed";
        combo.LoadHistory();

        Assert.Equal(["d", "c", "a"], combo.Properties.Items.Cast<object>().Select(i => i.ToString()).ToArray());
        Assert.Equal("typed", combo.Text);
    }
}
