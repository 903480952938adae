/*
 * Edits one ShopShipmentCostSetModel: its name, catch-all flag, VAT factor index and country
 * codes, while the price-based and weight-based child controls handle the cost ranges on the same
 * model. Initialize must run before InitiallyFillLists or FillItemToControls, because both read
 * _model. Every editor change goes through notifyNeedUpdateUI, which raises the update notice and
 * reruns DoUpdateUI. FillControlsToItem writes the edits back, lets both children write theirs,
 * and then validates, throwing ValidationException on failure.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.Main.Tools;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shop.Articles;

namespace NorvoFen.Main.Shop.ShipmentCosts
{
  public partial class ShopShipmentCostSetCoreEditControl : DevExpressXtraUserControlBase
  {
    /// <summary>
    /// Stays null until Initialize; the same instance is handed to both child controls, so all
    /// three edit one object.
    /// </summary>
    private ShopShipmentCostSetModel _model;

    public ShopShipmentCostSetCoreEditControl()
    {
      InitializeComponent();
    }

    public void Initialize(ShopShipmentCostSetModel model)
    {
      _model = model;

      shipmentCostsPriceBasedControl.Initialize(_model);
      shipmentCostsWeightBasedControl.Initialize(_model);
    }

    /// <summary>
    /// Checks run in order: non-blank name, then at least one selected country or the catch-all
    /// box, then the price-based child, then the weight-based child. The first failing check yields
    /// false.
    /// </summary>
    public bool CanStore
    {
      get
      {
        if (String.IsNullOrWhiteSpace(nameTextBox.Text) == false)
        {
          if ((countriesSelectControl.GetSelectedCount() > 0) || isCatchAllCountriesCheckEdit.Checked)
          {
            if (shipmentCostsPriceBasedControl.CanStore)
            {
              return shipmentCostsWeightBasedControl.CanStore;
            }
          }
        }
        return false;
      }
    }

    private void notifyNeedUpdateUI()
    {
      NotifyNeedUpdateUI();
      PerformUpdateUI(null);
    }

    public override void DoUpdateUI(UpdateUIInformation information)
    {
      if (information.CanDoUpdateUI(UuiController))
      {
        base.DoUpdateUI(information);
        // The country list is only disabled when catch-all is checked; its selection stays, but
        // FillControlsToItem then stores an empty list.
        countriesSelectControl.Enabled = (isCatchAllCountriesCheckEdit.Checked == false);
      }
    }

    public override void InitiallyFillLists()
    {
      base.InitiallyFillLists();

      adjustVatFactorComboBox();

      shipmentCostsPriceBasedControl.InitiallyFillLists();
      shipmentCostsWeightBasedControl.InitiallyFillLists();
    }
    /// <summary>
    /// Does nothing when the model has no LegalEntity. Duplicate factors and those
    /// IsSelectableVatFactor rejects are skipped, so factors 0.19, 0.07, 0.19 give two items, built
    /// from 19 and 7. The previous selection is restored by position, not by value.
    /// </summary>
    private void adjustVatFactorComboBox()
    {
      if (_model.LegalEntity == null)
      {
        return;
      }

      int idx = vatFactorComboBox.SelectedIndex;
      vatFactorComboBox.Properties.Items.Clear();
      decimal[] vfs = _model.LegalEntity.GetVatFactors();
      HashSet<decimal> knownFactors = new HashSet<decimal>();
      foreach (decimal vf in vfs)
      {
        if (knownFactors.Contains(vf) == false)
        {
          if (vf.IsSelectableVatFactor())
          {
            knownFactors.Add(vf);
            vatFactorComboBox.Properties.Items.Add(RoundingHelper.Round(vf * 100) + " %");
          }
        }
      }
      vatFactorComboBox.SelectedIndex = idx;
    }

    public override void FillItemToControls()
    {
      base.FillItemToControls();
      ShopShipmentCostSetController ctrl = new ShopShipmentCostSetController(MainHost.Instance.ShopContext);

      nameTextBox.Text = _model.Name;
      isCatchAllCountriesCheckEdit.Checked = _model.IsCatchAllCountries;
      // The VAT factor is stored as a combo index, so its meaning depends on the item order built
      // in adjustVatFactorComboBox.
      vatFactorComboBox.SelectedIndex = _model.VatFactorToUse;

      // Id ?? 0 lets a set that has no Id yet still query the codes used for its legal entity.
      List<string> missingIsoCodes = ctrl.GetAllUsedCountryCodes(
        _model.LegalEntity, _model.Id ?? 0);

      countriesSelectControl.Initialize(_model.CountryCodes, missingIsoCodes);

      shipmentCostsPriceBasedControl.FillItemToControls();
      shipmentCostsWeightBasedControl.FillItemToControls();

      PerformUpdateUI(null);
    }

    public override void FillControlsToItem()
    {
      base.FillControlsToItem();
      _model.Name = nameTextBox.Text.Trim();
      _model.IsCatchAllCountries = isCatchAllCountriesCheckEdit.Checked;
      _model.VatFactorToUse = vatFactorComboBox.SelectedIndex;
      _model.CountryCodes = isCatchAllCountriesCheckEdit.Checked ? new List<string>() : countriesSelectControl.GetSelectedCountries();

      shipmentCostsPriceBasedControl.FillControlsToItem();
      shipmentCostsWeightBasedControl.FillControlsToItem();

      // Runs after both children have written back, so the active-range check sees their values.
      ValidateItem();
    }

    public override void ValidateItem()
    {
      base.ValidateItem();

      if (_model.IsCatchAllCountries == false)
      {
        // Only an empty list fails; a null CountryCodes passes.
        if (_model.CountryCodes?.None() ?? false)
        {
          throw new ValidationException("Bitte definieren Sie Versandkosten-Länder.", countriesSelectControl);
        }
      }

      // Active ranges are checked on the edited _model, not on the stored set. A null
      // ShipmentCosts list passes this check.
      if (_model.ShipmentCosts?.Where(s => s.IsActive).None() ?? false)
      {
        throw new ValidationException("Bitte definieren Sie mindestens einen aktiven Versandkosten-Bereich.", countriesSelectControl);
      }
    }

    private void nameTextBox_EditValueChanged(object sender, EventArgs e)
    {
      notifyNeedUpdateUI();
    }

    private void activeCheckEdit_CheckedChanged(object sender, EventArgs e)
    {
      notifyNeedUpdateUI();
    }

    private void shipmentCostsControl_NeedUpdateUI(object sender, EventArgs e)
    {
      notifyNeedUpdateUI();
    }

    private void countriesSelectControl_Changed(object sender, EventArgs e)
    {
      notifyNeedUpdateUI();
    }

    private void isCatchAllCountriesCheckEdit_CheckedChanged(object sender, EventArgs e)
    {
      notifyNeedUpdateUI();
    }
  }
}
