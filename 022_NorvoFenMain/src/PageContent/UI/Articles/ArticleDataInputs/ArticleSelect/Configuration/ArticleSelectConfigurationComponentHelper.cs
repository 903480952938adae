/*
 * Opens the article select configuration dialog as a Blazored modal inside ModalRefCountGuard and
 * returns its result. A second entry point, for WinForms callers, wraps the same call in an action
 * message sent through the main form's communication channel. That path returns the selected page
 * and article ids only when the user confirms. ArticleSelectConfigurationComponentResult carries
 * the selection back, and the model class has no members.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.Common.CombinedInformation;
using NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.UI.Helper;
using NorvoFen.Main.UI.Modals;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleSelect.Configuration;

public static class ArticleSelectConfigurationComponentHelper
{

    public static async Task<Blazored.Modal.Services.ModalResult> ShowArticleSelectConfigurationComponent(this Blazored.Modal.Services.IModalService modal, ArticleSurfaceEditorModel model, FieldCreationAndExchangeCombinedInformation info)
    {
        // The guard wraps the whole show-and-await sequence, so it covers the modal's lifetime
        // until the dialog closes.
        Blazored.Modal.Services.ModalResult result = await ModalRefCountGuard.GuardCallAsync(async() =>
        {

            Blazored.Modal.ModalOptions options = new()
            {
                UseCustomLayout = true
            };


            // Blazored matches these keys by name to parameter properties on the shown component,
            // so renaming either side breaks the binding silently.
            Blazored.Modal.ModalParameters parameters = new()
            {
                { "Model", model},
                { "Info", info}
            };

            // The empty title leaves any header text to the component's custom layout.
            Blazored.Modal.IModalReference modalReference =
                modal.Show<ArticleSelectConfigurationComponent>(string.Empty, parameters, options);


            // This await suspends until the dialog is closed or cancelled.
            Blazored.Modal.Services.ModalResult modalResult = await modalReference.Result;

            return modalResult;
        });

        return result;
    }

    /// <summary>
    /// Shows the article select configuration component from WinForms Intelli.
    /// </summary>
    /// <returns>The modal result.</returns>
    public static async Task<ArticleSelectConfigurationComponentResult?> ShowArticleSelectConfigurationComponentFromWinFormsIntelli
        (ArticleSurfaceEditorModel model, FieldCreationAndExchangeCombinedInformation info, string description = "Artikel auswählen.")
    {
        var mainForm = MainHost.Instance.ApplicationContext?.MainForm;

        // Without a main form the method returns null, the same value a cancelled dialog produces,
        // so callers cannot tell the two apart.
        if (mainForm is null)
        {
            return null;
        }

        // The action lambda captures this local, and it stays null unless the dialog is confirmed.
        ArticleSelectConfigurationComponentResult? result = null;

        // The method returns whatever result holds when this InvokeAsync completes.
        await mainForm.Context.Communication.OnAsyncActionMessageFromWinForms.InvokeAsync(
            new AsyncActionMessageFromWinFormsModel
            {
                Description = description,
                Action = async (main) =>
                {
                    var modalResult =
                            await ShowArticleSelectConfigurationComponent(main.Modal, model, info);

                    if (!modalResult.Confirmed)
                    {
                        return;
                    }

                    // GetData casts the data the dialog closed with to the result type.
                    result = modalResult.GetData<ArticleSelectConfigurationComponentResult>();
                }
            });

        return result;
    }
}

public sealed class ArticleSelectConfigurationComponentModel
{ }

public sealed class ArticleSelectConfigurationComponentResult
{
    public int SelectedPageId { get; set; }

    public int SelectedArticleId { get; set; }

    public bool WantNoArticle { get; set; }
}
