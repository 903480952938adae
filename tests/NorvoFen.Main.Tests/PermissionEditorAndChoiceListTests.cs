using System.Reflection;
using System.Text.RegularExpressions;
using Blazored.Modal;
using Blazored.Modal.Services;
using Microsoft.AspNetCore.Components;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Permissions;
using NorvoFen.Main.Permissions.Editing;
using NorvoFen.Main.Shop.Filling;
using NorvoFen.Main.Shop.UI.ArticleAttributes;
using NorvoFen.Main.Shop.UI.Settings;
using NorvoFen.Main.UserManagement;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;

namespace NorvoFen.Main.Tests;

/// <summary>The permission editor and the choice lists built from enums, opened through their Show helpers.</summary>
public sealed partial class DialogRenderTests
{
    [Fact]
    public async Task ThePermissionEditorStoresTheRightsTickedForANewPermission()
    {
        var group = new WebUserGroup(MainHost.Instance.Project) { Name = "Redaktion" };
        group.Store(StoreInformation.All);
        var permission = new WebPagePermission(_page);
        var components = new RecordingActivator();
        ModalResult? result = null;
        var (renderer, root, shown) = await open(async modal => result = await modal.ShowPermissionEditComponent(new PermissionEditComponentInformation { Page = _page, Permission = permission }), components);
        var html = await waitFor(renderer, root, shown, "Darf lesen");
        Assert.Contains("Redaktion", html);

        // The user picks the group and ticks "Darf lesen" and "Darf Seiten bearbeiten", then presses OK.
        var groups = components.Created.Single(c => c.GetType().Name.StartsWith("DxComboBox"));
        var rights = components.Created.Single(c => c.GetType().Name.StartsWith("DxListBox"));
        var rows = ((System.Collections.IEnumerable)rights.GetType().GetProperty("Data")!.GetValue(rights)!).Cast<object>().ToList();
        var editor = components.Created.OfType<PermissionEditComponent>().Single();
        await renderer.Dispatcher.InvokeAsync(async () =>
        {
            await ((EventCallback<int>)groups.GetType().GetProperty("ValueChanged")!.GetValue(groups)!).InvokeAsync(group.ID);
            foreach (var row in rows.Where(r => r.GetType().GetProperty("Value")!.GetValue(r) is "CanRead" or "CanEditPage"))
                await (Task)rights.GetType().GetMethod("onItemClickAsync", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(rights, [row])!;
            await (Task)editor.GetType().GetMethod("HidePopupOK", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(editor, null)!;
        });
        await shown.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.True(result!.Confirmed);
        permission.Store(null);
        await renderer.DisposeAsync();

        var stored = Assert.Single(_page.Permissions);
        Assert.Equal(group.ID, stored.UserGroupID);
        Assert.Equal((true, true, false, false, false), (stored.CanRead, stored.CanEditPage, stored.CanEditPageItems, stored.IsAudience, stored.CanAddSubPages));
    }

    [Fact]
    public async Task ThePermissionEditorShowsAnExistingPermissionsRightsAndDropsOneUnticked()
    {
        var group = new WebUserGroup(MainHost.Instance.Project) { Name = "Lektorat" };
        group.Store(StoreInformation.All);
        var permission = new WebPagePermission(_page) { UserGroupID = group.ID, CanRead = true, CanEditPage = true };
        var components = new RecordingActivator();
        var (renderer, root, shown) = await open(modal => modal.ShowPermissionEditComponent(new PermissionEditComponentInformation { Page = _page, Permission = permission }), components);
        var html = await waitFor(renderer, root, shown, "Darf lesen");
        Assert.Equal(2, Regex.Matches(html, "dxbl-listbox-item dxbl-active").Count);

        // The user unticks "Darf lesen", then presses OK.
        var rights = components.Created.Single(c => c.GetType().Name.StartsWith("DxListBox"));
        var read = ((System.Collections.IEnumerable)rights.GetType().GetProperty("Data")!.GetValue(rights)!).Cast<object>().Single(r => r.GetType().GetProperty("Value")!.GetValue(r) is "CanRead");
        var editor = components.Created.OfType<PermissionEditComponent>().Single();
        await renderer.Dispatcher.InvokeAsync(async () =>
        {
            await (Task)rights.GetType().GetMethod("onItemClickAsync", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(rights, [read])!;
            await (Task)editor.GetType().GetMethod("HidePopupOK", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(editor, null)!;
        });
        await shown.WaitAsync(TimeSpan.FromSeconds(10));
        await renderer.DisposeAsync();

        Assert.Equal((false, true), (permission.CanRead, permission.CanEditPage));
    }

    [Fact]
    public async Task ANewPermissionOnAProjectFolderHoldsForItsSubpages()
    {
        var folder = MainHost.Instance.Project.PageManager.RootProjectFolder!;
        var components = new RecordingActivator();
        var (renderer, root, shown) = await open(modal => modal.Show<PermissionsEditComponent>("Berechtigungen", new ModalParameters { { "PageId", (int?)folder.ID } }).Result, components);
        await waitFor(renderer, root, shown, "dxbl-grid");

        // The user presses "Neu" in the permissions list of the project folder.
        var list = components.Created.OfType<PermissionsEditComponent>().Single();
        _ = renderer.Dispatcher.InvokeAsync(() => (Task)list.GetType().GetMethod("OnNew", BindingFlags.Instance | BindingFlags.NonPublic)!.Invoke(list, [null])!);
        await waitFor(renderer, root, shown, "Darf lesen");

        var editor = components.Created.OfType<PermissionEditComponent>().Single();
        var information = (PermissionEditComponentInformation)editor.GetType().GetProperty("Information", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)!.GetValue(editor)!;
        await renderer.DisposeAsync();

        Assert.True(information.Permission.Entail);
    }

    [Fact]
    public async Task TheUserGroupsRoleListOffersEachRoleOnce()
    {
        var html = await render(modal => modal.ShowUserGroupEditComponent(new WebUserGroup(MainHost.Instance.Project), "Benutzergruppe anlegen"), "ShopMaster");

        Assert.Equal(new[] { "None", "Administrator", "WebMaster", "ShopMaster", "Editor" }, choicesOf(html, "Administrator"));
    }

    [Fact]
    public async Task TheArticleAttributesTypeListOffersEachTypeOnce()
    {
        var shop = MainHost.Instance.ShopContext;
        ShopFillingController.Fill(new ShopFillingInformation { Context = shop, EMail = "shop@example.org" });
        var settings = new ShopSettingsEditCoordinator(shop, MainHost.Instance.FolderScopeSearchContext, MainHost.Instance.Project);
        settings.Store(new ShopSettingsEditStoreInformation { Model = settings.Load() });
        var coordinator = new ShopArticleAttributeSetsEditCoordinator(shop);
        var set = coordinator.CreateSet();
        set.Name = "Kleidung";
        var attribute = coordinator.CreateAttribute(set);

        var html = await render(modal => modal.ShowShopArticleAttributeComponent(set, attribute, true, "Attribut anlegen"), "Numeric");

        Assert.Equal(new[] { "TextMultiLine", "Numeric", "Select", "Boolean", "TextSingleLine" }, choicesOf(html, "Numeric"));
    }

    /// <summary>The texts of the choice list that holds <paramref name="member"/>.</summary>
    private static string[] choicesOf(string html, string member) =>
        Regex.Matches(html, "<select[^>]*>(.*?)</select>", RegexOptions.Singleline).Select(m => m.Groups[1].Value)
            .Single(list => list.Contains(">" + member + "<"))
            .Split("</option>").Select(o => Regex.Replace(o, "<[^>]*>", "").Trim()).Where(o => o.Length > 0).ToArray();
}
