using System;
using Newtonsoft.Json.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBase.Sys.Json;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;

namespace NorvoFen.Main.Main.LeftLayoutSection
{
	/// <summary>
	/// Holds the element chosen during inline editing, together with its parents, each with its own
	/// reload flag.
	/// </summary>
	public sealed class InlineEditingSelectionInformation
	{
		// Public API
		// =============================================

		#region Properties

		/// <summary>
		/// The article if <see cref="PrimaryType"/> is <see cref="SelectionType.Article"/>.
		/// </summary>
		public WebArticle Article { get; set; }
		/// <summary>
		/// Flags need to reload the article. On creation is true, which means an initial reload.
		/// </summary>
		public bool NeedReloadArticle { get; set; } = true;
		/// <summary>
		/// The column if <see cref="PrimaryType"/> is <see cref="SelectionType.Column"/> or if is part of a row.
		/// </summary>
		public WebParagraphColumn Column { get; set; }
		/// <summary>
		/// Flags need to reload the column. On creation is true, which means an initial reload.
		/// </summary>
		public bool NeedReloadColumn { get; set; } = true;
		/// <summary>
		/// The row/paragraph if <see cref="PrimaryType"/> is <see cref="SelectionType.Paragraph"/>.
		/// </summary>
		public WebParagraph Paragraph { get; set; }
		/// <summary>
		/// Flags need to reload the paragraph. On creation is true, which means an initial reload.
		/// </summary>
		public bool NeedReloadParagraph { get; set; } = true;
		/// <summary>
		/// The container if <see cref="PrimaryType"/> is <see cref="SelectionType.Container"/>.
		/// </summary>
		public WebContainer Container { get; set; }
		/// <summary>
		/// Starts true like the other reload flags, so a first load happens.
		/// </summary>
		public bool NeedReloadContainer { get; set; } = true;

		/// <summary>
		/// Stays at the default value if no id in the input is above zero.
		/// </summary>
		public SelectionType PrimaryType { get; set; } = default;

		public ScopeType Scope { get; set; } = default;

		public StringObjectDictionary AdditionalValuesForSerialization { get; set; }

		#endregion
	}

	internal static class InlineEditingSelectionInformationHelper
	{
		#region Parse

		public static InlineEditingSelectionInformation Parse(JObject o)
		{
			// Each missing id becomes 0, which counts as "not given".
			var itemArticleId = o["itemArticleId"].ValueLazy(0);
			var columnId = o["columnId"].ValueLazy(0);
			var rowId = o["rowId"].ValueLazy(0);
			var containerId = o["containerId"].ValueLazy(0);

			var result = new InlineEditingSelectionInformation();
			var project = MainHost.Instance.Project;

			// zpLeScope takes precedence; context is read only when zpLeScope is absent.
			var scopeRaw = o["zpLeScope"].ValueLazy<string>() ?? o["context"].ValueLazy<string>();
			switch (scopeRaw)
			{
				// An article scope is treated as column scope.
				case "article":
				case "column":
					result.Scope = ScopeType.Column;
					break;
				case "row":
					result.Scope = ScopeType.Paragraph;
					break;
				case "container":
					result.Scope = ScopeType.Container;
					break;
				default:
					// Any other value, or no scope at all, throws.
					throw new ArgumentOutOfRangeException(nameof(scopeRaw), scopeRaw, null);
			}

			// Set primary type first!
			if (itemArticleId > 0)
			{
				result.PrimaryType = SelectionType.Article;
			}
			else if (columnId > 0)
			{
				result.PrimaryType = SelectionType.Column;
			}
			else if (rowId > 0)
			{
				result.PrimaryType = SelectionType.Paragraph;
			}
			else if (containerId > 0)
			{
				result.PrimaryType = SelectionType.Container;
			}

			// Fill graph upwards and refill the independent values
			if (itemArticleId > 0)
			{
				result.Article = project.ArticleManager.GetArticleByID(itemArticleId);
				if (columnId <= 0)
					columnId = result.Article?.ParagraphColumnID ?? 0;
			}

			if (columnId > 0)
			{
				result.Column = project.ParagraphColumnManager.GetParagraphColumnByID(columnId);
				if (rowId <= 0)
					rowId = result.Column?.ParagraphID ?? 0;
			}

			if (rowId > 0)
			{
				result.Paragraph = project.ParagraphManager.GetParagraphByID(rowId);
				if (containerId <= 0)
					containerId = result.Paragraph?.ContainerID ?? 0;
			}

			if (containerId > 0)
			{
				result.Container = project.ContainerManager.GetContainerByID(containerId);
			}

			return result;
		}

		#endregion

		#region ParseToJson

		/// <summary>
		/// Only "article" and "row" carry elementID; for any other context every id is 0 and only
		/// the scope is set.
		/// </summary>
		public static JObject ParseToJson(int elementID, string context)
		{
			int itemArticleId = context == "article" ? elementID : 0;
			int columnId = 0;
			int rowId = context == "row" ? elementID : 0;
			int containerId = 0;

			return JObject.FromObject(new
			{
				zpLeScope = context,
				itemArticleId = itemArticleId,
				columnId = columnId,
				rowId = rowId,
				containerId = containerId
			});
		}

		#endregion
	}
}
