/*
 * Turns a preview parameter dictionary into an ArticleAddInformation, runs the shared article-add
 * operation, and then refreshes the preview. When the add returns at least one article, a
 * thread-pool work item picks between two updates: a fast in-place insert notification, or a full
 * rebuild of the current page queued on the idle queue. The owner's UI state is refreshed right
 * after that work is queued. The fast-insert choice reads a stored override mode on every add, so
 * changing that stored value takes effect on the next add.
 */
using System;
using System.Linq;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.Main.MainMaui.Components.Main;
using NorvoFen.Main.MainMaui.Components.Preview.Operations.Article.FastUpdateInsertDelete;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Tools.Storage;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Preview.Operations.Article;

/// <summary>
/// Preview article add controller.
/// </summary>
internal sealed class PreviewArticleAddController
{
    #region Fields

    /// <summary>
    /// Main view hosting the preview: handed to the shared add controller and the fast-insert
    /// notifier, and cast to IUpdateUI to refresh UI state after an add.
    /// </summary>
    private readonly MainIndex owner;

    #endregion

    #region Enums

    /// <summary>
    /// Stored override for the fast-insert choice. Automatic lets the article group flag or
    /// CanFastInsert decide, Always tries a fast insert on every add, and Never always goes to the
    /// full rebuild.
    /// </summary>
    private enum FastInsertOverrideMode
    {
        /// <summary>
        /// Zero is the default, and it is also what fastInsertOverride returns when the stored
        /// value is missing or does not parse.
        /// </summary>
        Automatic = 0,
        Always = 1,
        Never = 2
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Initializes a new instance.
    /// </summary>
    /// <param name="owner">The owner.</param>
    public PreviewArticleAddController(MainIndex owner)
    {
        this.owner = owner;
    }

    #endregion

    #region Other

    /// <summary>
    /// Parses the specified selected page.
    /// </summary>
    /// <param name="selectedPage">The selected page.</param>
    /// <param name="parameters">The parameters.</param>
    /// <returns><c>ArticleAddInformation</c></returns>
    public static ArticleAddInformation Parse(WebPage? selectedPage, StringStringDictionary? parameters)
    {
        // Context falls back to Article and Direction to Bottom, the defaults handed to ToEnum.
        // The context ID comes from key "ID", and style, group and column CSS come from keys that
        // differ from the property names. IgnoreMarked is set to true whatever the parameters say,
        // and the raw dictionary is kept on the result.
        var information
            = new ArticleAddInformation
              {
                  Page = selectedPage,
                  AreaName = parameters?[nameof(ArticleAddInformation.AreaName)],
                  Context = ConvertHelper.ToEnum((object?)parameters?[nameof(ArticleAddInformation.Context)], ArticleAddContext.Article),
                  ContextID = ConvertHelper.ToInt32(parameters?["ID"]),
                  Direction = ConvertHelper.ToEnum((object?)parameters?[nameof(ArticleAddInformation.Direction)], ArticleAddDirection.Bottom),
                  AsSymlink = ConvertHelper.ToBoolean(parameters?[nameof(ArticleAddInformation.AsSymlink)]),
                  ArticleStyleName = parameters?["ArticleStyle"].TrimIntelligent(),
                  ArticleGroupName = parameters?["ArticleGroup"].TrimIntelligent(),
                  ColumnInlineCss = parameters?["ColumnInlineCss"].TrimIntelligent(),
                  ColumnCssClass = parameters?["ColumnCssClass"].TrimIntelligent(),
                  NoGui = ConvertHelper.ToBoolean(parameters?["NoGui"]),
                  IgnoreMarked = true,

                  RawParameters = parameters
              };

        // Every parameter whose key starts with "Field-" (tested by StartsWithNoCase) becomes a
        // field value without that prefix. For example, "Field-Title" = " Hello " is stored as
        // "Title" = "Hello", and a null value is stored as an empty string.
        var fieldValues = new StringStringDictionary();
        if (parameters is not null)
        {
            foreach (var parameter in parameters)
            {
                if (parameter.Key.StartsWithNoCase("Field-"))
                {
                    fieldValues.Add(parameter.Key["Field-".Length..], parameter.Value?.Trim() ?? string.Empty);
                }
            }

            // FieldValues is only assigned when a dictionary was given; with null parameters it
            // keeps whatever ArticleAddInformation starts with.
            information.FieldValues = fieldValues;

            // An explicit "ArticleID" above zero wins. Otherwise, for an Article context, the
            // context ID itself names the article. Example: ID=42 with no ArticleID and Context
            // Article gives ContextArticleID 42; with Context Container it stays unset.
            var contextArticleID = ConvertHelper.ToInt32(parameters["ArticleID"]);
            if (contextArticleID > 0)
            {
                information.ContextArticleID = contextArticleID;
            }
            else if (information.Context == ArticleAddContext.Article)
            {
                information.ContextArticleID = information.ContextID;
            }
        }

        return information;
    }

    /// <summary>
    /// Adds the article.
    /// </summary>
    /// <param name="addInformation">The add information.</param>
    public async Task AddArticle(ArticleAddInformation addInformation)
    {
        // The preview is only updated when the shared controller returns a non-null result with at
        // least one article, so an empty or null result leaves the page and UI untouched.
        var result = await new ArticleAddController(this.owner).AddArticle(addInformation);
        if (result?.Articles is not null && result.Articles.Any())
        {
            // coreAddArticles only queues work and returns at once, so the PerformUpdateUI call
            // below runs before the page is regenerated.
            this.coreAddArticles(addInformation, result.Containers, result.Articles, result.Images, result.Files);
            ((IUpdateUI)this.owner).PerformUpdateUI(null);
        }
    }

    #endregion

    #region Context

    /// <summary>
    /// Fast insert override mode.
    /// </summary>
    /// <value>The fast insert override mode.</value>
    private static FastInsertOverrideMode fastInsertOverride
    {
        // Read from persistence on each access, not cached. Parsing ignores case, and
        // Enum.TryParse also accepts numbers, so a stored "always" or "1" both give Always.
        get
        {
            var raw = PersistanceHelper.RestoreValue("FastInsertOverrideMode") as string;
            if (!string.IsNullOrEmpty(raw) && Enum.TryParse<FastInsertOverrideMode>(raw, true, out var mode))
            {
                return mode;
            }

            return FastInsertOverrideMode.Automatic;
        }
    }

    /// <summary>
    /// Adds the articles to the preview.
    /// </summary>
    /// <param name="addInformation">The add information.</param>
    /// <param name="containers">The containers.</param>
    /// <param name="articles">The articles.</param>
    /// <param name="images">The images.</param>
    /// <param name="files">The files.</param>
    private void coreAddArticles(
        ArticleAddInformation addInformation,
        WebContainer[]? containers,
        WebArticle[]? articles,
        WebImageAsset[]? images,
        WebFileAsset[]? files)
    {
        // Rebuild page / current article...
        ThreadPoolManager.Instance.QueueWorkItem("Generierung der Seite oder des Artikels nach dem Hinzufügen eines neuen Artikels.", _ =>
        {
            // Check fast update / fast insert...
            var checkFastInsert = false;

            // Copied into a local that shadows the property, so the stored value is read once per
            // add.
            var fastInsertOverride = PreviewArticleAddController.fastInsertOverride;

            // Per article group setting (only relevant when override == Automatic)
            if (addInformation.IsArticleGroup())
            {
                // The group is looked up through the first article's project style manager, with a
                // null group name turned into an empty string. With no articles, no project or no
                // matching group, checkFastInsert stays false.
                var articleGroup = articles?.FirstOrDefault()?.WebProject?.StyleManager.GetArticleGroupByName(addInformation.ArticleGroupName ?? string.Empty);
                checkFastInsert = articleGroup?.FastInserts ?? false;
            }

            // Set only from the notifier's return value; it stays false when the mode is Never or
            // the Automatic conditions fail.
            var fastInsertHandled = false;

            if (fastInsertOverride != FastInsertOverrideMode.Never)
            {
                // Always calls the notifier no matter what the group flag or CanFastInsert say.
                // Automatic needs the group flag or CanFastInsert, and when the group flag is
                // true, CanFastInsert is not evaluated.
                if (fastInsertOverride == FastInsertOverrideMode.Always || (fastInsertOverride == FastInsertOverrideMode.Automatic && (checkFastInsert || PreviewFastUpdateOrInsertOrDeleteNotificationController.CanFastInsert(articles))))
                {
                    // Only the first article goes to the notifier, together with all containers,
                    // images and files. A false return falls through to the full rebuild below.
                    fastInsertHandled = PreviewFastUpdateOrInsertOrDeleteNotificationController.NotifyPreviewAboutFastInsertArticleEdited(this.owner, addInformation, containers, articles?.FirstOrDefault(), images, files);
                }
            }

            // Fallback: full rebuild if no fast insert happened.
            if (!fastInsertHandled)
            {
                // Fallback rebuild, queued on the idle queue under key "pageContentChanged". The
                // build command runs only if enabled and gets the first article as its "article"
                // argument. Within this class the call follows AddArticle's check that articles
                // exist.
                MainHost.Instance.IdleQueueProcessor.Add(
                    "pageContentChanged",
                    () => UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage,
                                                                                                         new UICommandArgs().SetValue("article", articles?.First())));
            }
        });
    }

    #endregion
}
