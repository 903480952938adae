using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

public partial class WebImageAsset
{
    /// <summary>The language whose texts stand without suffix ("AltText", the asset's Description).</summary>
    public const string DefaultTextLanguage = @"de";

    private const string AltTextKey = @"AltText";
    private const string DescriptionKey = @"Description";

    public WebImageAssetDynamicSettings DynamicSettings { get; private set; } = new();

    /// <summary>The alternative text of the image in a language ("en"); the default language (or none) also reads the text without language.</summary>
    public string? GetDynamicAltText(string? language) => getText(AltTextKey, language, () => DynamicSettings[AltTextKey]);

    /// <summary>Sets the alternative text of a language (the default language's is the one without language); empty removes it.</summary>
    public void SetDynamicAltText(string? language, string? text) => DynamicSettings[textKey(AltTextKey, language)] = text;

    /// <summary>The description of the image in a language; the default language (or none) reads <see cref="WebAsset.Description"/>.</summary>
    public string? GetDynamicDescription(string? language) => getText(DescriptionKey, language, () => Description);

    public void SetDynamicDescription(string? language, string? text)
    {
        if (isDefaultLanguage(language)) Description = text;
        else DynamicSettings[textKey(DescriptionKey, language)] = text;
    }

    private string? getText(string key, string? language, Func<string?> defaultText)
    {
        var own = isDefaultLanguage(language) ? null : DynamicSettings[textKey(key, language)];
        if (!string.IsNullOrEmpty(own)) return own;
        if (!isDefaultLanguage(language)) return null;
        return DynamicSettings[textKey(key, DefaultTextLanguage)] is { Length: > 0 } suffixed ? suffixed : defaultText();
    }

    private static bool isDefaultLanguage(string? language) =>
        string.IsNullOrWhiteSpace(language) || string.Equals(language!.Trim(), DefaultTextLanguage, StringComparison.OrdinalIgnoreCase);

    private static string textKey(string key, string? language) =>
        string.IsNullOrWhiteSpace(language) || (key == AltTextKey && isDefaultLanguage(language)) ? key : $@"{key}-{language!.Trim()}";
}

/// <summary>The texts of an image in the language of a project folder (<see cref="WebPage.Language2"/>).</summary>
public static class WebImageAssetTextExtensions
{
    public static string? GetDynamicAltText(this WebImageAsset asset, WebPage? projectFolder) => asset.GetDynamicAltText(projectFolder?.Language2);

    public static void SetDynamicAltText(this WebImageAsset asset, WebPage? projectFolder, string? text) => asset.SetDynamicAltText(projectFolder?.Language2, text);

    public static string? GetDynamicDescription(this WebImageAsset asset, WebPage? projectFolder) => asset.GetDynamicDescription(projectFolder?.Language2);

    public static void SetDynamicDescription(this WebImageAsset asset, WebPage? projectFolder, string? text) => asset.SetDynamicDescription(projectFolder?.Language2, text);
}
