/*
 * Lets the user edit a project folder's Open Graph title, description and image id, and writes
 * them back to the folder through OpenGraphHelper. On the first parameter set, initiallyFill loads
 * the current values from the project's page manager and keeps them in _initialValues for later
 * comparison. Each of the three backing properties calls updateUi when its value changes, which
 * shows the reset button while any field has content. SaveChanges passes each edited value with
 * its loaded counterpart through checkSetMod to set DidChangeSomething, then stores the new model
 * on the folder if the folder can still be found.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ImageSelect;
using NorvoFen.Main.Pages.UI.PageEditing.Content;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.OpenGraph;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Pages.UI.ProjectFolderEditing.Content;

public sealed partial class ProjectFolderEditOpenGraphComponent : RalvenorComponentBase
{
    /// <summary>
    /// The setter stores the value and refreshes the UI only when the value differs, so assigning
    /// the same text again does nothing.
    /// </summary>
    private string? openGraphTitle
    {
        get; set
        {
            if (field != value)
            {
                field = value;
                updateUi();
            }
        }
    }

    private string? openGraphDescription
    {
        get; set
        {
            if (field != value)
            {
                field = value;
                updateUi();
            }
        }
    }

    private string? openGraphImageOid
    {
        get; set
        {
            if (field != value)
            {
                field = value;
                updateUi();
            }
        }
    }

    [Parameter] public required int ProjectFolderId { get; set; }

    [Parameter] public required ProjectFolderEditComponentModel Model { get; set; }

    [Inject] private MainFormContext Context { get; set; } = null!;

    /// <summary>
    /// SaveChanges clears this at the start of each save, and checkSetMod sets it when any field
    /// differs from the loaded values.
    /// </summary>
    public bool DidChangeSomething { get; private set; } = false;

    /// <summary>
    /// Stays null if the folder was not found, and checkSetMod then counts every non-null edited
    /// value as a change.
    /// </summary>
    private OpenGraphValuesModel? _initialValues = null;

    private bool buttonResetVisible;
    /// <summary>
    /// Keeps later parameter sets from overwriting the user's edits with the stored values.
    /// </summary>
    private bool _modelFilled;

    private void updateUi()
    {
        // Example: title empty, description null and image id set shows the button, because one
        // field has content.
        buttonResetVisible = !string.IsNullOrEmpty(openGraphTitle)
                             || !string.IsNullOrEmpty(openGraphDescription)
                             || !string.IsNullOrEmpty(openGraphImageOid);
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        initiallyFill();
    }

    private void initiallyFill()
    {
        if (_modelFilled)
        {
            return;
        }

        // This is set before the lookup, so a folder that is missing is not looked up again on
        // later parameter sets.
        _modelFilled = true;

        var finder = MainHost.Instance.Project.PageManager;
        var projectFolder = finder.GetProjectFolderByID(ProjectFolderId);
        if (projectFolder == null)
        {
            return;
        }
        
        _initialValues = new OpenGraphHelper(MainHost.Instance.Project).GetValues(projectFolder);

        var model = new OpenGraphHelper(MainHost.Instance.Project).GetValues(projectFolder);
        openGraphTitle = model.Title;
        openGraphDescription = model.Description;
        openGraphImageOid = model.ImageOid;
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
    }

    public void CheckIsValid(ValidationMessageStore validationMessages)
    {
    }

    public void SaveChanges()
    {
        this.DidChangeSomething = false;

        var newModel = new OpenGraphValuesModel
                       {
                           Title = checkSetMod(_initialValues?.Title, openGraphTitle?.Trim()),
                           Description = checkSetMod(_initialValues?.Description, openGraphDescription?.Trim()),
                           ImageOid = checkSetMod(_initialValues?.ImageOid, openGraphImageOid),
                       };

        var getter = MainHost.Instance.Project.PageManager;
        var aimProjectFolder = getter.GetProjectFolderByID(ProjectFolderId);
        if (aimProjectFolder != null)
        {
            new OpenGraphHelper(MainHost.Instance.Project).SetValues(newModel, aimProjectFolder);
        }
    }

    /// <summary>
    /// Both null returns default with no flag; exactly one null flags a change. Otherwise Equals
    /// decides: cur "A" with nev "B" returns "B" and flags it. An empty string is not null, so
    /// resetting a title that was null counts as a change.
    /// </summary>
    private T? checkSetMod<T>(T? cur, T? nev)
    {
        if ((cur == null) && (nev == null))
        {
            return default;
        }

        if ((cur == null) || (nev == null))
        {
            this.DidChangeSomething = true;
            return nev;
        }

        if (cur.Equals(nev) == false)
        {
            this.DidChangeSomething = true;
        }

        return nev;
    }

    /// <summary>
    /// Clears the fields in memory only; nothing is stored until SaveChanges runs.
    /// </summary>
    private void Reset()
    {
        openGraphTitle = string.Empty;
        openGraphDescription = string.Empty;
        openGraphImageOid = null;

        updateUi();
    }

    private void MoreInfo()
    {
        // The "OpenGraph" online command is queued on the idle processor under this description
        // instead of running inside the click handler.
        MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'OpenGraph'.",
                                                 () => { MainHost.Instance.ExecuteOnlineCommand("OpenGraph", null); });
    }
}
