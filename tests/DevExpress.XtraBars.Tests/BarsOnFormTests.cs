using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;

namespace DevExpress.XtraBars.Tests;

/// <summary>Bars, popup menus and the ribbon on a shown form, driven by window messages as the user drives them.</summary>
public class BarsOnFormTests
{
    private const int WM_MOUSEMOVE = 0x0200, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202;

    private static void OnShownForm(Action<Form> test)
    {
        using var form = new Form { Width = 500, Height = 300 };
        form.Show();
        Application.DoEvents();
        try { test(form); }
        finally { form.Close(); }
    }

    /// <summary>The mouse moved to the point and clicked there, delivered to the control's window procedure as the window system does.</summary>
    private static void Click(Control control, Point point)
    {
        var lParam = (IntPtr)((point.Y << 16) | point.X);
        var wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic)!;
        wndProc.Invoke(control, new object[] { Message.Create(control.Handle, WM_MOUSEMOVE, IntPtr.Zero, lParam) });
        wndProc.Invoke(control, new object[] { Message.Create(control.Handle, WM_LBUTTONDOWN, (IntPtr)1, lParam) });
        wndProc.Invoke(control, new object[] { Message.Create(control.Handle, WM_LBUTTONUP, IntPtr.Zero, lParam) });
        Application.DoEvents();
    }

    private static Point Center(Rectangle r) => new(r.X + r.Width / 2, r.Y + r.Height / 2);

    [Fact]
    public void ClickingBarButtonReachesItsItemClickHandler()
    {
        OnShownForm(form =>
        {
            var manager = new BarManager();
            manager.BeginInit();
            var top = new BarDockControl { Dock = DockStyle.Top, Manager = manager };
            manager.DockControls.Add(top);
            form.Controls.Add(top);
            manager.Form = form;
            var button = new BarButtonItem { Caption = "Save" };
            var check = new BarCheckItem { Caption = "Bold" };
            manager.Items.AddRange(new BarItem[] { button, check });
            var bar = new Bar(manager, "Tools");
            bar.LinksPersistInfo.AddRange(new[] { new LinkPersistInfo(button), new LinkPersistInfo(check, true) });
            manager.EndInit();
            var clicked = new List<BarItem>();
            button.ItemClick += (s, e) => clicked.Add(e.Item);
            manager.ItemClick += (s, e) => clicked.Add(e.Link.Item);
            Application.DoEvents();

            Click(bar.Control, Center(bar.Control.Items[0].Bounds));
            Assert.Equal(new BarItem[] { button, button }, clicked);

            // The check item toggles on its click; a separator goes before it (BeginGroup).
            Click(bar.Control, Center(bar.Control.Items[2].Bounds));
            Assert.True(check.Checked);
            Assert.Same(top, bar.Control.Parent);
        });
    }

    [Fact]
    public void ClickingPopupMenuItemRaisesItemClickAfterBeforePopup()
    {
        OnShownForm(form =>
        {
            var manager = new BarManager { Form = form };
            var copy = new BarButtonItem(manager, "Copy");
            var hidden = new BarButtonItem(manager, "Hidden") { Visibility = BarItemVisibility.Never };
            var paste = new BarButtonItem(manager, "Paste");
            var menu = new PopupMenu(manager);
            menu.AddItems(new BarItem[] { copy, hidden, paste });
            var events = new List<string>();
            menu.BeforePopup += (s, e) => events.Add("before");
            paste.ItemClick += (s, e) => events.Add(e.Item.Caption);

            menu.ShowPopup(form.PointToScreen(new Point(20, 20)));
            Application.DoEvents();
            Assert.Equal(2, menu.Control.Items.Count);
            Click(menu.Control, Center(menu.Control.Items[1].Bounds));

            Assert.Equal(new[] { "before", "Paste" }, events);
        });
    }

    [Fact]
    public void ClickingRibbonPageHeaderSwitchesPageAndItemClickReachesHandler()
    {
        OnShownForm(form =>
        {
            var ribbon = new RibbonControl();
            var home = new RibbonPage("Home");
            var insert = new RibbonPage("Insert");
            var group = new RibbonPageGroup("Media");
            insert.Groups.Add(group);
            var picture = new BarButtonItem { Caption = "Picture" };
            ribbon.Items.Add(picture);
            group.ItemLinks.Add(picture);
            ribbon.Pages.AddRange(new[] { home, insert });
            form.Controls.Add(ribbon);
            var pageChanges = 0;
            ribbon.SelectedPageChanged += (s, e) => pageChanges++;
            var clicks = 0;
            picture.ItemClick += (s, e) => clicks++;
            ribbon.Refresh();
            Application.DoEvents();

            var y = ribbon.ViewInfo.Header.Bounds.Y + ribbon.ViewInfo.Header.Bounds.Height / 2;
            var x = Enumerable.Range(0, ribbon.Width).First(i => ribbon.ViewInfo.Header.HitTest(new Point(i, y)) == insert);
            Click(ribbon, new Point(x + 2, y));
            Assert.Same(insert, ribbon.SelectedPage);
            Assert.Equal(1, pageChanges);

            ribbon.Refresh();
            Application.DoEvents();
            Click(ribbon, Center(ribbon.ViewInfo.Panel.Groups.Single().Items.Single().Bounds));
            Assert.Equal(1, clicks);
        });
    }
}
