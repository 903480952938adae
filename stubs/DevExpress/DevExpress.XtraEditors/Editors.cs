// Stand-in for the DevExpress editors (BaseEdit, TextEdit, ButtonEdit, CheckEdit, ...): System.Windows.Forms
// controls whose settings live in a repository item; text editors type into an inner TextBox (the
// mask box), and every edit value change raises EditValueChanging/EditValueChanged.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data.Mask;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
    /// <summary>An editor: settings in Properties, a value in EditValue, drawn by its view info and painter.</summary>
    [ToolboxItem(false)]
    public partial class BaseEdit : BaseControl, ISupportInitialize
    {
        void ISupportInitialize.BeginInit() => SuspendLayout();
        void ISupportInitialize.EndInit() => ResumeLayout(true);

        /// <summary>Lets the owner change the text shown for a value (the repository item's event).</summary>
        public event CustomDisplayTextEventHandler CustomDisplayText { add => Properties.CustomDisplayText += value; remove => Properties.CustomDisplayText -= value; }

        private RepositoryItem _properties;
        private BaseEditViewInfo _viewInfo;
        private BaseEditPainter _painter;
        private object _editValue;

        public BaseEdit() { TabStop = true; }

        public virtual string EditorTypeName => "BaseEdit";

        /// <summary>Colours and font live in Properties.Appearance; unset, the editor's own default applies.</summary>
        public override Color BackColor
        {
            get => Properties.Appearance.Options.UseBackColor ? Properties.Appearance.BackColor : DefaultEditBackColor;
            set => Properties.Appearance.BackColor = value;
        }

        public override Color ForeColor
        {
            get => Properties.Appearance.Options.UseForeColor ? Properties.Appearance.ForeColor : base.ForeColor;
            set => Properties.Appearance.ForeColor = value;
        }

        public override Font Font
        {
            get => Properties.Appearance.Options.UseFont ? Properties.Appearance.Font : base.Font;
            set { Properties.Appearance.Font = value; OnFontChanged(EventArgs.Empty); }
        }

        protected virtual Color DefaultEditBackColor => SystemColors.Window;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RepositoryItem Properties
        {
            get
            {
                if (_properties == null)
                {
                    _properties = CreateRepositoryItem();
                    _properties.SetOwnerEdit(this);
                }
                return _properties;
            }
        }

        protected virtual RepositoryItem CreateRepositoryItem() =>
            EditorRegistrationInfo.Default.Editors[EditorTypeName]?.CreateRepositoryItem() ?? new RepositoryItem();

        [Browsable(false)] public BaseEditViewInfo ViewInfo => _viewInfo ??= Properties.CreateViewInfo();
        protected internal BaseEditPainter Painter => _painter ??= Properties.CreatePainter();
        public override BaseControlViewInfo GetViewInfo() => ViewInfo;
        protected void UpdateViewInfo() { _viewInfo = null; _painter = null; }

        /// <summary>Smallest height that shows one line of text: the font height plus what border and margins take.</summary>
        public virtual int CalcMinHeight()
        {
            const int probeHeight = 100;
            ViewInfo.CalcViewInfo(null, new Rectangle(0, 0, Math.Max(1, Width), probeHeight));
            var result = ViewInfo.PaintAppearance.GetFont().Height + probeHeight - ViewInfo.ContentRect.Height;
            ViewInfo.CalcViewInfo(null, ClientRectangle);
            return result;
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        [Bindable(true)]
        public virtual object EditValue
        {
            get => _editValue;
            set
            {
                if (Equals(_editValue, value)) return;
                var changing = new ChangingEventArgs(_editValue, value);
                OnEditValueChanging(changing);
                if (changing.Cancel) { OnEditValueRejected(); return; }
                _editValue = changing.NewValue;
                OnEditValueChanged();
            }
        }

        public object OldEditValue { get; private set; }
        public bool IsModified { get; set; }
        public virtual string DisplayText => Properties.GetDisplayText(EditValue);
        public bool ReadOnly { get => Properties.ReadOnly; set => Properties.ReadOnly = value; }
        public virtual BorderStyles BorderStyle { get => Properties.BorderStyle; set => Properties.BorderStyle = value; }
        public virtual bool IsEditorActive => Focused || ContainsFocus;
        public virtual bool EditorContainsFocus => ContainsFocus;

        protected virtual void OnEditValueChanging(ChangingEventArgs e)
        {
            Properties.RaiseEditValueChanging(e);
            EditValueChanging?.Invoke(this, e);
        }

        protected virtual void OnEditValueRejected() { }

        protected virtual void OnEditValueChanged()
        {
            IsModified = true;
            Properties.RaiseEditValueChanged(EventArgs.Empty);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            LayoutChanged();
        }

        public virtual bool DoValidate() { OldEditValue = EditValue; return true; }
        public virtual void Reset() => EditValue = null;
        public virtual void SelectAll() { }
        public virtual void SendKey(object message, KeyEventArgs e) => OnKeyDown(e);

        protected internal virtual void OnPropertiesChanged()
        {
            _viewInfo?.ResetPainters();
            if (Properties.AutoHeight) UpdateAutoHeight();
            LayoutChanged();
        }

        /// <summary>Height the editor takes when Properties.AutoHeight is on; 0 keeps the set height.</summary>
        protected virtual int CalcAutoHeight() => 0;

        protected void UpdateAutoHeight()
        {
            var h = CalcAutoHeight();
            if (h > 0 && Height != h) Height = h;
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (_properties != null && Properties.AutoHeight) { var h = CalcAutoHeight(); if (h > 0) height = h; }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); if (Properties.AutoHeight) UpdateAutoHeight(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); if (Properties.AutoHeight) UpdateAutoHeight(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            using var cache = new GraphicsCache(e);
            ViewInfo.CalcViewInfo(e.Graphics, ClientRectangle);
            Painter.Draw(new ControlGraphicsInfoArgs(ViewInfo, cache, ClientRectangle));
            base.OnPaint(e);
        }

        protected override void OnKeyDown(KeyEventArgs e) { Properties.RaiseKeyDown(e); base.OnKeyDown(e); }
        protected override void OnKeyPress(KeyPressEventArgs e) { Properties.RaiseKeyPress(e); base.OnKeyPress(e); }
    }

    /// <summary>The TextBox inside a text editor that takes the typed text.</summary>
    [ToolboxItem(false)]
    public class TextBoxMaskBox : TextBox
    {
        public TextBoxMaskBox(TextEdit owner) { OwnerEdit = owner; BorderStyle = System.Windows.Forms.BorderStyle.None; }
        public TextEdit OwnerEdit { get; }
        public MaskManager MaskManager { get; set; }
        public string MaskBoxText { get => Text; set => Text = value; }
        public new void SelectAll() => base.SelectAll();

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (!e.Handled && MaskManager != null && !char.IsControl(e.KeyChar) && !MaskManager.IsAcceptable(Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.KeyChar.ToString())))
                e.Handled = true;
        }
    }

    /// <summary>Single-line text editor; the text typed into the mask box becomes the edit value.</summary>
    public class TextEdit : BaseEdit
    {
        private bool _syncing;
        private MaskManager _maskManager;

        public TextEdit()
        {
            MaskBox = new TextBoxMaskBox(this);
            MaskBox.TextChanged += (s, e) => OnMaskBoxTextChanged();
            MaskBox.KeyDown += (s, e) => OnKeyDown(e);
            MaskBox.KeyUp += (s, e) => OnKeyUp(e);
            MaskBox.KeyPress += (s, e) => OnKeyPress(e);
            MaskBox.GotFocus += (s, e) => LayoutChanged();
            MaskBox.LostFocus += (s, e) => { LayoutChanged(); UpdateNullValuePrompt(); };
            MaskBox.MouseEnter += (s, e) => OnMouseEnter(e);
            MaskBox.MouseLeave += (s, e) => OnMouseLeave(e);
            MaskBox.Click += (s, e) => OnClick(e);
            Controls.Add(MaskBox);
            SetStyle(ControlStyles.Selectable, true);
        }

        public override string EditorTypeName => "TextEdit";
        [Browsable(false)] public TextBoxMaskBox MaskBox { get; }
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)base.Properties;
        public new TextEditViewInfo ViewInfo => (TextEditViewInfo)base.ViewInfo;

        public override string Text
        {
            get => MaskBox.Text;
            set { MaskBox.Text = value ?? string.Empty; }
        }

        public int SelectionStart { get => MaskBox.SelectionStart; set => MaskBox.SelectionStart = value; }
        public int SelectionLength { get => MaskBox.SelectionLength; set => MaskBox.SelectionLength = value; }
        public string SelectedText { get => MaskBox.SelectedText; set => MaskBox.SelectedText = value; }
        public override void SelectAll() => MaskBox.SelectAll();
        public void Select(int start, int length) => MaskBox.Select(start, length);
        public void DeselectAll() => MaskBox.DeselectAll();
        public void Cut() => MaskBox.Cut();
        public void Copy() => MaskBox.Copy();
        public void Paste() => MaskBox.Paste();
        public void Undo() => MaskBox.Undo();
        public bool CanUndo => MaskBox.CanUndo;
        public void ScrollToCaret() => MaskBox.ScrollToCaret();

        /// <summary>Hides the blinking caret of the mask box (it comes back when the box takes the focus again).</summary>
        protected void HideCaret() => SetCaretVisible(false);

        protected void ShowCaret() => SetCaretVisible(true);

        /// <summary>Win32's HideCaret/ShowCaret on Windows; Mono's WinForms draws its own caret through XplatUI.</summary>
        private void SetCaretVisible(bool visible)
        {
            if (!MaskBox.IsHandleCreated) return;
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                if (visible) NativeCaret.ShowCaret(MaskBox.Handle); else NativeCaret.HideCaret(MaskBox.Handle);
                return;
            }
            var xplatUI = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            xplatUI?.GetMethod("CaretVisible", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public)
                ?.Invoke(null, new object[] { MaskBox.Handle, visible });
        }

        private static class NativeCaret
        {
            [System.Runtime.InteropServices.DllImport("user32.dll")] public static extern bool HideCaret(IntPtr hWnd);
            [System.Runtime.InteropServices.DllImport("user32.dll")] public static extern bool ShowCaret(IntPtr hWnd);
        }

        /// <summary>The mask manager made from Properties.Mask, or none.</summary>
        protected virtual MaskManager CreateMaskManager(MaskProperties mask) => mask.CreateDefaultMaskManager();

        private MaskManager MaskManager => _maskManager ??= CreateMaskManager(Properties.Mask);

        protected virtual void OnMaskBoxTextChanged()
        {
            if (_syncing) return;
            _syncing = true;
            try
            {
                var manager = MaskManager;
                object value = MaskBox.Text;
                if (manager != null) { manager.SetInitialEditText(MaskBox.Text); value = manager.GetCurrentEditValue(); }
                EditValue = value;
            }
            finally { _syncing = false; }
            OnTextChanged(EventArgs.Empty);
        }

        protected override void OnEditValueChanged()
        {
            if (!_syncing)
            {
                _syncing = true;
                try { MaskBox.Text = DisplayText; }
                finally { _syncing = false; }
            }
            base.OnEditValueChanged();
            UpdateNullValuePrompt();
        }

        /// <summary>Whether Properties.NullValuePrompt shows: the value is null (or empty, when asked for)
        /// and the editor does not have the focus (the mask box takes the input then).</summary>
        public bool IsNullValuePromptVisible
        {
            get
            {
                var p = Properties;
                if (string.IsNullOrEmpty(p.NullValuePrompt) || p.ShowNullValuePrompt.HasFlag(ShowNullValuePromptOptions.NoPrompt) || MaskBox.Focused || base.Focused) return false;
                var isNull = EditValue == null || EditValue is DBNull;
                var isEmpty = EditValue is string s && s.Length == 0;
                var showForEmpty = p.NullValuePromptShowForEmptyValue || p.ShowNullValuePrompt.HasFlag(ShowNullValuePromptOptions.EmptyValue);
                return isNull || isEmpty && showForEmpty;
            }
        }

        /// <summary>Hides the mask box while the prompt shows, so the editor draws the prompt in its place.</summary>
        protected void UpdateNullValuePrompt()
        {
            var show = IsNullValuePromptVisible;
            if (MaskBox.Visible == show) MaskBox.Visible = !show;
            Invalidate();
        }

        protected internal override void OnPropertiesChanged()
        {
            MaskBox.ReadOnly = Properties.ReadOnly;
            MaskBox.MaxLength = Properties.MaxLength <= 0 ? 32767 : Properties.MaxLength;
            if (Properties.PasswordChar != '\0') MaskBox.PasswordChar = Properties.PasswordChar;
            MaskBox.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
            MaskBox.CharacterCasing = Properties.CharacterCasing;
            _maskManager = null;
            base.OnPropertiesChanged();
            UpdateNullValuePrompt();
        }

        protected override int CalcAutoHeight()
        {
            var font = Properties.Appearance.Options.UseFont ? Properties.Appearance.Font : Font;
            return font.Height + 8;
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutMaskBox();
        }

        protected override void OnResize(EventArgs e) { base.OnResize(e); LayoutMaskBox(); }

        public override void LayoutChanged() { LayoutMaskBox(); base.LayoutChanged(); }

        private void LayoutMaskBox()
        {
            if (MaskBox == null) return;
            ViewInfo.CalcViewInfo(null, ClientRectangle);
            var rect = ViewInfo.MaskBoxRect;
            if (MaskBox.Bounds != rect) MaskBox.Bounds = rect;
            var appearance = ViewInfo.PaintAppearance;
            if (MaskBox.Font != appearance.Font) MaskBox.Font = appearance.Font;
            MaskBox.ForeColor = appearance.GetForeColor();
            var back = appearance.GetBackColor();
            MaskBox.BackColor = back.IsEmpty || back.A < 255 ? SystemColors.Window : back;
            MaskBox.TextAlign = appearance.TextOptions.HAlignment switch { HorzAlignment.Center => HorizontalAlignment.Center, HorzAlignment.Far => HorizontalAlignment.Right, _ => HorizontalAlignment.Left };
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            MaskBox.Visible = true;
            if (!MaskBox.Focused) MaskBox.Focus();
        }

        protected override void OnLeave(EventArgs e) { base.OnLeave(e); UpdateNullValuePrompt(); }
        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); UpdateNullValuePrompt(); }
        protected override void OnEnabledChanged(EventArgs e) { MaskBox.Enabled = Enabled; base.OnEnabledChanged(e); }
        public override bool Focused => base.Focused || MaskBox.Focused;
    }

    /// <summary>Text editor with buttons; a click on a button raises ButtonClick.</summary>
    public partial class ButtonEdit : TextEdit
    {
        public override string EditorTypeName => "ButtonEdit";
        public new RepositoryItemButtonEdit Properties => (RepositoryItemButtonEdit)base.Properties;
        public new ButtonEditViewInfo ViewInfo => (ButtonEditViewInfo)base.ViewInfo;
        public event ButtonPressedEventHandler ButtonClick { add => Properties.ButtonClick += value; remove => Properties.ButtonClick -= value; }
        public event ButtonPressedEventHandler ButtonPressed { add => Properties.ButtonPressed += value; remove => Properties.ButtonPressed -= value; }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button != MouseButtons.Left) return;
            var hit = ViewInfo.ButtonInfos.FirstOrDefault(b => b.Bounds.Contains(e.Location));
            if (hit?.Button != null && hit.Button.Enabled) PerformClick(hit.Button);
        }

        public void PerformClick(EditorButton button) => OnClickButton(new EditorButtonObjectInfoArgs(button, Properties.Appearance));
        protected virtual void OnClickButton(EditorButtonObjectInfoArgs buttonInfo) => Properties.RaiseButtonClick(new ButtonPressedEventArgs(buttonInfo.Button));

        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); Invalidate(); }
    }

    /// <summary>Button editor with a drop-down: its popup shows on the combo button or Alt+Down.</summary>
    public class PopupBaseEdit : ButtonEdit, DevExpress.Utils.Win.IPopupControl
    {
        /// <summary>The open drop-down window, or null.</summary>
        public Control PopupWindow { get; protected set; }
        public new RepositoryItemPopupBase Properties => (RepositoryItemPopupBase)base.Properties;
        public bool IsPopupOpen { get; private set; }
        public event EventHandler Popup { add => Properties.Popup += value; remove => Properties.Popup -= value; }
        public event ClosedEventHandler Closed { add => Properties.Closed += value; remove => Properties.Closed -= value; }
        /// <summary>Raised before the popup opens; Cancel keeps it closed.</summary>
        public event CancelEventHandler QueryPopUp { add => Properties.QueryPopUp += value; remove => Properties.QueryPopUp -= value; }

        public virtual void ShowPopup() { if (IsPopupOpen || Properties.RaiseQueryPopUp()) return; IsPopupOpen = true; OnPopupShown(); Properties.RaisePopup(); }
        public virtual void ClosePopup() => ClosePopup(PopupCloseMode.Normal);
        public virtual void CancelPopup() => ClosePopup(PopupCloseMode.Cancel);
        protected virtual void ClosePopup(PopupCloseMode mode) { if (!IsPopupOpen || mode == PopupCloseMode.Normal && Properties.RaiseQueryCloseUp()) return; IsPopupOpen = false; OnPopupClosed(mode); PopupWindow = null; Properties.RaiseClosed(new ClosedEventArgs(mode)); }
        protected virtual void OnPopupShown() { }
        protected virtual void OnPopupClosed(PopupCloseMode mode) { }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.Alt && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4) { ShowPopup(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape && IsPopupOpen) { CancelPopup(); e.Handled = true; }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            var hit = ViewInfo.ButtonInfos.FirstOrDefault(b => b.Bounds.Contains(e.Location));
            if (e.Button == MouseButtons.Left && hit?.Button?.Kind is ButtonPredefines.Combo or ButtonPredefines.DropDown)
            {
                if (IsPopupOpen) ClosePopup(); else ShowPopup();
                return;
            }
            base.OnMouseUp(e);
        }
    }

    /// <summary>Combo box: a drop-down list of Properties.Items.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private ToolStripDropDown _dropDown;
        public override string EditorTypeName => "ComboBoxEdit";
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)base.Properties;
        public event EventHandler SelectedIndexChanged { add => Properties.SelectedIndexChanged += value; remove => Properties.SelectedIndexChanged -= value; }
        public event EventHandler SelectedValueChanged { add => Properties.SelectedValueChanged += value; remove => Properties.SelectedValueChanged -= value; }

        public int SelectedIndex
        {
            get => Properties.Items.IndexOf(EditValue);
            set => SelectedItem = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null;
        }

        public object SelectedItem { get => SelectedIndex >= 0 ? EditValue : null; set => EditValue = value; }

        protected override void OnEditValueChanged() { base.OnEditValueChanged(); Properties.RaiseSelectedIndexChanged(); }

        protected override void OnPopupShown()
        {
            _dropDown = new ToolStripDropDown();
            foreach (var item in Properties.Items)
            {
                var captured = item;
                _dropDown.Items.Add(new ToolStripMenuItem(Properties.GetDisplayText(item), null, (s, e) => { EditValue = captured; ClosePopup(); }));
            }
            _dropDown.Closed += (s, e) => { if (IsPopupOpen) ClosePopup(PopupCloseMode.Immediate); };
            PopupWindow = _dropDown;
            _dropDown.Show(this, new Point(0, Height));
        }

        protected override void OnPopupClosed(PopupCloseMode mode) { _dropDown?.Close(); _dropDown?.Dispose(); _dropDown = null; }
    }

    /// <summary>Date editor: the text parses as a date; the popup is a month calendar.</summary>
    public class DateEdit : PopupBaseEdit
    {
        private ToolStripDropDown _dropDown;
        public override string EditorTypeName => "DateEdit";
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)base.Properties;
        public DateTime DateTime { get => EditValue is DateTime d ? d : DateTime.MinValue; set => EditValue = value; }
        public event DevExpress.XtraEditors.Calendar.CustomDrawDayNumberCellEventHandler DrawItem { add => Properties.DrawItem += value; remove => Properties.DrawItem -= value; }

        protected override MaskManager CreateMaskManager(MaskProperties mask)
        {
            if (mask.MaskType == MaskType.None) { mask.MaskType = MaskType.DateTime; mask.EditMask = "d"; }
            return base.CreateMaskManager(mask);
        }

        public override string DisplayText => EditValue is DateTime d ? d.ToString(string.IsNullOrEmpty(Properties.DisplayFormat.FormatString) ? "d" : Properties.DisplayFormat.FormatString) : string.Empty;

        protected override void OnPopupShown()
        {
            var calendar = new MonthCalendar { MaxSelectionCount = 1 };
            if (EditValue is DateTime d) calendar.SetDate(d);
            calendar.DateSelected += (s, e) => { EditValue = e.Start; ClosePopup(); };
            _dropDown = new ToolStripDropDown();
            _dropDown.Items.Add(new ToolStripControlHost(calendar));
            _dropDown.Closed += (s, e) => { if (IsPopupOpen) ClosePopup(PopupCloseMode.Immediate); };
            PopupWindow = _dropDown;
            _dropDown.Show(this, new Point(0, Height));
        }

        protected override void OnPopupClosed(PopupCloseMode mode) { _dropDown?.Close(); _dropDown?.Dispose(); _dropDown = null; }
    }

    /// <summary>Number editor; Up/Down and the spin buttons change the value by Increment within the limits.</summary>
    public class SpinEdit : ButtonEdit
    {
        public override string EditorTypeName => "SpinEdit";
        public new RepositoryItemSpinEdit Properties => (RepositoryItemSpinEdit)base.Properties;
        public decimal Value { get => EditValue == null ? 0 : Convert.ToDecimal(EditValue); set => EditValue = Clamp(value); }

        public SpinEdit() { EditValue = 0m; }

        /// <summary>Raised when the value changed (after EditValueChanged).</summary>
        public event EventHandler ValueChanged;

        protected override void OnEditValueChanged() { base.OnEditValueChanged(); ValueChanged?.Invoke(this, EventArgs.Empty); }

        private decimal Clamp(decimal v)
        {
            if (Properties.MinValue != 0 || Properties.MaxValue != 0) v = Math.Max(Properties.MinValue, Math.Min(Properties.MaxValue, v));
            return Properties.IsFloatValue ? v : Math.Round(v);
        }

        protected override void OnMaskBoxTextChanged()
        {
            if (decimal.TryParse(MaskBox.Text, out _)) base.OnMaskBoxTextChanged();
        }

        public override object EditValue
        {
            get => base.EditValue;
            set => base.EditValue = value is string s ? decimal.TryParse(s, out var d) ? d : base.EditValue : value == null ? null : Convert.ToDecimal(value);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up) { Value += Properties.Increment; e.Handled = true; }
            else if (e.KeyCode == Keys.Down) { Value -= Properties.Increment; e.Handled = true; }
            base.OnKeyDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            var hit = ViewInfo.ButtonInfos.FirstOrDefault(b => b.Bounds.Contains(e.Location));
            if (e.Button == MouseButtons.Left && hit?.Button != null)
            {
                if (hit.Button.Kind == ButtonPredefines.SpinUp) { Value += Properties.Increment; return; }
                if (hit.Button.Kind == ButtonPredefines.SpinDown) { Value -= Properties.Increment; return; }
            }
            base.OnMouseUp(e);
        }
    }

    /// <summary>Multi-line text editor.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit() { MaskBox.Multiline = true; MaskBox.AcceptsReturn = true; MaskBox.ScrollBars = ScrollBars.Vertical; MaskBox.WordWrap = true; }
        public override string EditorTypeName => "MemoEdit";
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)base.Properties;
        public string[] Lines { get => MaskBox.Lines; set => MaskBox.Lines = value; }
        protected override int CalcAutoHeight() => 0;

        protected internal override void OnPropertiesChanged()
        {
            MaskBox.WordWrap = Properties.WordWrap;
            MaskBox.AcceptsReturn = Properties.AcceptsReturn;
            MaskBox.AcceptsTab = Properties.AcceptsTab;
            MaskBox.ScrollBars = Properties.ScrollBars;
            base.OnPropertiesChanged();
        }
    }

    /// <summary>Link editor: a click opens the link (OpenLink may handle it instead).</summary>
    public class HyperLinkEdit : ButtonEdit
    {
        public override string EditorTypeName => "HyperLinkEdit";
        public new RepositoryItemHyperLinkEdit Properties => (RepositoryItemHyperLinkEdit)base.Properties;
        public event OpenLinkEventHandler OpenLink { add => Properties.OpenLink += value; remove => Properties.OpenLink -= value; }

        public HyperLinkEdit() { Cursor = Cursors.Hand; }

        public virtual void ShowBrowser() => ShowBrowser(EditValue);

        protected virtual void ShowBrowser(object linkValue)
        {
            var e = new OpenLinkEventArgs(linkValue);
            if (Properties.RaiseOpenLink(e) || e.EditValue == null) return;
            try { System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.EditValue.ToString()) { UseShellExecute = true }); }
            catch (Exception) { }
        }

        protected override void OnClick(EventArgs e) { base.OnClick(e); if (Properties.SingleClick || Properties.ReadOnly) ShowBrowser(); }
        protected override void OnDoubleClick(EventArgs e) { base.OnDoubleClick(e); if (!Properties.SingleClick) ShowBrowser(); }
    }

    /// <summary>Panel shown as the drop-down of a PopupContainerEdit.</summary>
    [ToolboxItem(false)]
    public partial class PopupContainerControl : PanelControl
    {
        public PopupContainerEdit OwnerEdit { get; internal set; }
    }

    /// <summary>Editor whose drop-down shows a PopupContainerControl.</summary>
    public partial class PopupContainerEdit : PopupBaseEdit
    {
        private DevExpress.XtraEditors.Popup.PopupContainerForm _popupForm;
        public override string EditorTypeName => "PopupContainerEdit";
        public new RepositoryItemPopupContainerEdit Properties => (RepositoryItemPopupContainerEdit)base.Properties;
        public event QueryResultValueEventHandler QueryResultValue { add => Properties.QueryResultValue += value; remove => Properties.QueryResultValue -= value; }
        public event QueryDisplayTextEventHandler QueryDisplayText { add => Properties.QueryDisplayText += value; remove => Properties.QueryDisplayText -= value; }
        public override string DisplayText => Properties.RaiseQueryDisplayText(EditValue, base.DisplayText);

        protected override void OnPopupShown()
        {
            var control = Properties.PopupControl;
            if (control == null) return;
            control.OwnerEdit = this;
            var form = new DevExpress.XtraEditors.Popup.PopupContainerForm(this, control);
            form.FormClosed += (s, e) => { if (_popupForm != s) return; _popupForm.ReleaseControl(); _popupForm = null; if (IsPopupOpen) ClosePopup(PopupCloseMode.Immediate); };
            _popupForm = form;
            PopupWindow = form;
            form.ShowPopup(PointToScreen(new Point(0, Height)));
        }

        protected override void OnPopupClosed(PopupCloseMode mode)
        {
            if (mode != PopupCloseMode.Cancel) EditValue = Properties.RaiseQueryResultValue(EditValue);
            if (_popupForm != null) { var form = _popupForm; _popupForm = null; form.ReleaseControl(); form.Close(); form.Dispose(); }
        }
    }

    /// <summary>Combo with check boxes; the drop-down is a CheckedListBoxControl of Properties.Items and the
    /// edit value is the checked values joined by the separator.</summary>
    public class CheckedComboBoxEdit : PopupContainerEdit
    {
        private ToolStripDropDown _list;
        public override string EditorTypeName => "CheckedComboBoxEdit";
        public new RepositoryItemCheckedComboBoxEdit Properties => (RepositoryItemCheckedComboBoxEdit)base.Properties;

        public void SetEditValue(object value) => EditValue = value;
        public void RefreshEditValue() =>
            EditValue = string.Join(Properties.SeparatorChar + " ", Properties.Items.Where(i => i.Checked).Select(i => Convert.ToString(i.Value)));
        public void CheckAll() { foreach (var i in Properties.Items) i.Checked = true; RefreshEditValue(); }

        protected override void OnPopupShown()
        {
            var list = new CheckedListBoxControl { CheckOnClick = true, Width = Math.Max(Width, 120) };
            foreach (var item in Properties.Items) list.Items.Add(item);
            list.Height = Math.Min(8, Math.Max(1, list.ItemCount)) * list.ItemHeight + 4;
            list.ItemCheck += (s, e) =>
            {
                Properties.RaiseItemCheck(e);
                RefreshEditValue();
            };
            _list = new ToolStripDropDown { Padding = System.Windows.Forms.Padding.Empty };
            _list.Items.Add(new ToolStripControlHost(list) { Margin = System.Windows.Forms.Padding.Empty, Padding = System.Windows.Forms.Padding.Empty });
            _list.Closed += (s, e) => { if (IsPopupOpen) ClosePopup(PopupCloseMode.Immediate); };
            PopupWindow = _list;
            _list.Show(this, new Point(0, Height));
        }

        protected override void OnPopupClosed(PopupCloseMode mode) { _list?.Close(); _list?.Dispose(); _list = null; }
    }

    /// <summary>Text editor that turns separated entries into tokens.</summary>
    public class TokenEdit : TextEdit
    {
        public override string EditorTypeName => "TokenEdit";
        public new RepositoryItemTokenEdit Properties => (RepositoryItemTokenEdit)base.Properties;
        public IEnumerable<TokenEditToken> SelectedItems => (Convert.ToString(EditValue) ?? string.Empty)
            .Split(Properties.Separators.ToArray(), StringSplitOptions.RemoveEmptyEntries)
            .Select(s => s.Trim()).Where(s => s.Length > 0)
            .Select(s => Properties.Tokens.FirstOrDefault(t => Equals(Convert.ToString(t.Value), s)) ?? (isValidTypedToken(s) ? new TokenEditToken(s, s) : null))
            .Where(t => t != null);

        /// <summary>In manual mode, asked for each typed text that is no token of the list; without a handler every text is accepted.</summary>
        public event TokenEditValidateTokenEventHandler ValidateToken;

        private bool isValidTypedToken(string text)
        {
            if (ValidateToken == null) return true;
            var e = new TokenEditValidateTokenEventArgs(text, text);
            ValidateToken(this, e);
            return e.IsValid;
        }
    }

    /// <summary>Check box editor: a click or Space toggles it.</summary>
    public class CheckEdit : BaseEdit
    {
        public CheckEdit()
        {
            base.EditValue = false;
            SetStyle(ControlStyles.Selectable | ControlStyles.StandardClick, true);
        }

        public override string EditorTypeName => "CheckEdit";
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
        public new CheckEditViewInfo ViewInfo => (CheckEditViewInfo)base.ViewInfo;
        public event EventHandler CheckedChanged { add => Properties.CheckedChanged += value; remove => Properties.CheckedChanged -= value; }
        public event EventHandler CheckStateChanged { add => Properties.CheckStateChanged += value; remove => Properties.CheckStateChanged -= value; }

        public override string Text { get => Properties.Caption; set { Properties.Caption = value; base.Text = value; } }
        public bool Checked { get => CheckState == CheckState.Checked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        public CheckState CheckState { get => Properties.GetStateByValue(EditValue); set => EditValue = Properties.GetValueByState(value); }

        /// <summary>Unchecked → checked → (grayed when allowed) → unchecked.</summary>
        public virtual void Toggle()
        {
            if (Properties.ReadOnly) return;
            CheckState = CheckState switch
            {
                CheckState.Unchecked => CheckState.Checked,
                CheckState.Checked => Properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked,
                _ => CheckState.Unchecked
            };
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Properties.RaiseCheckedChanged();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            var toggle = e.Button == MouseButtons.Left && ClientRectangle.Contains(e.Location) && IsMousePressedInside;
            base.OnMouseUp(e);
            if (toggle) Toggle();
        }

        private bool IsMousePressedInside;
        protected override void OnMouseDown(MouseEventArgs e) { IsMousePressedInside = e.Button == MouseButtons.Left; if (CanFocus && Properties.AllowFocused) Focus(); base.OnMouseDown(e); }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (!e.Handled && e.KeyCode == Keys.Space) { Toggle(); e.Handled = true; }
        }

        protected override int CalcAutoHeight() => Math.Max(Font.Height, 16) + 4;
        protected override Color DefaultEditBackColor => Parent?.BackColor ?? SystemColors.Control;
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Invalidate(); }
        protected override void OnLostFocus(EventArgs e) { base.OnLostFocus(e); Invalidate(); }
    }

    /// <summary>Progress bar: Position within Minimum..Maximum.</summary>
    public class ProgressBarControl : BaseEdit
    {
        public override string EditorTypeName => "ProgressBarControl";
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)base.Properties;
        public ProgressBarControl() { base.EditValue = 0; TabStop = false; }
        protected override Color DefaultEditBackColor => SystemColors.Control;
        public int Position { get => Convert.ToInt32(EditValue ?? 0); set => EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); }
        public void Increment(int value) => Position += value;
        public void PerformStep() => Position += Properties.Step;
        public event EventHandler PositionChanged { add => EditValueChanged += value; remove => EditValueChanged -= value; }
    }

    /// <summary>Progress bar with a block that keeps moving while not stopped.</summary>
    public class MarqueeProgressBarControl : BaseEdit
    {
        private readonly System.Windows.Forms.Timer _timer = new();
        public override string EditorTypeName => "MarqueeProgressBarControl";
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;
        public int MarqueePosition { get; private set; }

        public MarqueeProgressBarControl()
        {
            TabStop = false;
            _timer.Tick += (s, e) => { if (Properties.Stopped) return; MarqueePosition = (MarqueePosition + 4) % Math.Max(1, Width + Properties.MarqueeWidth); Invalidate(); };
        }

        protected override void OnHandleCreated(EventArgs e) { base.OnHandleCreated(e); _timer.Interval = Math.Max(10, Properties.MarqueeAnimationSpeed); _timer.Start(); }
        protected override void OnHandleDestroyed(EventArgs e) { _timer.Stop(); base.OnHandleDestroyed(e); }
        protected override void Dispose(bool disposing) { if (disposing) _timer.Dispose(); base.Dispose(disposing); }
    }

    /// <summary>Track bar: the thumb moves with the mouse and the arrow keys.</summary>
    public class TrackBarControl : BaseEdit
    {
        public override string EditorTypeName => "TrackBarControl";
        public new RepositoryItemTrackBar Properties => (RepositoryItemTrackBar)base.Properties;
        public TrackBarControl() { base.EditValue = 0; }
        protected override Color DefaultEditBackColor => Parent?.BackColor ?? SystemColors.Control;
        public int Value { get => Convert.ToInt32(EditValue ?? 0); set => EditValue = Math.Max(Properties.Minimum, Math.Min(Properties.Maximum, value)); }
        public event EventHandler ValueChanged { add => EditValueChanged += value; remove => EditValueChanged -= value; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Left: case Keys.Down: Value -= Properties.SmallChange; e.Handled = true; break;
                case Keys.Right: case Keys.Up: Value += Properties.SmallChange; e.Handled = true; break;
                case Keys.PageDown: Value -= Properties.LargeChange; e.Handled = true; break;
                case Keys.PageUp: Value += Properties.LargeChange; e.Handled = true; break;
            }
            base.OnKeyDown(e);
        }

        protected override void OnMouseDown(MouseEventArgs e) { base.OnMouseDown(e); if (e.Button == MouseButtons.Left) SetValueFromPoint(e.X); }
        protected override void OnMouseMove(MouseEventArgs e) { base.OnMouseMove(e); if (e.Button == MouseButtons.Left) SetValueFromPoint(e.X); }

        private void SetValueFromPoint(int x)
        {
            var range = Properties.Maximum - Properties.Minimum;
            if (range <= 0 || Width <= 8) return;
            Value = Properties.Minimum + (int)Math.Round((x - 4) * (double)range / (Width - 8));
        }

        protected override bool IsInputKey(Keys keyData) => keyData is Keys.Left or Keys.Right or Keys.Up or Keys.Down || base.IsInputKey(keyData);
    }

    public class ZoomTrackBarControl : TrackBarControl
    {
        public override string EditorTypeName => "ZoomTrackBarControl";
        public new RepositoryItemZoomTrackBar Properties => (RepositoryItemZoomTrackBar)base.Properties;
    }
}
