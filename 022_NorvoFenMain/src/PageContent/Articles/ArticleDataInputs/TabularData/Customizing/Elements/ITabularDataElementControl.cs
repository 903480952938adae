/*
 * Contract for a tabular data column editor: SetInformation takes a column model, while
 * GetInformation returns void, so whatever it gathers must go into the model passed in.
 * IsValidToStore and NeedUpdatUI cover validation and UI refresh.
 */
using System;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Elements;

internal interface ITabularDataElementControl
{
    TabularDataColumnModel Element { get; }

    void SetInformation(TabularDataColumnModel element);
    void GetInformation(TabularDataColumnModel element);
    bool IsValidToStore();
    event EventHandler NeedUpdatUI;
}
