/*
 * Options for a container delete, all with defaults: confirm first, use the recycler, and, when
 * ConfirmAsync is null, show a real message box.
 */
using System.Windows.Forms;
using System;
using NorvoFen.Main.UI.MessageBoxes;

using System.Threading.Tasks;

namespace NorvoFen.Main.ContentOperations.Container.Delete
{
    internal sealed class ContainerDeleteInformation
    {
        public Func<MessageBoxComponentInformation, Task<DialogResult>> ConfirmAsync { get; set; }
        public bool WantConfirm { get; set; } = true;
        public bool WantRecycler { get; set; } = true;
    }
}
