using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.Attributes.AttributeList;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Pages.UI.PageEditing.Content;

/// <summary>
/// Page editor panel that shows the attribute editor for one page; the panel itself keeps no state
/// and writes nothing on save.
/// </summary>
public sealed class PageEditAttributesComponent : RalvenorComponentBase
{
    #region Public

    [Parameter]
    public int PageId { get; set; }

    [Parameter]
    public PageEditComponentModel Model { get; set; }

    [Parameter]
    public string InitialSearchText { get; set; }

    [Inject]
    private MainFormContext Context { get; set; }

    #endregion

    #region Methods

    private void updateUi()
    {
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        // Runs on every parameter change.
        updateUi();
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    /// <summary>
    ///     Wird vom Host über interop aufgerufen, wenn alle Komponenten gespeichert haben sollen.
    ///     Evtl. vorhandene Fehler, bspw. bei Validierungen, sollen durch Hinzufügen von Fehlern
    ///     zur Validierung gemeldet werden.
    /// </summary>
    public void CheckIsValid(ValidationMessageStore messageStore)
    {
    }

    /// <summary>
    ///     Wird vom Host über interop aufgerufen, wenn alle Komponenten die Werte übernehmen sollen.
    /// </summary>
    public void SaveChanges()
    {
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers must stay constant per call site so Blazor can diff renders correctly.
        builder.OpenComponent<AttributesEditComponent>(0);
        // The page id is passed boxed as a nullable int, so the attribute editor always receives a
        // page and never the null case.
        builder.AddComponentParameter(1, "PageId", (int?)this.PageId);
        builder.AddComponentParameter(2, "InitialSearchText", this.InitialSearchText);
        builder.CloseComponent();
    }

    #endregion
}
