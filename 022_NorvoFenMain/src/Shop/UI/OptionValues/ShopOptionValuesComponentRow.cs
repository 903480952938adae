/*
 * Prepares shop option values for a grid and converts each value between an editable string draft
 * and its stored model form. ShopOptionValuesComponentRow exposes one view model as non-null
 * strings plus a CSS class for default values. ShopOptionValuesEditCoordinator loads the visible
 * values, builds drafts, excerpts and default comparisons per kind, validates and stores. Change
 * detection compares a JSON snapshot taken at load with a later one, so both snapshots must come
 * from the same view models.
 */
using Zeta.VoyagerLibrary.Core.Tools.Text;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper.Validation;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.OptionValues;
using NorvoFen.RuntimeBusinessLogic.Shop.ViewModels;
using ZetaShortPaths;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;


namespace NorvoFen.Main.Shop.UI.OptionValues;


/// <summary>
/// Holds no state of its own, so every property reads the wrapped view model live.
/// </summary>
public sealed class ShopOptionValuesComponentRow
{
    public ShopOptionValuesComponentRow(ShopOptionValueViewModel viewModel) => ViewModel = viewModel;

    public ShopOptionValueViewModel ViewModel { get; }

    /// <summary>
    /// Prefers the key from Info, falls back to the model's key, and is empty when both are null.
    /// </summary>
    public string Key => ViewModel.Info.Key ?? ViewModel.Model.Key ?? string.Empty;

    public string Category => ViewModel.Category ?? string.Empty;

    public string Name => ViewModel.Name ?? string.Empty;

    public string ValueExcerpt => ViewModel.ValueExcerpt ?? string.Empty;

    public string ValueDefault => ViewModel.ValueDefault ?? string.Empty;

    public string FilterSearchString => ViewModel.FilterSearchString ?? string.Empty;

    public ShopOptionValueKind Kind => ViewModel.Info.Kind;

    /// <summary>
    /// A value counts as default when ValueFromDB is null or empty, and ValueCssClass then adds the
    /// default-value class.
    /// </summary>
    public bool UsesDefaultValue => string.IsNullOrEmpty(ViewModel.ValueFromDB);

    public string ValueCssClass => UsesDefaultValue ? "zp-shop-option-values-default-value" : string.Empty;
}


internal sealed class ShopOptionValuesEditCoordinator
{
    private readonly ShopContext shopContext;

    public ShopOptionValuesEditCoordinator(ShopContext shopContext) => this.shopContext = shopContext;

    /// <summary>
    /// Keeps only values flagged VisibleInAutomaticPropertyGrid and gives each one with an empty
    /// excerpt a dash, so the grid never shows a blank cell.
    /// </summary>
    public List<ShopOptionValueViewModel> LoadVisibleValues()
    {
        var controller = new ShopOptionValueController(shopContext);
        
        return controller.GetAllOptionValues()
            .Where(ov => ov.Info.VisibleInAutomaticPropertyGrid)
            .Select(ensureValueExcerpt)
            .ToList();
    }

    /// <summary>
    /// Matches the category id ignoring case; an id that matches no category gives an empty list.
    /// </summary>
    public List<ShopOptionValueViewModel> LoadCategoryValues(string categoryId)
    {
        return LoadVisibleValues()
            .Where(ov => ov.Info.Category.Id.EqualsNoCase(categoryId))
            .ToList();
    }

    public string SerializeValues(IEnumerable<ShopOptionValueViewModel> values)
    {
        return Newtonsoft.Json.JsonConvert.SerializeObject(values.ToList());
    }

    /// <summary>
    /// Any difference from the string captured earlier by SerializeValues counts as a change,
    /// including a different list order.
    /// </summary>
    public bool HasUserChangedValues(IEnumerable<ShopOptionValueViewModel> values, string initialValues)
    {
        return SerializeValues(values) != initialValues;
    }

    public void Validate()
    {
        var controller = new ShopOptionValueController(shopContext);
        Validate(controller.GetAllOptionValues());
    }

    /// <summary>
    /// Collects all validation errors into a single ValidationException carrying the cumulated
    /// message.
    /// </summary>
    public void Validate(IEnumerable<ShopOptionValueViewModel> values)
    {
        var controller = new ShopOptionValueValidationController(shopContext);
        var result = controller.Validate(new ShopOptionValueValidationInformation { Cancelable = null }, values);

        if (result.HasErrors())
            throw new ValidationException(result.GetCumulatedErrorMessage());
    }

    public void Store(ShopOptionValueViewModel value)
    {
        var controller = new ShopOptionValueController(shopContext);
        controller.Store(value.Model);
    }

    /// <summary>
    /// Initializes the model before reading ValueFullIntelli. For passwords the draft holds the
    /// Rot13-decoded text, which ApplyDraftValue encodes again.
    /// </summary>
    public string CreateDraftValue(ShopOptionValueViewModel value)
    {
        value.Model.Initialize(shopContext);

        if (value.Info.Kind == ShopOptionValueKind.ShopPictureControllerPassword)
            return value.ValueFullIntelli.Rot13Entschluesseln();

        return value.ValueFullIntelli;
    }

    public string? CreateDefaultDraftValue(ShopOptionValueViewModel value)
    {
        if (value.Info.Kind == ShopOptionValueKind.ShopPictureControllerPassword)
            return (value.Info.DefaultValue ?? string.Empty).Rot13Entschluesseln();

        return value.Info.DefaultValue;
    }

    /// <summary>
    /// Starts from HTML-stripped plain text and overrides it per kind. An empty result becomes a
    /// dash, and SubstringIntelligent cuts the result at 100 with an ellipsis.
    /// </summary>
    public string CreateDraftValueExcerpt(ShopOptionValueViewModel value, string? draftValue)
    {
        var draftValueString = draftValue;
        var textPlain = ProducerStringHelper.MakePureTextFromHtmlForExcerpts(draftValueString);
        
        switch (value.Info.Kind)
        {
            case ShopOptionValueKind.ShopPictureControllerPassword:
                if (!String.IsNullOrEmpty(textPlain))
                    textPlain = "●●●●●●";
                break;
                   
            case ShopOptionValueKind.YesNo:
                // Shows Ja when ToBoolean on the trimmed text is true and Nein otherwise, so this
                // kind never falls back to the dash.
                textPlain = ((textPlain?.Trim()).ToBoolean()) ? "Ja" : "Nein";
                break;

            case ShopOptionValueKind.Image:
                // Uses the raw draft as an object id and shows the asset's readable name when the
                // project resolves it, keeping the plain text otherwise.
                if (!String.IsNullOrEmpty(draftValueString))
                {
                    var imageAsset = shopContext.Project?.AssetManager.GetImageAssetByObjectIDLazy(draftValueString);
                    textPlain = imageAsset?.GetUserReadableName() ?? textPlain;
                }
                break;

            case ShopOptionValueKind.DropDown:
                // No matching key gives null and therefore the dash; SingleOrDefault throws if two
                // entries share the key ignoring case.
                textPlain = (value.Info.DropDownValues ?? Array.Empty<ShopOptionValueDropDownValue>())
                    .SingleOrDefault(k => k.Key.EqualsNoCase(textPlain))?.Value;
                break;
        }

        var excerpt = String.IsNullOrEmpty(textPlain) ? "–" : textPlain;
        return excerpt.SubstringIntelligent(100, "…") ?? string.Empty;
    }

    /// <summary>
    /// Both sides pass through the same per-kind normalization and are compared ordinally, so for
    /// example a default-kind draft " abc" equals a default of "abc".
    /// </summary>
    public bool IsDefaultDraftValue(ShopOptionValueViewModel value, string? draftValue)
    {
        var defaultDraftValue = CreateDefaultDraftValue(value);
        return String.Equals(
            normalizeDraftValueForDefaultComparison(value.Info.Kind, draftValue),
            normalizeDraftValueForDefaultComparison(value.Info.Kind, defaultDraftValue),
            StringComparison.Ordinal);
    }

    /// <summary>
    /// Converts the draft to its stored form per kind and then runs CheckResetIfDefault on the
    /// model. Nothing is persisted until Store runs.
    /// </summary>
    public void ApplyDraftValue(ShopOptionValueViewModel value, string? draftValue)
    {
        value.Model.Initialize(shopContext);

        var storeValue = value.Model;
        switch (value.Info.Kind)
        {
            case ShopOptionValueKind.ShopPictureControllerPassword:
                storeValue.Value = (draftValue ?? String.Empty).Trim().Rot13Verschluesseln();
                break;

            case ShopOptionValueKind.YesNo:
                storeValue.Value = draftValue == null ? null : ((draftValue.Trim()).ToBoolean() ? bool.TrueString : bool.FalseString);
                break;

            case ShopOptionValueKind.DoubleNumber:
                // Blank input stores null; otherwise the text goes through ToInt32 and is stored
                // as that integer's string.
                storeValue.Value = String.IsNullOrWhiteSpace(draftValue) ? null : draftValue.ToInt32().ToString();
                break;

            case ShopOptionValueKind.DropDown:
                storeValue.Value = String.IsNullOrEmpty(draftValue) ? null : draftValue;
                break;

            case ShopOptionValueKind.Image:
                storeValue.Value = normalizeImageOid(draftValue);
                break;

            default:
                storeValue.Value = (draftValue ?? String.Empty).Trim();
                break;
        }

        value.Model.CheckResetIfDefault(shopContext);
    }

    public void ResetValue(ShopOptionValueViewModel value)
    {
        value.Model.Value = null;
    }

    private static ShopOptionValueViewModel ensureValueExcerpt(ShopOptionValueViewModel value)
    {
        if (String.IsNullOrEmpty(value.ValueExcerpt))
            value.ValueExcerpt = "–";

        return value;
    }

    /// <summary>
    /// Repeats ApplyDraftValue's per-kind conversion without Rot13 encoding, so draft and default
    /// compare in the same form. Image has no case here and is only trimmed.
    /// </summary>
    private static string? normalizeDraftValueForDefaultComparison(ShopOptionValueKind kind, string? value)
    {
        switch (kind)
        {
            case ShopOptionValueKind.ShopPictureControllerPassword:
                return (value ?? String.Empty).Trim();

            case ShopOptionValueKind.YesNo:
                return value == null ? null : ((value.Trim()).ToBoolean() ? bool.TrueString : bool.FalseString);

            case ShopOptionValueKind.DoubleNumber:
                return String.IsNullOrWhiteSpace(value) ? null : value.ToInt32().ToString();

            case ShopOptionValueKind.DropDown:
                return String.IsNullOrEmpty(value) ? null : value;

            default:
                return (value ?? String.Empty).Trim();
        }
    }

    /// <summary>
    /// Blank input gives null, and anything not detected as Asset or AssetId is returned trimmed.
    /// </summary>
    private string? normalizeImageOid(string? value)
    {
        if (String.IsNullOrWhiteSpace(value))
            return null;

        var trimmed = value.Trim();
        var objectType = WebHelper.DetectObjectType(trimmed, out var id);
        
        switch (objectType)
        {
            case ObjectType.Asset:
            case ObjectType.AssetId:
                var imageAssetByOid = shopContext.Project.AssetManager.GetImageAssetByObjectIDLazy(trimmed);
                var objectId = imageAssetByOid != null ? WebHelper.BuildObjectIDString(imageAssetByOid) : null;

                // If no asset resolves, an Asset reference is kept as typed, while an AssetId is
                // rebuilt from the detected id, or from the trimmed text when that id is null.
                if (objectId == null)
                {
                    if (objectType != ObjectType.AssetId)
                        return trimmed;

                    objectId = WebHelper.BuildObjectIDString(id ?? trimmed, ObjectType.AssetId);
                }

                return objectId;

            default:
                return trimmed;
        }
    }
}
