/*
 * Adds articles from the preview in three stages. First it turns request parameters into an
 * ArticleAddInformation, then it runs the shared add controller, then it updates the preview. The
 * preview update is either a fast in-place insert or a deferred rebuild of the current page. That
 * choice is made on a thread-pool worker and depends on a persisted override mode, the target
 * area, the article types and the article group's FastInserts flag. When fast insert is skipped or
 * reports failure, the rebuild is queued as an idle item. It is re-queued until the build command
 * becomes enabled, up to a fixed number of attempts.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.RuntimeBase.LognEek;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Sys;
using ZetaShortPaths;
using NorvoFen.RuntimeBase.ThreadPooling;

using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Preview.UI.Operations.Article.FastUpdateInsertDelete;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Preview.UI.Operations.Article;

internal sealed class PreviewArticleAddController
{
	/// <summary>
	/// Upper bound on idle-queue tries in queueBuildCurrentPage. With 40, attempts 0 through 39
	/// run, and attempt 39 logs a warning instead of re-queuing.
	/// </summary>
	private const int queueBuildMaxAttempts = 40;

    /// <summary>
    /// Persisted override of the automatic fast-insert decision. Never always leads to the rebuild
    /// path. Always forces a fast insert unless a full page render is required.
    /// </summary>
    private enum FastInsertOverrideMode
    {
        Automatic = 0,
        Always = 1,
        Never = 2
    }

    private MainIndex _owner;

    public PreviewArticleAddController(MainIndex owner)
    {
        _owner = owner;
    }

    /// <summary>
    /// Maps raw request parameters onto add information. With null parameters every value falls
    /// back to its default (Article context, Bottom direction, ID 0, flags false), and FieldValues
    /// and ContextArticleID are left unset. IgnoreMarked is set to true in every case.
    /// </summary>
    public static ArticleAddInformation Parse(WebPage? selectedPage, StringStringDictionary? parameters)
    {
        ArticleAddInformation addInformation = new()
        {
            Page = selectedPage,
            AreaName = parameters?["AreaName"],
            Context = parameters?["Context"].ToEnum(ArticleAddContext.Article) ?? ArticleAddContext.Article,
            ContextID = parameters?["ID"].ToInt32() ?? 0,
            Direction = parameters?
                    ["Direction"]
                    .ToEnum(ArticleAddDirection.Bottom) ??
                ArticleAddDirection.Bottom,
            AsSymlink = parameters?["AsSymlink"].ToBoolean() == true,
            ArticleStyleName = parameters?["ArticleStyle"].TrimIntelligent(),
            ArticleGroupName = parameters?["ArticleGroup"].TrimIntelligent(),
            ColumnInlineCss = parameters?["ColumnInlineCss"].TrimIntelligent(),
            ColumnCssClass = parameters?["ColumnCssClass"].TrimIntelligent(),
            NoGui = parameters?["NoGui"].ToBoolean() == true,
            IgnoreMarked = true,
            RawParameters = parameters
        };

        StringStringDictionary fieldValues = [];

        if (parameters != null)
        {
            foreach (var py in parameters)
            {
                // The prefix check ignores case. For example, "Field-Title" with value " Foo "
                // becomes Title = "Foo", and a null value becomes an empty string.
                if (py.Key.StartsWithNoCase("Field-"))
                {
                    fieldValues.Add(
                        py.Key.Substring("Field-".Length),
                        py.Value?.Trim() ?? string.Empty);
                }
            }

            addInformation.FieldValues = fieldValues;
            // A positive ArticleID wins. Otherwise, and only in Article context, the generic ID
            // names the context article; for example, ID "17" with no ArticleID gives
            // ContextArticleID 17.
            var articleID = parameters["ArticleID"].ToInt32();

            if (articleID > 0)
            {
                addInformation.ContextArticleID = articleID;
            }
            else if (addInformation.Context == ArticleAddContext.Article)
            {
                addInformation.ContextArticleID = addInformation.ContextID;
            }
        }

        return addInformation;
    }

    /// <summary>
    /// Returns the add controller's result as it is. The preview work and the UI refresh run only
    /// when at least one article was added, and the refresh does not wait for the background
    /// preview update.
    /// </summary>
    public async global::System.Threading.Tasks.Task<ArticleAddResult?> AddArticle(ArticleAddInformation addInformation)
    {
        var addResult = await new ArticleAddController(_owner).AddArticle(addInformation);

        if (addResult?.Articles?.Any() == true)
        {
            coreAddArticles(addInformation, addResult.Containers, addResult.Articles, addResult.Images, addResult.Files);
            _owner.PerformUpdateUI(null);
        }

        return addResult;
    }

    /// <summary>
    /// Read from persisted storage on every access, so a changed setting applies to the next add.
    /// The name is parsed case-insensitively, and an empty or unparseable value means Automatic.
    /// </summary>
    private static FastInsertOverrideMode fastInsertOverride
    {
        get
        {
            var fastInsertOverride =
                PersistanceHelper.RestoreValue("FastInsertOverrideMode") as string;

            if (!string.IsNullOrEmpty(fastInsertOverride) &&
                Enum.TryParse<FastInsertOverrideMode>(fastInsertOverride, true, out var fastInsertOverrideEnumValue))
            {
                return fastInsertOverrideEnumValue;
            }

            return FastInsertOverrideMode.Automatic;
        }
    }

    /// <summary>
    /// Queues the preview update on the thread pool so the caller returns at once. The work
    /// captures the arrays from the add result.
    /// </summary>
    private void coreAddArticles(ArticleAddInformation addInformation, WebContainer[] containers, WebArticle[] articles, RuntimeBusinessLogic.Webbing.Assets.Images.WebImageAsset[] images, RuntimeBusinessLogic.Webbing.Assets.Files.WebFileAsset[] files)
    {
        ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite oder des Artikels nach dem Hinzufügen eines neuen Artikels.",
                (parameters) => // das wird im Hintergrund ausgeführt.
                    {
                        var isArticleGroupFastInsert = false;
                        var fastInsertOverrideMode = fastInsertOverride;

                        // The group lookup goes through the first article's project StyleManager.
                        // Any missing link in that chain counts as a group without fast inserts.
                        if (addInformation.IsArticleGroup())
                        {
                            isArticleGroupFastInsert = articles?.FirstOrDefault()?.WebProject?.StyleManager.GetArticleGroupByName(addInformation.ArticleGroupName ?? string.Empty)?.FastInserts == true;
                        }

                        var wasFastInsert = false;
                        var requiresFullPageRender =
                                requiresFullPageRenderAfterInsert(addInformation, articles);

                        LogAndTraceHelper.LogInfo($"[WF-RELOAD] coreAddArticles: AreaName '{addInformation.AreaName}', " +
                            $"ArticleIDs '{string.Join(",", articles?.Select(j=> j.ID)??Array.Empty<int>())}', " +
                            $"EditorTypes '{string.Join(",", articles?.Select(k=> k.EditorType.ToString())??Array.Empty<string>())}', " +
                            $"requiresFullPageRender '{requiresFullPageRender}', fastInsertOverride '{fastInsertOverrideMode}', " +
                            $"isArticleGroupFastInsert '{isArticleGroupFastInsert}'.");

                        // A required full render blocks fast insert in every mode. In Automatic
                        // mode, fast insert also needs either the group flag or CanFastInsert
                        // approving the articles.
                        if (fastInsertOverrideMode != FastInsertOverrideMode.Never && !requiresFullPageRender)
                        {
                            if (fastInsertOverrideMode == FastInsertOverrideMode.Always ||
                                ((fastInsertOverrideMode == FastInsertOverrideMode.Automatic) &&
                                    (isArticleGroupFastInsert || PreviewFastUpdateOrInsertOrDeleteNotificationController.CanFastInsert(articles))))
                            {
                                // Only the first article is passed. The notifier's return value
                                // decides whether the rebuild fallback below still runs.
                                wasFastInsert = PreviewFastUpdateOrInsertOrDeleteNotificationController.NotifyPreviewAboutFastInsertArticleEdited(_owner, addInformation, containers, articles?.First(), images, files);
                                // Fast-Insert ersetzt den vollen Seitenneuaufbau; im Fallback unten
                                // wird stattdessen (geplant) der komplette Rebuild angestoßen.
                            }
                        }

                        LogAndTraceHelper.LogInfo($"[WF-RELOAD] coreAddArticles: Fast-Insert ausgeführt '{wasFastInsert}'. {(wasFastInsert ? "Kein" : "Geplanter")} Full-Page-Rebuild.");

                        if (!wasFastInsert)
                        {
                            // Fallback: der Rebuild des gesamten Inhalts wird im Idle nachgezogen.
                            queueBuildCurrentPage(articles?.First(), requiresFullPageRender);
                        }
                    });
    }

	/// <summary>
	/// Zieht den Rebuild der aktuellen Seite im Idle nach.
	///
	/// <para>
	/// Ist der Befehl zum Neuaufbau noch nicht aktiviert, wird erneut eingeplant,
	/// höchstens <see cref="queueBuildMaxAttempts"/> Mal.
	/// </para>
	/// </summary>
	private void queueBuildCurrentPage(WebArticle? article, bool requiresFullPageRender, int attempt = 0)
	{
		MainHost.Instance.IdleQueueProcessor.Add("pageContentChanged",
				() =>
				{
					var command = AppCommandTypes.BuildWebsiteCurrentPage;

					// If the command is enabled, it runs now with arguments from createBuildArgs.
					// Otherwise a new idle item is added with attempt + 1, so each check runs in
					// its own later idle pass.
					if (UICommandRoutingEngine.Current.IsCommandEnabled(command))
					{
						LogAndTraceHelper.LogInfo($"[WF-RELOAD] queueBuildCurrentPage: Command '{command}' ist enabled (Versuch {attempt + 1}). " +
								$"Führe Rebuild aus (requiresFullPageRender '{requiresFullPageRender}').");
						UICommandRoutingEngine.Current.ExecuteCommand(
								command,
								createBuildArgs(article, requiresFullPageRender));
					}
					else if ((attempt + 1) < queueBuildMaxAttempts)
					{
						LogAndTraceHelper.LogInfo($"[WF-RELOAD] queueBuildCurrentPage: Command '{command}' noch nicht enabled (Versuch {attempt + 1} " +
								$"von {queueBuildMaxAttempts}, Hintergrund nicht idle). Plane erneut ein.");
						queueBuildCurrentPage(article, requiresFullPageRender, attempt + 1);
					}
					else
					{
						LogAndTraceHelper.LogWarn($"[WF-RELOAD] queueBuildCurrentPage: Command '{command}' nach {queueBuildMaxAttempts} Versuchen " +
								"nicht enabled. Rebuild wird nicht ausgeführt.");
					}
				});
    }

    /// <summary>
    /// The arguments always carry the article. For a full render they also request the previewing
    /// output flavor, resources and a hard preview reload.
    /// </summary>
    private UICommandArgs createBuildArgs(WebArticle? article, bool requiresFullPageRender)
    {
		var result = new UICommandArgs().SetValue("article", article);

		if (requiresFullPageRender)
		{
			result.
				SetValue("outputFlavor", OutputFlavor.Previewing).
				SetValue("withResources",true).
				SetValue("forceHardPreviewReload", true);
		}

		return result;
    }

    /// <summary>
    /// True when the insert targets a layout area, or when any added article is an image article or
    /// lies in a layout area. A null article array outside a layout area gives false.
    /// </summary>
    private static bool requiresFullPageRenderAfterInsert(ArticleAddInformation addInformation, WebArticle[]? articles)
    {
        if (!PreviewFastUpdateOrInsertOrDeleteNotificationController.IsLayoutArea(addInformation.AreaName))
        {
            return articles?.Any(
                       article =>
                           (article.EditorType == ArticleEditorType.Image) ||
                           (PreviewFastUpdateOrInsertOrDeleteNotificationController.IsLayoutArea(article.AreaName))
                             ==
                           true) == true;
        }
        else
        {
            return true;
        }
    }
}
