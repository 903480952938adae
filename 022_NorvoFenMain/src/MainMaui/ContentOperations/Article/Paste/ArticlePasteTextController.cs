/*
 * Pastes clipboard text as a new article of the Text style, storing it in the article's Text
 * field. HTML clipboard content is preferred and plain text is the fallback. The result passes
 * through ProducerHtmlClipboardHelper.OnPrePasteText before ArticleAddController inserts the
 * article.
 */
using System.Windows.Forms;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.App;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Html.Helper;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.MainMaui.ContentOperations.Article.Add;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.AccessControl;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeGui.MiscTools;


namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Paste;


internal sealed class ArticlePasteTextController : ArticleAddDiscreteBaseController
{
    #region Constants

    /// <summary>
    /// The style name and the field name share a value but are separate constants, so changing one
    /// does not change the other.
    /// </summary>
    private const string TextArticleStyleName = "Text";
    private const string TextField = "Text";

    #endregion

    private readonly MainIndex _owner;

    public ArticlePasteTextController(MainIndex owner)
    {
        _owner = owner;
    }

    #region Properties

    private static WebProject webProject
    {
        get { return MainHost.Instance.Project; }
    }

    /// <summary>
    /// Unlike the image controller, no thread check runs before this clipboard query.
    /// </summary>
    public static bool CanPasteTextFromClipboard
    {
        get { return System.Windows.Forms.Clipboard.ContainsText(); }
    }

    #endregion

    /// <summary>
    /// Returns true when InsertNewArticle returned an article. The style lookup and widget download
    /// check run before the clipboard is read, so a missing style throws without touching the
    /// clipboard.
    /// </summary>
    public bool PasteTextFromClipboard(ArticleAddInformation addInformation)
    {
        using (
            webProject.AccessControlCentral.Check(PageAccessOperation.EditArticle, addInformation.Page))
        {
            WebArticleStyle? articleStyle = webProject.StyleManager.GetArticleStyleByName(TextArticleStyleName);
            if (articleStyle is null)
            {
                throw new ZpMainException("Artikelstil „" + addInformation.ArticleStyleName + "“ wurde nicht gefunden.");
            }

            new Updating.Widget.WidgetDownloadUIController().CheckDownloadWidget(addInformation.WebProject, articleStyle);
            StringObjectDictionary values = makeValues();

            ArticleAddController articleAddController = new(_owner);
            return articleAddController.InsertNewArticle(addInformation, articleStyle, values) is not null;
        }
    }

    private static StringObjectDictionary makeValues()
    {
        StringObjectDictionary retval = new();
        // A null or empty HTML result falls back to plain text, so text copied from sources
        // without HTML still pastes.
        string text = HtmlClipboardHelper.GetClipboardHtmlText();
        if (string.IsNullOrEmpty(text))
        {
            text = System.Windows.Forms.Clipboard.GetText();
        }

        text = ProducerHtmlClipboardHelper.OnPrePasteText(text);

        retval[TextField] = text;
        return retval;
    }
}
