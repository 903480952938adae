using System;
using System.Windows.Forms;
using DevExpress.XtraBars;

namespace NorvoFen.Main.Main.LeftPageSection
{
    /// <summary>
    /// Closes a popup menu when the window it was opened over loses the focus (for example when the
    /// user switches to another program), so that the menu does not stay open on top.
    /// </summary>
    public sealed class PopupMenuCloseHelper
    {
        private readonly PopupMenu _menu;
        private Form _form;

        public PopupMenuCloseHelper(PopupMenu menu)
        {
            _menu = menu ?? throw new ArgumentNullException(nameof(menu));
            _menu.Popup += menu_Popup;
            _menu.CloseUp += menu_CloseUp;
        }

        private void menu_Popup(object sender, EventArgs e)
        {
            unhook();
            _form = Form.ActiveForm;
            if (_form != null) _form.Deactivate += form_Deactivate;
        }

        private void menu_CloseUp(object sender, EventArgs e) => unhook();

        private void form_Deactivate(object sender, EventArgs e)
        {
            unhook();
            _menu.HidePopup();
        }

        private void unhook()
        {
            if (_form != null) _form.Deactivate -= form_Deactivate;
            _form = null;
        }
    }
}
