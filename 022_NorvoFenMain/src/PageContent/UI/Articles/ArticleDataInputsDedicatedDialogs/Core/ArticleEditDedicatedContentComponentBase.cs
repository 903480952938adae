/*
 * Base for Blazor content editors hosted in the dedicated article dialog, offering a selectable
 * item list with add, delete and move hooks. Load runs when a different article instance arrives
 * as a parameter. Subclasses override the item count, selection and mutation methods, whose
 * defaults do nothing. Moving to an index is built from repeated single up or down moves, and
 * selection changes are reported through the Changed callback.
 */
namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Core;

using Microsoft.AspNetCore.Components;
using RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using RuntimeBusinessLogic.Layouts.Styles.Articles;

public abstract class ArticleEditDedicatedContentComponentBase : ComponentBase
{
    private WebArticle? loadedArticle;

    [Parameter]
    public WebArticle? Article { get; set; }

    [Parameter]
    public bool ShowMore { get; set; }

    [Parameter]
    public EventCallback Changed { get; set; }

    [Parameter]
    public EventCallback MoreClick { get; set; }

    public abstract string EditorLabel { get; }

    public virtual string AddButtonText
    {
        get { return "Hinzufügen"; }
    }

    public virtual bool CanAddItem
    {
        get { return true; }
    }

    public virtual int CurrentItemCount
    {
        get { return 0; }
    }

    public virtual int SelectedItemIndex { get; protected set; }

    public virtual bool IsDeleteDisabled
    {
        // Deletion needs a selection and at least two items, so the last remaining item cannot be
        // removed.
        get { return SelectedItemIndex < 0 || CurrentItemCount <= 1; }
    }

    public virtual bool IsMoveUpDisabled
    {
        get { return SelectedItemIndex <= 0; }
    }

    public virtual bool IsMoveDownDisabled
    {
        // Example: with 3 items, index 2 is the last one and cannot move down.
        get { return SelectedItemIndex < 0 || SelectedItemIndex >= CurrentItemCount - 1; }
    }

    protected WebArticleStyle? ArticleStyle
    {
        get { return Article?.ArticleStyle; }
    }

    protected override void OnParametersSet()
    {
        // Compared by reference, so re-renders with the same article instance skip Load, and so
        // does a null article following a null.
        if (ReferenceEquals(loadedArticle, Article))
            return;

        loadedArticle = Article;
        Load();
    }

    public virtual void Load()
    {
    }

    public virtual void Save()
    {
    }

    public virtual IEnumerable<string> ValidateContent()
    {
        return Array.Empty<string>();
    }

    public virtual void AddItem()
    {
    }

    public virtual void DeleteSelectedItem()
    {
    }

    public virtual void MoveSelectedItemUp()
    {
    }

    public virtual void MoveSelectedItemDown()
    {
    }

    public virtual void MoveSelectedItemTo(int targetIndex)
    {
        if (SelectedItemIndex < 0 || targetIndex < 0 || targetIndex >= CurrentItemCount || targetIndex == SelectedItemIndex)
            return;

        // Each step relies on the move methods changing SelectedItemIndex by exactly one. Example:
        // moving from index 4 to index 1 calls MoveSelectedItemUp three times.
        while (SelectedItemIndex > targetIndex)
            MoveSelectedItemUp();

        while (SelectedItemIndex < targetIndex)
            MoveSelectedItemDown();
    }

    public virtual void SelectItem(int index)
    {
        // An index out of range is ignored, leaving the selection unchanged and raising no Changed
        // notification.
        if (index < 0 || index >= CurrentItemCount)
            return;

        SelectedItemIndex = index;
        NotifyChanged();
    }

    public virtual string GetItemButtonText(int index)
    {
        // The button text is 1-based, so index 0 shows "1".
        return $"{index + 1}";
    }

    public virtual RenderFragment GetItemButtonContent(int index)
    {
        return builder => builder.AddContent(0, GetItemButtonText(index));
    }

    protected void NotifyChanged() => Changed.InvokeAsync();

    protected Task NotifyMoreClicked() => MoreClick.InvokeAsync();
}
