/*
 * Prepares the delete confirmation for pages, articles, images or files, or finds that the
 * elements are still referenced. Prepare mutates the shared model step by step. It first fills
 * ObjectIds from a count or from each element list. Each SetElement then sets messages and names
 * and calls GetReferences. GetReferences stores image usages, or a table of page items whose field
 * values mention the object IDs. If any usages or rows are found, Prepare returns null. Otherwise
 * it returns the message text and button caption, chosen singular or plural by the number of
 * objects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools;
using NorvoFen.Data.Caching;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.RuntimeBase.Structures.Hierarchy;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Resources = NorvoFen.Main.Properties.Resources;

namespace NorvoFen.Main.Project.UI.Deletion;

internal sealed class DeleteUsedElementComponentModelPreparer
{
	#region Properties, Indexers

	#endregion

	#region Public methods

	public PrepareResult Prepare(DeleteUsedElementComponentModel model)
	{
		// Captured before the SetElement calls overwrite ConfirmDeleteMessage, so the caller's
		// text can still win later.
		string callerConfirmDeleteMessage = model.ConfirmDeleteMessage;

		// Count is compared as a nullable value, so null or 0 skips this step.
		if (model.Count > 0)
			this.SetCount(model, model.Count.Value);

		if (model.PageToDelete != null)
			this.SetElement(model, model.PageToDelete);

		if (model.ArticlesToDelete != null)
			this.SetElement(model, model.ArticlesToDelete);

		if (model.ImagesToDelete != null)
			this.SetElement(model, model.ImagesToDelete);

		if (model.FilesToDelete != null)
			this.SetElement(model, model.FilesToDelete);

		// Found references end preparation here, and no confirm result is built.
		if (model.ImageUsages is { Length: > 0 } || model.Table is { Rows.Count: > 0 })
			return null;

		// Image deletion adds nothing to ObjectIds, so the number of images is used instead.
		int numberOfObjectsToDelete = model.ObjectIds.Count;
		if (numberOfObjectsToDelete <= 0 && model.ImagesToDelete != null)
			numberOfObjectsToDelete = model.ImagesToDelete.Count;

		string alternateTitleMessage =
			model.ArticleDeleteInformation?.AlternateConfirmMessageSingle;

		string alternateTitleMessagePlural =
			model.ArticleDeleteInformation?.AlternateConfirmMessageMultiple;

		if (string.IsNullOrEmpty(alternateTitleMessage))
			//	Hier sind also noch dynamische String im Spiel, die vom Caller zu definieren sind.
			alternateTitleMessage = Resources.Str_UIMain_ConfirmDeleteSingular;

		if (string.IsNullOrEmpty(alternateTitleMessagePlural))
			//	Hier sind also noch dynamische String im Spiel, die vom Caller zu definieren sind.
			alternateTitleMessagePlural = Resources.Str_UIMain_ConfirmDeletePlural;

		string alternateButtonTitle =
			model.ArticleDeleteInformation?.AlternateDeleteButtonCaptionSingle;

		string alternateButtonTitlePlural =
			model.ArticleDeleteInformation?.AlternateDeleteButtonCaptionMultiple;

		if (string.IsNullOrEmpty(alternateButtonTitle))
			alternateButtonTitle = Resources.SR_ButtonDeleteElementSingular;

		if (string.IsNullOrEmpty(alternateButtonTitlePlural))
			alternateButtonTitlePlural = Resources.SR_ButtonDeleteElementPlural;

		// Order of preference: ConfirmDeleteMessageWithoutUsages, then the caller's message, then
		// a resource format. A count of exactly 1 uses the singular format; 0 or more than one
		// uses the plural.
		string text =
			!string.IsNullOrEmpty(model.ConfirmDeleteMessageWithoutUsages)
				? model.ConfirmDeleteMessageWithoutUsages
				: string.IsNullOrEmpty(callerConfirmDeleteMessage)
					? numberOfObjectsToDelete == 1
						? string.Format(alternateTitleMessage, model.Singular)
						: string.Format(alternateTitleMessagePlural, model.Plural)
					: callerConfirmDeleteMessage;

		var deleteButtonCaption = numberOfObjectsToDelete == 1
			? string.Format(alternateButtonTitle, makeShort(model.Singular))
			: string.Format(alternateButtonTitlePlural, makeShort(model.Plural));

		var prepareResult = new PrepareResult
		{
			WantShowConfirmMessageBox = true,
			ConfirmMessage = text,
			ConfirmDeleteButtonCaption = deleteButtonCaption
		};
		return prepareResult;
	}

	#endregion

	#region Private methods

	/// <summary>
	/// Replaces any IDs with count placeholder entries so that only the count matters. A count of 3
	/// gives dummy/0, dummy/1 and dummy/2.
	/// </summary>
	private void SetCount(DeleteUsedElementComponentModel model, int count)
	{
		model.ObjectIds.Clear();
		for (int c = 0; c < count; c++)
			model.ObjectIds.Add($"oid://dummy/{c}");
	}

	private void SetElement(DeleteUsedElementComponentModel model, WebPage to)
	{
		this.getAffectedOiDs(model, to);

		// This count includes IDs added earlier in Prepare, such as SetCount placeholders and all
		// descendant pages.
		model.ConfirmDeleteMessage = model.ObjectIds.Count == 1
			? Resources.Str_UIMain_TheFollowingElementsContainAReferenceToThePageAboutToDelete
			: Resources.Str_UIMain_TheFollowingElementsContainAReferenceToThePagesAboutToDelete;

		model.Singular = model.Plural = Resources.DeleteUsedElementForm_Page;

		this.GetReferences(model);
	}

	private void SetElement(DeleteUsedElementComponentModel model, IList<WebArticle> to)
	{
		getAffectedOiDs(model, to);
		model.ConfirmDeleteMessage = model.ObjectIds.Count == 1
			? Resources.Str_UIMain_TheFollowingElementsContainAReferenceToTheArticleAboutToDelete
			: Resources.Str_UIMain_TheFollowingElementsContainAReferenceToTheArticlesAboutToDelete;

		model.Singular = Resources.DeleteUsedElementForm_Article;
		model.Plural = Resources.DeleteUsedElementForm_Articles;

		GetReferences(model);
	}

	private void SetElement(DeleteUsedElementComponentModel model, IList<WebImageAsset> to)
	{
		getAffectedOiDs(model, to);
		// Uses the list's own count, because image handling adds no object IDs.
		model.ConfirmDeleteMessage = to is { Count: 1 }
			? Resources.Str_UIMain_TheFollowingElementsContainAReferenceToTheImageAboutToDelete
			: Resources.Str_UIMain_TheFollowingElementsContainAReferenceToTheImagesAboutToDelete;

		model.Singular = Resources.DeleteUsedElementForm_Image;
		model.Plural = Resources.DeleteUsedElementForm_Images;

		GetReferences(model);
	}

	private void SetElement(DeleteUsedElementComponentModel model, IList<WebFileAsset> to)
	{
		this.getAffectedOiDs(model, to);
		model.ConfirmDeleteMessage = model.ObjectIds.Count == 1
			? Resources.Str_UIMain_TheFollowingElementsContainAReferenceToTheFileAboutToDelete
			: Resources.Str_UIMain_TheFollowingElementsContainAReferenceToTheFilesAboutToDelete;

		model.Singular = Resources.DeleteUsedElementForm_File;
		model.Plural = Resources.DeleteUsedElementForm_Files;

		GetReferences(model);
	}

	/// <summary>
	/// Recurses into every child page. A page without an ObjectID is not added, but its children
	/// are still visited.
	/// </summary>
	private void getAffectedOiDs(DeleteUsedElementComponentModel model, WebPage page)
	{
		if (page == null)
			return;

		var allpages = page.WebProject.PageManager.GetPageChildPages(page, PageActiveMode.ActiveAndInactiveElements, PageVisibleMode.VisibleAndInvisibleElements);
		if (!string.IsNullOrEmpty(page.ObjectID))
			model.ObjectIds.Add(WebHelper.BuildObjectIDString(page));

		foreach (WebPage ip in allpages)
			this.getAffectedOiDs(model, ip);
	}

	private void getAffectedOiDs(DeleteUsedElementComponentModel model, IList<WebImageAsset> images)
	{
		// ToList stores a new list; a null input leaves ImagesToDelete null.
		model.ImagesToDelete = images?.ToList();
	}

	private void getAffectedOiDs(DeleteUsedElementComponentModel model, IList<WebFileAsset> files)
	{
		if (files == null)
			return;

		foreach (var fileAsset in files)
		{
			if (!string.IsNullOrEmpty(fileAsset?.ObjectID))
				model.ObjectIds.Add(WebHelper.BuildObjectIDString(fileAsset));
		}
	}

	private void getAffectedOiDs(DeleteUsedElementComponentModel model, IList<WebArticle> items)
	{
		if (items == null)
			return;

		foreach (WebArticle asset in items)
		{
			if (!string.IsNullOrEmpty(asset.ObjectID))
			{
				// Article IDs use this literal prefix rather than WebHelper.BuildObjectIDString.
				var oid = $"oid://article/{asset.ObjectID}";
				model.ObjectIds.Add(oid);
			}
		}
	}

	/// <summary>
	/// The image branch and the object-ID branch exclude each other; when ImagesToDelete is set, no
	/// SQL search runs.
	/// </summary>
	private void GetReferences(DeleteUsedElementComponentModel model)
	{
		if (model.ImagesToDelete != null)
		{
			model.ImageUsages = ImageAssetUsageDeterminationController.GetUsages(model.ImagesToDelete, null, _ => { }, false);
			if (model.ImageUsages is { Length: > 0 })
			{
				// When article IDs to ignore are given, the return skips the shop-article filter.
				// The shop list is applied only when the article list is null or empty.
				if (model.IgnoredRefererArticleIDs is { Length: > 0 })
				{
					//
					//	Hier sollen ausdrücklich einige Bildverweise aus der Liste
					//	herausgenommen werden, weil diese in einem Artikel verwendet,
					//	aber für die Löschung auf dieser Ebene nicht berücksichtigt
					//	werden sollen.
					//
					model.ImageUsages = model
						.ImageUsages
						.Where(u => model.IgnoredRefererArticleIDs.All(i => i != u.ArticleID))
						.ToArray();

					return;
				}
				
				if (model.IgnoredRefererShopArticleIDs is { Length: > 0 })
				{
					//
					//	Hier sollen ausdrücklich einige Bildverweise aus der Liste
					//	herausgenommen werden, weil diese in einem Artikel verwendet,
					//	aber für die Löschung auf dieser Ebene nicht berücksichtigt
					//	werden sollen.
					//
					model.ImageUsages = model
						.ImageUsages
						.Where(u => model.IgnoredRefererShopArticleIDs.All(i => i != u.ShopArticleID))
						.ToArray();

					return;
				}
			}
		}
		else if (model.ObjectIds.Count > 0)
		{
			// Builds OR-joined LIKE conditions with single quotes doubled for the SQL literal. The
			// check after each append stops the loop once 26 conditions exist.
			var strWhere = string.Empty;
			int n = 0;
			foreach (string oid in model.ObjectIds)
			{
				if (!string.IsNullOrEmpty(strWhere))
					strWhere += " OR ";

				strWhere +=
					"[PageItem].[FieldValues] " +
					"LIKE " +
					$"'%{oid?.Replace("'", "''")}%' ";

				if (++n > 25)
					break;
			}

			// Returns at most 50 rows. The WHERE clause tests PageItem columns, so only pages with
			// matching items come back.
			var sql = $"""
								SELECT TOP 50
									[Page].[Name] AS Name1,
									[PageItem].[Name] AS Name2,
									[Page].[ID] as ID1,
									[PageItem].[ID] as ID2
								FROM [Page]
								LEFT OUTER JOIN [PageItem]
									ON [Page].[ID] = [PageItem].[PageID]
								WHERE {strWhere}
								""";

			// A null DataQuerier leaves Table null, and Prepare then goes on to the confirm
			// message.
			model.Table = MainHost.Instance.Project.DataQuerier?.ExecuteTable(sql, new DataCacheInformation(["Page", "PageItem"]));
		}
	}

	/// <summary>
	/// Drops everything up to the first space and capitalises the first remaining letter, so "the
	/// page" becomes "Page". A null input gives an empty string. A leading space (index 0) leaves
	/// the text as it is.
	/// </summary>
	private static string makeShort(string text)
	{
		text ??= string.Empty;

		int k = text.IndexOf(' ');
		if (k > 0)
			text = text.Substring(k + 1).Trim();

		if (text.Length > 0)
			text = text.Substring(0, 1).ToUpperInvariant() +
				   text.Substring(1);

		return text;
	}

	#endregion

	#region Constructors

	#endregion

	#region Public types

	/// <summary>
	/// Built only when no references were found; WantShowConfirmMessageBox is always set to true.
	/// </summary>
	public sealed class PrepareResult
	{
		#region Properties, Indexers

		public bool WantShowConfirmMessageBox { get; init; }
		public string ConfirmMessage { get; init; }
		public string ConfirmDeleteButtonCaption { get; init; }

		#endregion
	}

	#endregion

	#region Private methods

	#endregion
}
