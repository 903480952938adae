/*
 * Coordinates editing of a legal entity's shipment cost sets and of the cost ranges inside each
 * set. It maps models to view and edit models and copies edits back after validating them,
 * throwing ValidationException with a user-facing message on bad input. It persists changes
 * through the set and cost controllers. It keeps the in-memory lists on the legal entity and on
 * each set in step with stores and deletions. Every controller and view-model mapping uses the
 * single ShopContext given at construction.
 */
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Helper;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.Shop.Helper;

namespace NorvoFen.Main.Shop.UI.ShipmentCosts;

internal sealed class ShopShipmentCostSetsEditCoordinator
{
    private readonly ShopContext _shopContext;

    public ShopShipmentCostSetsEditCoordinator(ShopContext shopContext)
    {
        _shopContext = shopContext;
    }

    /// <summary>
    /// Returns an empty list when the legal entity has no set list. Otherwise it maps each model
    /// with the shared context.
    /// </summary>
    public List<ShopShipmentCostSetViewModel> Load(ShopLegalEntityModel legalEntity)
    {
        return legalEntity.ShipmentCostSets
            ?.Select(model => model.ToViewModel(_shopContext))
            .ToList()
            ?? new List<ShopShipmentCostSetViewModel>();
    }

    /// <summary>
    /// Throws unless at least one set is active; a null or empty list counts as having none.
    /// </summary>
    public void Validate(ShopLegalEntityModel legalEntity)
    {
        var shipmentCostSets = legalEntity.ShipmentCostSets ?? new List<ShopShipmentCostSetModel>();

        if (shipmentCostSets
                .Where(set => set.IsActive)
                .None())
        {
            throw new ValidationException("Bitte geben Sie mindestens eine aktive Versandkosten-Definition an.");
        }
    }

    /// <summary>
    /// The new set is initialized against the legal entity, but it is neither stored nor added to
    /// the entity's list here.
    /// </summary>
    public ShopShipmentCostSetModel Create(ShopLegalEntityModel legalEntity)
    {
        return new ShopShipmentCostSetModel()
            .Initialize(legalEntity, _shopContext);
    }

    /// <summary>
    /// CountryCodes is copied into a new list, so changes made in the edit model do not reach the
    /// model until ApplyEditModel.
    /// </summary>
    public ShopShipmentCostSetEditModel CreateEditModel(ShopShipmentCostSetModel model)
    {
        return new ShopShipmentCostSetEditModel
        {
            Name = model.Name,
            IsActive = model.IsActive,
            IsCatchAllCountries = model.IsCatchAllCountries,
            VatFactorToUse = model.VatFactorToUse,
            CountryCodes = model.CountryCodes?.ToList() ?? new List<string>()
        };
    }

    /// <summary>
    /// Fields are written onto the model before validation. A ValidationException therefore leaves
    /// the model holding the edited values.
    /// </summary>
    public void ApplyEditModel(ShopShipmentCostSetModel model, ShopShipmentCostSetEditModel editModel)
    {
        model.Name = editModel.Name?.Trim();
        model.IsActive = editModel.IsActive;
        model.IsCatchAllCountries = editModel.IsCatchAllCountries;
        model.VatFactorToUse = editModel.VatFactorToUse;
        // Catch-all clears the codes. Otherwise blank entries are dropped and duplicates removed,
        // e.g. ["DE", " ", "DE", "AT"] becomes ["DE", "AT"].
        model.CountryCodes = editModel.IsCatchAllCountries
            ? new List<string>()
            : editModel.CountryCodes
                .Where(code => !string.IsNullOrWhiteSpace(code))
                .Distinct()
                .ToList();

        Validate(model);
    }

    /// <summary>
    /// Requires a name, country codes unless the set is catch-all, and at least one active cost
    /// range.
    /// </summary>
    public void Validate(ShopShipmentCostSetModel model)
    {
        if (string.IsNullOrWhiteSpace(model.Name))
        {
            throw new ValidationException("Bitte geben Sie einen Namen ein.");
        }

        if (model.IsCatchAllCountries == false)
        {
            // A null code list is treated like an empty one.
            if (model.CountryCodes?.None() ?? true)
            {
                throw new ValidationException("Bitte definieren Sie Versandkosten-Länder.");
            }
        }

        // The edited set's own ranges are checked (the stored row holds no ranges).
        var shipmentCosts = model.ShipmentCosts ?? new List<ShopShipmentCostModel>();

        if (shipmentCosts
                .Where(cost => cost.IsActive)
                .None())
        {
            throw new ValidationException("Bitte definieren Sie mindestens einen aktiven Versandkosten-Bereich.");
        }
    }

    public void Store(ShopShipmentCostSetModel model)
    {
        ShopStoreHelper.ProtectStore(() =>
        {
            new ShopShipmentCostSetController(shopContext: _shopContext)
                .Store(model);
        });
    }

    /// <summary>
    /// The same controller is reused for every set. Each model is deleted through it, then removed
    /// from the legal entity's in-memory list.
    /// </summary>
    public void Delete(ShopLegalEntityModel legalEntity, IEnumerable<ShopShipmentCostSetViewModel> shipmentCostSets)
    {
        var controller = new ShopShipmentCostSetController(shopContext: _shopContext);

        foreach (var viewModel in shipmentCostSets)
        {
            controller.Delete(viewModel.Model);
            legalEntity.ShipmentCostSets?.Remove(viewModel.Model);
        }
    }

    /// <summary>
    /// Flips each set's active flag and stores each set separately, all inside one ProtectStore
    /// call.
    /// </summary>
    public void ToggleActive(IEnumerable<ShopShipmentCostSetViewModel> shipmentCostSets)
    {
        var controller = new ShopShipmentCostSetController(shopContext: _shopContext);

        ShopStoreHelper.ProtectStore(() =>
        {
            foreach (var viewModel in shipmentCostSets)
            {
                viewModel.Model.IsActive = !viewModel.Model.IsActive;
                controller.Store(viewModel.Model);
            }
        });
    }

    /// <summary>
    /// Lists every country and disables those that the controller reports as already used. The Id
    /// of ignoreShipmentCostSet, or 0 when it is null or has no Id, is passed as the set to leave
    /// out. A null result from the controller counts as no used codes.
    /// </summary>
    public List<ShopShipmentCountryOption> GetCountryOptions(
        ShopLegalEntityModel legalEntity,
        ShopShipmentCostSetModel? ignoreShipmentCostSet)
    {
        var usedCountryCodes = new ShopShipmentCostSetController(shopContext: _shopContext)
            .GetAllUsedCountryCodes(
                legalEntity,
                ignoreShipmentCostSet?.Id ?? 0)?
            .ToHashSet()
            ?? new HashSet<string>();

        return CountriesController.GetAllCountries()
            .Select(country => new ShopShipmentCountryOption
            {
                CountryCode = country.CountryCode,
                Name = country.Name,
                IsEnabled = !usedCountryCodes.Contains(country.CountryCode)
            })
            .ToList();
    }

    /// <summary>
    /// Only costs of the requested kind are returned, each mapped with the given project. A null
    /// cost list yields an empty list.
    /// </summary>
    public List<ShopShipmentCostViewModel> LoadShipmentCosts(
        ShopShipmentCostSetModel shipmentCostSet,
        ShopShipmentCostKind kind,
        WebProject project)
    {
        return shipmentCostSet.ShipmentCosts
            ?.Where(model => model.Kind == kind)
            .Select(model => model.ToViewModel(project))
            .ToList()
            ?? new List<ShopShipmentCostViewModel>();
    }

    /// <summary>
    /// When the set's Id is null or not positive, the set is stored before the cost is initialized
    /// against it. The new cost itself is not stored or added to the set; StoreShipmentCost does
    /// both.
    /// </summary>
    public ShopShipmentCostModel CreateShipmentCost(
        ShopShipmentCostSetModel shipmentCostSet,
        ShopShipmentCostKind kind,
        WebProject project)
    {
        if (shipmentCostSet.Id.GetValueOrDefault() <= 0)
        {
            Store(shipmentCostSet);
        }

        return new ShopShipmentCostModel()
            .Initialize(kind, shipmentCostSet, project);
    }

    public ShopShipmentCostEditModel CreateShipmentCostEditModel(ShopShipmentCostModel model)
    {
        return new ShopShipmentCostEditModel
        {
            Kind = model.Kind,
            Name = model.Name,
            IsActive = model.IsActive,
            IsFreeShipping = model.IsFreeShipping,
            Amount = model.Amount,
            AmountMode = model.AmountMode,
            StartOrderPrice = model.StartOrderPrice,
            EndOrderPrice = model.EndOrderPrice,
            StartWeight = model.StartWeight,
            EndWeight = model.EndWeight
        };
    }

    /// <summary>
    /// Validation runs before any field is copied, so a rejected edit leaves the cost model
    /// unchanged.
    /// </summary>
    public void ApplyShipmentCostEditModel(ShopShipmentCostModel model, ShopShipmentCostEditModel editModel)
    {
        validateShipmentCost(editModel);

        model.Kind = editModel.Kind;
        model.Name = editModel.Name?.Trim();
        model.IsActive = editModel.IsActive;
        model.IsFreeShipping = editModel.IsFreeShipping;
        // Free shipping forces the amount to zero, whatever value was entered.
        model.Amount = editModel.IsFreeShipping ? decimal.Zero : editModel.Amount;
        model.AmountMode = editModel.AmountMode;
        model.StartOrderPrice = editModel.StartOrderPrice;
        model.EndOrderPrice = editModel.EndOrderPrice;
        model.StartWeight = editModel.StartWeight;
        model.EndWeight = editModel.EndWeight;
    }

    /// <summary>
    /// Stores the cost, then creates the set's list if it is null. It appends the cost only if
    /// List.Contains does not already find it, so saving the same cost again adds no duplicate.
    /// </summary>
    public void StoreShipmentCost(ShopShipmentCostSetModel shipmentCostSet, ShopShipmentCostModel model)
    {
        ShopStoreHelper.ProtectStore(() =>
        {
            new ShopShipmentCostController(shopContext: _shopContext)
                .Store(model);
        });

        shipmentCostSet.ShipmentCosts ??= new List<ShopShipmentCostModel>();

        if (shipmentCostSet.ShipmentCosts.Contains(model) == false)
        {
            shipmentCostSet.ShipmentCosts.Add(model);
        }
    }

    /// <summary>
    /// Each cost is deleted through one shared controller, then removed from the set's in-memory
    /// list.
    /// </summary>
    public void DeleteShipmentCosts(ShopShipmentCostSetModel shipmentCostSet, IEnumerable<ShopShipmentCostViewModel> shipmentCosts)
    {
        var controller = new ShopShipmentCostController(shopContext: _shopContext);

        foreach (var viewModel in shipmentCosts)
        {
            controller.Delete(viewModel.Model);
            shipmentCostSet.ShipmentCosts?.Remove(viewModel.Model);
        }
    }

    /// <summary>
    /// Flips each cost's active flag and stores each cost separately inside one ProtectStore call.
    /// </summary>
    public void ToggleShipmentCosts(IEnumerable<ShopShipmentCostViewModel> shipmentCosts)
    {
        var controller = new ShopShipmentCostController(shopContext: _shopContext);

        ShopStoreHelper.ProtectStore(() =>
        {
            foreach (var viewModel in shipmentCosts)
            {
                viewModel.Model.IsActive = !viewModel.Model.IsActive;
                controller.Store(viewModel.Model);
            }
        });
    }

    /// <summary>
    /// Checks the name, the start/end order for the cost's kind and the amount. Any kind other than
    /// OrderPrice or OrderWeight throws.
    /// </summary>
    private static void validateShipmentCost(ShopShipmentCostEditModel editModel)
    {
        if (string.IsNullOrWhiteSpace(editModel.Name))
        {
            throw new ValidationException("Bitte geben Sie einen Namen ein.");
        }

        switch (editModel.Kind)
        {
            case ShopShipmentCostKind.OrderPrice:
                // An end of zero or less is not compared. For example, start 50 with end 0 passes,
                // while start 50 with end 20 throws.
                if (editModel.StartOrderPrice > editModel.EndOrderPrice && editModel.EndOrderPrice > decimal.Zero)
                {
                    throw new ValidationException("Der Startpreis darf nicht größer als der Endpreis sein.");
                }
                break;

            case ShopShipmentCostKind.OrderWeight:
                if (editModel.StartWeight > editModel.EndWeight && editModel.EndWeight > decimal.Zero)
                {
                    throw new ValidationException("Das Startgewicht darf nicht größer als das Endgewicht sein.");
                }
                break;

            default:
                throw new ValidationException("Die Art des Versandkosten-Bereichs ist ungültig.");
        }

        // An amount of zero or less passes only with free shipping on. For example, amount 0
        // without free shipping throws.
        if (editModel.Amount <= decimal.Zero && editModel.IsFreeShipping == false)
        {
            throw new ValidationException("Bitte geben Sie Kosten ein oder aktivieren Sie kostenlosen Versand.");
        }
    }
}
