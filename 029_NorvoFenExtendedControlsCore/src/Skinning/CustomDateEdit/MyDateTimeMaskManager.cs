/*
 * Date-time mask manager that wraps a MyDateTimeMaskManagerCore in the select-all enhancer. The
 * second constructor builds that core from the same mask, culture, null and spin settings.
 */
using System.Globalization;
using DevExpress.Data.Mask;
using DevExpress.Data.Mask.Internal;
using NorvoFen.ExtendedControls.Core.General;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit;

public class MyDateTimeMaskManager : MyMaskManagerSelectAllEnhancer<MyDateTimeMaskManagerCore>
{
  public MyDateTimeMaskManager(MyDateTimeMaskManagerCore nested)
    : base(nested)
  {
  }

  public MyDateTimeMaskManager(
    DateTimeMaskValueKind maskValueKind,
    string mask,
    bool isOperatorMask,
    CultureInfo culture,
    bool allowNull,
    bool spinWithCarry)
    : this(new MyDateTimeMaskManagerCore(maskValueKind, mask, isOperatorMask, culture, allowNull, spinWithCarry))
  {
  }
}
