/*
 * Edits one page permission inside a Blazored modal dialog. Each time parameters are set, it
 * rebuilds two option lists from the permission's page: the user groups not already used by
 * another permission on that page, and the permission's five boolean flags as a multi-select.
 * Validation on an EditContext created once at initialization requires a positive user group ID.
 * OK clears the flags and sets them again from the selection, then closes the modal with the
 * results object. Closing or disposing cancels the modal only if neither OK nor Cancel has already
 * run, which the didOkOrCancel flag tracks.
 */
#nullable disable
using System.Linq;
using DevExpress.Blazor;
using DevExpress.Blazor.Themes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Helper;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Permissions.Editing;

public sealed partial class PermissionEditComponent : RalvenorComponentBase, IAsyncDisposable
{
    #nullable enable
    /// <summary>
    /// Supplies the permission being edited, its page and ForceEntailOnNew; initiallyFill and the
    /// OK handler dereference it without a null check.
    /// </summary>
    [Parameter]
    public PermissionEditComponentInformation? Information { get; set; } = null;

    [Inject]
    private MainFormContext Context { get; set; } = null!;

    #nullable restore

    #region BlazoredModal

    /// <summary>
    /// Cascaded from the modal host and used to close or cancel this dialog.
    /// </summary>
    [CascadingParameter]
    private Blazored.Modal.BlazoredModalInstance BlazoredModal { get; set; } = null!;
    #endregion

    /// <summary>
    /// Dropdown item for a user group, where Value is the group ID.
    /// </summary>
    private sealed class UserGroupDataModel
    {
        public string Name { get; init; } = null!;
        public int Value { get; init; }
    }

    /// <summary>
    /// Multi-select item whose Value is a WebPage flag name taken from nameof; HidePopupOK switches
    /// on Value, so Name is only display text.
    /// </summary>
    private sealed class PermissionDataModel
    {
        public string Name { get; init; } = null!;
        public string Value { get; init; } = null!;
    }

    private const string formId = "PermissionEditForm";

    private EditContext editContext = null!;
    private ValidationMessageStore messageStore = null!;
    /// <summary>
    /// Set before the modal is closed by OK or Cancel, so OnPopupClosed and DisposeAsync do not
    /// cancel it again.
    /// </summary>
    private bool didOkOrCancel;

    private List<UserGroupDataModel> dataUserGroups = [];
    private readonly List<PermissionDataModel> dataPermissions = [];
    private List<PermissionDataModel> selectedPermissions = [];

    private bool canChangeUserGroup;
    private bool canChangeEntail;


    /// <summary>
    /// Names of user groups that hold a different permission on the same page; groups with these
    /// names are left out of the dropdown.
    /// </summary>
    private string[]? ignoreNames;

    /// <summary>
    /// Reads and writes go straight to Information.Permission, so form edits change the caller's
    /// permission object directly.
    /// </summary>
    [SupplyParameterFromForm]
    private WebPagePermission? Model { get => Information?.Permission; set => Information.Permission = value; }

    /// <summary>
    /// A page whose name is null or empty shows the fixed fallback text instead.
    /// </summary>
    private string pageName
    {
        get
        {
            string name = Information?.Page.Name;
            return string.IsNullOrEmpty(name) ? "(Seite nicht gefunden)" : name;
        }
        set
        {
            if (Information != null)
                Information.Page.Name = value;
        }
    }
    private WebPage? page;
    private List<WebPagePermission>? permissions;

    /// <summary>
    /// Not filled in this class; it is handed unchanged to ModalResult.Ok.
    /// </summary>
    private readonly PermissionEditComponentResult results = new PermissionEditComponentResult();

    /// <summary>
    /// Binding target for the multi-select; the setter copies the incoming sequence into a new
    /// list.
    /// </summary>
    private IEnumerable<PermissionDataModel> selectedPermissionsEnumerable
    {
        get => selectedPermissions;

        set
        {
            selectedPermissions = [.. value];
        }
    }


    /// <summary>
    /// The group can be picked only while the permission IsEmpty, and Entail is locked when
    /// ForceEntailOnNew is set; with no Information, both stay editable.
    /// </summary>
    private void updateUi()
    {
        this.canChangeUserGroup = Information?.Permission.IsEmpty ?? true;
        this.canChangeEntail = !(Information?.ForceEntailOnNew ?? false);
    }

    private void initiallyFill()
    {
        this.page = Information?.Permission.Page;
        this.permissions = this.page?.Permissions;
        // Example: the page has permissions for groups Admins and Editors, and Editors is being
        // edited, so ignoreNames is [Admins] and Editors stays selectable; null group names are
        // dropped.
        ignoreNames = this.permissions?.Where(helpPermission => Information != null && !Information.Permission.UserGroupName.EqualsNoCase(helpPermission.UserGroupName))
            .Select(p => p.UserGroupName).Where(t => t != null).Select(t => t!)
            .ToArray() ?? [];

        WebUserGroupCollection ugc = AppHost.MainHost.Instance.Project.UserManager.GetAllUserGroups();
        WebUserGroup[] allFittingGroups = ugc.Where(ug => ignoreNames == null || !ignoreNames.Any(n => n.EqualsNoCase(ug.Name))).ToArray();
        // A group without a name is listed under its numeric ID.
        this.dataUserGroups = allFittingGroups.Select(ug => new UserGroupDataModel { Name = ug.Name ?? ug.ID.ToString(), Value = ug.ID }).ToList();

        // Cleared first because OnParametersSetAsync can run more than once, which would otherwise
        // duplicate the options.
        this.dataPermissions.Clear();
        this.dataPermissions.AddRange(
        [
            new PermissionDataModel { Name = Resources.Str_UIPages_CanEditPages, Value = nameof(WebPage.CanEditPage) },
            new PermissionDataModel { Name = Resources.Str_UIPages_CanEditContent, Value = nameof(WebPage.CanEditPageItems) },
            new PermissionDataModel { Name = Resources.Str_UIPages_CanRead, Value = nameof(WebPage.CanRead) },
            new PermissionDataModel { Name = Resources.Str_UIPages_IsAudience, Value = nameof(WebPage.IsAudience) },
            new PermissionDataModel { Name = Resources.Str_UIPages_CanAddSubPages, Value = nameof(WebPage.CanAddSubPages) },
        ]);
        // This local list shadows the field. It is built from the model's flags with the same Name
        // and Value pairs as dataPermissions, then assigned to the field in one step.
        List<PermissionDataModel> selectedPermissions = [];
        if (this.Model!.CanEditPage)
            selectedPermissions.Add(new PermissionDataModel { Name = Resources.Str_UIPages_CanEditPages, Value = nameof(WebPage.CanEditPage) });
        if (this.Model.CanEditPageItems)
            selectedPermissions.Add(new PermissionDataModel { Name = Resources.Str_UIPages_CanEditContent, Value = nameof(WebPage.CanEditPageItems) });
        if (this.Model.CanRead)
            selectedPermissions.Add(new PermissionDataModel { Name = Resources.Str_UIPages_CanRead, Value = nameof(WebPage.CanRead) });
        if (this.Model.IsAudience)
            selectedPermissions.Add(new PermissionDataModel { Name = Resources.Str_UIPages_IsAudience, Value = nameof(WebPage.IsAudience) });
        if (this.Model.CanAddSubPages)
            selectedPermissions.Add(new PermissionDataModel { Name = Resources.Str_UIPages_CanAddSubPages, Value = nameof(WebPage.CanAddSubPages) });

        this.selectedPermissions = selectedPermissions;

        // Sets Entail on the model itself, matching the locked control from updateUi.
        if (Information?.ForceEntailOnNew ?? false)
            Information.Permission.Entail = true;
    }

    /// <summary>
    /// Runs after OnInitializedAsync and again on each new parameter set; every run resets the
    /// selection from Model and discards any unsaved picks.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await base.OnParametersSetAsync();
        initiallyFill();
        updateUi();
    }

    /// <summary>
    /// The EditContext is bound to the Model present at first initialization and is not rebound
    /// when parameters change later.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        editContext = new EditContext(Model!);
        editContext.OnValidationRequested += HandleValidationRequested;
        messageStore = new ValidationMessageStore(this.editContext);
    }

    /// <summary>
    /// Any exception thrown here is reported and shown as a message on the UserGroupID field.
    /// </summary>
    private void HandleValidationRequested(object? sender, ValidationRequestedEventArgs args)
    {
        try
        {
            messageStore?.Clear();
            // http://blazor-university.com/forms-and-validation/validating-without-data-annotations/
            if (Model!.UserGroupID <= 0)
                messageStore?.Add(() => Model!.UserGroupID, "Bitte wählen Sie eine Benutzergruppe aus.");
        }
        catch (Exception ex)
        {
            MainHost.Instance.NotifyAboutException(ex);
            messageStore?.Add(() => Model!.UserGroupID, ex.Message);
        }
    }

    /// <summary>
    /// All flags are cleared first so that unselected ones end up false. If a Value is unknown, the
    /// throw is caught, the message appears on the UserGroupID field and the dialog stays open.
    /// </summary>
    private async Task HidePopupOK()
    {
        try
        {
            Model!.CanEditPage = false;
            Model.CanEditPageItems = false;
            Model.CanRead = false;
            Model.IsAudience = false;
            Model.CanAddSubPages = false;

            selectedPermissions.ForEach(sp =>
            {
                switch (sp.Value)
                {
                    case nameof(WebPage.CanEditPage):
                        Model.CanEditPage = true;
                        break;
                    case nameof(WebPage.CanEditPageItems):
                        Model.CanEditPageItems = true;
                        break;
                    case nameof(WebPage.CanRead):
                        Model.CanRead = true;
                        break;
                    case nameof(WebPage.IsAudience):
                        Model.IsAudience = true;
                        break;
                    case nameof(WebPage.CanAddSubPages):
                        Model.CanAddSubPages = true;
                        break;
                    default: throw new InvalidOperationException($"Unbekannter Berechtigungs-Wert '{sp.Value}'.");
                }
            });
        }
        catch (Exception exc)
        {
            AppHost.MainHost.Instance.NotifyAboutException(exc);
            messageStore?.Add(() => Model!.UserGroupID, exc.Message);
            return;
        }
        // Set before CloseAsync so that the resulting close notification and the later disposal do
        // not issue a cancel.
        didOkOrCancel = true;
        await BlazoredModal.CloseAsync(Blazored.Modal.Services.ModalResult.Ok(results));
    }

    private async Task HidePopupCancel()
    {
        didOkOrCancel = true;
        await BlazoredModal.SafeCancelAsync();
    }

    /// <summary>
    /// Handles a close not started by the OK or Cancel handlers by cancelling the modal.
    /// </summary>
    private async Task OnPopupClosed()
    {
        if (!didOkOrCancel)
            await HidePopupCancel();
    }

    /// <summary>
    /// If the component is disposed while the dialog was never confirmed or cancelled, the modal is
    /// cancelled here.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (!didOkOrCancel)
            await HidePopupCancel();
    }
}
