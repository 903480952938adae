/*
 * Generic pass-through over the DevExpress select-all mask enhancer. Its protected constructor
 * lets only derived managers create one.
 */
using DevExpress.Data.Mask;
using DevExpress.Data.Mask.Internal;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomDateEdit;

public class MyMaskManagerSelectAllEnhancer<TNestedMaskManager> : MaskManagerSelectAllEnhancer<TNestedMaskManager> where TNestedMaskManager : MaskManager
{
  protected MyMaskManagerSelectAllEnhancer(TNestedMaskManager nested)
    : base(nested)
  {
  }
}
