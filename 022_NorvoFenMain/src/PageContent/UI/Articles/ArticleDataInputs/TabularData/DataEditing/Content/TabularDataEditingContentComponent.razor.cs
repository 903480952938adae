/*
 * Code-behind for the content area of tabular data editing. It takes a model and a result object
 * as parameters. It passes an update notification from a field, carrying that field's column and
 * cell, up to its own parent through NeedUpdateUi.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing.Content;

public sealed partial class TabularDataEditingContentComponent : RalvenorComponentBase
{
    #region Dependency Injection

    #region Main Context

    [Inject]
    MainFormContext Context { get; set; }

    #endregion

   

    #endregion
    
    
    #region Parameters
    [Parameter]
    public TabularDataEditingComponentModel Model { get; set; }

    [Parameter]
    public TabularDataEditingComponentResult Results { get; set; }
    
    #endregion
    

    #region Public Method

    public void CheckIsValid(ValidationMessageStore validationMessages)
    {

    }

    public void SaveChanges()
    {

    }

    #endregion
    #region OnNeedUpdateUi

    [Parameter]
    public EventCallback NeedUpdateUi { get; set; }

    async Task OnNeedUpdateUi(NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.DataEditing.Fields.TabularDataEditingComponentNeedUpdateUiEventArgs obj)
    {
        // The non-generic callback forwards the args as an object, so the parent receives the
        // column and cell that raised the update.
        await NeedUpdateUi.InvokeAsync(obj);
    }
    #endregion
}
