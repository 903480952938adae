using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Tests;

/// <summary>The stand-in's tree list and tab control on a shown form, driven by window messages as the user drives them.</summary>
public class TreeListAndTabOnFormTests
{
    private const int WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202, WM_KEYDOWN = 0x0100;

    private static void OnShownForm(Action<Form> test)
    {
        using var form = new Form { Width = 300, Height = 250 };
        form.Show();
        Application.DoEvents();
        try { test(form); }
        finally { form.Close(); }
    }

    /// <summary>Delivers a message to the control's window procedure, as the window system does.</summary>
    private static void Send(Control control, int msg, int wParam, int lParam)
    {
        var args = new object[] { Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam) };
        typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(control, args);
        Application.DoEvents();
    }

    private static void Click(Control control, Point point)
    {
        Send(control, WM_LBUTTONDOWN, 1, (point.Y << 16) | point.X);
        Send(control, WM_LBUTTONUP, 0, (point.Y << 16) | point.X);
    }

    private static Point Middle(Rectangle r) => new(r.Left + r.Width / 2, r.Top + r.Height / 2);

    private static TreeList ShowTree(Form form, out TreeListNode site, out TreeListNode page)
    {
        var tree = new TreeList { Dock = DockStyle.Fill };
        tree.OptionsView.ShowColumns = false;
        tree.Columns.AddVisible("Name");
        form.Controls.Add(tree);
        site = tree.AppendNode(new object[] { "Site" }, null, "site");
        page = tree.AppendNode(new object[] { "Page" }, site, "page");
        tree.AppendNode(new object[] { "Other" }, null, "other");
        tree.Refresh();
        return tree;
    }

    [Fact]
    public void AppendedNodesShowAsRowsAndAClickFocusesOne()
    {
        OnShownForm(form =>
        {
            var tree = ShowTree(form, out var site, out _);
            // The first node appended is focused.
            Assert.Equal(site, tree.FocusedNode);
            var focused = new List<string>();
            tree.FocusedNodeChanged += (s, e) => focused.Add($"{e.OldNode?.Tag}>{e.Node?.Tag}");

            // The child stays hidden under its collapsed parent.
            Assert.Equal(new object[] { "Site", "Other" }, tree.ViewInfo.RowsInfo.Select(r => r.Node[0]));

            var other = tree.ViewInfo.RowsInfo[1];
            Click(tree, Middle(other.Cells[0].Bounds));

            Assert.Equal(other.Node, tree.FocusedNode);
            Assert.True(other.Node.Selected);
            Assert.False(site.Selected);
            Assert.Equal(new[] { "site>other" }, focused);
        });
    }

    [Fact]
    public void ExpandButtonClickShowsChildrenAndBeforeCollapseCanRefuse()
    {
        OnShownForm(form =>
        {
            var tree = ShowTree(form, out var site, out var page);
            var events = new List<string>();
            tree.AfterExpand += (s, e) => events.Add("expanded " + e.Node.Tag);
            tree.BeforeCollapse += (s, e) => { events.Add("collapse? " + e.Node.Tag); e.CanCollapse = false; };

            Click(tree, Middle(tree.ViewInfo.RowsInfo[site].ButtonBounds));
            tree.Refresh();
            Assert.True(site.Expanded);
            Assert.NotNull(tree.ViewInfo.RowsInfo[page]);

            // Left on the expanded, focused node asks to collapse it; the handler refuses.
            tree.FocusedNode = site;
            tree.Focus();
            Send(tree, WM_KEYDOWN, (int)Keys.Left, 0);
            Assert.True(site.Expanded);
            Assert.Equal(new[] { "expanded site", "collapse? site" }, events);
        });
    }

    [Fact]
    public void DownKeyMovesFocusToTheNextVisibleNode()
    {
        OnShownForm(form =>
        {
            var tree = ShowTree(form, out var site, out var page);
            site.Expanded = true;
            tree.FocusedNode = site;
            tree.Focus();

            Send(tree, WM_KEYDOWN, (int)Keys.Down, 0);
            Assert.Equal(page, tree.FocusedNode);
        });
    }

    [Fact]
    public void ClickOnTabHeaderSwitchesPageAndChangingCanCancel()
    {
        OnShownForm(form =>
        {
            var tabs = new XtraTabControl { Dock = DockStyle.Fill };
            form.Controls.Add(tabs);
            var first = tabs.TabPages.Add("First");
            var second = tabs.TabPages.Add("Second");
            var changes = new List<string>();
            tabs.SelectedPageChanged += (s, e) => changes.Add($"{e.PrevPage.Text}>{e.Page.Text}");
            tabs.Refresh();

            // The headers lie side by side from the left: "First", then "Second".
            Click(tabs, new Point(80, 10));
            Assert.Equal(second, tabs.SelectedTabPage);
            Assert.True(second.Visible);
            Assert.False(first.Visible);

            tabs.SelectedPageChanging += (s, e) => e.Cancel = true;
            tabs.SelectedTabPageIndex = 0;
            Assert.Equal(second, tabs.SelectedTabPage);
            Assert.Equal(new[] { "First>Second" }, changes);
        });
    }
}
