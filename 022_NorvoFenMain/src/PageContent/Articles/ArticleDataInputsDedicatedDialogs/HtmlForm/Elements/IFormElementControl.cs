/*
 * Contract for a single HTML form element editor: Initialize is the only member that takes the
 * WebArticle and HtmlFormElementModel. Element, FillControlsToItem, IsValidToStore and NeedUpdatUI
 * cover the model, write-back, validation and refresh.
 */
using System;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputsDedicatedDialogs.HtmlForm.Elements;

public interface IFormElementControl
{
    HtmlFormElementModel Element { get; }

    void Initialize(WebArticle article, HtmlFormElementModel element);
    void FillControlsToItem();

    bool IsValidToStore();
    event EventHandler NeedUpdatUI;
}
