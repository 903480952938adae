/*
 * Carries the inputs of an article add operation on top of AddInformationBase: the target
 * container, paragraph and column, the style or group name to insert, column CSS settings and
 * flags.
 */
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.MainMaui.ContentOperations.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.ParagraphColumns.Core;

namespace NorvoFen.Main.MainMaui.ContentOperations.Article.Add;

internal sealed class ArticleAddInformation : AddInformationBase
{
    #region Поля и свойства

    /// <summary>
    /// Set by FillObjects from Context and ContextID.
    /// </summary>
    public WebContainer? Container { get; set; }
    public WebParagraph? Paragraph { get; set; }
    public WebParagraphColumn? Column { get; set; }

    public string? ArticleStyleName { get; set; }

    /// <summary>
    /// A non-empty value makes IsArticleGroup return true.
    /// </summary>
    public string? ArticleGroupName { get; set; }

    public string? ColumnInlineCss { get; set; }

    public string? ColumnCssClass { get; set; }

    public bool IgnoreMarked { get; set; }

    public int ContextArticleID { get; set; }

    public bool NoGui { get; set; }

    public StringStringDictionary FieldValues { get; set; }

    #endregion Поля и свойства
}
