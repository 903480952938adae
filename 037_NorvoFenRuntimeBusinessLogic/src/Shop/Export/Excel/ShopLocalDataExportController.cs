using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.RemoteWebApi;
using Newtonsoft.Json.Linq;
using OfficeOpenXml;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Export.Excel;

/// <summary>
/// Writes the shop's data into an Excel workbook, one worksheet per kind: categories, articles,
/// variants, discounts, legal entities, payment methods, shipment costs, and the remote shop's
/// orders and customers when they can be fetched.
/// </summary>
public static class ShopLocalDataExportController
{
    /// <summary>Writes the workbook; returns what was left out and why.</summary>
    public static string[] Export(ShopLocalDataExportInformation information)
    {
        if (information?.Project == null) throw new ArgumentNullException(nameof(information));
        if (information.DestinationFilePath == null) throw new ArgumentException("Die Zieldatei fehlt.", nameof(information));

        var shop = information.Project.CreateShopContext();
        var language = new ShopLegalEntityController(shop).DefaultLanguageCode;
        var skipped = new List<string>();
        using var package = new ExcelPackage();

        void sheet(string name, string[] headers, IEnumerable<object?[]> rows)
        {
            information.Cancelable?.CheckThrowCancel();
            var worksheet = package.Workbook.Worksheets.Add(name);
            for (var c = 0; c < headers.Length; c++) worksheet.Cells[1, c + 1].Value = headers[c];
            var r = 2;
            foreach (var row in rows)
            {
                for (var c = 0; c < row.Length; c++) worksheet.Cells[r, c + 1].Value = row[c];
                r++;
            }
        }

        var categories = new ShopCategoryController(shop).GetAll();
        sheet("Kategorien", new[] { "ID", "Übergeordnet", "Position", "Aktiv", "Name", "Slug" },
            categories.Select(c => new object?[] { c.Id, c.ParentId ?? 0, c.OrderPosition, c.IsActive, c.GetLanguage(language, shop).Name, c.Slug }));

        var articles = new ShopArticleController(shop).GetAll();
        sheet("Artikel", new[] { "ID", "Nummer", "Name", "Preis", "Streichpreis", "MwSt.-Index", "Gewicht", "Aktiv", "Kategorien" },
            articles.Select(a => new object?[]
            {
                a.Id, a.Number, a.GetLanguage(language, shop).Name, a.GetLanguage(language, shop).Price, a.GetLanguage(language, shop).NonReducedPrice,
                a.VatFactorToUse, a.Weight, a.IsActive,
                string.Join(", ", new ShopArticleController(shop).GetCategoriesForArticle(a).Select(c => c.Id)),
            }));

        sheet("Varianten", new[] { "ID", "Artikel", "Nummer", "Preis", "Optionswerte" },
            articles.SelectMany(a => a.Variants ?? new()).Select(v => new object?[]
            {
                v.Id, v.ArticleId, v.Number, v.GetLanguage(language, shop).Price,
                string.Join(", ", v.OptionValues.Select(o => o.GetLanguage(language, shop).Value)),
            }));

        sheet("Gutscheine", new[] { "ID", "Code", "Art", "Aktiv", "Gültig ab", "Gültig bis", "Verwendungen", "Beträge" },
            new ShopDiscountController(shop).GetAll().Select(d => new object?[]
            {
                d.Id, d.Code, d.AmountMode.ToString(), d.IsActive,
                d.LimitValidFrom ? d.ValidFrom.ToString("yyyy-MM-dd") : null, d.LimitValidUntil ? d.ValidUntil.ToString("yyyy-MM-dd") : null,
                d.LimitCount ? d.UsageCount : null, string.Join(", ", d.Languages.Select(l => $"{l.LanguageCode} {l.Amount}")),
            }));

        var entities = new ShopLegalEntityController(shop).GetAllForAutomation();
        sheet("Mandanten", new[] { "ID", "Name", "Sprache", "Währung", "MwSt.-Sätze" },
            entities.Select(e => new object?[] { e.Id, e.Name, e.LanguageCode, e.CurrencyCode, string.Join(", ", e.GetVatFactors()) }));
        sheet("Zahlungsarten", new[] { "ID", "Mandant", "Art", "Name", "Aktiv", "Gebühr", "Gebührenart" },
            entities.SelectMany(e => e.PaymentMethods).Select(p => new object?[] { p.Id, p.LegalEntityId, p.Type.ToString(), p.Name, p.IsActive, p.Amount, p.AmountMode.ToString() }));
        sheet("Versandkosten", new[] { "Set", "Mandant", "Name", "Länder", "Kosten-ID", "Art", "Betrag", "Von", "Bis", "Versandkostenfrei" },
            entities.SelectMany(e => e.ShipmentCostSets).SelectMany(s => s.ShipmentCosts.Select(c => new object?[]
            {
                s.Id, s.LegalEntityId, s.Name, s.IsCatchAllCountries ? "*" : string.Join(", ", s.CountryCodes), c.Id, c.Kind.ToString(), c.Amount,
                c.Kind == Models.Helper.ShopShipmentCostKind.WeightBased ? c.StartWeight : c.StartOrderPrice,
                c.Kind == Models.Helper.ShopShipmentCostKind.WeightBased ? c.EndWeight : c.EndOrderPrice, c.IsFreeShipping,
            })));

        remote(information, shop, skipped, "Bestellungen", caller => caller.GetOrders().OrdersJson, sheet);
        remote(information, shop, skipped, "Kunden", caller => caller.GetAccounts().AccountsJson, sheet);

        information.DestinationFilePath.Directory?.Create();
        package.SaveAs(information.DestinationFilePath);
        return skipped.ToArray();
    }

    /// <summary>A worksheet of the remote shop's rows (columns: the JSON objects' properties); left out with its reason when the call fails.</summary>
    private static void remote(ShopLocalDataExportInformation information, ShopContext shop, List<string> skipped, string name,
        Func<ShopBackendWebApiCaller, string> fetch, Action<string, string[], IEnumerable<object?[]>> sheet)
    {
        if (information.ShopWebApiCallingExecutor == null)
        {
            skipped.Add($"{name}: kein Zugriff auf die Web-API des Shops.");
            return;
        }

        JArray rows;
        try
        {
            rows = JArray.Parse(fetch(new ShopBackendWebApiCaller(new ShopBackendWebApiCallerInformation
            {
                Cancelable = information.Cancelable,
                Project = shop,
                ShopWebApiCallingExecutor = information.ShopWebApiCallingExecutor,
                LocalWebServerEnvironment = information.LocalWebServerEnvironment,
                FetchFrom = ShopBackendWebApiCallerFetchSource.LiveWebServer,
            })));
        }
        catch (Exception x) when (x is InvalidOperationException or System.Net.WebException or Newtonsoft.Json.JsonException)
        {
            skipped.Add($"{name}: {x.Message}");
            return;
        }

        var headers = rows.OfType<JObject>().SelectMany(o => o.Properties().Where(p => p.Value is JValue).Select(p => p.Name)).Distinct().ToArray();
        sheet(name, headers, rows.OfType<JObject>().Select(o => headers.Select(h => (o[h] as JValue)?.Value).ToArray()));
    }
}
