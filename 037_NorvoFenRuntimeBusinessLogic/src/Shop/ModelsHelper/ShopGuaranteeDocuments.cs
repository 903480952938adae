using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.Infrastructure;
using NorvoFen.RuntimeBusinessLogic.Shop.Models.Primary;

namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>
/// The guarantee documents the shop shows with its articles: the label of a commercial guarantee
/// (a graphic), its terms (a file or an address) in a language, and the legal guarantee notice
/// (the official template of a language of the European Union, or a file of the project).
/// The editors hand over the modes as ints: 0 none, 1 the guarantee of the article (variant: of the
/// article), 2 an own guarantee, whose documents must all be given.
/// </summary>
public static class ShopGuaranteeDocuments
{
    public const int ModeNone = 0;
    public const int ModeInherited = 1;
    public const int ModeOwnDocuments = 2;

    /// <summary>The languages of the European Union, in which an official notice template exists.</summary>
    public static readonly string[] OfficialNoticeLanguages =
    {
        "bg", "cs", "da", "de", "el", "en", "es", "et", "fi", "fr", "ga", "hr", "hu", "it", "lt", "lv", "mt", "nl", "pl", "pt", "ro", "sk", "sl", "sv",
    };

    public const string DefaultLanguage = @"de";

    /// <summary>A file reference as stored: trimmed, null when empty.</summary>
    public static string? NormalizeFileOid(string? fileOid) => string.IsNullOrWhiteSpace(fileOid) ? null : fileOid!.Trim();

    /// <summary>A language code as stored: the two letters in lower case ("DE", "de-AT" → "de"); empty gives "de".</summary>
    public static string NormalizeLanguage(string? languageCode)
    {
        var code = (languageCode ?? string.Empty).Trim();
        if (code.Length == 0) return DefaultLanguage;
        var dash = code.IndexOfAny(new[] { '-', '_' });
        return (dash > 0 ? code.Substring(0, dash) : code).ToLowerInvariant();
    }

    /// <summary>The language of the official notice template for the code; throws when the Union has none in that language.</summary>
    public static string ResolveOfficialNoticeLanguage(string? languageCode)
    {
        var code = NormalizeLanguage(languageCode);
        if (Array.IndexOf(OfficialNoticeLanguages, code) < 0)
        {
            throw new InvalidOperationException($"Für die Sprache „{languageCode}“ gibt es keine amtliche Vorlage des Gewährleistungshinweises.");
        }

        return code;
    }

    /// <summary>The mode of a language of an article without an own choice.</summary>
    public static int DefaultArticleGaranMode(ShopArticleModel? article) =>
        article != null && (NormalizeFileOid(article.GaranLabelFileOid) != null || NormalizeFileOid(article.GaranTermsFileOid) != null || !string.IsNullOrWhiteSpace(article.GaranTermsUrl))
            ? ModeOwnDocuments
            : ModeNone;

    /// <summary>The mode of a language of a variant without an own choice: the variant's mode.</summary>
    public static int DefaultVariantGaranMode(ShopArticleVariantModel? variant) => variant?.GaranMode ?? ModeInherited;

    public static void ValidateMode(int mode)
    {
        if (mode is < ModeNone or > ModeOwnDocuments) throw new InvalidOperationException($"Die Einstellung {mode} für den Gewährleistungshinweis ist unbekannt.");
    }

    /// <summary>The mode of one language; "as the article" only for variants.</summary>
    public static void ValidateLocalizedMode(int mode, bool isVariant)
    {
        ValidateMode(mode);
        if (mode == ModeInherited && !isVariant) throw new InvalidOperationException("Nur eine Variante kann die Garantieunterlagen des Artikels übernehmen.");
    }

    /// <summary>An own guarantee needs all its documents: the label, the terms (file or address) and their language.</summary>
    public static void ValidateDraftSet(string? labelFileOid, string? termsFileOid, string? termsUrl, string? languageCode) =>
        ValidateSet(labelFileOid, termsFileOid, termsUrl, languageCode, true);

    /// <summary>
    /// Checks a set of guarantee documents: when <paramref name="required"/>, the label and the terms
    /// must be given; an address of the terms must be an absolute http(s) address; the language must
    /// be one with an official template.
    /// </summary>
    public static void ValidateSet(string? labelFileOid, string? termsFileOid, string? termsUrl, string? languageCode, bool required = true)
    {
        if (required && NormalizeFileOid(labelFileOid) == null) throw new InvalidOperationException("Bitte wählen Sie die Grafik der Garantie aus.");
        if (required && NormalizeFileOid(termsFileOid) == null && string.IsNullOrWhiteSpace(termsUrl))
        {
            throw new InvalidOperationException("Bitte wählen Sie die Garantiebedingungen als Datei aus oder geben Sie ihre Adresse ein.");
        }

        if (!string.IsNullOrWhiteSpace(termsUrl) &&
            !(Uri.TryCreate(termsUrl!.Trim(), UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps)))
        {
            throw new InvalidOperationException($"„{termsUrl}“ ist keine gültige Adresse (http:// oder https://).");
        }

        if (required || !string.IsNullOrWhiteSpace(languageCode)) ResolveOfficialNoticeLanguage(languageCode);
    }

    /// <summary>The file (or, with <paramref name="isImage"/>, the picture) must be one of the project's assets.</summary>
    public static void ValidateFile(ShopContext context, string? fileOid, bool isImage, string what)
    {
        if (context == null) throw new ArgumentNullException(nameof(context));
        var oid = NormalizeFileOid(fileOid);
        if (oid == null) return;
        var assets = context.Project.AssetManager;
        var found = isImage ? assets.GetImageAssetByObjectIDLazy(oid) != null : assets.GetFileAssetByObjectIDLazy(oid) != null;
        if (!found) throw new InvalidOperationException($"Die Datei für „{what}“ ({oid}) ist im Projekt nicht (mehr) vorhanden.");
    }

    public static void ValidateFiles(ShopContext context, string? labelFileOid, string? termsFileOid)
    {
        ValidateFile(context, labelFileOid, true, "Grafik der Garantie");
        ValidateFile(context, termsFileOid, false, "Garantiebedingungen");
    }

    /// <summary>
    /// Before publishing: every own guarantee of an article or variant has all its documents, and
    /// every document named (also the legal entities' notice files) is in the project.
    /// </summary>
    public static void ValidateForPublishing(ShopContext context)
    {
        if (context == null) throw new ArgumentNullException(nameof(context));
        foreach (var entity in new ShopLegalEntityController(context).GetAll())
        {
            ValidateFile(context, entity.LegalGuaranteeNoticeFileOid, false, $"Gewährleistungshinweis von {entity.SelectedLegalEntityText()}");
        }

        foreach (var article in new ShopArticleController(context).GetAll())
        {
            var name = article.Languages?.FirstOrDefault()?.Name ?? article.Number;
            foreach (var language in article.Languages ?? new List<ShopArticleLanguageModel>())
            {
                if ((language.LocalizedGaranMode ?? DefaultArticleGaranMode(article)) != ModeOwnDocuments) continue;
                check(context, $"Artikel „{name}“ ({language.LanguageCode})", language.LocalizedGaranLabelFileOid ?? article.GaranLabelFileOid,
                    language.LocalizedGaranTermsFileOid ?? article.GaranTermsFileOid, language.LocalizedGaranTermsUrl ?? article.GaranTermsUrl,
                    language.LocalizedGaranLanguageCode ?? article.GaranLanguageCode);
            }

            foreach (var variant in article.Variants ?? new List<ShopArticleVariantModel>())
            {
                foreach (var language in variant.Languages ?? new List<ShopArticleVariantLanguageModel>())
                {
                    if ((language.LocalizedGaranMode ?? DefaultVariantGaranMode(variant)) != ModeOwnDocuments) continue;
                    check(context, $"Variante {variant.Number} von „{name}“ ({language.LanguageCode})", language.LocalizedGaranLabelFileOid ?? variant.GaranLabelFileOid,
                        language.LocalizedGaranTermsFileOid ?? variant.GaranTermsFileOid, language.LocalizedGaranTermsUrl ?? variant.GaranTermsUrl,
                        language.LocalizedGaranLanguageCode ?? variant.GaranLanguageCode);
                }
            }
        }
    }

    private static void check(ShopContext context, string where, string? label, string? terms, string? url, string? languageCode)
    {
        try
        {
            ValidateDraftSet(label, terms, url, languageCode);
            ValidateFiles(context, label, terms);
        }
        catch (InvalidOperationException exception)
        {
            throw new InvalidOperationException($"{where}: {exception.Message}", exception);
        }
    }
}
