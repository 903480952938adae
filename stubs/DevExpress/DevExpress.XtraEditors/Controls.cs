// Stand-in for DevExpress.XtraEditors.Controls: editor buttons, item collections, event arguments
// and option enums of the editors.
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>When an editor shows its NullValuePrompt (most callers name it in this namespace;
    /// EditingString and Focused are the other names the designer files give NullValue and EditorFocused).</summary>
    [Flags]
    public enum ShowNullValuePromptOptions
    {
        Default = 0, NullValue = 1, EmptyValue = 2, EditorFocused = 4, EditorReadOnly = 8, NoPrompt = 16, EditingString = NullValue, Focused = EditorFocused,
        // the further names the callers give these options
        EditorActivated = EditorFocused, EditorActive = EditorFocused, EditorEmpty = EmptyValue, EditorHasNoValue = NullValue, EditorInactive = Default,
        EditorNotFocused = Default, EditorNullValuePromptWhenEmpty = EmptyValue, EditorNullValuePromptWhenFocused = EditorFocused, EditValue = NullValue,
        EditValueChanged = NullValue, FilteredControlFocused = EditorFocused, ForEditor = Default, ForEmptyValue = EmptyValue, ForFocusedCell = EditorFocused,
        HintNullValuePromptWhenEmpty = EmptyValue, NoText = EmptyValue, NullText = NullValue, NullValuePrompt = NullValue, OnControlDisabled = EditorReadOnly,
        OnControlEmpty = EmptyValue, OnEmptyEditor = EmptyValue, OnEmptyEditValueAndFocused = EmptyValue | EditorFocused, OnFocus = EditorFocused,
        Placeholder = Default, ShowAlways = NullValue | EmptyValue | EditorFocused | EditorReadOnly, ValueIsNull = NullValue
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, Ellipsis, Combo, SpinUp, SpinDown, SpinRight, SpinLeft, Plus, Minus, Redo, Undo, OK, Delete, Separator, DropDown, Clear, Search }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor, DisableTextEditing = DisableTextEditor }
    public enum PopupBorderStyles { Default, Simple, Flat, Style3D, NoBorder }
    public enum CheckBoxStyle { Default, Standard, Radio, SvgCheckBox1, SvgRadio1, SvgRadio2, SvgStar1, SvgToggle1, SvgFlag1, SvgHeart1, SvgThumb1, SvgLock1, SvgFlag2, SvgYesNo, SvgCheckBox2 }
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum ShowZoomSubMenu { Default, True, False }
    public enum ProgressViewStyle { Broken, Solid }
    public enum ProgressKind { Horizontal, Vertical }
    public enum PopupCloseMode { Normal, Immediate, ButtonClick, CloseUpKey, Cancel }


    public class CheckBoxOptions
    {
        public CheckBoxStyle Style { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImageChecked { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImageUnchecked { get; set; }
        public Size SvgImageSize { get; set; }
        public Color SvgColorChecked { get; set; }
        public Color SvgColorUnchecked { get; set; }
    }

    /// <summary>A button inside a button editor.</summary>
    public partial class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public EditorButton(ButtonPredefines kind, string caption) : this(kind) { Caption = caption; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; } = string.Empty;
        public bool Visible { get; set; } = true;
        public bool Enabled { get; set; } = true;
        public bool IsLeft { get; set; }
        public int Width { get; set; } = -1;
        public Image Image { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public ImageLocation ImageLocation { get; set; }
        public ImageOptions ImageOptions { get; } = new ImageOptions();
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; } = new();
        public AppearanceObject AppearanceHovered { get; } = new();
        public AppearanceObject AppearancePressed { get; } = new();
        public AppearanceObject AppearanceDisabled { get; } = new();
        public EditorButtonCollection Collection { get; internal set; }
        public int Index => Collection?.IndexOf(this) ?? -1;
        public bool IsDefaultButton { get; set; }
    }

    public class ImageOptions
    {
        public Image Image { get; set; }
        public DevExpress.Utils.Svg.SvgImage SvgImage { get; set; }
        public Size SvgImageSize { get; set; }
        public ImageLocation Location { get; set; }
        public DefaultBoolean AllowGlyphSkinning { get; set; }
        public SvgImageColorizationMode SvgImageColorizationMode { get; set; }
        public ImageAlignToText ImageToTextAlignment { get; set; }
        public int ImageToTextIndent { get; set; } = -1;
        public ImageList Images { get; set; }
        public int ImageIndex { get; set; } = -1;
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public EditorButtonCollection() { }
        public void AddRange(EditorButton[] buttons) { foreach (var b in buttons) Add(b); }
        public int VisibleCount => this.Count(b => b.Visible);
        public event CollectionChangeEventHandler CollectionChanged;
        protected override void InsertItem(int index, EditorButton item) { item.Collection = this; base.InsertItem(index, item); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, item)); }
        protected override void RemoveItem(int index) { var item = this[index]; base.RemoveItem(index); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, item)); }
        protected override void ClearItems() { base.ClearItems(); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null)); }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);
    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; }
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);
    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode mode) { CloseMode = mode; }
        public PopupCloseMode CloseMode { get; }
    }

    public delegate void QueryResultValueEventHandler(object sender, QueryResultValueEventArgs e);
    public class QueryResultValueEventArgs : EventArgs { public object Value { get; set; } }

    public delegate void QueryDisplayTextEventHandler(object sender, QueryDisplayTextEventArgs e);
    public class QueryDisplayTextEventArgs : EventArgs
    {
        public QueryDisplayTextEventArgs(object editValue, string displayText) { EditValue = editValue; DisplayText = displayText; }
        public object EditValue { get; }
        public string DisplayText { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
        public bool Handled { get; set; }
    }

    public delegate void ItemCheckEventHandler(object sender, ItemCheckEventArgs e);
    public class ItemCheckEventArgs : EventArgs
    {
        public ItemCheckEventArgs(int index, CheckState state) { Index = index; State = state; }
        public int Index { get; }
        public CheckState State { get; }
    }

    public delegate void ItemCheckingEventHandler(object sender, ItemCheckingEventArgs e);
    public class ItemCheckingEventArgs : CancelEventArgs
    {
        public ItemCheckingEventArgs(int index, CheckState newValue, CheckState oldValue) { Index = index; NewValue = newValue; OldValue = oldValue; }
        public int Index { get; }
        public CheckState NewValue { get; set; }
        public CheckState OldValue { get; }
    }

    public class ComboBoxItemCollection : Collection<object>
    {
        public void AddRange(object[] items) { foreach (var i in items) Add(i); }
        public void AddRange(ICollection items) { foreach (var i in items) Add(i); }
        /// <summary>Adds the item and returns its index.</summary>
        public new int Add(object item) { base.Add(item); return Count - 1; }
        public event CollectionChangeEventHandler CollectionChanged;
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, item)); }
        protected override void RemoveItem(int index) { var item = this[index]; base.RemoveItem(index); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, item)); }
        protected override void ClearItems() { base.ClearItems(); CollectionChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null)); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
    }

    public class ListBoxItem
    {
        public ListBoxItem() { }
        public ListBoxItem(object value) { Value = value; }
        public object Value { get; set; }
        public object Tag { get; set; }
        public override string ToString() => Value?.ToString() ?? string.Empty;
    }

    public class CheckedListBoxItem : ListBoxItem
    {
        public CheckedListBoxItem() { }
        public CheckedListBoxItem(object value) : base(value) { }
        public CheckedListBoxItem(object value, bool isChecked) : base(value) { CheckState = isChecked ? CheckState.Checked : CheckState.Unchecked; }
        public CheckedListBoxItem(object value, string description) : base(value) { Description = description; }
        public CheckedListBoxItem(object value, string description, CheckState state) : this(value, description) { CheckState = state; }
        public CheckedListBoxItem(object value, string description, CheckState state, object tag) : this(value, description, state) { Tag = tag; }
        public string Description { get; set; }
        public CheckState CheckState { get; set; }
        public bool Enabled { get; set; } = true;
        public bool Checked { get => CheckState == CheckState.Checked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        public override string ToString() => Description ?? base.ToString();
    }

    public class ListBoxItemCollection : Collection<object>
    {
        public event CollectionChangeEventHandler ListChanged;
        /// <summary>Adds the item and returns its index.</summary>
        public new int Add(object item) { base.Add(item); return Count - 1; }
        public void AddRange(object[] items) { foreach (var i in items) Add(i); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        protected override void InsertItem(int index, object item) { base.InsertItem(index, item); ListChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, item)); }
        protected override void RemoveItem(int index) { var item = this[index]; base.RemoveItem(index); ListChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Remove, item)); }
        protected override void ClearItems() { base.ClearItems(); ListChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null)); }
    }

    public class CheckedListBoxItemCollection : Collection<CheckedListBoxItem>
    {
        public event CollectionChangeEventHandler ListChanged;
        public CheckedListBoxItem Add(object value) { var item = value as CheckedListBoxItem ?? new CheckedListBoxItem(value); base.Add(item); return item; }
        public int Add(object value, bool isChecked) { base.Add(new CheckedListBoxItem(value, isChecked)); return Count - 1; }
        public CheckedListBoxItem Add(object value, string description) { var item = new CheckedListBoxItem(value, description); base.Add(item); return item; }
        public void AddRange(CheckedListBoxItem[] items) { foreach (var i in items) base.Add(i); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
        public IEnumerable<CheckedListBoxItem> GetCheckedValues() => this.Where(i => i.Checked);
        protected override void InsertItem(int index, CheckedListBoxItem item) { base.InsertItem(index, item); ListChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Add, item)); }
        protected override void ClearItems() { base.ClearItems(); ListChanged?.Invoke(this, new CollectionChangeEventArgs(CollectionChangeAction.Refresh, null)); }
    }

}

namespace DevExpress.XtraEditors.Calendar
{
    using DevExpress.Utils.Drawing;

    public delegate void CustomDrawDayNumberCellEventHandler(object sender, CustomDrawDayNumberCellEventArgs e);

    public enum DateEditCalendarViewType { MonthInfo, YearInfo, YearsInfo, YearsGroupInfo, QuarterInfo }

    public class CustomDrawDayNumberCellEventArgs : EventArgs
    {
        public CustomDrawDayNumberCellEventArgs(GraphicsCache cache, Rectangle bounds, DateTime date, ObjectState state)
        {
            Cache = cache; Bounds = bounds; ContentBounds = bounds; Date = date; State = state;
        }
        public GraphicsCache Cache { get; }
        public Graphics Graphics => Cache.Graphics;
        public Rectangle Bounds { get; }
        public Rectangle ContentBounds { get; }
        public DateTime Date { get; }
        public ObjectState State { get; }
        public bool Selected => State.HasFlag(ObjectState.Selected);
        public bool IsPressed => State.HasFlag(ObjectState.Pressed);
        public bool Today => Date.Date == DateTime.Today;
        public DateEditCalendarViewType View { get; set; }
        public AppearanceObject Style { get; } = new();
        public bool Handled { get; set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>When an editor shows its NullValuePrompt.</summary>
    [Flags]
    public enum ImageLocation { Default, MiddleLeft, MiddleCenter, MiddleRight, TopCenter, BottomCenter, TopLeft, Top = TopCenter }

    /// <summary>Where a button's image stands beside its text (callers name it in this namespace).</summary>
    public enum ImageAlignToText { None, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom, TopLeft, TopCenter, TopRight, BottomLeft, BottomCenter, BottomRight }
}

namespace DevExpress.XtraEditors
{
    // The token editor's types live in DevExpress.XtraEditors, beside the editor.
    public enum TokenEditMode { Default, Manual, TokenList }
    public enum TokenEditValueType { Default, String, List }

    public class TokenEditToken
    {
        public TokenEditToken() { }
        public TokenEditToken(string description, object value) { Description = description; Value = value; }
        public string Description { get; set; }
        public object Value { get; set; }
    }

    public class TokenEditTokenCollection : Collection<TokenEditToken>
    {
        public void AddToken(object value) => Add(new TokenEditToken(value?.ToString(), value));
        public void AddRange(IEnumerable<TokenEditToken> tokens) { foreach (var t in tokens) Add(t); }
    }

    /// <summary>Asks whether a token typed in manual mode is accepted.</summary>
    public class TokenEditValidateTokenEventArgs : EventArgs
    {
        public TokenEditValidateTokenEventArgs(string description, object value) { Description = description; Value = value; }
        public string Description { get; }
        public object Value { get; }
        /// <summary>Whether the token is accepted; a rejected one is dropped.</summary>
        public bool IsValid { get; set; }
    }

    public delegate void TokenEditValidateTokenEventHandler(object sender, TokenEditValidateTokenEventArgs e);

    /// <summary>How a list box's hot-tracked item relates to its selection.</summary>
    public enum HotTrackSelectMode { SelectItemOnHotTrack, SelectItemOnHotTrackEx, SelectItemOnClick }
}
