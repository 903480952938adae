using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

/// <summary>The inline editing of the preview edits the same values as the article's input forms.</summary>
public partial class WebArticle : IArticleLike
{
    StringObjectDictionary IArticleLike.Values => ((IDynamicDialogPartProvider)this).Values;
}
