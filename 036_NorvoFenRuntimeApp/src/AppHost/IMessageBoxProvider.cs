#if NETFRAMEWORK || WINDOWS
using System.Windows.Forms;

namespace NorvoFen.RuntimeApp.AppHost
{
    /// <summary>
    /// Shows a message box for the program, or (in a program that nobody sits in front of)
    /// answers it without showing it. Only the WinForms programs have it.
    /// </summary>
    public interface IMessageBoxProvider
    {
        DialogResult MessageBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon);

        DialogResult MessageBoxShow(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton);
    }
}
#endif
