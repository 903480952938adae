/*
 * Backs a modal dialog that edits one web user. On the first parameter set, it copies the user's
 * fields and group memberships into local fields that the popup binds to, so edits stay local
 * until saved. Saving checks, trims and writes those values back to User, then stores a new user
 * when groups are chosen. After that it syncs membership by adding each selected group and
 * removing every other listed group. The didClose flag makes closing or disposing the popup cancel
 * the modal unless OK or cancel already closed it.
 */
using Blazored.Modal;
using Blazored.Modal.Services;
using DevExpress.Blazor;
using NorvoFen.Main.AppHost;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.UserManagement;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Globalization;
using Zeta.VoyagerLibrary.Core.Logging;

namespace NorvoFen.Main.UserManagement;

public sealed partial class UserEditComponent : RalvenorComponentBase, IAsyncDisposable {
	/// <summary>
	/// Wraps one group as a grid row; Key is the group ID in invariant culture and serves as the
	/// grid's key field.
	/// </summary>
	private sealed class GroupSelectionRow {
		public GroupSelectionRow(WebUserGroup group) {
			Group = group;
		}

		public WebUserGroup Group { get; }

		public string Key => Group.ID.ToString(CultureInfo.InvariantCulture);
		public string Category => Group.CategoryName;
		public string Name => Group.Name;
		public string Role => Zeta.VoyagerLibrary.Core.Tools.Text.StringHelper.GetEnumDescription(Group.Role, true);
	}

	[Parameter]
	public string Caption { get; set; } = "Benutzer";

	[CascadingParameter]
	private BlazoredModalInstance BlazoredModal { get; set; } = null!;

	[Parameter]
	public WebUser User { get; set; } = null!;

	private bool initialized;
	private bool didClose;
	private string? errorText;
	/// <summary>
	/// Needs a valid trimmed login name and, for non-directory users, a non-blank password; a
	/// directory user with an empty password passes.
	/// </summary>
	private bool canSave {
		get => WebUser.IsValidUserName((samName ?? string.Empty).Trim()) && (isActiveDirectoryUser || !string.IsNullOrWhiteSpace(password));
	}

	private string? samName;
	private string? password;
	private string? domainName;
	private string? email;
	private string? name;
	private string? categoryName;
	private bool isActive;
	private bool isActiveDirectoryUser;
	private List<string> categoryOptions = [];
	private List<GroupSelectionRow> groupRows = [];
	private IReadOnlyList<object>? selectedGroupItems;

	protected override void OnParametersSet() {
		base.OnParametersSet();

		// Later parameter sets would otherwise reload User's values over edits the dialog has not
		// yet saved.
		if (initialized) {
			return;
		}

		initialized = true;

		categoryOptions = [.. MainHost.Instance.Project.UserManager.GetAllDistinctUserCategoryNames()];
		samName = User.SamName;
		password = User.Password;
		domainName = User.DomainName;
		email = User.EMail;
		name = User.Name;
		categoryName = User.CategoryName;
		isActive = User.IsActive;
		isActiveDirectoryUser = User.IsActiveDirectoryUser;

		groupRows = [.. MainHost.Instance.Project.UserManager.GetAllUserGroups().Select(group => new GroupSelectionRow(group))];

		var selectedGroupIds = User.Groups.Select(group => group.ID).ToHashSet();
		// Selected items are the groupRows instances themselves, so the OfType cast on save gets
		// the same rows back.
		selectedGroupItems = [.. groupRows.Where(row => selectedGroupIds.Contains(row.Group.ID)).Cast<object>()];
	}

	private async Task SaveAndCloseAsync() {
		try {
			errorText = null;

			// Rechecked here because the disabled OK button only guards the UI.
			if (!canSave) {
				errorText = "Bitte geben Sie einen gültigen Anmeldenamen und ein Kennwort ein.";
				return;
			}

			User.SamName = (samName ?? string.Empty).Trim();
			User.Password = (password ?? string.Empty).Trim();
			User.DomainName = (domainName ?? string.Empty).Trim();
			User.EMail = (email ?? string.Empty).Trim();
			User.Name = (name ?? string.Empty).Trim();
			User.CategoryName = categoryName ?? string.Empty;
			User.IsActive = isActive;
			User.IsActiveDirectoryUser = isActiveDirectoryUser;

			User.Validate(true);

			// A null selection yields an empty set, which removes the user from every listed group
			// when the user is not empty.
			var selectedGroupIds = selectedGroupItems?.OfType<GroupSelectionRow>().Select(row => row.Group.ID).ToHashSet() ?? [];

			// An empty user is stored only when at least one group is selected; otherwise the
			// membership loop below is skipped.
			if (User.IsEmpty && selectedGroupIds.Count > 0) {
				User.Store(StoreInformation.All);
			}

			// Important: only persist group changes after the user has a real database ID.
			if (!User.IsEmpty) {
				foreach (var row in groupRows) {
					if (selectedGroupIds.Contains(row.Group.ID)) {
						User.AddToGroup(row.Group);
					} else {
						User.RemoveFromGroup(row.Group);
					}
				}
			}

			// Set before closing so OnPopupClosed and DisposeAsync don't cancel the modal
			// afterwards.
			didClose = true;
			await BlazoredModal.CloseAsync(ModalResult.Ok(new UserEditComponentResult {
				SavedChanges = true
			}));
		}
		catch (Exception ex) {
			// On failure the dialog stays open and shows the message; the re-render makes it
			// visible.
			errorText = ex.GetMessageIntelligent();
			await InvokeAsync(StateHasChanged);
		}
	}

	private async Task CloseAsync() {
		didClose = true;
		await BlazoredModal.SafeCancelAsync();
	}

	private async Task OnPopupClosed() {
		if (!didClose) {
			await CloseAsync();
		}
	}

	/// <summary>
	/// Cancels the modal if neither button nor popup close ran before disposal.
	/// </summary>
	public async ValueTask DisposeAsync() {
		if (!didClose) {
			await CloseAsync();
		}
	}
}
