// Stand-in for DevExpress.XtraEditors.Repository: the repository items that hold an editor's
// settings and events and create its view info and painter from the editor registration.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Controls
{
    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; }
        public object NewValue { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor; creates the editor's view info and painter.</summary>
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        private BorderStyles _borderStyle;
        private bool _autoHeight = true;
        private bool _readOnly;

        public RepositoryItem()
        {
            Appearance.Changed += (s, e) => OnPropertiesChanged();
        }

        [Browsable(false)] public BaseEdit OwnerEdit { get; private set; }
        internal void SetOwnerEdit(BaseEdit edit) => OwnerEdit = edit;
        public virtual string EditorTypeName => "BaseEdit";

        public AppearanceObject Appearance { get; } = new();
        public AppearanceObject AppearanceDisabled { get; } = new();
        public AppearanceObject AppearanceFocused { get; } = new();
        public AppearanceObject AppearanceReadOnly { get; } = new();
        public virtual BorderStyles BorderStyle { get => _borderStyle; set { _borderStyle = value; OnPropertiesChanged(); } }
        public virtual bool AutoHeight { get => _autoHeight; set { _autoHeight = value; OnPropertiesChanged(); } }
        public bool AllowFocused { get; set; } = true;
        public virtual bool ReadOnly { get => _readOnly; set { _readOnly = value; OnPropertiesChanged(); } }
        public DefaultBoolean AllowGlyphSkinning { get; set; } = DefaultBoolean.Default;
        public DefaultBoolean AllowHtmlDraw { get; set; } = DefaultBoolean.Default;
        public object NullText { get; set; }
        public string NullValuePrompt { get; set; }
        public ShowNullValuePromptOptions ShowNullValuePrompt { get; set; }
        public Color NullValuePromptForeColor { get; set; } = SystemColors.GrayText;
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public object Tag { get; set; }
        public string Name { get; set; }
        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel => OwnerEdit?.LookAndFeel ?? DevExpress.LookAndFeel.UserLookAndFeel.Default;
        public bool IsLoading => false;

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler PropertiesChanged;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler Enter;
        public event EventHandler Leave;

        protected EditorClassInfo RegistrationInfo => EditorRegistrationInfo.Default.Editors[EditorTypeName];

        public virtual BaseEditViewInfo CreateViewInfo() => RegistrationInfo?.CreateViewInfo(this) ?? new BaseEditViewInfo(this);
        public virtual BaseEditPainter CreatePainter() => RegistrationInfo?.Painter ?? new BaseEditPainter();

        protected internal virtual void RaiseEditValueChanged(EventArgs e) => EditValueChanged?.Invoke(OwnerEdit, e);
        protected internal virtual void RaiseEditValueChanging(ChangingEventArgs e) => EditValueChanging?.Invoke(OwnerEdit, e);
        protected internal void RaiseKeyDown(KeyEventArgs e) => KeyDown?.Invoke(OwnerEdit, e);
        protected internal void RaiseKeyPress(KeyPressEventArgs e) => KeyPress?.Invoke(OwnerEdit, e);
        protected virtual void OnPropertiesChanged() { PropertiesChanged?.Invoke(this, EventArgs.Empty); OwnerEdit?.OnPropertiesChanged(); }

        public virtual void Assign(RepositoryItem item)
        {
            if (item == null) return;
            Appearance.Assign(item.Appearance); AppearanceDisabled.Assign(item.AppearanceDisabled);
            AppearanceFocused.Assign(item.AppearanceFocused); AppearanceReadOnly.Assign(item.AppearanceReadOnly);
            _borderStyle = item._borderStyle; _autoHeight = item._autoHeight; _readOnly = item._readOnly;
            AllowFocused = item.AllowFocused; NullText = item.NullText; NullValuePrompt = item.NullValuePrompt;
        }

        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() => OnPropertiesChanged();
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public virtual string GetDisplayText(object editValue) => RaiseCustomDisplayText(editValue, editValue?.ToString() ?? string.Empty);
        public bool ContainsProperty(string name) => GetType().GetProperty(name) != null;
        public virtual BaseEdit CreateEditor() => (BaseEdit)Activator.CreateInstance(RegistrationInfo.EditorType);
    }

    public partial class RepositoryItemTextEdit : RepositoryItem
    {
        private MaskProperties _mask;
        public override string EditorTypeName => "TextEdit";
        public int MaxLength { get; set; }
        public char PasswordChar { get; set; }
        public bool UseSystemPasswordChar { get; set; }
        public CharacterCasing CharacterCasing { get; set; }
        /// <summary>Whether the value may be emptied (Ctrl+Del, Ctrl+0); Default allows it.</summary>
        public DefaultBoolean AllowNullInput { get; set; } = DefaultBoolean.Default;
        public HorzAlignment TextAlignment { get; set; }
        public string EditFormat { get; set; }
        public bool HideSelection { get; set; } = true;
        public ContextMenuStrip ContextMenuStrip { get; set; }
        public MaskProperties Mask => _mask ??= CreateMaskProperties();
        public MaskSettings MaskSettings { get; } = new MaskSettings();
        protected virtual MaskProperties CreateMaskProperties() => new MaskProperties();
        public event ConvertEditValueEventHandler ParseEditValue;
        public event ConvertEditValueEventHandler FormatEditValue;
        public event EventHandler Spin;
    }

    public delegate void ConvertEditValueEventHandler(object sender, ConvertEditValueEventArgs e);
    public class ConvertEditValueEventArgs : EventArgs { public object Value { get; set; } public bool Handled { get; set; } }

    public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public RepositoryItemButtonEdit()
        {
            Buttons.CollectionChanged += (s, e) => OnButtons_CollectionChanged(s, e);
            Buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
        }

        protected virtual void OnButtons_CollectionChanged(object sender, CollectionChangeEventArgs e) => OnPropertiesChanged();
        public override string EditorTypeName => "ButtonEdit";
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        public BorderStyles ButtonsBorderStyle { get; set; }
        public event ButtonPressedEventHandler ButtonClick;
        public event ButtonPressedEventHandler ButtonPressed;
        protected internal void RaiseButtonClick(ButtonPressedEventArgs e) { ButtonPressed?.Invoke(OwnerEdit, e); ButtonClick?.Invoke(OwnerEdit, e); }
    }

    public partial class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public RepositoryItemPopupBase() { Buttons.Clear(); Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
        public bool ShowDropDown { get; set; } = true;
        public Size PopupFormSize { get; set; }
        public Size PopupFormMinSize { get; set; }
        public PopupBorderStyles PopupBorderStyle { get; set; }
        public bool CloseOnOuterMouseClick { get; set; } = true;
        public event EventHandler Popup;
        public event CancelEventHandler QueryPopUp;
        public event ClosedEventHandler Closed;
        protected internal void RaisePopup() => Popup?.Invoke(OwnerEdit, EventArgs.Empty);
        protected internal void RaiseClosed(ClosedEventArgs e) => Closed?.Invoke(OwnerEdit, e);
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "ComboBoxEdit";
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public int DropDownRows { get; set; } = 7;
        /// <summary>Whether typed text must match an item's case to find it (used when text is typed into the box).</summary>
        public bool CaseSensitiveSearch { get; set; }
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;
        protected internal void RaiseSelectedIndexChanged() { SelectedIndexChanged?.Invoke(OwnerEdit, EventArgs.Empty); SelectedValueChanged?.Invoke(OwnerEdit, EventArgs.Empty); }
    }

    public partial class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "DateEdit";
        public DateTime MinValue { get; set; } = DateTime.MinValue;
        public DateTime MaxValue { get; set; } = DateTime.MaxValue;
        public DefaultBoolean ShowToday { get; set; }
        public DefaultBoolean ShowClear { get; set; }
        public DisplayFormat DisplayFormat { get; } = new DisplayFormat();
        public DisplayFormat EditFormatSettings { get; } = new DisplayFormat();
        public new DisplayFormat EditFormat => EditFormatSettings;
        public event DevExpress.XtraEditors.Calendar.CustomDrawDayNumberCellEventHandler DrawItem;
        protected internal void RaiseDrawItem(DevExpress.XtraEditors.Calendar.CustomDrawDayNumberCellEventArgs e) => DrawItem?.Invoke(OwnerEdit, e);
    }

    public partial class DisplayFormat
    {
        public string FormatString { get; set; } = string.Empty;
        public FormatType FormatType { get; set; }
        public string GetDisplayText(object value) => value is IFormattable f && !string.IsNullOrEmpty(FormatString) ? f.ToString(FormatString, Format) : value?.ToString() ?? string.Empty;
    }

    public enum FormatType { None, Numeric, DateTime, Custom }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemSpinEdit() { Buttons.Clear(); Buttons.Add(new EditorButton(ButtonPredefines.SpinUp)); Buttons.Add(new EditorButton(ButtonPredefines.SpinDown)); }
        public override string EditorTypeName => "SpinEdit";
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; } = 100;
        public decimal Increment { get; set; } = 1;
        public bool IsFloatValue { get; set; } = true;
        public SpinStyles SpinStyle { get; set; }
        public DisplayFormat DisplayFormat { get; } = new DisplayFormat();
        public DisplayFormat EditFormatSettings { get; } = new DisplayFormat();
        public new DisplayFormat EditFormat => EditFormatSettings;
    }

    public enum SpinStyles { Vertical, Horizontal }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName => "MemoEdit";
        public bool WordWrap { get; set; } = true;
        public bool AcceptsReturn { get; set; } = true;
        public bool AcceptsTab { get; set; }
        public ScrollBars ScrollBars { get; set; } = ScrollBars.Vertical;
        public int LinesCount { get; set; }
    }

    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemHyperLinkEdit() { Buttons.Clear(); }
        public override string EditorTypeName => "HyperLinkEdit";
        public string Caption { get; set; }
        public bool SingleClick { get; set; }
        public Color LinkColor { get; set; } = Color.Blue;
        public Image Image { get; set; }
        public HorzAlignment ImageAlignment { get; set; }
        public event OpenLinkEventHandler OpenLink;
        protected internal bool RaiseOpenLink(OpenLinkEventArgs e) { OpenLink?.Invoke(OwnerEdit, e); return e.Handled; }
    }

    public partial class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName => "PopupContainerEdit";
        public PopupContainerControl PopupControl { get => _popupControl; set { _popupControl = value; if (value != null) value.PopupContainerProperties = this; } }
        public bool ShowPopupCloseButton { get; set; }
        public bool PopupSizeable { get; set; } = true;
        public event QueryResultValueEventHandler QueryResultValue;
        public event QueryDisplayTextEventHandler QueryDisplayText;
        public event QueryResultValueEventHandler QueryPopupValue;
        protected internal object RaiseQueryResultValue(object value) { var e = new QueryResultValueEventArgs { Value = value }; QueryResultValue?.Invoke(OwnerEdit, e); return e.Value; }
        protected internal string RaiseQueryDisplayText(object value, string text) { var e = new QueryDisplayTextEventArgs(value, text); QueryDisplayText?.Invoke(OwnerEdit, e); return e.DisplayText; }
    }

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupContainerEdit
    {
        public override string EditorTypeName => "CheckedComboBoxEdit";
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public char SeparatorChar { get; set; } = ',';
        public bool SelectAllItemVisible { get; set; } = true;
        public string SelectAllItemCaption { get; set; }
        public event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;
        protected internal void RaiseItemCheck(DevExpress.XtraEditors.Controls.ItemCheckEventArgs e) => ItemCheck?.Invoke(OwnerEdit, e);
    }

    public partial class RepositoryItemTokenEdit : RepositoryItemTextEdit
    {
        public override string EditorTypeName => "TokenEdit";
        public TokenEditTokenCollection Tokens { get; } = new TokenEditTokenCollection();
        public TokenEditMode EditMode { get; set; }
        public TokenEditValueType EditValueType { get; set; }
        public List<string> Separators { get; } = new List<string> { "," };
        public int MaxExpandLines { get; set; }
        public bool ShowDropDown { get; set; }
    }

    public partial class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = string.Empty;
        public RepositoryItemCheckEdit() { BorderStyle = BorderStyles.NoBorder; }
        public override string EditorTypeName => "CheckEdit";
        public string Caption { get => _caption; set { _caption = value ?? string.Empty; OnPropertiesChanged(); } }
        public bool AllowGrayed { get; set; }
        public CheckBoxStyle CheckBoxStyle { get; set; }
        public object ValueChecked { get; set; } = true;
        public object ValueUnchecked { get; set; } = false;
        public object ValueGrayed { get; set; }
        public int RadioGroupIndex { get; set; } = -1;
        public HorzAlignment GlyphAlignment { get; set; }
        public DevExpress.XtraEditors.Controls.CheckBoxOptions CheckBoxOptions { get; } = new DevExpress.XtraEditors.Controls.CheckBoxOptions();
        public bool FullFocusRect { get; set; }
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        public event System.ComponentModel.CancelEventHandler QueryCheckStateByValue;
        protected internal void RaiseCheckedChanged() { CheckedChanged?.Invoke(OwnerEdit, EventArgs.Empty); CheckStateChanged?.Invoke(OwnerEdit, EventArgs.Empty); }

        /// <summary>Check state of an edit value.</summary>
        public CheckState GetStateByValue(object value)
        {
            if (Equals(value, ValueChecked)) return CheckState.Checked;
            if (Equals(value, ValueUnchecked) || value == null && !AllowGrayed) return CheckState.Unchecked;
            return AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
        }

        public object GetValueByState(CheckState state) => state switch
        {
            CheckState.Checked => ValueChecked,
            CheckState.Unchecked => ValueUnchecked,
            _ => ValueGrayed
        };
    }

    /// <summary>Settings shared by the progress bars.</summary>
    public class RepositoryItemBaseProgressBar : RepositoryItem
    {
        public bool ShowTitle { get; set; }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        public ProgressViewStyle ProgressViewStyle { get; set; }
        public ProgressKind ProgressKind { get; set; }
        public Orientation Orientation => ProgressKind == ProgressKind.Vertical ? Orientation.Vertical : Orientation.Horizontal;
    }

    public class RepositoryItemProgressBar : RepositoryItemBaseProgressBar
    {
        public override string EditorTypeName => "ProgressBarControl";
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
        public bool PercentView { get; set; } = true;
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItemBaseProgressBar
    {
        public override string EditorTypeName => "MarqueeProgressBarControl";
        public int MarqueeAnimationSpeed { get; set; } = 100;
        public bool Stopped { get; set; }
        public int MarqueeWidth { get; set; } = 50;
    }

    public partial class RepositoryItemTrackBar : RepositoryItem
    {
        public RepositoryItemTrackBar() { BorderStyle = BorderStyles.NoBorder; }
        public override string EditorTypeName => "TrackBarControl";
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 10;
        public int SmallChange { get; set; } = 1;
        public int LargeChange { get; set; } = 5;
        public int TickFrequency { get; set; } = 1;
        public TickStyle TickStyle { get; set; } = TickStyle.BottomRight;
        public Orientation Orientation { get; set; }
        public bool ShowLabels { get; set; }
        public bool HighlightSelectedRange { get; set; }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
    {
        public override string EditorTypeName => "ZoomTrackBarControl";
        public int Middle { get; set; } = 5;
        public bool AllowUseMiddleValue { get; set; }
        public bool SnapToMiddle { get; set; }
    }

}
