using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPanel;
using NorvoFen.ExtendedControls.Core.Skinning.CustomLabelEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomSpinEdit;

namespace NorvoFen.Main.Shop.LegalEntities
{
  /// <summary>
  /// Control to edit the VAT factor (Mehrwertsteuer) of a legal entity.
  /// </summary>
  public partial class MainShopLegalEntityVatFactorCoreEditControl : DevExpressXtraUserControlBase
  {
    public MainShopLegalEntityVatFactorCoreEditControl()
    {
      this.InitializeComponent();
    }

    /// <summary>
    /// Marks the screen as needing a refresh and then runs that refresh at once.
    /// </summary>
    private void notifyNeedUpdateUI()
    {
      base.NotifyNeedUpdateUI();
      base.PerformUpdateUI(null);
    }

    #region Initialize 

    /// <summary>
    /// Initializes the control with the given VAT factor (as a fraction, e.g. 0.19 for 19%).
    /// </summary>
    /// <param name="factor">The VAT factor as a fraction (0..1).</param>
    public void Initialize(decimal factor)
    {
      // Stored as a percentage rounded to two places, so 0.19 shows as 19 and 0.123456 as 12.35.
      // The designer caps the editor at 100, so a factor above 1 exceeds the range.
      this.vatFactorControl.Value = Math.Round(factor * 100m, 2);
    }

    /// <summary>
    /// Returns the current VAT factor as a fraction (0..1), e.g. 0.19 for 19%.
    /// </summary>
    /// <returns>The VAT factor as a fraction.</returns>
    public decimal GetFactor()
    {
      // Exact decimal division undoes the scaling from Initialize, so 19 returns 0.19. Precision
      // past two places is not restored.
      return this.vatFactorControl.Value / 100m;
    }

    #endregion

    /// <summary>
    /// Indicator if the control can be stored (always true for this edit control).
    /// </summary>
    public bool CanStore
    {
      get
      {
        return true;
      }
    }

    /// <summary>
    /// Initialize also raises this when it sets the value.
    /// </summary>
    private void vatFactorControl_EditValueChanged(object sender, EventArgs e)
    {
      this.notifyNeedUpdateUI();
    }
  }
}
