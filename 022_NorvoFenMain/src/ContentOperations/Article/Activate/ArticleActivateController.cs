/*
 * Toggles the active flag of a batch of articles and then refreshes what depends on that flag.
 * ToggleArticlesActiveState first opens an edit-access scope for the page of the first article.
 * Inside that scope it opens per-article scopes, flips and stores each article that the shop rule
 * does not hold back, and collects the flipped ones. While the page scope is still open, it brings
 * symlinks up to date for each collected article. Outside the scope, it asks the command routing
 * engine to build the current page and tells the owner to refresh its UI. The only state held is
 * the owner passed to the constructor; the project is read from the application host each time it
 * is used.
 */
#region using

using System.Linq;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using NorvoFen.ExtendedControls.Core;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.ContentOperations.Base;
using NorvoFen.Main.Localization;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic.ShellFlags;
using NorvoFen.RuntimeBase.CodeSigning;
using NorvoFen.RuntimeBase.Cryptography;
using NorvoFen.RuntimeBase.FileFolders;
using NorvoFen.RuntimeBase.PdfHelping;
using NorvoFen.RuntimeBase.Serialization;
using NorvoFen.RuntimeBase.Strings;
using NorvoFen.RuntimeBase.Threading;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBase.XmlSchemas;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Rendering.Output.Helpers;
using NorvoFen.RuntimeBusinessLogic.Rendering.Output.Static;
using NorvoFen.RuntimeBusinessLogic.Rendering.Output.Static.Records;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Args.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Args.EventArgs;
using NorvoFen.RuntimeBusinessLogic.Webbing.Args.Helpers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Authors;
using NorvoFen.RuntimeBusinessLogic.Webbing.Backlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Bodies.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Handling;
using NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures;
using NorvoFen.RuntimeBusinessLogic.Webbing.Languages.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.Constants;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.EndPositions.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Range;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.SortIndices;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Holistics;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers.Flags;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers.Fragments;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Graphical.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Core.CursorPositions;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.PlainText;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.SelectionActions.Functionality;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.SelectionActions.Ranges;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.BodyIntern.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Containers;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Paragraphs;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Help;
using NorvoFen.Main.MainSection;
using NorvoFen.Main.MainSection.Management;
using NorvoFen.Main.MainSection.Menu.Listed;
using NorvoFen.Main.Maintenance.ExternalLinks;
using NorvoFen.Main.Manifests;
using NorvoFen.Main.QuickPageOperations;
using NorvoFen.Main.QuickPageOperations.Devices;
using NorvoFen.Main.QuickPageOperations.SpecialArea;
using NorvoFen.Main.ScriptExecution;
using NorvoFen.Main.Security.Authors.Dialogs;
using NorvoFen.Main.Security.Authors.Panels;
using NorvoFen.Main.ServerPublishing;
using NorvoFen.Main.Shell.OutputResources;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic.ShellVariables;
using NorvoFen.Main.Structures;
using NorvoFen.Main.Updating.ArticleGroup;
using NorvoFen.Main.Updating.Containers;
using NorvoFen.RuntimeBase;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Enumeration;
using NorvoFen.RuntimeBase.JavaScript;
using NorvoFen.RuntimeBase.JavaScript.BasicOperations;
using NorvoFen.RuntimeBase.JavaScript.Execution;
using NorvoFen.RuntimeBase.Reflection;
using NorvoFen.RuntimeBusinessLogic.PageData.Links;
using NorvoFen.RuntimeBusinessLogic.Rendering.Output.Dynamic;
using NorvoFen.RuntimeBusinessLogic.Rendering.Output.Static.FastOutputting;
using NorvoFen.RuntimeBusinessLogic.Rendering.Output.Static.Payloads;
using NorvoFen.RuntimeBusinessLogic.ServerDataOperations;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl.Exceptions;
using NorvoFen.RuntimeBusinessLogic.Webbing.Args.Core.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Args.Core.Holistics;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Errors;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.FavoriteFiles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.FavoriteIcons;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.FavoriteImages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Fonts;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Icons;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Media;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.NotFound;
using NorvoFen.RuntimeBusinessLogic.Webbing.Authors.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dictionaries;
using NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures.Dialogs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures.Logging;
using NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures.Managers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures.Processing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures.Validation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Languages.Cultures;
using NorvoFen.RuntimeBusinessLogic.Webbing.Languages.Translation;
using NorvoFen.RuntimeBusinessLogic.Webbing.Markings.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Contents;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Marking;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.SortIndices;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Constants.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Columns.Operations.Splitting;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.ArticlePlacement;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Canonical.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Contexts.Execution;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Contexts.Positioning.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Contexts.Source.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Contexts.Sourcing.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Contexts.Tracing.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Copying.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.Parsing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.ParticipantDefinitions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.ParticipantFilters;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.ParticipantList;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.ParticipantList.Filters;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.ParticipantList.Sortings;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Definitions.ParticipantSortings;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Existences.Symbols;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.ParagraphFilters.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.ParagraphColumnFilters.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Sorting.SortIndices;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings.Authorization;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings.ShortcodePlaceholders.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings.ShortcodePlaceholders.Entities;
using NorvoFen.RuntimeBusinessLogic.Webbing.SpecialAreas.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Syntax.CodeAnalysing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Syntax.Comparing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Api.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Api.Core.Highlights;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Api.Localization;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Core.Processing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers;
using NorvoFen.RuntimeBusinessLogic.WebCanvas;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Actions;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Actions.AfterInsert;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Actions.DragDrop.Local;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Core.Information;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Bodies;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Paragraphs;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.Done;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.Entities;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.HyperLinks;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.References;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.References.Columns;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.References.Containers;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Key.Execution.References.Paragraphs;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Paste.Execution.ContainerMode;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Paste.Execution.WebArticles;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.SelectionActions.WebArticles;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.WholeMode;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Bodies;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Templates;
using NorvoFen.Main.App;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic.ShellLists;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings.Shortcuts;
using NorvoFen.RuntimeBusinessLogic.Webbing.Syntax.CodeAnalysing.Controllers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Syntax.CodeAnalysing.Statements;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Api.Properties.Results.Processing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Api.Sorting;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Configuration;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Events.Processing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Processing.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Resolving.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Constants;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Units;
using NorvoFen.Main.Scanning.ControlFlowing;
using NorvoFen.Main.Structures.DataSources;
using NorvoFen.RuntimeBusinessLogic.Webbing.Authors.SecurityLockers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Authors.SecurityLockers.Intern;
using NorvoFen.RuntimeBusinessLogic.Webbing.Authors.SecurityLockers.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.Authors.SecurityLockers.Primary.Placeholders;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.ContentAdapting;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Constants.Constants.Primary;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.ParagraphColumnIdComputing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings.Primary.ShortcodePlaceholders.Managers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings.ShortcodePlaceholders.Entities.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Core.Paging;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers.Processing.Basic;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Renderers.Processing.Details;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Graphical.Conversion;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Assets.Installing.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Bodies.MainNext.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution.Paragraphs.ParagraphHandling.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Move.Execution.WebArticles;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.SelectionActions.Containers;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Lists.Core;
using NorvoFen.Main.AppHost;

#endregion

namespace NorvoFen.Main.ContentOperations.Article.Activate;

/// <summary>
/// Keeps no per-call state, so one instance can serve repeated toggle calls for the same owner, and
/// every call reads the project fresh through webProject.
/// </summary>
internal sealed class ArticleActivateController
{
    #region required buddies

    /// <summary>
    /// UI to refresh after a non-empty toggle run. It may be null; the null-conditional call at the
    /// end then skips the refresh.
    /// </summary>
    private readonly IUpdateUI _owner;

    #endregion

    #region constructor

    /// <summary>
    /// Stores the owner as given, with no null check; a null owner only disables the final UI
    /// refresh.
    /// </summary>
    public ArticleActivateController(IUpdateUI owner) => _owner = owner;

    #endregion

    #region properties

    /// <summary>
    /// Evaluated on every access, so each use inside ToggleArticlesActiveState goes through
    /// AppHost.MainHost.Instance.Project again instead of a cached reference. The page-level check
    /// in the method reads the same path directly.
    /// </summary>
    private static NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject webProject => AppHost.MainHost.Instance.Project;

    #endregion

    #region toggling activation

    /// <summary>
    /// Flips IsActive for each article in the array and stores it, with one exception: an inactive
    /// article whose style belongs to the shop zone stays inactive while the shop settings do not
    /// want an online shop. Example: A is active, B is inactive with a normal style, and C is
    /// inactive with a shop style while the online shop is off. A becomes inactive, B becomes
    /// active, C is untouched, and symlink upkeep runs for A and B only. Null entries are passed
    /// over.
    /// </summary>
    public void ToggleArticlesActiveState(WebArticle[] articles)
    {
        // A null or empty array ends the call at once: no access check, no store, no page build
        // and no UI refresh take place.
        if (articles is not (null or {Length: 0}))
        {
            // The page for this outer edit check comes from the first element only, and is null
            // when that element is null. The returned scope stays open until the symlink upkeep
            // below has run for every toggled article.
            using (var accessPage = AppHost.MainHost.Instance.Project.AccessControlCentral.Check(
                       PageAccessOperation.EditArticle, articles.FirstOrDefault()?.Page))
            {
                // Collects only the articles that were actually flipped and stored, so the later
                // symlink pass skips both null entries and articles held back by the shop rule.
                var toggled = new System.Collections.Generic.List<WebArticle>();

                foreach (var article in articles)
                {
                    // Declared with using var, these two scopes are disposed at the end of each
                    // loop pass. Each article is therefore checked for page-level and
                    // article-level edit rights while it alone is being changed.
                    using var accessProject = webProject.AccessControlCentral.Check(PageAccessOperation.EditArticle,
                        article?.Page);
                    using var accessArticle = webProject.AccessControlCentral.Check(AccessOperation.Edit, article);

                    // The shop rule applies only when activating. For a null article, null ==
                    // false is false, and active articles fall through to the plain toggle, so
                    // deactivation is never blocked here. A new ShopSettingsController is built on
                    // each pass that reaches the second operand.
                    if (article?.IsActive == false &&
                        !new ShopSettingsController(AppHost.MainHost.Instance.ShopContext).WantOnlineShop)
                    {
                        // When the article has a resolvable style object, its Zone decides. When
                        // GetStyle returns null, the style name is looked up through
                        // ShopStyleHelper instead.
                        var style = article?.GetStyle();

                        // && binds tighter than ||, so this reads as (no style and the name is a
                        // shop style) or (a style whose zone is Shop). In either case the article
                        // is skipped and keeps IsActive == false.
                        if (style == null && ShopStyleHelper.IsShopStyle(webProject, article?.StyleName) ||
                            style != null && style.Zone == StyleZone.Shop)
                        {
                            continue;
                        }
                    }

                    // Null entries get here because they bypass the shop check; they are ignored
                    // without any message.
                    if (article != null)
                    {
                        // Each article is stored right after its flag flips, once per article,
                        // before the next article is examined. If a later article throws, the
                        // earlier ones are already saved.
                        article.IsActive = !article.IsActive;
                        article.Store();
                        toggled.Add(article);
                    }
                }

                // One clone of StoreInformation.All is made here and shared by every symlink
                // update in the loop that follows.
                var info = StoreInformation.All.Clone();

                // Runs once for each article that was actually toggled and stored.
                foreach (var changed in toggled)
                {
                    // A new ensurer is built for each toggled article, all against the same
                    // project and store information. This runs only after every article in the
                    // batch has been stored, so each call sees the final active states of the
                    // whole batch.
                    new EntitySymlinkUpToDateEnsurer(webProject).EnsurePossibleSymlinksUpToDate(info, changed);
                }
            }

            // Runs after the page access scope has been disposed, and only for non-empty input.
            // The command executes only if the routing engine reports it as enabled.
            UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);

            // Last step, so the owner redraws after the stores, the symlink upkeep and the page
            // build request have all been issued.
            _owner?.PerformUpdateUI();
        }
    }

    #endregion
}
