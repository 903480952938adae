/*
 * Runs a text search over pages and their articles, and can optionally replace what it finds. The
 * result is a flat list of result items, one per query row that passes the in-memory check. A
 * request is turned into a SQL query built from a per-target column definition, and the scope is
 * taken from the selected page or project folder. Substring mode filters text in SQL and rechecks
 * it in memory only when case or whole words matter. Regex mode loads every row in scope and
 * matches all of it in memory. In replace mode each accepted row is also rewritten through the
 * page and article managers and stored as soon as it changes.
 */
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using NorvoFen.Data;
using NorvoFen.Data.Caching;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Tools.SearchAndReplace
{
	/// <summary>
	/// Stateless apart from the application host it reads through MainHost.Instance. Both public
	/// entry points share one pipeline and differ only in whether matching rows are also rewritten.
	/// </summary>
	internal static class SearchAndReplaceExecutionHelper
	{
		/// <summary>
		/// Caps each substring query at 50 rows. Case-sensitive or whole-word filtering happens
		/// after the cap, so fewer than 50 items can come back even when more rows would match.
		/// Rows beyond the cap are neither listed nor replaced. Regex mode has no text condition in
		/// SQL, so its query is not capped and every row in scope is matched in memory.
		/// </summary>
		private const int SqlTopCount = 50;

		/// <summary>
		/// Returns the matching items without changing anything. The replace counters in the result
		/// stay at their initial values.
		/// </summary>
		public static SearchAndReplaceExecutionResult ExecuteSearch(
			SearchAndReplaceExecutionContext context,
			SearchAndReplaceExecutionRequest request,
			CancellationToken cancellationToken)
		{
			return execute(context, request, false, cancellationToken);
		}

		/// <summary>
		/// Lists the same items a search would and also rewrites each of them. Changes are stored
		/// row by row, so a cancellation part-way leaves the earlier rows already saved.
		/// </summary>
		public static SearchAndReplaceExecutionResult ExecuteReplace(
			SearchAndReplaceExecutionContext context,
			SearchAndReplaceExecutionRequest request,
			CancellationToken cancellationToken)
		{
			return execute(context, request, true, cancellationToken);
		}

		/// <summary>
		/// Pipeline order: definition, then SQL, then table, then per-row text, then the match
		/// test, then the result item, then an optional replacement. The match regex is built once
		/// and reused for every row.
		/// </summary>
		private static SearchAndReplaceExecutionResult execute(
			SearchAndReplaceExecutionContext context,
			SearchAndReplaceExecutionRequest request,
			bool wantReplace,
			CancellationToken cancellationToken)
		{
			// A blank search text returns an empty result before any query runs. This also means
			// createMatchRegex cannot return null later in this method.
			if (string.IsNullOrWhiteSpace(request.SearchText))
			{
				return new SearchAndReplaceExecutionResult();
			}

			var app = MainHost.Instance;
			app.ApplyCulture();

			var project = app.Project;
			var definition = createDefinition(request.SearchWhat);
			var sql = createSql(context, request, definition);
			// A missing querier or a null table leads to the empty result just below. The regexes
			// are created before this check, so an invalid regex pattern throws even when there is
			// nothing to search.
			var table = project.DataQuerier?.ExecuteTable(sql, new DataCacheInformation("Page", "PageItem"));
			var result = new SearchAndReplaceExecutionResult();
			var matchRegex = createMatchRegex(request);
			// Built from the same request as the match regex, so replacement finds exactly what
			// matching found.
			var replacementRegex = wantReplace ? createReplacementRegex(request) : null;
			// Shared across all rows of one call, so a page that appears in several joined rows is
			// rewritten only once.
			var replacedPageIds = new HashSet<int>();

			if (table == null)
			{
				return result;
			}

			foreach (DataRow row in table.Rows)
			{
				// Checked once per row. Work on the current row, including its Store calls, always
				// finishes before the next check.
				cancellationToken.ThrowIfCancellationRequested();

				var searchableText = createSearchableText(row, request);
				// Rows that fail are skipped entirely. In replace mode they are neither listed nor
				// changed.
				if (!isMatch(searchableText, request, matchRegex))
				{
					continue;
				}

				var item = createResultItem(row);

				if (wantReplace && replacementRegex != null)
				{
					applyReplacement(item, request, replacementRegex, replacedPageIds);

					// ChangedItemCount counts rows, not pages. A page changed on its first row
					// adds only to that row's item, because later rows for the same page skip the
					// page.
					if (item.NumberOfReplacedOccurrences > 0)
					{
						result.TotalReplacedOccurrences += item.NumberOfReplacedOccurrences;
						result.ChangedItemCount++;
					}
				}

				// Every accepted row is listed, whether or not a replacement actually changed
				// anything.
				result.Items.Add(item);
			}

			return result;
		}

		private static SearchSqlDefinition createDefinition(SearchAndReplaceTarget searchWhat)
		{
			switch (searchWhat)
			{
				// The left join yields one row per article, and a page without articles still
				// yields one row with NULL article columns.
				case SearchAndReplaceTarget.ArticlesAndPages:
					return new SearchSqlDefinition
					{
						FromClause = "FROM [Page] LEFT OUTER JOIN [PageItem] ON [PageItem].[PageID]=[Page].[ID]",
						SearchColumns =
						{
							"[Page].[Name]",
							"[Page].[Description]",
							"[Page].[Title]",
							"[PageItem].[Name]",
							"[PageItem].[Index]",
							"[PageItem].[FieldValues]"
						},
						NumericColumns =
						{
							"[Page].[ID]",
							"[PageItem].[ID]"
						},
						MoreFieldColumns =
						{
							"[Page].[FileName]",
							"[Page].[TargetUrl]",
							"[Page].[Folder]",
							"[Page].[FileType]"
						},
						SelectClause = $"""
							SELECT TOP {SqlTopCount}
								[Page].[ID] AS PageID_,
								[Page].[Name] AS PageName_,
								[Page].[Description] AS PageDescription_,
								[Page].[Title] AS PageTitle_,
								[Page].[Active] AS PageIsActive_,
								[Page].[Visible] AS PageIsVisible_,
								[PageItem].[Active] AS PageItemIsActive_,
								[PageItem].[Name] AS PageItemName_,
								[PageItem].[ID] AS PageItemID_,
								[PageItem].[Index] AS PageItemIndex_,
								[PageItem].[FieldValues] AS PageItemFieldValues_,
								[Page].[FileName] AS PageFileName_,
								[Page].[TargetUrl] AS PageTargetUrl_,
								[Page].[Folder] AS PageFolder_,
								[Page].[FileType] AS PageFileType_
							""",
					};

				// Only page columns. The article aliases are NULL, except PageItemIsActive_, which
				// repeats the page's Active flag.
				case SearchAndReplaceTarget.Pages:
					return new SearchSqlDefinition
					{
						FromClause = "FROM [Page]",
						SearchColumns =
						{
							"[Page].[Name]",
							"[Page].[Description]",
							"[Page].[Title]"
						},
						NumericColumns =
						{
							"[Page].[ID]"
						},
						MoreFieldColumns =
						{
							"[Page].[FileName]",
							"[Page].[TargetUrl]",
							"[Page].[Folder]",
							"[Page].[FileType]"
						},
						SelectClause = $"""
							SELECT TOP {SqlTopCount}
								[Page].[ID] AS PageID_,
								[Page].[Name] AS PageName_,
								[Page].[Description] AS PageDescription_,
								[Page].[Title] AS PageTitle_,
								[Page].[Active] AS PageIsActive_,
								[Page].[Visible] AS PageIsVisible_,
								[Page].[Active] AS PageItemIsActive_,
								NULL AS PageItemName_,
								NULL AS PageItemID_,
								NULL AS PageItemIndex_,
								NULL AS PageItemFieldValues_,
								[Page].[FileName] AS PageFileName_,
								[Page].[TargetUrl] AS PageTargetUrl_,
								[Page].[Folder] AS PageFolder_,
								[Page].[FileType] AS PageFileType_
							""",
					};

				// Same join and SELECT as ArticlesAndPages, but only article columns take part in
				// the text and numeric conditions.
				case SearchAndReplaceTarget.Articles:
					return new SearchSqlDefinition
					{
						FromClause = "FROM [Page] LEFT OUTER JOIN [PageItem] ON [PageItem].[PageID]=[Page].[ID]",
						SearchColumns =
						{
							"[PageItem].[Name]",
							"[PageItem].[Index]",
							"[PageItem].[FieldValues]"
						},
						NumericColumns =
						{
							"[PageItem].[ID]"
						},
						MoreFieldColumns =
						{
							"[Page].[FileName]",
							"[Page].[TargetUrl]",
							"[Page].[Folder]",
							"[Page].[FileType]"
						},
						SelectClause = $"""
							SELECT TOP {SqlTopCount}
								[Page].[ID] AS PageID_,
								[Page].[Name] AS PageName_,
								[Page].[Description] AS PageDescription_,
								[Page].[Title] AS PageTitle_,
								[Page].[Active] AS PageIsActive_,
								[Page].[Visible] AS PageIsVisible_,
								[PageItem].[Active] AS PageItemIsActive_,
								[PageItem].[Name] AS PageItemName_,
								[PageItem].[ID] AS PageItemID_,
								[PageItem].[Index] AS PageItemIndex_,
								[PageItem].[FieldValues] AS PageItemFieldValues_,
								[Page].[FileName] AS PageFileName_,
								[Page].[TargetUrl] AS PageTargetUrl_,
								[Page].[Folder] AS PageFolder_,
								[Page].[FileType] AS PageFileType_
							""",
					};

				default:
					throw new ArgumentOutOfRangeException(nameof(searchWhat));
			}
		}

		/// <summary>
		/// Conditions are joined with AND. Without any condition the query selects the first capped
		/// rows of the FROM clause (in regex mode all of them).
		/// </summary>
		private static string createSql(
			SearchAndReplaceExecutionContext context,
			SearchAndReplaceExecutionRequest request,
			SearchSqlDefinition definition)
		{
			var sql = new StringBuilder();
			// Regex mode strips "TOP 50" from the SELECT clause. The match happens in memory, so a
			// SQL cap could drop rows that would match.
			sql.AppendLine(request.MatchMode == SearchAndReplaceMatchMode.Substring
				? definition.SelectClause
				: definition.SelectClause.Replace($"TOP {SqlTopCount}", string.Empty));
			sql.AppendLine(definition.FromClause);

			var conditions = new List<string>();

			// The scope condition is always added, either as a real filter or as the no-row guard,
			// except in the Globally case.
			var scopeCondition = createScopeCondition(context, request.SearchIn);
			if (!string.IsNullOrWhiteSpace(scopeCondition))
			{
				conditions.Add(scopeCondition);
			}

			// Only substring mode filters text in SQL. Regex mode sends only the scope condition
			// and does all matching in memory on the uncapped rows.
			if (request.MatchMode == SearchAndReplaceMatchMode.Substring)
			{
				var searchCondition = createSubstringCondition(request, definition);
				if (!string.IsNullOrWhiteSpace(searchCondition))
				{
					conditions.Add(searchCondition);
				}
			}

			if (conditions.Count > 0)
			{
				sql.AppendLine("WHERE");
				sql.AppendLine(string.Join(" AND ", conditions));
			}

			return sql.ToString();
		}

		/// <summary>
		/// Returns an empty string only for Globally. Every other value, including any value not
		/// listed, either resolves to an id filter or falls through to "[Page].[ID]=-1".
		/// </summary>
		private static string createScopeCondition(
			SearchAndReplaceExecutionContext context,
			SearchAndReplaceScope searchIn)
		{
			switch (searchIn)
			{
				case SearchAndReplaceScope.Globally:
					return string.Empty;

				// Example: if a folder with ID 7 is selected, this produces
				// "[Page].[ProjectFolderID]=7". With no folder and no page selected, the id is 0
				// and the no-row guard is used.
				case SearchAndReplaceScope.CurrentProjectFolder:
					if (getCurrentProjectFolderId(context) > 0)
					{
						return $"[Page].[ProjectFolderID]={getCurrentProjectFolderId(context)}";
					}
					break;

				// This is the only scope whose ids come from a tree walk rather than from a single
				// column comparison.
				case SearchAndReplaceScope.CurrentPageAndChilds:
					return createCurrentPageAndChildsCondition(context);

				// A null SelectedPage makes the lifted comparison false, so that case also falls
				// through to the guard.
				case SearchAndReplaceScope.CurrentPage:
					if (context.SelectedPage?.ID > 0)
					{
						return $"[Page].[ID]={context.SelectedPage.ID}";
					}
					break;
			}

			// A folder or page that cannot be resolved must yield no rows, as in
			// createCurrentPageAndChildsCondition; an empty condition would search the whole project.
			return "[Page].[ID]=-1";
		}

		/// <summary>
		/// Every id read from the tree is inlined into one IN list, so the length of the SQL grows
		/// with the size of the subtree.
		/// </summary>
		private static string createCurrentPageAndChildsCondition(SearchAndReplaceExecutionContext context)
		{
			var ids = getCurrentPageAndChildIds(context).ToList();
			if (ids.Count == 0)
			{
				return "[Page].[ID]=-1";
			}

			// Example: if the ids are 12, 15 and 20, this produces "[Page].[ID] IN (12,15,20)".
			return "[Page].[ID] IN (" + string.Join(",", ids) + ")";
		}

		/// <summary>
		/// The conditions are joined with OR inside parentheses, so they combine correctly with the
		/// scope condition through AND. Example: searching for "42" in Pages adds three LIKE tests
		/// and "[Page].[ID]=42".
		/// </summary>
		private static string createSubstringCondition(
			SearchAndReplaceExecutionRequest request,
			SearchSqlDefinition definition)
		{
			var escaped = escapeForLike(request.SearchText);

			var textConditions = new List<string>();
			textConditions.AddRange(definition.SearchColumns.Select(column => $"{column} LIKE '%{escaped}%' ESCAPE '\\'"));

			// The raw text is inlined unquoted only after the integer check, so numeric id columns
			// are matched exactly rather than through LIKE.
			if (Zeta.VoyagerLibrary.Core.Common.ConvertHelper.IsInteger(request.SearchText))
			{
				textConditions.AddRange(definition.NumericColumns.Select(column => $"{column}={request.SearchText}"));
			}

			// The extra page columns are added only when requested. createSearchableText and
			// applyReplacementToPage use the same flag.
			if (request.SearchMoreFields)
			{
				textConditions.AddRange(definition.MoreFieldColumns.Select(column => $"{column} LIKE '%{escaped}%' ESCAPE '\\'"));
			}

			if (textConditions.Count == 0)
			{
				return string.Empty;
			}

			return "(" + string.Join(" OR ", textConditions) + ")";
		}

		/// <summary>
		/// The order matters: backslashes are doubled before any escape backslashes are added,
		/// otherwise those would be doubled too. Example: 50%_a'b becomes 50\%\_a''b, which works
		/// with the ESCAPE clause.
		/// </summary>
		private static string escapeForLike(string value)
		{
			// Single quotes are doubled so the search text stays inside the quoted SQL literal; the
			// wildcards and the escape character are escaped, so they are searched as written.
			return value
				.Replace("'", "''")
				.Replace("\\", "\\\\")
				.Replace("%", "\\%")
				.Replace("_", "\\_")
				.Replace("[", "\\[");
		}

		/// <summary>
		/// Each result item looks up its page twice through the page manager, once for the folder
		/// name and once for the path, so the cost of building a row grows with that lookup.
		/// </summary>
		private static SearchAndReplaceResultItem createResultItem(DataRow row)
		{
			var pageId = DBHelper.ReadFieldInteger(row["PageID_"]);
			var articleId = DBHelper.ReadFieldInteger(row["PageItemID_"]);

			return new SearchAndReplaceResultItem
			{
				PageId = pageId,
				ArticleId = articleId,
				PageIsActive = DBHelper.ReadFieldBoolean(row["PageIsActive_"]),
				ArticleIsActive = DBHelper.ReadFieldBoolean(row["PageItemIsActive_"]),
				PageIsVisible = DBHelper.ReadFieldBoolean(row["PageIsVisible_"]),
				DisplayTextPage = normalizeTitle(DBHelper.ReadFieldString(row["PageName_"])),
				DisplayTextArticle = articleId > 0
					? normalizeTitle(DBHelper.ReadFieldString(row["PageItemName_"]))
					: string.Empty,
				DisplayTextProjectFolder = getProjectFolderName(pageId),
				DisplayTextPath = getPath(pageId)
			};
		}

		/// <summary>
		/// Trims the value and falls back to the localized "no title" resource when the value is
		/// blank or null.
		/// </summary>
		private static string normalizeTitle(string? value)
		{
			var result = value?.Trim();
			if (!string.IsNullOrWhiteSpace(result))
			{
				return result;
			}

			return Properties.Resources.Str_UITools_SearchNoTitle;
		}

		/// <summary>
		/// Returns an empty string when the page is not found or has no project folder.
		/// </summary>
		private static string getProjectFolderName(int pageId)
		{
			var page = MainHost.Instance.Project.PageManager.GetPageByID(pageId);
			return page?.ProjectFolder?.Name ?? string.Empty;
		}

		/// <summary>
		/// Joins the page names from the page manager's result with "/". Project folders are not
		/// part of the path.
		/// </summary>
		private static string getPath(int pageId)
		{
			var pages = MainHost.Instance.Project.PageManager.GetPathToRootPagesIgnoreProjectFolders(pageId);
			return string.Join("/", pages.Select(page => page.Name));
		}

		/// <summary>
		/// Only the columns searched for the target are included. Non-blank values are joined with
		/// single spaces, so a regex is tested against all fields at once, while replacement later
		/// runs on each field separately.
		/// </summary>
		private static string createSearchableText(
			DataRow row,
			SearchAndReplaceExecutionRequest request)
		{
			var values = new List<string>();

			switch (request.SearchWhat)
			{
				case SearchAndReplaceTarget.ArticlesAndPages:
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageName_"]));
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageDescription_"]));
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageTitle_"]));
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageID_"]));
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageItemID_"]));
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageItemName_"]));
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageItemIndex_"]));
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageItemFieldValues_"]));
					break;

				case SearchAndReplaceTarget.Pages:
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageName_"]));
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageDescription_"]));
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageTitle_"]));
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageID_"]));
					break;

				case SearchAndReplaceTarget.Articles:
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageItemName_"]));
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageItemIndex_"]));
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageItemID_"]));
					addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageItemFieldValues_"]));
					break;

				default:
					throw new ArgumentOutOfRangeException();
			}

			if (request.SearchMoreFields)
			{
				addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageFileName_"]));
				addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageTargetUrl_"]));
				addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageFolder_"]));
				addIfNotEmpty(values, DBHelper.ReadFieldString(row["PageFileType_"]));
			}

			return string.Join(" ", values);
		}

		/// <summary>
		/// Whitespace-only values are dropped, so they add no extra separators to the joined text.
		/// </summary>
		private static void addIfNotEmpty(ICollection<string> target, string? value)
		{
			if (!string.IsNullOrWhiteSpace(value))
			{
				target.Add(value);
			}
		}

		/// <summary>
		/// Substring matches that are neither case-sensitive nor whole-word return true right away,
		/// because the SQL LIKE has already filtered the rows. Every other combination goes through
		/// the regex.
		/// </summary>
		private static bool isMatch(
			string searchableText,
			SearchAndReplaceExecutionRequest request,
			Regex? matchRegex)
		{
			if (request.MatchMode == SearchAndReplaceMatchMode.Substring
				&& !request.SearchCaseSensitive
				&& !request.SearchWholeWords)
			{
				return true;
			}

			// A row with no non-blank field never matches in regex mode or in a refined substring
			// search.
			if (string.IsNullOrWhiteSpace(searchableText) || matchRegex == null)
			{
				return false;
			}

			return matchRegex.IsMatch(searchableText);
		}

		private static Regex? createMatchRegex(SearchAndReplaceExecutionRequest request)
		{
			if (string.IsNullOrWhiteSpace(request.SearchText))
			{
				return null;
			}

			// Substring text is escaped so that it is matched literally. Regex mode passes the
			// text through unchanged, so an invalid pattern throws from the Regex constructor.
			var pattern = request.MatchMode == SearchAndReplaceMatchMode.RegEx
				? request.SearchText
				: Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper.EscapeRXPattern(request.SearchText) ?? string.Empty;

			// The non-capturing group keeps alternation inside the word boundaries. Without it,
			// "a|b" would become "\ba|b\b", and each boundary would bind to only one branch.
			if (request.SearchWholeWords)
			{
				pattern = "\\b(?:" + pattern + ")\\b";
			}

			// Singleline lets "." also match newlines inside multi-line field values such as
			// article FieldValues.
			var options = RegexOptions.Singleline;
			if (!request.SearchCaseSensitive)
			{
				options |= RegexOptions.IgnoreCase;
			}

			return new Regex(pattern, options);
		}

		/// <summary>
		/// Turns a missing pattern into an exception, so replacement code can rely on a non-null
		/// regex.
		/// </summary>
		private static Regex createReplacementRegex(SearchAndReplaceExecutionRequest request)
		{
			return createMatchRegex(request)
				?? throw new InvalidOperationException("Suchmuster fehlt.");
		}

		private static void applyReplacement(
			SearchAndReplaceResultItem item,
			SearchAndReplaceExecutionRequest request,
			Regex replacementRegex,
			HashSet<int> replacedPageIds)
		{
			// Page and article replacements add to the same counter on the item. With articles
			// joined in, one page can appear in several rows; it is processed only in the first.
			if (item.PageId > 0 && replacedPageIds.Add(item.PageId))
			{
				applyReplacementToPage(item, request, replacementRegex);
			}

			// Articles are not deduplicated. Each joined row carries its own article id, so each
			// article is processed once per row.
			if (item.ArticleId > 0)
			{
				applyReplacementToArticle(item, request, replacementRegex);
			}
		}

		/// <summary>
		/// Writes back only the fields that the current target and the SearchMoreFields flag put
		/// into the searchable text.
		/// </summary>
		private static void applyReplacementToPage(
			SearchAndReplaceResultItem item,
			SearchAndReplaceExecutionRequest request,
			Regex replacementRegex)
		{
			var page = MainHost.Instance.Project.PageManager.GetPageByID(item.PageId);
			if (page == null)
			{
				return;
			}

			// Articles only: the page's name, description and title are not searched, so they stay.
			if (request.SearchWhat != SearchAndReplaceTarget.Articles)
			{
				page.Name = doReplace(page.Name, request.ReplaceText, replacementRegex, item);
				page.Description = doReplace(page.Description, request.ReplaceText, replacementRegex, item);
				page.Title = doReplace(page.Title, request.ReplaceText, replacementRegex, item);
			}

			// The extra fields are rewritten even when the target is Articles, matching the
			// columns that createSearchableText adds for this flag.
			if (request.SearchMoreFields)
			{
				page.FileName = doReplace(page.FileName, request.ReplaceText, replacementRegex, item);
				page.TargetUrl = doReplace(page.TargetUrl, request.ReplaceText, replacementRegex, item);
				page.FolderName = doReplace(page.FolderName, request.ReplaceText, replacementRegex, item);
				page.FileType = doReplace(page.FileType, request.ReplaceText, replacementRegex, item);
			}

			// At this point the counter holds only this page's replacements, because
			// applyReplacement runs the page before the article.
			if (item.NumberOfReplacedOccurrences > 0)
			{
				page.Store(NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);
			}
		}

		/// <summary>
		/// Rewrites the article name and every string field in the flattened field definitions of
		/// its style. An article without a style has only its name rewritten.
		/// </summary>
		private static void applyReplacementToArticle(
			SearchAndReplaceResultItem item,
			SearchAndReplaceExecutionRequest request,
			Regex replacementRegex)
		{
			var article = MainHost.Instance.Project.ArticleManager.GetArticleByID(item.ArticleId);
			if (article == null)
			{
				return;
			}

			article.Name = doReplace(article.Name, request.ReplaceText, replacementRegex, item);

			var style = article.GetStyle();
			if (style != null)
			{
				foreach (var field in style.GetFieldDefinitionsAllFlat())
				{
					var fieldKey = field.Name ?? string.Empty;
					// Values that are not strings read as null. doReplace returns null unchanged
					// for them, so they are never overwritten.
					var oldValue = article.Values[fieldKey] as string;
					var newValue = doReplace(oldValue, request.ReplaceText, replacementRegex, item);
					// Only changed values are written back, so unchanged fields keep their
					// original objects.
					if (!string.Equals(oldValue, newValue, StringComparison.Ordinal))
					{
						article.Values[fieldKey] = newValue;
					}
				}
			}

			// The counter also includes replacements made on this row's page, so the article is
			// stored even when only the page changed.
			if (item.NumberOfReplacedOccurrences > 0)
			{
				article.Store(NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All);
			}
		}

		/// <summary>
		/// Counts the matches on the item before replacing. Null or empty text returns as it is and
		/// adds nothing.
		/// </summary>
		private static string? doReplace(
			string? text,
			string replacementText,
			Regex replacementRegex,
			SearchAndReplaceResultItem item)
		{
			if (string.IsNullOrEmpty(text))
			{
				return text;
			}

			var matches = replacementRegex.Matches(text);
			if (matches.Count <= 0)
			{
				return text;
			}

			item.NumberOfReplacedOccurrences += matches.Count;
			// ReplaceText is used as a .NET replacement pattern, so substitutions such as $0 or $1
			// in it are expanded, in substring mode as well.
			return replacementRegex.Replace(text, replacementText);
		}

		/// <summary>
		/// Prefers the selected folder, then the selected page's folder. Returns 0 when neither
		/// gives an id.
		/// </summary>
		private static int getCurrentProjectFolderId(SearchAndReplaceExecutionContext context)
		{
			return context.SelectedProjectFolder?.ID
				?? context.SelectedPage?.ProjectFolderID
				?? 0;
		}

		/// <summary>
		/// A selected folder takes precedence over a selected page. With neither selected, the
		/// result is empty, and the caller turns that into the no-row guard.
		/// </summary>
		private static IEnumerable<int> getCurrentPageAndChildIds(SearchAndReplaceExecutionContext context)
		{
			if (context.SelectedProjectFolder != null)
			{
				return MainHost.Instance.Project.PageManager
					.GetAllChildPageIDsDeep(context.SelectedProjectFolder.ID, NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageActiveMode.All, NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageDirtyMode.IncludingDirty, NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All)
					?.Cast<int>()
					?? Array.Empty<int>();
			}

			if (context.SelectedPage != null)
			{
				var ids = MainHost.Instance.Project.PageManager
					.GetAllChildPageIDsDeep(context.SelectedPage.ID, NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageActiveMode.All, NorvoFen.RuntimeBusinessLogic.Webbing.Pages.PageDirtyMode.IncludingDirty, NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring.StoreInformation.All)
					?.Cast<int>()
					.ToList() ?? new List<int>();

				// The page itself is added after its descendants, because the tree query returns
				// only child ids.
				ids.Add(context.SelectedPage.ID);
				return ids;
			}

			return Array.Empty<int>();
		}

		/// <summary>
		/// Holds the fragments of one target's query. The column lists feed
		/// createSubstringCondition, and SelectClause carries the TOP cap that regex mode strips.
		/// </summary>
		private sealed class SearchSqlDefinition
		{
			public string SelectClause { get; init; } = string.Empty;
			public string FromClause { get; init; } = string.Empty;
			public List<string> SearchColumns { get; init; } = new();
			public List<string> NumericColumns { get; init; } = new();
			public List<string> MoreFieldColumns { get; init; } = new();
		}
	}

	/// <summary>
	/// The current selection in the UI. Either member may be null, and the scope code falls back to
	/// the guard condition.
	/// </summary>
	internal sealed class SearchAndReplaceExecutionContext
	{
		public NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebPage? SelectedPage { get; init; }
		public NorvoFen.RuntimeBusinessLogic.Webbing.Pages.WebProjectFolder? SelectedProjectFolder { get; init; }
	}

	/// <summary>
	/// The fields a caller sets for one run. SearchText must be non-blank for any query to run, and
	/// ReplaceText is used only by ExecuteReplace.
	/// </summary>
	internal sealed class SearchAndReplaceExecutionRequest
	{
		public string SearchText { get; init; } = string.Empty;
		public string ReplaceText { get; init; } = string.Empty;
		public SearchAndReplaceScope SearchIn { get; init; }
		public SearchAndReplaceTarget SearchWhat { get; init; }
		public SearchAndReplaceMatchMode MatchMode { get; init; }
		public bool SearchCaseSensitive { get; init; }
		public bool SearchWholeWords { get; init; }
		public bool SearchMoreFields { get; init; }
	}
}
