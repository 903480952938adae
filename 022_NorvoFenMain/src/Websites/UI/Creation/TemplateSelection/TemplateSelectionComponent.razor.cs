/*
 * Runs the template picker, with a category tree on the left and a list of templates on the right,
 * and exposes the chosen template as a two-way bindable parameter. The local model is created
 * once, on the first parameter set, and starts with the incoming selection. Selection and filter
 * changes from the left tree are passed to the right list through its component reference. A
 * selection in the right list updates SelectedProjectTemplate, which raises
 * SelectedProjectTemplateChanged. Every handler also asks the host to refresh through
 * NeedUpdateUi.
 */
using Microsoft.AspNetCore.Components;

using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.Websites.UI.Creation.TemplateSelection.BusinessLogic;
using NorvoFen.RuntimeBusinessLogic.ProjectTemplates.Core;

namespace NorvoFen.Main.Websites.UI.Creation.TemplateSelection;

public sealed partial class TemplateSelectionComponent: RalvenorComponentBase
{
    [Inject] private MainFormContext Context { get; set; } = null!;

    private TemplateSelectionLocalModel? Model { get; set; }

    [Parameter] public bool IsVisible { get; set; } = true;

    private bool _didSet = false;

    private ProjectTemplate? selectedProjectTemplate;

    [Parameter]
    public ProjectTemplate? SelectedProjectTemplate
    {
        get => selectedProjectTemplate;
        set
        {
            // Assigning the current value again, for example from the parent's own binding,
            // returns here without raising a change event.
            if (Equals(selectedProjectTemplate, value))
            {
                return;
            }
            
            selectedProjectTemplate = value;

            // A setter cannot await, so the parent's handler is started and not waited for.
            SelectedProjectTemplateChanged.InvokeAsync(value);
        }
    }

    [Parameter] public EventCallback<ProjectTemplate?> SelectedProjectTemplateChanged { get; set; }

    [Parameter] public EventCallback<ProjectTemplate> WantGotoNext { get; set; }

    [Parameter] public EventCallback NeedUpdateUi { get; set; }

    private void updateUi()
    {
        NeedUpdateUi.InvokeAsync();
    }

    protected override async Task OnParametersSetAsync()
    {
        // Because of _didSet, later parameter updates, including a new SelectedProjectTemplate, do
        // not reach Model.SelectedProjectTemplate.
        if (_didSet == false)
        {
            _didSet = true;
            Model = new TemplateSelectionLocalModel()
            {
                SelectedProjectTemplate = SelectedProjectTemplate,
            };
        }

        await base.OnParametersSetAsync();
    }

    private async Task OnLeftNeedUpdateUi()
    {
        updateUi();
        await Task.CompletedTask;
    }

    private async Task OnRightNeedUpdateUi()
    {
        updateUi();
        await Task.CompletedTask;
    }
    
    private async Task OnLeftSelectionChanged(TreeItemViewModel arg)
    {
        updateUi();

        // The child reference stays null until the child has been rendered, so early events reach
        // only the host refresh.
        if (rightListComponent != null)
        {
            await rightListComponent.NotifySelectionChanged(arg);
        }
    }
    
    private async Task OnLeftSearchFilterChanged()
    {
        updateUi();

        if (rightListComponent != null)
        {
            await rightListComponent.NotifySearchFilterChanged();
        }
    }
    
    private async Task OnRightSelectionChanged(ListItemViewModel? arg)
    {
        // A null item clears the selection, and the setter raises the change callback with null.
        SelectedProjectTemplate = arg?.ProjectTemplate;

        updateUi();
        await Task.CompletedTask;
    }

    private async Task OnRightWantGotoNext(ListItemViewModel arg)
    {
        // The selection is updated first, so SelectedProjectTemplateChanged is raised before
        // WantGotoNext.
        await OnRightSelectionChanged(arg);
        await WantGotoNext.InvokeAsync(arg?.ProjectTemplate);
    }

    private async Task OnRightOpenProjectTemplate(ListItemViewModel arg)
    {
        var projectTemplate = arg.ProjectTemplate;

        // The template configuration's UrlPart is appended to a fixed base address and passed to
        // the shell. A null template leaves the path part empty.
        string url = $"https://content.layouts.example/layouts/{projectTemplate?.Configuration.UrlPart}";
        MainHost.Instance.ShellExecute(url);
        await Task.CompletedTask;
    }

    private Task OnClearSearchFilter()
    {
        // The shared model's filter is cleared here first. The left tree then clears its own
        // filter, selects its first node again and reports that selection.
        Model?.SearchFilter = null;
        updateUi();

        InvokeAsync(StateHasChanged);

        leftTreeComponent?.ClearSearchFilter();

        return Task.CompletedTask;
    }

    private TemplateSelectionLeftTreeComponent? leftTreeComponent;

    private TemplateSelectionRightListComponent? rightListComponent;
}
