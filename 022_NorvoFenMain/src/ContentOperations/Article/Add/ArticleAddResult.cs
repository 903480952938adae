/*
 * Bundles what an add operation produced: the created containers, articles, image assets and file
 * assets. Create builds a result that holds only articles. The article group insert in
 * ArticleGroupAddController fills all four arrays itself.
 */
#region using

using System;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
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
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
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
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Backlinks;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Insert.Execution;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Templates;
using NorvoFen.Main.App;
using NorvoFen.Main.AuditLog;
using NorvoFen.Main.Scanning.ControlFlowing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Contents;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.ReferencedParagraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Validating.Authors;
using NorvoFen.RuntimeBusinessLogic.Webbing.Validating.Common;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.Paste.Execution.WebArticles;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.SelectionActions;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Input.WholeMode;
using NorvoFen.RuntimeBusinessLogic.WebCanvas.Modes.Containers;
using NorvoFen.Main.AppHost;

#endregion

namespace NorvoFen.Main.ContentOperations.Article.Add;

/// <summary>
/// Every property is a settable array with no default, so any one left unassigned stays null.
/// Whoever builds the result decides which arrays are filled.
/// </summary>
internal sealed class ArticleAddResult
{
    #region properties

    /// <summary>
    /// Set by the article group insert to the imported containers, in the order of the importer's
    /// collection.
    /// </summary>
    public WebContainer[] Containers { get; set; }

    /// <summary>
    /// The only array that Create always fills.
    /// </summary>
    public WebArticle[] Articles { get; set; }

    public WebImageAsset[] Images { get; set; }

    public WebFileAsset[] Files { get; set; }

    #endregion

    #region creating

    /// <summary>
    /// Turns the sequence into an array once. A null sequence yields an empty array, so Articles is
    /// never null here, while Containers, Images and Files stay null. Example: Create(null) gives
    /// Articles.Length == 0 and Containers == null.
    /// </summary>
    public static ArticleAddResult Create(IEnumerable<WebArticle> result)
    {
        return new ArticleAddResult
            {
                Articles = result?.ToArray() ?? Array.Empty<WebArticle>()
            };
    }
    #endregion
}
