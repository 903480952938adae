/*
 * Adds an article to a page area, either from a style or article group named in the add
 * information or from one the user picks in a selection form. doAddArticle runs the whole flow
 * inside an edit-article access check and hands article groups to ArticleGroupAddController.
 * InsertNewArticle builds the article from its style, fills values from the style defaults, then
 * the extra values, then the given field values, and rejects styles the area does not allow. It
 * then inserts the article either at once (NoGui) or after the edit dialog returns OK. After an
 * insert it refreshes possible symlinks for the article's paragraph column.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.App;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.PageContent.Articles.Helper;
using NorvoFen.Main.PageContent.Articles.Selection;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Utilities.Extensions;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.Main.PageContent.Articles.EditorTypes;
using NorvoFen.RuntimeGui.MiscTools;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Main.ContentOperations.Article.Edit;
using NorvoFen.Main.ContentOperations.Article.Add;
using System.IO;
using NorvoFen.Main.Utilities.Webview;
using NorvoFen.CommonInterfaces;
using Zeta.VoyagerLibrary.Core.Tools;
using Microsoft.Win32;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using NorvoFen.Main.Main.ContentOperations.ArticleGroup.Add;

namespace NorvoFen.Main.Main.ContentOperations.Article.Add {
  internal sealed class ArticleAddController : ArticleAddDiscreteBaseController {
    /// <summary>
    /// Used as the owner window for dialogs when it is an IWin32Window; otherwise the active form
    /// from MainHost is used.
    /// </summary>
    private readonly IUpdateUI updateUIOwner;

    public ArticleAddController(IUpdateUI owner) {
      updateUIOwner = owner;
    }

    /// <summary>
    /// Returns a one-element sequence holding the inserted article, or null when the dialog ends
    /// without OK. Throws when no style is given.
    /// </summary>
    public IEnumerable<WebArticle>? InsertNewArticle(ArticleAddInformation addInformation, WebArticleStyle? articleStyleToInsert, StringObjectDictionary? additionalValues = null) {
      if(articleStyleToInsert == null) throw new ZpMainException($"Artikelstil „{addInformation.ArticleStyleName}“ wurde nicht gefunden.");
      var article = new WebArticle(addInformation.Page) {
        PageID = addInformation.Page.ID,
        AreaName = addInformation.AreaName,
        StyleName = articleStyleToInsert.Name,
        EditorType = articleStyleToInsert.EditorType
      };
      article.SetDefaultItemTemplate();

      article.FillThingsFromStyle(articleStyleToInsert);
      var wp = addInformation.WebProject;

      // Places the new article after every existing one in the area: if the highest position is 4,
      // the new article gets 5.
      article.OrderPosition = wp.ArticleManager.GetHighestArticlePosition(addInformation.Page, addInformation.AreaName) + 1;

      WebArticleManager.FillDefaultValuesFromStyle(article, articleStyleToInsert);
      // Extra values are turned into strings with the invariant culture, so 1.5 becomes "1.5" on
      // any locale. The field values from the add information are filled after these.
      WebArticleManager.FillInitialValues(article, additionalValues?.Select(v => new KeyValuePair<string, string>(v.Key, Convert.ToString(v.Value, System.Globalization.CultureInfo.InvariantCulture))));
      WebArticleManager.FillInitialValues(article, addInformation.FieldValues);

      // Runs before FillObjects and before any dialog, so a disallowed style fails before the user
      // sees a form.
      doCheckThrowInsertionAllowed(addInformation, article);

      addInformation.FillObjects();

      var contextInformation = new ArticleEditFormContextInformation() {
        FutureParentContainer = addInformation.Container,
        FutureParentParagraph = addInformation.Paragraph,
        FutureParentParagraphColumn = addInformation.Column,
      };

      // Without a GUI the article is stored as built from its style and the given values.
      if(addInformation.NoGui) {
        InsertArticle(article, addInformation);

        // Symlinks are refreshed only after the insert, using a clone of StoreInformation.All.
        var si = StoreInformation.All.Clone();
        new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(si, article.ParagraphColumn);
        return [article];
      }
      using(var form = ArticleEditDialogHelper.DecideForm(articleStyleToInsert.EditorType, contextInformation)) {
        form.IsNew = true; form.Article = article; form.CheckApplyBorder();
        // Only OK inserts; any other result leads to the null return at the end.
        switch(form.DoShowDialog(updateUIOwner as IWin32Window ?? MainHost.GetIntelligentActiveForm())) {
          case DialogResult.OK:
            form.DecideAndStore(article);
            InsertArticle(article, addInformation);
            var si = StoreInformation.All.Clone();
            new EntitySymlinkUpToDateEnsurer(addInformation.WebProject).EnsurePossibleSymlinksUpToDate(si, article.ParagraphColumn);
            return new[] { article };
          case DialogResult.Cancel:
            // A plain cancel leaves the switch and returns null; a cancel that asks to edit an
            // article is treated as unexpected and throws.
            if(form.WantEditArticle != null) {
              throw new NotImplementedException("Unexpected CANCEL dialog result when adding a new article.");
            }
            break;
        }
      }
      return null;
    }

    private static void doCheckThrowInsertionAllowed(ArticleAddInformation addInformation, WebArticle article) {
      var allowedStyleNames = new List<string>(addInformation.WebProject.PageManager.GetValidArticleStyleNames(
        addInformation.Page, addInformation.AreaName));
      // An empty list means the area has no restriction. With allowed names ["Text"], a style
      // named "Image" throws a message-box exception.
      if(allowedStyleNames.Count > 0 && !allowedStyleNames.Contains(article.StyleName)) {
        throw new MessageBoxException(Properties.Resources.Str_UIMain_ArticleStyleNotAllowed, MessageBoxIcon.Information);
      }
    }

    public async Task<ArticleAddResult?> AddArticle(ArticleAddInformation addInformation) => await doAddArticle(addInformation);

    private async Task<ArticleAddResult?> doAddArticle(ArticleAddInformation addInformation) {
      // The access check is disposed only after the dialogs and the insert have finished.
      using(addInformation.WebProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page)) {
        // The picker form is shown only when neither a style name nor a group name was given.
        if(string.IsNullOrEmpty(addInformation.ArticleStyleName) && string.IsNullOrEmpty(addInformation.ArticleGroupName)) {
          using(var form = new InsertWidgetForm()) {
            await form.Initialize(addInformation.Page, addInformation.AreaName, addInformation.IgnoreMarked);
            if(form.GetHasNoArticleStylesToSelect()) {
              throw new ZpMainException(Properties.Resources.NoArticleStylesToInsert);
            }
            // With exactly one candidate the dialog is skipped and that candidate is used
            // directly.
            if(!form.GetHasOnlyOneStyleToSelect()) {
              if(form.ShowDialog(updateUIOwner as IWin32Window ?? MainHost.GetIntelligentActiveForm()) != DialogResult.OK) return null;
            }

            // The selection can be a style, an article group or nothing; any other type throws.
            switch(form.ArticleStyleToInsert) {
              case null:
                return null;
              case WebArticleStyle style:
                return ArticleAddResult.Create(InsertNewArticle(addInformation, style));
              case NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ArticleGroup group:
                return ArticleGroupAddController.InsertNewArticleGroup(addInformation, group);
              default: throw new ZpMainException($"Typ „{form.ArticleStyleToInsert}“ ist weder Artikelstil noch Artikelgruppe.");
            }
          }
        }
        // When both names are set, the style name wins and the group name is ignored.
        if(!string.IsNullOrEmpty(addInformation.ArticleStyleName)) {
          return ArticleAddResult.Create(InsertNewArticle(addInformation, MainHost.Instance.Project.StyleManager.GetArticleStyleByName(addInformation.ArticleStyleName)));
        }
      
        // Reached only when the style name is empty and a group name is set.
        return ArticleGroupAddController.InsertNewArticleGroup(
            addInformation,
            MainHost.Instance.Project.StyleManager.GetArticleGroupByName(addInformation.ArticleGroupName));
      }
    }
  }
}
