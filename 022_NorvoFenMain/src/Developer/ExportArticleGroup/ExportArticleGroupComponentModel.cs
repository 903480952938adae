/*
 * Holds the state of the export-article-group dialog: the current step, the selectable areas, the
 * articles and attributes shown, and the target scope, name, root and child category and preview
 * image. It also carries the export result, success messages and error details. All list
 * properties start empty and the nullable selections start null, so code reading them before
 * loading sees empty lists rather than null.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;

namespace NorvoFen.Main.Developer.ExportArticleGroup
{
	public sealed class ExportArticleGroupComponentModel
	{
		/// <summary>
		/// Not initialised here, so it starts at the enum's default value.
		/// </summary>
		public ExportArticleGroupComponentState CurrentState { get; set; }

		public List<ArticleGroupAreaOption> Areas { get; set; }
			= [];

		public string? SelectedAreaName { get; set; }

		public bool IncludeInheritedAttributes { get; set; }

		public List<ArticleGroupArticleViewModel> Articles { get; set; }
			= [];

		public List<ArticleGroupAttributeViewModel> Attributes { get; set; } = [];

		public List<ArticleGroupFolderScopeOption> FolderScopes { get; set; } = [];

		/// <summary>
		/// Defaults to user scope, unlike the create-layout model, which starts with project scope.
		/// </summary>
		public FolderScope Scope { get; set; } = FolderScope.User;

		public string Name { get; set; } = string.Empty;

		public List<ArticleGroupRootCategoryOption> RootCategories { get; set; } = [];

		public string? RootCategoryInternalName { get; set; }

		public List<ArticleGroupChildCategoryOption> ChildCategories { get; set; } = [];

		public string? ChildCategoryInternalName { get; set; }

		public string? PreviewImageFilePath { get; set; }

		/// <summary>
		/// Stays null until an export result is stored.
		/// </summary>
		public ArticleGroupExportResult? ExportResult { get; set; } = null;

		public string[] SuccessMessages { get; set; } = [];

		/// <summary>
		/// The exception and the error title and text are separate, so error text can be set with
		/// or without an exception.
		/// </summary>
		public Exception? ProcessingException { get; set; } = null;

		public string? ErrorTitle { get; set; } = null;

		public string? ErrorText { get; set; } = null;
	}

	/// <summary>
	/// Name and DisplayName are separate values, so the text shown can differ from the name stored
	/// in SelectedAreaName.
	/// </summary>
	public sealed class ArticleGroupAreaOption
	{
		public required string Name { get; init; }

		public required string DisplayName { get; init; }
	}

	public sealed class ArticleGroupArticleViewModel
	{
		public required int ArticleId { get; init; }

		public required int SortIndex { get; init; }

		public required string Container { get; init; }

		public required string Paragraph { get; init; }

		public required string Column { get; init; }

		public required string ArticleName { get; init; }

		public string? ArticleType { get; init; }
	}

	public sealed class ArticleGroupAttributeViewModel
	{
		public required int ArtificialKey { get; init; }

		/// <summary>
		/// Each row keeps the full WebAttribute next to the category, name and value strings shown
		/// for it.
		/// </summary>
		public required WebAttribute Attribute { get; init; }

		public required string CategoryName { get; init; }

		public required string Name { get; init; }

		public required string Value { get; init; }

		public required bool IsInherited { get; init; }

		/// <summary>
		/// Inherited rows get the "text-muted" class, and all other rows get an empty string, so no
		/// extra class is added.
		/// </summary>
		public string RowCssClass => IsInherited ? "text-muted" : string.Empty;
	}

	public sealed class ArticleGroupFolderScopeOption
	{
		public required string Name { get; init; }

		public required FolderScope Value { get; init; }
	}

	public sealed class ArticleGroupRootCategoryOption
	{
		/// <summary>
		/// Each category option keeps the category object next to the internal name matched by
		/// RootCategoryInternalName and the display name.
		/// </summary>
		public required WebStyleRootCategory Category { get; init; }

		public required string InternalName { get; init; }

		public required string Name { get; init; }
	}

	public sealed class ArticleGroupChildCategoryOption
	{
		public required WebStyleChildCategory Category { get; init; }

		public required string InternalName { get; init; }

		public required string Name { get; init; }
	}
}
