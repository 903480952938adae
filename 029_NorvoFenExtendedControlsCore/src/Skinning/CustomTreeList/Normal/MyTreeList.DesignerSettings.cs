using System.ComponentModel;
using System.Windows.Forms;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomTreeList.Normal
{
    /// <summary>
    /// Settings the dialogs' designers give the tree, and the notice that the dialog's buttons
    /// must be updated.
    /// </summary>
    public partial class MyTreeList
    {
        private int _leftPadding;

        /// <summary>
        /// Whether the keyboard moves through the nodes (arrow keys, Home, End, Page Up/Down);
        /// off, the tree leaves these keys to its form.
        /// </summary>
        [DefaultValue(true)]
        public bool EnableNavigationList { get; set; } = true;

        /// <summary>Space in pixels left of the nodes.</summary>
        [DefaultValue(0)]
        public int LeftPadding
        {
            get => _leftPadding;
            set
            {
                _leftPadding = value;
                Padding = new Padding(value, Padding.Top, Padding.Right, Padding.Bottom);
            }
        }

        /// <summary>Raised when the selection or the focused node changed, so that the owner updates its UI.</summary>
        public event EventHandler NeedUpdateUI;

        protected override void RaiseSelectionChanged()
        {
            base.RaiseSelectionChanged();
            NeedUpdateUI?.Invoke(this, EventArgs.Empty);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            if (!EnableNavigationList && isNavigationKey(keyData & Keys.KeyCode)) return false;
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (!EnableNavigationList && isNavigationKey(e.KeyCode)) return;
            base.OnKeyDown(e);
        }

        private static bool isNavigationKey(Keys key) =>
            key is Keys.Up or Keys.Down or Keys.Left or Keys.Right or Keys.Home or Keys.End or Keys.PageUp or Keys.PageDown;
    }
}
