// Stand-in for DevExpress.Data.Mask: mask managers that hold an editor's text and turn it into an
// edit value (numbers, dates, regular-expression and simple masks), written from the callers.
using System.Globalization;
using System.Text.RegularExpressions;

namespace DevExpress.Data.Mask
{
    /// <summary>Holds the edited text and the value parsed from it.</summary>
    public abstract class MaskManager
    {
        protected string EditText { get; set; } = string.Empty;
        public virtual string DisplayText => EditText;
        public virtual string GetCurrentEditText() => EditText;
        public virtual bool IsEditValueDifferFromEditText => true;
        public event EventHandler EditTextChanged;

        public virtual void SetInitialEditText(string initialEditText) { EditText = initialEditText ?? string.Empty; OnEditTextChanged(); }
        public virtual void SetInitialEditValue(object initialEditValue) { EditText = FormatValue(initialEditValue); OnEditTextChanged(); }
        public abstract object GetCurrentEditValue();
        protected virtual string FormatValue(object value) => Convert.ToString(value, CultureInfo.CurrentCulture) ?? string.Empty;

        /// <summary>Takes the text typed by the user when the mask accepts it.</summary>
        public virtual bool Insert(string text)
        {
            var candidate = EditText + text;
            if (!IsAcceptable(candidate)) return false;
            EditText = candidate; OnEditTextChanged(); return true;
        }

        public virtual bool IsAcceptable(string text) => true;
        public virtual bool IsFinal => true;
        protected void OnEditTextChanged() => EditTextChanged?.Invoke(this, EventArgs.Empty);
    }

    public class NumericMaskManager : MaskManager
    {
        private readonly CultureInfo _culture;
        private readonly bool _allowNull;
        public NumericMaskManager(string formatString, CultureInfo culture, bool allowNull) { Mask = formatString; _culture = culture ?? CultureInfo.CurrentCulture; _allowNull = allowNull; }
        public string Mask { get; }
        public override bool IsAcceptable(string text) => string.IsNullOrEmpty(text) || text == "-" || decimal.TryParse(text, NumberStyles.Number, _culture, out _);
        public override object GetCurrentEditValue() =>
            decimal.TryParse(EditText, NumberStyles.Number, _culture, out var d) ? d : _allowNull ? null : 0m;
        protected override string FormatValue(object value) => value is IFormattable f ? f.ToString(Mask, _culture) : base.FormatValue(value);
    }

    public class RegExpMaskManager : MaskManager
    {
        private readonly Regex _regex;
        public RegExpMaskManager(string regExp, bool reverseDfa, bool isAutoComplete, bool isOptimistic, bool showPlaceHolders, char anySymbolPlaceHolder, CultureInfo culture, bool? allowNull = null)
        {
            _regex = new Regex("^(" + (regExp ?? string.Empty) + ")$", RegexOptions.CultureInvariant);
        }
        public override bool IsAcceptable(string text) => true;
        public override bool IsFinal => _regex.IsMatch(EditText);
        public override object GetCurrentEditValue() => EditText;
    }

    /// <summary>Masks made of placeholders (0, 9, L, A, ...) and literals.</summary>
    public class RegularMaskManager : MaskManager
    {
        private readonly string _mask;
        private readonly char _placeHolder;
        private readonly bool _saveLiteral;
        public RegularMaskManager(string mask, CultureInfo culture, char placeHolder, bool saveLiteral, bool ignoreMaskBlank)
        {
            _mask = mask ?? string.Empty; _placeHolder = placeHolder; _saveLiteral = saveLiteral;
        }
        public override bool IsAcceptable(string text)
        {
            var i = 0;
            foreach (var c in text)
            {
                if (i >= _mask.Length) return false;
                var m = _mask[i++];
                var ok = m switch { '0' or '9' or '#' => char.IsDigit(c), 'L' or '?' => char.IsLetter(c), 'A' or 'a' => char.IsLetterOrDigit(c), '&' or 'C' => true, _ => c == m };
                if (!ok) return false;
            }
            return true;
        }
        public override object GetCurrentEditValue() => _saveLiteral ? EditText : new string(EditText.Where((c, i) => i < _mask.Length && "09#L?Aa&C".IndexOf(_mask[i]) >= 0).ToArray());
    }

    public class SimpleMaskManager : RegularMaskManager
    {
        public SimpleMaskManager(string mask, CultureInfo culture, char placeHolder, bool saveLiteral, bool ignoreMaskBlank)
            : base(mask, culture, placeHolder, saveLiteral, ignoreMaskBlank) { }
    }

    /// <summary>Wraps another mask manager; the whole text is selected when editing starts.</summary>
    public class MaskManagerSelectAllEnhancer<TNestedMaskManager> : MaskManager where TNestedMaskManager : MaskManager
    {
        public MaskManagerSelectAllEnhancer(TNestedMaskManager nested) { Nested = nested; }
        public TNestedMaskManager Nested { get; }
        public override string DisplayText => Nested.DisplayText;
        public override string GetCurrentEditText() => Nested.GetCurrentEditText();
        public override void SetInitialEditText(string initialEditText) => Nested.SetInitialEditText(initialEditText);
        public override void SetInitialEditValue(object initialEditValue) => Nested.SetInitialEditValue(initialEditValue);
        public override object GetCurrentEditValue() => Nested.GetCurrentEditValue();
        public override bool Insert(string text) => Nested.Insert(text);
        public override bool IsAcceptable(string text) => Nested.IsAcceptable(text);
    }
}

namespace DevExpress.Data.Mask.Internal
{
    public enum DateTimeMaskValueKind { Default, DateTime, DateOnly, TimeOnly, DateTimeOffset, TimeSpan }

    /// <summary>Date and time masks: the text parses with the culture into a DateTime.</summary>
    public class DateTimeMaskManagerCore : MaskManager
    {
        private readonly CultureInfo _culture;
        private readonly bool _allowNull;

        public DateTimeMaskManagerCore() : this(DateTimeMaskValueKind.Default, null, false, CultureInfo.CurrentCulture, true, false) { }

        public DateTimeMaskManagerCore(DateTimeMaskValueKind maskValueKind, string mask, bool isOperatorMask, CultureInfo culture, bool allowNull, bool spinWithCarry)
        {
            Mask = string.IsNullOrEmpty(mask) ? "d" : mask; _culture = culture ?? CultureInfo.CurrentCulture; _allowNull = allowNull;
        }

        public string Mask { get; }
        private DateTime? _value;

        public override void SetInitialEditValue(object initialEditValue)
        {
            _value = initialEditValue as DateTime?;
            EditText = _value?.ToString(Mask, _culture) ?? string.Empty;
            OnEditTextChanged();
        }

        public override object GetCurrentEditValue()
        {
            if (DateTime.TryParse(EditText, _culture, DateTimeStyles.None, out var d)) return d;
            return _allowNull ? null : _value;
        }

        protected void KillCurrentElementEditor() { }
    }
}
