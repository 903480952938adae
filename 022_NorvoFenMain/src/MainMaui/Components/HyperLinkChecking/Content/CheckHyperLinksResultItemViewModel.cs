/*
 * Defines the row type of the link-check results grid, plus an extension that copies each matching
 * field of a ProgressInfoCalculated into a new row.
 */
using System;

using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;

namespace NorvoFen.Main.MainMaui.Components.HyperLinkChecking.Content;

public sealed class CheckHyperLinksResultItemViewModel
{
	/// <summary>
	/// Name and Description are init-only, so they stay fixed once ToViewModel has built the row,
	/// while the other properties remain settable.
	/// </summary>
	public string Name { get; init; }
	public string Description { get; init; }

	public DateTime LastScanDate { get; set; }

	public int PageID { get; set; }
	public int ArticleID { get; set; }

	public string FullDescription { get; set; }
	/// <summary>
	/// This is the text the results component shows in its details view.
	/// </summary>
	public string FullDescriptionIntelligent { get; set; }

	public bool IsActive { get; set; }
	public bool IsInvisibleArea { get; set; }
}

public static class CheckHyperLinksResultItemViewModelExtensions
{
	public static CheckHyperLinksResultItemViewModel ToViewModel(this ProgressInfoCalculated info)
	{
		return new()
		{
			Name = info.Name,
			Description = info.Description,
			LastScanDate = info.LastScanDate,
			PageID = info.PageID,
			ArticleID = info.ArticleID,
			FullDescription = info.FullDescription,
			FullDescriptionIntelligent = info.FullDescriptionIntelligent,
			IsActive = info.IsActive,
			IsInvisibleArea = info.IsInvisibleArea
		};
	}
}
