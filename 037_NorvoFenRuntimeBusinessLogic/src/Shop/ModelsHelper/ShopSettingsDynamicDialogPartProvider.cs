using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>
/// The values of the shop's integrations (e.g. "billbee-id") for the settings dialogs, by field name. They are
/// kept together in the project's dynamic settings (<see cref="SettingName"/>, as JSON) and written back by
/// <see cref="StoreModifiedOnes"/> when one of them changed. No article style describes their fields here, so
/// <see cref="IDynamicDialogPartProvider.ArticleStyle"/> is null.
/// </summary>
public sealed class ShopSettingsDynamicDialogPartProvider : IDynamicDialogPartProvider
{
    public const string SettingName = @"shop-integrations";

    private readonly ShopContext _context;
    private string _storedJson;

    public ShopSettingsDynamicDialogPartProvider(ShopContext context)
    {
        _context = context ?? throw new ArgumentNullException(nameof(context));
        _storedJson = _context.Project.SettingsDynamic.RetrieveValue(SettingName, null)?.ToString() ?? @"{}";
        Values = new StringObjectDictionary(
            JsonConvert.DeserializeObject<Dictionary<string, object>>(_storedJson) ?? new Dictionary<string, object>());
    }

    public StringObjectDictionary Values { get; }

    IArticleStyleLike? IDynamicDialogPartProvider.ArticleStyle => null;

    bool IDynamicDialogPartProvider.IsNew => false;

    WebArticle? IDynamicDialogPartProvider.Article => null;

    /// <summary>Writes the values into the project's settings when they differ from the stored ones.</summary>
    public void StoreModifiedOnes()
    {
        var json = JsonConvert.SerializeObject(Values);
        if (json == _storedJson) return;

        _context.Project.SettingsDynamic.PersistValue(SettingName, json);
        _context.Project.SettingsDynamic.Flush();
        _storedJson = json;
    }
}
