/*
 * View model for one row of hyperlink-check results, together with an extension method that builds
 * a row from a ProgressInfoCalculated. The method copies every field one to one. Name, Description
 * and ExternalUrl are init-only, while the other properties can still be set after creation.
 */
using System;

using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;

namespace NorvoFen.Main.HyperLinkChecking.Content;

public sealed class CheckHyperLinksResultItemViewModel
{
    public string Name { get; init; }
    public string Description { get; init; }
    public string ExternalUrl { get; init; }
    public DateTime LastScanDate { get; set; }

    public int PageID { get; set; }
    public int ArticleID { get; set; }

    public string FullDescription { get; set; }
    public string FullDescriptionIntelligent { get; set; }

    public bool IsActive { get; set; }
    public bool IsInvisibleArea { get; set; }
}

public static class CheckHyperLinksResultItemViewModelExtensions
{
    public static CheckHyperLinksResultItemViewModel ToViewModel(this ProgressInfoCalculated info)
        => new()
        {
            Name = info.Name,
            Description = info.Description,
            ExternalUrl = info.ExternalUrl,
            LastScanDate = info.LastScanDate,
            PageID = info.PageID,
            ArticleID = info.ArticleID,
            FullDescription = info.FullDescription,
            FullDescriptionIntelligent = info.FullDescriptionIntelligent,
            IsActive = info.IsActive,
            IsInvisibleArea = info.IsInvisibleArea,
        };
}
