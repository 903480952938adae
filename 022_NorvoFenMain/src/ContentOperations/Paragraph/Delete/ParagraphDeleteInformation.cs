using System;
using System.Threading.Tasks;
using System.Windows.Forms;
using NorvoFen.Main.UI.MessageBoxes;

namespace NorvoFen.Main.ContentOperations.Paragraph.Delete
{
    /// <summary>
    /// Specifies how Interactive data are to handled and notified
    /// Specifies which kind of warning/confirmation is checked
    /// Created: 06.02.2016
    /// </summary>
    internal sealed class ParagraphDeleteInformation
    {
        /// <summary>
        /// When false, deletion starts without a yes/no prompt; the symlink warning is still
        /// checked.
        /// </summary>
        public bool WantConfirm { get; set; } = true;
        /// <summary>
        /// When false, paragraphs are deleted without recycler notification, so they cannot be
        /// restored from the recycler.
        /// </summary>
        public bool WantRecycler { get; set; } = true;
        /// <summary>
        /// Null means the application's standard message box is used.
        /// </summary>
        public Func<MessageBoxComponentInformation, Task<DialogResult>> ConfirmAsync { get; set; }
    }
}
