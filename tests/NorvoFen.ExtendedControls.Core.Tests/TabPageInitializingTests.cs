using DevExpress.XtraTab;
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;
using NorvoFen.ExtendedControls.Core.Skinning.CustomWizardHandMade;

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

    [Fact]
    public void A_wizard_without_a_footer_panel_loads()
    {
        DesignModeHelper.TurnOffDesignMode();
        using var form = new System.Windows.Forms.Form();
        var wizard = new MyWizardTabControl();
        wizard.TabPages.Add(new XtraTabPage { Text = "step" });
        form.Controls.Add(wizard);
        // Added after the wizard's own Load handler, so it runs only when that one did not throw.
        var loaded = false;
        form.Load += (_, _) => loaded = true;

        form.Show();

        Assert.True(loaded);
    }
}
