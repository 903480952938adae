using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Frontend;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Frontend;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendBase;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Tests;

public class LayoutSelectionTests
{
    private static CombinedLargeLayoutSelectionControl createWithLayouts(Form form, int count)
    {
        // As the program does at start: outside the designer.
        DesignModeHelper.TurnOffDesignMode();
        var control = new CombinedLargeLayoutSelectionControl { Width = 400 };
        form.Controls.Add(control);
        var infos = Enumerable.Range(1, count).Select(i => new BaseLayoutInfo { UniqueID = 100 + i, Text = $"L{i}" }).ToArray();
        control.AddLayouts(infos, false);
        return control;
    }

    [Fact]
    public void An_item_added_to_an_empty_child_tab_header_is_kept()
    {
        DesignModeHelper.TurnOffDesignMode();
        using var header = new MyGeneralChildTabHeaderControl();

        header.AddItem(new BaseHeaderItemInfo { Title = "first" });

        Assert.Equal(1, header.ItemCount);
        Assert.Equal("first", header.GetHeaderItemAt(0)?.Title);
    }

    [Fact]
    public void Selecting_a_layout_raises_the_events_and_reports_the_selection()
    {
        using var form = new Form();
        var control = createWithLayouts(form, 3);
        var changed = new List<int>();
        control.SelectedLayoutChanged += (_, e) => changed.Add(e.Index);

        Assert.Equal(3, control.ElementCount);
        Assert.Equal(-1, control.SelectedIndex);

        control.SelectLayoutByUniqueID(102, animate: false);

        Assert.Equal(1, control.SelectedIndex);
        Assert.Equal("L2", control.GetSelectedLayout()?.Text);
        Assert.Equal([1], changed);

        control.RemoveSelection();
        Assert.Equal(-1, control.SelectedIndex);
    }

    [Fact]
    public void A_cancelled_change_and_paused_events_leave_no_trace()
    {
        using var form = new Form();
        var control = createWithLayouts(form, 3);
        control.SelectLayoutByIndex(0, false);

        control.SelectedLayoutChanging += (_, e) => e.Cancel = e.Index == 2;
        control.SelectLayoutByIndex(2, false);
        Assert.Equal(0, control.SelectedIndex);

        var raised = 0;
        control.SelectedLayoutChanged += (_, _) => raised++;
        control.EventsPaused = true;
        control.SelectLayoutByIndex(1, false);
        Assert.Equal(1, control.SelectedIndex);
        Assert.Equal(0, raised);
    }

    [Fact]
    public void The_first_tab_added_to_an_empty_strip_is_shown_and_selected()
    {
        using var form = new Form();
        var strip = new CombinedTopSelectionSelectionControl();
        form.Controls.Add(strip);

        strip.AddItem(new BaseTabItemInfo { Title = "T1" });

        Assert.Equal(1, strip.ItemCount);
        Assert.Equal("T1", strip.GetSelectedHeaderItem()?.Title);
    }

    [Fact]
    public void Enter_on_the_widget_tiles_clicks_once_and_is_consumed()
    {
        DesignModeHelper.TurnOffDesignMode();
        using var form = new Form();
        var tiles = new WidgetSelectRootControl();
        form.Controls.Add(tiles);
        tiles.AddWidgets([new BaseWidgetInfo { Text = "W1" }, new BaseWidgetInfo { Text = "W2" }]);
        var clicks = 0;
        tiles.WidgetClick += (_, _) => clicks++;

        var msg = Message.Create(tiles.Handle, 0x0100 /* WM_KEYDOWN */, (IntPtr)Keys.Enter, IntPtr.Zero);
        Assert.True(tiles.PreProcessMessage(ref msg));
        Assert.Equal(1, clicks);
    }
}
