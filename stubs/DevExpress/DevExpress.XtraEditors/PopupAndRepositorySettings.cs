// Stand-in for the parts of DevExpress.XtraEditors that 022 (the main program) uses:
// the popup container form (DevExpress.XtraEditors.Popup) that shows a PopupContainerControl, the popup
// events QueryPopUp / QueryCloseUp, repository-item settings (action button, mouse wheel, context image,
// token edit, time part of the date edit, check edit width), the display format's culture, mask settings
// set by name, the split panels' minimum size and the drop-down button's menu manager.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>The window a PopupContainerEdit shows its PopupContainerControl in: borderless (or a sizeable
    /// tool window), below the editor, owned by the editor's form. Escape cancels; with CloseOnLostFocus it
    /// closes when another window (not one it owns) takes the focus.</summary>
    public class PopupContainerForm : Form
    {
        private readonly PopupContainerControl _control;
        private readonly DockStyle _controlDock;
        private readonly Control _controlParent;

        public PopupContainerForm(PopupContainerEdit ownerEdit, PopupContainerControl control)
        {
            OwnerEdit = ownerEdit;
            _control = control;
            _controlDock = control.Dock;
            _controlParent = control.Parent;
            var p = ownerEdit.Properties;
            FormBorderStyle = p.PopupSizeable ? FormBorderStyle.SizableToolWindow : FormBorderStyle.None;
            ControlBox = p.ShowPopupCloseButton;
            Text = string.Empty;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            ClientSize = p.PopupFormSize.IsEmpty ? control.Size : p.PopupFormSize;
            if (!p.PopupFormMinSize.IsEmpty) MinimumSize = p.PopupFormMinSize;
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
            control.Visible = true;
        }

        public PopupContainerEdit OwnerEdit { get; }

        public void ShowPopup(Point screenLocation)
        {
            Location = screenLocation;
            var owner = OwnerEdit.FindForm();
            if (owner != null) Show(owner); else Show();
        }

        /// <summary>Hands the container control back to where it came from before the form goes.</summary>
        internal void ReleaseControl()
        {
            if (_control.Parent != this) return;
            Controls.Remove(_control);
            _control.Dock = _controlDock;
            if (_controlParent != null && !_controlParent.IsDisposed) _controlParent.Controls.Add(_control);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) { OwnerEdit.CancelPopup(); e.Handled = true; return; }
            base.OnKeyDown(e);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (OwnerEdit.Properties.CloseOnLostFocus && OwnedForms.All(f => !f.Visible) && OwnerEdit.IsPopupOpen) OwnerEdit.ClosePopup();
        }
    }
}

namespace DevExpress.XtraEditors
{
    public partial class PopupContainerControl
    {
        /// <summary>The repository item of the popup container editor this control is the popup of.</summary>
        public RepositoryItemPopupContainerEdit PopupContainerProperties { get; internal set; }
    }

    public partial class ButtonEdit { }

    public partial class BaseEdit
    {
        /// <summary>Whether a layout control sizes the editor to its contents.</summary>
        public bool AutoSizeInLayoutControl { get; set; }
        public IDXMenuManager MenuManager { get; set; }
        public void BeginInit() => ((ISupportInitialize)this).BeginInit();
        public void EndInit() => ((ISupportInitialize)this).EndInit();
    }

    public partial class PanelControl
    {
        public void BeginInit() => ((ISupportInitialize)this).BeginInit();
        public void EndInit() => ((ISupportInitialize)this).EndInit();
    }

    public partial class SplitGroupPanel
    {
        /// <summary>The size the splitter leaves this panel at least.</summary>
        public int MinSize { get; set; }
    }

    public partial class DropDownButton
    {
        public IDXMenuManager MenuManager { get; set; }

        public void HideDropDown()
        {
            if (DropDownControl is ContextMenuStrip menu) menu.Close();
            else if (DropDownControl is IDXDropDownControl dx) dx.Hide();
        }
    }

    public partial class BaseCheckedListBoxControl
    {
        public DefaultBoolean AllowHtmlDraw { get; set; }
        public bool ShowFocusRect { get; set; } = true;
        public DefaultBoolean ShowToolTipForTrimmedText { get; set; }
    }

    /// <summary>The image shown at the text's left in a text editor.</summary>
    public class ContextImageOptions
    {
        public Image Image { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public partial class MaskSettings
    {
        private readonly Dictionary<string, object> _values = new();

        /// <summary>Sets a mask option by name ("mask" is the mask expression).</summary>
        public void Set(string name, object value)
        {
            _values[name] = value;
            if (name == "mask") MaskExpression = Convert.ToString(value);
        }

        public object Get(string name) => _values.TryGetValue(name, out var v) ? v : null;
    }
}

namespace DevExpress.XtraEditors
{
    public enum TokenEditAutoHeightMode { Default, Expand, RestrictedExpand }
    public enum TokenEditPopupFilterMode { Default, StartWith, Contains }
}

namespace DevExpress.XtraEditors.Repository
{
    public partial class RepositoryItem
    {
        /// <summary>Ends a BeginUpdate without applying the changes.</summary>
        public virtual void CancelUpdate() { }
        public bool AllowMouseWheel { get; set; } = true;
    }

    public partial class RepositoryItemTextEdit
    {
        public ContextImageOptions ContextImageOptions { get; } = new();
        /// <summary>The mask expression (the older name of Mask.EditMask).</summary>
        public string EditMask { get => Mask.EditMask; set => Mask.EditMask = value; }
    }

    public partial class RepositoryItemButtonEdit
    {
        /// <summary>The button that Ctrl+Enter presses (-1: none).</summary>
        public int ActionButtonIndex { get; set; }

        /// <summary>Puts the default (ellipsis) button in the empty button collection.</summary>
        public virtual void CreateDefaultButton()
        {
            if (Buttons.Count == 0) Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
        }
    }

    public partial class RepositoryItemPopupBase
    {
        public event CancelEventHandler QueryCloseUp;
        /// <summary>Raises QueryPopUp; true when a handler refuses the popup.</summary>
        protected internal bool RaiseQueryPopUp() { var e = new CancelEventArgs(); QueryPopUp?.Invoke(OwnerEdit, e); return e.Cancel; }
        /// <summary>Raises QueryCloseUp; true when a handler keeps the popup open.</summary>
        protected internal bool RaiseQueryCloseUp() { var e = new CancelEventArgs(); QueryCloseUp?.Invoke(OwnerEdit, e); return e.Cancel; }
    }

    public partial class RepositoryItemPopupContainerEdit
    {
        private PopupContainerControl _popupControl;
        public bool CloseOnLostFocus { get; set; } = true;
    }

    public partial class RepositoryItemTokenEdit
    {
        public TokenEditAutoHeightMode AutoHeightMode { get; set; }
        public int DropDownRowCount { get; set; } = 7;
        public TokenEditPopupFilterMode PopupFilterMode { get; set; }
    }

    public partial class RepositoryItemDateEdit
    {
        /// <summary>Settings of the time editor in the calendar drop-down.</summary>
        public RepositoryItemTimeEdit CalendarTimeProperties { get; } = new();
        public DefaultBoolean CalendarTimeEditing { get; set; }
    }

    /// <summary>Time editor settings (the time part of a date edit's drop-down).</summary>
    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
        public DisplayFormat DisplayFormat { get; } = new DisplayFormat();
        public DisplayFormat EditFormatSettings { get; } = new DisplayFormat();
        public new DisplayFormat EditFormat => EditFormatSettings;
    }

    public partial class RepositoryItemCheckEdit
    {
        /// <summary>Whether the check edit is as wide as its glyph and caption.</summary>
        public bool AutoWidth { get; set; }
    }

    public partial class RepositoryItemTrackBar
    {
        public bool AutoSize { get; set; } = true;
    }

    public partial class DisplayFormat
    {
        /// <summary>The culture (or other format provider) the format string is applied with.</summary>
        public IFormatProvider Format { get; set; }
    }
}
