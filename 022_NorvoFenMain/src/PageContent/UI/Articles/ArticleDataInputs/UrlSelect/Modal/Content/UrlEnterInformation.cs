/*
 * Carries the switches that say which URL inputs may be offered, along with starting link values
 * and an optional forbidden page. By default every option is allowed except extra HTML attributes,
 * and a ForbiddenPageID of 0 means no page is excluded. The copy constructor copies all seventeen
 * properties from another instance, or keeps the defaults when given null.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.UrlSelect.Modal.Content;

public sealed class UrlEnterInformation
{
    /// <summary>
    /// Only values above 0 are checked against the chosen page; 0 turns the check off.
    /// </summary>
    public int ForbiddenPageID { get; set; } = 0;
    public bool HasNoLinkButton { get; set; } = true;
    public bool CanEnterMoreHtmlAttributes { get; set; } = false;
    public bool CanEnterExternalUrl { get; set; } = true;
    public bool CanEnterNoFollow { get; set; } = true;
    public bool CanEnterLinkTarget { get; set; } = true;
    public bool CanSelectFileAssets { get; set; } = true;
    public bool CanSelectImageAssets { get; set; } = true;
    public bool CanSelectLinkAssets { get; set; } = true;
    public bool CanSelectArticles { get; set; } = true;
    public bool CanEnterAdditionalQueryString { get; set; } = true;
    public bool CanSelectPages { get; set; } = true;

    public string? Url { get; set; }
    public string? Target { get; set; }
    public bool NoFollow { get; set; }

    public bool ReturnSameWindowAsTargetSelf { get; set; }

    public string? AdditionalHtmlAttributes { get; set; }

    public UrlEnterInformation()
    {
    }

    /// <summary>
    /// A null argument leaves every property at its default instead of failing.
    /// </summary>
    public UrlEnterInformation(UrlEnterInformation? other)
    {
        if (other == null) return;

        ForbiddenPageID = other.ForbiddenPageID;
        HasNoLinkButton = other.HasNoLinkButton;
        CanEnterExternalUrl = other.CanEnterExternalUrl;
        CanEnterNoFollow = other.CanEnterNoFollow;
        CanEnterLinkTarget = other.CanEnterLinkTarget;
        CanSelectFileAssets = other.CanSelectFileAssets;
        CanSelectImageAssets = other.CanSelectImageAssets;
        CanSelectLinkAssets = other.CanSelectLinkAssets;
        CanSelectArticles = other.CanSelectArticles;
        CanEnterAdditionalQueryString = other.CanEnterAdditionalQueryString;
        CanSelectPages = other.CanSelectPages;
        CanEnterMoreHtmlAttributes = other.CanEnterMoreHtmlAttributes;
        Url = other.Url;
        Target = other.Target;
        NoFollow = other.NoFollow;
        ReturnSameWindowAsTargetSelf = other.ReturnSameWindowAsTargetSelf;
        AdditionalHtmlAttributes = other.AdditionalHtmlAttributes;
    }
}
