/*
 * Mask properties whose default mask manager comes from a shared static factory, which MyDateEdit
 * also calls, so date-time masks use MyDateTimeMaskManager.
 */
using System.Globalization;
using DevExpress.Data.Mask;
using DevExpress.Data.Mask.Internal;
using DevExpress.XtraEditors.Mask;
using NorvoFen.ExtendedControls.Core.General;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit;

public class MyMaskProperties : MaskProperties
{
  public MyMaskProperties(MaskProperties data)
    : base(data)
  {
  }

  public MyMaskProperties()
  {
  }

  public override MaskManager CreateDefaultMaskManager()
  {
    return MyMaskProperties.CreateDefaultMaskManager((MaskProperties) this);
  }

  /// <summary>
  /// A null culture becomes the current culture and a null edit mask becomes an empty string.
  /// AllowNullInput is read by reflection for numeric and date-time masks. Mask types not listed
  /// return null.
  /// </summary>
  internal static MaskManager CreateDefaultMaskManager(MaskProperties mask)
  {
    CultureInfo culture = mask.Culture ?? CultureInfo.CurrentCulture;
    string str1 = mask.EditMask ?? string.Empty;
    switch (mask.MaskType)
    {
      case MaskType.Numeric:
        return new NumericMaskManager(str1, culture, ReflectionHelpers.GetProperty<bool>((object) mask, "AllowNullInput"));
      case MaskType.RegEx:
        // With IgnoreMaskBlank, a non-empty pattern is made optional, so "\d+" becomes "(\d+)?"
        // and blank input still matches.
        if (mask.IgnoreMaskBlank && str1.Length > 0)
          str1 = "(" + str1 + ")?";
        return (MaskManager) new RegExpMaskManager(str1, false, mask.AutoComplete != AutoCompleteType.None, mask.AutoComplete == AutoCompleteType.Optimistic, mask.ShowPlaceHolders, mask.PlaceHolder, culture, new bool?());
      case MaskType.DateTime:
        return (MaskManager) new MyDateTimeMaskManager(DateTimeMaskValueKind.Default, str1, false, culture, ReflectionHelpers.GetProperty<bool>((object) mask, "AllowNullInput"), false);
      // Same as DateTime except that the operator-mask flag is true.
      case MaskType.DateTimeAdvancingCaret:
        return (MaskManager) new MyDateTimeMaskManager(DateTimeMaskValueKind.Default, str1, true, culture, ReflectionHelpers.GetProperty<bool>((object) mask, "AllowNullInput"), false);
      case MaskType.Regular:
        return (MaskManager) new RegularMaskManager(str1, culture, mask.PlaceHolder, mask.SaveLiteral, mask.IgnoreMaskBlank);
      case MaskType.Simple:
        return (MaskManager) new SimpleMaskManager(str1, culture, mask.PlaceHolder, mask.SaveLiteral, mask.IgnoreMaskBlank);
      default:
        return (MaskManager) null;
    }
  }
}
