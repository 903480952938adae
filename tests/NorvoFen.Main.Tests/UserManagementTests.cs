using System.Reflection;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UserManagement;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>
/// The user management's "new group" and "new user": the helper opens the edit dialog as a modal, the dialog
/// takes what was typed and closes with its result, and the caller stores the object, as the component does.
/// </summary>
[Collection("MainHost")]
public sealed class UserManagementTests : IDisposable
{
    private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
    private readonly ProjectFixture _fixture = new();
    private readonly ModalService _modal = new();

    public UserManagementTests()
    {
        // As the main window opens a project: the open one is cleared, then the host's project loads the folder.
        if (MainHost.Instance.Project.IsLoaded) MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder));
    }

    public void Dispose()
    {
        MainHost.Instance.ClearWebProject(null);
        _fixture.Dispose();
    }

    /// <summary>What the modal host does with the modal the helper opened: the dialog gets its parameters and its modal.</summary>
    private T openedDialog<T>() where T : ComponentBase, new()
    {
        var reference = ((IEnumerable<ModalReference>)typeof(ModalService).GetProperty("Modals", Private)!.GetValue(_modal)!).Single();
        var dialog = new T();
        foreach (var parameter in reference.Parameters) typeof(T).GetProperty(parameter.Key)!.SetValue(dialog, parameter.Value);
        typeof(T).GetProperty("BlazoredModal", Private)!.SetValue(dialog, new BlazoredModalInstance { Reference = reference });
        typeof(T).GetMethod("OnParametersSet", Private)!.Invoke(dialog, null);
        return dialog;
    }

    /// <summary>What the user types into a field of the dialog.</summary>
    private static void type(object dialog, string field, object? value) => dialog.GetType().GetField(field, Private)!.SetValue(dialog, value);

    private static Task clickOk(object dialog) => (Task)dialog.GetType().GetMethod("SaveAndCloseAsync", Private)!.Invoke(dialog, null)!;

    [Fact]
    public async Task ANewUserIsCreatedAsMemberOfANewGroup()
    {
        var project = MainHost.Instance.Project;
        var group = new WebUserGroup(project);
        var groupShown = _modal.ShowUserGroupEditComponent(group, "Benutzergruppe anlegen");
        var groupDialog = openedDialog<UserGroupEditComponent>();
        type(groupDialog, "name", "  Redaktion ");
        type(groupDialog, "role", UserRole.WebMaster);
        await clickOk(groupDialog);
        Assert.True((await groupShown)?.SavedChanges);
        group.Store(StoreInformation.All);

        var user = new WebUser(project);
        var userShown = _modal.ShowUserEditComponent(user, "Benutzer anlegen");
        var userDialog = openedDialog<UserEditComponent>();
        type(userDialog, "samName", "anna");
        type(userDialog, "password", "geheim");
        type(userDialog, "isActive", true);
        var rows = (System.Collections.IEnumerable)userDialog.GetType().GetField("groupRows", Private)!.GetValue(userDialog)!;
        type(userDialog, "selectedGroupItems", rows.Cast<object>().ToList());
        await clickOk(userDialog);
        Assert.True((await userShown)?.SavedChanges);
        user.Store(StoreInformation.All);

        var stored = project.UserManager.GetUserBySamName("anna")!;
        var membership = Assert.Single(stored.Groups);
        Assert.Equal("Redaktion", membership.Name);
        Assert.Equal(UserRole.WebMaster, membership.Role);
    }

    [Fact]
    public async Task AUserWithoutPasswordIsNotTakenAndTheDialogStaysOpen()
    {
        var user = new WebUser(MainHost.Instance.Project);
        var shown = _modal.ShowUserEditComponent(user, "Benutzer anlegen");
        var dialog = openedDialog<UserEditComponent>();
        type(dialog, "samName", "bert");

        await clickOk(dialog);

        Assert.False(shown.IsCompleted);
        Assert.NotNull(dialog.GetType().GetField("errorText", Private)!.GetValue(dialog));
        Assert.True(user.IsEmpty);
        Assert.Null(MainHost.Instance.Project.UserManager.GetUserBySamName("bert"));
    }

    [Fact]
    public async Task RenamingAnADImportConfigurationWithoutReadingTheDirectoryKeepsItsSelection()
    {
        var configuration = MainHost.Instance.Project.SettingsGeneral.ActiveDirectoryImportConfigurations.FactoryNewConfiguration();
        var group = Guid.NewGuid();
        var user = Guid.NewGuid();
        configuration.SelectedGroupIDs.Add(group);
        configuration.SelectedUserIDs.Add(user);
        var shown = _modal.ShowActiveDirectoryImportConfigurationEditComponent(configuration, "Active-Directory-Import-Konfiguration bearbeiten");
        var dialog = openedDialog<ActiveDirectoryImportConfigurationEditComponent>();
        type(dialog, "name", "Zentrale");

        await clickOk(dialog);

        Assert.True((await shown)?.SavedChanges);
        Assert.Equal("Zentrale", configuration.Name);
        Assert.Equal(new[] { group }, configuration.SelectedGroupIDs);
        Assert.Equal(new[] { user }, configuration.SelectedUserIDs);
    }
}
