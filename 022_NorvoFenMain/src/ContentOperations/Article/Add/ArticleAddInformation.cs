/*
 * Carries a request to add article content. It holds the location inside a page (container,
 * paragraph, column), the style or group to insert, column styling and free field values, on top
 * of the context, direction, page, area and project that AddInformationBase holds. FillObjects in
 * ArticleAddInformationExtensions resolves Context and ContextID into the three location
 * properties. IsOnSamePage compares their page with Page, and IsArticleGroup tests
 * ArticleGroupName.
 */
#region using

using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.Bodies.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Languages.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Presentation.DataProtection;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings.ShortcodePlaceholders.Entities;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings.ShortcodePlaceholders.Managers;
using NorvoFen.RuntimeBusinessLogic.Webbing.Sites;
using NorvoFen.RuntimeBusinessLogic.Webbing.SpecialAreas.Core;
using NorvoFen.Main.ContentOperations.Base;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic.ShellFlags;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.Handling;
using NorvoFen.RuntimeBusinessLogic.Webbing.Holistics.Structures;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.SortIndices;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.SortIndices;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Core;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Actions.AfterInsert;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Bodies;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Paragraphs;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Paste;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.QuickPageOperations.SpecialArea;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.Strings;
using NorvoFen.RuntimeBusinessLogic.Shop;
using NorvoFen.RuntimeBusinessLogic.Shop.Operations;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Authors;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dictionaries;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Backlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.Settings.ShortcodePlaceholders.Controllers;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Templates;
using NorvoFen.Main.App;
using NorvoFen.Main.AuditLog;
using NorvoFen.Main.Scanning.ControlFlowing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.ContentAdapting;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Contents;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.ReferencedParagraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Templates.Holistics.Parameters;
using NorvoFen.RuntimeBusinessLogic.Webbing.Validating.Authors;
using NorvoFen.RuntimeBusinessLogic.Webbing.Validating.Common;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Actions.DragDrop.Local;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Core.Information;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Paste.Execution.WebArticles;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.SelectionActions;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.WholeMode;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Containers;
using NorvoFen.Main.AppHost;

#endregion

namespace NorvoFen.Main.ContentOperations.Article.Add;

/// <summary>
/// Plain settable data with no validation. Every property stays at its default (null, false or 0)
/// until a caller or FillObjects sets it.
/// </summary>
internal sealed class ArticleAddInformation : AddInformationBase
{
    #region properties

    /// <summary>
    /// Set by FillObjects for the Article, Container, Paragraph and Column contexts, and the first
    /// place IsOnSamePage looks for a page.
    /// </summary>
    public WebContainer Container { get; set; }
    /// <summary>
    /// Set by FillObjects for the Article, Paragraph and Column contexts; left as it was for
    /// Container and Area.
    /// </summary>
    public WebParagraph Paragraph { get; set; }
    /// <summary>
    /// Set by FillObjects only for the Article and Column contexts, and the last fallback when
    /// IsOnSamePage looks for a page.
    /// </summary>
    public WebParagraphColumn Column { get; set; }
    /// <summary>
    /// Also appears in the not-found message thrown when the article group to insert is null.
    /// </summary>
    public string ArticleStyleName { get; set; }
    /// <summary>
    /// Any non-null, non-empty value makes IsArticleGroup return true.
    /// </summary>
    public string ArticleGroupName { get; set; }
    public string ColumnInlineCss { get; set; }
    public string ColumnCssClass { get; set; }
    public bool IgnoreMarked { get; set; }
    /// <summary>
    /// Kept apart from ContextID, which translation rewrites. It goes unchanged into the diagnostic
    /// data of the no-containers exception in ArticleGroupAddController.
    /// </summary>
    public int ContextArticleID { get; set; }
    public bool NoGui { get; set; }
    public StringStringDictionary FieldValues { get; set; }

    #endregion
}
