using System.Globalization;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.ManyToMany;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using OfficeOpenXml;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Import;

/// <summary>
/// Imports articles for a head start from an Excel workbook: the first worksheet, a header row,
/// then one article per row. Columns are found by their header (German or English, any case):
/// Nummer/Number, Name (required), Preis/Price, Streichpreis/NonReducedPrice, Beschreibung/Description,
/// Kurzbeschreibung/ShortDescription, Gewicht/Weight, EAN, Hersteller/Vendor, Bild/ImageFile (an image file,
/// relative to the workbook's folder, imported into the project's images as the article's picture). Texts
/// and prices go to the default language; each article is put at the end of the destination category.
/// </summary>
public static class ShopLocalDataHeadstartImportController
{
    private static readonly Dictionary<string, string[]> Columns = new()
    {
        ["number"] = new[] { "Nummer", "Artikelnummer", "Number" },
        ["name"] = new[] { "Name", "Artikelname" },
        ["price"] = new[] { "Preis", "Price" },
        ["nonReducedPrice"] = new[] { "Streichpreis", "NonReducedPrice" },
        ["description"] = new[] { "Beschreibung", "Description" },
        ["shortDescription"] = new[] { "Kurzbeschreibung", "ShortDescription" },
        ["weight"] = new[] { "Gewicht", "Weight" },
        ["ean"] = new[] { "EAN" },
        ["vendor"] = new[] { "Hersteller", "Vendor" },
        ["image"] = new[] { "Bild", "Bilddatei", "ImageFile", "Image" },
    };

    public static void Import(StoreInformation storeInformation, ShopLocalDataHeadstartImportInformation information, out int importedArticleCount)
    {
        if (information?.Project == null) throw new ArgumentNullException(nameof(information));
        if (information.DestinationCategory?.Id is not > 0) throw new ArgumentException("Die Ziel-Kategorie fehlt.", nameof(information));
        if (information.SourceFilePath is not { Exists: true }) throw new FileNotFoundException("Die Importdatei wurde nicht gefunden.", information.SourceFilePath?.FullName);

        var shop = information.Project.CreateShopContext();
        var language = new ShopLegalEntityController(shop).DefaultLanguageCode;
        var articles = new ShopArticleController(shop);
        var links = new ShopArticlesCategoriesController(shop);
        importedArticleCount = 0;

        using var package = new ExcelPackage(information.SourceFilePath);
        var sheet = package.Workbook.Worksheets.FirstOrDefault() ?? throw new InvalidOperationException("Die Importdatei enthält kein Arbeitsblatt.");
        var dimension = sheet.Dimension ?? throw new InvalidOperationException("Das Arbeitsblatt der Importdatei ist leer.");
        var columnOf = new Dictionary<string, int>();
        for (var c = dimension.Start.Column; c <= dimension.End.Column; c++)
        {
            var header = sheet.Cells[dimension.Start.Row, c].Text.Trim();
            foreach (var column in Columns.Where(k => k.Value.Any(v => string.Equals(v, header, StringComparison.OrdinalIgnoreCase))))
            {
                columnOf.TryAdd(column.Key, c);
            }
        }

        if (!columnOf.ContainsKey("name")) throw new InvalidOperationException("Die Importdatei hat keine Spalte „Name“.");

        var rows = Enumerable.Range(dimension.Start.Row + 1, Math.Max(0, dimension.End.Row - dimension.Start.Row)).ToList();
        var cancelDisabled = false;
        foreach (var row in rows)
        {
            string? text(string key) => columnOf.TryGetValue(key, out var c) && sheet.Cells[row, c].Text.Trim() is { Length: > 0 } t ? t : null;
            decimal number(string key)
            {
                if (!columnOf.TryGetValue(key, out var c) || sheet.Cells[row, c].Value is not { } value) return 0m;
                if (value is double d) return (decimal)d;
                var s = value.ToString()!.Trim();
                if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.GetCultureInfo("de-DE"), out var de)) return de;
                if (decimal.TryParse(s, NumberStyles.Number, CultureInfo.InvariantCulture, out var inv)) return inv;
                throw new InvalidOperationException($"Zeile {row}: „{s}“ ist keine Zahl.");
            }

            var name = text("name");
            if (name == null) continue;
            if (!cancelDisabled) information.Cancelable?.CheckThrowCancel();

            var article = new ShopArticleModel { Number = text("number"), Ean = text("ean"), Vendor = text("vendor"), Weight = number("weight") };
            var entry = article.GetLanguage(language, shop);
            entry.Name = name;
            entry.Price = number("price");
            entry.NonReducedPrice = number("nonReducedPrice");
            entry.Description = text("description");
            entry.ShortDescription = text("shortDescription");

            if (!cancelDisabled)
            {
                information.DisableCancel?.Invoke();
                cancelDisabled = true;
            }

            articles.WrapInTransaction(() =>
            {
                if (information.UseAutomationStore) articles.StoreForAutomation(article);
                else articles.Store(article);
                links.Store(new ShopArticlesCategoriesModel
                {
                    ArticleId = article.Id!.Value,
                    CategoryId = information.DestinationCategory.Id!.Value,
                    OrderPosition = links.GetHighestArticleOrderPositionInCategory(information.DestinationCategory) + 1,
                });
            });
            if (text("image") is { } image) importImage(storeInformation, information, shop, article, image);
            importedArticleCount++;
            information.ReportProgress?.Invoke($"Artikel „{name}“ importiert ({importedArticleCount} von höchstens {rows.Count}).");
        }
    }

    /// <summary>Imports the picture file of an article row as an image of the project and gives it to the article; a file that is not there is reported and skipped.</summary>
    private static void importImage(StoreInformation storeInformation, ShopLocalDataHeadstartImportInformation information, ShopContext shop, ShopArticleModel article, string path)
    {
        var file = new FileInfo(Path.IsPathRooted(path) ? path : Path.Combine(information.SourceFilePath.DirectoryName ?? string.Empty, path));
        if (!file.Exists)
        {
            information.ReportProgress?.Invoke($"Das Bild „{path}“ des Artikels „{article.Number}“ wurde nicht gefunden.");
            return;
        }

        var project = information.Project;
        var category = project.AssetManager.GetImageAssetAutoImportedCategory(storeInformation);
        var asset = new WebImageAsset(project) { CategoryID = category.ID, Compression = project.SettingsImages.DefaultCompression };
        WebImageAssetImportController.SafeImport(storeInformation, asset, file, file.Name, null);
        var picture = new ShopArticleImageModel { ArticleId = article.Id!.Value, Article = article, ImageOid = asset.ObjectID, OrderPosition = 1 };
        var pictures = new ShopArticleImageController(shop);
        if (information.UseAutomationStore) pictures.StoreForAutomation(picture);
        else pictures.Store(picture);
    }
}
