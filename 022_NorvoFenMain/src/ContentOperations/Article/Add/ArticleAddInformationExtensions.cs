/*
 * Extension methods that derive facts from an ArticleAddInformation and resolve its context into
 * real objects. FillObjects looks up the entity named by Context and ContextID in the project's
 * managers and copies its container, paragraph and column onto the information. IsOnSamePage then
 * compares the page of the first of those that is set with the requested Page. IsArticleGroup only
 * checks whether a group name was given.
 */
#region using

using System;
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

internal static class ArticleAddInformationExtensions
{
    /// <summary>
    /// Takes the page from Container, then Paragraph, then Column, and compares IDs. If none is set
    /// and Page is null as well, null equals null and the result is true; if none is set but Page
    /// is given, the result is false. Example: Container null, Paragraph on page 7 and Page with ID
    /// 7 give true.
    /// </summary>
    public static bool IsOnSamePage(this ArticleAddInformation information)
    {
        var page = information.Container?.Page ?? information.Paragraph?.Page ?? information.Column?.Page;
        return page?.ID == information.Page?.ID;
    }

    /// <summary>
    /// An empty string counts the same as null: both mean no group.
    /// </summary>
    public static bool IsArticleGroup(this ArticleAddInformation information)
    {
        return !string.IsNullOrEmpty(information.ArticleGroupName);
    }

    /// <summary>
    /// Fills the information with the real objects.
    /// </summary>
    public static void FillObjects(this ArticleAddInformation information)
    {
        // With a null project every lookup below yields null, so the contexts that set properties
        // overwrite them with null instead of throwing.
        var webProject = information.WebProject;

        // Each case sets only the properties it can derive, and the rest keep any earlier value.
        // For example, the Container context leaves Paragraph and Column as they were.
        switch (information.Context)
        {
            case ArticleAddContext.Article:
                // An unknown ID gives a null article, which clears Column, Paragraph and Container
                // together.
                WebArticle article = webProject?.ArticleManager.GetArticleByID(information.ContextID);
                information.Column = article?.ParagraphColumn;
                information.Paragraph = article?.Paragraph;
                information.Container = article?.Container;
                break;
            case ArticleAddContext.Container:
                {
                    WebContainer container = webProject?.ContainerManager.GetContainerByID(information.ContextID);
                    information.Container = container;
                    break;
                }
            case ArticleAddContext.Paragraph:
                {
                    // Column is not touched in this case, so it keeps any earlier value.
                    var paragraph = webProject?.ParagraphManager.GetParagraphByID(information.ContextID);
                    information.Paragraph = paragraph;
                    information.Container = paragraph?.Container;
                    break;
                }
            case ArticleAddContext.Column:
                {
                    WebParagraphColumn column = webProject?.ParagraphColumnManager.GetParagraphColumnByID(information.ContextID);
                    information.Column = column;
                    information.Paragraph = column?.Paragraph;
                    information.Container = column?.Container;
                    break;
                }
            // Area has no entity to resolve, so all three properties stay as they were.
            case ArticleAddContext.Area:
                break;
            default:
                // Any Context value other than the five handled ones throws here.
                throw new ArgumentOutOfRangeException();
        }
    }
}
