/*
 * Before and after events for showing an additional dialog from a parent popup button.
 */
namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.Headline;

public interface IParentPopupButtonAdditionalDialogNotifer
{
    event EventHandler BeforeShowAdditionalDialog;
    event EventHandler AfterShowAdditionalDialog;
}
