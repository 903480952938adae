using DevExpress.XtraTab;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

namespace NorvoFen.ExtendedControls.Core.Tests;

public class TabPageInitializingTests
{
    private sealed class TabbedForm : DevExpressXtraFormBase
    {
        public readonly XtraTabControl Tabs = new();

        public void Connect() => ConnectTabControlInitializingEvents(Tabs);
    }

    [Fact]
    public void Each_tab_page_is_initialized_once_when_it_is_first_shown()
    {
        using var form = new TabbedForm();
        var first = new XtraTabPage { Text = "first" };
        var second = new XtraTabPage { Text = "second" };
        form.Tabs.TabPages.Add(first);
        form.Tabs.TabPages.Add(second);
        form.Controls.Add(form.Tabs);
        var initialized = new List<XtraTabPage>();
        form.InitializeTabPage += (_, e) => initialized.Add(e.TabPage);

        form.Connect();
        form.Tabs.SelectedTabPage = second;
        form.Tabs.SelectedTabPage = first;

        Assert.Equal(new[] { first, second }, initialized);
    }
}
