// Stand-in for DevExpress.XtraEditors.Mask: an editor's mask settings, which choose the mask manager.
using System.Globalization;
using DevExpress.Data.Mask;
using DevExpress.Data.Mask.Internal;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom, DateOnly, TimeOnly, TimeSpan }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    public class MaskProperties
    {
        public MaskProperties() { }
        public MaskProperties(MaskProperties data) { Assign(data); }

        public MaskType MaskType { get; set; }
        public string EditMask { get; set; } = string.Empty;
        public CultureInfo Culture { get; set; }
        public bool IgnoreMaskBlank { get; set; } = true;
        public AutoCompleteType AutoComplete { get; set; } = AutoCompleteType.Default;
        public char PlaceHolder { get; set; } = '_';
        public bool SaveLiteral { get; set; } = true;
        public bool ShowPlaceHolders { get; set; } = true;
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool BeepOnError { get; set; }
        public bool AllowNullInput { get; set; } = true;

        public void Assign(MaskProperties data)
        {
            if (data == null) return;
            MaskType = data.MaskType; EditMask = data.EditMask; Culture = data.Culture; IgnoreMaskBlank = data.IgnoreMaskBlank;
            AutoComplete = data.AutoComplete; PlaceHolder = data.PlaceHolder; SaveLiteral = data.SaveLiteral;
            ShowPlaceHolders = data.ShowPlaceHolders; UseMaskAsDisplayFormat = data.UseMaskAsDisplayFormat;
        }

        /// <summary>The mask manager for the mask type; none for MaskType.None.</summary>
        public virtual MaskManager CreateDefaultMaskManager()
        {
            var culture = Culture ?? CultureInfo.CurrentCulture;
            return MaskType switch
            {
                MaskType.Numeric => new NumericMaskManager(EditMask, culture, AllowNullInput),
                MaskType.RegEx => new RegExpMaskManager(EditMask, false, AutoComplete != AutoCompleteType.None, AutoComplete == AutoCompleteType.Optimistic, ShowPlaceHolders, PlaceHolder, culture),
                MaskType.DateTime or MaskType.DateTimeAdvancingCaret => new DateTimeMaskManagerCore(DateTimeMaskValueKind.Default, EditMask, MaskType == MaskType.DateTimeAdvancingCaret, culture, AllowNullInput, false),
                MaskType.Regular => new RegularMaskManager(EditMask, culture, PlaceHolder, SaveLiteral, IgnoreMaskBlank),
                MaskType.Simple => new SimpleMaskManager(EditMask, culture, PlaceHolder, SaveLiteral, IgnoreMaskBlank),
                _ => null
            };
        }
    }

    public partial class MaskSettings
    {
        public string MaskExpression { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public void Configure<T>(Action<T> configure) where T : new() { }
    }
}
