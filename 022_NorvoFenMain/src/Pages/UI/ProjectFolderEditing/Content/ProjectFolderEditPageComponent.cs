/*
 * Edits a project folder's name directly on the shared edit model, trimming it and capping it at
 * 255 characters. Writes through projectFolderName go straight into Model.ProjectFolder and, when
 * the normalized name differs from the stored one, notify the parent through NeedRebuildOthers. On
 * the first parameter set, initiallyFill normalizes the stored name once in the same way. In this
 * code, CheckIsValid and SaveChanges change nothing, because the name edit already lives in the
 * model.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Sys;

namespace NorvoFen.Main.Pages.UI.ProjectFolderEditing.Content;

public sealed partial class ProjectFolderEditPageComponent : RalvenorComponentBase
{
    private const int ProjectFolderNameMaxLength = 255;

    private List<string> dataFolderName = new() {"de","en"};

    [Parameter] public required int ProjectFolderId { get; set; }

    [Parameter] public required ProjectFolderEditComponentModel Model { get; set; }

    [Parameter] public required EventCallback NeedRebuildOthers { get; set; }

    [Inject] private MainFormContext Context { get; set; } = null!;

    private bool _didInitiallyFill;

    private string? projectFolderName
    {
        get
        {
            return Model?.ProjectFolder?.Name;
        }
        set
        {
            // With no model or folder the assignment is dropped, and the getter keeps returning
            // null.
            if (Model?.ProjectFolder == null)
            {
                return;
            }

            var norm = LimitLength(value, ProjectFolderNameMaxLength);
            // The comparison uses the normalized value, so typing spaces that trimming removes
            // neither changes the name nor triggers a rebuild.
            if (Model.ProjectFolder.Name != norm)
            {
                Model.ProjectFolder.Name = norm;
                NeedRebuildOthers.InvokeAsync();
            }
        }
    }

    private void updateUi()
    {
    }

    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();

        initiallyFill();
        updateUi();
    }

    private void initiallyFill()
    {
        if (_didInitiallyFill)
        {
            return;
        }

        _didInitiallyFill = true;

        if (Model?.ProjectFolder != null)
        {
            // This runs only on the first fill, so a name stored too long is shortened before the
            // user sees it.
            Model.ProjectFolder.Name = LimitLength(Model.ProjectFolder.Name, ProjectFolderNameMaxLength);
        }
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
    }

    private void ShowFurtherProjectFolderInformation()
    {
        MainHost.Instance.IdleQueueProcessor.Add("Online-Command 'Projectfolder-Language'.",
                                                 () => { MainHost.Instance.ExecuteOnlineCommand("Projectfolder-Language", null); });
    }

    /// <summary>
    /// Trims with ProducerStringHelper and returns an empty or null result as it comes; otherwise
    /// cuts to maxLength. Example: a 300-character name comes back as its first 255 characters.
    /// </summary>
    private static string LimitLength(string text, int maxLength)
    {
        var norm = ProducerStringHelper.Trim(text);
        if (string.IsNullOrEmpty(norm))
        {
            return norm;
        }

        if (norm.Length > maxLength)
        {
            return norm[..maxLength];
        }

        return norm;
    }

    private sealed class GenericDataModel
    {
        public string? Name { get; set; }

        public string? Value { get; set; }
    }
}
