/*
 * Date-time mask core that parses its initial edit text in the mask's culture, falling back to the
 * current culture.
 */
using System;
using System.Globalization;
using DevExpress.Data.Mask;
using DevExpress.Data.Mask.Internal;
using NorvoFen.ExtendedControls.Core.General;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit;

public class MyDateTimeMaskManagerCore : DateTimeMaskManagerCore
{
  private readonly CultureInfo _culture;

  public MyDateTimeMaskManagerCore(
    DateTimeMaskValueKind maskValueKind,
    string mask,
    bool isOperatorMask,
    CultureInfo culture,
    bool allowNull,
    bool spinWithCarry)
    : base(maskValueKind, mask, isOperatorMask, culture, allowNull, spinWithCarry)
  {
    // Kept for parsing the initial edit text in the mask's culture.
    _culture = culture ?? CultureInfo.CurrentCulture;
  }

  /// <summary>
  /// First ends any active element editor through a non-public base method. Null or empty text then
  /// sets a null value; other text is parsed in the stored culture, and DateTime.Parse throws
  /// FormatException if it does not parse.
  /// </summary>
  public override void SetInitialEditText(string initialEditText)
  {
    ReflectionHelpers.CallMethod(this, "KillCurrentElementEditor");
    DateTime? initialEditValue = new DateTime?();
    if (!string.IsNullOrEmpty(initialEditText))
      initialEditValue = new DateTime?(DateTime.Parse(initialEditText, (IFormatProvider) this._culture));
    this.SetInitialEditValue((object) initialEditValue);
  }
}
