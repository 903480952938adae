using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace DevExpress.Tests;

/// <summary>The stand-in's editors on a shown form, driven by window messages as the user drives them.</summary>
public class EditorsOnFormTests
{
    private const int WM_CHAR = 0x0102, WM_LBUTTONDOWN = 0x0201, WM_LBUTTONUP = 0x0202;

    private static void OnShownForm(Action<Form> test)
    {
        using var form = new Form { Width = 300, Height = 200 };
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
    }

    private static void Click(Control control)
    {
        var point = (control.Height / 2 << 16) | 5;
        Send(control, WM_LBUTTONDOWN, 1, point);
        Send(control, WM_LBUTTONUP, 0, point);
        Application.DoEvents();
    }

    [Fact]
    public void TypingIntoTextEditRaisesEditValueChanged()
    {
        OnShownForm(form =>
        {
            var edit = new TextEdit { Left = 10, Top = 10, Width = 150 };
            form.Controls.Add(edit);
            var values = new List<object>();
            edit.EditValueChanged += (s, e) => values.Add(edit.EditValue);

            edit.Focus();
            foreach (var c in "ab") Send(edit.MaskBox, WM_CHAR, c, 0);
            Application.DoEvents();

            Assert.Equal(new object[] { "a", "ab" }, values);
            Assert.Equal("ab", edit.Text);
        });
    }

    [Fact]
    public void ClickingCheckEditTogglesIt()
    {
        OnShownForm(form =>
        {
            var check = new CheckEdit { Left = 10, Top = 40, Width = 150, Text = "Option" };
            form.Controls.Add(check);
            var changes = 0;
            check.CheckedChanged += (s, e) => changes++;

            Click(check);
            Assert.True(check.Checked);
            Assert.Equal(true, check.EditValue);

            Click(check);
            Assert.False(check.Checked);
            Assert.Equal(2, changes);
        });
    }

    [Fact]
    public void ClickingSimpleButtonReachesHandlerAndClosesDialog()
    {
        OnShownForm(form =>
        {
            var button = new SimpleButton { Left = 10, Top = 80, Text = "OK", DialogResult = DialogResult.OK };
            form.Controls.Add(button);
            var clicks = 0;
            button.Click += (s, e) => clicks++;

            Click(button);

            Assert.Equal(1, clicks);
            Assert.Equal(DialogResult.OK, form.DialogResult);
        });
    }
}
