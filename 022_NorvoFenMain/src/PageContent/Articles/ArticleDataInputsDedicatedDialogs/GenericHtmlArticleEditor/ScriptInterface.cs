using System;
using System.Runtime.InteropServices;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.GenericHtmlArticleEditor;

/// <summary>
/// The object the widget's own editor page (editor.html) reaches as "bridge": it reads and writes the field values
/// of the article being edited and closes the dialog as its OK button does. AddHostObjectToScript needs a
/// COM-visible object; AutoDual exposes these public methods to script.
/// </summary>
[ComVisible(true)]
[ClassInterface(ClassInterfaceType.AutoDual)]
public sealed class ScriptInterface(GenericHtmlArticleEditForm form, Func<WebArticle> getArticle)
{
    /// <summary>The field's value as text; empty when the article has none.</summary>
    [ComVisible(true)]
    public string GetValue(string fieldName) => getArticle()?.Values[fieldName]?.ToString() ?? string.Empty;

    [ComVisible(true)]
    public void SetValue(string fieldName, string value)
    {
        var article = getArticle();
        if (article != null) article.Values[fieldName] = value;
    }

    [ComVisible(true)]
    public void CloseWithOK() => form.NotifyCloseWithOK();
}
