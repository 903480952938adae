/*
 * Code-behind for a component that previews a search engine result entry from title, URL and
 * description parameters. Each parameter has a German placeholder default, used whenever the
 * parent supplies no value.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;

namespace NorvoFen.Main.Pages.UI.PageEditing.Content;

public sealed partial class SearchEngineResultItemPreviewComponent : RalvenorComponentBase
{
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    [Inject]
    private MainFormContext Context { get; set; }

    [Parameter]
    public string GoogleTitle { get; set; } = "Meine Website";

    [Parameter]
    public string GoogleUrl { get; set; } = "www.example.org";

    [Parameter]
    public string GoogleDescription { get; set; } = "Das ist die Beschreibung meiner Website, so wie sie mutmaßlich bei Google angezeigt wird.";
}
