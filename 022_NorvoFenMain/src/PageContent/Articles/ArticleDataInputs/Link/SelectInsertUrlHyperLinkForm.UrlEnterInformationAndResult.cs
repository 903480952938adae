/*
 * Defines the data exchanged with the hyperlink dialog. A private enum names its four tabs, and
 * UrlEnterInformation carries the allowed options and the current link values into the dialog.
 * UrlEnterResult carries the chosen link, target, nofollow flag, window choice, extra HTML
 * attributes and a display name back out. Both classes are plain property bags with no validation.
 */
using NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Link;

public partial class SelectInsertUrlHyperLinkForm : DevExpressXtraFormBase
{
    private enum TabType
    {
        External,
        Internal,
        File,
        Image
    }
}

public sealed class UrlEnterInformation
{
    public UrlEnterInformation() { }

    /// <summary>
    /// Copies the listed option flags and link values from other; a null argument leaves every
    /// property at its initializer default.
    /// </summary>
    public UrlEnterInformation(UrlEnterInformation other) : this()
    {
        if (other == null)
            return;
        ForbiddenPageID = other.ForbiddenPageID;
        HasNoLinkButton = other.HasNoLinkButton;
        CanEnterExternalUrl = other.CanEnterExternalUrl;
        CanEnterNoFollow = other.CanEnterNoFollow;
        CanEnterLinkTarget = other.CanEnterLinkTarget;
        CanSelectFileAssets = other.CanSelectFileAssets;
        CanSelectImageAssets = other.CanSelectImageAssets;
        CanSelectLinkAssets = other.CanSelectLinkAssets;
        CanSelectArticles = other.CanSelectArticles;
        CanSelectPages = other.CanSelectPages;
        CanEnterMoreHtmlAttributes = other.CanEnterMoreHtmlAttributes;
        Url = other.Url;
        Target = other.Target;
        NoFollow = other.NoFollow;
        ReturnSameWindowAsTargetSelf = other.ReturnSameWindowAsTargetSelf;
        AdditionalHtmlAttributes = other.AdditionalHtmlAttributes;
    }

    public int ForbiddenPageID { get; set; } = 0;

    public bool HasNoLinkButton { get; set; } = true;

    /// <summary>
    /// เลือกลิงก์ภายนอก
    /// </summary>
    public bool CanEnterExternalUrl { get; set; } = true;

    public bool CanEnterNoFollow { get; set; } = true;

    public bool CanEnterLinkTarget { get; set; } = true;

    /// <summary>
    /// เลือกรายการไฟล์
    /// </summary>
    public bool CanSelectFileAssets { get; set; } = true;

    /// <summary>
    /// เลือกรายการรูปภาพ
    /// </summary>
    public bool CanSelectImageAssets { get; set; } = true;

    /// <summary>
    /// เลือกรายการลิงค์
    /// </summary>
    public bool CanSelectLinkAssets { get; set; } = true;

    public bool CanSelectArticles { get; set; } = true;

    /// <summary>
    /// ใส่เพิ่มเติมคุณสมบัติ querystring ของลิงก์
    /// </summary>
    public bool CanEnterAdditionalQueryString { get; set; } = true;

    /// <summary>
    /// เลือกหน้า
    /// </summary>
    public bool CanSelectPages { get; set; } = true;

    /// <summary>
    /// Unlike the option flags above it, which default to true, this one defaults to false, so a
    /// default instance leaves extra HTML attribute entry off.
    /// </summary>
    public bool CanEnterMoreHtmlAttributes { get; set; }

    public string Url { get; set; }

    public string Target { get; set; }
    public bool NoFollow { get; set; }
    public bool ReturnSameWindowAsTargetSelf { get; set; }

    public string AdditionalHtmlAttributes { get; set; }
}

/// <summary>
/// Holds no logic; each property is a plain value that the dialog fills in.
/// </summary>
public sealed class UrlEnterResult
{
    public string Url { get; set; }

    public string Target { get; set; }

    public bool NoFollow { get; set; }

    public bool NewWindow { get; set; }

    public string AdditionalHtmlAttributes { get; set; }

    public bool ClosedWithNoUrl { get; set; }

    public string VisualName { get; set; }
}
