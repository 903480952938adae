/*
 * Exposes the controls and values of a Grundpreis editor: a checkbox, Preis and a nullable
 * CurrencyCode, a label, Masseinheit and Basiseinheit groups, and the latest
 * ShopCalculatedGrundpreis, plus a recalculation request.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomCheckEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomComboBoxEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.RuntimeBusinessLogic.Shop.Grundpreis;

namespace NorvoFen.Main.Shop.Grundpreis;

public interface IGrundpreisControl
{
    DevExpressXtraUserControlBase Owner { get; set; }

    MyCheckEdit GrundpreisCheckEdit { get; }
    decimal Preis { get; }
    string? CurrencyCode { get; }

    MyLabelControl GrundpreisLabel { get; }

    /// <summary>
    /// Masseinheit and Basiseinheit share the same shape: a label, a spin edit for the value, and a
    /// combo box for the unit.
    /// </summary>
    MyLabelControl GrundpreisMasseinheitLabel { get; }
    MySpinEdit GrundpreisMasseinheitValueControl { get; }
    MyComboBoxEdit GrundpreisMasseinheitUnitControl { get; }

    MyLabelControl GrundpreisBasiseinheitLabel { get; }
    MySpinEdit GrundpreisBasiseinheitValueControl { get; }
    MyComboBoxEdit GrundpreisBasiseinheitUnitControl { get; }

    /// <summary>
    /// Nullable and settable; besides Owner, this is the only member that can be assigned.
    /// </summary>
    ShopCalculatedGrundpreis? LatestCalculationResult { get; set; }

    void NeedRecalculateValues();
}
